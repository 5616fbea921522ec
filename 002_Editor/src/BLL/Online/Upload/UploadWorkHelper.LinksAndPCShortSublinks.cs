/*
 * Runs the Links and PCShortSublinks parts of an upload run. Worker methods take one typed batch
 * and send it to uploadService. They queue the successful items as UploadSaveItem records for the
 * save side, and count and report each rejected item. Save methods choose an add, update or delete
 * writer by TagType and run a DbCommand once per success item; each command is built once per data
 * type and cached in addCommands, updateCommands or deleteCommands. Check-item methods filter
 * checkResult.Result for PCShortSublinks, mark kept groups in mTreeModify and split the kept uuids
 * into batches by EditorConfig.TaskCount. Every method returns early when taskCommand is cancelled
 * or complete, and catches and logs its own exceptions, so a failure shows up as false or as
 * nothing done.
 */
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.Common.Upload;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;

namespace Editor.BLL.Online.Upload
{
    public partial class UploadWorkHelper
    {
        /// <summary>
        /// Runs on a worker for one batch of links. The batch arrives as object, so a list of any
        /// other type reaches the service as null. Any exception is logged and swallowed, so a
        /// failed batch adds nothing to processedCount and reports no progress.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ProcessLinksUpload(object c)
        {
            try
            {
                // Checked before the service call, so a cancelled or finished task sends no
                // further Links batches to the service.
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }

                EUploadDataType upload_datatype = EUploadDataType.Links;
                ETagType tag_type = ETagType.Update;

                var items = c as List<MLinks>;


                // One result carries both successes and errors, and the two branches below handle
                // them independently, so a mixed batch both queues its successes and reports its
                // errors.
                UploadDataResult result = uploadService.UploadUpdatedLinks(items);
                if (result.SuccessItems != null && result.SuccessItems.Count > 0)
                {
                    // Successful items are not written to the database here; they are queued with
                    // data type Links and tag Update, and SaveByTagType3 sends that tag to
                    // UpdateLinkItems.
                    UploadSaveItem save_item = new UploadSaveItem();
                    save_item.UploadDataType = upload_datatype;
                    save_item.TagType = tag_type;
                    save_item.Items = result.SuccessItems;
                    EnqueueSaveItem(save_item);
                }

                // Each rejected item counts once toward processedCount and reports its own error, so
                // progress still moves forward for failures.
                if (result.ErrorItems != null && result.ErrorItems.Count > 0)
                {
                    foreach (UploadWorkErrorItem error_item in result.ErrorItems)
                    {
                        // Example: for a batch of 10 where the service rejects 3, processedCount
                        // grows by 3 in this loop; the 7 successes are not counted by this method.
                        MyTools.CountIncrement(ref processedCount);
                        //更新上传错误情况
                        ReportErrorProgress(upload_datatype, error_item);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Routes a queued Links save item to the add, update or delete writer by its TagType. Any
        /// other tag, a cancelled or finished task, or an exception from a writer returns false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool SaveByTagType3(DbConnection conn, UploadSaveItem item)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return false;
                }

                switch (item.TagType)
                {
                    case ETagType.Add:
                        return SaveLinkAddItems(conn, item);
                    case ETagType.Update:
                        return UpdateLinkItems(conn, item);
                    case ETagType.Delete:
                        return DeleteLinkItems(conn, item);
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
        /// Writes the successful added links back through one cached add command, binding uuid,
        /// planid, groupid and id for each item and executing once per item.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool SaveLinkAddItems(DbConnection conn, UploadSaveItem item)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return false;
                }
                EUploadDataType upload_datatype = EUploadDataType.Links;

                DbCommand db_command = null;
                // The command is built once per data type and stored in addCommands, so later
                // batches reuse it and only rebind parameters. The conn argument is used only on
                // that first build, so the cached command keeps the connection it was created
                // with.
                if (addCommands.ContainsKey(upload_datatype))
                {
                    db_command = addCommands[upload_datatype];
                }
                else
                {
                    // The command is created with zero arguments, and the loop sets its uuid,
                    // planid, groupid and id parameters before every execution.
                    db_command = DalFactory.EditorDB.Links.GetUploadAddCommand(conn, 0, 0, 0, 0);
                    addCommands[upload_datatype] = db_command;
                }

                foreach (UploadWorkSuccessItem w_item in item.Items)
                {
                    DalFactory.EditorDB.Links.SetParameter(db_command, "uuid", w_item.UUID);
                    DalFactory.EditorDB.Links.SetParameter(db_command, "planid", w_item.PlanID);
                    DalFactory.EditorDB.Links.SetParameter(db_command, "groupid", w_item.GroupID);
                    DalFactory.EditorDB.Links.SetParameter(db_command, "id", w_item.ID);
                    DalFactory.EditorDB.Links.ExecuteNonQuery(db_command);
                }
                // True means every item in the save item was executed. An exception partway
                // through returns false after the earlier items have already run.
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Uses the same cached-command pattern as the add writer, keyed in deleteCommands. Only
        /// uuid is bound, so each success item is executed by its uuid alone.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool DeleteLinkItems(DbConnection conn, UploadSaveItem item)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return false;
                }
                EUploadDataType upload_datatype = EUploadDataType.Links;

                DbCommand db_command = null;
                // As with the add writer, conn matters only when the delete command is first built
                // for Links.
                if (deleteCommands.ContainsKey(upload_datatype))
                {
                    db_command = deleteCommands[upload_datatype];
                }
                else
                {
                    db_command = DalFactory.EditorDB.Links.GetDeleteCommand(conn, 0);
                    deleteCommands[upload_datatype] = db_command;
                }

                foreach (UploadWorkSuccessItem w_item in item.Items)
                {
                    DalFactory.EditorDB.Links.SetParameter(db_command, "uuid", w_item.UUID);
                    DalFactory.EditorDB.Links.ExecuteNonQuery(db_command);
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
        /// Runs the cached update command once per success uuid, then passes the same items'
        /// numeric IDs to ProcessIdsInParallel on the same connection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool UpdateLinkItems(DbConnection conn, UploadSaveItem item)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return false;
                }
                EUploadDataType upload_datatype = EUploadDataType.Links;

                DbCommand db_command = null;
                // The update command is cached in updateCommands under Links, separately from the
                // add and delete commands for the same type.
                if (updateCommands.ContainsKey(upload_datatype))
                {
                    db_command = updateCommands[upload_datatype];
                }
                else
                {
                    db_command = DalFactory.EditorDB.Links.GetUploadUpdateCommand(conn, 0);
                    updateCommands[upload_datatype] = db_command;
                }

                foreach (UploadWorkSuccessItem w_item in item.Items)
                {
                    DalFactory.EditorDB.Links.SetParameter(db_command, "uuid", w_item.UUID);
                    DalFactory.EditorDB.Links.ExecuteNonQuery(db_command);
                }

                // The follow-up uses each item's ID rather than its UUID, and it runs only when
                // the save item had at least one entry.
                if (item.Items != null && item.Items.Count > 0)
                {
                    List<long> linkIds = item.Items.Select(c => c.ID).ToList();
                    // ProcessIdsInParallel catches its own exceptions, so a failure there is
                    // logged and this method still returns true.
                    ProcessIdsInParallel(conn, linkIds);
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
        /// Splits the link ids into batches by EditorConfig.TaskCount and runs RefreshLinkOnlineStatus on
        /// each batch, one at a time, because every batch shares the same DbConnection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ProcessIdsInParallel(DbConnection conn, List<long> values)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }

                // Each inner list becomes one RefreshLinkOnlineStatus call, so TaskCount governs
                // how the ids are grouped per call.
                List<List<long>> tasks = TaskSplitHelper<long>.SplitCollectionsByPer(values, EditorConfig.TaskCount);

                Parallel.ForEach(tasks, new ParallelOptions { MaxDegreeOfParallelism = 1 }, c => RefreshLinkOnlineStatus(conn, c));
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("多线程删除link线段", ex);
            }

        }

