/*
 * Sends short-guide and phone changes to uploadService and writes the accepted results to the
 * local database. The dispatch methods read checkResult for one data type and tag, skip items
 * whose plan or group appears in excludedUuids, blockedUuids or deletedUuids, and split the
 * remaining UUIDs into batches of EditorConfig.TaskCount for a queue callback. The upload methods
 * receive one batch as Object, call the service, queue the successes as an UploadSaveItem through
 * EnqueueSaveItem, and count and report each failure in the shared processedCount. The save
 * methods take a DbConnection and a queued item, choose the add, update or delete writer from
 * TagType, and run one command per row, taken from the addCommands, updateCommands or
 * deleteCommands cache keyed by EUploadDataType. Every method returns early once taskCommand
 * reports IsCancel or IsComplate.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using App.Logging;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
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
        #region 导线

        /// <summary>
        /// EDataType.Guides 
        /// 删除节点
        /// </summary>
        /// <param name="c"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UploadShortGuidesDeleted(Object c)
        {
            // Sends a batch of short guides that are marked as deleted to the service through
            // PushPauseStatus. The argument is cast to List<MShortGuides> with as, so an argument
            // of any other type becomes null before the service call.
            try
            {
                // Stopping here leaves the batch unsent and adds nothing to processedCount, so no
                // progress is reported for these items.
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }
                EUploadDataType uploadDataType = EUploadDataType.Guides;
                ETagType type = ETagType.Delete;
                var list = c as List<MShortGuides>;
                // The result holds SuccessItems and ErrorItems, and either one may be null; both
                // checks below allow for that.
                UploadDataResult uploadResult = uploadService.PushPauseStatus(list);

                // Accepted deletes are not written here. They are queued as a Guides save item
                // tagged Delete, which SaveShortGuidesItem later sends to DeleteShortGuides.
                if (uploadResult.SuccessItems != null && uploadResult.SuccessItems.Count > 0)//有上传成功的就保存成功数据
                {
                    UploadSaveItem saveItem = new UploadSaveItem();
                    saveItem.UploadDataType = uploadDataType;
                    saveItem.TagType = type;
                    saveItem.Items = uploadResult.SuccessItems;
                    EnqueueSaveItem(saveItem);
                }

                // Only failures are counted in this method. For example, if 3 guides are sent and
                // 1 fails, processedCount goes up by 1 here, and the other 2 wait for their save
                // item.
                if (uploadResult.ErrorItems != null && uploadResult.ErrorItems.Count > 0)
                {
                    foreach (var errorItem in uploadResult.ErrorItems)
                    {
                        // processedCount is passed by ref, so the shared field itself is advanced
                        // by each batch that reports a failure.
                        MyTools.CountIncrement(ref processedCount);
                        ReportErrorProgress(uploadDataType, errorItem);
                    }
                }
            }
            catch (Exception e)
            {
                // The exception is logged and not rethrown, so a failing batch does not stop the
                // other batches. Items not yet counted when the throw happened stay uncounted.
                LogContext.GetLogger().Print.Error(e);
            }
        }

        /// <summary>
        /// EDataType.Guides 
        /// 修改节点
        /// </summary>
        /// <param name="c"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UploadShortGuidesUpdated(Object c)
        {
            // Follows the same flow as the delete upload, but the save item is tagged Update, so
            // its rows go through the local UpdateShortGuides, which also refreshes the online
            // status.
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }
                EUploadDataType uploadDataType = EUploadDataType.Guides;
                ETagType type = ETagType.Update;
                var list = c as List<MShortGuides>;
                // This is the service call on uploadService. It is a different method from this
                // class's UpdateShortGuides(DbConnection, UploadSaveItem), which writes the
                // results locally.
                UploadDataResult uploadResult = uploadService.UpdateShortGuides(list);

                // Accepted updates are queued with TagType Update. SaveShortGuidesItem later
                // routes them to UpdateShortGuides(DbConnection, UploadSaveItem).
                if (uploadResult.SuccessItems != null && uploadResult.SuccessItems.Count > 0)//有上传成功的就保存成功数据
                {
                    UploadSaveItem saveItem = new UploadSaveItem();
                    saveItem.UploadDataType = uploadDataType;
                    saveItem.TagType = type;
                    saveItem.Items = uploadResult.SuccessItems;
                    EnqueueSaveItem(saveItem);
                }

                if (uploadResult.ErrorItems != null && uploadResult.ErrorItems.Count > 0)
                {
                    foreach (var errorItem in uploadResult.ErrorItems)
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportErrorProgress(uploadDataType, errorItem);
                    }
                }
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
        }

        /// <summary>
        /// EDataType.Guides 
        /// 处理返回上传结果
        /// </summary>
        /// <param name="c"></param>
        /// <param name="d"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SaveShortGuidesItem(DbConnection c, UploadSaveItem d)
        {
            // Writes one queued Guides save item on connection c. Returns true only when the
            // chosen writer finished. Returns false on cancel, on an unknown tag or on any
            // exception.
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return false;
                }
                // TagType chooses the writer: Add goes to AddShortGuides, Update to
                // UpdateShortGuides and Delete to DeleteShortGuides. Any other tag returns false
                // and leaves the database untouched.
                switch (d.TagType)
                {
                    case ETagType.Add:
                        return AddShortGuides(c, d);
                    case ETagType.Update:
                        return UpdateShortGuides(c, d);
                    case ETagType.Delete:
                        return DeleteShortGuides(c, d);
                    default:
                        return false;
                }
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool AddShortGuides(DbConnection c, UploadSaveItem d)
        {
            // Writes UUID, PlanID, GroupID and ID for each item the server accepted, using one
            // command for all rows. An empty Items list returns true with no rows written. A null
            // list throws inside the try, so the method returns false.
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return false;
                }
                EUploadDataType uploadDataType = EUploadDataType.Guides;
                DbCommand cmd = null;
                // addCommands holds one command per EUploadDataType. Guides and Phone each keep
                // their own entry. After the first call, the cached command is reused as it is,
                // even if a different connection c is passed later.
                if (addCommands.ContainsKey(uploadDataType))
                {
                    cmd = addCommands[uploadDataType];
                }
                else
                {
                    // The command is built once here, and the loop below sets its named parameters
                    // again before each execution.
                    cmd = DalFactory.EditorDB.ShortGuides.GetUploadAddCommand(c, 0, 0, 0, 0);
                    addCommands[uploadDataType] = cmd;
                }
                foreach (UploadWorkSuccessItem item in d.Items)
                {
                    // Each parameter is set by name on the shared command, so every
                    // ExecuteNonQuery uses only the current item's values. If one execution
                    // throws, the remaining items are skipped and the method returns false. Rows
                    // already executed are not undone here.
                    DalFactory.EditorDB.ShortGuides.SetParameter(cmd, StringTable.StringTable.dFpVGWpYY4(27442), item.UUID);
                    DalFactory.EditorDB.ShortGuides.SetParameter(cmd, StringTable.StringTable.dFpVGWpYY4(51934), item.PlanID);
                    DalFactory.EditorDB.ShortGuides.SetParameter(cmd, StringTable.StringTable.dFpVGWpYY4(51916), item.GroupID);
                    DalFactory.EditorDB.ShortGuides.SetParameter(cmd, StringTable.StringTable.dFpVGWpYY4(51908), item.ID);
                    DalFactory.EditorDB.ShortGuides.ExecuteNonQuery(cmd);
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
        /// EDataType.Guides 
        /// 处理返回上传结果 删除节点
        /// </summary>
        /// <param name="d"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool DeleteShortGuides(DbConnection c, UploadSaveItem d)
        {
            // Removes local guide rows for the UUIDs whose deletion the server accepted. Each item
            // gets one execution of the command cached in deleteCommands.
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return false;
                }
                EUploadDataType uploadDataType = EUploadDataType.Guides;

                DbCommand cmd = null;
                if (deleteCommands.ContainsKey(uploadDataType))
                {
                    cmd = deleteCommands[uploadDataType];
                }
                else
                {
                    // Built once from the connection of the first call. Only the UUID parameter is
                    // set for each item.
                    cmd = DalFactory.EditorDB.ShortGuides.GetDeleteCommand(c, 0);
                    deleteCommands[uploadDataType] = cmd;
                }

                foreach (UploadWorkSuccessItem item in d.Items)
                {
                    DalFactory.EditorDB.ShortGuides.SetParameter(cmd, StringTable.StringTable.dFpVGWpYY4(27442), item.UUID);
                    DalFactory.EditorDB.ShortGuides.ExecuteNonQuery(cmd);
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
        /// EDataType.Guides 
        /// 处理返回上传结果 修改节点
        /// </summary>
        /// <param name="d"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool UpdateShortGuides(DbConnection c, UploadSaveItem d)
        {
            // Runs in two steps on the same connection. First, each accepted UUID goes through the
            // cached update command. Then the online status of those UUIDs is refreshed in batches
            // through ProcessIdBatches.
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return false;
                }
                EUploadDataType uploadDataType = EUploadDataType.Guides;
                DbCommand cmd = null;
                if (updateCommands.ContainsKey(uploadDataType))
                {
                    cmd = updateCommands[uploadDataType];
                }
                else
                {
                    // Cached in updateCommands under the Guides key and reused by later update
                    // saves without being rebuilt.
                    cmd = DalFactory.EditorDB.ShortGuides.GetUploadUpdateCommand(c, 0);
                    updateCommands[uploadDataType] = cmd;
                }
                foreach (UploadWorkSuccessItem item in d.Items)
                {
                    DalFactory.EditorDB.ShortGuides.SetParameter(cmd, StringTable.StringTable.dFpVGWpYY4(27442), item.UUID);
                    DalFactory.EditorDB.ShortGuides.ExecuteNonQuery(cmd);
                }

                // The refresh starts only after every row update has run. If an execution threw,
                // control has already jumped to the catch, and no refresh happens.
                if (d.Items != null && d.Items.Count > 0)
                {
                    // For example, items with UUIDs 11, 12 and 13 become the list [11, 12, 13],
                    // which is then split into batches.
                    var uuids = d.Items.Select(p => p.UUID).ToList();
                    ProcessIdBatches(c, uuids);
                }

                return true;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessIdBatches(DbConnection aConn, List<long> aUuids)
        {
            // Passes the UUID batches to RefreshShortGuideOnlineStatus. Its errors are logged and
            // not rethrown, so UpdateShortGuides still returns true when a refresh fails.
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }

                // The batches run on the caller's connection (the account's one connection; closing
                // it here would end the save step's writes). The batch size comes from
                // EditorConfig.TaskCount; for example, 25 UUIDs with a TaskCount of 10 split into
                // batches of 10, 10 and 5, run one at a time on that connection.
                Parallel.ForEach(
                    TaskSplitHelper<long>.SplitCollectionsByPer(aUuids, EditorConfig.TaskCount),
                    new ParallelOptions { MaxDegreeOfParallelism = 1 },
                    list =>
                    {
                        // A failed batch is logged inside the loop body, so the loop goes on with
                        // the next batch instead of stopping.
                        try
                        {
                            RefreshShortGuideOnlineStatus(aConn, list);
                        }
                        catch (Exception e)
                        {
                            LogContext.GetLogger().Print.Error(
                                StringTable.StringTable.dFpVGWpYY4(56094),
                                e);
                        }
                    });
            }
            catch (Exception e)
            {
                // Catches failures outside the per-batch handler, such as one thrown while
                // splitting the list, and logs them with the same message.
                LogContext.GetLogger().Print.Error(StringTable.StringTable.dFpVGWpYY4(56094), e);
            }
        }

        /// <summary>
        /// EDataType.Guides 
        /// 下级数据 修改
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DispatchCheckedShortGuides()
        {
            // Collects the Guides items that were checked for Update and sends them in batches to
            // QueueShortGuides. Items whose plan or group is excluded, blocked or deleted are
            // counted here instead of being uploaded.
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }
                EUploadDataType uploadDataType = EUploadDataType.Guides;
                ETagType tagType = ETagType.Update;
                // Three guards return without counting anything: the Guides entry is null, it has
                // no Update key, or its Update list is empty.
                if (checkResult.Result[uploadDataType] == null) { return; }
                if (!checkResult.Result[uploadDataType].ContainsKey(tagType)) { return; }
                if (checkResult.Result[uploadDataType][tagType].Count == 0) { return; }
                List<UploadCheckItem> items = checkResult.Result[uploadDataType][tagType];

                List<long> list = new List<long>();

                foreach (UploadCheckItem item in items)
                {
                    // The order of the filters decides how an item is counted. The first match
                    // moves on to the next item, so each skipped item is counted once. For
                    // example, an item with its PlanUuid in excludedUuids and its GroupUuid in
                    // deletedUuids is reported through ReportProgress, not ReportSuccessProgress.
                    if (excludedUuids.ContainsKey(item.PlanUuid)
                        || excludedUuids.ContainsKey(item.GroupUuid))//该线路或 组还没有上传
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportProgress(uploadDataType);
                        continue;
                    }
                    // An item under a blocked plan or group is counted as plain progress, just
                    // like an excluded one, and is not uploaded.
                    if (blockedUuids.ContainsKey(item.PlanUuid)
                        || blockedUuids.ContainsKey(item.GroupUuid))//添加了，在最前面检测是否是新增的
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportProgress(uploadDataType);
                        continue;
                    }
                    // When the plan or group has been deleted, the item is counted as a success
                    // without being uploaded.
                    if (deletedUuids.ContainsKey(item.PlanUuid)
                        || deletedUuids.ContainsKey(item.GroupUuid))//线路或组删除了
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportSuccessProgress(uploadDataType);
                        continue;
                    }

                    // Only items that pass all filters are sent. Their group is flagged through
                    // mTreeModify under EDataType.Guides.
                    list.Add(item.Uuid);
                    mTreeModify.SetChildModify(EDataType.Guides, item.GroupUuid);
                }

                // When every item was skipped, no batches are started.
                if (list.Count == 0)
                {
                    return;
                }

                // No ParallelOptions are given, so several batches may reach QueueShortGuides at
                // once. ProcessIdBatches, by contrast, limits itself to one batch at a time.
                Parallel.ForEach(
                    TaskSplitHelper<long>.SplitCollectionsByPer(list, EditorConfig.TaskCount),
                    QueueShortGuides);
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
        }
        #endregion

        #region 电话 

        /// <summary>
        /// EDataType.Phone 
        /// </summary>
        /// <param name="c"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UploadPhonesAdded(Object c)
        {
            // Uploads a batch of new phones with uploadService.UploadPhones. The accepted phones
            // are queued as a Phone save item tagged Add, which SavePhoneItem sends to AddPhones.
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }
                EUploadDataType uploadDataType = EUploadDataType.Phone;
                ETagType type = ETagType.Add;
                // Cast with as, so an argument that is not a List<MPhone> becomes null before the
                // service call.
                var list = c as List<MPhone>;
                UploadDataResult uploadResult = uploadService.UploadPhones(list);

                // Only when the service accepted at least one phone is a save item queued for the
                // local write.
                if (uploadResult.SuccessItems != null && uploadResult.SuccessItems.Count > 0)//有上传成功的就保存成功数据
                {
                    UploadSaveItem saveItem = new UploadSaveItem();
                    saveItem.UploadDataType = uploadDataType;
                    saveItem.TagType = type;
                    saveItem.Items = uploadResult.SuccessItems;
                    EnqueueSaveItem(saveItem);
                }

                if (uploadResult.ErrorItems != null && uploadResult.ErrorItems.Count > 0)
                {
                    // Each rejected phone adds one to processedCount and is reported with its own
                    // error item.
                    foreach (var errorItem in uploadResult.ErrorItems)
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportErrorProgress(uploadDataType, errorItem);
                    }
                }
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
        }

        /// <summary>
        /// EDataType.Phone 
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DispatchPhoneUpdateChecks()
        {
            // Does for Phone Update items what DispatchCheckedShortGuides does for guides: the
            // same three filters in the same order, then batches of EditorConfig.TaskCount sent to
            // QueuePhoneItems.
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }
                EUploadDataType uploadDataType = EUploadDataType.Phone;
                ETagType tagType = ETagType.Update;
                // Returns without counting anything when the Phone entry is null, has no Update
                // key or has an empty list.
                if (checkResult.Result[uploadDataType] == null) { return; }
                if (!checkResult.Result[uploadDataType].ContainsKey(tagType)) { return; }
                if (checkResult.Result[uploadDataType][tagType].Count == 0) { return; }
                List<UploadCheckItem> items = checkResult.Result[uploadDataType][tagType];

                List<long> list = new List<long>();

                foreach (UploadCheckItem item in items)
                {
                    if (excludedUuids.ContainsKey(item.PlanUuid)
                        || excludedUuids.ContainsKey(item.GroupUuid))//该线路或组还没有上传
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportProgress(uploadDataType);
                        continue;
                    }
                    if (blockedUuids.ContainsKey(item.PlanUuid)
                        || blockedUuids.ContainsKey(item.GroupUuid))//添加了，在最前面检测是否是新增的
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportProgress(uploadDataType);
                        continue;
                    }
                    // A deleted plan or group counts the phone as a success, and it is never
                    // uploaded.
                    if (deletedUuids.ContainsKey(item.PlanUuid)
                        || deletedUuids.ContainsKey(item.GroupUuid))//线路或组删除了
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportSuccessProgress(uploadDataType);
                        continue;
                    }

                    list.Add(item.Uuid);
                    // The phone's group is flagged under EDataType.Phone, so its change is tracked
                    // apart from guide changes in the same group.
                    mTreeModify.SetChildModify(EDataType.Phone, item.GroupUuid);
                }

                if (list.Count == 0)
                {
                    return;
                }

                // Batches are passed to QueuePhoneItems with default parallelism, so more than one
                // batch may run at the same time.
                Parallel.ForEach(
                    TaskSplitHelper<long>.SplitCollectionsByPer(list, EditorConfig.TaskCount),
                    QueuePhoneItems);

            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
        }

        /// <summary>
        /// EDataType.Phone 
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DispatchPhoneUploads()
        {
            // Does anything only when checkResult.Result has a Phone key at all. It first
            // dispatches the phone delete checks, and only after they return does it start
            // RunShortGuideWork and FinishShortGuideWork.
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }
                EUploadDataType uploadDataType = EUploadDataType.Phone;

                // Unlike the per-tag dispatchers, this method tests that the key exists before
                // anything reads Result for Phone.
                if (checkResult.Result.ContainsKey(uploadDataType))
                {
                    // Runs synchronously, including its own Parallel.ForEach. The Invoke below
                    // starts only after all delete batches have been handed on.
                    DispatchPhoneDeleteChecks();

                    // Parallel.Invoke may run both actions at the same time and blocks until both
                    // finish. An exception from either one arrives as an AggregateException and is
                    // logged by the catch below.
                    Parallel.Invoke(new Action[] {
                        RunShortGuideWork,
                        FinishShortGuideWork });
                }
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
        }

        /// <summary>
        /// EDataType.Phone 
        /// </summary>
        /// <param name="c"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UploadPhonesUpdated(Object c)
        {
            // Sends a batch of changed phones through uploadService.UpdatePhones. The accepted
            // phones are queued as a Phone save item tagged Update, which SavePhoneItem routes to
            // its Update writer.
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }
                EUploadDataType uploadDataType = EUploadDataType.Phone;
                ETagType type = ETagType.Update;
                var list = c as List<MPhone>;
                // This is the service call. It is a different method from the local
                // UpdatePhones(c, d) that SavePhoneItem uses to write the results.
                UploadDataResult uploadResult = uploadService.UpdatePhones(list);

                if (uploadResult.SuccessItems != null && uploadResult.SuccessItems.Count > 0)//有上传成功的就保存成功数据
                {
                    UploadSaveItem saveItem = new UploadSaveItem();
                    saveItem.UploadDataType = uploadDataType;
                    saveItem.TagType = type;
                    saveItem.Items = uploadResult.SuccessItems;
                    EnqueueSaveItem(saveItem);
                }

                if (uploadResult.ErrorItems != null && uploadResult.ErrorItems.Count > 0)
                {
                    foreach (var errorItem in uploadResult.ErrorItems)
                    {
                        // Each failed phone is counted and reported one by one, while the accepted
                        // phones are left to the queued save item.
                        MyTools.CountIncrement(ref processedCount);
                        ReportErrorProgress(uploadDataType, errorItem);
                    }
                }
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
        }

        /// <summary>
        /// EDataType.Phone 
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DispatchPhoneDeleteChecks()
        {
            // Filters Phone Delete items by excludedUuids and deletedUuids only. No blockedUuids
            // test is made here, so a phone under a blocked plan or group is still sent to
            // ProcessPhones.
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }
                EUploadDataType uploadDataType = EUploadDataType.Phone;
                ETagType tagType = ETagType.Delete;
                // Returns without counting anything when there is no Phone Delete work to do.
                if (checkResult.Result[uploadDataType] == null) { return; }
                if (!checkResult.Result[uploadDataType].ContainsKey(tagType)) { return; }
                if (checkResult.Result[uploadDataType][tagType].Count == 0) { return; }
                List<UploadCheckItem> items = checkResult.Result[uploadDataType][tagType];

                List<long> list = new List<long>();

                foreach (UploadCheckItem item in items)
                {
                    if (excludedUuids.ContainsKey(item.PlanUuid)
                        || excludedUuids.ContainsKey(item.GroupUuid))//该线路或组还没有上传
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportProgress(uploadDataType);
                        continue;
                    }
                    // When the plan or group has been deleted, the phone is counted as a success
                    // without any further dispatch.
                    if (deletedUuids.ContainsKey(item.PlanUuid)
                        || deletedUuids.ContainsKey(item.GroupUuid))//线路或组删除了
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportSuccessProgress(uploadDataType);
                        continue;
                    }

                    list.Add(item.Uuid);
                    mTreeModify.SetChildModify(EDataType.Phone, item.GroupUuid);
                }

                if (list.Count == 0)
                {
                    return;
                }

                // Sends batches of EditorConfig.TaskCount UUIDs to ProcessPhones, possibly several
                // at once.
                Parallel.ForEach(
                    TaskSplitHelper<long>.SplitCollectionsByPer(list, EditorConfig.TaskCount),
                    ProcessPhones);

            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }

        }

        /// <summary>
        /// EDataType.Phone 
        /// </summary>
        /// <param name="c"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UploadPhonesDeleted(Object c)
        {
            // Sends a batch of deleted phones through uploadService.DeletePhones. The accepted
            // phones are queued as a Phone save item tagged Delete, which SavePhoneItem later
            // routes to DeletePhones(c, d).
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }
                EUploadDataType uploadDataType = EUploadDataType.Phone;
                ETagType type = ETagType.Delete;
                var list = c as List<MPhone>;
                UploadDataResult uploadResult = uploadService.DeletePhones(list);

                if (uploadResult.SuccessItems != null && uploadResult.SuccessItems.Count > 0)//有上传成功的就保存成功数据
                {
                    UploadSaveItem saveItem = new UploadSaveItem();
                    saveItem.UploadDataType = uploadDataType;
                    saveItem.TagType = type;
                    saveItem.Items = uploadResult.SuccessItems;
                    // The save item takes the service's SuccessItems list as it is, so the local
                    // delete covers exactly the phones that the server accepted.
                    EnqueueSaveItem(saveItem);
                }

                if (uploadResult.ErrorItems != null && uploadResult.ErrorItems.Count > 0)
                {
                    foreach (var errorItem in uploadResult.ErrorItems)
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportErrorProgress(uploadDataType, errorItem);
                    }
                }
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
        }

        /// <summary>
        /// EDataType.Phone 
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DispatchPhoneAddChecks()
        {
            // Collects the Phone items that were checked for Add, applies the same three filters
            // as the update dispatcher, and sends the remaining UUIDs in batches to
            // QueuePhoneList.
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }
                EUploadDataType uploadDataType = EUploadDataType.Phone;
                ETagType tagType = ETagType.Add;
                // Returns without counting anything when the Phone entry is null, has no Add key
                // or has an empty list.
                if (checkResult.Result[uploadDataType] == null) { return; }
                if (!checkResult.Result[uploadDataType].ContainsKey(tagType)) { return; }
                if (checkResult.Result[uploadDataType][tagType].Count == 0) { return; }
                List<UploadCheckItem> items = checkResult.Result[uploadDataType][tagType];

                List<long> list = new List<long>();

                foreach (UploadCheckItem item in items)
                {
                    if (excludedUuids.ContainsKey(item.PlanUuid)
                        || excludedUuids.ContainsKey(item.GroupUuid))//该线路或组还没有上传
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportProgress(uploadDataType);
                        continue;
                    }
                    // A phone whose plan or group is blocked is reported as plain progress and is
                    // not uploaded.
                    if (blockedUuids.ContainsKey(item.PlanUuid)
                        || blockedUuids.ContainsKey(item.GroupUuid))//添加了，在最前面检测是否是新增的
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportProgress(uploadDataType);
                        continue;
                    }
                    if (deletedUuids.ContainsKey(item.PlanUuid)
                        || deletedUuids.ContainsKey(item.GroupUuid))//线路或组删除了
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportSuccessProgress(uploadDataType);
                        continue;
                    }

                    list.Add(item.Uuid);
                    // Only phones that will be uploaded get their group flagged in mTreeModify.
                    mTreeModify.SetChildModify(EDataType.Phone, item.GroupUuid);
                }

                if (list.Count == 0)
                {
                    return;
                }

                // Batches go to QueuePhoneList, a different callback from the ones used for
                // updates (QueuePhoneItems) and deletes (ProcessPhones).
                Parallel.ForEach(
                    TaskSplitHelper<long>.SplitCollectionsByPer(list, EditorConfig.TaskCount),
                    QueuePhoneList);

            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
        }

        /// <summary>
        /// EDataType.Phone 
        /// </summary>
        /// <param name="c"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SavePhoneItem(DbConnection c, UploadSaveItem d)
        {
            // Writes one queued Phone save item on connection c. It routes by tag the same way
            // SaveShortGuidesItem does, and returns false on cancel, on an unknown tag or on any
            // exception.
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return false;
                }
                // Add goes to AddPhones, Update to UpdatePhones and Delete to DeletePhones. Any
                // other tag returns false without a write.
                switch (d.TagType)
                {
                    case ETagType.Add:
                        return AddPhones(c, d);
                    case ETagType.Update:
                        return UpdatePhones(c, d);
                    case ETagType.Delete:
                        return DeletePhones(c, d);
                    default:
                        return false;
                }
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool AddPhones(DbConnection c, UploadSaveItem d)
        {
            // Writes UUID, PlanID, GroupID and ID for each accepted phone through one cached
            // command. It returns true when every row has run, and false if any execution throws.
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return false;
                }
                EUploadDataType uploadDataType = EUploadDataType.Phone;
                DbCommand cmd = null;
                // The Phone key in addCommands is separate from the Guides key, so the two cached
                // add commands live side by side and neither replaces the other.
                if (addCommands.ContainsKey(uploadDataType))
                {
                    cmd = addCommands[uploadDataType];
                }
                else
                {
                    // Built once from the connection of the first call, then reused for all later
                    // phone adds.
                    cmd = DalFactory.EditorDB.Phone.GetUploadAddCommand(c, 0, 0, 0, 0);
                    addCommands[uploadDataType] = cmd;
                }
                foreach (UploadWorkSuccessItem item in d.Items)
                {
                    // Each named parameter is overwritten for every item before its
                    // ExecuteNonQuery. A failure part way through leaves the earlier rows written
                    // and skips the rest.
                    DalFactory.EditorDB.Phone.SetParameter(cmd, StringTable.StringTable.dFpVGWpYY4(27442), item.UUID);
                    DalFactory.EditorDB.Phone.SetParameter(cmd, StringTable.StringTable.dFpVGWpYY4(51934), item.PlanID);
                    DalFactory.EditorDB.Phone.SetParameter(cmd, StringTable.StringTable.dFpVGWpYY4(51916), item.GroupID);
                    DalFactory.EditorDB.Phone.SetParameter(cmd, StringTable.StringTable.dFpVGWpYY4(51908), item.ID);
                    DalFactory.EditorDB.Phone.ExecuteNonQuery(cmd);
                }
                return true;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return false;
            }
        }
        #endregion
    }
}
