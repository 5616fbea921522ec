using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using App.Logging;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Upload;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.EditorDB.TableColumn;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.BLL.Online.Upload
{
    /// <summary>
    /// 上传作业：the state its pieces (UploadWorkHelper.cs, .ListsAndLinks–.IdeaKeywordWorkers) share, declared once as they use it,
    /// the entry that the upload window calls (Upload), the save step that writes the rows the
    /// platform took back into the account's database, and the members the pieces call that no piece
    /// holds (written from their callers).
    /// </summary>
    public partial class UploadWorkHelper
    {
        TaskCommand taskCommand;

        /// <summary>
        /// 上传前检查的结果（要上传的行）
        /// </summary>
        UploadCheckResult checkResult;

        UploadServiceData uploadService;

        /// <summary>
        /// 上传成功的记录（本地保存）
        /// </summary>
        UploadSuccessToIBoxDBHelper successDbHelper;

        /// <summary>
        /// 上传调用的任务队列
        /// </summary>
        UploadTaskQueue taskQueue = new UploadTaskQueue();

        /// <summary>
        /// 树节点修改记录
        /// </summary>
        UploadTreeModify mTreeModify = new UploadTreeModify();

        /// <summary>
        /// 待保存项（null = 结束）
        /// </summary>
        BlockingCollection<UploadSaveItem> saveQueue = new BlockingCollection<UploadSaveItem>();

        /// <summary>
        /// 已处理的条数、已完成的批数、入队的保存项数
        /// </summary>
        int processedCount;
        int completedCount;
        int mSaveWorkedCount;

        /// <summary>
        /// 进度：总条数、最后报告的值
        /// </summary>
        int totalProgress;
        int lastReportedValue;

        /// <summary>
        /// 删除的、排除的、被挡住的计划/单元（键、值都是UUID）：其下的行不上传
        /// </summary>
        ConcurrentDictionary<long, long> deletedUuids = new ConcurrentDictionary<long, long>();
        ConcurrentDictionary<long, long> excludedUuids = new ConcurrentDictionary<long, long>();
        ConcurrentDictionary<long, long> blockedUuids = new ConcurrentDictionary<long, long>();

        /// <summary>
        /// 上传成功的行：UUID -> 平台的ID
        /// </summary>
        ConcurrentDictionary<long, long> successIds = new ConcurrentDictionary<long, long>();

        /// <summary>
        /// 每种上传数据预编译一次的新增、修改、删除、子行修改命令
        /// </summary>
        Dictionary<EUploadDataType, DbCommand> addCommands = new Dictionary<EUploadDataType, DbCommand>();
        Dictionary<EUploadDataType, DbCommand> updateCommands = new Dictionary<EUploadDataType, DbCommand>();
        Dictionary<EUploadDataType, DbCommand> deleteCommands = new Dictionary<EUploadDataType, DbCommand>();
        Dictionary<EUploadDataType, DbCommand> updateChildCommands = new Dictionary<EUploadDataType, DbCommand>();

        /// <param name="aTaskCommand">the account's task (its Key, its cancel flag and progress report)</param>
        /// <param name="aCheckResult">the rows the pre-upload check let through</param>
        public UploadWorkHelper(TaskCommand aTaskCommand, UploadCheckResult aCheckResult)
        {
            taskCommand = aTaskCommand;
            checkResult = aCheckResult;
            successDbHelper = new UploadSuccessToIBoxDBHelper(aTaskCommand.Key);
            uploadService = new UploadServiceData(aTaskCommand.Key, successDbHelper);
            totalProgress = CountCheckItems(aCheckResult);
        }

        /// <summary>
        /// 上传：the account, the plans, the groups, then the rows under them are sent; each batch the
        /// platform took is written back (tagged Default, online copies and ids set) by the save step.
        /// False when the task was cancelled or an error stopped it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Upload()
        {
            try
            {
                Task saver = Task.Run(() => RunSaveQueue());

                RunPrimaryUploadTasks();
                RunCheckedUploadStages();
                taskQueue.WaitAll();
                RunDataTypeTasks();
                taskQueue.WaitAll();
                Parallel.Invoke(ProcessUploadChecks, RunIdeaChecks, RunSublinkWork, DispatchPhoneUploads,
                    RunSyncTasks, RunPostCheckTasks, RunPrimaryUploadPhase, RunSecondaryUploadPhase,
                    RunType13Pipeline, RunType14Pipeline, RunWindowsWork);
                taskQueue.WaitAll();

                // the success records kept by earlier runs, then the end of the save queue
                ProcessAllUploadTypes();
                saver.Wait();
                successDbHelper.EndAddTask();
                return !taskCommand.IsCancel;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 保存：takes the save items until the null that ends the queue and writes each back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RunSaveQueue()
        {
            try
            {
                DbConnection conn = new DBHelper(taskCommand.Key).Conn;
                foreach (UploadSaveItem item in saveQueue.GetConsumingEnumerable())
                {
                    if (item == null)
                    {
                        break;
                    }
                    if (SaveItem(conn, item) && item.Items != null)
                    {
                        foreach (UploadWorkSuccessItem success in item.Items)
                        {
                            MyTools.CountIncrement(ref processedCount);
                            ReportSuccessProgress(item.UploadDataType);
                        }
                    }
                    MyTools.CountIncrement(ref completedCount);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 按数据类型保存
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SaveItem(DbConnection aConn, UploadSaveItem aItem)
        {
            switch (aItem.UploadDataType)
            {
                case EUploadDataType.Account: return SaveByTagType5(aConn, aItem);
                case EUploadDataType.Plan: return DispatchSaveByTagType(aConn, aItem);
                case EUploadDataType.Group: return SaveByTagType4(aConn, aItem);
                case EUploadDataType.Keyword: return SaveKeywordByTagType(aConn, aItem);
                case EUploadDataType.Idea: return SaveIdeaByTagType(aConn, aItem);
                case EUploadDataType.Sublink: return SaveByTagType(aConn, aItem);
                case EUploadDataType.Phone: return SavePhoneItem(aConn, aItem);
                case EUploadDataType.Lists: return DispatchSaveItem(aConn, aItem);
                case EUploadDataType.Links: return SaveByTagType3(aConn, aItem);
                case EUploadDataType.Guides: return SaveUploadSuccess(aConn, aItem);
                case EUploadDataType.ShortGuides: return SaveShortGuidesItem(aConn, aItem);
                case EUploadDataType.PCShortSublinks: return SaveShortSublinksByTagType(aConn, aItem);
                case EUploadDataType.MobileShortSublinks: return SaveByTagType2(aConn, aItem);
                case EUploadDataType.Windows:
                    return aItem.TagType == ETagType.Delete ? DeleteWindowsRecords(aConn, aItem) : UpdateWindowsRecords(aConn, aItem);
                default:
                    return false;
            }
        }

        /// <summary>
        /// 检查结果中某类数据某种标签下要上传的UUID：rows under an excluded, blocked or deleted plan or
        /// group are counted as done (the rules every check of the pieces applies), the others recorded
        /// as changed under their group.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<long> GetCheckedUuids(EUploadDataType aDataType, ETagType aTagType, EDataType aTreeType)
        {
            List<long> uuids = new List<long>();
            ConcurrentDictionary<ETagType, List<UploadCheckItem>> tags;
            List<UploadCheckItem> items;
            if (!checkResult.Result.TryGetValue(aDataType, out tags) || tags == null || !tags.TryGetValue(aTagType, out items) || items == null)
            {
                return uuids;
            }
            foreach (UploadCheckItem item in items)
            {
                if (excludedUuids.ContainsKey(item.PlanUuid) || excludedUuids.ContainsKey(item.GroupUuid)
                    || blockedUuids.ContainsKey(item.PlanUuid) || blockedUuids.ContainsKey(item.GroupUuid))
                {
                    MyTools.CountIncrement(ref processedCount);
                    ReportProgress(aDataType);
                }
                else if (deletedUuids.ContainsKey(item.PlanUuid) || deletedUuids.ContainsKey(item.GroupUuid))
                {
                    MyTools.CountIncrement(ref processedCount);
                    ReportSuccessProgress(aDataType);
                }
                else
                {
                    uuids.Add(item.Uuid);
                    mTreeModify.SetChildModify(aTreeType, item.GroupUuid);
                }
            }
            return uuids;
        }

        #region 关键词
        /// <summary>
        /// 处理新增关键词：loaded by UUID in batches and sent (KeywordBatchState).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessKeywordAddChecks()
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }
                List<long> uuids = GetCheckedUuids(EUploadDataType.Keyword, ETagType.Add, EDataType.Keyword);
                KeywordBatchState state = new KeywordBatchState { Helper = this, _UploadDataType = EUploadDataType.Keyword };
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(uuids, EditorConfig.TaskCount), state.StartKeywordLoad);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion

        #region 单元
        /// <summary>
        /// 单元修改：in batches (UploadGroupListTag2) or one by one (UploadSingleGroupTag2), as StartUploadWork does for new groups.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LIwqhRpvto()
        {
            if (OnlineConfig.IsGroupBatchAdd == 1)
            {
                this.ProcessTag2Groups();
            }
            else
            {
                this.ProcessTag2Modifications();
            }
        }

        /// <summary>
        /// 按UUID读取单元（计划已上传的取其平台ID）
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<MGroup> LoadGroups(List<long> aUuids)
        {
            List<MGroup> groups = new List<MGroup>();
            List<SqlWhere> wheres = new List<SqlWhere> { DalFactory.EditorDB.Group.GetWhereContain(ESqlConnectionSign.And, CGroup.UUID, aUuids) };
            BGroup.GetDataReaderUnion(taskCommand.Key, wheres, null, null, reader =>
            {
                while (reader.Read() && !taskCommand.IsCancel)
                {
                    MGroup model = new MGroup();
                    BGroup.ReaderToModel(reader, model);
                    if (successIds.ContainsKey(model.PlanUUID))
                    {
                        model.PlanID = successIds[model.PlanUUID];
                    }
                    groups.Add(model);
                }
            });
            return groups;
        }

        /// <summary>
        /// 批量修改单元的一批
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void QueueGroupUpdateBatch(List<long> aUuids)
        {
            List<MGroup> groups = LoadGroups(aUuids);
            if (groups.Count > 0)
            {
                taskQueue.AsynAddTask(UploadGroupListTag2, groups);
            }
        }

        /// <summary>
        /// 逐个修改单元的一批
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void QueueSingleGroupUpdates(List<long> aUuids)
        {
            foreach (MGroup group in LoadGroups(aUuids))
            {
                taskQueue.AsynAddTask(UploadSingleGroupTag2, group);
            }
        }

        /// <summary>
        /// 删除单元的一批（删除先于其他上传，逐个同步发送）
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UploadDeletedGroups(List<long> aUuids)
        {
            foreach (MGroup group in LoadGroups(aUuids))
            {
                UploadDeletedGroup(group);
            }
        }

        private sealed partial class DeletedCheckContext
        {
            /// <summary>
            /// 批量新增单元的一批
            /// </summary>
            internal void QueueGroupAddBatch(List<long> aUuids)
            {
                List<MGroup> groups = Helper.LoadGroups(aUuids);
                if (groups.Count > 0)
                {
                    Helper.taskQueue.AsynAddTask(Helper.UploadGroupListTag1, groups);
                }
            }
        }
        #endregion

        #region 子链
        private sealed partial class SublinkQueueItemsContext
        {
            public UploadWorkHelper Owner;
            public List<MSublink> _DataList = new List<MSublink>();
        }
        #endregion

        #region 上传后刷新上线状态
        /// <summary>
        /// 电话修改后：上线状态随暂停
        /// </summary>
        private void RefreshPhoneOnlineStatus(DbConnection aConn, List<long> aUuids)
        {
            RefreshOnlineStatus(aConn, aUuids, JW_Phone.TableName, EOnlineStatus.Phone_Passed, EOnlineStatus.Phone_Pause, DalFactory.EditorDB.Phone.ExecuteNonQuery);
        }

        /// <summary>
        /// 短引导修改后：上线状态随暂停
        /// </summary>
        private void RefreshShortGuideOnlineStatus(DbConnection aConn, List<long> aUuids)
        {
            RefreshOnlineStatus(aConn, aUuids, JW_ShortGuides.TableName, EOnlineStatus.FengWu_Passed, EOnlineStatus.FengWu_Pause, DalFactory.EditorDB.ShortGuides.ExecuteNonQuery);
        }

        /// <summary>
        /// 列表修改后：上线状态随暂停
        /// </summary>
        private void RefreshListOnlineStatus(DbConnection aConn, List<long> aUuids)
        {
            RefreshOnlineStatus(aConn, aUuids, JW_Lists.TableName, EOnlineStatus.FengWu_Passed, EOnlineStatus.FengWu_Pause, DalFactory.EditorDB.Lists.ExecuteNonQuery);
        }

        /// <summary>
        /// 链接修改后：上线状态随暂停
        /// </summary>
        private void RefreshLinkOnlineStatus(DbConnection aConn, List<long> aUuids)
        {
            RefreshOnlineStatus(aConn, aUuids, JW_Links.TableName, EOnlineStatus.FengWu_Passed, EOnlineStatus.FengWu_Pause, DalFactory.EditorDB.Links.ExecuteNonQuery);
        }

        /// <summary>
        /// One status command for the batch; each row's UUID is set on it in turn.
        /// </summary>
        private void RefreshOnlineStatus(DbConnection aConn, List<long> aUuids, string aTable, EOnlineStatus aEffective, EOnlineStatus aPaused, Func<DbCommand, int> aExecute)
        {
            try
            {
                using (DbCommand comm = UploadStatusCommand(aConn, aTable, aEffective, aPaused))
                {
                    foreach (long uuid in aUuids)
                    {
                        if (taskCommand.IsCancel || taskCommand.IsComplate)
                        {
                            return;
                        }
                        comm.Parameters["@UUID"].Value = uuid;
                        aExecute(comm);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        private static DbCommand UploadStatusCommand(DbConnection aConn, string aTable, EOnlineStatus aEffective, EOnlineStatus aPaused)
        {
            DbCommand comm = aConn.CreateCommand();
            comm.CommandText = "UPDATE " + aTable + " SET OnlineStatus=CASE WHEN Pause=@Enable THEN @Effective ELSE @Paused END WHERE UUID=@UUID;";
            AddParameter(comm, "@Enable", (int)EPause.enable);
            AddParameter(comm, "@Effective", (int)aEffective);
            AddParameter(comm, "@Paused", (int)aPaused);
            AddParameter(comm, "@UUID", 0L);
            return comm;
        }

        private static void AddParameter(DbCommand aComm, string aName, object aValue)
        {
            DbParameter par = aComm.CreateParameter();
            par.ParameterName = aName;
            par.Value = aValue;
            aComm.Parameters.Add(par);
        }
        #endregion

        #region 链接、短子链
        /// <summary>
        /// 新增链接的一批：loaded by UUID (plan and group ids of this run's uploads taken), sent by UploadLinksAdd.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadLinksAddData(List<long> aUuids, EUploadDataType aDataType)
        {
            try
            {
                List<MLinks> list = new List<MLinks>();
                List<SqlWhere> wheres = new List<SqlWhere> { DalFactory.EditorDB.Links.GetWhereContain(ESqlConnectionSign.And, CLinks.UUID, aUuids) };
                BLinks.GetDataReaderUnion(taskCommand.Key, wheres, null, null, reader =>
                {
                    while (reader.Read() && !taskCommand.IsCancel)
                    {
                        MLinks model = new MLinks();
                        BLinks.ReaderToModel(reader, model);
                        if (successIds.ContainsKey(model.PlanUUID)) model.PlanID = successIds[model.PlanUUID];
                        if (successIds.ContainsKey(model.GroupUUID)) model.GroupID = successIds[model.GroupUUID];
                        list.Add(model);
                    }
                });
                if (list.Count > 0)
                {
                    taskQueue.AsynAddTask(UploadLinksAdd, list);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 新增电脑短子链的一批：loaded by UUID (plan and group ids of this run's uploads taken), sent by ProcessShortSublinksAdd.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InsertLinkLinkHistoryLog(List<long> aUuids, EUploadDataType aDataType)
        {
            try
            {
                List<MPCShortSublinks> list = new List<MPCShortSublinks>();
                List<SqlWhere> wheres = new List<SqlWhere> { DalFactory.EditorDB.PCShortSublinks.GetWhereContain(ESqlConnectionSign.And, CPCShortSublinks.UUID, aUuids) };
                BPCShortSublinks.GetDataReaderUnion(taskCommand.Key, wheres, null, null, reader =>
                {
                    while (reader.Read() && !taskCommand.IsCancel)
                    {
                        MPCShortSublinks model = new MPCShortSublinks();
                        BPCShortSublinks.ReaderToModel(reader, model);
                        if (successIds.ContainsKey(model.PlanUUID)) model.PlanID = successIds[model.PlanUUID];
                        if (successIds.ContainsKey(model.GroupUUID)) model.GroupID = successIds[model.GroupUUID];
                        list.Add(model);
                    }
                });
                if (list.Count > 0)
                {
                    taskQueue.AsynAddTask(ProcessShortSublinksAdd, list);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion

        #region 橱窗
        /// <summary>
        /// 橱窗：deletes first (LoadWindowsData), then adds and changes side by side, as the other kinds run.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RunWindowsWork()
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate || !checkResult.Result.ContainsKey(EUploadDataType.Windows))
                {
                    return;
                }
                List<long> uuids = GetCheckedUuids(EUploadDataType.Windows, ETagType.Delete, EDataType.Windows);
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(uuids, EditorConfig.TaskCount), LoadWindowsData);
                Parallel.Invoke(RunWindowsSyncStep, RunWindowsSyncFinish);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 新增橱窗：loaded by UUID in batches and sent (UploadWindows).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessWindowsAddChecks()
        {
            try
            {
                List<long> uuids = GetCheckedUuids(EUploadDataType.Windows, ETagType.Add, EDataType.Windows);
                foreach (List<long> batch in TaskSplitHelper<long>.SplitCollectionsByPer(uuids, EditorConfig.TaskCount))
                {
                    List<MWindows> list = new List<MWindows>();
                    List<SqlWhere> wheres = new List<SqlWhere> { DalFactory.EditorDB.Windows.GetWhereContain(ESqlConnectionSign.And, CWindows.UUID, batch) };
                    BWindows.GetDataReaderUnion(taskCommand.Key, wheres, null, null, reader =>
                    {
                        while (reader.Read() && !taskCommand.IsCancel)
                        {
                            MWindows model = new MWindows();
                            BWindows.ReaderToModel(reader, model);
                            if (successIds.ContainsKey(model.PlanUUID)) model.PlanID = successIds[model.PlanUUID];
                            if (successIds.ContainsKey(model.GroupUUID)) model.GroupID = successIds[model.GroupUUID];
                            list.Add(model);
                        }
                    });
                    if (list.Count > 0)
                    {
                        taskQueue.AsynAddTask(c => SendWindows(EUploadDataType.Windows, ETagType.Add, uploadService.UploadWindows(c as List<MWindows>)), list);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 修改橱窗：loaded in batches and sent one by one (QueueWindowsLoad).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessWindowsUpdateChecks()
        {
            List<long> uuids = GetCheckedUuids(EUploadDataType.Windows, ETagType.Update, EDataType.Windows);
            Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(uuids, EditorConfig.TaskCount), QueueWindowsLoad);
        }

        /// <summary>
        /// 删除橱窗（状态上传）
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UploadWindowsDelete(List<MWindows> aList)
        {
            SendWindows(EUploadDataType.Windows, ETagType.Delete, uploadService.UpdateWindowsStatus(aList));
        }

        /// <summary>
        /// 修改橱窗
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UploadWindowsUpdate(object aList)
        {
            SendWindows(EUploadDataType.Windows, ETagType.Update, uploadService.UpdateWindows(aList as List<MWindows>));
        }

        private void SendWindows(EUploadDataType aDataType, ETagType aTagType, UploadDataResult aResult)
        {
            if (aResult.SuccessItems != null && aResult.SuccessItems.Count > 0)
            {
                EnqueueSaveItem(new UploadSaveItem { UploadDataType = aDataType, TagType = aTagType, Items = aResult.SuccessItems });
            }
            if (aResult.ErrorItems != null)
            {
                foreach (UploadWorkErrorItem item in aResult.ErrorItems)
                {
                    MyTools.CountIncrement(ref processedCount);
                    ReportErrorProgress(aDataType, item);
                }
            }
        }
        #endregion
    }
}
