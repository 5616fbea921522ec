using App.Logging;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Upload;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Pro.Common;

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Editor.BLL.Online.Upload
{
    /// <summary>
    /// 作業出图方法
    /// </summary>
    public partial class UploadWorkHelper
    {
        #region 方法

        #region 作业-修改
        /// <summary>
        /// 修改成功处理
        /// </summary>
        /// <param name="dbConn"></param>
        /// <param name="saveItem"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool DeleteWindowsRecords(DbConnection dbConn, UploadSaveItem saveItem)
        {
            // Every database write step first checks the task state, so a cancelled or finished
            // run stops writing local results and reports false instead of true.
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return false;
                }

                // The Tasks key is used here, so this method shares its cached delete command with
                // any other caller that uses the same key in deleteCommands.
                EUploadDataType uploadDataType = EUploadDataType.Windows;
                DbCommand command = null;
                // The command is built once per upload type and then reused. It stays bound to the
                // connection that was passed the first time, and later calls only rebind the UUID
                // parameter.
                if (deleteCommands.ContainsKey(uploadDataType))
                {
                    command = deleteCommands[uploadDataType];
                }
                else
                {
                    command = DalFactory.EditorDB.Windows.GetDeleteCommand(dbConn, 0L);
                    deleteCommands[uploadDataType] = command;
                }

                // One execution per successful item, reusing the same prepared command. A failure
                // part way through leaves the earlier rows already deleted, and the method returns
                // false.
                foreach (UploadWorkSuccessItem item in saveItem.Items)
                {
                    DalFactory.EditorDB.Windows.SetParameter(command, "UUID", item.UUID);
                    DalFactory.EditorDB.Windows.ExecuteNonQuery(command);
                }
                return true; ;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return false;
            }
        }
        /// <summary>
        /// 修改成功 --电脑，手机 图片数据
        /// </summary>
        /// <param name="dbConn"></param>
        /// <param name="saveItem"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool UpdateWindowsRecords(DbConnection dbConn, UploadSaveItem saveItem)
        {
            try
            {
                // A cancelled or finished run skips both the row update and the task-result
                // rewrite.
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return false;
                }

                EUploadDataType uploadDataType = EUploadDataType.Windows;
                DbCommand updateCommand = null;
                // The cached update command is keyed by upload type, so the Tasks key shares it
                // with every other caller that uses Tasks in updateCommands.
                if (updateCommands.ContainsKey(uploadDataType))
                {
                    updateCommand = updateCommands[uploadDataType];
                }
                else
                {
                    updateCommand = DalFactory.EditorDB.Windows.GetUploadUpdateCommand(dbConn, 0L);
                    updateCommands[uploadDataType] = updateCommand;
                }

                foreach (UploadWorkSuccessItem item in saveItem.Items)
                {
                    DalFactory.EditorDB.Windows.SetParameter(updateCommand, "UUID", item.UUID);
                    DalFactory.EditorDB.Windows.ExecuteNonQuery(updateCommand);
                }

                // Task results are rewritten only after the per-item updates have all run, and
                // only when at least one item succeeded.
                if (saveItem.Items != null && saveItem.Items.Count > 0)
                {
                    List<long> UUIDList = saveItem.Items.Select(x => x.UUID).ToList();
                    // Written for another product's task table (Tasks/MTasks: cover results) that no part holds; kept under #if.
#if UPLOADWORKHELPER_TASKS
                    UpdateWindowsTreesInParallel(dbConn, UUIDList);
#endif
                }
                return true; ;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return false;
            }
        }
        /// <summary>
        /// 修改任务结果 - 分批次
        /// </summary>
        /// <param name="dbConn"></param>
        /// <param name="uuids"></param>
        // Written for another product's task table (Tasks/MTasks: cover results) that no part holds; kept under #if.
