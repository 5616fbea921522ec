/*
 * Uploads locally changed sublinks and ideas to the remote upload service, then records the items
 * the service accepted back into the local database. Check methods read the pending changes for
 * one data type and tag from checkResult. They drop items whose plan or group is in excludedUuids,
 * blockedUuids or deletedUuids, advancing processedCount and progress for each dropped item. They
 * mark the owning group in mTreeModify and fan the remaining uuids out in chunks with
 * Parallel.ForEach. Upload methods send one list of models to uploadService, queue the accepted
 * items through EnqueueSaveItem and report each rejected item. SaveUploadItem routes queued
 * sublink items to SaveSublinkAdds, SaveSublinkUpdates or SaveSublinkDeletes, which reuse one
 * cached DbCommand per data type; methods log the exceptions they catch instead of rethrowing
 * them.
 */
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Upload;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.EditorDB.TableColumn;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Editor.BLL.Factory;
using App.Logging;
namespace Editor.BLL.Online.Upload
{
    /// <summary>
    ///  上传使用的帮助函数
    /// </summary>
    public partial class UploadWorkHelper
    {
        /// <summary>
        /// Sends newly added sublinks through AddSublinks. c is cast with as, so any object other
        /// than a List&lt;MSublink&gt; passes null on. NoInlining keeps the JIT from inlining this
        /// method into its caller. Only rejected items advance processedCount in this method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UploadNewSublinks(object c)
        {
            try
            {
                // Cancellation or completion stops the work before any request is made, so a
                // cancelled task sends nothing further.
                if (taskCommand.IsCancel || taskCommand.IsComplate) { return; }

                EUploadDataType upDataType = EUploadDataType.Sublink;
                ETagType tagType = ETagType.Add;
                List<MSublink> lst = c as List<MSublink>;
                UploadDataResult Result = uploadService.AddSublinks(lst);
                // Accepted items are wrapped with their data type and tag, the two fields
                // SaveUploadItem uses to pick the matching save method.
                if (Result.SuccessItems != null && Result.SuccessItems.Count > 0)
                {
                    UploadSaveItem saveItem = new UploadSaveItem();
                    saveItem.UploadDataType = upDataType;
                    saveItem.TagType = tagType;
                    saveItem.Items = Result.SuccessItems;
                    EnqueueSaveItem(saveItem);
                }
                // Each rejected item is counted as processed once and reported with its own error
                // details, so three errors raise processedCount by three.
                if (Result.ErrorItems != null && Result.ErrorItems.Count > 0)
                {
                    foreach (UploadWorkErrorItem item in Result.ErrorItems)
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportErrorProgress(upDataType, item);
                    }
                }
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
        }
        /// <summary>
        /// Collects sublink deletions that still need to reach the service and hands them, in
        /// chunks, to ProcessSublinkRecords. Unlike the update and add checks, there is no
        /// blockedUuids test here, so deletions under a blocked plan or group are still passed on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckSublinkDeletes()
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate) { return; }
                EUploadDataType upDataType = EUploadDataType.Sublink;
                ETagType tagType = ETagType.Delete;
                // Returns early when there is no sublink entry, no delete list, or an empty one,
                // so no parallel work starts without items.
                if (checkResult.Result[upDataType] == null || !checkResult.Result[upDataType].ContainsKey(tagType) ||
                    checkResult.Result[upDataType][tagType].Count == 0)
                {
                    return;
                }
                List<UploadCheckItem> tmp = checkResult.Result[upDataType][tagType];
                List<long> lst = new List<long>();
                foreach (var item in tmp)
                {
                    // Exclusion is tested before deletion. An item whose plan is excluded but
                    // whose group was deleted is therefore reported as plain progress, not
                    // success, and is counted only once.
                    if (excludedUuids.ContainsKey(item.PlanUuid) || excludedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportProgress(upDataType);
                        continue;
                    }
                    // A sublink whose plan or group is already in deletedUuids is not sent on its
                    // own; it is counted and reported as a success.
                    if (deletedUuids.ContainsKey(item.PlanUuid) || deletedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportSuccessProgress(upDataType);
                        continue;
                    }

                    lst.Add(item.Uuid);
                    // Only items that are actually passed on mark their group as having a modified
                    // sublink child.
                    mTreeModify.SetChildModify(EDataType.Sublink, item.GroupUuid);
                }
                if (lst.Count != 0)
                {
                    // The uuid list is split using EditorConfig.TaskCount, and each part goes to
                    // ProcessSublinkRecords. Parallel.ForEach returns only after every part has
                    // finished, and an exception from any part is caught and logged below.
                    Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(lst, EditorConfig.TaskCount), ProcessSublinkRecords);
                }
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
        }

        /// <summary>
        /// Sends a batch of sublink deletions through DeleteSublinks. It follows the same flow as
        /// UploadNewSublinks, but queues accepted items with the Delete tag so they reach
        /// SaveSublinkDeletes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UploadSublinkDeletes(object c)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate) { return; }

                EUploadDataType upDataType = EUploadDataType.Sublink;
                ETagType tagType = ETagType.Delete;
                List<MSublink> lst = c as List<MSublink>;
                UploadDataResult Result = uploadService.DeleteSublinks(lst);
                if (Result.SuccessItems != null && Result.SuccessItems.Count > 0)
                {
                    UploadSaveItem saveItem = new UploadSaveItem();
                    saveItem.UploadDataType = upDataType;
                    saveItem.TagType = tagType;
                    saveItem.Items = Result.SuccessItems;
                    EnqueueSaveItem(saveItem);
                }
                if (Result.ErrorItems != null && Result.ErrorItems.Count > 0)
                {
                    foreach (UploadWorkErrorItem item in Result.ErrorItems)
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportErrorProgress(upDataType, item);
                    }
                }
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
        }
        /// <summary>
        /// Works like CheckSublinkDeletes, but also skips items under blockedUuids and sends the
        /// remaining uuids to QueueSublinkRecords.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckSublinkUpdates()
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate) { return; }
                EUploadDataType upDataType = EUploadDataType.Sublink;
                ETagType tagType = ETagType.Update;
                if (checkResult.Result[upDataType] == null || !checkResult.Result[upDataType].ContainsKey(tagType) ||
                    checkResult.Result[upDataType][tagType].Count == 0)
                {
                    return;
                }
                List<UploadCheckItem> tmp = checkResult.Result[upDataType][tagType];
                List<long> lst = new List<long>();
                foreach (var item in tmp)
                {
                    if (excludedUuids.ContainsKey(item.PlanUuid) || excludedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportProgress(upDataType);
                        continue;
                    }
                    // Items under a blocked plan or group are reported as plain progress, exactly
                    // like exclusions, and their updates are not uploaded.
                    if (blockedUuids.ContainsKey(item.PlanUuid) || blockedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportProgress(upDataType);
                        continue;
                    }
                    if (deletedUuids.ContainsKey(item.PlanUuid) || deletedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportSuccessProgress(upDataType);
                        continue;
                    }
                    lst.Add(item.Uuid);
                    mTreeModify.SetChildModify(EDataType.Sublink, item.GroupUuid);
                }
                if (lst.Count != 0)
                {
                    // Each chunk produced from EditorConfig.TaskCount is handled by
                    // QueueSublinkRecords, and the call waits until all chunks are done.
                    Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(lst, EditorConfig.TaskCount), QueueSublinkRecords);
                }
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
        }

        /// <summary>
        /// Uploads changed sublinks through UploadSublinks and queues the accepted items with the
        /// Update tag, so SaveSublinkUpdates handles them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UploadSublinkUpdates(object c)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate) { return; }

                EUploadDataType upDataType = EUploadDataType.Sublink;
                ETagType tagType = ETagType.Update;
                List<MSublink> lst = c as List<MSublink>;
                UploadDataResult Result = uploadService.UploadSublinks(lst);
                if (Result.SuccessItems != null && Result.SuccessItems.Count > 0)
                {
                    UploadSaveItem saveItem = new UploadSaveItem();
                    saveItem.UploadDataType = upDataType;
                    saveItem.TagType = tagType;
                    saveItem.Items = Result.SuccessItems;
                    EnqueueSaveItem(saveItem);
                }
                if (Result.ErrorItems != null && Result.ErrorItems.Count > 0)
                {
                    foreach (UploadWorkErrorItem item in Result.ErrorItems)
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportErrorProgress(upDataType, item);
                    }
                }
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
        }

        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SaveUploadItem(DbConnection aConn, UploadSaveItem item)
        {
            try
            {
                // Returns false without saving when the task was cancelled or has finished.
                if (taskCommand.IsCancel || taskCommand.IsComplate) { return false; }
                // Only sublink items are handled here, so idea items queued by the idea upload
                // methods return false from this method.
                if (item.UploadDataType != EUploadDataType.Sublink) { return false; }
                // Any tag other than Add, Update or Delete also returns false.
                switch (item.TagType)
                {

                    case ETagType.Add:
                        return SaveSublinkAdds(aConn, item);

                    case ETagType.Update:
                        return SaveSublinkUpdates(aConn, item);

                    case ETagType.Delete:
                        return SaveSublinkDeletes(aConn, item);

                    default:
                        return false;
                }
            }
            catch (Exception e)
            {
                // An exception during dispatch is logged and turned into false, so a failed save
                // looks the same to the caller as a skipped one.
                LogContext.GetLogger().Print.Error(e);
                return false;
            }
        }
       
        /// <summary>
        /// Writes accepted sublink additions into the local database, executing the command once
        /// per item. The command is cached in addCommands.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SaveSublinkAdds(DbConnection aConn, UploadSaveItem uploadItem)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate) { return false; }
                EUploadDataType upDataType = EUploadDataType.Sublink;
                DbCommand cmd = null;
                // The command is built on the first call with that call's aConn and stored per
                // data type. Later calls reuse it whatever connection they pass in.
                if (addCommands.ContainsKey(upDataType))
                {
                    cmd = addCommands[upDataType];
                }
                else
                {
                    cmd = DalFactory.EditorDB.Sublink.GetUploadAddCommand(aConn, 0, 0, 0, 0);
                    addCommands[upDataType] = cmd;
                }
                // Each pass sets UUID, PlanID, GroupID and ID through SetParameter before
                // executing, so every execution carries the current item's own values.
                foreach (UploadWorkSuccessItem item in uploadItem.Items)
                {
                    DalFactory.EditorDB.Sublink.SetParameter(cmd, CSublink.UUID, item.UUID);
                    DalFactory.EditorDB.Sublink.SetParameter(cmd, CSublink.PlanID, item.PlanID);
                    DalFactory.EditorDB.Sublink.SetParameter(cmd, CSublink.GroupID, item.GroupID);
                    DalFactory.EditorDB.Sublink.SetParameter(cmd, CSublink.ID, item.ID);
                    DalFactory.EditorDB.Sublink.ExecuteNonQuery(cmd);
                }
                // Returns true even when Items is empty. If an exception occurs partway through
                // the loop, the earlier executions have already run, yet the method returns false.
                return true;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return false;
            }
        }

        /// <summary>
        /// Removes locally the sublinks the service accepted as deleted. Only the UUID parameter is
        /// set per item, and the command is cached in deleteCommands.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SaveSublinkDeletes(DbConnection aConn, UploadSaveItem uploadItem)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate) { return false; }
                EUploadDataType upDataType = EUploadDataType.Sublink;
                DbCommand cmd = null;
                if (deleteCommands.ContainsKey(upDataType))
                {
                    cmd = deleteCommands[upDataType];
                }
                else
                {
                    // Built once with the first call's connection and reused on every later call
                    // for sublinks.
                    cmd = DalFactory.EditorDB.Sublink.GetDeleteCommand(aConn, 0);
                    deleteCommands[upDataType] = cmd;
                }
                foreach (UploadWorkSuccessItem item in uploadItem.Items)
                {
                    DalFactory.EditorDB.Sublink.SetParameter(cmd, CSublink.UUID, item.UUID);
                    DalFactory.EditorDB.Sublink.ExecuteNonQuery(cmd);
                }
                return true;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return false;
            }
        }

        /// <summary>
        /// Runs the cached update command for each accepted sublink by UUID, then passes the groups
        /// those sublinks belong to on for batch processing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SaveSublinkUpdates(DbConnection aConn, UploadSaveItem uploadItem)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate) { return false; }
                EUploadDataType upDataType = EUploadDataType.Sublink;
                DbCommand cmd = null;
                if (updateCommands.ContainsKey(upDataType))
                {
                    cmd = updateCommands[upDataType];
                }
                else
                {
                    // Created on the first call with that call's aConn and stored in
                    // updateCommands; later calls reuse it.
                    cmd = DalFactory.EditorDB.Sublink.GetUploadUpdateCommand(aConn, 0);
                    updateCommands[upDataType] = cmd;
                }
                foreach (UploadWorkSuccessItem item in uploadItem.Items)
                {
                    DalFactory.EditorDB.Sublink.SetParameter(cmd, CSublink.UUID, item.UUID);
                    DalFactory.EditorDB.Sublink.ExecuteNonQuery(cmd);
                }

                //处理构思的指标数量
                if (uploadItem.Items != null && uploadItem.Items.Count > 0)
                {
                    // Group IDs are taken per item without removing duplicates. Three updated
                    // sublinks in one group put that group's ID in the list three times.
                    List<long> lstT = uploadItem.Items.Select(d => d.GroupID).ToList();
                    // This runs only after every item's update has executed. A failure inside it
                    // is logged there, and this method still returns true.
                    ApplyBatchesInParallel(aConn, lstT);
                }
                return true;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return false;
            }
        }

        /// <summary>
        ///  因为上传数据时是按线索处理的
        ///  因此一次性上传的时候单线,构思会更新很多遍
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyBatchesInParallel(DbConnection aConn, List<long> lstTmp)
        {
            // One shared context carries the connection and this helper into every parallel part.
            // All parts may therefore use the same aConn at the same time.
            SublinkBatchContext context = new SublinkBatchContext();
            context.aConn = aConn;
            context.Owner = this;
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate) { return; }
                // The ID list is split using EditorConfig.TaskCount, and each part goes to
                // context.LoadSublinkUpdates. Exceptions from the parts surface here together as
                // one AggregateException and are logged below.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(lstTmp, EditorConfig.TaskCount), context.LoadSublinkUpdates);
            }
            catch (Exception e)
            {
                // Only the failure is logged; the per-item updates already executed in
                // SaveSublinkUpdates are left in place.
                LogContext.GetLogger().Print.Error($"处理修改的构思时出现异常", e);
            }
        }

        #region 异步写作信息

        /// <summary>
        /// 上传写作信息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RunIdeaChecks()
        {
            try
            {
                // Cancellation is checked once here; the methods called below check it again
                // themselves.
                if (taskCommand.IsCancel || taskCommand.IsComplate) { return; }
                EUploadDataType upDataType = EUploadDataType.Idea;
                // Idea work runs only when the check result has an Idea entry, so the indexer used
                // in CheckIdeaDeletes is reached only when that key exists.
                if (checkResult.Result.ContainsKey(upDataType))
                {
                    // Deletions are processed first and synchronously. RunIdeaWork and
                    // FinishIdeaWork start only after CheckIdeaDeletes returns.
                    CheckIdeaDeletes();
                    // Parallel.Invoke may run both actions at once and returns only when both have
                    // finished.
                    Parallel.Invoke(new Action[] { RunIdeaWork, FinishIdeaWork });
                }
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
        }

        /// <summary>
        /// Collects added ideas that still need uploading and passes them in chunks to an
        /// IdeaAddLoader. The loader carries the data type and a reference to this helper.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckIdeaAdds()
        {
            IdeaAddLoader loader = new IdeaAddLoader();
            loader.Owner = this;
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate) { return; }
                loader._UploadDataType = EUploadDataType.Idea;
                ETagType tagType = ETagType.Add;
                if (checkResult.Result[loader._UploadDataType] == null || !checkResult.Result[loader._UploadDataType].ContainsKey(tagType) ||
                    checkResult.Result[loader._UploadDataType][tagType].Count == 0)
                {
                    return;
                }
                List<UploadCheckItem> tmp = checkResult.Result[loader._UploadDataType][tagType];
                List<long> lst = new List<long>();
                foreach (var item in tmp)
                {
                    // The same filter order as the update checks applies: excluded, then blocked,
                    // then deleted. Only the last case is reported as a success.
                    if (excludedUuids.ContainsKey(item.PlanUuid) || excludedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportProgress(loader._UploadDataType);
                        continue;
                    }
                    if (blockedUuids.ContainsKey(item.PlanUuid) || blockedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportProgress(loader._UploadDataType);
                        continue;
                    }
                    if (deletedUuids.ContainsKey(item.PlanUuid) || deletedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportSuccessProgress(loader._UploadDataType);
                        continue;
                    }

                    lst.Add(item.Uuid);
                    mTreeModify.SetChildModify(EDataType.Idea, item.GroupUuid);
                }
                if (lst.Count != 0)
                {
                    // Every chunk goes to the same loader instance, so LoadIdeaAdds may run on
                    // that one object from several threads at once.
                    Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(lst, EditorConfig.TaskCount), loader.LoadIdeaAdds);
                }
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
        }

        /// <summary>
        /// Uploads new ideas through UploadIdeas and queues the accepted ones with the Add tag.
        /// Rejected ideas are counted and reported one by one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UploadIdeaAdds(object c)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate) { return; }

                EUploadDataType upDataType = EUploadDataType.Idea;
                ETagType tagType = ETagType.Add;
                List<MIdea> lst = c as List<MIdea>;
                UploadDataResult Result = uploadService.UploadIdeas(lst);
                if (Result.SuccessItems != null && Result.SuccessItems.Count > 0)
                {
                    UploadSaveItem saveItem = new UploadSaveItem();
                    saveItem.UploadDataType = upDataType;
                    saveItem.TagType = tagType;
                    saveItem.Items = Result.SuccessItems;
                    EnqueueSaveItem(saveItem);
                }
                if (Result.ErrorItems != null && Result.ErrorItems.Count > 0)
                {
                    foreach (UploadWorkErrorItem item in Result.ErrorItems)
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportErrorProgress(upDataType, item);
                    }
                }
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
        }

        /// <summary>
        ///  处理方案删除
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckIdeaDeletes()
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate) { return; }
                EUploadDataType upDataType = EUploadDataType.Idea;
                ETagType tagType = ETagType.Delete;
                if (checkResult.Result[upDataType] == null || !checkResult.Result[upDataType].ContainsKey(tagType) ||
                    checkResult.Result[upDataType][tagType].Count == 0)
                {
                    return;
                }
                List<UploadCheckItem> tmp = checkResult.Result[upDataType][tagType];
                List<long> lst = new List<long>();
                foreach (var item in tmp)
                {
                    #region 检查方案是否已经被修改或被删除

                    // As with sublink deletions, there is no blockedUuids test. Excluded parents
                    // count as plain progress, and deleted parents count as success.
                    if (excludedUuids.ContainsKey(item.PlanUuid) || excludedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportProgress(upDataType);
                        continue;
                    }
                    if (deletedUuids.ContainsKey(item.PlanUuid) || deletedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportSuccessProgress(upDataType);
                        continue;
                    }

                    #endregion 检查方案是否已经被修改或被删除

                    lst.Add(item.Uuid);
                    mTreeModify.SetChildModify(EDataType.Idea, item.GroupUuid);
                }
                // Returns without starting parallel work when the list was empty or every item was
                // filtered out.
                if (lst.Count == 0) { return; }

                // Chunks sized from EditorConfig.TaskCount are handed to ProcessIdeas. The call
                // waits for all of them, and a failure in any chunk is logged below.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(lst, EditorConfig.TaskCount), ProcessIdeas);
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
        }

        /// <summary>
        /// Sends idea deletions through DeleteIdeas and queues the accepted items with the Delete
        /// tag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UploadIdeaDeletes(object c)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate) { return; }

                EUploadDataType upDataType = EUploadDataType.Idea;
                ETagType tagType = ETagType.Delete;
                List<MIdea> lst = c as List<MIdea>;
                // Rejected items returned in this result advance processedCount once each in the
                // loop below.
                UploadDataResult Result = uploadService.DeleteIdeas(lst);
                if (Result.SuccessItems != null && Result.SuccessItems.Count > 0)
                {
                    UploadSaveItem saveItem = new UploadSaveItem();
                    saveItem.UploadDataType = upDataType;
                    saveItem.TagType = tagType;
                    saveItem.Items = Result.SuccessItems;
                    EnqueueSaveItem(saveItem);
                }
                if (Result.ErrorItems != null && Result.ErrorItems.Count > 0)
                {
                    foreach (UploadWorkErrorItem item in Result.ErrorItems)
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportErrorProgress(upDataType, item);
                    }
                }
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
        }

        /// <summary>
        /// Mirrors CheckSublinkUpdates for ideas. Excluded, blocked and deleted parents are
        /// filtered in that order, and each group that is passed on is marked as having a modified
        /// idea child.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckIdeaUpdates()
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate) { return; }
                EUploadDataType upDataType = EUploadDataType.Idea;
                ETagType tagType = ETagType.Update;
                if (checkResult.Result[upDataType] == null || !checkResult.Result[upDataType].ContainsKey(tagType) ||
                    checkResult.Result[upDataType][tagType].Count == 0)
                {
                    return;
                }
                List<UploadCheckItem> tmp = checkResult.Result[upDataType][tagType];
                List<long> lst = new List<long>();
                foreach (var item in tmp)
                {
                    if (excludedUuids.ContainsKey(item.PlanUuid) || excludedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportProgress(upDataType);
                        continue;
                    }
                    if (blockedUuids.ContainsKey(item.PlanUuid) || blockedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportProgress(upDataType);
                        continue;
                    }
                    if (deletedUuids.ContainsKey(item.PlanUuid) || deletedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportSuccessProgress(upDataType);
                        continue;
                    }

                    lst.Add(item.Uuid);
                    mTreeModify.SetChildModify(EDataType.Idea, item.GroupUuid);
                }
                if (lst.Count != 0)
                {
                    // Each part is handled by QueueIdeas, and the call returns only after all
                    // parts have finished.
                    Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(lst, EditorConfig.TaskCount), QueueIdeas);
                }
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
        }

        #endregion 异步写作信息
    }
}
