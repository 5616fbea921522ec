/*
 * Uploads mobile short sublink and short guide changes and writes accepted results back to the
 * local database. Dispatch methods take the checked changes for one type and tag, skip entries
 * whose plan or group is in excludedUuids, deletedUuids or, for adds and updates, blockedUuids
 * while raising processedCount, mark kept groups modified and pass the kept UUIDs on in batches.
 * Process methods send record lists to uploadService, queue successes through EnqueueSaveItem and
 * report each error. Save methods run cached add, delete or update commands, and updates trigger a
 * sort delete pass. Each method stops once taskCommand is cancelled or complete and logs
 * exceptions rather than throwing.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.Common.Upload;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Pro.Common;

using Editor.Domain.Config;
using System.Threading.Tasks;

using log4net;

using App.Logging;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using MyTools = Pro.Common.MyTools;

namespace Editor.BLL.Online.Upload
{
    public partial class UploadWorkHelper
    {
        #region 实拍图题上传

        /// <summary>
        /// 执行实拍图题上传数据的排序删除
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RefreshUpdatedSublinks(DbConnection c, List<long> d)
        {
            // Any exception, including the AggregateException that Parallel.ForEach raises when a
            // batch body throws, is logged here and not rethrown, so UpdateSublinkItems still
            // returns true after a failed sort delete.
            try
            {
                // Checked before batching so a cancelled or finished task builds no commands at
                // all.
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return;

                // The UUIDs are split into groups sized by EditorConfig.TaskCount, and each group
                // runs as one body, one at a time, on the shared connection c.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(d, EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 1 }, x =>
                {
                    // Checked again per batch, so cancelling mid-run skips batches not yet
                    // started, while a batch already inside its loop runs to its end.
                    if (taskCommand.IsCancel || taskCommand.IsComplate)
                        return;

                    // Each batch gets a fresh sort delete command bound to c; only the UUID
                    // parameter changes between executions, one execution per entry.
                    var dbCommand = DalFactory.EditorDB.MobileShortSublinks.GetSortDeleteCommand(c, 0);
                    // DbCommand.CommandTimeout is in seconds, so each execution may run up to
                    // 10000 seconds before timing out.
                    dbCommand.CommandTimeout = 10000;

                    foreach (var enty in x)
                    {
                        ((IMobileShortSublinks) DalFactory.EditorDB.MobileShortSublinks).SetParameter(dbCommand,
                            "UUID", enty);
                        dbCommand.ExecuteNonQuery();
                    }
                });
            }
            catch (Exception ex)
            {
                // The message text comes from the string table and the exception is passed with
                // it, so both end up in the log.
                LogContext.GetLogger().Print.Error(StringTable.StringTable.GetString(56028), ex);
            }
        }

        /// <summary>
        /// 执行实拍图提上传数据的删除
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DispatchTagThreeChanges()
        {
            try
            {
                //判断数据状态有误退出
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return;

                // Delete entries of mobile short sublinks; unlike the add and update dispatchers
                // this one does not test blockedUuids, so entries under a blocked plan or group
                // still go on to upload.
                var uploadType = EUploadDataType.MobileShortSublinks;
                var tagType = ETagType.Delete;

                // Returns without work when the type has no entry, no delete list or an empty one;
                // the null test comes first so the later lookups are never made on null.
                if (checkResult.Result[uploadType] == null
                    || !checkResult.Result[uploadType].ContainsKey(tagType)
                    || checkResult.Result[uploadType][tagType].Count == 0)
                {
                    return;
                }

                var source = checkResult.Result[uploadType][tagType];
                var successItems = new List<long>();

                foreach (var enty in source)
                {
                    // The order of tests decides the report: an entry whose plan is excluded and
                    // whose group is deleted goes through ReportProgress, not
                    // ReportSuccessProgress, because the excluded test runs first. Example: of 5
                    // entries, 2 excluded and 1 under a deleted group raise processedCount by 3
                    // and leave 2 UUIDs in successItems.
                    if (excludedUuids.ContainsKey(enty.PlanUuid) || excludedUuids.ContainsKey(enty.GroupUuid))
                    {
                        // processedCount is raised once for every item that leaves the pipeline before
                        // upload, whether it is skipped, counted as done or failed. It is passed
                        // by ref so parallel callers share it.
                        MyTools.CountIncrement(ref processedCount);
                        ReportProgress(uploadType);
                        continue;
                    }

                    // An entry whose plan or group is already deleted needs no upload of its own
                    // and is reported as a success.
                    if (deletedUuids.ContainsKey(enty.PlanUuid) || deletedUuids.ContainsKey(enty.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportSuccessProgress(uploadType);
                        continue;
                    }

                    successItems.Add(enty.Uuid);
                    // The group is marked as having a modified child only for entries that go on
                    // to upload, never for skipped ones.
                    mTreeModify.SetChildModify(EDataType.MobileShortSublinks, enty.GroupUuid);
                }

                if (successItems.Count == 0)
                    return;

                // Each batch is a list of UUIDs passed to ProcessMobileSublinks; with no
                // ParallelOptions given, batches may run on several threads at once, and the call
                // returns only after all of them finish.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(successItems, EditorConfig.TaskCount),
                    ProcessMobileSublinks);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }


        /// <summary>
        /// 批量添加上传数据
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ProcessShortSublinkTagOne(object obj)
        {
            try
            {
                //判断数据状态有误退出
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return;

                var uploadType = EUploadDataType.MobileShortSublinks;
                var tagType = ETagType.Add;

                // The service receives the list as cast here; its result splits the records into
                // items to save locally and items that failed.
                var values = obj as List<MMobileShortSublinks>;
                UploadDataResult successResult = uploadService.AddShortSublinks(values);

                // Successful items are not written here; they are wrapped in one UploadSaveItem
                // tagged Add and queued, and SaveByTagType2 later routes that tag to
                // InsertSublinkItems.
                if (successResult.SuccessItems != null && successResult.SuccessItems.Count > 0)
                {
                    //开始执行上传数据写库
                    UploadSaveItem uploadSaveItem = new UploadSaveItem();
                    uploadSaveItem.UploadDataType = uploadType;
                    uploadSaveItem.TagType = tagType;
                    uploadSaveItem.Items = successResult.SuccessItems;

                    // One save item is queued per service call, so a batch that uploads several
                    // records yields a single save item holding all of them.
                    EnqueueSaveItem(uploadSaveItem);
                }

                // Each error item raises processedCount by exactly one and is reported with its
                // own result item.
                if (successResult.ErrorItems != null && successResult.ErrorItems.Count > 0)
                {
                    foreach (var errorResultItem in successResult.ErrorItems)
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportErrorProgress(uploadType, errorResultItem);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }


        /// <summary>
        /// 执行实拍图题上传数据的修改
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DispatchTagTwoChanges()
        {
            try
            {
                //判断数据状态有误退出
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return;

                var uploadType = EUploadDataType.MobileShortSublinks;
                var tagType = ETagType.Update;

                if (checkResult.Result[uploadType] == null
                    || !checkResult.Result[uploadType].ContainsKey(tagType)
                    || checkResult.Result[uploadType][tagType].Count == 0)
                {
                    return;
                }

                var source = checkResult.Result[uploadType][tagType];
                var successItems = new List<long>();

                foreach (var enty in source)
                {
                    if (excludedUuids.ContainsKey(enty.PlanUuid) || excludedUuids.ContainsKey(enty.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportProgress(uploadType);
                        continue;
                    }

                    // Update entries are also skipped when their plan or group is in blockedUuids,
                    // reported through the same ReportProgress call as an excluded entry.
                    if (blockedUuids.ContainsKey(enty.PlanUuid) || blockedUuids.ContainsKey(enty.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportProgress(uploadType);
                        continue;
                    }

                    // An update under a plan or group that is already deleted is reported as a
                    // success without any upload.
                    if (deletedUuids.ContainsKey(enty.PlanUuid) || deletedUuids.ContainsKey(enty.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportSuccessProgress(uploadType);
                        continue;
                    }

                    successItems.Add(enty.Uuid);
                    mTreeModify.SetChildModify(EDataType.MobileShortSublinks, enty.GroupUuid);
                }

                if (successItems.Count == 0)
                    return;

                // Batches of kept UUIDs go to QueueMobileSublinks, possibly on several threads at
                // once.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(successItems, EditorConfig.TaskCount),
                    QueueMobileSublinks);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 批量修改上传数据
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ProcessShortSublinkTagTwo(object obj)
        {
            try
            {
                //判断数据状态有误退出
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return;

                var uploadType = EUploadDataType.MobileShortSublinks;
                var tagType = ETagType.Update;

                var values = obj as List<MMobileShortSublinks>;
                UploadDataResult successResult = uploadService.UpdateShortSublinks(values);

                if (successResult.SuccessItems != null && successResult.SuccessItems.Count > 0)
                {
                    //开始执行上传数据写库
                    UploadSaveItem uploadSaveItem = new UploadSaveItem();
                    uploadSaveItem.UploadDataType = uploadType;
                    uploadSaveItem.TagType = tagType;
                    uploadSaveItem.Items = successResult.SuccessItems;

                    // Queued with tag Update, which SaveByTagType2 sends to UpdateSublinkItems
                    // and, through it, to the sort delete pass.
                    EnqueueSaveItem(uploadSaveItem);
                }

                if (successResult.ErrorItems != null && successResult.ErrorItems.Count > 0)
                {
                    foreach (var errorResultItem in successResult.ErrorItems)
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportErrorProgress(uploadType, errorResultItem);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Add entries pass the same three filters as updates, but the kept UUIDs are not handed to
        /// a Process method here; each batch instead runs an upload update command directly against
        /// the database.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void DispatchTagOneChanges()
        {
            try
            {
                //判断数据状态有误退出
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return;

                var uploadType = EUploadDataType.MobileShortSublinks;
                var tagType = ETagType.Add;

                if (checkResult.Result[uploadType] == null
                    || !checkResult.Result[uploadType].ContainsKey(tagType)
                    || checkResult.Result[uploadType][tagType].Count == 0)
                {
                    return;
                }

                var source = checkResult.Result[uploadType][tagType];
                var successItems = new List<long>();

                foreach (var enty in source)
                {
                    if (excludedUuids.ContainsKey(enty.PlanUuid) || excludedUuids.ContainsKey(enty.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportProgress(uploadType);
                        continue;
                    }

                    if (blockedUuids.ContainsKey(enty.PlanUuid) || blockedUuids.ContainsKey(enty.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportProgress(uploadType);
                        continue;
                    }

                    if (deletedUuids.ContainsKey(enty.PlanUuid) || deletedUuids.ContainsKey(enty.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportSuccessProgress(uploadType);
                        continue;
                    }

                    successItems.Add(enty.Uuid);
                    mTreeModify.SetChildModify(EDataType.MobileShortSublinks, enty.GroupUuid);
                }

                // If every add entry was skipped, no batch and no command is created.
                if (successItems.Count == 0)
                    return;

                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(successItems, EditorConfig.TaskCount),
                    x =>
                    {
                        if (taskCommand.IsCancel || taskCommand.IsComplate)
                            return;

                        // Each batch builds its own command, so concurrent batches share no
                        // DbCommand; only the UUID parameter is changed before each execution.
                        var dbCommand = DalFactory.EditorDB.MobileShortSublinks.GetUploadUpdateCommand(null, 0L);
                        dbCommand.CommandTimeout = 10000;

                        foreach (var enty in x)
                        {
                            ((IMobileShortSublinks) DalFactory.EditorDB.MobileShortSublinks).SetParameter(dbCommand,
                                "UUID", enty);
                            dbCommand.ExecuteNonQuery();
                        }
                    });
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void ProcessShortSublinkTagThree(object obj)
        {
            try
            {
                //判断数据状态有误退出
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return;

                var uploadType = EUploadDataType.MobileShortSublinks;
                var tagType = ETagType.Delete;

                var values = obj as List<MMobileShortSublinks>;
                // Delete-tagged records go to the service's status update call, and the successes
                // are queued tagged Delete so that DeleteSublinkItems later removes them locally.
                UploadDataResult successResult = uploadService.UpdateShortSublinkStatus(values);

                if (successResult.SuccessItems != null && successResult.SuccessItems.Count > 0)
                {
                    //开始执行上传数据写库
                    UploadSaveItem uploadSaveItem = new UploadSaveItem();
                    uploadSaveItem.UploadDataType = uploadType;
                    uploadSaveItem.TagType = tagType;
                    uploadSaveItem.Items = successResult.SuccessItems;

                    EnqueueSaveItem(uploadSaveItem);
                }

                if (successResult.ErrorItems != null && successResult.ErrorItems.Count > 0)
                {
                    foreach (var errorResultItem in successResult.ErrorItems)
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportErrorProgress(uploadType, errorResultItem);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Runs the mobile short sublink delete dispatch first and only then starts the two queue
        /// tasks.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RunPrimaryUploadPhase()
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return;

                var uploadType = EUploadDataType.MobileShortSublinks;

                // Because the key is checked here, DispatchTagThreeChanges reads
                // Result[uploadType] only when that key exists.
                if (checkResult.Result.ContainsKey(uploadType))
                {
                    DispatchTagThreeChanges();
                    // Parallel.Invoke may run both actions at the same time and returns only when
                    // both have ended; if either throws, the AggregateException lands in the catch
                    // below.
                    Parallel.Invoke(new Action[] { RunTaskQueueStep, RunTaskQueueFinish });
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        #endregion

        #region 短引导上传

        /// <summary>
        /// 执行短引导上传数据的新增
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DispatchGuideTagOneChanges()
        {
            try
            {
                //判断数据状态有误退出
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return;

                var uploadType = EUploadDataType.ShortGuides;
                var tagType = ETagType.Add;

                if (checkResult.Result[uploadType] == null
                    || !checkResult.Result[uploadType].ContainsKey(tagType)
                    || checkResult.Result[uploadType][tagType].Count == 0)
                {
                    return;
                }

                var source = checkResult.Result[uploadType][tagType];
                var successItems = new List<long>();

                foreach (var enty in source)
                {
                    if (excludedUuids.ContainsKey(enty.PlanUuid) || excludedUuids.ContainsKey(enty.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportProgress(uploadType);
                        continue;
                    }

                    if (blockedUuids.ContainsKey(enty.PlanUuid) || blockedUuids.ContainsKey(enty.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportProgress(uploadType);
                        continue;
                    }

                    if (deletedUuids.ContainsKey(enty.PlanUuid) || deletedUuids.ContainsKey(enty.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportSuccessProgress(uploadType);
                        continue;
                    }

                    successItems.Add(enty.Uuid);
                    mTreeModify.SetChildModify(EDataType.ShortGuides, enty.GroupUuid);
                }

                if (successItems.Count == 0)
                    return;

                // As with the sublink add dispatcher, kept short guide UUIDs run an upload update
                // command per batch; the short guide DAL is cast to IBasic to set the UUID
                // parameter.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(successItems, EditorConfig.TaskCount),
                    x =>
                    {
                        if (taskCommand.IsCancel || taskCommand.IsComplate)
                            return;

                        var dbCommand = DalFactory.EditorDB.ShortGuides.GetUploadUpdateCommand(null, 0L);
                        dbCommand.CommandTimeout = 10000;

                        foreach (var enty in x)
                        {
                            ((IBasic) DalFactory.EditorDB.ShortGuides).SetParameter(dbCommand, "UUID", enty);
                            dbCommand.ExecuteNonQuery();
                        }
                    });
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 批量添加上传数据
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ProcessShortGuideTagOne(object obj)
        {
            try
            {
                //判断数据状态有误退出
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return;

                var uploadType = EUploadDataType.ShortGuides;
                var tagType = ETagType.Add;

                // Same flow as ProcessShortSublinkTagOne but for MShortGuides; successes are
                // queued tagged Add under the ShortGuides upload type.
                var values = obj as List<MShortGuides>;
                UploadDataResult successResult = uploadService.AddShortGuides(values);

                if (successResult.SuccessItems != null && successResult.SuccessItems.Count > 0)
                {
                    //开始执行上传数据写库
                    UploadSaveItem uploadSaveItem = new UploadSaveItem();
                    uploadSaveItem.UploadDataType = uploadType;
                    uploadSaveItem.TagType = tagType;
                    uploadSaveItem.Items = successResult.SuccessItems;

                    EnqueueSaveItem(uploadSaveItem);
                }

                if (successResult.ErrorItems != null && successResult.ErrorItems.Count > 0)
                {
                    foreach (var errorResultItem in successResult.ErrorItems)
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportErrorProgress(uploadType, errorResultItem);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 执行短引导上传数据的删除
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DispatchGuideTagThreeChanges()
        {
            try
            {
                //判断数据状态有误退出
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return;

                var uploadType = EUploadDataType.ShortGuides;
                var tagType = ETagType.Delete;

                if (checkResult.Result[uploadType] == null
                    || !checkResult.Result[uploadType].ContainsKey(tagType)
                    || checkResult.Result[uploadType][tagType].Count == 0)
                {
                    return;
                }

                var source = checkResult.Result[uploadType][tagType];
                var successItems = new List<long>();

                foreach (var enty in source)
                {
                    // Guide deletes skip only excluded and deleted entries; blockedUuids is not
                    // tested here.
                    if (excludedUuids.ContainsKey(enty.PlanUuid) || excludedUuids.ContainsKey(enty.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportProgress(uploadType);
                        continue;
                    }

                    if (deletedUuids.ContainsKey(enty.PlanUuid) || deletedUuids.ContainsKey(enty.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportSuccessProgress(uploadType);
                        continue;
                    }

                    successItems.Add(enty.Uuid);
                    mTreeModify.SetChildModify(EDataType.ShortGuides, enty.GroupUuid);
                }

                if (successItems.Count == 0)
                    return;

                // Batches of kept guide UUIDs go to ProcessShortGuides, possibly on several
                // threads at once.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(successItems, EditorConfig.TaskCount),
                    ProcessShortGuides);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Mirrors RunPrimaryUploadPhase for short guides: guide deletes are dispatched first, then
        /// RunMobileSublinkWork and FinishMobileSublinkWork run together, and only when the check
        /// result holds the ShortGuides type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RunSecondaryUploadPhase()
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return;

                var uploadType = EUploadDataType.ShortGuides;

                if (checkResult.Result.ContainsKey(uploadType))
                {
                    DispatchGuideTagThreeChanges();
                    Parallel.Invoke(new Action[] { RunMobileSublinkWork, FinishMobileSublinkWork });
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        #endregion

        #region 上传数据写库

        /// <summary>
        /// 执行单条上传数据写库
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool SaveByTagType2(DbConnection c, UploadSaveItem item)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return false;

                // Returns true only when the matching save method succeeds; cancellation, an
                // unknown tag or an exception give false. All three tags use the mobile short
                // sublink commands, whatever item.UploadDataType holds.
                switch (item.TagType)
                {
                    case ETagType.Add:
                        return InsertSublinkItems(c, item);
                    case ETagType.Delete:
                        return DeleteSublinkItems(c, item);
                    case ETagType.Update:
                        return UpdateSublinkItems(c, item);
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
        /// 批量执行实拍图题数据新增
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool InsertSublinkItems(DbConnection conn, UploadSaveItem item)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return false;

                var uploadType = EUploadDataType.MobileShortSublinks;

                DbCommand comm = null;

                // The command is built once per upload type with the connection of the first call
                // and then reused; later calls set fresh parameters on it even if a different conn
                // is passed.
                if (addCommands.ContainsKey(uploadType))
                {
                    comm = addCommands[uploadType];
                }
                else
                {
                    comm = DalFactory.EditorDB.MobileShortSublinks.GetUploadAddCommand(conn, 0L, 0L, 0L, 0L);
                    addCommands[uploadType] = comm;
                }

                foreach (var enty in item.Items)
                {
                    // All four parameters are set for every item before each execution, so no
                    // value carries over from the previous row; MODIFYRECORD takes the item's ID
                    // while ID takes PlanID.
                    var dal = (IMobileShortSublinks)DalFactory.EditorDB.MobileShortSublinks;

                    dal.SetParameter(comm, "UUID", enty.UUID);
                    dal.SetParameter(comm, "ID", enty.PlanID);
                    dal.SetParameter(comm, "GROUPID", enty.GroupID);
                    dal.SetParameter(comm, "MODIFYRECORD", enty.ID);
                    dal.ExecuteNonQuery(comm);
                }

                // Reached only after every row ran; an exception in any row stops the loop, leaves
                // earlier rows executed and returns false.
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 批量执行实拍图提数据删除
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool DeleteSublinkItems(DbConnection conn, UploadSaveItem item)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return false;

                var uploadType = EUploadDataType.MobileShortSublinks;
                DbCommand comm = null;

                // Same caching as the add command, kept in deleteCommands under the upload type.
                if (deleteCommands.ContainsKey(uploadType))
                {
                    comm = deleteCommands[uploadType];
                }
                else
                {
                    comm =DalFactory.EditorDB.MobileShortSublinks.GetDeleteCommand(conn, 0L);
                    deleteCommands[uploadType] = comm;
                }

                foreach (var enty in item.Items)
                {
                    var dal = (IMobileShortSublinks)DalFactory.EditorDB.MobileShortSublinks;

                    // Only the UUID identifies the row to delete.
                    dal.SetParameter(comm, "UUID", enty.UUID);
                    dal.ExecuteNonQuery(comm);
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
        /// 批量执行实拍图摄编辑数据修改
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool UpdateSublinkItems(DbConnection conn, UploadSaveItem item)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return false;

                var uploadType = EUploadDataType.MobileShortSublinks;
                DbCommand comm = null;

                // Same caching as the add command, kept in updateCommands under the upload type.
                if (updateCommands.ContainsKey(uploadType))
                {
                    comm = updateCommands[uploadType];
                }
                else
                {
                    comm = DalFactory.EditorDB.MobileShortSublinks.GetUploadUpdateCommand(conn, 0L);
                    updateCommands[uploadType] = comm;
                }

                foreach (var enty in item.Items)
                {
                    var dal = (IMobileShortSublinks) DalFactory.EditorDB.MobileShortSublinks;
                    dal.SetParameter(comm, "UUID", enty.UUID);
                    dal.ExecuteNonQuery(comm);
                }

                // The sort delete pass runs only when there were items, after every update row has
                // executed, on the same connection.
                if (item.Items != null && item.Items.Count > 0)
                {
                    var items = item.Items.Select(x => x.UUID).ToList();
                    // Failures inside RefreshUpdatedSublinks are logged there and do not change
                    // this method's result.
                    RefreshUpdatedSublinks(conn, items);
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
        /// 执行实拍图题上传数据的排序删除
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RunParallelBatches(DbConnection c, List<long> d)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return;

                // Same batching as RefreshUpdatedSublinks: one sort delete command per body, one
                // at a time, on connection c, with cancel checks before and inside each body.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(d, EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 1 }, x =>
                {
                    if (taskCommand.IsCancel || taskCommand.IsComplate)
                        return;

                    // Each batch creates its own sort delete command on c and runs it once per
                    // UUID, with the same 10000-second timeout.
                    var dbCommand = DalFactory.EditorDB.MobileShortSublinks.GetSortDeleteCommand(c, 0);
                    dbCommand.CommandTimeout = 10000;

                    foreach (var enty in x)
                    {
                        ((IMobileShortSublinks) DalFactory.EditorDB.MobileShortSublinks).SetParameter(dbCommand,
                            "UUID", enty);
                        dbCommand.ExecuteNonQuery();
                    }
                });
            }
            catch (Exception ex)
            {
                // Errors from any batch end here with a log entry; the method returns nothing, so
                // callers cannot tell a failed batch from a completed one.
                LogContext.GetLogger().Print.Error(StringTable.StringTable.GetString(55970), ex);
            }
        }

        #endregion
    }
}