#if UPLOADWORKHELPER_TASKS
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateWindowsTreesInParallel(DbConnection dbConn, List<long> uuids)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }
                // The UUIDs are split into batches sized by EditorConfig.TaskCount, and each batch
                // runs on its own worker. The passed dbConn is not used here; each batch goes
                // through the DAL's own execution.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(uuids, EditorConfig.TaskCount), (item) =>
                 {
                     // Only tasks the query finds for this batch are rewritten. A batch with no
                     // matching tasks is skipped and touches nothing.
                     List<MTasks> complateTasks = DalFactory.EditorDB.Tasks.GetCommandSqlA("ModifyTasksComplateCover", item);
                     if (complateTasks == null || complateTasks.Count == 0)
                     {
                         return;
                     }
                     
                     #region sql处理
                     // The delete comes before the insert in one list, so the covered results are
                     // replaced rather than added twice. Running the list as one call keeps the
                     // two statements together for each batch.
                     string deleteSql = DalFactory.EditorDB.Tasks.GetDeleteCoverSql(0L);
                     string insertSql = DalFactory.EditorDB.Tasks.GetBulkInsertCoverSql(complateTasks, 0L, 0L, 0L);
                     List<string> sqlCOmmandList = new List<string>();
                     sqlCOmmandList.Add(deleteSql);
                     sqlCOmmandList.Add(insertSql);
                     DalFactory.EditorDB.Tasks.ExecuteNonQueryListTrans(sqlCOmmandList);
                     #endregion
                 });
            }
            catch (Exception e)
            {
                // An exception from any batch reaches here wrapped by Parallel.ForEach. Batches
                // that already finished keep their changes.
                LogContext.GetLogger().Print.Error("CountModifyTasksComplateCount", e);
            }
        }
