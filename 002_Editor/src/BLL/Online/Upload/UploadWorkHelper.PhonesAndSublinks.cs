/*
 * Handles the follow-up work after phone records and project link points (sublinks) are uploaded.
 * The Process* methods read the Sublink bucket of checkResult for one tag type. They filter each
 * check item against excludedUuids, blockedUuids and deletedUuids, and skipped items still advance
 * processedCount and report progress. The remaining UUIDs are split into chunks by
 * EditorConfig.TaskCount and handed to a worker for each chunk. The Save* methods send MSublink
 * lists to uploadService, report each error item, and enqueue the successes as UploadSaveItem.
 * SaveByTagType later routes each of those to a local Add, Update or Delete method, which runs a
 * cached DbCommand once per item. Every method returns early when taskCommand is cancelled or
 * complete, and logs exceptions instead of rethrowing them.
 */
using System;
using Editor.Domain.EditorDB.TableColumn;
using System.Collections.Generic;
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
    public partial class UploadWorkHelper
    {
        #region 电话数据
        /// <summary>
        /// 删除已成功上传的电话数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool DeletePhones(DbConnection c, UploadSaveItem d)
        {
            // Any exception from building or running the command is logged and turned into false.
            // Rows already deleted before the failure are not rolled back by this method.
            try
            {
                // A cancelled or finished task returns false, the same as a failure, so a caller
                // cannot tell the two apart from the result alone.
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return false;
                EUploadDataType type = EUploadDataType.Phone;
                // The command is built once per data type with a UUID placeholder of 0 and cached
                // in deleteCommands. Later calls reuse it and only rebind the UUID. The cache is
                // keyed by data type alone, so a cached command keeps the connection it was first
                // built with, even when a later call passes a different c.
                DbCommand cmd = null;
                if (deleteCommands.ContainsKey(type))
                    cmd = deleteCommands[type];
                else
                {
                    cmd = DalFactory.EditorDB.Phone.GetDeleteCommand(c, 0L);
                    deleteCommands[type] = cmd;
                }
                // One execution runs per item. If d.Items is null, this loop throws, and the
                // exception is logged and returned as false. An empty list deletes nothing and
                // returns true.
                foreach (var item in d.Items)
                {
                    DalFactory.EditorDB.Phone.SetParameter(cmd, CPhone.UUID, item.UUID);
                    DalFactory.EditorDB.Phone.ExecuteNonQuery(cmd);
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
        /// 更新已成功上传的电话数据的状态
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool UpdatePhones(DbConnection c, UploadSaveItem d)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return false;
                EUploadDataType type = EUploadDataType.Phone;
                // This uses the same build-once caching as DeletePhones, but in updateCommands.
                // The Sublink update path stores its own command in the same dictionary under the
                // Sublink key.
                DbCommand cmd = null;
                if (updateCommands.ContainsKey(type))
                    cmd = updateCommands[type];
                else
                {
                    cmd = DalFactory.EditorDB.Phone.GetUploadUpdateCommand(c, 0L);
                    updateCommands[type] = cmd;
                }
                // Each successfully uploaded phone is updated row by row before the online-status
                // refresh below.
                foreach (var item in d.Items)
                {
                    DalFactory.EditorDB.Phone.SetParameter(cmd, CPhone.UUID, item.UUID);
                    DalFactory.EditorDB.Phone.ExecuteNonQuery(cmd);
                }
                // With zero items the status refresh is skipped. Otherwise every item's UUID is
                // collected, so three items produce a three-element list passed in a single call.
                if (d.Items != null && d.Items.Count > 0)
                {
                    var uuids = d.Items.Select(x => x.UUID).ToList();
                    // Refresh failures are logged inside ProcessInBatches and not passed back, so
                    // this method still returns true when the refresh fails.
                    ProcessInBatches(c, uuids);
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
        /// The UUID list is split by SplitCollectionsByPer with EditorConfig.TaskCount, and each
        /// chunk runs on the shared connection, one at a time. Any exception from a chunk, including
        /// an AggregateException from Parallel.ForEach, ends up in the log and is not rethrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessInBatches(DbConnection c, List<long> d)
        {
            try
            {
                // Cancellation is checked once here, before the split. Chunks that have already
                // started are not interrupted by it.
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return;
                // MaxDegreeOfParallelism = 1 makes Parallel.ForEach run the chunks one after
                // another. Because of this, the single connection c is never used by two chunks at
                // the same time.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(d, EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 1 }, (SubIDs) =>
               {
                   RefreshPhoneOnlineStatus(c, SubIDs);
               });
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("UploadTaskModify", ex);
            }
        }
        #endregion

        #region 工程链接点
        /// <summary>
        /// Runs only when the check result has a Sublink key. ProcessSublinkDeletes finishes first.
        /// Then RunPhoneWork and FinishPhoneWork run concurrently, and Parallel.Invoke returns only
        /// after both have ended. An exception from either arrives as an AggregateException, which
        /// is caught and logged here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RunSublinkWork()
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return;
                EUploadDataType uploadType = EUploadDataType.Sublink;
                // This checks only that the key exists. The Process* methods separately treat a
                // null bucket, or a missing or empty tag list, as nothing to do.
                if (!checkResult.Result.ContainsKey(uploadType))
                    return;
                ProcessSublinkDeletes();
                Parallel.Invoke(new Action[] { new Action(RunPhoneWork), new Action(FinishPhoneWork) });
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 工程link点新增
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessSublinkAdds()
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return;
                EUploadDataType uploadType = EUploadDataType.Sublink;
                ETagType tagType = ETagType.Add;
                // The indexer throws if the Sublink key is absent, and that exception is caught
                // and logged below. The three conditions cover a null bucket, a missing Add tag
                // and an empty list; any of them ends the method with no work.
                if (checkResult.Result[uploadType] == null
                    || !checkResult.Result[uploadType].ContainsKey(tagType)
                    || checkResult.Result[uploadType][tagType].Count == 0)
                    return;
                List<UploadCheckItem> paths = checkResult.Result[uploadType][tagType];
                List<long> pubIDs = new List<long>();
                // The filters run in a fixed order. Excluded or blocked plans or groups get plain
                // progress. Items under a deleted plan or group are reported as successes without
                // being uploaded. Each skipped item advances processedCount once. For example, an
                // item whose PlanUuid is blocked and whose GroupUuid is deleted hits the blocked
                // check first, so it is reported as plain progress, not as a success.
                foreach (var item in paths)
                {
                    if (excludedUuids.ContainsKey(item.PlanUuid) || excludedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportProgress(uploadType);
                        continue;
                    }
                    if (blockedUuids.ContainsKey(item.PlanUuid) || blockedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportProgress(uploadType);
                        continue;
                    }

                    if (deletedUuids.ContainsKey(item.PlanUuid) || deletedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportSuccessProgress(uploadType);
                        continue;
                    }
                    pubIDs.Add(item.Uuid);
                    // Only items that are actually queued mark their group as having modified
                    // Sublink children. Skipped items leave mTreeModify untouched.
                    this.mTreeModify.SetChildModify(EDataType.Sublink, item.GroupUuid);
                }
                if (pubIDs.Count == 0)
                    return;
                // No degree-of-parallelism limit is set here, so chunks can run concurrently on
                // thread-pool threads. QueueSublinks may therefore be called from several threads
                // at once.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(pubIDs, EditorConfig.TaskCount), (ids) =>
               {
                   QueueSublinks(ids);
               });
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 将工程新增的link点入库
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveSublinkAdds(object s)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return;
                EUploadDataType uploadType = EUploadDataType.Sublink;
                ETagType tagType = ETagType.Add;
                // s is cast with as, so an argument that is not a List<MSublink> becomes null and
                // is passed on to AddSublinks as null.
                List<MSublink> piolts = s as List<MSublink>;
                // The result splits the rows into success and error lists, and either list may be
                // null. Both checks below guard against that.
                UploadDataResult result = uploadService.AddSublinks(piolts);

                // Successful rows are not written locally here. They are enqueued with TagType
                // Add, the tag that SaveByTagType routes to the local AddSublinks.
                if (result.SuccessItems != null && result.SuccessItems.Count > 0)
                {
                    // 插入数据成功后
                    UploadSaveItem item = new UploadSaveItem()
                    {
                        UploadDataType = uploadType,
                        TagType = tagType,
                        Items = result.SuccessItems,
                    };
                    EnqueueSaveItem(item);
                }

                // Each error item advances processedCount once and is reported with its details.
                // This method counts no successes.
                if (result.ErrorItems != null && result.ErrorItems.Count > 0)
                {
                    foreach (var errItem in result.ErrorItems)
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportErrorProgress(uploadType, errItem);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 工程link点删除
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessSublinkDeletes()
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return;
                EUploadDataType uploadType = EUploadDataType.Sublink;
                ETagType tagType = ETagType.Delete;
                if (checkResult.Result[uploadType] == null
                    || !checkResult.Result[uploadType].ContainsKey(tagType)
                    || checkResult.Result[uploadType][tagType].Count == 0)
                    return;
                List<UploadCheckItem> paths = checkResult.Result[uploadType][tagType];
                List<long> pubIDs = new List<long>();
                // Unlike the add and update passes, deletes check only excludedUuids and
                // deletedUuids. An item under a blocked plan or group is still queued for
                // deletion.
                foreach (var item in paths)
                {
                    if (excludedUuids.ContainsKey(item.PlanUuid) || excludedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportProgress(uploadType);
                        continue;
                    }

                    // A delete whose plan or group is itself in deletedUuids is reported as a
                    // success without its own request.
                    if (deletedUuids.ContainsKey(item.PlanUuid) || deletedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportSuccessProgress(uploadType);
                        continue;
                    }
                    pubIDs.Add(item.Uuid);
                    this.mTreeModify.SetChildModify(EDataType.Sublink, item.GroupUuid);
                }
                if (pubIDs.Count == 0)
                    return;

                // Chunks may run concurrently, so ProcessSublinks can be called from several
                // threads at once.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(pubIDs, EditorConfig.TaskCount), (ids) =>
               {
                   ProcessSublinks(ids);
               });
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 将工程删除的link点入库
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveSublinkDeletes(object s)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return;
                EUploadDataType uploadType = EUploadDataType.Sublink;
                ETagType tagType = ETagType.Delete;
                List<MSublink> values = s as List<MSublink>;
                // uploadService.DeleteSublinks is the remote call. It is a different method from
                // the local DeleteSublinks further down, which the enqueued Delete item later
                // reaches through SaveByTagType.
                UploadDataResult result = uploadService.DeleteSublinks(values);
                if (result.SuccessItems != null && result.SuccessItems.Count > 0)
                {
                    // 更新数据成功后
                    UploadSaveItem item = new UploadSaveItem()
                    {
                        UploadDataType = uploadType,
                        TagType = tagType,
                        Items = result.SuccessItems,
                    };
                    EnqueueSaveItem(item);
                }

                // Each failed deletion advances processedCount and is reported individually.
                if (result.ErrorItems != null && result.ErrorItems.Count > 0)
                {
                    foreach (var errItem in result.ErrorItems)
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportErrorProgress(uploadType, errItem);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 工程link点修改
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessSublinkUpdates()
        {

            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return;
                EUploadDataType uploadType = EUploadDataType.Sublink;
                ETagType tagType = ETagType.Update;
                if (checkResult.Result[uploadType] == null
                    || !checkResult.Result[uploadType].ContainsKey(tagType)
                    || checkResult.Result[uploadType][tagType].Count == 0)
                    return;
                List<UploadCheckItem> paths = checkResult.Result[uploadType][tagType];
                List<long> pubIDs = new List<long>();
                // The filter order matches the add pass: excluded, then blocked, then deleted.
                // Only the remaining items reach QueueSublinkItems.
                foreach (var item in paths)
                {
                    if (excludedUuids.ContainsKey(item.PlanUuid) || excludedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportProgress(uploadType);
                        continue;
                    }
                    if (blockedUuids.ContainsKey(item.PlanUuid) || blockedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportProgress(uploadType);
                        continue;
                    }

                    if (deletedUuids.ContainsKey(item.PlanUuid) || deletedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportSuccessProgress(uploadType);
                        continue;
                    }
                    pubIDs.Add(item.Uuid);
                    this.mTreeModify.SetChildModify(EDataType.Sublink, item.GroupUuid);
                }
                if (pubIDs.Count == 0)
                    return;

                // Chunks are not limited to one at a time here, so QueueSublinkItems may be called
                // from several threads at once.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(pubIDs, EditorConfig.TaskCount), (ids) =>
               {
                   QueueSublinkItems(ids);
               });
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }

        }

        /// <summary>
        /// 将工程修改的link点入库
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveSublinkUpdates(object s)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return;
                EUploadDataType uploadType = EUploadDataType.Sublink;
                ETagType tagType = ETagType.Update;
                List<MSublink> values = s as List<MSublink>;
                // UploadSublinks carries the modified rows. Successes are enqueued with TagType
                // Update, which SaveByTagType routes to UpdateSublinks; that method also reloads
                // statuses.
                UploadDataResult result = uploadService.UploadSublinks(values);
                if (result.SuccessItems != null && result.SuccessItems.Count > 0)
                {
                    // 插入数据成功后
                    UploadSaveItem item = new UploadSaveItem()
                    {
                        UploadDataType = uploadType,
                        TagType = tagType,
                        Items = result.SuccessItems,
                    };
                    EnqueueSaveItem(item);
                }

                // Each failed update advances processedCount and reports its error item.
                if (result.ErrorItems != null && result.ErrorItems.Count > 0)
                {
                    foreach (var errItem in result.ErrorItems)
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportErrorProgress(uploadType, errItem);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion

        #region 保存工程上传结果
        /// <summary>
        /// 按Tag类型保存工程Link点的上传结果
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SaveByTagType(DbConnection c, UploadSaveItem d)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return false;
                // A tag other than Add, Update or Delete returns false without logging anything.
                switch (d.TagType)
                {
                    case ETagType.Add:
                        // These calls go to the local methods that write to the connection c, not
                        // to the uploadService methods of the same name.
                        return AddSublinks(c, d);
                    case ETagType.Update:
                        return UpdateSublinks(c, d);
                    case ETagType.Delete:
                        return DeleteSublinks(c, d);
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
        /// 更新已成功插入工程Link点信息的Tag状态
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool AddSublinks(DbConnection c, UploadSaveItem d)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return false;
                EUploadDataType uploadType = EUploadDataType.Sublink;
                DbCommand cmd = null;
                if (addCommands.ContainsKey(uploadType))
                    cmd = addCommands[uploadType];
                else
                {
                    // The command is built with four placeholders of 0 and cached in addCommands
                    // under Sublink. Each item must rebind UUID, PlanID, GroupID and ID before
                    // running. Any parameter that is not rebound would keep the previous row's
                    // value.
                    cmd = DalFactory.EditorDB.Sublink.GetUploadAddCommand(c, 0L, 0L, 0L, 0L);
                    addCommands[uploadType] = cmd;
                }
                // Items run one by one on the same command, so an exception in the middle leaves
                // the earlier rows written and returns false.
                foreach (var item in d.Items)
                {
                    DalFactory.EditorDB.Sublink.SetParameter(cmd, CSublink.UUID, item.UUID);
                    DalFactory.EditorDB.Sublink.SetParameter(cmd, CSublink.PlanID, item.PlanID);
                    DalFactory.EditorDB.Sublink.SetParameter(cmd, CSublink.GroupID, item.GroupID);
                    DalFactory.EditorDB.Sublink.SetParameter(cmd, CSublink.ID, item.ID);
                    DalFactory.EditorDB.Sublink.ExecuteNonQuery(cmd);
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
        /// 更新已成功删除工程Link点信息的Tag状态
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool DeleteSublinks(DbConnection c, UploadSaveItem d)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return false;
                EUploadDataType uploadType = EUploadDataType.Sublink;
                DbCommand cmd = null;
                if (deleteCommands.ContainsKey(uploadType))
                    cmd = deleteCommands[uploadType];
                else
                {
                    // Phone deletes share deleteCommands, but under the Phone key, so the two
                    // cached commands do not overwrite each other.
                    cmd = DalFactory.EditorDB.Sublink.GetDeleteCommand(c, 0L);
                    deleteCommands[uploadType] = cmd;
                }
                foreach (var item in d.Items)
                {
                    // Only the UUID identifies the row to delete. PlanID and GroupID are not bound
                    // for deletes.
                    DalFactory.EditorDB.Sublink.SetParameter(cmd, CSublink.UUID, item.UUID);
                    DalFactory.EditorDB.Sublink.ExecuteNonQuery(cmd);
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
        /// 更新已成功修改工程Link点信息的Tag状态
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool UpdateSublinks(DbConnection c, UploadSaveItem d)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return false;
                EUploadDataType uploadType = EUploadDataType.Sublink;
                DbCommand cmd = null;
                if (updateCommands.ContainsKey(uploadType))
                    cmd = updateCommands[uploadType];
                else
                {
                    // This is cached in updateCommands under Sublink, next to the Phone update
                    // command kept under its own key.
                    cmd = DalFactory.EditorDB.Sublink.GetUploadUpdateCommand(c, 0L);
                    updateCommands[uploadType] = cmd;
                }
                foreach (var item in d.Items)
                {
                    DalFactory.EditorDB.Sublink.SetParameter(cmd, CSublink.UUID, item.UUID);
                    DalFactory.EditorDB.Sublink.ExecuteNonQuery(cmd);
                }

                // With no items the status reload is skipped. Otherwise the item UUIDs are
                // gathered and reloaded in sequential chunks.
                if (d.Items != null && d.Items.Count > 0)
                {
                    var uuids = d.Items.Select(x => x.UUID).ToList();

                    // Errors in the reload are logged inside ProcessUpdateIdBatches, so this
                    // method still returns true after a reload failure.
                    ProcessUpdateIdBatches(c, uuids);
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
        /// Reloads sublink statuses for the updated UUIDs chunk by chunk. Each chunk gets a fresh
        /// SublinkBatchRunner bound to connection c and to this helper as Owner, so no runner is
        /// shared between chunks.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessUpdateIdBatches(DbConnection c, List<long> d)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return;
                // Each chunk calls LoadSublinkStatuses on the shared connection, one at a time.
                // Cancellation is checked once before the split, not per chunk.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(d, EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 1 }, (SubIDs) =>
               {
                   new SublinkBatchRunner { aConn = c, Owner = this }.LoadSublinkStatuses(SubIDs);
               });
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(StringTable.StringTable.dFpVGWpYY4(56182), ex);
            }
        }
        #endregion

        #region 工程树数据
        /// <summary>
        /// Uses the same Sublink-key gate as RunSublinkWork. CheckSublinkDeletes finishes first,
        /// then RunSublinkWork2 and FinishSublinkWork run concurrently. Parallel.Invoke waits for
        /// both, and any failure from either is caught and logged here as an AggregateException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RunTreeWork()
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return;
                EUploadDataType uploadType = EUploadDataType.Sublink;
                if (!checkResult.Result.ContainsKey(uploadType))
                    return;
                CheckSublinkDeletes();
                Parallel.Invoke(new Action[] { new Action(RunSublinkWork2), new Action(FinishSublinkWork) });
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 工程树数据新增
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessTreeAdds()
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return;
                EUploadDataType uploadType = EUploadDataType.Sublink;
                ETagType tagType = ETagType.Add;
                // A null bucket, a missing Add tag or an empty list ends the method with no work.
                if (checkResult.Result[uploadType] == null
                    || !checkResult.Result[uploadType].ContainsKey(tagType)
                    || checkResult.Result[uploadType][tagType].Count == 0)
                    return;
                List<UploadCheckItem> paths = checkResult.Result[uploadType][tagType];
                List<long> pubIDs = new List<long>();
                foreach (var item in paths)
                {
                    // The filter chain matches ProcessSublinkAdds: excluded and blocked items
                    // report plain progress, and items under deleted plans or groups report
                    // success. Each skipped item advances processedCount once.
                    if (excludedUuids.ContainsKey(item.PlanUuid) || excludedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportProgress(uploadType);
                        continue;
                    }
                    if (blockedUuids.ContainsKey(item.PlanUuid) || blockedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportProgress(uploadType);
                        continue;
                    }

                    if (deletedUuids.ContainsKey(item.PlanUuid) || deletedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportSuccessProgress(uploadType);
                        continue;
                    }
                    pubIDs.Add(item.Uuid);
                    // Only queued items mark their group's Sublink children as modified.
                    this.mTreeModify.SetChildModify(EDataType.Sublink, item.GroupUuid);
                }
                if (pubIDs.Count == 0)
                    return;
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(pubIDs, EditorConfig.TaskCount), (ids) =>
               {
                   // Each chunk creates its own SublinkAddLoader carrying the data type and this
                   // helper. Chunks may run concurrently, so no loader instance is shared between
                   // threads.
                   new SublinkAddLoader { Owner = this, _UploadDataType = uploadType }.LoadSublinkAdds(ids);
               });
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion
    }
}
