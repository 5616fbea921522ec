/*
 * Copies, cuts and pastes list rows from source groups into target groups of a plan's database.
 * Each of the three *Task methods opens one write transaction and builds one shared context. For
 * every target group it runs a worker over batches of the source indexes in parallel, then
 * optionally runs RepeatValid on the collected parent UUIDs. It then rolls back, or commits the
 * database, grid index and tree status together, and releases the writer in finally. ParentPaste
 * instead works on a caller-supplied connection and, by edit type, copies or cuts every row under
 * one old group, row by row. Every path checks aComm.IsCancel, and every catch logs the exception
 * and returns false instead of rethrowing.
 */
using App.Logging;
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.EditorDB.TableColumn;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 清单表BLL类，用于实现我所需的业务逻辑
    /// </summary>
    public partial class BLists
    {
        #region 清单批量复制粘贴逻辑

        #region 复制清单到工序
        /// <summary>
        /// 复制清单到工序
        /// </summary>
        /// <param name="aComm">任务通知对象</param>
        /// <param name="aKey">目标方案</param>
        /// <param name="aNewGroupUUIDs">目标父工序UUID列表</param>
        /// <param name="aChildGroupEditInfos">复制的子工序改动信息</param>
        /// <returns></returns> 
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool CopyGroupsTask(TaskCommand aComm, DBKey aKey, List<long> aNewGroupUUIDs, CopyCutPasteModel aChildGroupEditInfos)
        {
            // One context instance lives for the whole call and carries the task, plan key,
            // helper, factories, counters and result flag that every worker for every target group
            // reads through its Context field.
            GroupCopyContext context = new GroupCopyContext();
            context.aComm = aComm;
            context.aKey = aKey;

            //声明数据库访问操作对象
            context._DBHelper = new DBHelper(context.aKey);

            //开启写事务
            context._DBHelper.BeginTransaction();

            //声明条件索引编辑管理工厂
            context._GridAgent = new GridIndexFactory(context.aKey);

            //声明树变化监控管理工厂
            context._TreeStatus = new TreeEditStatusFactory(context.aKey);

            // BeginTransaction runs before this try, so the finally below pairs it with
            // ReleaseWriter on every exit from the try.
            try
            {
                //检测任务是否取消
                if (context.aComm.IsCancel)
                {
                    // Cancelled before any group is processed; the finally still releases the
                    // writer.
                    return false;
                }
                //实例化一个查询列
                context._SelectColumns = new SqlColumn[6];
                //源清单UUID
                context._SelectColumns[0] = new SqlColumn() { ColumnName = CLists.UUID, TableName = JW_Lists.TableName };
                //源清单编码
                context._SelectColumns[1] = new SqlColumn() { ColumnName = CLists.ID, TableName = JW_Lists.TableName };
                //源清单GroupID
                context._SelectColumns[2] = new SqlColumn() { ColumnName = CLists.GroupID, TableName = JW_Lists.TableName };
                //源清单GroupUUID
                context._SelectColumns[3] = new SqlColumn() { ColumnName = CLists.GroupUUID, TableName = JW_Lists.TableName };

                //源清单PlanID
                context._SelectColumns[4] = new SqlColumn() { ColumnName = CLists.PlanID, TableName = JW_Lists.TableName };

                // The select columns, and the update columns built next, are kept on the context
                // so every worker and batch reuses the same arrays.
                context._SelectColumns[5] = new SqlColumn() { ColumnName = CLists.LastUpdateTime, TableName = JW_Lists.TableName };

                //实例化更新列
                context._UpdateColumns = new string[] { CLists.LastUpdateTime, CLists.Tag };
                //声明要返回的集合
                context._ParentDic = new ConcurrentDictionary<long, long>();
                //设置任务总数
                context._TaskTotalCount = aChildGroupEditInfos.Indexs.Count * aNewGroupUUIDs.Count;
                //设置任务完成数
                context._TaskCurrentCount = 0;
                //设置任务执行结果
                context._TaskResult = true;
                // The progress total is source indexes times target groups: 50 indexes pasted into
                // 3 groups gives 150. Groups are handled one after another, and this loop's own
                // failure and cancel check runs only between groups, never while a group's batches
                // are running.
                foreach (var aNewUUID in aNewGroupUUIDs)
                {
                    // Each target group gets a fresh worker, so _ParentGroup is set per group,
                    // while Context points at the single shared instance.
                    GroupCopyWorker worker = new GroupCopyWorker();
                    worker.Context = context;
                    if (worker.Context._TaskResult == false || worker.Context.aComm.IsCancel)
                    {
                        break;
                    }
                    //目标父工序模型
                    worker._ParentGroup = BGroup.GetByIndex(worker.Context._DBHelper.Conn, aNewUUID);

                    // Parallel.ForEach returns only after every batch for this group has finished,
                    // with at most 8 running at once. Batches are cut from
                    // aChildGroupEditInfos.Indexs according to EditorConfig.TaskCount, and all of
                    // them go to CopyListsToGroupTagged on the same worker, so that method runs
                    // concurrently with itself.
                    Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aChildGroupEditInfos.Indexs, EditorConfig.TaskCount),
                        new ParallelOptions() { MaxDegreeOfParallelism = 8 },
                        new Action<List<long>>(worker.CopyListsToGroupTagged));
                }
                //验证清单是否有重复的项
                if (EditorConfig.IgnoreRepeatCheck == 0 && context._ParentDic.Count > 0)
                {
                    // Only the keys of the shared _ParentDic are passed. An exception raised here
                    // lands in the catch and rolls back every group's writes.
                    RepeatValid(context._DBHelper.Conn, context._ParentDic.Keys.ToList());
                }

                // All target groups share one transaction, so a cancel, or _TaskResult turned
                // false through the shared context, discards the writes of every group together.
                if (context.aComm.IsCancel || context._TaskResult == false)
                {
                    context._DBHelper.Rollback();
                    return false;
                }
                else
                {
                    // The grid index and tree status factories are committed only after the
                    // database commit returns, so if that commit throws, their pending changes are
                    // not applied.
                    context._DBHelper.Commit();
                    context._GridAgent.Commit();
                    context._TreeStatus.Commit();
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Any exception, whether from a worker, GetByIndex or RepeatValid, rolls back the
                // whole transaction and is logged. It is reported as false.
                context._DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                // Runs after the early cancel return, both result branches and the exception path
                // alike.
                context._DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 复制清单到工序
        /// </summary>
        /// <param name="aComm">任务通知对象</param>
        /// <param name="aKey">目标方案</param>
        /// <param name="aNewGroupUUIDs">目标父工序UUID列表</param>
        /// <param name="aChildGroupEditInfos">复制的子工序改动信息</param>
        /// <returns></returns> 
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool CopyListsTask(TaskCommand aComm, DBKey aKey, List<long> aNewGroupUUIDs, CopyCutPasteModel aChildGroupEditInfos)
        {
            // Same flow as CopyGroupsTask, using ListCopyContext and ListCopier workers.
            ListCopyContext context = new ListCopyContext();
            context.aComm = aComm;
            context.aKey = aKey;

            //声明数据库访问操作对象
            context._DBHelper = new DBHelper(context.aKey);

            //开启写事务
            context._DBHelper.BeginTransaction();

            //声明条件索引编辑管理工厂
            context._GridAgent = new GridIndexFactory(context.aKey);

            //声明树变化监控管理工厂
            context._TreeStatus = new TreeEditStatusFactory(context.aKey);

            try
            {
                //检测任务是否取消
                if (context.aComm.IsCancel)
                {
                    return false;
                }
                //实例化一个查询列
                context._SelectColumns = new SqlColumn[2];
                //源清单UUID
                context._SelectColumns[0] = new SqlColumn() { ColumnName = CLists.UUID, TableName = JW_Lists.TableName };
                // Only UUID and LastUpdateTime are staged here for the workers, against the six
                // columns CopyGroupsTask stages.
                context._SelectColumns[1] = new SqlColumn() { ColumnName = CLists.LastUpdateTime, TableName = JW_Lists.TableName };

                //声明要返回的集合
                context._ParentDic = new ConcurrentDictionary<long, long>();
                //设置任务总数
                context._TaskTotalCount = aChildGroupEditInfos.Indexs.Count * aNewGroupUUIDs.Count;
                //设置任务完成数
                context._TaskCurrentCount = 0;
                //设置任务执行结果
                context._TaskResult = true;
                // Same group-by-group loop as above; the total is again Indexs.Count times the
                // number of target groups.
                foreach (var aNewUUID in aNewGroupUUIDs)
                {
                    ListCopier worker = new ListCopier();
                    worker.Context = context;
                    if (worker.Context._TaskResult == false || worker.Context.aComm.IsCancel)
                    {
                        break;
                    }
                    //目标父工序模型
                    worker._ParentGroup = BGroup.GetByIndex(worker.Context._DBHelper.Conn, aNewUUID);

                    // Batches go to ListCopier.CopyListsToGroup, up to 8 at a time, and this call
                    // returns when all of them finish.
                    Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aChildGroupEditInfos.Indexs, EditorConfig.TaskCount),
                        new ParallelOptions() { MaxDegreeOfParallelism = 8 },
                        new Action<List<long>>(worker.CopyListsToGroup));
                }
                //验证清单是否有重复的项
                if (EditorConfig.IgnoreRepeatCheck == 0 && context._ParentDic.Count > 0)
                {
                    // The repeat check runs on the same connection, inside the still-open
                    // transaction.
                    RepeatValid(context._DBHelper.Conn, context._ParentDic.Keys.ToList());
                }

                // A cancel or a false result from any group rolls back all groups at once.
                if (context.aComm.IsCancel || context._TaskResult == false)
                {
                    context._DBHelper.Rollback();
                    return false;
                }
                else
                {
                    context._DBHelper.Commit();
                    context._GridAgent.Commit();
                    context._TreeStatus.Commit();
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Worker exceptions surface here after Parallel.ForEach; the transaction is rolled
                // back and the task reports false.
                context._DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                // Releases the writer taken by BeginTransaction on every exit from the try.
                context._DBHelper.ReleaseWriter();
            }
        }
        #endregion

        #region 粘贴清单到工序

        /// <summary>
        /// 粘贴清单到工序
        /// </summary>
        /// <param name="aComm">任务通知对象</param>
        /// <param name="aKey">目标方案</param>
        /// <param name="aNewGroupUUIDs">目标父工序UUID列表</param>
        /// <param name="aChildGroupEditInfos">复制的子工序改动信息</param>
        /// <returns></returns> 
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool PasteGroupsTask(TaskCommand aComm, DBKey aKey, List<long> aNewGroupUUIDs, CopyCutPasteModel aChildGroupEditInfos)
        {
            // Paste reads from a second plan. The source helper is opened on
            // aChildGroupEditInfos.Key and the target helper on aKey, and only the target helper
            // begins a transaction, so rollback and commit cover the target writes alone.
            GroupPasteContext context = new GroupPasteContext();
            context.aComm = aComm;
            context.aKey = aKey;

            //声明来源数据库访问操作对象
            context._SourceDBHelper = new DBHelper(aChildGroupEditInfos.Key);

            //声明目标数据库访问操作对象
            context._TargetDBHelper = new DBHelper(context.aKey);

            //开启写事务
            context._TargetDBHelper.BeginTransaction();

            //声明条件索引编辑管理工厂
            context._GridAgent = new GridIndexFactory(context.aKey);

            //声明树变化监控管理工厂
            TreeEditStatusFactory treeStatus = new TreeEditStatusFactory(context.aKey);

            // _PCPara and _MPara come from the same DafaultValueConfig.DefaultXLPara template,
            // filled with the target plan key and the arguments 1 and 2 respectively. They are
            // placed on the context, where the workers can reach them.
            context._PCPara = string.Format(DafaultValueConfig.DefaultXLPara, context.aKey.Key, 1);
            context._MPara = string.Format(DafaultValueConfig.DefaultXLPara, context.aKey.Key, 2);
            // These six column names are likewise placed on the context for the workers.
            context._ValidColumns = new List<string>() { "ValidColumn1", "ValidColumn2", "ValidColumn3", "ValidColumn4", "ValidColumn5", "ValidColumn6" };

            try
            {
                //检测任务是否取消
                if (context.aComm.IsCancel)
                {
                    return false;
                }

                //声明要返回的集合
                ConcurrentDictionary<long, long> parentDic = new ConcurrentDictionary<long, long>();
                //设置任务总数
                context._TaskTotalCount = aChildGroupEditInfos.Indexs.Count * aNewGroupUUIDs.Count;
                //设置任务完成数
                context._TaskCurrentCount = 0;
                //设置任务执行结果
                context._TaskResult = true;
                // Unlike in the copy tasks, the tree status factory and the parent set are local
                // here. This loop fills them after each group's parallel pass, one entry per
                // target group.
                foreach (var aNewUUID in aNewGroupUUIDs)
                {
                    // A fresh worker per target group holds that group's _ParentGroup and shares
                    // the one context.
                    GroupPasteWorker worker = new GroupPasteWorker();
                    worker.Context = context;
                    if (worker.Context._TaskResult == false || worker.Context.aComm.IsCancel)
                    {
                        break;
                    }
                    //目标父工序模型
                    worker._ParentGroup = BGroup.GetByIndex(worker.Context._TargetDBHelper.Conn, aNewUUID);

                    // MigrateLists receives each batch. The tree status and parent entry for this
                    // group are added only after all of its batches finish.
                    Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aChildGroupEditInfos.Indexs, EditorConfig.TaskCount),
                        new ParallelOptions() { MaxDegreeOfParallelism = 8 },
                        new Action<List<long>>(worker.MigrateLists));

                    //插入树状态变动
                    treeStatus.Add(EDataType.Lists, worker._ParentGroup.UUID);
                    // Key and value are both the parent UUID, so pasting twice into the same group
                    // leaves one entry.
                    parentDic[worker._ParentGroup.UUID] = worker._ParentGroup.UUID;
                }
                //验证清单是否有重复的项
                if (EditorConfig.IgnoreRepeatCheck == 0 && parentDic.Count > 0)
                {
                    // The check runs on the target connection for each target group UUID collected
                    // by the loop.
                    RepeatValid(context._TargetDBHelper.Conn, parentDic.Keys.ToList());
                }

                // A cancel, or a false result from any group, discards the target writes for all
                // groups together.
                if (context.aComm.IsCancel || context._TaskResult == false)
                {
                    context._TargetDBHelper.Rollback();
                    return false;
                }
                else
                {
                    // treeStatus is committed last, after the target database and the grid index.
                    context._TargetDBHelper.Commit();
                    context._GridAgent.Commit();
                    treeStatus.Commit();
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Only the target transaction is rolled back; the source helper took no write
                // transaction.
                context._TargetDBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                // Releases the writer of the target helper, the one that began the transaction.
                context._TargetDBHelper.ReleaseWriter();
            }
        }
        #endregion
        #endregion

        #region 顺着父工序进行 复制粘贴 操作吧
        #region  老孔复制

        /// <summary>
        /// 复制作业清单到工序
        /// </summary>
        /// <param name="aComm">任务通知对象</param>
        /// <param name="aConn">数据库连接对象</param>
        /// <param name="aKey">方案</param>
        /// <param name="aGridAgent">条件索引编辑管理器对象</param>
        /// <param name="aTreeStatus">树变化监控管理对象</param>
        /// <param name="aEditType">复制编辑类型【1、复制 2、剪切】</param>
        /// <param name="aOldGroupUUID">原工序UUID</param>
        /// <param name="aNewPlanUUID">新方案UUID</param>
        /// <param name="aNewPlanID">新方案ID</param>
        /// <param name="aNewGroupUUID">新工序UUID</param>
        /// <param name="aNewGroupID">新工序ID</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParentPaste(TaskCommand aComm, DbConnection aConn,
            DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus,
            CopyCutPasteType aEditType, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID,
            long aNewGroupID) 
        {
            // No transaction is begun, committed or rolled back here. Every write goes through the
            // caller's aConn, so a false result leaves it to the caller to discard what was
            // written.
            try
            {

                //检测任务是否取消
                if (aComm.IsCancel)
                {
                    return false;
                }

                // Copy duplicates the rows into the new group. Cut duplicates them and then
                // retires the originals.
                switch (aEditType)
                {
                    case CopyCutPasteType.Copy:
                        return CopyIReaderByInsert(aComm,
            aConn,
            aKey,
            aGridAgent,
            aTreeStatus,
            aOldGroupUUID,
            aNewPlanUUID,
             aNewPlanID,
            aNewGroupUUID,
            aNewGroupID);

                    case CopyCutPasteType.Cut:
                        return CopyListsInGroup(aComm,
            aConn,
            aKey,
            aGridAgent,
            aTreeStatus,
            aOldGroupUUID,
            aNewPlanUUID,
             aNewPlanID,
            aNewGroupUUID,
            aNewGroupID);

                    // Any other edit type writes nothing and is reported as success.
                    default:
                        return true;
                }

            }
            catch (Exception ex)
            {

                // Both helpers catch and log their own exceptions, so this catch logs whatever
                // escapes them and returns false.
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }

        }
        #region 剪切

        /// <summary>
        /// Every row under aOldGroupUUID is copied into the new group with a fresh UUID, and then
        /// the original is either deleted or re-tagged. Both the new and the old parent groups are
        /// marked in the tree status and collected for the repeat check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool CopyListsInGroup(TaskCommand aComm, DbConnection aConn,
            DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus,
            long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID,
            long aNewGroupID)
        {
            try
            {

                //检测任务是否取消
                if (aComm.IsCancel)
                {
                    return false;
                }
                //实例化作业清单表查询列数组
                SqlColumn[] selectColumns = new SqlColumn[6];

                //源清单UUID
                selectColumns[0] = new SqlColumn() { ColumnName = CLists.UUID, TableName = JW_Lists.TableName };
                //源清单编码
                selectColumns[1] = new SqlColumn() { ColumnName = CLists.ID, TableName = JW_Lists.TableName };
                //源清单GroupID
                selectColumns[2] = new SqlColumn() { ColumnName = CLists.GroupID, TableName = JW_Lists.TableName };
                //源清单GroupUUID
                selectColumns[3] = new SqlColumn() { ColumnName = CLists.GroupUUID, TableName = JW_Lists.TableName };

                //源清单PlanID
                selectColumns[4] = new SqlColumn() { ColumnName = CLists.PlanID, TableName = JW_Lists.TableName };

                selectColumns[5] = new SqlColumn() { ColumnName = CLists.LastUpdateTime, TableName = JW_Lists.TableName };

                //实例化作业清单表修改列数组
                string[] updateColumns = new string[] { CLists.LastUpdateTime, CLists.Tag };
                //实例化条件列表
                ConcurrentDictionary<long, long> parentDic = new ConcurrentDictionary<long, long>();
                List<SqlWhere> sqlWheres = new List<SqlWhere>();
                // Rows are selected by GroupUUID equal to aOldGroupUUID.
                var sqlWhereByGroup = listsDal.GetWhereEqual(ESqlConnectionSign.And, CLists.GroupUUID, aOldGroupUUID);
                sqlWheres.Add(sqlWhereByGroup);
                // The update and delete commands are built once with 0 and rebound to each row's
                // UUID through SetParameter, so one command object serves every row. The using
                // blocks dispose all of them, and the reader, on every exit, including the cancel
                // return inside the loop.
                using (var selCmd = listsDal.GetSelectCommand(aConn, sqlWheres, null, null, selectColumns))
                using (var updateCmd = listsDal.GetUpdateCommand(aConn, 0, updateColumns))
                using (var deleteCmd = listsDal.GetDeleteCommand(aConn, 0))
                // 获取作业清单信息
                using (var reader = listsDal.ExecuteReader(selCmd))
                {
                    // A null reader counts as no rows: nothing is copied, parentDic stays empty,
                    // the repeat check is skipped and the method returns true.
                    if (reader != null)
                    {
                        //  循环读取数据记录
                        while (reader.Read())
                        {
                            //检测任务是否取消
                            if (aComm.IsCancel)
                            {
                                // Rows already handled before the cancel remain written on aConn;
                                // the caller's transaction decides their fate.
                                return false;
                            }
                            //每循环一次，实例化一个作业清单对象
                            MLists model = new MLists();
                            //调用转换方法填充作业清单对象
                            ReaderToModel(reader, model, selectColumns);
                            //获取修改标识的纯数字UUID
                            long newUUID = GuidFactory.GetGuid(aKey);
                            // 每次循环执行一次，复制一条清单记录
                            DbCommand copyCmdOfLists = listsDal.GetCopyCommand(aConn, model.UUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID, newUUID);
                            // Only model.UUID from the read row is passed, together with the new
                            // plan and group identifiers and newUUID.
                            listsDal.ExecuteNonQuery(copyCmdOfLists);

                            //插入条件索引
                            aGridAgent.Add(EDataType.Lists, aNewGroupUUID, newUUID);
                            //插入树状态变动
                            aTreeStatus.Add(EDataType.Lists, aNewGroupUUID);
                            // The new group is recorded for each row, and the dictionary keeps it
                            // once.
                            parentDic[aNewGroupUUID] = aNewGroupUUID;

                            // 剪切的原作业清单处理状态
                            if (model.Tag == ETagType.Add)
                            {
                                //删除索引
                                aGridAgent.Delete(EDataType.Lists, model.UUID);
                                // When model.Tag equals ETagType.Add, the original row is deleted
                                // outright, after its grid index entry is removed.
                                listsDal.SetParameter(deleteCmd, CLists.UUID, model.UUID);
                                listsDal.ExecuteNonQuery(deleteCmd);

                            }
                            else
                            {
                                //如果不是已插入 那么状态改变
                                model.Tag = ETagType.Delete;
                                // Otherwise the original row stays in the table with Tag set to
                                // Delete and LastUpdateTime set to now. Both are written through
                                // the reused update command.
                                model.LastUpdateTime = DateTime.Now;
                                listsDal.SetParameter(updateCmd, CLists.UUID, model.UUID);
                                listsDal.SetParameter(updateCmd, model, updateColumns);
                                listsDal.ExecuteNonQuery(updateCmd);
                            }

                            // 原父级工序
                            aTreeStatus.Add(EDataType.Lists, model.GroupUUID);
                            // The old group is recorded as well, so a cut marks both parents and
                            // RepeatValid checks both: moving rows from group 10 to group 20
                            // leaves keys 10 and 20.
                            parentDic[model.GroupUUID] = model.GroupUUID;

                        }
                    }
                }
                //检测任务是否取消
                if (aComm.IsCancel)
                {
                    // A cancel after the last row skips the repeat check and returns false.
                    return false;
                }
                // The check is skipped when EditorConfig.IgnoreRepeatCheck is non-zero or when no
                // rows were read.
                if (EditorConfig.IgnoreRepeatCheck == 0 && parentDic.Count > 0)
                {
                    RepeatValid(aConn, parentDic.Keys.ToList());
                }
                // Success means every row under the old group was copied and retired, and the
                // repeat check, if it ran, threw nothing.
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }

        }

        #endregion

        #region 复制

        /// <summary>
        /// 复制读取数据库 插入到数据库
        /// </summary>
        /// <param name="aComm">任务</param>
        /// <param name="aConn">当前连接</param>
        /// <param name="aKey"> 当前key</param>
        /// <param name="aGridAgent">条件索引管理</param>
        /// <param name="aTreeStatus">树菜单管理</param>
        /// <param name="aOldGroupUUID">旧工序UUID</param>
        /// <param name="aNewPlanUUID">新的方案UUID</param>
        /// <param name="aNewPlanID">新的方案ID</param>
        /// <param name="aNewGroupUUID">新的工序UUID</param>
        /// <param name="aNewGroupID">新的工序ID</param>
        /// <returns></returns>

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool CopyIReaderByInsert(TaskCommand aComm, DbConnection aConn,
            DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus,
            long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID,
            long aNewGroupID)
        {
            // Each row under aOldGroupUUID is duplicated into the new group with a fresh UUID; the
            // originals are not changed.
            try
            {

                //检测任务是否取消
                if (aComm.IsCancel)
                {
                    return false;
                }
                //实例化作业清单表查询列数组
                SqlColumn[] selectColumns = new SqlColumn[1];

                //源清单UUID
                selectColumns[0] = new SqlColumn() { ColumnName = CLists.UUID, TableName = JW_Lists.TableName };

                //实例化条件列表
                ConcurrentDictionary<long, long> parentDic = new ConcurrentDictionary<long, long>();
                // Rows are selected by GroupUUID equal to aOldGroupUUID.
                List<SqlWhere> sqlWheres = new List<SqlWhere>();
                var sqlWhereByGroup = listsDal.GetWhereEqual(ESqlConnectionSign.And, CLists.GroupUUID, aOldGroupUUID);
                sqlWheres.Add(sqlWhereByGroup);
               
                // Only the UUID column is read, since the copy command is given nothing from the
                // row but its UUID.
                using (var selCmd = listsDal.GetSelectCommand(aConn, sqlWheres, null, null, selectColumns))
                // 获取作业清单信息
                using (var reader = listsDal.ExecuteReader(selCmd))
                {
                    // A null reader means nothing is copied, parentDic stays empty and the method
                    // returns true.
                    if (reader != null)
                    {
                        //  循环读取数据记录
                        while (reader.Read())
                        {
                            //检测任务是否取消
                            if (aComm.IsCancel)
                            {
                                return false;
                            }
                            //每循环一次，实例化一个作业清单对象
                            MLists model = new MLists();
                            //调用转换方法填充作业清单对象
                            ReaderToModel(reader, model, selectColumns);
                            //获取修改标识的纯数字UUID
                            long newUUID = GuidFactory.GetGuid(aKey);
                            // 每次循环执行一次，复制一条清单记录
                            DbCommand copyCmdOfLists = listsDal.GetCopyCommand(aConn, model.UUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID, newUUID);
                            // A copy command is created for each row, each with a new UUID that
                            // GuidFactory issues for this plan key.
                            listsDal.ExecuteNonQuery(copyCmdOfLists);

                            //插入条件索引
                            aGridAgent.Add(EDataType.Lists, aNewGroupUUID, newUUID);
                            //插入树状态变动
                            aTreeStatus.Add(EDataType.Lists, aNewGroupUUID);
                            // Only the new group is recorded, so the repeat check below covers
                            // just the target group.
                            parentDic[aNewGroupUUID] = aNewGroupUUID;

                        }
                    }
                }
                //检测任务是否取消
                if (aComm.IsCancel)
                {
                    return false;
                }
                if (EditorConfig.IgnoreRepeatCheck == 0 && parentDic.Count > 0)
                {
                    RepeatValid(aConn, parentDic.Keys.ToList());
                }
                // True means every row under the old group was copied and the repeat check, if
                // enabled, completed without an exception.
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }

        }

        #endregion

        #endregion

        #endregion

    }
}
