/*
 * Handles the idea-update and keyword add, update and delete stages of a batch upload, and the
 * local database writes that follow each one. An upload method sends its item list to
 * uploadService. The items that succeed are wrapped in an UploadSaveItem tagged with a data type
 * and operation and queued by EnqueueSaveItem; each failed item is counted in processedCount and
 * reported. SaveIdeaByTagType and SaveKeywordByTagType route a saved item by its TagType to a
 * writer. Each writer reuses a DbCommand cached per data type in addCommands, updateCommands or
 * deleteCommands. Every method here first checks taskCommand for cancel or completion, then logs
 * any exception instead of rethrowing it.
 */
using System;
using Editor.Domain.EditorDB.TableColumn;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Upload;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Pro.Common;

namespace Editor.BLL.Online.Upload
{
    /// <summary>
    /// 批量上传作业
    /// </summary>
    public partial class UploadWorkHelper
    {
        /// <summary>
        /// 上传创意修改
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Status_OfWork([System.Diagnostics.CodeAnalysis.SuppressMessage("可为 null", "CS8625:无法将 null 字面量转换为非 null 的引用类型。", Justification = "<挂起>")]object c)
        {
            try
            {
                // A cancelled or completed task returns before the upload, so this batch is
                // neither sent, queued nor counted in processedCount.
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }
                /////先进行上传
                var tType = EUploadDataType.Idea;
                var upType = ETagType.Update;
                // The argument arrives as object, so the cast uses as: anything that is not a
                // List<MIdea> becomes null and is passed to UpdateIdeas unchanged.
                var itemList = c as List<MIdea>;
                var rlt = uploadService.UpdateIdeas(itemList);
                // Only items the service accepted are queued for the local save, tagged Idea and
                // Update so that SaveIdeaByTagType later sends them to UpdateIdeaUploads.
                if (rlt.SuccessItems != null && rlt.SuccessItems.Count > 0)
                {
                    var model = new UploadSaveItem();
                    model.UploadDataType = tType;
                    model.TagType = upType;
                    model.Items = rlt.SuccessItems;
                    this.EnqueueSaveItem(model);
                }
                if (rlt.ErrorItems != null && rlt.ErrorItems.Count > 0)
                {
                    // Each rejected item adds one to the shared processedCount through a ref call
                    // and gets its own error report, so three rejected ideas raise the count by
                    // three.
                    foreach (var item in rlt.ErrorItems)
                    {
                        MyTools.CountIncrement(ref processedCount);
                        this.ReportErrorProgress(tType, item);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception stops here and the caller never sees it; items of a batch that
                // throws are neither queued nor counted.
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// 按操作类型保存创意
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SaveIdeaByTagType(DbConnection aConn, UploadSaveItem model)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return false;
                }
                // Add, Update and Delete each map to one writer; any other TagType returns false
                // without touching the database.
                switch (model.TagType)
                {
                    case ETagType.Add:
                        // AddIdeaUploads, UpdateIdeaUploads and DeleteIdeaUploads catch their own
                        // exceptions, so the catch below only sees errors from the guard or the
                        // switch itself.
                        return this.AddIdeaUploads(aConn, model);
                    case ETagType.Update:
                        return this.UpdateIdeaUploads(aConn, model);
                    case ETagType.Delete:
                        return this.DeleteIdeaUploads(aConn, model);
                    default:
                        return false;
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// 作业
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool AddIdeaUploads(DbConnection aConn, UploadSaveItem model)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return false;
                }
                var tType = EUploadDataType.Idea;
                /////作业
                DbCommand cmd = null;
                // The add command for ideas is built on the first call with the connection given
                // then, and reused afterwards; a later call with a different aConn still runs the
                // command bound to the first connection.
                if (this.addCommands.ContainsKey(tType))
                {
                    cmd = this.addCommands[tType];
                }
                else
                {
                    cmd = DalFactory.EditorDB.Idea.GetUploadAddCommand(aConn, 0, 0, 0, 0);
                    this.addCommands[tType] = cmd;
                }
                // Each item runs as its own statement with UUID, PlanID, GroupID and ID rebound
                // first. If the third of five items throws, the first two rows are already
                // written, the last two are skipped, and the method returns false.
                foreach (var item in model.Items)
                {
                    DalFactory.EditorDB.Idea.SetParameter(cmd, CIdea.UUID, item.UUID);
                    DalFactory.EditorDB.Idea.SetParameter(cmd, CIdea.PlanID, item.PlanID);
                    DalFactory.EditorDB.Idea.SetParameter(cmd, CIdea.GroupID, item.GroupID);
                    DalFactory.EditorDB.Idea.SetParameter(cmd, CIdea.ID, item.ID);
                    DalFactory.EditorDB.Idea.ExecuteNonQuery(cmd);
                }
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// 作业
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool DeleteIdeaUploads(DbConnection aConn, UploadSaveItem model)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return false;
                }
                var tType = EUploadDataType.Idea;

                DbCommand cmd = null;
                // The delete command is cached per data type in the same way as the add command,
                // bound to the connection of its first use.
                if (this.deleteCommands.ContainsKey(tType))
                {
                    cmd = this.deleteCommands[tType];
                }
                else
                {
                    cmd = DalFactory.EditorDB.Idea.GetDeleteCommand(aConn, 0);
                    this.deleteCommands[tType] = cmd;
                }

                // Only the UUID is bound, so each execution targets one idea by UUID.
                foreach (var item in model.Items)
                {
                    DalFactory.EditorDB.Idea.SetParameter(cmd, CIdea.UUID, item.UUID);
                    DalFactory.EditorDB.Idea.ExecuteNonQuery(cmd);
                }
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// 作业
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool UpdateIdeaUploads(DbConnection aConn, UploadSaveItem model)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return false;
                }
                var tType = EUploadDataType.Idea;