        /// <summary>
        /// Post-check step for short sublinks. When the check result holds a PCShortSublinks entry,
        /// it first runs ProcessDeleteCheckItems to completion, then runs the sync step and sync
        /// finish together.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RunPostCheckTasks()
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }
                EUploadDataType uploadDataType = EUploadDataType.PCShortSublinks;
                // This guard means ProcessDeleteCheckItems, when called from here, indexes
                // checkResult.Result by PCShortSublinks only after the entry is known to exist.
                if (checkResult.Result.ContainsKey(uploadDataType))
                {
                    ProcessDeleteCheckItems();
                    // Parallel.Invoke returns only after both actions finish, and the two may run
                    // at the same time, so neither can count on the other having already
                    // completed.
                    Parallel.Invoke(RunShortSublinksSyncStep,
                        RunShortSublinksSyncFinish);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Filters the Add check items for short sublinks and counts the ones it drops. It marks
        /// each kept item's group as modified, then passes the kept uuids in batches to
        /// InsertLinkLinkHistoryLog.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ProcessAddCheckItems()
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }
                EUploadDataType uploadDataType = EUploadDataType.PCShortSublinks;
                ETagType tag_type = ETagType.Add;
                // Returns without counting anything when the entry is null, has no Add tag or
                // holds an empty list.
                if (checkResult.Result[uploadDataType] == null
                    || !checkResult.Result[uploadDataType].ContainsKey(tag_type)
                    || checkResult.Result[uploadDataType][tag_type].Count == 0)
                {
                    return;
                }