#endif
        #endregion
        #region 通过引导
        /// <summary>
        /// 通过引导上传 - 先删除，再并行处理
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RunType13Pipeline()
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }

                // Guide images run in a fixed order. Deletes finish first and synchronously, and
                // only then do the two remaining steps start side by side.
                EUploadDataType uploadDataType = EUploadDataType.Guides;
                if (checkResult.Result.ContainsKey(uploadDataType))
                {
                    // Deletes are handled before adds and modifies, so no record is added or
                    // changed in the same pass that removes it.
                    ProcessType13DeleteChecks();
                    Parallel.Invoke(new Action[] { RunGuidesSyncStep, RunGuidesSyncFinish });
                }
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
        }
        #endregion
        #region 添加-通过引导
        /// <summary>
        /// 通过引导上传-添加 电脑，手机 图片数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessType13AddChecks()
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }
                // The outer dictionary may hold this type with a null value or without the Add
                // tag, and either case ends the step quietly.
                EUploadDataType uploadDataType = EUploadDataType.Guides;
                //添加
                ETagType tagType = ETagType.Add;
                //如果不存在
                if (checkResult.Result[uploadDataType] == null || !checkResult.Result[uploadDataType].ContainsKey(tagType) || checkResult.Result[uploadDataType][tagType].Count == 0)
                {
                    return;
                }
                List<UploadCheckItem> checkList = checkResult.Result[uploadDataType][tagType];
                List<long> UUIDS = new List<long>();
                // Each item is counted exactly once, whether it is skipped or uploaded, so the
                // progress total can reach the full check count. Excluded takes precedence over
                // blocked, and blocked over deleted.
                foreach (UploadCheckItem item in checkList)
                {
                    if (excludedUuids.ContainsKey(item.PlanUuid) || excludedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);

                        ReportProgress(uploadDataType);
                    }
                    else if (blockedUuids.ContainsKey(item.PlanUuid) || blockedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);

                        ReportProgress(uploadDataType);
                    }
                    else if (deletedUuids.ContainsKey(item.PlanUuid) || deletedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);

                        ReportSuccessProgress(uploadDataType);
                    }
                    else
                    {
                        //分割任务
                        UUIDS.Add(item.Uuid);
                        mTreeModify.SetChildModify(EDataType.Guides, item.GroupUuid);
                    }
                }

                // When every item was filtered out, no batch work is started.
                if (UUIDS.Count == 0)
                {
                    return;
                }

                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(UUIDS, EditorConfig.TaskCount), new Action<List<long>>((data) =>
                {
                    // In the error test modes the batch does no upload at all, and the counter is
                    // not advanced for those items at this point.
                    if (MyConfig.IsTestMode && (MyConfig.TestModeType == ETestModeType.Error || MyConfig.TestModeType == ETestModeType.ErrorStatistic))
                    {
                        return;
                    }

                    #region 添加通过引导
                    // The records are reloaded from the local database per batch, so the upload
                    // sends the current stored values rather than the check items.
                    List<MGuides> guides = BGuides.GetListUnion(taskCommand.Key, data);
                    UploadType13AddGuides(guides);
                    #endregion
                }));

            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }

        }
        /// <summary>
        /// 通过引导上传-添加 图片数据-上传
        /// </summary>
        /// <param name="state"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UploadType13AddGuides(object state)
        {
            try
            {
                // A batch already queued still checks for cancel before it calls the online
                // service.
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }

                EUploadDataType uploadDataType = EUploadDataType.Guides;
                //添加
                ETagType tagType = ETagType.Add;
                // The state argument is cast with as, so anything other than a guide list arrives
                // here as null.
                List<MGuides> guides = state as List<MGuides>;
                UploadDataResult result = uploadService.UploadGuides(guides);
                // Successful items are not written here. They are queued with their type and tag
                // so the save step can pick the matching database write.
                if (result.SuccessItems != null && result.SuccessItems.Count > 0)
                {
                    UploadSaveItem sucesscItem = new UploadSaveItem();
                    sucesscItem.UploadDataType = uploadDataType;
                    sucesscItem.TagType = tagType;
                    sucesscItem.Items = result.SuccessItems;
                    EnqueueSaveItem(sucesscItem);
                }
                //失败数据统计
                if (result.ErrorItems != null && result.ErrorItems.Count > 0)
                {
                    // Each failed item advances the shared counter once and reports its own error.
                    foreach (UploadWorkErrorItem item in result.ErrorItems)
                    {
                        MyTools.CountIncrement(ref processedCount);

                        ReportErrorProgress(uploadDataType, item);
                    }
                }
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
        }
        #endregion
        #region 删除-通过引导
        /// <summary>
        /// 通过引导上传-删除 电脑，手机 图片数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessType13DeleteChecks()
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }

                //电脑，手机 图片数据
                EUploadDataType uploadDataType = EUploadDataType.Guides;
                //删除
                ETagType tagType = ETagType.Delete;
                //如果不存在
                if (checkResult.Result[uploadDataType] == null || !checkResult.Result[uploadDataType].ContainsKey(tagType) || checkResult.Result[uploadDataType][tagType].Count == 0)
                {
                    return;
                }
                List<UploadCheckItem> checkList = checkResult.Result[uploadDataType][tagType];
                List<long> UUIDS = new List<long>();
                foreach (UploadCheckItem item in checkList)
                {
                    if (excludedUuids.ContainsKey(item.PlanUuid) || excludedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);

                        ReportProgress(uploadDataType);
                    }
                    else if (deletedUuids.ContainsKey(item.PlanUuid) || deletedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);

                        ReportSuccessProgress(uploadDataType);
                    }
                    else
                    {
                        //分割任务
                        UUIDS.Add(item.Uuid);
                        mTreeModify.SetChildModify(EDataType.Guides, item.GroupUuid);
                    }
                }

                if (UUIDS.Count == 0)
                {
                    return;
                }

                // Delete batches go to LoadGuidesData, one call per split batch.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(UUIDS, EditorConfig.TaskCount), new Action<List<long>>(LoadGuidesData));
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
        }
        /// <summary>
        /// 通过引导上传-删除 图片数据-上传
        /// </summary>
        /// <param name="state"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UploadType13DeleteGuides(object state)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }

                EUploadDataType uploadDataType = EUploadDataType.Guides;
                //删除
                ETagType tagType = ETagType.Delete;
                List<MGuides> guides = state as List<MGuides>;
                // Deletions are sent as status updates to the online service, not as new uploads.
                UploadDataResult result = uploadService.UploadGuidesStatus(guides);
                if (result.SuccessItems != null && result.SuccessItems.Count > 0)
                {
                    UploadSaveItem sucesscItem = new UploadSaveItem();
                    sucesscItem.UploadDataType = uploadDataType;
                    sucesscItem.TagType = tagType;
                    sucesscItem.Items = result.SuccessItems;
                    EnqueueSaveItem(sucesscItem);
                }
                //失败数据统计
                if (result.ErrorItems != null && result.ErrorItems.Count > 0)
                {
                    foreach (UploadWorkErrorItem item in result.ErrorItems)
                    {
                        MyTools.CountIncrement(ref processedCount);

                        ReportErrorProgress(uploadDataType, item);
                    }
                }
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
        }
        #endregion
        #region 修改-通过引导
        /// <summary>
        /// 通过引导上传-修改 电脑，手机 图片数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessType13UpdateChecks()
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }

                //电脑，手机 图片数据
                EUploadDataType uploadDataType = EUploadDataType.Guides;
                //修改
                ETagType tagType = ETagType.Update;
                //如果不存在
                if (checkResult.Result[uploadDataType] == null || !checkResult.Result[uploadDataType].ContainsKey(tagType) || checkResult.Result[uploadDataType][tagType].Count == 0)
                {
                    return;
                }
                List<UploadCheckItem> checkList = checkResult.Result[uploadDataType][tagType];
                List<long> UUIDS = new List<long>();
                foreach (UploadCheckItem item in checkList)
                {
                    if (excludedUuids.ContainsKey(item.PlanUuid) || excludedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);

                        ReportProgress(uploadDataType);
                    }
                    else if (blockedUuids.ContainsKey(item.PlanUuid) || blockedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);

                        ReportProgress(uploadDataType);
                    }
                    else if (deletedUuids.ContainsKey(item.PlanUuid) || deletedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);

                        ReportSuccessProgress(uploadDataType);
                    }
                    else
                    {
                        //分割任务
                        UUIDS.Add(item.Uuid);
                        mTreeModify.SetChildModify(EDataType.Guides, item.GroupUuid);
                    }
                }

                if (UUIDS.Count == 0)
                {
                    return;
                }

                // Modify batches go to QueueGuidesLoad, one call per split batch.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(UUIDS, EditorConfig.TaskCount), new Action<List<long>>(QueueGuidesLoad));
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
        }
        /// <summary>
        /// 通过引导上传-修改 图片数据-上传
        /// </summary>
        /// <param name="state"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UploadType13UpdateGuides(object state)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }

                EUploadDataType uploadDataType = EUploadDataType.Guides;
                //修改
                ETagType tagType = ETagType.Update;
                List<MGuides> guides = state as List<MGuides>;
                // Modified guides use their own change call. Success and failure are handled the
                // same way as for adds and deletes.
                UploadDataResult result = uploadService.UploadGuidesChanges(guides);
                if (result.SuccessItems != null && result.SuccessItems.Count > 0)
                {
                    UploadSaveItem sucesscItem = new UploadSaveItem();
                    sucesscItem.UploadDataType = uploadDataType;
                    sucesscItem.TagType = tagType;
                    sucesscItem.Items = result.SuccessItems;
                    EnqueueSaveItem(sucesscItem);
                }
                //失败数据统计
                if (result.ErrorItems != null && result.ErrorItems.Count > 0)
                {
                    foreach (UploadWorkErrorItem item in result.ErrorItems)
                    {
                        MyTools.CountIncrement(ref processedCount);

                        ReportErrorProgress(uploadDataType, item);
                    }
                }
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
        }
        #endregion
        /// <summary>
        /// 按标记保存上传成功的引导数据
        /// </summary>
        /// <param name="dbConn"></param>
        /// <param name="saveItem"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SaveUploadSuccess(DbConnection dbConn, UploadSaveItem saveItem)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return false;
                }
                // An unknown tag leaves the result false, so the caller sees the save as failed.
                bool upRet = false;
                //Tag标记
                switch (saveItem.TagType)
                {
                    case ETagType.Add:
                        upRet = AddGuideRecords(dbConn, saveItem);
                        break;
                    case ETagType.Update:
                        upRet = UpdateGuideRecords(dbConn, saveItem);
                        break;
                    case ETagType.Delete:
                        upRet = DeleteGuideRecords(dbConn, saveItem);
                        break;
                    default:
                        break;
                }
                return upRet;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return false;
            }
        }
        /// <summary>
        /// 通过引导上传-添加 图片数据-数据库操作
        /// </summary>
        /// <param name="dbConn"></param>
        /// <param name="saveItem"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool AddGuideRecords(DbConnection dbConn, UploadSaveItem saveItem)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return false;
                }

                EUploadDataType uploadDataType = EUploadDataType.Guides;
                DbCommand addCommand = null;
                // The add command is cached per upload type in the same way as the update and
                // delete commands, and only the four parameters below change between items.
                if (addCommands.ContainsKey(uploadDataType))
                {
                    addCommand = addCommands[uploadDataType];
                }
                else
                {
                    addCommand = DalFactory.EditorDB.Guides.GetUploadAddCommand(dbConn, 0L, 0L, 0L, 0L);
                    addCommands[uploadDataType] = addCommand;
                }

                foreach (UploadWorkSuccessItem item in saveItem.Items)
                {
                    // The identifiers returned by the service are written back against the local
                    // UUID, linking the local record to its online copy.
                    DalFactory.EditorDB.Guides.SetParameter(addCommand, "UUID", item.UUID);
                    DalFactory.EditorDB.Guides.SetParameter(addCommand, "PlanID", item.PlanID);
                    DalFactory.EditorDB.Guides.SetParameter(addCommand, "GroupID", item.GroupID);
                    DalFactory.EditorDB.Guides.SetParameter(addCommand, "ID", item.ID);
                    DalFactory.EditorDB.Guides.ExecuteNonQuery(addCommand);
                }

                return true; ;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return false;
            }
        }
        /// <summary>
        /// 通过引导上传-删除 图片数据-数据库操作
        /// </summary>
        /// <param name="dbConn"></param>
        /// <param name="saveItem"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool DeleteGuideRecords(DbConnection dbConn, UploadSaveItem saveItem)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return false;
                }

                //删除 数据
                EUploadDataType uploadDataType = EUploadDataType.Guides;
                DbCommand command = null;
                // The GuidelineImage key keeps this delete command apart from the Tasks command
                // used for window records.
                if (deleteCommands.ContainsKey(uploadDataType))
                {
                    command = deleteCommands[uploadDataType];
                }
                else
                {
                    command = DalFactory.EditorDB.Guides.GetDeleteCommand(dbConn, 0L);
                    deleteCommands[uploadDataType] = command;
                }

                foreach (UploadWorkSuccessItem item in saveItem.Items)
                {
                    DalFactory.EditorDB.Guides.SetParameter(command, "UUID", item.UUID);
                    DalFactory.EditorDB.Guides.ExecuteNonQuery(command);
                }

                return true; ;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return false;
            }
        }
        /// <summary>
        /// 通过引导上传-修改 图片数据-数据库操作
        /// </summary>
        /// <param name="dbConn"></param>
        /// <param name="saveItem"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool UpdateGuideRecords(DbConnection dbConn, UploadSaveItem saveItem)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return false;
                }

                EUploadDataType uploadDataType = EUploadDataType.Guides;
                DbCommand updateCommand = null;
                if (updateCommands.ContainsKey(uploadDataType))
                {
                    updateCommand = updateCommands[uploadDataType];
                }
                else
                {
                    updateCommand = DalFactory.EditorDB.Guides.GetUploadUpdateCommand(dbConn, 0L);
                    updateCommands[uploadDataType] = updateCommand;
                }

                foreach (UploadWorkSuccessItem item in saveItem.Items)
                {
                    DalFactory.EditorDB.Guides.SetParameter(updateCommand, "UUID", item.UUID);
                    DalFactory.EditorDB.Guides.ExecuteNonQuery(updateCommand);
                }

                // As with windows, covered task results are rewritten only when at least one guide
                // modify succeeded.
                if (saveItem.Items != null && saveItem.Items.Count > 0)
                {
                    List<long> UUIDList = saveItem.Items.Select(x => x.UUID).ToList();
                    // Written for another product's task table (Tasks/MTasks: cover results) that no part holds; kept under #if.
#if UPLOADWORKHELPER_TASKS
                    UpdateGuideTreesInParallel(dbConn, UUIDList);
#endif
                }
                return true; ;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return false;
            }
        }
        /// <summary>
        /// 修改 引导更图后覆盖纠正 任务结果 - 分批次
        /// </summary>
        /// <param name="dbConn"></param>
        /// <param name="uuids"></param>
        // Written for another product's task table (Tasks/MTasks: cover results) that no part holds; kept under #if.
