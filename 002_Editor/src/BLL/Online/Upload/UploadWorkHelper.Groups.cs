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
using System.Collections.Generic;
using System.Data.Common;
using System.Threading.Tasks;

namespace Editor.BLL.Online.Upload
{
    /// <summary>
    /// 上传工作助手类
    /// </summary>
    public partial class UploadWorkHelper
    {
        #region 上传分组数据

        /// <summary>
        /// 分批执行上传数据
        /// </summary>
        /// <param name="conn">连接</param>
        /// <param name="items">UUID列表</param>
        private void ProcessBatchesWithConnection(DbConnection conn, List<long> items)
        {
            BatchContext context = new BatchContext();
            context.aConn = conn;
            context.Helper = this;

            try
            {
                //是否上级已经中断执行
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    // Cancellation or completion from the caller stops the work before any batch
                    // starts.
                    return;
                }

                //任务完成后（每个线程都完成了），首先是执行完成标识，继而任务的状态
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(items, EditorConfig.TaskCount), batch => context.StartKeywordStatusLoad(batch));
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("UploadGroupCreateModifyWork", ex);
            }
        }

        /// <summary>
        /// 执行分组数据上传任务
        /// </summary>
        private void RunDataTypeTasks()
        {
            try
            {
                //是否已经中断执行
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }

                var mUploadDataType = EUploadDataType.Group;

                // The group type is missing from the check result, so there is nothing to upload.
                // The per-tag methods index Result[Group] directly and depend on this check to
                // avoid a missing-key exception.
                if (!this.checkResult.Result.ContainsKey(mUploadDataType))
                {
                    return;
                }

                // Deletions run to completion before creates and edits start. That way
                // deletedUuids is filled before the filters in the other passes read it.
                ProcessDeletedGroups();

                // The two work items run in parallel with each other. They may only share state
                // through the keyed collections used here (successIds, excludedUuids,
                // blockedUuids, deletedUuids) and the counter updated with CountIncrement.
                Parallel.Invoke(() => StartUploadWork(),
                                   () => LIwqhRpvto());
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 上传分组创建数据
        /// </summary>
        private void ProcessModifiedGroups()
        {
            GroupTask task = new GroupTask();
            task.Helper = this;

            try
            {
                //是否已经中断执行
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }

                task._UploadDataType = EUploadDataType.Group;

                ETagType UploadTagType = ETagType.Add;

                if (this.checkResult.Result[task._UploadDataType] == null ||
                    !this.checkResult.Result[task._UploadDataType].ContainsKey(UploadTagType) ||
                    this.checkResult.Result[task._UploadDataType][UploadTagType].Count == 0)
                {
                    return;
                }

                List<UploadCheckItem> uploadItems = this.checkResult.Result[task._UploadDataType][UploadTagType];
                List<long> items = new List<long>();
                foreach (UploadCheckItem item in uploadItems)
                {
                    // Skip rules, checked in order: the parent failed (excluded), the parent is
                    // blocked, or the parent was deleted. Each skipped item still advances the
                    // counter once, so progress can reach the total. Only items under a deleted
                    // parent are reported as success.
                    if (this.excludedUuids.ContainsKey(item.PlanUuid) ||
                        this.excludedUuids.ContainsKey(item.GroupUuid))
                    {
                        // Skipped items are counted as processed, not failed. Without this the
                        // progress total would never be reached.
                        MyTools.CountIncrement(ref this.processedCount);

                        ReportProgress(task._UploadDataType);
                    }
                    else if (this.blockedUuids.ContainsKey(item.PlanUuid) ||
                             this.blockedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref this.processedCount);

                        ReportProgress(task._UploadDataType);
                    }
                    else if (this.deletedUuids.ContainsKey(item.PlanUuid) ||
                             this.deletedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref this.processedCount);

                        ReportSuccessProgress(task._UploadDataType);
                    }
                    else
                    {
                        items.Add(item.Uuid);
                        // The group is marked modified in the tree before it is queued. Items that
                        // are filtered out above are never marked.
                        mTreeModify.SetGroupModify(item.Uuid, item.PlanUuid);
                    }
                }

                // Every item was filtered out and already counted, so no batch work starts.
                if (items.Count == 0)
                {
                    return;
                }

                //任务完成后（每个线程都完成了），首先是执行完成标识，继而任务的状态
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(items, EditorConfig.TaskCount), batch => task.StartGroupLoad(batch));
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 上传单个分组创建数据
        /// </summary>
        /// <param name="c">上传分组 DATA： MGroup</param>
        private void UploadSingleGroupTag1(object c)
        {
            try
            {
                //是否已经中断执行
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }

                EUploadDataType uploadDataType = EUploadDataType.Group;

                ETagType UploadTagType = ETagType.Add;

                MGroup modifyItem = c as MGroup;
                // The service result may hold both successes and errors, and each list is handled
                // on its own. A null list is treated as empty.
                UploadDataResult result = uploadService.UploadGroupAdd(modifyItem);

                if (result.SuccessItems != null && result.SuccessItems.Count > 0)
                {
                    //加载上传成功项ID属性,以便添加当前数据类型下级数据
                    foreach (var item in result.SuccessItems)
                    {
                        // The server-assigned ID is stored under the local UUID so that later
                        // passes for child data can reference the parent by its new ID. This must
                        // happen before any child upload reads successIds.
                        successIds[item.UUID] = item.ID;
                    }

                    UploadSaveItem saveItem = new UploadSaveItem();
                    saveItem.UploadDataType = uploadDataType;
                    saveItem.TagType = UploadTagType;
                    saveItem.Items = result.SuccessItems;

                    //添加记录
                    EnqueueSaveItem(saveItem);
                }

                if (result.ErrorItems != null && result.ErrorItems.Count > 0)
                {
                    foreach (var item in result.ErrorItems)
                    {
                        // A failed create puts the UUID into excludedUuids. Every later pass then
                        // skips items whose PlanUuid or GroupUuid matches it, rather than sending
                        // children of a group the server never created.
                        this.excludedUuids[item.Uuid] = item.Uuid;
                        MyTools.CountIncrement(ref this.processedCount);

                        ReportErrorProgress(uploadDataType, item);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 上传分组创建数据
        /// </summary>
        private void ProcessModifiedGroupsSecond()
        {
            DeletedCheckContext context = new DeletedCheckContext();
            context.Helper = this;

            try
            {
                //是否已经中断执行
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }

                context._UploadDataType = EUploadDataType.Group;

                ETagType UploadTagType = ETagType.Add;

                if (this.checkResult.Result[context._UploadDataType] == null ||
                    !this.checkResult.Result[context._UploadDataType].ContainsKey(UploadTagType) ||
                    this.checkResult.Result[context._UploadDataType][UploadTagType].Count == 0)
                {
                    return;
                }

                List<UploadCheckItem> uploadItems = this.checkResult.Result[context._UploadDataType][UploadTagType];
                List<long> items = new List<long>();
                foreach (UploadCheckItem item in uploadItems)
                {
                    if (this.excludedUuids.ContainsKey(item.PlanUuid) ||
                        this.excludedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref this.processedCount);

                        ReportProgress(context._UploadDataType);
                    }
                    else if (this.blockedUuids.ContainsKey(item.PlanUuid) ||
                             this.blockedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref this.processedCount);

                        ReportProgress(context._UploadDataType);
                    }
                    else if (this.deletedUuids.ContainsKey(item.PlanUuid) ||
                             this.deletedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref this.processedCount);

                        ReportSuccessProgress(context._UploadDataType);
                    }
                    else
                    {
                        items.Add(item.Uuid);
                        mTreeModify.SetGroupModify(item.Uuid, item.PlanUuid);
                    }
                }

                if (items.Count == 0)
                {
                    return;
                }

                //任务完成后（每个线程都完成了），首先是执行完成标识，继而任务的状态
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(items, EditorConfig.TaskCount), batch => context.QueueGroupAddBatch(batch));
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 批量上传分组创建数据
        /// </summary>
        /// <param name="c">上传分组列表 DATA： List&lt;MGroup&gt;</param>
        private void UploadGroupListTag1(object c)
        {
            try
            {
                //是否已经中断执行
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }

                EUploadDataType uploadDataType = EUploadDataType.Group;

                ETagType UploadTagType = ETagType.Add;

                List<MGroup> diffItems = c as List<MGroup>;

                //调取网络服务接口
                UploadDataResult result = uploadService.AddGroups(diffItems);
                if (result.SuccessItems != null && result.SuccessItems.Count > 0)
                {
                    //加载上传成功项ID属性,以便添加当前数据类型下级数据
                    foreach (var item in result.SuccessItems)
                    {
                        successIds[item.UUID] = item.ID;
                    }

                    UploadSaveItem saveItem = new UploadSaveItem();
                    saveItem.UploadDataType = uploadDataType;
                    saveItem.TagType = UploadTagType;
                    saveItem.Items = result.SuccessItems;

                    //添加记录
                    EnqueueSaveItem(saveItem);
                }

                if (result.ErrorItems != null && result.ErrorItems.Count > 0)
                {
                    foreach (var errItem in result.ErrorItems)
                    {
                        // Same rule as the single upload: a failed batch create excludes each
                        // UUID, so its children are skipped instead of uploaded against a missing
                        // parent.
                        this.excludedUuids[errItem.Uuid] = errItem.Uuid;
                        MyTools.CountIncrement(ref this.processedCount);

                        ReportErrorProgress(uploadDataType, errItem);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 上传分组修改数据
        /// </summary>
        private void ProcessTag2Groups()
        {
            try
            {
                //是否已经中断执行
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }

                EUploadDataType _UploadDataType = EUploadDataType.Group;

                ETagType UploadTagType = ETagType.Update;

                if (this.checkResult.Result[_UploadDataType] == null ||
                    !this.checkResult.Result[_UploadDataType].ContainsKey(UploadTagType) ||
                    this.checkResult.Result[_UploadDataType][UploadTagType].Count == 0)
                {
                    return;
                }

                List<UploadCheckItem> uploadItems = this.checkResult.Result[_UploadDataType][UploadTagType];
                List<long> items = new List<long>();
                foreach (UploadCheckItem item in uploadItems)
                {
                    if (this.excludedUuids.ContainsKey(item.PlanUuid) ||
                        this.excludedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref this.processedCount);

                        ReportProgress(_UploadDataType);
                    }
                    else if (this.blockedUuids.ContainsKey(item.PlanUuid) ||
                             this.blockedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref this.processedCount);

                        ReportProgress(_UploadDataType);
                    }
                    else if (this.deletedUuids.ContainsKey(item.PlanUuid) ||
                             this.deletedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref this.processedCount);

                        ReportSuccessProgress(_UploadDataType);
                    }
                    else
                    {
                        items.Add(item.Uuid);
                        mTreeModify.SetGroupModify(item.Uuid, item.PlanUuid);
                    }
                }

                if (items.Count == 0)
                {
                    return;
                }

                //任务完成后（每个线程都完成了），首先是执行完成标识，继而任务的状态
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(items, EditorConfig.TaskCount), batch => QueueGroupUpdateBatch(batch));
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 批量上传分组修改数据
        /// </summary>
        /// <param name="c">上传分组列表 DATA： List&lt;MGroup&gt;</param>
        private void UploadGroupListTag2(object c)
        {
            try
            {
                //是否已经中断执行
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }

                EUploadDataType uploadDataType = EUploadDataType.Group;

                ETagType UploadTagType = ETagType.Update;

                List<MGroup> diffItems = c as List<MGroup>;

                //调取网络服务接口
                UploadDataResult result = uploadService.UpdateGroups(diffItems);
                if (result.SuccessItems != null && result.SuccessItems.Count > 0)
                {
                    UploadSaveItem saveItem = new UploadSaveItem();
                    saveItem.UploadDataType = uploadDataType;
                    saveItem.TagType = UploadTagType;
                    saveItem.Items = result.SuccessItems;

                    //添加记录
                    EnqueueSaveItem(saveItem);
                }

                if (result.ErrorItems != null && result.ErrorItems.Count > 0)
                {
                    foreach (var item in result.ErrorItems)
                    {
                        // Error code 40101 on an edit only blocks this group; its later create and
                        // edit items are skipped through blockedUuids. The error is still counted
                        // and reported below.
                        if (item.Code == 40101)
                        {
                            // Only code 40101 blocks the UUID. Any other error is counted and
                            // reported, but leaves the UUID open to later passes.
                            this.blockedUuids[item.Uuid] = item.Uuid;
                        }

                        MyTools.CountIncrement(ref this.processedCount);

                        ReportErrorProgress(uploadDataType, item);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 上传分组删除数据
        /// </summary>
        private void ProcessDeletedGroups()
        {
            try
            {
                //是否已经中断执行
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }

                //设置核查数据类型
                var mUploadDataType = EUploadDataType.Group;

                ETagType UploadTagType = ETagType.Delete;

                if (this.checkResult.Result[mUploadDataType] == null ||
                    !this.checkResult.Result[mUploadDataType].ContainsKey(UploadTagType) ||
                    this.checkResult.Result[mUploadDataType][UploadTagType].Count == 0)
                {
                    return;
                }

                List<UploadCheckItem> uploadItems = this.checkResult.Result[mUploadDataType][UploadTagType];
                List<long> items = new List<long>();
                foreach (UploadCheckItem item in uploadItems)
                {
                    // The delete pass checks only excludedUuids and deletedUuids. Blocked parents
                    // do not stop a delete.
                    if (this.excludedUuids.ContainsKey(item.PlanUuid) ||
                        this.excludedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref this.processedCount);

                        ReportProgress(mUploadDataType);
                    }
                    else if (this.deletedUuids.ContainsKey(item.PlanUuid) ||
                             this.deletedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref this.processedCount);

                        ReportSuccessProgress(mUploadDataType);
                    }
                    else
                    {
                        items.Add(item.Uuid);

                        //本数据对应设置删除状态
                        this.mTreeModify.SetGroupDelete(item.Uuid, item.PlanUuid);
                        //附属数据对应设置修改状态
                        // Another product's data kinds (Attach, Graphics, Symbol, TIN, Line, FontKind, Point, FontLayer, Portray) that no part holds; kept under #if.
#if UPLOADWORKHELPER_GRAPHICS
                        this.mTreeModify.SetChildModify(EDataType.Attach, item.Uuid);
                        this.mTreeModify.SetChildModify(EDataType.Graphics, item.Uuid);
                        this.mTreeModify.SetChildModify(EDataType.Symbol, item.Uuid);
                        this.mTreeModify.SetChildModify(EDataType.TIN, item.Uuid);
                        this.mTreeModify.SetChildModify(EDataType.Line, item.Uuid);
                        this.mTreeModify.SetChildModify(EDataType.FontKind, item.Uuid);
                        this.mTreeModify.SetChildModify(EDataType.Point, item.Uuid);
                        this.mTreeModify.SetChildModify(EDataType.FontLayer, item.Uuid);
                        this.mTreeModify.SetChildModify(EDataType.Portray, item.Uuid);
#endif
                    }
                }

                if (items.Count == 0)
                {
                    return;
                }

                //任务完成后（每个线程都完成了），首先是执行完成标识，继而任务的状态
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(items, EditorConfig.TaskCount), batch => UploadDeletedGroups(batch));
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 上传单个分组删除数据
        /// </summary>
        /// <param name="c">上传分组 DATA： MGroup</param>
        private void UploadDeletedGroup(object c)
        {
            try
            {
                //是否已经中断执行
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }

                EUploadDataType mUploadDataType = EUploadDataType.Group;

                ETagType UploadTagType = ETagType.Delete;

                MGroup modifyItem = c as MGroup;

                // A removal that succeeds or meets 40101 leads to a local save. Every other error
                // is reported, and that group stays as it was locally.
                UploadDataResult result = uploadService.UploadGroupDelete(modifyItem);

                if (result.SuccessItems != null && result.SuccessItems.Count > 0)
                {
                    foreach (var item in result.SuccessItems)
                    {
                        // Deleted UUIDs are recorded here before the save is queued. Create and
                        // edit passes run after this, check deletedUuids, and report items under a
                        // removed plan or group as successes instead of uploading them.
                        deletedUuids[item.UUID] = item.ID;
                    }

                    UploadSaveItem saveItem = new UploadSaveItem();
                    saveItem.UploadDataType = mUploadDataType;
                    saveItem.TagType = UploadTagType;
                    saveItem.Items = result.SuccessItems;

                    //添加记录
                    EnqueueSaveItem(saveItem);
                }

                if (result.ErrorItems != null && result.ErrorItems.Count > 0)
                {
                    UploadSaveItem notExistItem = new UploadSaveItem();
                    notExistItem.UploadDataType = mUploadDataType;
                    notExistItem.TagType = UploadTagType;
                    notExistItem.Items = new List<UploadWorkSuccessItem>();

                    foreach (var item in result.ErrorItems)
                    {
                        // On a delete, code 40101 is not counted as a failure. The group is queued
                        // for the same local save as a real success, so its local row is still
                        // finalised.
                        if (item.Code == 40101)
                        {
                            //服务端已不存在，按删除成功处理
                            notExistItem.Items.Add(new UploadWorkSuccessItem() { UUID = item.Uuid });
                        }
                        else
                        {
                            // Only errors other than 40101 count as failures and advance the
                            // progress counter here.
                            MyTools.CountIncrement(ref this.processedCount);

                            ReportErrorProgress(mUploadDataType, item);
                        }
                    }

                    // The not-found list is queued only when it has entries, so no save runs for
                    // an empty item list.
                    if (notExistItem.Items.Count > 0)
                    {
                        //添加记录
                        EnqueueSaveItem(notExistItem);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 上传分组修改数据
        /// </summary>
        private void ProcessTag2Modifications()
        {
            try
            {
                //是否已经中断执行
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }

                EUploadDataType _UploadDataType = EUploadDataType.Group;

                ETagType UploadTagType = ETagType.Update;

                if (this.checkResult.Result[_UploadDataType] == null ||
                    !this.checkResult.Result[_UploadDataType].ContainsKey(UploadTagType) ||
                    this.checkResult.Result[_UploadDataType][UploadTagType].Count == 0)
                {
                    return;
                }

                List<UploadCheckItem> uploadItems = this.checkResult.Result[_UploadDataType][UploadTagType];
                List<long> items = new List<long>();
                foreach (UploadCheckItem item in uploadItems)
                {
                    if (this.excludedUuids.ContainsKey(item.PlanUuid) ||
                        this.excludedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref this.processedCount);

                        ReportProgress(_UploadDataType);
                    }
                    else if (this.blockedUuids.ContainsKey(item.PlanUuid) ||
                             this.blockedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref this.processedCount);

                        ReportProgress(_UploadDataType);
                    }
                    else if (this.deletedUuids.ContainsKey(item.PlanUuid) ||
                             this.deletedUuids.ContainsKey(item.GroupUuid))
                    {
                        MyTools.CountIncrement(ref this.processedCount);

                        ReportSuccessProgress(_UploadDataType);
                    }
                    else
                    {
                        items.Add(item.Uuid);
                        mTreeModify.SetGroupModify(item.Uuid, item.PlanUuid);
                    }
                }

                if (items.Count == 0)
                {
                    return;
                }

                //任务完成后（每个线程都完成了），首先是执行完成标识，继而任务的状态
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(items, EditorConfig.TaskCount), batch => QueueSingleGroupUpdates(batch));
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 上传单个分组修改数据
        /// </summary>
        /// <param name="c">上传分组 DATA： MGroup</param>
        private void UploadSingleGroupTag2(object c)
        {
            try
            {
                //是否已经中断执行
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }

                EUploadDataType uploadDataType = EUploadDataType.Group;

                ETagType UploadTagType = ETagType.Update;

                MGroup modifyItem = c as MGroup;

                UploadDataResult result = uploadService.UpdateGroup(modifyItem);

                if (result.SuccessItems != null && result.SuccessItems.Count > 0)
                {
                    UploadSaveItem saveItem = new UploadSaveItem();
                    saveItem.UploadDataType = uploadDataType;
                    saveItem.TagType = UploadTagType;
                    saveItem.Items = result.SuccessItems;

                    //添加记录
                    EnqueueSaveItem(saveItem);
                }

                if (result.ErrorItems != null && result.ErrorItems.Count > 0)
                {
                    foreach (var item in result.ErrorItems)
                    {
                        if (item.Code == 40101)
                        {
                            // Same 40101 rule as the batch edit: the group is blocked for later
                            // passes and the error is still counted and reported.
                            this.blockedUuids[item.Uuid] = item.Uuid;
                        }

                        MyTools.CountIncrement(ref this.processedCount);

                        ReportErrorProgress(uploadDataType, item);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        #endregion

        #region 分组上传修改，添加修改数据存储方法

        /// <summary>
        /// 上传批量添加存储项数据
        /// </summary>
        /// <param name="c">连接</param>
        /// <param name="d">修改记录</param>
        /// <returns></returns>   
        private bool SaveByTagType4(DbConnection c, UploadSaveItem d)
        {
            try
            {
                //是否已经中断执行
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return false;
                }

                // Tag types map to save actions: Create inserts rows with their new IDs, Edit
                // updates, and Modify removes deleted groups. Any other tag is not saved and
                // returns false.
                switch (d.TagType)
                {
                    case ETagType.Add: return SaveAddItems(c, d);
                    case ETagType.Update: return UpdateSuccessItems(c, d);
                    case ETagType.Delete: return DeleteSuccessGroups(c, d);
                    default: return false;
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);

                return false;
            }
        }

        /// <summary>
        /// 上传批量添加存储项数据
        /// </summary>
        /// <param name="c">连接</param>
        /// <param name="d">修改记录</param>
        /// <returns></returns>   
        private bool SaveAddItems(DbConnection c, UploadSaveItem d)
        {
            try
            {
                //是否已经中断执行
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return false;
                }

                //数据类型
                EUploadDataType _UploadDataType = EUploadDataType.Group;

                DbCommand query = null;

                // Prepared commands are cached per data type and reused across save calls. They
                // are built once against the connection c passed in on the first call, so later
                // calls must use the same connection.
                if (addCommands.ContainsKey(_UploadDataType))
                {
                    query = addCommands[_UploadDataType];
                }
                else
                {
                    // The zeros are placeholder parameter values. The real UUID, PLANID and ID are
                    // set for each item in the loop below.
                    query = DalFactory.EditorDB.Group.GetUploadAddCommand(c, 0, 0, 0);

                    addCommands[_UploadDataType] = query;
                }

                DbCommand queryGroupUpdate = null;

                if (updateChildCommands.ContainsKey(_UploadDataType))
                {
                    queryGroupUpdate = updateChildCommands[_UploadDataType];
                }
                else
                {
                    queryGroupUpdate = DalFactory.EditorDB.Group.GetUploadUpdateChildIDCommand(c, 0, 0);

                    updateChildCommands[_UploadDataType] = queryGroupUpdate;
                }

                // For each item, the group row is inserted with its server ID first. Then the
                // child rows that reference the group's UUID are updated with that ID.
                foreach (var item in d.Items)
                {
                    //数据分组修改列表
                    DalFactory.EditorDB.Group.SetParameter(query, "UUID", item.UUID);
                    DalFactory.EditorDB.Group.SetParameter(query, "PLANID", item.PlanID);
                    DalFactory.EditorDB.Group.SetParameter(query, "ID", item.ID);
                    DalFactory.EditorDB.Group.ExecuteNonQuery(query);

                    DalFactory.EditorDB.Group.SetParameter(queryGroupUpdate, "UUID", item.UUID);
                    DalFactory.EditorDB.Group.SetParameter(queryGroupUpdate, "ID", item.ID);
                    DalFactory.EditorDB.Group.ExecuteNonQuery(queryGroupUpdate);
                }

                // A false return means the work was cancelled or an exception was logged. True
                // means every item ran without throwing.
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