                List<UploadCheckItem> uploadItems = checkResult.Result[uploadDataType][tag_type];
                List<long> ids = new List<long>();
                // Each item is tested against excluded, blocked and then deleted uuids, by plan or
                // by group. The first match counts the item once and skips it, so an item found in
                // two sets is still counted once. Example: of 5 items, with 1 excluded and 1 whose
                // plan is deleted, processedCount rises by 2 and ids receives 3.
                foreach (UploadCheckItem uci in uploadItems)
                {
                    if (excludedUuids.ContainsKey( uci.PlanUuid) || excludedUuids.ContainsKey( uci.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportProgress(uploadDataType);
                        continue;
                    }
                    if (blockedUuids.ContainsKey( uci.PlanUuid) || blockedUuids.ContainsKey( uci.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportProgress(uploadDataType);
                        continue;
                    }
                    // Items under a deleted plan or group are reported through
                    // ReportSuccessProgress, while excluded and blocked ones above use
                    // ReportProgress.
                    if (deletedUuids.ContainsKey( uci.PlanUuid) || deletedUuids.ContainsKey( uci.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportSuccessProgress(uploadDataType);
                        continue;
                    }
                    ids.Add(uci.Uuid);
                    // Only kept items mark their group in mTreeModify, keyed by GroupUuid, so a
                    // group whose items were all skipped is not marked here.
                    mTreeModify.SetChildModify(EDataType.PCShortSublinks, uci.GroupUuid);
                }

                // When every item was skipped, no batches are started; the skipped items have
                // already been counted.
                if (ids.Count == 0)
                {
                    return;
                }

                List<List<long>> tasks = TaskSplitHelper<long>.SplitCollectionsByPer(ids, EditorConfig.TaskCount);

                // No ParallelOptions are given, so batches run with no explicit cap and
                // InsertLinkLinkHistoryLog may be called for several batches at once.
                Parallel.ForEach(tasks, c => InsertLinkLinkHistoryLog(c, uploadDataType));
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Worker for one batch of short sublinks to add. It sends the batch to UploadAddSublinks,
        /// queues successes for saving under the Add tag, and counts and reports each rejected
        /// item. A batch of any other list type reaches the service as null, and exceptions are
        /// logged and swallowed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ProcessShortSublinksAdd(object c)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }
                EUploadDataType upload_datatype = EUploadDataType.PCShortSublinks;
                ETagType tag_type = ETagType.Add;
                var items = c as List<MPCShortSublinks>;

                UploadDataResult result = uploadService.UploadAddSublinks(items);
                if (result.SuccessItems != null && result.SuccessItems.Count > 0)
                {
                    UploadSaveItem save_item = new UploadSaveItem();
                    save_item.UploadDataType = upload_datatype;
                    save_item.TagType = tag_type;
                    save_item.Items = result.SuccessItems;
                    EnqueueSaveItem(save_item);
                }
                // Only null is tested here; an empty error list simply loops zero times, the same
                // outcome as the Count test in the other workers.
                if (result.ErrorItems != null)
                {
                    foreach (UploadWorkErrorItem error_item in result.ErrorItems)
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportErrorProgress(upload_datatype, error_item);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Filters Delete check items like the Add path, but has no blocked-uuid test, so items
        /// under a blocked plan or group are kept. The kept uuids go in batches to
        /// LoadShortSublinksData.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ProcessDeleteCheckItems()
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }
                EUploadDataType upload_datatype = EUploadDataType.PCShortSublinks;
                ETagType tag_type = ETagType.Delete;
                // RunPostCheckTasks calls this method only after confirming that the
                // PCShortSublinks entry exists in checkResult.Result.
                if (checkResult.Result[upload_datatype] == null
                    || !checkResult.Result[upload_datatype].ContainsKey(tag_type)
                    || checkResult.Result[upload_datatype][tag_type].Count == 0)
                {
                    return;
                }

                List<UploadCheckItem> uploadItems = checkResult.Result[upload_datatype][tag_type];
                List<long> ids = new List<long>();
                foreach (UploadCheckItem uci in uploadItems)
                {
                    // An item whose plan or group is in excludedUuids is counted and reported
                    // before the deleted test, so it never reaches ReportSuccessProgress.
                    if (excludedUuids.ContainsKey( uci.PlanUuid) || excludedUuids.ContainsKey( uci.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportProgress(upload_datatype);
                        continue;
                    }
                    if (deletedUuids.ContainsKey( uci.PlanUuid) || deletedUuids.ContainsKey( uci.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportSuccessProgress(upload_datatype);
                        continue;
                    }
                    ids.Add(uci.Uuid);
                    mTreeModify.SetChildModify(EDataType.PCShortSublinks, uci.GroupUuid);
                }

                if (ids.Count == 0)
                {
                    return;
                }

                List<List<long>> tasks = TaskSplitHelper<long>.SplitCollectionsByPer(ids, EditorConfig.TaskCount);

                // The method group is the per-batch body, so LoadShortSublinksData receives each
                // List<long> batch directly, with no explicit concurrency cap.
                Parallel.ForEach(tasks, LoadShortSublinksData);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Uploads a Delete batch through UploadPauseStatus. Successes are still queued with the
        /// Delete tag, so SaveShortSublinksByTagType later sends them to DeleteShortSublinkItems.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ProcessShortSublinksDelete(object c)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }
                EUploadDataType upload_datatype = EUploadDataType.PCShortSublinks;
                ETagType tag_type = ETagType.Delete;
                var items = c as List<MPCShortSublinks>;

                UploadDataResult result = uploadService.UploadPauseStatus(items);
                if (result.SuccessItems != null && result.SuccessItems.Count > 0)
                {
                    UploadSaveItem save_item = new UploadSaveItem();
                    save_item.UploadDataType = upload_datatype;
                    save_item.TagType = tag_type;
                    save_item.Items = result.SuccessItems;
                    EnqueueSaveItem(save_item);
                }
                // Errors from the pause upload count toward processedCount one by one, as in the
                // add and update workers.
                if (result.ErrorItems != null && result.ErrorItems.Count > 0)
                {
                    foreach (UploadWorkErrorItem error_item in result.ErrorItems)
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportErrorProgress(upload_datatype, error_item);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Filters Update check items with the same excluded, blocked and deleted tests as the Add
        /// path, marks kept groups as modified and passes the kept uuids in batches to
        /// QueueShortSublinksLoad.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ProcessUpdateCheckItems()
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }
                EUploadDataType upload_datatype = EUploadDataType.PCShortSublinks;
                ETagType tag_type = ETagType.Update;
                // Returns without counting when there is no entry, no Update tag or an empty list.
                if (checkResult.Result[upload_datatype] == null
                    || !checkResult.Result[upload_datatype].ContainsKey(tag_type)
                    || checkResult.Result[upload_datatype][tag_type].Count == 0)
                {
                    return;
                }

                List<UploadCheckItem> uploadItems = checkResult.Result[upload_datatype][tag_type];
                List<long> ids = new List<long>();
                foreach (UploadCheckItem uci in uploadItems)
                {
                    if (excludedUuids.ContainsKey( uci.PlanUuid) || excludedUuids.ContainsKey( uci.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportProgress(upload_datatype);
                        continue;
                    }
                    if (blockedUuids.ContainsKey( uci.PlanUuid) || blockedUuids.ContainsKey( uci.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportProgress(upload_datatype);
                        continue;
                    }
                    if (deletedUuids.ContainsKey( uci.PlanUuid) || deletedUuids.ContainsKey( uci.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportSuccessProgress(upload_datatype);
                        continue;
                    }
                    ids.Add(uci.Uuid);
                    mTreeModify.SetChildModify(EDataType.PCShortSublinks, uci.GroupUuid);
                }

                if (ids.Count == 0)
                {
                    return;
                }

                List<List<long>> tasks = TaskSplitHelper<long>.SplitCollectionsByPer(ids, EditorConfig.TaskCount);

                // Each batch is handed to QueueShortSublinksLoad, again with no explicit
                // concurrency cap.
                Parallel.ForEach(tasks, QueueShortSublinksLoad);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Worker for one Update batch of short sublinks. It sends the batch to
        /// UploadSublinkUpdates, queues successes under the Update tag, and counts and reports each
        /// rejected item on its own.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ProcessShortSublinksUpdate(object c)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }
                EUploadDataType upload_datatype = EUploadDataType.PCShortSublinks;
                ETagType tag_type = ETagType.Update;
                var items = c as List<MPCShortSublinks>;

                UploadDataResult result = uploadService.UploadSublinkUpdates(items);
                if (result.SuccessItems != null && result.SuccessItems.Count > 0)
                {
                    UploadSaveItem save_item = new UploadSaveItem();
                    save_item.UploadDataType = upload_datatype;
                    save_item.TagType = tag_type;
                    save_item.Items = result.SuccessItems;
                    EnqueueSaveItem(save_item);
                }
                if (result.ErrorItems != null && result.ErrorItems.Count > 0)
                {
                    foreach (UploadWorkErrorItem error_item in result.ErrorItems)
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportErrorProgress(upload_datatype, error_item);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Routes a queued PCShortSublinks save item to its add, update or delete writer by
        /// TagType. Any other tag, a cancelled or finished task, or an exception returns false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool SaveShortSublinksByTagType(DbConnection conn, UploadSaveItem item)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return false;
                }

                switch (item.TagType)
                {
                    case ETagType.Add:
                        return SaveShortSublinkAddItems(conn, item);
                    case ETagType.Update:
                        return UpdateShortSublinkItems(conn, item);
                    case ETagType.Delete:
                        return DeleteShortSublinkItems(conn, item);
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
        /// Mirrors SaveLinkAddItems against the PCShortSublinks data access. Its command lives in
        /// the same addCommands map under its own PCShortSublinks key, so the Links and
        /// short-sublink add commands are never shared.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool SaveShortSublinkAddItems(DbConnection conn, UploadSaveItem item)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return false;
                }
                EUploadDataType upload_datatype = EUploadDataType.PCShortSublinks;

                DbCommand db_command = null;
                if (addCommands.ContainsKey(upload_datatype))
                {
                    db_command = addCommands[upload_datatype];
                }
                else
                {
                    // The command is created with zero arguments, and the loop binds uuid, planid,
                    // groupid and id before each execution; conn is used only on this first build.
                    db_command = DalFactory.EditorDB.PCShortSublinks.GetUploadAddCommand(conn, 0, 0, 0, 0);
                    addCommands[upload_datatype] = db_command;
                }

                foreach (UploadWorkSuccessItem w_item in item.Items)
                {
                    DalFactory.EditorDB.PCShortSublinks.SetParameter(db_command, "uuid", w_item.UUID);
                    DalFactory.EditorDB.PCShortSublinks.SetParameter(db_command, "planid", w_item.PlanID);
                    DalFactory.EditorDB.PCShortSublinks.SetParameter(db_command, "groupid", w_item.GroupID);
                    DalFactory.EditorDB.PCShortSublinks.SetParameter(db_command, "id", w_item.ID);
                    DalFactory.EditorDB.PCShortSublinks.ExecuteNonQuery(db_command);
                }
                // Returns true only after every item executed; a failure partway through returns
                // false after the earlier rows have already run.
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Deletes short sublinks one at a time by uuid through a delete command cached in
        /// deleteCommands under PCShortSublinks.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool DeleteShortSublinkItems(DbConnection conn, UploadSaveItem item)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return false;
                }

                EUploadDataType upload_datatype = EUploadDataType.PCShortSublinks;

                DbCommand db_command = null;
                if (deleteCommands.ContainsKey(upload_datatype))
                {
                    db_command = deleteCommands[upload_datatype];
                }
                else
                {
                    db_command = DalFactory.EditorDB.PCShortSublinks.GetDeleteCommand(conn, 0);
                    deleteCommands[upload_datatype] = db_command;
                }

                foreach (UploadWorkSuccessItem w_item in item.Items)
                {
                    DalFactory.EditorDB.PCShortSublinks.SetParameter(db_command, "uuid", w_item.UUID);
                    DalFactory.EditorDB.PCShortSublinks.ExecuteNonQuery(db_command);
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
        /// Runs the cached update command once per success uuid, then passes the items' numeric IDs
        /// to RunParallelBatches on the same connection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool UpdateShortSublinkItems(DbConnection conn, UploadSaveItem item)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return false;
                }
                EUploadDataType upload_datatype = EUploadDataType.PCShortSublinks;

                DbCommand db_command = null;
                if (updateCommands.ContainsKey(upload_datatype))
                {
                    db_command = updateCommands[upload_datatype];
                }
                else
                {
                    db_command = DalFactory.EditorDB.PCShortSublinks.GetUploadUpdateCommand(conn, 0);
                    updateCommands[upload_datatype] = db_command;
                }

                foreach (UploadWorkSuccessItem w_item in item.Items)
                {
                    DalFactory.EditorDB.PCShortSublinks.SetParameter(db_command, "uuid", w_item.UUID);
                    DalFactory.EditorDB.PCShortSublinks.ExecuteNonQuery(db_command);
                }

                // As in the Links update writer, the ID follow-up runs only when the save item had
                // entries, and its list keeps the order of item.Items.
                if (item.Items != null && item.Items.Count > 0)
                {

                    List<long> ids = item.Items.Select(c => c.ID).ToList();
                    RunParallelBatches(conn, ids);

                }

                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
    }
}