#if UPLOADWORKHELPER_TASKS
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateGuideTreesInParallel(DbConnection dbConn, List<long> uuids)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(uuids, EditorConfig.TaskCount), (item) =>
                {
                    // Guides use their own query name, and the rewrite follows the same per-batch
                    // delete-then-insert order as for windows.
                    List<MTasks> complateTasks = DalFactory.EditorDB.Tasks.GetCommandSqlA("ModifyGuidesComplateCover", item);
                    if (complateTasks == null || complateTasks.Count == 0)
                    {
                        return;
                    }

                    #region sql处理
                    string deleteSql = DalFactory.EditorDB.Tasks.GetDeleteCoverSql(0L);
                    string insertSql = DalFactory.EditorDB.Tasks.GetBulkInsertCoverSql(complateTasks, 0L, 0L, 0L);
                    List<string> sqlCOmmandList = new List<string>();
                    sqlCOmmandList.Add(deleteSql);
                    sqlCOmmandList.Add(insertSql);
                    // The pair of statements runs through the Guides DAL, and one list is executed
                    // per batch.
                    DalFactory.EditorDB.Guides.ExecuteNonQueryListTrans(sqlCOmmandList);
                    #endregion
                });
            }
            catch (Exception e)
            {
                // A failing batch is logged under this label, and batches that already completed
                // keep their changes.
                LogContext.GetLogger().Print.Error("CountModifyGuidesComplateCount", e);
            }
        }
