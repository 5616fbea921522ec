/*
 * Uploads list and link records to the remote service and writes successful results back to the
 * local database. The check methods read checkResult for one data type and tag, and skip items
 * whose plan or group is in the excluded, blocked or deleted sets; delete checks leave out the
 * blocked test. Each skipped item is counted as processed and reported. The remaining ids have
 * their group marked in mTreeModify, are split by EditorConfig.TaskCount, and go to a loader in
 * parallel. The upload methods send one batch through uploadService, queue successes as an
 * UploadSaveItem and report each error; DispatchSaveItem later writes those saved items through
 * cached commands.
 */
#region

using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Common.Upload;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;

#endregion

namespace Editor.BLL.Online.Upload
{
    public partial class UploadWorkHelper
    {
        #region 列表
        
        /// <summary>
        /// Takes the batch as object so it fits a callback that takes an object. Successes go to
        /// the save queue as one Add item and are not counted here; each error item adds one to
        /// processedCount and is reported on its own.
        /// </summary>
        private void UploadListsAdd(object o)
        {
            try
            {
                // Once the task is cancelled or complete, the remote call is skipped and nothing
                // is queued or counted.
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }
                EUploadDataType _UploadDataType = EUploadDataType.Lists;
                ETagType _tagType = ETagType.Add;
                // An argument of any other type becomes null through the as cast instead of
                // throwing here.
                List<MLists> _MLists = o as List<MLists>;
                UploadDataResult _uploadResult = uploadService.AddFengwuLists(_MLists);
                // A null or empty success list queues nothing, so the save stage never receives an
                // empty item from this method.
                if (_uploadResult.SuccessItems != null && _uploadResult.SuccessItems.Count > 0)
                {
                    UploadSaveItem _uploadItem = new UploadSaveItem();
                    _uploadItem.UploadDataType = _UploadDataType;
                    _uploadItem.TagType = _tagType;
                    _uploadItem.Items = _uploadResult.SuccessItems;
                    EnqueueSaveItem(_uploadItem);
                }
                if (_uploadResult.ErrorItems != null && _uploadResult.ErrorItems.Count > 0)
                {
                    foreach (var item in _uploadResult.ErrorItems)
                    {
                        // processedCount is passed by ref so the shared field itself is
                        // incremented. Each failed item moves progress forward once.
                        MyTools.CountIncrement(ref processedCount);
                        this.ReportErrorProgress(_UploadDataType, item);
                    }
                }
            }
            catch (Exception ex)
            {
                // If the service call throws, nothing is queued and no item of this batch is
                // counted in processedCount.
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Picks the list ids tagged Update from checkResult, drops those under an excluded,
        /// blocked or deleted plan or group, and hands the rest to QueueListsLoad in parts.
        /// Example: items A (plan excluded), B (group deleted) and C (neither) give processedCount
        /// plus 2, plain progress for A, success progress for B, and realItems = [C.Uuid].
        /// </summary>
        private void SyncUpdateChecksType14()
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }
                EUploadDataType _UploadDataType = EUploadDataType.Lists;
                ETagType _tagType = ETagType.Update;
                // A null inner dictionary, a missing Update tag or an empty list all mean there is
                // nothing to do. The || chain short-circuits, so later indexes run only once the
                // earlier tests have passed.
                if (checkResult.Result[_UploadDataType] == null
                    || !checkResult.Result[_UploadDataType].ContainsKey(_tagType)
                    || checkResult.Result[_UploadDataType][_tagType].Count == 0)
                {
                    return;
                }