                DbCommand cmd = null;
                // The update command is cached in updateCommands under the Idea type, built on
                // first use with that call's connection.
                if (this.updateCommands.ContainsKey(tType))
                {
                    cmd = this.updateCommands[tType];
                }
                else
                {
                    cmd = DalFactory.EditorDB.Idea.GetUploadUpdateCommand(aConn, 0);
                    this.updateCommands[tType] = cmd;
                }

                // Every item is updated by UUID alone before any refresh starts, so the refresh
                // below sees all rows of this batch already written.
                foreach (var item in model.Items)
                {
                    DalFactory.EditorDB.Idea.SetParameter(cmd, CIdea.UUID, item.UUID);
                    DalFactory.EditorDB.Idea.ExecuteNonQuery(cmd);
                }
                // The same UUIDs are then handed to RunIdeaBatches on the same connection; an
                // empty Items list skips that refresh.
                if (model.Items != null && model.Items.Count > 0)
                {
                    var upidea = model.Items.Select(m => m.UUID).ToList();
                    this.RunIdeaBatches(aConn, upidea);
                }
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// 更新数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RunIdeaBatches(DbConnection aConn, List<long> upidea)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }
                // The UUIDs are cut into chunks sized by EditorConfig.TaskCount and refreshed one
                // at a time, all on the same aConn. An exception from any chunk reaches the catch
                // below and is logged, not thrown on.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(upidea, EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 1 }, item =>
                {
                    // Each chunk gets a fresh IdeaBatchState carrying the shared connection and
                    // this helper. With TaskCount 100 and 250 UUIDs, StartIdeaStatusLoad runs
                    // three times in turn, on 100, 100 and 50 UUIDs.
                    new IdeaBatchState { aConn = aConn, Helper = this }.StartIdeaStatusLoad(item);
                });
            }
            catch (Exception ex)
            {
                // Because the error is logged and swallowed, UpdateIdeaUploads still returns true
                // even when a refresh chunk fails.
                LogContext.GetLogger().Print.Error("Sqlist_OfUpUploadIdea", ex);
            }
        }
        #region 顶层关键词处理
        /// <summary>
        /// 处理关键词上传校验结果
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessUploadChecks()
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }
                var tType = EUploadDataType.Keyword;
                // Keyword work starts only when the check result holds a keyword entry; otherwise
                // the method does nothing.
                if (this.checkResult.Result.ContainsKey(tType))
                {
                    // Deletions are filtered and dispatched first and synchronously. Only after
                    // that does Parallel.Invoke start RunKeywordWork and FinishKeywordWork side by
                    // side, and it returns once both have finished.
                    this.ProcessKeywordDeleteChecks();
                    Parallel.Invoke(new Action[] { this.RunKeywordWork, this.FinishKeywordWork });
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// 上传新增关键词
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UploadKeywordAdds([System.Diagnostics.CodeAnalysis.SuppressMessage("可为 null", "CS8625:无法将 null 字面量转换为非 null 的引用类型。", Justification = "<挂起>")]object c)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }
                /////先进行上传
                var tType = EUploadDataType.Keyword;
                var upType = ETagType.Add;
                // As with ideas, a non-List<MKeyword> argument becomes null before it reaches
                // AddKeywords.
                var itemList = c as List<MKeyword>;
                var rlt = this.uploadService.AddKeywords(itemList);
                // Accepted keywords are queued with the Add tag, which SaveKeywordByTagType routes
                // to AddKeywordUploads.
                if (rlt.SuccessItems != null && rlt.SuccessItems.Count > 0)
                {
                    var model = new UploadSaveItem();
                    model.UploadDataType = tType;
                    model.TagType = upType;
                    model.Items = rlt.SuccessItems;
                    this.EnqueueSaveItem(model);
                }
                if (rlt.ErrorItems != null && rlt.ErrorItems.Count > 0)
                {
                    // Each rejected keyword counts once toward processedCount and is reported with
                    // its error item.
                    foreach (var item in rlt.ErrorItems)
                    {
                        MyTools.CountIncrement(ref processedCount);
                        this.ReportErrorProgress(tType, item);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// 处理删除关键词
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessKeywordDeleteChecks()
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }
                var tType = EUploadDataType.Keyword;
                var delType = ETagType.Delete;
                // The keyword entry is read with the indexer, so the caller must already have
                // checked that it exists, as ProcessUploadChecks does. A null entry, a missing
                // Delete key or an empty list ends the method with nothing counted.
                if (this.checkResult.Result[tType] == null
                    || !this.checkResult.Result[tType].ContainsKey(delType)
                    || this.checkResult.Result[tType][delType].Count == 0)
                {
                    return;
                }
                var tags = this.checkResult.Result[tType][delType];
                List<long> ids = new List<long>();
                // Entries are checked in a fixed order. An excluded plan or group is counted with
                // plain progress. A deleted plan or group is counted as success, since the keyword
                // is gone with it. Only the rest are collected.
                foreach (var item in tags)
                {
                    // An entry whose plan is excluded and whose group is deleted takes this first
                    // branch, so it is reported as plain progress rather than success.
                    if (this.excludedUuids.ContainsKey(item.PlanUuid)
                        || this.excludedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        this.ReportProgress(tType);
                    }
                    else if (this.deletedUuids.ContainsKey(item.PlanUuid)
                        || this.deletedUuids.ContainsKey(item.GroupUuid))
                    {
                        //方案已经删除，不需要继续处理
                        MyTools.CountIncrement(ref processedCount);
                        this.ReportSuccessProgress(tType);
                    }
                    else
                    {
                        ids.Add(item.Uuid);
                        // Each collected keyword also marks its group as having modified keyword
                        // children in mTreeModify.
                        this.mTreeModify.SetChildModify(EDataType.Keyword, item.GroupUuid);
                    }
                }
                // When every entry was filtered out, no chunks are dispatched.
                if (ids.Count == 0)
                {
                    return;
                }
                // Unlike RunIdeaBatches, this ForEach sets no parallelism limit, so
                // ProcessKeywords may run on several chunks at once.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(ids, EditorConfig.TaskCount), this.ProcessKeywords);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// 上传删除关键词
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UploadKeywordDeletes(object c)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }
                var tType = EUploadDataType.Keyword;
                var upType = ETagType.Delete;
                // A null or non-list argument reaches DeleteKeywords as null.
                var itemList = c as List<MKeyword>;
                var rlt = this.uploadService.DeleteKeywords(itemList);
                // Accepted deletions are queued with the Delete tag for DeleteKeywordUploads;
                // rejected ones are counted and reported one by one.
                if (rlt.SuccessItems != null && rlt.SuccessItems.Count > 0)
                {
                    var model = new UploadSaveItem();
                    model.UploadDataType = tType;
                    model.TagType = upType;
                    model.Items = rlt.SuccessItems;
                    this.EnqueueSaveItem(model);
                }
                if (rlt.ErrorItems != null && rlt.ErrorItems.Count > 0)
                {
                    foreach (var item in rlt.ErrorItems)
                    {
                        MyTools.CountIncrement(ref processedCount);
                        this.ReportErrorProgress(tType, item);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// 处理修改关键词
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessKeywordUpdateChecks()
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }
                var tType = EUploadDataType.Keyword;
                var upType = ETagType.Update;
                // This needs the same precondition as the delete pass: the keyword entry must
                // exist in checkResult, and an empty or missing Update list returns at once.
                if (this.checkResult.Result[tType] == null
                    || !this.checkResult.Result[tType].ContainsKey(upType)
                    || this.checkResult.Result[tType][upType].Count == 0)
                {
                    return;
                }
                var items = this.checkResult.Result[tType][upType];
                List<long> upIds = new List<long>();
                // Update filtering adds a blocked check between the excluded and deleted checks.
                // Excluded or blocked entries count as plain progress, deleted ones as success,
                // and the rest are collected with their group marked modified.
                foreach (var item in items)
                {
                    if (this.excludedUuids.ContainsKey(item.PlanUuid)
                        || this.excludedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        this.ReportProgress(tType);
                    }
                    else if (this.blockedUuids.ContainsKey(item.PlanUuid)
                        || this.blockedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        this.ReportProgress(tType);
                    }
                    else if (this.deletedUuids.ContainsKey(item.PlanUuid)
                        || this.deletedUuids.ContainsKey(item.GroupUuid))
                    {
                        //方案已经删除，不需要继续处理
                        MyTools.CountIncrement(ref processedCount);
                        this.ReportSuccessProgress(tType);
                    }
                    else
                    {
                        upIds.Add(item.Uuid);
                        this.mTreeModify.SetChildModify(EDataType.Keyword, item.GroupUuid);
                    }
                }
                if (upIds.Count == 0)
                {
                    return;
                }
                // The collected UUIDs are split by TaskCount and passed to QueueKeywords, again
                // with no parallelism limit.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(upIds, EditorConfig.TaskCount), this.QueueKeywords);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// 上传修改关键词
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UploadKeywordUpdates(object c)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }
                var tType = EUploadDataType.Keyword;
                var upType = ETagType.Update;
                var itemList = c as List<MKeyword>;
                // Accepted updates are queued with the Update tag and later routed to
                // UpdateKeywordUploads.
                var rlt = this.uploadService.UpdateKeywords(itemList);
                if (rlt.SuccessItems != null && rlt.SuccessItems.Count > 0)
                {
                    var model = new UploadSaveItem();
                    model.UploadDataType = tType;
                    model.TagType = upType;
                    model.Items = rlt.SuccessItems;
                    this.EnqueueSaveItem(model);
                }
                if (rlt.ErrorItems != null && rlt.ErrorItems.Count > 0)
                {
                    foreach (var item in rlt.ErrorItems)
                    {
                        // As in the other upload stages, processedCount rises once per rejected
                        // keyword.
                        MyTools.CountIncrement(ref processedCount);
                        this.ReportErrorProgress(tType, item);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// 按操作类型保存关键词
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SaveKeywordByTagType(DbConnection aConn, UploadSaveItem model)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return false;
                }
                // The keyword writers catch their own errors, so a failed save shows up here only
                // as a false return.
                switch (model.TagType)
                {
                    case ETagType.Add:
                        return this.AddKeywordUploads(aConn, model);
                    case ETagType.Update:
                        return this.UpdateKeywordUploads(aConn, model);
                    case ETagType.Delete:
                        return this.DeleteKeywordUploads(aConn, model);
                    default:
                        return false;
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// 保存新增关键词
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool AddKeywordUploads(DbConnection aConn, UploadSaveItem model)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return false;
                }
                var tType = EUploadDataType.Keyword;
                /////关键词
                DbCommand cmdTag = null;
                // The add command for keywords is cached under the Keyword type with the
                // connection of its first use, separately from the idea command stored in the same
                // dictionary.
                if (this.addCommands.ContainsKey(tType))
                {
                    cmdTag = this.addCommands[tType];
                }
                else
                {
                    cmdTag = DalFactory.EditorDB.Keyword.GetUploadAddCommand(aConn, 0, 0, 0, 0);
                    this.addCommands[tType] = cmdTag;
                }

                //无标签的关联命令
                DbCommand cmdTagWithOutTabs = DalFactory.EditorDB.Keyword.GetUploadAddWithOutTabsCommand(aConn, 0, 0, 0, 0);
                // Items with TabsFail set go through the command without tabs built just above.
                // That command is created anew on every call rather than cached; all other items
                // use the cached add command.
                DbCommand cmdGive = null;
                foreach (var item in model.Items)
                {
                    if (item.TabsFail)
                    {
                        cmdGive = cmdTagWithOutTabs;
                    }
                    else
                    {
                        cmdGive = cmdTag;
                    }
                    // The same four parameters are bound on whichever command was picked, so both
                    // commands must accept UUID, PlanID, GroupID and ID.
                    DalFactory.EditorDB.Keyword.SetParameter(cmdGive, CKeyword.UUID, item.UUID);
                    DalFactory.EditorDB.Keyword.SetParameter(cmdGive, CKeyword.PlanID, item.PlanID);
                    DalFactory.EditorDB.Keyword.SetParameter(cmdGive, CKeyword.GroupID, item.GroupID);
                    DalFactory.EditorDB.Keyword.SetParameter(cmdGive, CKeyword.ID, item.ID);
                    DalFactory.EditorDB.Keyword.ExecuteNonQuery(cmdGive);
                    // After each row is written, TabsFactory.RefreshKeyword runs on the same
                    // connection with the task key and the item's UUID, ID and PlanUUID. A batch
                    // of n keywords therefore makes n refresh calls, and an exception in one skips
                    // the remaining items.
                    TabsFactory.RefreshKeyword(this.taskCommand.Key, item.UUID, item.ID,item.PlanUUID, aConn);
                }
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// 保存删除关键词
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool DeleteKeywordUploads(DbConnection aConn, UploadSaveItem model)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return false;
                }
                var tType = EUploadDataType.Keyword;
                DbCommand cmd = null;
                // The delete command is cached per data type, bound to the connection of its first
                // use.
                if (this.deleteCommands.ContainsKey(tType))
                {
                    cmd = this.deleteCommands[tType];
                }
                else
                {
                    cmd = DalFactory.EditorDB.Keyword.GetDeleteCommand(aConn, 0);
                    this.deleteCommands[tType] = cmd;
                }
                // Each keyword is deleted by UUID alone. A failure partway through leaves the
                // earlier deletions in place and returns false.
                foreach (var item in model.Items)
                {
                    DalFactory.EditorDB.Keyword.SetParameter(cmd, CKeyword.UUID, item.UUID);
                    DalFactory.EditorDB.Keyword.ExecuteNonQuery(cmd);
                }
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// 保存修改关键词
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool UpdateKeywordUploads(DbConnection aConn, UploadSaveItem model)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return false;
                }
                var tType = EUploadDataType.Keyword;

                DbCommand cmd = null;
                if (this.updateCommands.ContainsKey(tType))
                {
                    cmd = this.updateCommands[tType];
                }
                else
                {
                    cmd = DalFactory.EditorDB.Keyword.GetUploadUpdateCommand(aConn, 0);
                    this.updateCommands[tType] = cmd;
                }

                // Rows are updated by UUID one at a time before the batch refresh below starts.
                foreach (var item in model.Items)
                {
                    DalFactory.EditorDB.Keyword.SetParameter(cmd, CKeyword.UUID, item.UUID);
                    DalFactory.EditorDB.Keyword.ExecuteNonQuery(cmd);
                }
                // As with ideas, the updated UUIDs then go to ProcessBatchesWithConnection on the
                // same connection, and an empty batch skips that step.
                if (model.Items != null && model.Items.Count > 0)
                {
                    var uptags = model.Items.Select(m => m.UUID).ToList();
                    ProcessBatchesWithConnection(aConn, uptags);
                }
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
        #endregion
    }
}
