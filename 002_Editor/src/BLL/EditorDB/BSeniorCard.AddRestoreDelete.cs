/*
 * Implements add, restore, delete and delete-and-re-add for rows of the JW_SeniorCard table, plus
 * a helper that strips URL parameters from chosen link columns of a card model. The four public
 * bulk methods share one pattern: open a DBHelper and begin a transaction, create a grid index
 * agent and a tree edit status agent, walk the given ids in parallel groups while reporting
 * progress to the TaskCommand, then commit the database before the two agents. They roll back when
 * cancellation or a failure is found after the loop, or when an exception is thrown. ParentRestore
 * and ParentDelete instead work on a connection and agents supplied by the caller and call no
 * commit themselves. They handle every card whose GroupUUID equals one parent id, physically
 * delete cards tagged Add, and run RepeatValid for that parent unless
 * EditorConfig.IgnoreRepeatCheck is nonzero.
 */
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 资源位信息表（JW_SeniorCard）业务处理
    /// </summary>
    public partial class BSeniorCard
    {
        #region 私有方法

        /// <summary>
        /// 修复信息模型中指定列的链接地址
        /// </summary>
        /// <param name="aModel">信息模型</param>
        /// <param name="aColumns">列名列表</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static bool RepairUrl(MSeniorCard aModel, List<string> aColumns)
        {
            // Returns true only when at least one listed column was actually rewritten. Column
            // names other than TargetUrl, ProUrl1 and ProUrl2 are ignored, and a name listed twice
            // runs RemoveUrlParameter again on the already edited value. A null aColumns throws
            // inside the try and ends in the catch, so the result is false.
            try
            {
                bool changed = false;
                // A null model means nothing can change, so false is returned before the column
                // list is read.
                if (aModel == null)
                {
                    return false;
                }
                foreach (string column in aColumns)
                {
                    if (column == "TargetUrl")
                    {
                        // RemoveUrlParameter reports in Result whether it produced a new value.
                        // When it did not, the property keeps its old text and changed stays as it
                        // was.
                        URLEditResult editResult = UrlParameterEditing.UrlParameterEditor.RemoveUrlParameter(aModel.TargetUrl);
                        if (!editResult.Result)
                        {
                            continue;
                        }
                        aModel.TargetUrl = editResult.NewValue;
                        // changed is set only after a successful assignment, which is what lets
                        // the caller tell a rewritten model from an untouched one.
                        changed = true;
                    }
                    else if (column == "ProUrl1")
                    {
                        // ProUrl1 follows the same rule as TargetUrl: only a successful edit
                        // replaces the property.
                        URLEditResult editResult = UrlParameterEditing.UrlParameterEditor.RemoveUrlParameter(aModel.ProUrl1);
                        if (!editResult.Result)
                        {
                            continue;
                        }
                        aModel.ProUrl1 = editResult.NewValue;
                        changed = true;
                    }
                    else if (column == "ProUrl2")
                    {
                        // ProUrl2 is handled the same way; each of the three columns is edited
                        // independently of the others.
                        URLEditResult editResult = UrlParameterEditing.UrlParameterEditor.RemoveUrlParameter(aModel.ProUrl2);
                        if (!editResult.Result)
                        {
                            continue;
                        }
                        aModel.ProUrl2 = editResult.NewValue;
                        changed = true;
                    }
                }
                // Example: with columns TargetUrl and ProUrl2, where only the ProUrl2 edit
                // succeeds, TargetUrl is left as it was and the method returns true.
                return changed;
            }
            catch (Exception e)
            {
                // Any exception is logged and reported as false, but properties already rewritten
                // before it stay rewritten on the model.
                LogContext.GetLogger().Print.Error("维修处理指定父节点走位图序列错误", e);
                return false;
            }
        }

        #endregion

        #region 新增操作

        /// <summary>
        /// 新增指定父编号集合
        /// </summary>
        /// <param name="aComm">任务命令</param>
        /// <param name="aKey">数据库链接串</param>
        /// <param name="aParents">父数据列表</param>
        /// <param name="aData">信息模型</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool Add(TaskCommand aComm, DBKey aKey, List<long> aParents, MSeniorCard aData)
        {
            #region 准备数据

            // The transaction is begun before the try, so the catch and finally blocks always see
            // a started transaction. ReleaseWriter in finally runs on every exit, including the
            // early cancel return.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            // The grid index and tree edit status agents are bound to the same key. They are
            // committed only after the database commit succeeds.
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {

                #region 是否取消

                // A task cancelled before any work returns false at once without committing
                // anything, and the finally block still releases the writer.
                if (aComm.IsCancel)
                {
                    return false;
                }

                #endregion

                #endregion

                #region 新增

                SqlColumn[] _ParentSelectColumns = new SqlColumn[] { new SqlColumn() { ColumnName = "UUID", TableName = JW_Group.TableName },
                                    new SqlColumn() { ColumnName = "TaskPath", TableName = JW_Group.TableName },
                                    new SqlColumn() { ColumnName = "EditGroupUUID", TableName = JW_Group.TableName },
                                    new SqlColumn() { ColumnName = "Path", TableName = JW_Group.TableName } };

                // Progress is counted against the number of parent ids. With an empty list no item
                // is visited and no progress is reported.
                int _TaskTotalCount = aParents.Count;
                int _TaskCurrentCount = 0;
                // _TaskResult is checked by every worker and again after the loops. Once it is
                // false, remaining items are skipped and the transaction is rolled back.
                bool _TaskResult = true;

                #region 多线程处理

                // The ids are split into groups by EditorConfig.TaskCount. Both the groups and the
                // ids inside each group are processed in parallel, so the order in which ids are
                // handled is not fixed.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aParents, EditorConfig.TaskCount), aGroup =>
                {
                    Parallel.ForEach(aGroup, aParentUUID => {
                        // Workers check cancellation and failure before doing anything, so items
                        // not yet started are skipped once either is seen.
                        if (aComm.IsCancel || !_TaskResult)
                        {
                            return;
                        }

                        #region 更新进度

                        // The counter is shared by all workers, so it is raised with
                        // Interlocked.Increment. For 10 parents, the worker whose increment makes
                        // 10 reports 10 of 10.
                        Interlocked.Increment(ref _TaskCurrentCount);
                        // This guard keeps a zero total from reaching ReportValue.
                        if (_TaskTotalCount > 0)
                        {
                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                        }

                        #endregion
                    });

                });

                #endregion

                #region 判断是否取消

                // Cancellation or a failed item found after the loops discards all work in the
                // transaction and returns false.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                #endregion

                #endregion

                #region 提交事务

                // The database commits first. If that throws, the catch rolls back and the grid
                // index and tree status agents are never committed.
                _DBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();
                return true;

                #endregion
            }
            catch (Exception ex)
            {
                #region 回滚事务

                // On any exception the transaction is rolled back, the error is logged, and false
                // is returned instead of rethrowing.
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;

                #endregion
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        #endregion

        #region 还原操作

        /// <summary>
        /// 从垃圾站恢复指定编号集合
        /// </summary>
        /// <param name="aComm">任务命令</param>
        /// <param name="aKey">数据库链接串</param>
        /// <param name="aSelectUuids">选定行的编号集合</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool Restore(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            #region 准备数据

            // Uses the same transaction, agent and commit pattern as Add, with progress counted
            // over the selected ids.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {

                #region 是否取消

                // As in Add, a cancel seen here returns false without committing, and finally
                // releases the writer.
                if (aComm.IsCancel)
                {
                    return false;
                }

                #endregion

                #endregion

                #region 还原

                SqlColumn[] _SelectColumns = new SqlColumn[] { new SqlColumn() { ColumnName = nameof(MSeniorCard.UUID), TableName = JW_SeniorCard.TableName },
                                new SqlColumn() { ColumnName = nameof(MSeniorCard.GroupUUID), TableName = JW_SeniorCard.TableName },
                                new SqlColumn() { ColumnName = nameof(MSeniorCard.Tag), TableName = JW_SeniorCard.TableName } };

                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();

                // Each selected id adds one step of progress, so the report reaches the list count
                // once every id has been visited.
                int _TaskTotalCount = aSelectUuids.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                #region 多线程处理

                // Ids are grouped by EditorConfig.TaskCount and handled in parallel at both
                // levels, as in Add.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount), aGroup =>
                {
                    Parallel.ForEach(aGroup, aUUID => {
                        if (aComm.IsCancel || !_TaskResult)
                        {
                            return;
                        }

                        #region 更新进度

                        // Interlocked keeps the shared counter exact while many workers increment
                        // it at once.
                        Interlocked.Increment(ref _TaskCurrentCount);
                        if (_TaskTotalCount > 0)
                        {
                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                        }

                        #endregion
                    });

                });

                #endregion

                #region 判断是否忽略修复

                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    #region 更新同级别重复(不进行事务控制)

                    BSeniorCard.RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());

                    #endregion

                }

                #endregion

                #endregion

                #region 判断是否取消

                // Cancellation or failure seen after the loops rolls the whole transaction back
                // and returns false.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                #endregion

                #region 提交事务

                // The database commits first, then the grid index, then the tree edit status, in
                // the same order as Add.
                _DBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();
                return true;

                #endregion
            }
            catch (Exception ex)
            {
                #region 回滚事务

                // Any exception rolls back, logs and returns false, and finally releases the
                // writer.
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;

                #endregion
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 还原指定父节点下的信息
        /// </summary>
        /// <param name="aComm">任务命令</param>
        /// <param name="aConn">数据库链接</param>
        /// <param name="aKey">数据库链接串</param>
        /// <param name="aGridAgent">走位图代理实例</param>
        /// <param name="aTreeStatus">树形编辑状态代理实例</param>
        /// <param name="aUUID">信息内码</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool ParentRestore(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aUUID)
        {
            // Runs on the caller's connection and agents. It opens no transaction and commits
            // nothing, so the caller decides whether these restores and deletes are kept,
            // including after a false result.
            try
            {
                #region 是否取消

                if (aComm.IsCancel)
                {
                    return false;
                }

                #endregion

                #region 还原
                // Only UUID, GroupUUID and Tag are read. That is all the loop needs to choose
                // between restore and delete and to record the parent.
                SqlColumn[] _SelectColumns = new SqlColumn[] { new SqlColumn() { ColumnName = nameof(MSeniorCard.UUID), TableName = JW_SeniorCard.TableName },
                                new SqlColumn() { ColumnName = nameof(MSeniorCard.GroupUUID), TableName = JW_SeniorCard.TableName },
                                new SqlColumn() { ColumnName = nameof(MSeniorCard.Tag), TableName = JW_SeniorCard.TableName } };

                // Keys are parent ids. Because the select filters on GroupUUID equal to aUUID, the
                // dictionary holds at most one key, aUUID itself.
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();

                List<SqlWhere> whereList = new List<SqlWhere>();
                // The single equality filter selects every card whose GroupUUID is aUUID.
                SqlWhere where = _SeniorCard.GetWhereEqual(ESqlConnectionSign.And, nameof(MSeniorCard.GroupUUID), aUUID);
                whereList.Add(where);

                #region 使用Sql方式还原

                // The restore and delete commands are built once and reused for every row by
                // resetting the UUID parameter. The using blocks dispose the reader and all three
                // commands on every exit, including a return from inside the loop.
                using (DbCommand selectCmd = _SeniorCard.GetSelectCommand(aConn, whereList, null, null, _SelectColumns))
                using (DbCommand restoreCmd = _SeniorCard.GetRestoreCommand(aConn, 0))
                using (DbCommand deleteCmd = _SeniorCard.GetDeleteCommand(aConn, 0))
                using (DbDataReader reader = _SeniorCard.ExecuteReader(selectCmd))
                {
                    // A null reader is treated as no rows: the method goes to the repeat check
                    // with an empty dictionary and returns true.
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            #region 是否取消

                            // Cancellation is checked per row, so rows already restored or deleted
                            // before it stay applied on the caller's connection.
                            if (aComm.IsCancel)
                            {
                                return false;
                            }

                            #endregion
                            MSeniorCard card = new MSeniorCard();

                            #region 对象实体赋值

                            // ReaderToModel fills only the three selected columns; other card
                            // fields keep their defaults.
                            ReaderToModel(reader, card, _SelectColumns);

                            #endregion

                            #region 还原处理

                            // Cards tagged Add are removed for good, from both the grid index and
                            // the table, instead of being restored.
                            if (card.Tag == ETagType.Add)
                            {
                                aGridAgent.Delete(EDataType.SeniorCard, card.UUID);
                                _SeniorCard.SetParameter(deleteCmd, nameof(MSeniorCard.UUID), card.UUID);
                                _SeniorCard.ExecuteNonQuery(deleteCmd);

                            }
                            else
                            {
                                // Every card with any other tag goes through the restore command,
                                // keyed by the card's UUID.
                                _SeniorCard.SetParameter(restoreCmd, nameof(MSeniorCard.UUID), card.UUID);
                                _SeniorCard.ExecuteNonQuery(restoreCmd);
                            }
                            // Indexer assignment makes repeated parents harmless, since the same
                            // GroupUUID just overwrites its own entry.
                            _ParentDic[card.GroupUUID] = card.GroupUUID;

                            // The parent is reported to the tree edit status agent once per row,
                            // in both the delete and the restore branch.
                            aTreeStatus.Add(EDataType.SeniorCard, card.GroupUUID);

                            #endregion
                        }
                    }
                }
                #endregion


                #region 判断是否忽略修复

                // RepeatValid runs only when EditorConfig.IgnoreRepeatCheck is 0 and at least one
                // row was handled; with no rows it is skipped.
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    #region 更新同级别重复(不进行事务控制)

                    BSeniorCard.RepeatValid(aConn, _ParentDic.Keys.ToList());

                    #endregion

                }

                #endregion

                #endregion

                // True means every row found was handled without cancellation or exception, and
                // this includes the case of no rows.
                return true;
            }
            catch (Exception ex)
            {
                // Errors are logged and turned into false; nothing is rolled back here, because
                // the transaction belongs to the caller.
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        #endregion

        #region 删除操作

        /// <summary>
        /// 删除指定编号集合
        /// </summary>
        /// <param name="aComm">任务命令</param>
        /// <param name="aKey">数据库链接串</param>
        /// <param name="aSelectUuids">选定行的编号集合</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool Delete(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            #region 准备数据

            // Uses the same transaction and agent setup as Add and Restore, released in finally on
            // every path.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {

                #region 是否取消

                // An early cancel returns false without committing; the finally block still
                // releases the writer.
                if (aComm.IsCancel)
                {
                    return false;
                }

                #endregion

                #endregion

                #region 删除

                SqlColumn[] _SelectColumns = new SqlColumn[] { new SqlColumn() { ColumnName = nameof(MSeniorCard.UUID), TableName = JW_SeniorCard.TableName },
                                new SqlColumn() { ColumnName = nameof(MSeniorCard.GroupUUID), TableName = JW_SeniorCard.TableName },
                                new SqlColumn() { ColumnName = nameof(MSeniorCard.Tag), TableName = JW_SeniorCard.TableName } };

                string[] _UpdateColumns = new string[] { nameof(MSeniorCard.Tag), nameof(MSeniorCard.LastUpdateTime) };
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();

                // Progress is measured against the count of selected ids.
                int _TaskTotalCount = aSelectUuids.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                #region 多线程处理

                // Ids are grouped by EditorConfig.TaskCount, and the groups and their members run
                // in parallel.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount), aGroup => {
                    Parallel.ForEach(aGroup, aUUID => {
                        if (aComm.IsCancel || !_TaskResult)
                        {
                            return;
                        }

                        #region 更新进度

                        // The shared counter is incremented atomically before each progress
                        // report.
                        Interlocked.Increment(ref _TaskCurrentCount);
                        if (_TaskTotalCount > 0)
                        {
                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                        }

                        #endregion
                    });

                });

                #endregion

                #region 判断是否忽略修复

                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    #region 更新同级别重复(不进行事务控制)

                    BSeniorCard.RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());

                    #endregion

                }

                #endregion

                #endregion

                #region 判断是否取消

                // A cancel or failure found here undoes the whole transaction.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                #endregion

                #region 提交事务

                // The database commits before the grid index and tree status agents, so a failed
                // database commit leaves both agents uncommitted.
                _DBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();
                return true;

                #endregion
            }
            catch (Exception ex)
            {
                #region 回滚事务

                // Exceptions roll back, are logged, and surface only as a false result.
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;

                #endregion
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 删除指定父节点下的信息
        /// </summary>
        /// <param name="aComm">任务命令</param>
        /// <param name="aConn">数据库链接</param>
        /// <param name="aKey">数据库链接串</param>
        /// <param name="aGridAgent">走位图代理实例</param>
        /// <param name="aTreeStatus">树形编辑状态代理实例</param>
        /// <param name="aUUID">信息内码</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool ParentDelete(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aUUID)
        {
            // Uses the caller's connection and agents and commits nothing. Physical deletes and
            // soft-delete updates made before a cancel or error stay on that connection for the
            // caller to keep or roll back.
            try
            {
                #region 是否取消

                if (aComm.IsCancel)
                {
                    return false;
                }

                #endregion

                #region 使用Sql方式删除

                // UUID, GroupUUID and Tag are enough to pick between a physical delete and a soft
                // delete and to record the parent.
                SqlColumn[] _SelectColumns = new SqlColumn[] { new SqlColumn() { ColumnName = nameof(MSeniorCard.UUID), TableName = JW_SeniorCard.TableName },
                                new SqlColumn() { ColumnName = nameof(MSeniorCard.GroupUUID), TableName = JW_SeniorCard.TableName },
                                new SqlColumn() { ColumnName = nameof(MSeniorCard.Tag), TableName = JW_SeniorCard.TableName } };
                // These are the only columns the update command writes, so they must match the
                // properties set on the card before each update.
                string[] _UpdateColumns = new string[] { nameof(MSeniorCard.Tag), nameof(MSeniorCard.LastUpdateTime) };
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                List<SqlWhere> whereList = new List<SqlWhere>();
                // Selects every card under the parent aUUID.
                SqlWhere where = _SeniorCard.GetWhereEqual(ESqlConnectionSign.And, nameof(MSeniorCard.GroupUUID), aUUID);
                whereList.Add(where);

                // The select, update and delete commands are created once and reused per row. The
                // using blocks dispose them and the reader on every exit.
                using (DbCommand selectCmd = _SeniorCard.GetSelectCommand(aConn, whereList, null, null, _SelectColumns))
                using (DbCommand updateCmd = _SeniorCard.GetUpdateCommand(aConn, 0, _UpdateColumns))
                using (DbCommand deleteCmd = _SeniorCard.GetDeleteCommand(aConn, 0))
                using (DbDataReader reader = _SeniorCard.ExecuteReader(selectCmd))
                {
                    // A null reader counts as no rows, and the method then returns true.
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            #region 是否取消

                            // Rows handled before a cancel stay changed on the caller's
                            // connection.
                            if (aComm.IsCancel)
                            {
                                return false;
                            }

                            #endregion
                            MSeniorCard card = new MSeniorCard();

                            #region 对象实体赋值

                            // Only the three selected columns are copied into the fresh model.
                            ReaderToModel(reader, card, _SelectColumns);

                            #endregion

                            #region 删除处理

                            // Cards tagged Add are removed from the grid index and physically
                            // deleted. All other cards are soft-deleted.
                            if (card.Tag == ETagType.Add)
                            {
                                aGridAgent.Delete(EDataType.SeniorCard, card.UUID);
                                _SeniorCard.SetParameter(deleteCmd, nameof(MSeniorCard.UUID), card.UUID);
                                _SeniorCard.ExecuteNonQuery(deleteCmd);

                            }
                            else
                            {
                                // Marking the card deleted and stamping LastUpdateTime with local
                                // DateTime.Now supplies exactly the two _UpdateColumns values.
                                card.Tag = ETagType.Delete;
                                card.LastUpdateTime = DateTime.Now;
                                // The UUID parameter picks the row, and the second SetParameter
                                // copies Tag and LastUpdateTime from the card into the command.
                                _SeniorCard.SetParameter(updateCmd, nameof(MSeniorCard.UUID), card.UUID);
                                _SeniorCard.SetParameter(updateCmd, card, _UpdateColumns);
                                _SeniorCard.ExecuteNonQuery(updateCmd);
                            }
                            // All rows share GroupUUID aUUID, so this leaves a single key.
                            _ParentDic[card.GroupUUID] = card.GroupUUID;

                            // Each handled row also notifies the tree edit status agent for the
                            // parent.
                            aTreeStatus.Add(EDataType.SeniorCard, card.GroupUUID);

                            #endregion
                        }
                    }
                }
                #endregion



                #region 判断是否忽略修复

                // Repeat validation on the caller's connection runs only when IgnoreRepeatCheck is
                // 0 and a row was handled.
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    #region 更新同级别重复(不进行事务控制)

                    BSeniorCard.RepeatValid(aConn, _ParentDic.Keys.ToList());

                    #endregion

                }

                #endregion

                #region 判断是否忽略修复

                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    #region 更新同级别重复(不进行事务控制)

                    BSeniorCard.RepeatValid(aConn, _ParentDic.Keys.ToList());

                    #endregion

                }

                #endregion

                // Reaching this point means every row found was handled; an empty parent also
                // yields true.
                return true;
            }
            catch (Exception ex)
            {
                // Failures are logged and returned as false, leaving rollback to the caller.
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 删除并新增指定编号集合
        /// </summary>
        /// <param name="aComm">任务命令</param>
        /// <param name="aKey">数据库链接串</param>
        /// <param name="aSelectUuids">选定行的编号集合</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool DeleteReAdd(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            #region 准备数据

            // Uses the same transaction, agent and commit pattern as the other bulk methods.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {

                #region 是否取消

                // A cancel before work starts returns false; the writer is still released in
                // finally.
                if (aComm.IsCancel)
                {
                    return false;
                }

                #endregion

                #endregion

                #region 删除并新增

                // Besides the UUID and parent, the tag is read,
                // which are the fields needed to place a re-added card.
                SqlColumn[] _SelectColumns = new SqlColumn[] { new SqlColumn() { ColumnName = nameof(MSeniorCard.UUID), TableName = JW_SeniorCard.TableName },
                                new SqlColumn() { ColumnName = nameof(MSeniorCard.GroupUUID), TableName = JW_SeniorCard.TableName },
                                new SqlColumn() { ColumnName = nameof(MSeniorCard.Tag), TableName = JW_SeniorCard.TableName } };

                string[] _UpdateColumns = new string[] { nameof(MSeniorCard.Tag), nameof(MSeniorCard.LastUpdateTime) };
                // The progress total is the number of selected ids, and the shared counter starts
                // at zero.
                int _TaskTotalCount = aSelectUuids.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                #region 多线程处理

                // Groups sized by EditorConfig.TaskCount are processed in parallel, and so are the
                // ids inside each group.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount), aGroup =>
                {
                    Parallel.ForEach(aGroup, aUUID => {
                        if (aComm.IsCancel || !_TaskResult)
                        {
                            return;
                        }

                        #region 更新进度

                        // The atomic increment keeps the count exact across workers before it is
                        // reported.
                        Interlocked.Increment(ref _TaskCurrentCount);
                        if (_TaskTotalCount > 0)
                        {
                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                        }

                        #endregion
                    });

                });

                #endregion

                #endregion

                #region 判断是否取消

                // A cancel or failure after the loops rolls back and returns false.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                #endregion

                #region 提交事务

                // The database commit comes first, so the grid index and tree status agents commit
                // only after it succeeds.
                _DBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();
                return true;

                #endregion
            }
            catch (Exception ex)
            {
                #region 回滚事务

                // An exception rolls back the transaction, is logged, and the method returns
                // false.
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;

                #endregion
            }
            finally
            {
                // Releases the DBHelper writer whether the method committed, rolled back or
                // returned early.
                _DBHelper.ReleaseWriter();
            }
        }

        #endregion

    }
}