#endif
        #region 通过引导-图集
        /// <summary>
        /// 通过引导上传 图集 - 先删除，再并行处理
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RunType14Pipeline()
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }

                // Guide image collections follow the same order as single images: deletes run
                // first, then the two remaining steps run in parallel.
                EUploadDataType uploadDataType = EUploadDataType.Lists;
                // Only the outer key is checked here. A null value or a missing tag is handled
                // inside each step.
                if (checkResult.Result.ContainsKey(uploadDataType))
                {
                    SyncDeleteChecksType14();
                    Parallel.Invoke(new Action[] { RunListsSyncStep, RunListsSyncFinish });
                }
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
        }
        /// <summary>
        /// 通过引导上传-添加 电脑，手机 图集数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessType14AddChecks()
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }
                EUploadDataType uploadDataType = EUploadDataType.Lists;
                //添加
                ETagType tagType = ETagType.Add;
                //如果不存在
                if (checkResult.Result[uploadDataType] == null || !checkResult.Result[uploadDataType].ContainsKey(tagType) || checkResult.Result[uploadDataType][tagType].Count == 0)
                {
                    return;
                }
                List<UploadCheckItem> checkList = checkResult.Result[uploadDataType][tagType];
                List<long> UUIDS = new List<long>();
                foreach (UploadCheckItem item in checkList)
                {
                    if (excludedUuids.ContainsKey(item.PlanUuid) || excludedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);

                        ReportProgress(uploadDataType);
                    }
                    else if (blockedUuids.ContainsKey(item.PlanUuid) || blockedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);

                        ReportProgress(uploadDataType);
                    }
                    else if (deletedUuids.ContainsKey(item.PlanUuid) || deletedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref processedCount);

                        ReportSuccessProgress(uploadDataType);
                    }
                    else
                    {
                        //分割任务
                        UUIDS.Add(item.Uuid);
                        // Collections mark the group entry, not the guide entry, as having
                        // modified children.
                        mTreeModify.SetChildModify(EDataType.Group, item.GroupUuid);
                    }
                }

                if (UUIDS.Count == 0)
                {
                    return;
                }

                // In this path the upload runs inside each batch, and the batch does not check for
                // cancel again before calling the service.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(UUIDS, EditorConfig.TaskCount), new Action<List<long>>((data) =>
                {
                    if (MyConfig.IsTestMode && (MyConfig.TestModeType == ETestModeType.Error || MyConfig.TestModeType == ETestModeType.ErrorStatistic))
                    {
                        return;
                    }

                    #region 添加 作业 图片数据 通过引导 图集
                    List<MLists> lists = BLists.GetListUnion(taskCommand.Key, data);
                    UploadDataResult result = uploadService.AddFengwuLists(lists);
                    if (result.SuccessItems != null && result.SuccessItems.Count > 0)
                    {
                        UploadSaveItem sucesscItem = new UploadSaveItem();
                        sucesscItem.UploadDataType = uploadDataType;
                        sucesscItem.TagType = tagType;
                        sucesscItem.Items = result.SuccessItems;
                        EnqueueSaveItem(sucesscItem);
                    }
                    //失败数据统计
                    if (result.ErrorItems != null && result.ErrorItems.Count > 0)
                    {
                        foreach (UploadWorkErrorItem item in result.ErrorItems)
                        {
                            MyTools.CountIncrement(ref processedCount);

                            ReportErrorProgress(uploadDataType, item);
                        }
                    }
                    #endregion
                }));

            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
        }
        #endregion
        #endregion
    }
}