                List<UploadCheckItem> items = checkResult.Result[_UploadDataType][_tagType];
                List<long> realItems = new List<long>();
                foreach (var item in items)
                {
                    // Checks run in order: excluded, then blocked, then deleted. An item whose
                    // plan is excluded and whose group is deleted therefore gets plain progress,
                    // not success progress.
                    if (excludedUuids.ContainsKey(item.PlanUuid) || excludedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        this.ReportProgress(_UploadDataType);
                        continue;
                    }
                    else if (blockedUuids.ContainsKey(item.PlanUuid) || blockedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        this.ReportProgress(_UploadDataType);
                        continue;
                    }
                    else if (deletedUuids.ContainsKey(item.PlanUuid) || deletedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        this.ReportSuccessProgress(_UploadDataType);
                        continue;
                    }
                    // Only surviving items are loaded, and their group is marked as having a
                    // modified child list.
                    realItems.Add(item.Uuid);
                    mTreeModify.SetChildModify(EDataType.Lists, item.GroupUuid); 
                }
                // Returns before splitting when every item was filtered out.
                if (realItems.Count == 0)
                {
                    return;
                }

                var splitItems = TaskSplitHelper<long>.SplitCollectionsByPer(realItems, EditorConfig.TaskCount);
                // Parallel.ForEach returns only after QueueListsLoad has handled every part, so
                // the method does not finish before its batches are handed over.
                System.Threading.Tasks.Parallel.ForEach(splitItems, QueueListsLoad);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Same flow as UploadListsAdd, but it sends changed lists through UpdateChangedLists and
        /// saves successes under the Update tag. _MLinks holds MLists here.
        /// </summary>
        private void UploadListsUpdate(object o)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }
                EUploadDataType _UploadDataType = EUploadDataType.Lists;
                ETagType _tagType = ETagType.Update;
                List<MLists> _MLinks = o as List<MLists>;
                UploadDataResult _uploadResult = uploadService.UpdateChangedLists(_MLinks);
                if (_uploadResult.SuccessItems != null && _uploadResult.SuccessItems.Count > 0)
                {
                    UploadSaveItem _uploadItem = new UploadSaveItem();
                    _uploadItem.UploadDataType = _UploadDataType;
                    _uploadItem.TagType = _tagType;
                    _uploadItem.Items = _uploadResult.SuccessItems;
                    EnqueueSaveItem(_uploadItem);
                }
                if (_uploadResult.ErrorItems != null && _uploadResult.ErrorItems.Count > 0)
                {
                    foreach (var item in _uploadResult.ErrorItems)
                    {
                        MyTools.CountIncrement(ref processedCount);
                        this.ReportErrorProgress(_UploadDataType, item);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Same filtering as the update check, with no blocked test: items under a blocked plan or
        /// group are still loaded for deletion. The parts go to LoadListsData.
        /// </summary>
        private void SyncDeleteChecksType14()
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }
                EUploadDataType _UploadDataType = EUploadDataType.Lists;
                ETagType _tagType = ETagType.Delete;
                if (checkResult.Result[_UploadDataType] == null
                    || !checkResult.Result[_UploadDataType].ContainsKey(_tagType)
                    || checkResult.Result[_UploadDataType][_tagType].Count == 0)
                {
                    return;
                }

                List<UploadCheckItem> items = checkResult.Result[_UploadDataType][_tagType];
                List<long> realItems = new List<long>();
                foreach (var item in items)
                {
                    // Only excluded and deleted parents are skipped; excluded wins when both
                    // match.
                    if (excludedUuids.ContainsKey(item.PlanUuid) || excludedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        this.ReportProgress(_UploadDataType);
                        continue;
                    }
                    else if (deletedUuids.ContainsKey(item.PlanUuid) || deletedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        this.ReportSuccessProgress(_UploadDataType);
                        continue;
                    }
                    realItems.Add(item.Uuid);
                    mTreeModify.SetChildModify(EDataType.Lists, item.GroupUuid);
                }
                if (realItems.Count == 0)
                {
                    return;
                }

                var splitItems = TaskSplitHelper<long>.SplitCollectionsByPer(realItems, EditorConfig.TaskCount);
                System.Threading.Tasks.Parallel.ForEach(splitItems, LoadListsData);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Sends delete-tagged lists through UpdatePauseStatus and queues the successes under the
        /// Delete tag, so DeleteItems removes them locally.
        /// </summary>
        private void UploadListsDelete(object o)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }
                EUploadDataType _UploadDataType = EUploadDataType.Lists;
                ETagType _tagType = ETagType.Delete;
                List<MLists> _MLinks = o as List<MLists>;
                UploadDataResult _uploadResult = uploadService.UpdatePauseStatus(_MLinks);
                if (_uploadResult.SuccessItems != null && _uploadResult.SuccessItems.Count > 0)
                {
                    UploadSaveItem _uploadItem = new UploadSaveItem();
                    _uploadItem.UploadDataType = _UploadDataType;
                    _uploadItem.TagType = _tagType;
                    _uploadItem.Items = _uploadResult.SuccessItems;
                    EnqueueSaveItem(_uploadItem);
                }
                if (_uploadResult.ErrorItems != null && _uploadResult.ErrorItems.Count > 0)
                {
                    foreach (var item in _uploadResult.ErrorItems)
                    {
                        MyTools.CountIncrement(ref processedCount);
                        this.ReportErrorProgress(_UploadDataType, item);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 保存上传成功的数据
        /// </summary>
        private bool DispatchSaveItem(DbConnection c, UploadSaveItem u)
        {
            // Cancellation also stops local saving; the caller sees false, the same result as a
            // failed save.
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return false;
                }
                // Routes on TagType alone. Any other tag falls through to return false, and the
                // sub-method's bool is passed back unchanged.
                switch (u.TagType)
                {
                    case ETagType.Add:
                        return AddItems(c, u);
                    case ETagType.Delete:
                        return DeleteItems(c, u);
                    case ETagType.Update:
                        return UpdateItems(c, u);
                    default:
                        break;
                }
                return false;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// Writes the remote UUID, PlanID, GroupID and ID of each uploaded list into the local row.
        /// The work uses one cached command, rebinding its parameters per item. A null Items list
        /// throws in the loop, is logged, and returns false.
        /// </summary>
        private bool AddItems(DbConnection c, UploadSaveItem u)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return false;
                }
                // The cache key and the DAL are Lists whatever u.UploadDataType holds.
                EUploadDataType _UploadDataType = EUploadDataType.Lists;
                DbCommand _cmdUpdate = null;
                // The command is built on the first call and kept in addCommands. Later calls
                // reuse it even when they pass a different connection, so it stays tied to the
                // first c.
                if (addCommands.ContainsKey(_UploadDataType))
                {
                    _cmdUpdate = addCommands[_UploadDataType];
                }
                else
                {
                    // The zeros only initialise the parameters; every item overwrites them before
                    // execution.
                    _cmdUpdate = DalFactory.EditorDB.Lists.GetUploadAddCommand(c, 0, 0, 0, 0);
                    addCommands[_UploadDataType] = _cmdUpdate;
                }
                foreach (var item in u.Items)
                {
                    DalFactory.EditorDB.Lists.SetParameter(_cmdUpdate, "UUID", item.UUID);
                    DalFactory.EditorDB.Lists.SetParameter(_cmdUpdate, "PlanID", item.PlanID);
                    DalFactory.EditorDB.Lists.SetParameter(_cmdUpdate, "GroupID", item.GroupID);
                    DalFactory.EditorDB.Lists.SetParameter(_cmdUpdate, "ID", item.ID);
                    DalFactory.EditorDB.Lists.ExecuteNonQuery(_cmdUpdate);
                }
                // True once every item has executed. An exception partway returns false, and rows
                // already written are not undone here.
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Removes the local row of each list the service accepted for deletion, binding only UUID
        /// on a cached command.
        /// </summary>
        private bool DeleteItems(DbConnection c, UploadSaveItem u)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return false;
                }
                EUploadDataType _UploadDataType = EUploadDataType.Lists;
                DbCommand _cmdUpdate = null;
                // deleteCommands caches the command on first use, just as addCommands does for
                // adds, and the cached command stays bound to that first connection.
                if (deleteCommands.ContainsKey(_UploadDataType))
                {
                    _cmdUpdate = deleteCommands[_UploadDataType];
                }
                else
                {
                    _cmdUpdate = DalFactory.EditorDB.Lists.GetDeleteCommand(c, 0);
                    deleteCommands[_UploadDataType] = _cmdUpdate;
                }
                foreach (var item in u.Items)
                {
                    DalFactory.EditorDB.Lists.SetParameter(_cmdUpdate, "UUID", item.UUID);
                    // Each UUID is executed separately, so a failure stops the loop and keeps
                    // earlier deletions.
                    DalFactory.EditorDB.Lists.ExecuteNonQuery(_cmdUpdate);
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
        /// Marks each saved list as uploaded by UUID, then refreshes the tree data for those lists
        /// in batches.
        /// </summary>
        private bool UpdateItems(DbConnection c, UploadSaveItem u)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return false;
                }
                EUploadDataType _UploadDataType = EUploadDataType.Lists;
                DbCommand _cmdUpdate = null;
                // updateCommands caches one command per data type, keyed here by Lists.
                if (updateCommands.ContainsKey(_UploadDataType))
                {
                    _cmdUpdate = updateCommands[_UploadDataType];
                }
                else
                {
                    _cmdUpdate = DalFactory.EditorDB.Lists.GetUploadUpdateCommand(c, 0);
                    updateCommands[_UploadDataType] = _cmdUpdate;
                }
                // This loop runs before the null test below. A null Items list throws here and is
                // logged, so the test below only skips the refresh when Items is empty.
                foreach (var item in u.Items)
                {
                    DalFactory.EditorDB.Lists.SetParameter(_cmdUpdate, "UUID", item.UUID);
                    DalFactory.EditorDB.Lists.ExecuteNonQuery(_cmdUpdate);
                }
                if (u.Items != null && u.Items.Count > 0)
                {
                    // Collects the UUIDs of the saved lists for the refresh; items with UUID 10
                    // and 11 give [10, 11].
                    List<long> u_IDS = u.Items.Select(s => s.UUID).ToList();
                    // The refresh runs only after every UUID has been marked, so it sees the
                    // updated rows.
                    RunBatchesInParallel(c, u_IDS);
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
        /// Splits the ids by EditorConfig.TaskCount and runs RefreshListOnlineStatus for each part on the
        /// same connection, one part at a time. An exception from any part is logged here and does not
        /// reach the caller, so UpdateItems still reports success.
        /// </summary>
        private void RunBatchesInParallel(DbConnection c, List<long> d)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }
                // The parts come from TaskSplitHelper using the same EditorConfig.TaskCount as the
                // check methods.
                var splitItems = TaskSplitHelper<long>.SplitCollectionsByPer(d, EditorConfig.TaskCount);

