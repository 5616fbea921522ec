using System;
using System.Threading.Tasks;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.CompilerServices;
using App.Logging;
using Editor.DalInterface.Basic;
using Pro.Common;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Upload;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.EditorDB.TableColumn;

namespace Editor.BLL.Online.Upload
{
    /// <summary>
    /// 上传助手
    /// </summary>
    public partial class UploadWorkHelper
    {
        #region Upload

        /// <summary>
        /// 处理上传成功的分组数据
        /// </summary>
        /// <param name="uploadConn">上传数据库连接</param>
        /// <param name="uploadSaveItem">上传成功项</param>
        /// <returns>是否处理成功,True:成功,False:失败</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool DeleteSuccessGroups(DbConnection uploadConn, UploadSaveItem uploadSaveItem)
        {
            try
            {
                // Every step checks cancellation or completion first and then returns false, so a
                // stopped task never writes further local changes.
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return false;

                // Delete commands are cached per upload data type in deleteCommands and reused
                // across calls. Only the UUID parameter is reset per item, so the command stays
                // bound to the uploadConn it was first created with.
                EUploadDataType uploadDataType = EUploadDataType.Group;
                DbCommand delCmd = null;
                if (deleteCommands.ContainsKey(uploadDataType))
                    delCmd = deleteCommands[uploadDataType];
                else
                {
                    // The command is created only on the first call for this data type. A later
                    // call with a different connection still gets the cached command.
                    delCmd = DalFactory.EditorDB.Group.GetDeleteCommand(uploadConn, 0);
                    deleteCommands[uploadDataType] = delCmd;
                }
                // Items are deleted one at a time by UUID with the same prepared command. For n
                // items this runs n statements, each by UUID only.
                foreach (var item in uploadSaveItem.Items)
                {
                    DalFactory.EditorDB.Group.SetParameter(delCmd, "UUID", item.UUID);
                    DalFactory.EditorDB.Group.ExecuteNonQuery(delCmd);
                }

                if (uploadSaveItem.Items != null && uploadSaveItem.Items.Count > 0)
                {
                    // Related records are re-linked by group ID, not UUID. For example, items with
                    // IDs 5, 9 and 12 give groupIDs [5, 9, 12].
                    var groupIDs = uploadSaveItem.Items.Select(c => c.ID).ToList();

                    // All eleven re-link passes run concurrently and each splits groupIDs into
                    // further parallel chunks; every write locks the single uploadConn, so one
                    // runs on it at a time. Each pass swallows and logs its own exception, so one
                    // failed table does not stop the others and does not change the true returned
                    // below.
#if UPLOADWORKHELPER_MARKS
                    Parallel.Invoke(
                        () => { DeleteChunksByItem(uploadConn, groupIDs); },
                        () => { ProcessChunkedTagUpdates(uploadConn, groupIDs); },
                        () => { ProcessChunkedCheckItems(uploadConn, groupIDs); },
                        () => { ModifyEmotionCbGroupID(uploadConn, groupIDs); },
                        () => { ProcessChunkedErrors(uploadConn, groupIDs); },
                        () => { ProcessChunkedCompletions(uploadConn, groupIDs); },
                        () => { ProcessChunkedSaves(uploadConn, groupIDs); },
                        () => { ProcessChunkedMarks(uploadConn, groupIDs); },
                        () => { ProcessChunkedResets(uploadConn, groupIDs); },
                        () => { ProcessChunkedLinks(uploadConn, groupIDs); },
                        () => { ProcessChunkedStatuses(uploadConn, groupIDs); }
                        );
#endif
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception is logged and turned into false, so the caller sees failure
                // instead of an exception.
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 处理正常修改的分组数据
        /// </summary>
        /// <param name="uploadConn">上传数据库连接</param>
        /// <param name="uploadSaveItem">上传成功项</param>
        /// <returns>是否处理成功,True:成功,False:失败</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool UpdateSuccessItems(DbConnection uploadConn, UploadSaveItem uploadSaveItem)
        {
            try
            {
                // The same stop check as the delete path. A cancelled task returns false before
                // any update command is built.
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return false;

                EUploadDataType uploadDataType = EUploadDataType.Group;
                DbCommand uploadCmd = null;
                if (updateCommands.ContainsKey(uploadDataType))
                    uploadCmd = updateCommands[uploadDataType];
                else
                {
                    // The update command follows the same per-type cache as the delete path but
                    // lives in updateCommands, so delete and update commands for the same type
                    // never overwrite each other.
                    uploadCmd = DalFactory.EditorDB.Group.GetUploadUpdateCommand(uploadConn, 0);
                    updateCommands[uploadDataType] = uploadCmd;
                }

                foreach (var item in uploadSaveItem.Items)
                {
                    DalFactory.EditorDB.Group.SetParameter(uploadCmd, "UUID", item.UUID);
                    DalFactory.EditorDB.Group.ExecuteNonQuery(uploadCmd);
                }

                if (uploadSaveItem.Items != null && uploadSaveItem.Items.Count > 0)
                {
                    var groupIDs = uploadSaveItem.Items.Select(c => c.ID).ToList();
                    // A modified group only re-links MarkNew records. The other related tables
                    // touched by DeleteSuccessGroups are left as they are on this path.
                    // Written for another product's tables (MarkNew, MarkGroup, Material, ChangeImage, EmotionCb, Vegetation*: group re-links) that no part holds; kept under #if.
#if UPLOADWORKHELPER_MARKS
                    UpdateChunksByGroup(uploadConn, groupIDs);
#endif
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
        /// 修改标注的分组ID - 正常的修改
        /// </summary>
        /// <param name="uploadConn">上传数据库连接</param>
        /// <param name="groupIDs">分组的IDs</param>
        // Written for another product's tables (MarkNew, MarkGroup, Material, ChangeImage, EmotionCb, Vegetation*: group re-links) that no part holds; kept under #if.
#if UPLOADWORKHELPER_MARKS
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateChunksByGroup(DbConnection uploadConn, List<long> groupIDs)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return;

                // SplitCollectionsByPer cuts groupIDs into pieces sized by EditorConfig.TaskCount,
                // and each piece is passed as one batch to the DAL call. An exception from any
                // batch is logged under the "ModifyMarkGroupID" tag and the remaining batches are
                // not awaited further.
                System.Threading.Tasks.Parallel.ForEach(
                    TaskSplitHelper<long>.SplitCollectionsByPer(groupIDs, EditorConfig.TaskCount), (item) =>
                    {
                        lock (uploadConn) DalFactory.EditorDB.MarkNew.ModifyMarkNewGroupID(uploadConn, item);
                    });
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("ModifyMarkGroupID", ex);
            }
        }
#endif

        /// <summary>
        /// 标注组ID
        /// </summary>
        /// <param name="uploadConn">上传数据库连接</param>
        /// <param name="groupIDs">分组的IDs</param>
        // Written for another product's tables (MarkNew, MarkGroup, Material, ChangeImage, EmotionCb, Vegetation*: group re-links) that no part holds; kept under #if.
#if UPLOADWORKHELPER_MARKS
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteChunksByItem(DbConnection uploadConn, List<long> groupIDs)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return;

                System.Threading.Tasks.Parallel.ForEach(
                    TaskSplitHelper<long>.SplitCollectionsByPer(groupIDs, EditorConfig.TaskCount), (item) =>
                    {
                        lock (uploadConn) DalFactory.EditorDB.MarkGroup.ModifyMarkGroupID(uploadConn, item);
                    });
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
#endif

        /// <summary>
        /// 修改被标注物的分组ID
        /// </summary>
        /// <param name="uploadConn">上传数据库连接</param>
        /// <param name="groupIDs">分组的IDs</param>
        // Written for another product's tables (MarkNew, MarkGroup, Material, ChangeImage, EmotionCb, Vegetation*: group re-links) that no part holds; kept under #if.
#if UPLOADWORKHELPER_MARKS
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessChunkedTagUpdates(DbConnection uploadConn, List<long> groupIDs)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return;

                System.Threading.Tasks.Parallel.ForEach(
                    TaskSplitHelper<long>.SplitCollectionsByPer(groupIDs, EditorConfig.TaskCount), (item) =>
                    {
                        lock (uploadConn) DalFactory.EditorDB.Material.ModifyMaterialGroupID(uploadConn, item);
                    });
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
#endif

        /// <summary>
        /// 修改变化图斑的分组ID
        /// </summary>
        /// <param name="uploadConn">上传数据库连接</param>
        /// <param name="groupIDs">分组的IDs</param>
        // Written for another product's tables (MarkNew, MarkGroup, Material, ChangeImage, EmotionCb, Vegetation*: group re-links) that no part holds; kept under #if.
#if UPLOADWORKHELPER_MARKS
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessChunkedCheckItems(DbConnection uploadConn, List<long> groupIDs)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return;

                System.Threading.Tasks.Parallel.ForEach(
                    TaskSplitHelper<long>.SplitCollectionsByPer(groupIDs, EditorConfig.TaskCount), (item) =>
                 {
                     lock (uploadConn) DalFactory.EditorDB.ChangeImage.ModifyChangeImageGroupID(uploadConn, item);
                 });
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
#endif
        /// <summary>
        /// 修改情感倾向分析的分组ID
        /// </summary>
        /// <param name="uploadConn">上传数据库连接</param>
        /// <param name="groupIDs">分组的IDs</param>
        // Written for another product's tables (MarkNew, MarkGroup, Material, ChangeImage, EmotionCb, Vegetation*: group re-links) that no part holds; kept under #if.
#if UPLOADWORKHELPER_MARKS
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ModifyEmotionCbGroupID(DbConnection uploadConn, List<long> groupIDs)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return;

                System.Threading.Tasks.Parallel.ForEach(
                    TaskSplitHelper<long>.SplitCollectionsByPer(groupIDs, EditorConfig.TaskCount), (item) =>
                    {
                        lock (uploadConn) DalFactory.EditorDB.EmotionCb.ModifyEmotionCbGroupID(uploadConn, item);
                    });
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
#endif
        /// <summary>
        /// 修改气温的分组ID
        /// </summary>
        /// <param name="uploadConn">上传数据库连接</param>
        /// <param name="groupIDs">分组的IDs</param>
        // Written for another product's tables (MarkNew, MarkGroup, Material, ChangeImage, EmotionCb, Vegetation*: group re-links) that no part holds; kept under #if.
#if UPLOADWORKHELPER_MARKS
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessChunkedErrors(DbConnection uploadConn, List<long> groupIDs)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return;

                System.Threading.Tasks.Parallel.ForEach(
                    TaskSplitHelper<long>.SplitCollectionsByPer(groupIDs, EditorConfig.TaskCount), (item) =>
                    {
                        // This call goes through a method named GetModifyAllTemperatureGroupIDCmd,
                        // and the returned command is executed.
                        lock (uploadConn) DalFactory.EditorDB.VegetationAllTemperature.GetModifyAllTemperatureGroupIDCmd(uploadConn, item).ExecuteNonQuery();
                    });
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
#endif

        /// <summary>
        /// 修改鸟类处理意见分组ID
        /// </summary>
        /// <param name="uploadConn">上传数据库连接</param>
        /// <param name="groupIDs">分组的IDs</param>
        // Written for another product's tables (MarkNew, MarkGroup, Material, ChangeImage, EmotionCb, Vegetation*: group re-links) that no part holds; kept under #if.
#if UPLOADWORKHELPER_MARKS
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessChunkedCompletions(DbConnection uploadConn, List<long> groupIDs)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return;

                System.Threading.Tasks.Parallel.ForEach(
                    TaskSplitHelper<long>.SplitCollectionsByPer(groupIDs, EditorConfig.TaskCount), (item) =>
                    {
                        lock (uploadConn) DalFactory.EditorDB.VegetationBirdRemark.ModifyBirdRemarkGroupID(uploadConn, item);
                    });
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
#endif
        /// <summary>
        /// 修改无人机类型分组ID
        /// </summary>
        /// <param name="uploadConn">上传数据库连接</param>
        /// <param name="groupIDs">分组的IDs</param>
        // Written for another product's tables (MarkNew, MarkGroup, Material, ChangeImage, EmotionCb, Vegetation*: group re-links) that no part holds; kept under #if.
#if UPLOADWORKHELPER_MARKS
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessChunkedSaves(DbConnection uploadConn, List<long> groupIDs)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return;

                System.Threading.Tasks.Parallel.ForEach(
                    TaskSplitHelper<long>.SplitCollectionsByPer(groupIDs, EditorConfig.TaskCount), (item) =>
                    {
                        lock (uploadConn) DalFactory.EditorDB.VegetationDroneType.ModifyDroneTypeGroupID(uploadConn, item);
                    });
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
#endif
        /// <summary>
        /// 修改故障标注分组ID
        /// </summary>
        /// <param name="uploadConn">上传数据库连接</param>
        /// <param name="groupIDs">分组的IDs</param>
        // Written for another product's tables (MarkNew, MarkGroup, Material, ChangeImage, EmotionCb, Vegetation*: group re-links) that no part holds; kept under #if.
#if UPLOADWORKHELPER_MARKS
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessChunkedMarks(DbConnection uploadConn, List<long> groupIDs)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return;

                System.Threading.Tasks.Parallel.ForEach(
                    TaskSplitHelper<long>.SplitCollectionsByPer(groupIDs, EditorConfig.TaskCount), (item) =>
                    {
                        lock (uploadConn) DalFactory.EditorDB.VegetationFaultMark.ModifyFaultMarkGroupID(uploadConn, item);
                    });
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
#endif
        /// <summary>
        /// 修改审核分组ID
        /// </summary>
        /// <param name="uploadConn">上传数据库连接</param>
        /// <param name="groupIDs">分组的IDs</param>
        // Written for another product's tables (MarkNew, MarkGroup, Material, ChangeImage, EmotionCb, Vegetation*: group re-links) that no part holds; kept under #if.
#if UPLOADWORKHELPER_MARKS
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessChunkedResets(DbConnection uploadConn, List<long> groupIDs)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return;

                System.Threading.Tasks.Parallel.ForEach(
                    TaskSplitHelper<long>.SplitCollectionsByPer(groupIDs, EditorConfig.TaskCount), (item) =>
                    {
                        lock (uploadConn) DalFactory.EditorDB.VegetationRemarkError.ModifyRemarkErrorGroupID(uploadConn, item);
                    });
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
#endif
        /// <summary>
        /// 修改缺陷描述的分组ID
        /// </summary>
        /// <param name="uploadConn">上传数据库连接</param>
        /// <param name="groupIDs">分组的IDs</param>
        // Written for another product's tables (MarkNew, MarkGroup, Material, ChangeImage, EmotionCb, Vegetation*: group re-links) that no part holds; kept under #if.
#if UPLOADWORKHELPER_MARKS
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessChunkedLinks(DbConnection uploadConn, List<long> groupIDs)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return;

                System.Threading.Tasks.Parallel.ForEach(
                    TaskSplitHelper<long>.SplitCollectionsByPer(groupIDs, EditorConfig.TaskCount), (item) =>
                    {
                        lock (uploadConn) DalFactory.EditorDB.VegetationPorDesc.ModifyPorDescGroupID(uploadConn, item);
                    });
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
#endif
        /// <summary>
        /// 修改缺陷损伤的分组ID
        /// </summary>
        /// <param name="uploadConn">上传数据库连接</param>
        /// <param name="groupIDs">分组的IDs</param>
        // Written for another product's tables (MarkNew, MarkGroup, Material, ChangeImage, EmotionCb, Vegetation*: group re-links) that no part holds; kept under #if.
#if UPLOADWORKHELPER_MARKS
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessChunkedStatuses(DbConnection uploadConn, List<long> groupIDs)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return;

                System.Threading.Tasks.Parallel.ForEach(
                    TaskSplitHelper<long>.SplitCollectionsByPer(groupIDs, EditorConfig.TaskCount), (item) =>
                    {
                        lock (uploadConn) DalFactory.EditorDB.VegetationPorDamage.ModifyPorDamageGroupID(uploadConn, item);
                    });
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
#endif

        /// <summary>
        /// 根据标签类型处理上传成功的数据
        /// </summary>
        /// <param name="uploadConn">上传数据库连接</param>
        /// <param name="uploadSaveItem">上传成功项</param>
        /// <returns>是否处理成功,True:成功,False:失败</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool DispatchSaveByTagType(DbConnection uploadConn, UploadSaveItem uploadSaveItem)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return false;

                // The tag type decides the local action: a group save, a status update or a
                // deletion. Any other tag type returns false without touching the database.
                switch (uploadSaveItem.TagType)
                {
                    case ETagType.Add:
                        return SaveItemsWithChildIds(uploadConn, uploadSaveItem);
                    case ETagType.Update:
                        return UpdatePlanStatuses(uploadConn, uploadSaveItem);
                    case ETagType.Delete:
                        return DeleteUploadedItems(uploadConn, uploadSaveItem);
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
        #endregion

        #region Check

        /// <summary>
        /// 检查核对结果中的数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RunCheckedUploadStages()
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return;

                EUploadDataType uploadDataType = EUploadDataType.Plan;
                // The delete check runs first and on its own. Only after it finishes do the add
                // check and the modify check run in parallel, because the modify check also writes
                // into deletedUuids.
                if (checkResult.Result.ContainsKey(uploadDataType))
                {
                    ProcessCheckItemsTagThree();
                    Parallel.Invoke(
                        () => { QueueCheckedItemIds(); },
                        () => { ProcessCheckItemsTagTwo(); });
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 检查新增的数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void QueueCheckedItemIds()
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return;

                EUploadDataType uploadDataType = EUploadDataType.Plan;
                ETagType tagType = ETagType.Add;

                //为空 直接返回
                if (checkResult.Result[uploadDataType] == null || !checkResult.Result[uploadDataType].ContainsKey(tagType) ||
                    checkResult.Result[uploadDataType][tagType].Count == 0)
                    return;

                // Each checked ID is stored under itself in successIds, overwriting any earlier
                // value for the same key, so duplicates collapse into one entry.
                var checkItems = checkResult.Result[uploadDataType][tagType].Select(c => c.Uuid).ToList();
                if (checkItems != null && checkItems.Count > 0)
                {
                    checkItems.ForEach(
                        success =>
                        {
                            successIds[success] = success;
                        });
                }

                System.Threading.Tasks.Parallel.ForEach(
                    TaskSplitHelper<long>.SplitCollectionsByPer(checkItems, EditorConfig.TaskCount), (item) =>
                    {
                        foreach (MPlan plan in BPlan.GetList(new DBHelper(taskCommand.Key).Conn, new List<Domain.SQL.Model.SqlWhere> { DalFactory.EditorDB.Plan.GetWhereContain(Domain.SQL.Enum.ESqlConnectionSign.And, CPlan.UUID, item) }, null, null))
                        {
                            taskQueue.AsynAddTask(ProcessUploadResultsTagOne, plan);
                        }
                    });
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 处理新增数据上传的结果
        /// </summary>
        /// <param name="state"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessUploadResultsTagOne(object state)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return;

                EUploadDataType uploadDataType = EUploadDataType.Plan;
                ETagType tagType = ETagType.Add;

                // state is cast with as, so a non-MPlan state gives null, which is passed on to
                // the upload service unchanged.
                var planData = state as MPlan;
                var groupResp = uploadService.GetGroupWorkData(planData);

                //正常上传的数据
                if (groupResp.SuccessItems != null && groupResp.SuccessItems.Count > 0)
                {
                    foreach (var group in groupResp.SuccessItems)
                    {
                        // successIds maps the server-side UUID to the new ID returned for it. This
                        // differs from QueueCheckedItemIds, which stores each ID under itself.
                        successIds[group.UUID] = group.ID;
                    }

                    UploadSaveItem saveData = new UploadSaveItem();
                    saveData.UploadDataType = uploadDataType;
                    saveData.TagType = tagType;
                    saveData.Items = groupResp.SuccessItems;
                    // The whole SuccessItems list is queued as one save item tagged 表层组, which
                    // DispatchSaveByTagType later routes to SaveItemsWithChildIds.
                    EnqueueSaveItem(saveData);
                }
                //上传失败的数据
                if (groupResp.ErrorItems != null && groupResp.ErrorItems.Count > 0)
                {
                    foreach (var error in groupResp.ErrorItems)
                    {
                        // Failed UUIDs are kept in excludedUuids. Each failure also bumps the
                        // shared counter atomically through CountIncrement, since these handlers
                        // can run on several threads at once.
                        excludedUuids[error.Uuid] = error.Uuid;
                        Pro.Common.MyTools.CountIncrement(ref processedCount);
                        ReportErrorProgress(uploadDataType, error);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 检查删除的数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessCheckItemsTagThree()
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return;

                EUploadDataType uploadDataType = EUploadDataType.Plan;
                ETagType tagType = ETagType.Delete;

                //为空 直接返回
                if (checkResult.Result[uploadDataType] == null || !checkResult.Result[uploadDataType].ContainsKey(tagType) ||
                    checkResult.Result[uploadDataType][tagType].Count == 0)
                    return;

                var checkItems = checkResult.Result[uploadDataType][tagType].Select(c => c.Uuid).ToList();
                if (checkItems != null && checkItems.Count > 0)
                {
                    checkItems.ForEach(
                        success =>
                        {
                            // Checked deletion IDs go into deletedUuids keyed and valued by the
                            // same ID.
                            deletedUuids[success] = success;
                        });
                }

                System.Threading.Tasks.Parallel.ForEach(
                    TaskSplitHelper<long>.SplitCollectionsByPer(checkItems, EditorConfig.TaskCount), (item) =>
                    {
                        foreach (MPlan plan in BPlan.GetList(new DBHelper(taskCommand.Key).Conn, new List<Domain.SQL.Model.SqlWhere> { DalFactory.EditorDB.Plan.GetWhereContain(Domain.SQL.Enum.ESqlConnectionSign.And, CPlan.UUID, item) }, null, null))
                        {
                            taskQueue.AsynAddTask(ProcessPlanUploadResults, plan);
                        }
                    });
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 处理删除数据上传的结果
        /// </summary>
        /// <param name="state"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessPlanUploadResults(object state)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return;

                EUploadDataType uploadDataType = EUploadDataType.Plan;
                ETagType tagType = ETagType.Delete;

                var planData = state as MPlan;
                var groupResp = uploadService.GetGroupNoWorkData(planData);

                //正常上传的数据
                if (groupResp.SuccessItems != null && groupResp.SuccessItems.Count > 0)
                {
                    foreach (var group in groupResp.SuccessItems)
                    {
                        // deletedUuids is keyed by UUID with the returned ID as the value, while
                        // ProcessCheckItemsTagThree writes ID to ID into the same map.
                        deletedUuids[group.UUID] = group.ID;
                    }

                    UploadSaveItem saveData = new UploadSaveItem();
                    saveData.UploadDataType = uploadDataType;
                    saveData.TagType = tagType;
                    saveData.Items = groupResp.SuccessItems;
                    EnqueueSaveItem(saveData);
                }
                //上传失败的数据
                if (groupResp.ErrorItems != null && groupResp.ErrorItems.Count > 0)
                {
                    UploadSaveItem saveData = new UploadSaveItem();
                    saveData.UploadDataType = uploadDataType;
                    saveData.TagType = tagType;
                    // A separate save item is built for errors so that items treated as deleted
                    // can be queued apart from real successes. It is queued only if at least one
                    // such item was found.
                    saveData.Items = new List<UploadWorkSuccessItem>();

                    foreach (var error in groupResp.ErrorItems)
                    {
                        // Error code 30101 is not counted as a failure here: the UUID is queued as
                        // a successful deletion, so the local group is removed just as for a
                        // reported success, and no error progress is reported for it.
                        if (error.Code == 30101L)
                        {
                            // Only the UUID is set on this item. ID keeps its default value, so a
                            // later step that reads item.ID for these entries gets zero.
                            saveData.Items.Add(new UploadWorkSuccessItem() { UUID = error.Uuid });
                        }
                        else
                        {
                            Pro.Common.MyTools.CountIncrement(ref processedCount);
                            ReportErrorProgress(uploadDataType, error);
                        }
                    }

                    if (saveData.Items.Count > 0)
                    {
                        EnqueueSaveItem(saveData);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 检查修改的数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessCheckItemsTagTwo()
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return;

                EUploadDataType uploadDataType = EUploadDataType.Plan;
                ETagType tagType = ETagType.Update;

                //为空 直接返回
                if (checkResult.Result[uploadDataType] == null || !checkResult.Result[uploadDataType].ContainsKey(tagType) ||
                    checkResult.Result[uploadDataType][tagType].Count == 0)
                    return;

                var checkItems = checkResult.Result[uploadDataType][tagType].Select(c => c.Uuid).ToList();

                System.Threading.Tasks.Parallel.ForEach(
                    TaskSplitHelper<long>.SplitCollectionsByPer(checkItems, EditorConfig.TaskCount), (item) =>
                    {
                        foreach (MPlan plan in BPlan.GetList(new DBHelper(taskCommand.Key).Conn, new List<Domain.SQL.Model.SqlWhere> { DalFactory.EditorDB.Plan.GetWhereContain(Domain.SQL.Enum.ESqlConnectionSign.And, CPlan.UUID, item) }, null, null))
                        {
                            taskQueue.AsynAddTask(ProcessDuplicateUploadResults, plan);
                        }
                    });
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 处理修改数据上传的结果
        /// </summary>
        /// <param name="state"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessDuplicateUploadResults(object state)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                    return;

                EUploadDataType uploadDataType = EUploadDataType.Plan;
                ETagType tagType = ETagType.Update;

                var planData = state as MPlan;
                var groupResp = uploadService.GetGroupChangeData(planData);

                //正常上传的数据
                if (groupResp.SuccessItems != null && groupResp.SuccessItems.Count > 0)
                {
                    // Successful modifications do not touch successIds or deletedUuids. They are
                    // only queued for saving under 表层修改, which routes to UpdatePlanStatuses.
                    UploadSaveItem saveData = new UploadSaveItem();
                    saveData.UploadDataType = uploadDataType;
                    saveData.TagType = tagType;
                    saveData.Items = groupResp.SuccessItems;
                    EnqueueSaveItem(saveData);
                }
                //上传失败的数据
                if (groupResp.ErrorItems != null && groupResp.ErrorItems.Count > 0)
                {
                    foreach (var error in groupResp.ErrorItems)
                    {
                        // With the same code 30101 on a modification, the UUID is recorded in
                        // blockedUuids, but unlike the delete path it still falls through to the
                        // error count and progress report below.
                        if (error.Code == 30101L)
                        {
                            blockedUuids[error.Uuid] = error.Uuid;
                        }
                        Pro.Common.MyTools.CountIncrement(ref processedCount);
                        ReportErrorProgress(uploadDataType, error);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        #endregion
    }
}
