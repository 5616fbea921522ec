/*
 * Pastes, deletes and copies SeniorAndroidMultiSupremacy records between node groups, in batches.
 * Each batch method opens an outer transaction plus grid-index and tree-status factories. It then
 * walks the target group indexes in order, loads each group, and runs up to 8 parallel slices.
 * Each slice has its own helper, transaction and factories and commits on its own. A shared
 * _TaskResult flag and aComm.IsCancel stop further slices and groups, and decide whether the outer
 * transaction commits or rolls back. ParentPaste sends the work to Copy or Cut, which duplicate
 * each record of the old group into the new group under a fresh UUID and renumber the groups they
 * touched unless EditorConfig.IgnoreRepeatCheck is set.
 */
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 数据操作-高级强大安卓
    /// </summary>
    public partial class BSeniorAndroidMultiSupremacy
    {
        #region 静态操作方法

        /// <summary>
        /// 批量-粘贴-父
        /// </summary>
        /// <param name="aComm">任务命令</param>
        /// <param name="aKey">数据库连接键值</param>
        /// <param name="aGroupIndexs">目标节点组索引</param>
        /// <param name="aModel">复制剪切粘贴数据</param>
        /// <returns>是否成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ParentBatchPaste(
            TaskCommand aComm,
            DBKey aKey,
            List<long> aGroupIndexs,
            CopyCutPasteModel aModel)

        {
            // Outer helper for this call. Target groups are loaded on its connection, and its
            // transaction is committed only after every group's slices have finished. The slice
            // writes themselves go through separate helpers and transactions.
            var _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            // These outer factories are committed only on the success path, after
            // _DBHelper.Commit. On cancel or failure, anything collected in them is not committed.
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                // A cancel before any work returns false at once. The finally block still calls
                // ReleaseWriter.
                if (aComm.IsCancel)
                {
                    return false;
                }

                #region Select

                var _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn {ColumnName = nameof(JW_SeniorAndroidMultiSupremacy.UUID),TableName = JW_SeniorAndroidMultiSupremacy.TableName},
                    new SqlColumn {ColumnName = nameof(JW_SeniorAndroidMultiSupremacy.GroupUUID), TableName = JW_SeniorAndroidMultiSupremacy.TableName},
                    new SqlColumn {ColumnName = nameof(JW_SeniorAndroidMultiSupremacy.ID), TableName = JW_SeniorAndroidMultiSupremacy.TableName},
                    new SqlColumn {ColumnName = nameof(JW_SeniorAndroidMultiSupremacy.PlanUUID), TableName = JW_SeniorAndroidMultiSupremacy.TableName},
                    new SqlColumn {ColumnName = nameof(JW_SeniorAndroidMultiSupremacy.PlanID), TableName = JW_SeniorAndroidMultiSupremacy.TableName},
                    new SqlColumn {ColumnName = nameof(JW_SeniorAndroidMultiSupremacy.Tag), TableName = JW_SeniorAndroidMultiSupremacy.TableName}
                };

                #endregion Select

                #region Update

                var _UpdateColumns = new string[]
                {
                    nameof(JW_SeniorAndroidMultiSupremacy.Tag),
                    nameof(JW_SeniorAndroidMultiSupremacy.LastUpdateTime)
                };

                #endregion Update

                var _ParentDic = new ConcurrentDictionary<long, long>();
                #region 任务参数
                var _TaskTotalCount = aModel.Indexs.Count * aGroupIndexs.Count;
                //当前进度
                var _TaskCurrentCount = 0;
                //任务结果
                var _TaskResult = true;

                #endregion 任务参数

                #region 执行

                // Groups are processed one after another, each in a single batch.
                foreach (var i in aGroupIndexs)
                {
                    // Checked before each group is loaded. Parallel.ForEach returns only when all
                    // slices of the previous group are done, so a failure or cancel there stops
                    // the loop here.
                    if (!_TaskResult || aComm.IsCancel)
                    {
                        break;
                    }
                    //加载节点组
                    var _ParentGroup = BGroup.GetByIndex(_DBHelper.Conn, i);
                    // ParentPaste pastes the whole source group, so the items go in one batch;
                    // a batch per TaskCount items would paste the group once per batch.
                    Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aModel.Indexs, Math.Max(aModel.Indexs.Count, 1)), new ParallelOptions { MaxDegreeOfParallelism = 8 }, _Batch =>
                   {
                       // The slice size passed above is Math.Max(Indexs.Count, 1), so it stays at
                       // least 1 even when Indexs is empty. This re-check lets slices that start
                       // after another slice failed, or after a cancel, skip their work.
                       if (!_TaskResult || aComm.IsCancel)
                       {
                           return;
                       }
                       // Each slice builds its own helper, connection and factories, so parallel
                       // slices never share a transaction or a factory instance.
                       var _DBHelperParrel = new DBHelper(aKey);
                       var _gridAgentParrel = new GridIndexFactory(aKey);
                       var _treeStatusParrel = new TreeEditStatusFactory(aKey);
                       var conn = _DBHelperParrel.Conn;
                       // Declared outside the try so the catch block can roll it back.
                       DbTransaction _Tran = null;
                       try
                       {
                           _Tran = conn.BeginTransaction();

                           // Pastes every record of the source group aModel.GroupUUID into the
                           // loaded target group, under the model's plan. The slice contents are
                           // not passed. With EditType Copy or Cut, the renumbering inside Copy or
                           // Cut runs on this slice's connection.
                           if (!ParentPaste(
                              aComm,
                              conn,
                              aKey,
                              _gridAgentParrel,
                              _treeStatusParrel,
                              aModel.EditType,
                             aModel.GroupUUID,
                             aModel.PlanUUID,
                             (long)aModel.PlanID,
                              _ParentGroup.UUID,
                              _ParentGroup.ID))
                           {
                               // A false result marks the whole task as failed. Later slices and
                               // groups then skip their work, and the outer transaction is rolled
                               // back.
                               _TaskResult = false;
                           }
                           //Task出错
                           if (!_TaskResult || aComm.IsCancel)
                           {
                               // Rolling back here also skips the factory commits below, so the
                               // grid and tree entries this slice collected are not applied.
                               _Tran.Rollback();
                               return;
                           }
                           // Database rows commit first and the factories second. Grid-index and
                           // tree-status changes are therefore applied only after their rows are
                           // committed.
                           _Tran.Commit();
                           _gridAgentParrel.Commit();
                           _treeStatusParrel.Commit();
                       }
                       catch (Exception exc)
                       {
                           // Any exception inside the slice rolls back its transaction, is logged,
                           // and fails the whole task through the shared flag.
                           _Tran.Rollback();
                           App.Logging.LogContext.GetLogger().Print.Error(exc);
                           _TaskResult = false;
                       }
                       finally
                       {
                           // Runs whether the slice committed, rolled back or returned early after
                           // cancel.
                           _DBHelperParrel.ReleaseWriter();
                       }
                   });
                }
                //序号重编
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                }
                // If any slice failed or a cancel came in, the outer transaction is rolled back
                // and false is returned. Slices that already committed on their own transactions
                // are not touched here.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                // Same order as in the slices: database commit first, then the grid and tree
                // factories.
                _DBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();
                return true;
                #endregion 执行
            }
            catch (Exception exc)
            {
                // Catches exceptions outside the slices, such as a failure while loading a group.
                // The outer transaction is rolled back and the error is logged.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(exc);
                return false;
            }
            finally
            {
                // Releases the outer writer on every path, including the early cancel return.
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// Runs ParentDelete on each loaded target group, using the same outer-transaction and
        /// per-slice-transaction pattern as ParentBatchPaste. Slices are cut by
        /// EditorConfig.TaskCount. The return value of ParentDelete is not read, so only an
        /// exception or a cancel makes this method return false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool DeleteByGroupUUIDs(
            TaskCommand aComm,
            DBKey aKey,
            List<long> aGroupIndexs,
            CopyCutPasteModel aModel)
        {
            // The outer transaction starts before the try, and targets are loaded on this
            // connection. It commits only once every group is done.
            var _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                // A cancel before any work returns false. The finally block still releases the
                // writer.
                if (aComm.IsCancel)
                {
                    return false;
                }

                #region Select

                var _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn {ColumnName = nameof(JW_SeniorAndroidMultiSupremacy.UUID),TableName = JW_SeniorAndroidMultiSupremacy.TableName},
                    new SqlColumn {ColumnName = nameof(JW_SeniorAndroidMultiSupremacy.Tag), TableName = JW_SeniorAndroidMultiSupremacy.TableName},
                };

                #endregion Select


                var _ParentDic = new ConcurrentDictionary<long, long>();
                #region 任务参数
                var _TaskTotalCount = aModel.Indexs.Count * aGroupIndexs.Count;
                //当前进度
                var _TaskCurrentCount = 0;
                //任务结果
                var _TaskResult = true;

                #endregion 任务参数

                #region 执行

                // Groups are handled one after another. Each group's slices run in parallel and
                // all finish before the next group is loaded.
                foreach (var i in aGroupIndexs)
                {
                    // Stops before loading the next group once a slice has failed or a cancel was
                    // requested.
                    if (!_TaskResult || aComm.IsCancel)
                    {
                        break;
                    }
                    //加载节点组
                    var _ParentGroup = BGroup.GetByIndex(_DBHelper.Conn, i);
                    // 按照 TaskCount 分批分割原始数据集合
                    // 并行处理
                    Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aModel.Indexs, EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 8 }, _Batch =>
                   {
                       // Slices that start after a failure or cancel return without touching the
                       // database.
                       if (!_TaskResult || aComm.IsCancel)
                       {
                           return;
                       }
                       // Each slice uses its own helper, connection, transaction and factories, so
                       // parallel slices do not share state apart from the flag and the command.
                       var _DBHelperParrel = new DBHelper(aKey);
                       var _gridAgentParrel = new GridIndexFactory(aKey);
                       var _treeStatusParrel = new TreeEditStatusFactory(aKey);
                       var conn = _DBHelperParrel.Conn;
                       DbTransaction _Tran = null;
                       try
                       {
                           _Tran = conn.BeginTransaction();

                           // Every slice passes the same group UUID. What is deleted is chosen by
                           // the group, not by the slice's indexes.
                           ParentDelete(
                              aComm,
                              conn,
                              aKey,
                              _gridAgentParrel,
                              _treeStatusParrel,
                              _ParentGroup.UUID);
                           //Task出错
                           if (!_TaskResult || aComm.IsCancel)
                           {
                               // On failure or cancel the slice transaction is rolled back before
                               // the factories commit, so its grid and tree entries are dropped.
                               _Tran.Rollback();
                               return;
                           }
                           // Rows commit first, then the grid and tree factories.
                           _Tran.Commit();
                           _gridAgentParrel.Commit();
                           _treeStatusParrel.Commit();
                       }
                       catch (Exception exc)
                       {
                           // A slice exception rolls back, is logged, and sets the shared flag so
                           // the remaining slices and groups stop.
                           _Tran.Rollback();
                           App.Logging.LogContext.GetLogger().Print.Error(exc);
                           _TaskResult = false;
                       }
                       finally
                       {
                           // Always releases this slice's writer, whatever path the slice took.
                           _DBHelperParrel.ReleaseWriter();
                       }
                   });
                }
                //序号重编
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                }
                // A cancel or any failed slice rolls back the outer transaction and returns false.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                // Success path: the outer transaction commits, then both outer factories.
                _DBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();
                return true;
                #endregion 执行
            }
            catch (Exception exc)
            {
                // Exceptions outside the slices roll back the outer transaction and are logged.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(exc);
                return false;
            }
            finally
            {
                // The outer writer is released on every exit.
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 批量-复制-父
        /// </summary>
        /// <param name="aComm">任务命令</param>
        /// <param name="aKey">数据库连接键值</param>
        /// <param name="aGroupIndexs">目标节点组索引</param>
        /// <param name="aModel">复制剪切粘贴数据</param>
        /// <returns>是否成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool BatchCopy(
          TaskCommand aComm,
          DBKey aKey,
          List<long> aGroupIndexs,
          CopyCutPasteModel aModel)
        {
            // Helper on the source database key, aModel.Key. The paste target uses aKey, so the
            // source and target may be different databases.
            var _SourceDBHelper = new DBHelper(aModel.Key);
            // Only the target side opens an outer transaction. Target groups are loaded from it,
            // and renumbering runs on it.
            var _TargetDBHelper = new DBHelper(aKey);
            _TargetDBHelper.BeginTransaction();
            var _GridAgent = new GridIndexFactory(aKey);
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                // A cancel before any work returns false. The finally block releases only the
                // target writer.
                if (aComm.IsCancel)
                {
                    return false;
                }
                var _ParentDic = new ConcurrentDictionary<long, long>();
                #region 任务参数
                var _TaskTotalCount = aModel.Indexs.Count * aGroupIndexs.Count;
                //当前进度
                var _TaskCurrentCount = 0;
                //任务结果
                var _TaskResult = true;

                #endregion 任务参数

                #region 执行

                // Each target group receives a copy of every index in aModel.Indexs, split into
                // TaskCount-sized slices.
                foreach (var i in aGroupIndexs)
                {
                    // Stops before the next group once any slice has failed or a cancel came in.
                    if (!_TaskResult || aComm.IsCancel)
                    {
                        break;
                    }
                    //加载节点组
                    var _ParentGroup = BGroup.GetByIndex(_TargetDBHelper.Conn, i);
                    // 按照 TaskCount 分批分割原始数据集合
                    // 并行处理
                    Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aModel.Indexs, EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 8 }, _Batch =>
                    {
                        // Late slices skip their work after a failure or cancel.
                        if (!_TaskResult || aComm.IsCancel)
                        {
                            return;
                        }
                        // Each slice writes to the target key through its own helper, transaction
                        // and factories.
                        var _DBHelperParrel = new DBHelper(aKey);
                        var _gridAgentParrel = new GridIndexFactory(aKey);
                        var _treeStatusParrel = new TreeEditStatusFactory(aKey);
                        var conn = _DBHelperParrel.Conn;
                        DbTransaction _Tran = null;
                        try
                        {
                            // Inside this transaction, ParentBatchCopy receives only this slice's
                            // indexes (_Batch) and the source key aModel.Key. Each slice therefore
                            // copies a different part of the selection into the same target group.
                            _Tran = conn.BeginTransaction();
                            //批量复制节点
                            if (!ParentBatchCopy(
                                 aComm,
                                 conn,
                                 aKey,
                                 _gridAgentParrel,
                                 _treeStatusParrel,
                                 _Batch,
                                 aModel.EditType,
                                _ParentGroup.UUID,
                                _ParentGroup.ID,
                                aModel.Key))
                            {
                                // A false result fails the whole task and stops later slices and
                                // groups.
                                _TaskResult = false;
                            }

                            //Task出错
                            if (!_TaskResult || aComm.IsCancel)
                            {
                                // Rolling back before the factory commits drops this slice's grid
                                // and tree entries.
                                _Tran.Rollback();
                                return;
                            }
                            // Rows commit first, then the factories.
                            _Tran.Commit();
                            _gridAgentParrel.Commit();
                            _treeStatusParrel.Commit();
                        }
                        catch (Exception exc)
                        {
                            // Exceptions roll back the slice, are logged, and set the shared
                            // failure flag.
                            _Tran.Rollback();
                            App.Logging.LogContext.GetLogger().Print.Error(exc);
                            _TaskResult = false;
                        }
                        finally
                        {
                            // Releases the slice's writer on every path.
                            _DBHelperParrel.ReleaseWriter();
                        }
                    });


                    //ID路径
                    _TreeStatus.Add(EDataType.SeniorAndroidMultiSupremacy, _ParentGroup.UUID);
                    // After all of a group's slices finish, the group is marked in the outer tree
                    // status and queued for renumbering. The dictionary is keyed by group UUID, so
                    // a group listed twice is renumbered once.
                    _ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;
                }
                //序号重编
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    // Renumbering runs on the target connection inside the outer transaction. If
                    // the cancel check below then rolls back, the renumbering is undone with it.
                    RepeatValid(_TargetDBHelper.Conn, _ParentDic.Keys.ToList());
                }

                // A cancel or any failed slice rolls back the outer target transaction and returns
                // false.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _TargetDBHelper.Rollback();
                    return false;
                }
                // Success path: target commit first, then the outer grid and tree factories.
                _TargetDBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();
                return true;
                #endregion 执行
            }
            catch (Exception exc)
            {
                // Exceptions outside the slices roll back the target transaction and are logged.
                _TargetDBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(exc);
                return false;
            }
            finally
            {
                // Only the target writer is released, because only the target helper opened a
                // transaction here.
                _TargetDBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 粘贴-父
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aKey">数据库连接键值</param>
        /// <param name="aEditType">待粘贴几点类型（剪切、复制）</param>
        /// <param name="aOldGroupUUID">原节点组UUId，剪切用于批量更新节点树组，复制用于查询复制数据</param>
        /// <param name="aNewGroupUUID">新节点组UUId</param>
        /// <param name="aGridAgent">序号管理代理</param>
        /// <param name="aTreeStatus">状态管理代理</param>
        /// <returns>是否成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParentPaste(
            TaskCommand aComm,
            DbConnection aConn,
            DBKey aKey,
            GridIndexFactory aGridAgent,
            TreeEditStatusFactory aTreeStatus,
            CopyCutPasteType aEditType,
            long aOldGroupUUID,
            long aNewPlanUUID,
            long aNewPlanID,
            long aNewGroupUUID,
            long aNewGroupID)
        {
            // Writes through the caller's connection and factories. Committing or rolling back is
            // left to the caller.
            try
            {
                // A cancel before dispatch returns false without writing anything.
                if (aComm.IsCancel)
                {
                    return false;
                }
                // Picks the copy or move path from the edit type. Both take the same arguments:
                // the old group UUID, plus the new plan and group identifiers.
                switch (aEditType)
                {
                    // The records of the old group are left in place, and copies go into the new
                    // group.
                    case CopyCutPasteType.Copy:
                        return Copy(
                            aComm,
                            aConn,
                            aKey,
                            aGridAgent,
                            aTreeStatus,
                            aOldGroupUUID,
                            aNewPlanUUID,
                            aNewPlanID,
                            aNewGroupUUID,
                            aNewGroupID);

                    // Copies into the new group, then deletes or re-tags the records in the old
                    // group.
                    case CopyCutPasteType.Cut:
                        return Cut(
                            aComm,
                            aConn,
                            aKey,
                            aGridAgent,
                            aTreeStatus,
                            aOldGroupUUID,
                            aNewPlanUUID,
                            aNewPlanID,
                            aNewGroupUUID,
                            aNewGroupID);
                    // Any other edit type counts as success, with nothing written.
                    default:
                        return true;
                }
            }
            catch (Exception exc)
            {
                // Copy and Cut catch their own exceptions. This catch covers failures in the
                // cancel check or the dispatch itself.
                App.Logging.LogContext.GetLogger().Print.Error(exc);
                return false;
            }
        }

        /// <summary>
        /// 移动-父
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aKey">数据库连接键值</param>
        /// <param name="aOldGroupUUID">原节点组UUId，剪切用于批量更新节点树组，复制用于查询复制数据</param>
        /// <param name="aNewGroupUUID">新节点组UUId</param>
        /// <param name="aGridAgent">序号管理代理</param>
        /// <param name="aTreeStatus">状态管理代理</param>
        /// <returns>是否成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool Cut(
            TaskCommand aComm,
            DbConnection aConn,
            DBKey aKey,
            GridIndexFactory aGridAgent,
            TreeEditStatusFactory aTreeStatus,
            long aOldGroupUUID,
            long aNewPlanUUID,
            long aNewPlanID,
            long aNewGroupUUID,
            long aNewGroupID)
        {
            try
            {
                // A cancel before any query returns false.
                if (aComm.IsCancel)
                {
                    return false;
                }

                #region Select

                // GroupUUID is read so the original group can be queued for renumbering, and Tag
                // is read to decide whether each original is deleted or re-tagged.
                var _SelectColumnss = new[]
                {
                    new SqlColumn {ColumnName = nameof(JW_SeniorAndroidMultiSupremacy.UUID),TableName = JW_SeniorAndroidMultiSupremacy.TableName},
                    new SqlColumn {ColumnName = nameof(JW_SeniorAndroidMultiSupremacy.GroupUUID), TableName = JW_SeniorAndroidMultiSupremacy.TableName},
                    new SqlColumn {ColumnName = nameof(JW_SeniorAndroidMultiSupremacy.ID), TableName = JW_SeniorAndroidMultiSupremacy.TableName},
                    new SqlColumn {ColumnName = nameof(JW_SeniorAndroidMultiSupremacy.PlanUUID), TableName = JW_SeniorAndroidMultiSupremacy.TableName},
                    new SqlColumn {ColumnName = nameof(JW_SeniorAndroidMultiSupremacy.PlanID), TableName = JW_SeniorAndroidMultiSupremacy.TableName},
                    new SqlColumn {ColumnName = nameof(JW_SeniorAndroidMultiSupremacy.Tag), TableName = JW_SeniorAndroidMultiSupremacy.TableName}
                };

                #endregion Select

                #region Update

                // Only Tag and LastUpdateTime are written back to the originals that are kept.
                var _UpdateColumnss = new[]
                {
                    nameof(JW_SeniorAndroidMultiSupremacy.Tag),
                    nameof(JW_SeniorAndroidMultiSupremacy.LastUpdateTime)
                };

                #endregion Update

                #region Var

                // Collects both the new group and each original group, so both sides of the move
                // get renumbered.
                var _ParentDic = new ConcurrentDictionary<long, long>();

                #endregion Var

                #region SQL查询条件组装

                var _SqlWheres = new List<SqlWhere>();

                // Selects every record whose GroupUUID equals the old group's UUID.
                var _SqlWhere = mDal.GetWhereEqual(
                    ESqlConnectionSign.And,
                    nameof(JW_SeniorAndroidMultiSupremacy.GroupUUID),
                    aOldGroupUUID);
                _SqlWheres.Add(_SqlWhere);

                #endregion SQL查询条件组装

                #region 执行

                // The update and delete commands are built once with a 0 placeholder. Each row
                // sets the UUID parameter before running them, so the same command objects are
                // reused for every row.
                using (var _SelectCommand = mDal.GetSelectCommand(aConn, _SqlWheres, null, null, _SelectColumnss))
                {
                    // This command comes from GetUpdateCommand and updates rows despite its name.
                    // It is used in the default branch below.
                    using (var _InsertCommand = mDal.GetUpdateCommand(aConn, 0, _UpdateColumnss))
                    {
                        using (var _DeleteCommand = mDal.GetDeleteCommand(aConn, 0))
                        {
                            // The reader stays open while copy, update and delete commands run on
                            // the same connection.
                            using (var _Reader = mDal.ExecuteReader(_SelectCommand))
                            {
                                // A null reader skips the row loop and goes straight to the
                                // renumbering step.
                                if (_Reader != null)
                                {
                                    while (_Reader.Read())
                                    {
                                        // A cancel in the middle of the rows returns false. Rows
                                        // already handled remain in the caller's transaction, and
                                        // the callers shown roll that transaction back on cancel.
                                        if (aComm.IsCancel)
                                        {
                                            return false;
                                        }
                                        // The model is filled only with the six selected columns.
                                        var model = new MSeniorAndroidMultiSupremacy();
                                        ReaderToModel(_Reader, model, _SelectColumnss);
                                        //生成节点UUID
                                        var _UUID = GuidFactory.GetGuid(aKey);
                                        // Duplicates the source row under the fresh UUID into the
                                        // new plan and group. For example, a row in group A being
                                        // cut to group B is written as a new row in B and then
                                        // handled in A below.
                                        var _CopyCommand = mDal.GetCopyCommand(
                                            aConn,
                                            model.UUID,
                                            aNewPlanUUID,
                                            aNewPlanID,
                                            aNewGroupUUID,
                                            aNewGroupID, _UUID);
                                        //复制成功
                                        mDal.ExecuteNonQuery(_CopyCommand);
                                        //PID路径
                                        aGridAgent.Add(EDataType.SeniorAndroidMultiSupremacy, aNewGroupUUID, _UUID);
                                        //ID路径
                                        aTreeStatus.Add(EDataType.SeniorAndroidMultiSupremacy, aNewGroupUUID);
                                        // Marks the new group in the local renumbering set.
                                        _ParentDic[aNewGroupUUID] = aNewGroupUUID;
                                        #region 原数据处理

                                        switch (model.Tag)
                                        {
                                            // An original tagged Add is removed outright: its grid
                                            // entry is deleted first, then its row.
                                            case ETagType.Add:
                                                //原数据为新增状态，复制移动后删除数据
                                                aGridAgent.Delete(EDataType.SeniorAndroidMultiSupremacy, model.UUID);
                                                // Binds this row's UUID into the shared delete
                                                // command before running it.
                                                mDal.SetParameter(_DeleteCommand, nameof(JW_SeniorAndroidMultiSupremacy.UUID), model.UUID);
                                                mDal.ExecuteNonQuery(_DeleteCommand);
                                                break;

                                            // Any other tag keeps the original row and re-tags it
                                            // as Update with the current local time.
                                            default:
                                                //更新节点树组（原节点组）
                                                model.Tag = ETagType.Update;
                                                model.LastUpdateTime = DateTime.Now;
                                                // The UUID is bound first, then Tag and
                                                // LastUpdateTime are bound from the model through
                                                // the same column list that built the command.
                                                mDal.SetParameter(_InsertCommand, nameof(JW_SeniorAndroidMultiSupremacy.UUID), model.UUID);
                                                mDal.SetParameter(_InsertCommand, model, _UpdateColumnss);
                                                mDal.ExecuteNonQuery(_InsertCommand);
                                                break;
                                        }

                                        #endregion 原数据处理

                                        //ID路径
                                        aTreeStatus.Add(EDataType.SeniorAndroidMultiSupremacy, model.GroupUUID);
                                        // The original group is added too, so with a move from A
                                        // to B the set ends up holding both A and B.
                                        _ParentDic[model.GroupUUID] = model.GroupUUID;
                                    }
                                }
                            }
                        }
                    }
                }
                // A cancel after the reader finishes returns false before renumbering.
                if (aComm.IsCancel)
                {
                    return false;
                }
                //序号重编
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    // Renumbers every touched group on the caller's connection, inside the
                    // caller's transaction.
                    RepeatValid(aConn, _ParentDic.Keys.ToList());
                }
                // True even when the old group had no rows.
                return true;
                #endregion 执行
            }
            catch (Exception exc)
            {
                // Logs the error and returns false. Rolling back the partial writes is left to the
                // caller.
                App.Logging.LogContext.GetLogger().Print.Error(exc);
                return false;
            }
        }

        /// <summary>
        /// 复制-父
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aKey">数据库连接键值</param>
        /// <param name="aOldGroupUUID">原节点组UUId，用于查询复制数据</param>
        /// <param name="aNewGroupUUID">新节点组UUId</param>
        /// <param name="aGridAgent">序号管理代理</param>
        /// <param name="aTreeStatus">状态管理代理</param>
        /// <returns>是否成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool Copy(
           TaskCommand aComm,
           DbConnection aConn,
           DBKey aKey,
           GridIndexFactory aGridAgent,
           TreeEditStatusFactory aTreeStatus,
           long aOldGroupUUID,
           long aNewPlanUUID,
           long aNewPlanID,
           long aNewGroupUUID,
           long aNewGroupID)
        {
            try
            {
                // A cancel before any query returns false.
                if (aComm.IsCancel)
                {
                    return false;
                }
                #region Select

                // Only UUID is needed, because the copy command takes the source UUID together
                // with the new plan and group identifiers.
                var _SelectColumns = new[]
                {
                    new SqlColumn {ColumnName = nameof(JW_SeniorAndroidMultiSupremacy.UUID),TableName = JW_SeniorAndroidMultiSupremacy.TableName}
                };

                #endregion Select

                #region Var

                // Only the new group is ever added here, so it holds at most one key.
                var _ParentDic = new ConcurrentDictionary<long, long>();

                #endregion Var

                #region SQL查询条件组装

                var _SqlWheres = new List<SqlWhere>();

                // Selects the records of the source group given by aOldGroupUUID.
                var _SqlWhere = mDal.GetWhereEqual(
                    ESqlConnectionSign.And,
                    nameof(JW_SeniorAndroidMultiSupremacy.GroupUUID),
                    aOldGroupUUID);
                _SqlWheres.Add(_SqlWhere);

                #endregion SQL查询条件组装

                #region 执行

                // The reader stays open while a copy command runs for each row on the same
                // connection.
                using (var _SelectCommand = mDal.GetSelectCommand(aConn, _SqlWheres, null, null, _SelectColumns))
                {
                    using (var _Reader = mDal.ExecuteReader(_SelectCommand))
                    {
                        // A null reader means no rows are copied, and true is still returned.
                        if (_Reader != null)
                        {
                            while (_Reader.Read())
                            {
                                // A cancel between rows returns false. Copies already written stay
                                // in the caller's transaction.
                                if (aComm.IsCancel)
                                {
                                    return false;
                                }
                                // The model carries only the source UUID.
                                var model = new MSeniorAndroidMultiSupremacy();
                                ReaderToModel(_Reader, model, _SelectColumns);

                                //生成节点UUID
                                var _UUID = GuidFactory.GetGuid(aKey);

                                // A new copy command is built for each row from the source UUID
                                // and a freshly generated UUID, placing the copy in the new plan
                                // and group.
                                var _CopyCommand = mDal.GetCopyCommand(
                                    aConn,
                                    model.UUID,
                                    aNewPlanUUID,
                                    aNewPlanID,
                                    aNewGroupUUID,
                                    aNewGroupID, _UUID);

                                //复制成功
                                mDal.ExecuteNonQuery(_CopyCommand);
                                //PID路径
                                aGridAgent.Add(EDataType.SeniorAndroidMultiSupremacy, aNewGroupUUID, _UUID);
                                //ID路径
                                aTreeStatus.Add(EDataType.SeniorAndroidMultiSupremacy, aNewGroupUUID);
                                // Adding the same group key for every row leaves a single entry.
                                _ParentDic[aNewGroupUUID] = aNewGroupUUID;
                            }
                        }
                    }
                }
                // A cancel after all rows returns false and skips renumbering.
                if (aComm.IsCancel)
                {
                    return false;
                }
                //序号重编
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    // Renumbers only the new group, on the caller's connection and inside its
                    // transaction.
                    RepeatValid(aConn, _ParentDic.Keys.ToList());
                }
                // True also when the source group had no rows.
                return true;
                #endregion 执行
            }
            catch (Exception exc)
            {
                // Exceptions are logged and reported as false. The caller decides whether to roll
                // back.
                App.Logging.LogContext.GetLogger().Print.Error(exc);
                return false;
            }
        }

        #endregion 静态操作方法
    }
}