                // With MaxDegreeOfParallelism set to 1 the parts run one after another, so two
                // parts never use the shared connection c at the same time.
                System.Threading.Tasks.Parallel.ForEach(splitItems, new ParallelOptions { MaxDegreeOfParallelism = 1 }, aItems =>
                {
                    RefreshListOnlineStatus(c, aItems);
                });
            }
            catch (Exception ex)
            {
                // The log message comes from the string table by key, with the exception attached.
                LogContext.GetLogger().Print.Error(StringTable.StringTable.GetString(55894), ex);
            }
        }
        #endregion

        #region 链接
        /// <summary>
        /// Runs the link stage only when checkResult has a Links entry. The delete check finishes
        /// first; then RunLinksSyncStep and RunLinksSyncFinish run concurrently, and
        /// Parallel.Invoke returns after both end.
        /// </summary>
        private void RunSyncTasks()
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }
                EUploadDataType _UploadDataType = EUploadDataType.Links;
                // SyncDeleteChecksType15 indexes Result[Links] directly, so this ContainsKey test
                // is what keeps it from throwing on a missing key.
                if (checkResult.Result.ContainsKey(_UploadDataType))
                {
                    SyncDeleteChecksType15();
                    // Parallel.Invoke wraps any exception from the two actions in an
                    // AggregateException, which the catch below logs.
                    Parallel.Invoke(new Action[] { RunLinksSyncStep, RunLinksSyncFinish });
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Same filtering as the list checks, but for Links with the Add tag. Each group that keeps
        /// an item is marked with EDataType.Links.
        /// </summary>
        private void SyncAddChecksType15()
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }
                EUploadDataType _UploadDataType = EUploadDataType.Links;
                ETagType _tagType = ETagType.Add;
                if (checkResult.Result[_UploadDataType] == null
                    || !checkResult.Result[_UploadDataType].ContainsKey(_tagType)
                    || checkResult.Result[_UploadDataType][_tagType].Count == 0)
                {
                    return;
                }

                List<UploadCheckItem> items = checkResult.Result[_UploadDataType][_tagType];
                List<long> realItems = new List<long>();
                foreach (var item in items)
                {
                    if (excludedUuids.ContainsKey(item.PlanUuid) || excludedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        this.ReportProgress(_UploadDataType);
                        continue;
                    }
                    else if (blockedUuids.ContainsKey(item.PlanUuid) || blockedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        this.ReportProgress(_UploadDataType);
                        continue;
                    }
                    else if (deletedUuids.ContainsKey(item.PlanUuid) || deletedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        this.ReportSuccessProgress(_UploadDataType);
                        continue;
                    }
                    realItems.Add(item.Uuid);
                    mTreeModify.SetChildModify(EDataType.Links, item.GroupUuid);
                }
                if (realItems.Count == 0)
                {
                    return;
                }

                var splitItems = TaskSplitHelper<long>.SplitCollectionsByPer(realItems, EditorConfig.TaskCount);
                // The lambda captures _UploadDataType, so each part reaches LoadLinksAddData
                // together with its data type.
                System.Threading.Tasks.Parallel.ForEach(splitItems, aItems => LoadLinksAddData(aItems, _UploadDataType));
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Sends one batch of new links through UploadAddLinks. It queues successes under the Add
        /// tag and counts and reports each error item.
        /// </summary>
        private void UploadLinksAdd(object o)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }
                EUploadDataType _UploadDataType = EUploadDataType.Links;
                ETagType _tagType = ETagType.Add;
                // The as cast gives null when the batch is not a List<MLinks>.
                List<MLinks> _MLinks = o as List<MLinks>;
                UploadDataResult _uploadResult = uploadService.UploadAddLinks(_MLinks);
                if (_uploadResult.SuccessItems != null && _uploadResult.SuccessItems.Count > 0)
                {
                    UploadSaveItem _uploadItem = new UploadSaveItem();
                    _uploadItem.UploadDataType = _UploadDataType;
                    _uploadItem.TagType = _tagType;
                    _uploadItem.Items = _uploadResult.SuccessItems;
                    EnqueueSaveItem(_uploadItem);
                }
                if (_uploadResult.ErrorItems != null && _uploadResult.ErrorItems.Count > 0)
                {
                    foreach (var item in _uploadResult.ErrorItems)
                    {
                        MyTools.CountIncrement(ref processedCount);
                        this.ReportErrorProgress(_UploadDataType, item);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Link counterpart of SyncUpdateChecksType14: the same three skip tests in the same order.
        /// It passes the surviving parts to QueueLinksLoad.
        /// </summary>
        private void SyncUpdateChecksType15()
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }
                EUploadDataType _UploadDataType = EUploadDataType.Links;
                ETagType _tagType = ETagType.Update;
                if (checkResult.Result[_UploadDataType] == null
                    || !checkResult.Result[_UploadDataType].ContainsKey(_tagType)
                    || checkResult.Result[_UploadDataType][_tagType].Count == 0)
                {
                    return;
                }

                List<UploadCheckItem> items = checkResult.Result[_UploadDataType][_tagType];
                List<long> realItems = new List<long>();
                foreach (var item in items)
                {
                    if (excludedUuids.ContainsKey(item.PlanUuid) || excludedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        this.ReportProgress(_UploadDataType);
                        continue;
                    }
                    else if (blockedUuids.ContainsKey(item.PlanUuid) || blockedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        this.ReportProgress(_UploadDataType);
                        continue;
                    }
                    else if (deletedUuids.ContainsKey(item.PlanUuid) || deletedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        this.ReportSuccessProgress(_UploadDataType);
                        continue;
                    }
                    // Ids are collected in checkResult order; the group is marked even when the
                    // later load finds nothing to send.
                    realItems.Add(item.Uuid);
                    mTreeModify.SetChildModify(EDataType.Links, item.GroupUuid);
                }
                if (realItems.Count == 0)
                {
                    return;
                }

                var splitItems = TaskSplitHelper<long>.SplitCollectionsByPer(realItems, EditorConfig.TaskCount);
                System.Threading.Tasks.Parallel.ForEach(splitItems, QueueLinksLoad);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Link counterpart of SyncDeleteChecksType14. It has no blocked test and loads the parts
        /// through LoadLinksData.
        /// </summary>
        private void SyncDeleteChecksType15()
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }
                EUploadDataType _UploadDataType = EUploadDataType.Links;
                ETagType _tagType = ETagType.Delete;
                if (checkResult.Result[_UploadDataType] == null
                    || !checkResult.Result[_UploadDataType].ContainsKey(_tagType)
                    || checkResult.Result[_UploadDataType][_tagType].Count == 0)
                {
                    return;
                }

                List<UploadCheckItem> items = checkResult.Result[_UploadDataType][_tagType];
                List<long> realItems = new List<long>();
                foreach (var item in items)
                {
                    if (excludedUuids.ContainsKey(item.PlanUuid) || excludedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        this.ReportProgress(_UploadDataType);
                        continue;
                    }
                    else if (deletedUuids.ContainsKey(item.PlanUuid) || deletedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        this.ReportSuccessProgress(_UploadDataType);
                        continue;
                    }
                    realItems.Add(item.Uuid);
                    mTreeModify.SetChildModify(EDataType.Links, item.GroupUuid);
                }
                if (realItems.Count == 0)
                {
                    return;
                }

                var splitItems = TaskSplitHelper<long>.SplitCollectionsByPer(realItems, EditorConfig.TaskCount);
                // Returns only after all parts are loaded, so RunSyncTasks starts its concurrent
                // step only when delete loading is done.
                System.Threading.Tasks.Parallel.ForEach(splitItems, LoadLinksData);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Sends delete-tagged links through UploadPauseStatuses and queues the successes under the
        /// Delete tag.
        /// </summary>
        private void UploadLinksDelete(object o)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }
                EUploadDataType _UploadDataType = EUploadDataType.Links;
                ETagType _tagType = ETagType.Delete;
                List<MLinks> _MLinks = o as List<MLinks>;
                // The service splits the batch into success and error items; each error is counted
                // once below.
                UploadDataResult _uploadResult = uploadService.UploadPauseStatuses(_MLinks);
                if (_uploadResult.SuccessItems != null && _uploadResult.SuccessItems.Count > 0)
                {
                    UploadSaveItem _uploadItem = new UploadSaveItem();
                    _uploadItem.UploadDataType = _UploadDataType;
                    _uploadItem.TagType = _tagType;
                    _uploadItem.Items = _uploadResult.SuccessItems;
                    EnqueueSaveItem(_uploadItem);
                }
                if (_uploadResult.ErrorItems != null && _uploadResult.ErrorItems.Count > 0)
                {
                    foreach (var item in _uploadResult.ErrorItems)
                    {
                        MyTools.CountIncrement(ref processedCount);
                        this.ReportErrorProgress(_UploadDataType, item);
                    }
                }
            }
            catch (Exception ex)
            {
                // A thrown call leaves the whole batch unqueued and uncounted; only the log
                // records it.
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion
    }
}
