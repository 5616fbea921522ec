/*
 * Removes, restores, re-parents and pastes the mobile short sublink rows that belong to given
 * group ids, and keeps a grid index and a tree edit status in step with the table. Each routine
 * selects the rows whose GroupUUID matches a group id and reads at least UUID, GroupUUID and Tag
 * into a model. It then works row by row: rows tagged Add are physically deleted, and other rows
 * get a new Tag. Each touched group id goes to the tree status and to a set that RepeatValid
 * receives afterwards, unless IgnoreRepeatCheck is nonzero. Delete, DeleteReAdd and the cut path
 * open their own transaction, process the ids in parallel chunks, report percentage progress and
 * commit database, grid and tree in that order, while the Parent* routines use a caller's open
 * connection and factories and leave committing to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.BLL.Factory;
using Editor.Domain.EditorDB;
using Editor.DalInterface.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using Editor.DalInterface.Basic;
using System.Collections.Concurrent;
using Editor.Domain.CommEnum;
using Prilarix.Common;
using App.Logging;

namespace Editor.BLL.EditorDB
{
	/// <summary>
	/// 业务逻辑层:移动端短子链
	/// </summary>
 	public partial class BMobileShortSublinks
	{
        #region 删除与恢复操作

        /// <summary>
        /// Restores the children of one group on the caller's open connection and factories. Rows
        /// still tagged Add are dropped from the grid index and deleted, and every other row is
        /// sent through the restore command. It commits nothing, and it returns false on
        /// cancellation or on any exception, so the caller's transaction decides whether the rows
        /// already changed are kept.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool ParentRestore(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, Int64 aUUID)
        {
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                // ReaderToModel fills only these three fields, so every other property of the
                // model keeps its default value.
                SqlColumn[] tSelectColumns = new SqlColumn[] {
                    new SqlColumn(){ColumnName=Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.UUID,TableName=JW_MobileShortSublinks.TableName },
                    new SqlColumn(){ColumnName=Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.GroupUUID,TableName=JW_MobileShortSublinks.TableName },
                    new SqlColumn(){ColumnName=Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.Tag,TableName=JW_MobileShortSublinks.TableName }
                };

                // Used as a set of group ids, with the key equal to the value, so RepeatValid
                // receives each group once however many rows it has.
                ConcurrentDictionary<Int64, Int64> tParentDic = new ConcurrentDictionary<Int64, Int64>();

                List<SqlWhere> tWhereAnds = new List<SqlWhere>();

                // Rows are matched on GroupUUID, so aUUID is the parent group id and not the id of
                // a sublink row.
                SqlWhere tSqlWhereEqual = mobileShortSublinksDal.GetWhereEqual(ESqlConnectionSign.None, Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.GroupUUID, aUUID);
                tWhereAnds.Add(tSqlWhereEqual);

                // The restore and delete commands are built once with a placeholder id of 0 and
                // are re-bound to each row's UUID inside the loop, so one command object serves
                // every row of the group.
                using (DbCommand tSelectCommand = mobileShortSublinksDal.GetSelectCommand(aConn, tWhereAnds, null, null, tSelectColumns))
                using (DbCommand tUpdateCommand = mobileShortSublinksDal.GetRestoreCommand(aConn, 0))
                using (DbCommand tDeleteCommand = mobileShortSublinksDal.GetDeleteCommand(aConn, 0))
                using (DbDataReader tReader = mobileShortSublinksDal.ExecuteReader(tSelectCommand))
                {
                    // A null reader is handled like an empty result: no row changes and the method
                    // still returns true.
                    if (tReader != null)
                    {
                        while (tReader.Read())
                        {
                            // Returning here leaves the rows changed so far in place on the
                            // connection, and the using blocks still dispose the reader and
                            // commands.
                            if (aComm.IsCancel)
                            {
                                return false;
                            }

                            MMobileShortSublinks tEntity = new MMobileShortSublinks();
                            ReaderToModel(tReader, tEntity, tSelectColumns);

                            // A row still tagged Add is removed outright, grid index entry first,
                            // instead of being restored.
                            if (tEntity.Tag == ETagType.Add)
                            {
                                aGridAgent.Delete(EDataType.MobileShortSublinks, tEntity.UUID);
                                mobileShortSublinksDal.SetParameter(tDeleteCommand, Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.UUID, tEntity.UUID);
                                mobileShortSublinksDal.ExecuteNonQuery(tDeleteCommand);
                            }
                            else
                            {
                                mobileShortSublinksDal.SetParameter(tUpdateCommand, Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.UUID, tEntity.UUID);
                                mobileShortSublinksDal.ExecuteNonQuery(tUpdateCommand);
                            }

                            // Every row read here has GroupUUID equal to aUUID, so this set ends
                            // with at most that one id, and the tree status gets the same id once
                            // per row.
                            tParentDic[tEntity.GroupUUID] = tEntity.GroupUUID;
                            aTreeStatus.Add(EDataType.MobileShortSublinks, tEntity.GroupUUID);
                        }
                    }
                }

                // The repeat check runs only when IgnoreRepeatCheck is 0 and at least one child
                // row was read.
                if (EditorConfig.IgnoreRepeatCheck==0&& tParentDic.Count > 0)
                {
                    RepeatValid(aConn, tParentDic.Keys.ToList());
                }

                return true;
            }
            catch (Exception ex)
            {
                // The exception is logged and turned into false, so it never reaches the caller.
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Deletes the children of every group id in aSelectUuids inside a transaction that it
        /// opens itself. Rows tagged Add are deleted and removed from the grid index, and other
        /// rows are marked Delete with the current time. It returns true only after the database,
        /// grid index and tree status have all been committed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool Delete(TaskCommand aComm, DBKey aKey, List<Int64> aSelectUuids)
        {
            // This transaction covers all parallel chunks and the repeat check, and every worker
            // uses this one connection.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();

            // Grid and tree changes are gathered in these factories and are only committed after
            // the database commit at the end.
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                // A cancellation seen before any work returns false at once, and the finally block
                // still releases the writer.
                if (aComm.IsCancel)
                {
                    return false;
                }

                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn(){ColumnName=Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.UUID,TableName=JW_MobileShortSublinks.TableName },
                    new SqlColumn(){ColumnName=Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.GroupUUID,TableName=JW_MobileShortSublinks.TableName},
                    new SqlColumn(){ColumnName=Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.Tag,TableName=JW_MobileShortSublinks.TableName }
                };

                // The update command writes only Tag and LastUpdateTime, so marking a row deleted
                // leaves all its other columns as they are.
                string[] _UpdateColumns = new string[]
                {
                    Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.Tag,
                    Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.LastUpdateTime
                };

                // A concurrent dictionary, because workers in different chunks add group ids to it
                // at the same time.
                ConcurrentDictionary<Int64, Int64> _ParentDic = new ConcurrentDictionary<Int64, Int64>();
                // Progress counts one step per group id, not per row.
                int _TaskTotalCount = aSelectUuids.Count;
                int _TaskCurrentCount = 0;
                // Every worker reads this flag before each id, and if it is false after the loop
                // the method rolls back.
                bool _TaskResult = true;

                // SplitCollectionsByPer cuts the id list into chunks sized by
                // EditorConfig.TaskCount, and each chunk runs as one parallel body whose ids are
                // handled in order.
                Parallel.ForEach(TaskSplitHelper<Int64>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount), s =>
                {
                    foreach (Int64 tUUid in s)
                    {
                        // The break stops only this chunk, and the other chunks see the same flags
                        // at their next id.
                        if (!_TaskResult||aComm.IsCancel)
                        {
                            break;
                        }

                        List<SqlWhere> tWhereAnds = new List<SqlWhere>();

                        SqlWhere tSqlWhereEqual = mobileShortSublinksDal.GetWhereEqual(ESqlConnectionSign.None, Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.GroupUUID, tUUid);
                        tWhereAnds.Add(tSqlWhereEqual);

                        // Each id builds its own commands, so no command object is shared between
                        // workers, although they all run on the same connection.
                        using (DbCommand tSelectCommand = mobileShortSublinksDal.GetSelectCommand(_DBHelper.Conn, tWhereAnds, null, null, _SelectColumns))
                        using (DbCommand tUpdateCommand = mobileShortSublinksDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                        using (DbCommand tDeleteCommand = mobileShortSublinksDal.GetDeleteCommand(_DBHelper.Conn, 0))
                        using (DbDataReader tReader = mobileShortSublinksDal.ExecuteReader(tSelectCommand))
                        {
                            if (tReader != null)
                            {
                                while (tReader.Read())
                                {
                                    // Leaving the reader early still reaches the progress report
                                    // below, and the check after the parallel loop then rolls the
                                    // whole transaction back.
                                    if (aComm.IsCancel)
                                    {
                                        break;
                                    }

                                    MMobileShortSublinks tEntity = new MMobileShortSublinks();
                                    ReaderToModel(tReader, tEntity, _SelectColumns);

                                    // Rows tagged Add are removed outright, and all other rows
                                    // stay in the table with a Delete tag.
                                    if (tEntity.Tag == ETagType.Add)
                                    {
                                        _GridAgent.Delete(EDataType.MobileShortSublinks, tEntity.UUID);
                                        mobileShortSublinksDal.SetParameter(tDeleteCommand, Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.UUID, tEntity.UUID);
                                        mobileShortSublinksDal.ExecuteNonQuery(tDeleteCommand);
                                    }
                                    else
                                    {
                                        // The model is changed before binding, because
                                        // SetParameter copies the two update columns from the
                                        // entity.
                                        tEntity.Tag = ETagType.Delete;
                                        tEntity.LastUpdateTime = DateTime.Now;
                                        mobileShortSublinksDal.SetParameter(tUpdateCommand, Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.UUID, tEntity.UUID);
                                        mobileShortSublinksDal.SetParameter(tUpdateCommand, tEntity, _UpdateColumns);
                                        mobileShortSublinksDal.ExecuteNonQuery(tUpdateCommand);
                                    }

                                    // Recorded only after the row was changed, so a group that has
                                    // no rows never reaches RepeatValid or the tree status.
                                    _ParentDic[tEntity.GroupUUID] = tEntity.GroupUUID;
                                    _TreeStatus.Add(EDataType.MobileShortSublinks, tEntity.GroupUUID);
                                }
                            }
                        }

                        // Interlocked keeps the counter exact across workers. Example: with 8 ids
                        // the third one finished reports 3*100/8 = 37 by integer division, and the
                        // last reports 100. With an empty list no body runs, so the division by a
                        // zero total never happens.
                        int tTaskCurrent = Interlocked.Increment(ref _TaskCurrentCount);
                        aComm.ReportValue(( tTaskCurrent * 100) / _TaskTotalCount, 100);
                    }
                });


                #region 自定义业务逻辑代码块
                
                // Runs after all chunks finish and before the cancel check below, on the same
                // transactional connection.
                if (EditorConfig.IgnoreRepeatCheck==0&& _ParentDic.Count > 0)
                {
                    RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                }

                #endregion

                // A cancellation at any time during the parallel loop ends here: all row changes
                // are rolled back and the grid and tree factories are never committed.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                // The database commits first, then the grid index, then the tree status. If the
                // database commit throws, the catch rolls back and the other two are never
                // committed.
                _DBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();

                return true;
            }
            catch (Exception ex)
            {
                // Any failure, including one raised inside a parallel worker, rolls back the whole
                // transaction and is logged, and the method returns false.
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                // Runs on every exit: success, rollback, early cancellation and the error path.
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 将父级下的图元标记为删除状态，新增的图元直接删除
        /// </summary>
        /// <param name="aComm">任务命令</param>
        /// <param name="aConn">数据连接入口,已打开</param>
        /// <param name="aKey">数据库相连信息</param>
        /// <param name="aGridAgent">网格索引操作类</param>
        /// <param name="aTreeStatus">树编辑操作类</param>
        /// <param name="aUUID">父级uuid</param>
        /// <returns>成功为true,失败为false</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool ParentDeleteMark(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, Int64 aUUID)
        {
            try
            {
                // No transaction is opened here, so the caller owns commit or rollback for
                // everything done below.
                if (aComm.IsCancel)
                {
                    return false;
                }

                // Only UUID, GroupUUID and Tag are read, and they are all that the mark-or-delete
                // decision needs.
                SqlColumn[] tSelectColumns = new SqlColumn[] {
                    new SqlColumn(){ColumnName=Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.UUID,TableName=JW_MobileShortSublinks.TableName },
                    new SqlColumn(){ColumnName=Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.GroupUUID,TableName=JW_MobileShortSublinks.TableName },
                    new SqlColumn(){ColumnName=Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.Tag,TableName=JW_MobileShortSublinks.TableName }
                };

                // As in Delete, only Tag and LastUpdateTime are written when a row is marked.
                string[] tUpdateColums = new string[] {
                    Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.Tag,
                    Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.LastUpdateTime
                };

                ConcurrentDictionary<Int64, Int64> tParentDic = new ConcurrentDictionary<Int64, Int64>();

                List<SqlWhere> tWhereAnds = new List<SqlWhere>();

                // The select is keyed on aUUID as a GroupUUID, so only the direct children of that
                // one parent are touched.
                SqlWhere tSqlWhereEqual = mobileShortSublinksDal.GetWhereEqual(ESqlConnectionSign.None, Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.GroupUUID, aUUID);
                tWhereAnds.Add(tSqlWhereEqual);

                // Commands start with a placeholder id of 0 and are bound to each row's UUID
                // before they run.
                using (DbCommand tSelectCommand = mobileShortSublinksDal.GetSelectCommand(aConn, tWhereAnds, null, null, tSelectColumns))
                using (DbCommand tUpdateCommand = mobileShortSublinksDal.GetUpdateCommand(aConn, 0, tUpdateColums))
                using (DbCommand tDeleteCommand = mobileShortSublinksDal.GetDeleteCommand(aConn, 0))
                using (DbDataReader tReader = mobileShortSublinksDal.ExecuteReader(tSelectCommand))
                {
                    if (tReader != null)
                    {
                        while (tReader.Read())
                        {
                            // An early return leaves the earlier rows of this group already
                            // changed, and the caller's rollback decides their fate.
                            if (aComm.IsCancel)
                            {
                                return false;
                            }

                            MMobileShortSublinks tEntity = new MMobileShortSublinks();
                            ReaderToModel(tReader, tEntity, tSelectColumns);

                            // Rows still tagged Add are deleted from the table and removed from
                            // the grid index, and saved rows are tagged Delete with the current
                            // time.
                            if (tEntity.Tag == ETagType.Add)
                            {
                                aGridAgent.Delete(EDataType.MobileShortSublinks, tEntity.UUID);
                                mobileShortSublinksDal.SetParameter(tDeleteCommand, Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.UUID, tEntity.UUID);
                                mobileShortSublinksDal.ExecuteNonQuery(tDeleteCommand);
                            }
                            else
                            {
                                tEntity.Tag = ETagType.Delete;
                                tEntity.LastUpdateTime = DateTime.Now;
                                mobileShortSublinksDal.SetParameter(tUpdateCommand, Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.UUID, tEntity.UUID);
                                mobileShortSublinksDal.SetParameter(tUpdateCommand, tEntity, tUpdateColums);
                                mobileShortSublinksDal.ExecuteNonQuery(tUpdateCommand);
                            }

                            // The parent id is recorded once for the repeat check and passed to
                            // the tree status for each row.
                            tParentDic[tEntity.GroupUUID] = tEntity.GroupUUID;
                            aTreeStatus.Add(EDataType.MobileShortSublinks, tEntity.GroupUUID);
                        }
                    }
                }

                // Runs the repeat check on the parent group when IgnoreRepeatCheck is 0 and at
                // least one child was read.
                if (EditorConfig.IgnoreRepeatCheck == 0 && tParentDic.Count > 0)
                {
                    RepeatValid(aConn, tParentDic.Keys.ToList());
                }

                if (EditorConfig.IgnoreRepeatCheck == 0 && tParentDic.Count > 0)
                {
                    RepeatValid(aConn, tParentDic.Keys.ToList());
                }

                // True means every child of the group was handled without cancellation or error.
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        #endregion

        #region 删除再添加操作

        /// <summary>
        /// 如果分组是删除状态，那么将删除该状态下的图元，并根据图元是新增还是已保存采取不同处理
        /// </summary>
        /// <param name="aComm">任务命令</param>
        /// <param name="aKey">数据库相连信息</param>
        /// <param name="aSelectUuids">请求操作的uuid集合</param>
        /// <returns>成功为true,失败为false</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool DeleteReAdd(TaskCommand aComm, DBKey aKey, List<Int64> aSelectUuids)
        {
            // Opens its own transaction and shares it across all parallel chunks, in the same way
            // as Delete.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();

            // The factories gather grid and tree changes until the final commit.
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                // Early cancellation returns false before any row is touched, and the finally
                // block releases the writer.
                if (aComm.IsCancel)
                {
                    return false;
                }

                // Besides UUID, GroupUUID and Tag, this also reads the plan columns and one column
                // whose name is looked up in StringTable.
                SqlColumn[] _SelectColumns = new SqlColumn[] {
                    new SqlColumn(){ColumnName=Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.UUID,TableName=JW_MobileShortSublinks.TableName },
                    new SqlColumn(){ColumnName=Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.PlanUUID,TableName=JW_MobileShortSublinks.TableName },
                    new SqlColumn(){ColumnName=Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.PlanID,TableName=JW_MobileShortSublinks.TableName },
                    new SqlColumn(){ColumnName=Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.GroupUUID,TableName=JW_MobileShortSublinks.TableName },
                    new SqlColumn(){ColumnName=StringTable.StringTable.Get(51916),TableName=JW_MobileShortSublinks.TableName },
                    new SqlColumn(){ColumnName=Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.Tag,TableName=JW_MobileShortSublinks.TableName }
                };

                string[] _UpdateColumns = new string[]
                {
                    Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.Tag,
                    Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.LastUpdateTime
                };

                // Collects each affected group id once, from many workers at the same time.
                ConcurrentDictionary<Int64, Int64> _ParentDic = new ConcurrentDictionary<Int64, Int64>();
                // Progress has one step per requested group id.
                int _TaskTotalCount = aSelectUuids.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                // The group ids are split into chunks by EditorConfig.TaskCount and the chunks run
                // in parallel on the one connection.
                Parallel.ForEach(TaskSplitHelper<Int64>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount), s =>
                {

                    foreach (Int64 tUUid in s)
                    {
                        // Stops this chunk before its next id once the operation is cancelled or
                        // the result flag is false.
                        if (!_TaskResult || aComm.IsCancel)
                        {
                            break;
                        }

                        List<SqlWhere> tWhereAnds = new List<SqlWhere>();

                        // Each id is treated as a parent group, and its child rows are selected by
                        // GroupUUID.
                        SqlWhere tSqlWhereEqual = mobileShortSublinksDal.GetWhereEqual(ESqlConnectionSign.None, Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.GroupUUID, tUUid);
                        tWhereAnds.Add(tSqlWhereEqual);

                        // Commands are created per id, so parallel workers never share a command
                        // object.
                        using (DbCommand tSelectCommand = mobileShortSublinksDal.GetSelectCommand(_DBHelper.Conn, tWhereAnds, null, null, _SelectColumns))
                        using (DbCommand tUpdateCommand = mobileShortSublinksDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                        using (DbCommand tDeleteCommand = mobileShortSublinksDal.GetDeleteCommand(_DBHelper.Conn, 0))
                        using (DbDataReader tReader = mobileShortSublinksDal.ExecuteReader(tSelectCommand))
                        {
                            if (tReader != null)
                            {
                                while (tReader.Read())
                                {
                                    // The break leaves only the reader loop, and the rollback
                                    // after the parallel loop undoes the rows already changed.
                                    if (aComm.IsCancel)
                                    {
                                        break;
                                    }

                                    MMobileShortSublinks tEntity = new MMobileShortSublinks();
                                    ReaderToModel(tReader, tEntity, _SelectColumns);

                                    // The same rule as Delete: rows tagged Add are removed, and
                                    // saved rows are marked Delete with the current time.
                                    if (tEntity.Tag == ETagType.Add)
                                    {
                                        _GridAgent.Delete(EDataType.MobileShortSublinks, tEntity.UUID);
                                        mobileShortSublinksDal.SetParameter(tDeleteCommand, Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.UUID, tEntity.UUID);
                                        mobileShortSublinksDal.ExecuteNonQuery(tDeleteCommand);
                                    }
                                    else
                                    {
                                        tEntity.Tag = ETagType.Delete;
                                        tEntity.LastUpdateTime = DateTime.Now;
                                        mobileShortSublinksDal.SetParameter(tUpdateCommand, Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.UUID, tEntity.UUID);
                                        mobileShortSublinksDal.SetParameter(tUpdateCommand, tEntity, _UpdateColumns);
                                        mobileShortSublinksDal.ExecuteNonQuery(tUpdateCommand);
                                    }

                                    // Records the group for the repeat check and for the tree
                                    // status.
                                    _ParentDic[tEntity.GroupUUID] = tEntity.GroupUUID;
                                    _TreeStatus.Add(EDataType.MobileShortSublinks, tEntity.GroupUUID);
                                }
                            }
                        }

                        // Example: with 4 ids, the second one finished reports 2*100/4 = 50.
                        int tTaskCurrent = Interlocked.Increment(ref _TaskCurrentCount);
                        aComm.ReportValue((tTaskCurrent * 100) / _TaskTotalCount, 100);
                    }
                });

                // The repeat check sees every group touched by all workers and runs before the
                // cancel decision.
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                }

                // A cancellation that happened during the loop rolls the whole operation back and
                // leaves the grid and tree factories uncommitted.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                // Commits in the order database, grid index, tree status, so grid and tree changes
                // follow a database commit that succeeded.
                _DBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();

                return true;
            }
            catch (Exception ex)
            {
                // A failure in any worker or in the repeat check rolls the transaction back, is
                // logged and ends in false.
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                // The writer is released on every exit path.
                _DBHelper.ReleaseWriter();
            }
        }

        #region 私有逻辑方法

        /// <summary>
        /// 将删除状态下的组件图元拷贝之后再添加,并处理群组级的图元，分组索引表里的数据替换成最新的
        /// </summary>
        /// <param name="aComm">操作命令</param>
        /// <param name="aConn">数据连接入口,已打开</param>
        /// <param name="aKey">对应的数据库连接字符串</param>
        /// <param name="aGridAgent">网格索引操作类,避免因多次操作导致重复生成对象</param>
        /// <param name="aTreeStatus">树编辑操作类,避免因多次操作导致重复生成对象</param>
        /// <param name="aOldGroupUUID">原始父级uuid</param>
        /// <param name="aNewPlanUUID">新拷贝对象的平面父级uuid</param>
        /// <param name="aNewGroupUUID">新拷贝对象的管理父级uuid</param>
        /// <returns>成功为true,失败为false</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool ParentDeleteReAdd(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, Int64 aOldGroupUUID, Int64 aNewPlanUUID, Int64 aNewGroupUUID)
        {
            try
            {
                // A cancellation before the select leaves the old group untouched.
                if (aComm.IsCancel)
                {
                    return false;
                }

                // Only the id, group and tag are read from each old row, and the re-add command is
                // given the old UUID to copy from.
                SqlColumn[] tSelectColumns = new SqlColumn[] {
                    new SqlColumn(){ColumnName=Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.UUID,TableName=JW_MobileShortSublinks.TableName },
                    new SqlColumn(){ColumnName=Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.GroupUUID,TableName=JW_MobileShortSublinks.TableName },
                    new SqlColumn(){ColumnName=Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.Tag,TableName=JW_MobileShortSublinks.TableName }
                };

                string[] tUpdateColums = new string[] {
                    Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.Tag,
                    Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.LastUpdateTime
                };

                // Collects the old group id for the repeat check.
                ConcurrentDictionary<Int64, Int64> tParentDic = new ConcurrentDictionary<Int64, Int64>();

                List<SqlWhere> tWhereAnds = new List<SqlWhere>();

                // Selects the children of the old group, and aOldGroupUUID is matched against
                // GroupUUID.
                SqlWhere tSqlWhereEqual = mobileShortSublinksDal.GetWhereEqual(ESqlConnectionSign.None, Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.GroupUUID, aOldGroupUUID);
                tWhereAnds.Add(tSqlWhereEqual);

                // The update and delete commands are built once with a placeholder id of 0 and
                // re-bound per row, while the re-add command is built fresh for each row.
                using (DbCommand aSelectCommand = mobileShortSublinksDal.GetSelectCommand(aConn, tWhereAnds, null, null, tSelectColumns))
                using (DbCommand aUpdateCommand = mobileShortSublinksDal.GetUpdateCommand(aConn, 0, tUpdateColums))
                using (DbCommand aDeleteCommand = mobileShortSublinksDal.GetDeleteCommand(aConn, 0))
                using (DbDataReader tReader = mobileShortSublinksDal.ExecuteReader(aSelectCommand))
                {
                    if (tReader != null)
                    {
                        while (tReader.Read())
                        {
                            // An early return leaves the copies and marks made so far on the
                            // caller's connection.
                            if (aComm.IsCancel)
                            {
                                return false;
                            }

                            MMobileShortSublinks tEntity = new MMobileShortSublinks();
                            ReaderToModel(tReader, tEntity, tSelectColumns);

                            // Each copied row gets a new id from GuidFactory for this database
                            // key.
                            Int64 aNewUUID = GuidFactory.GetGuid(aKey);

                            // The re-add command receives the old row's UUID with the new plan
                            // uuid, the new group uuid and the new id, and the two zeros are
                            // passed as they stand.
                            DbCommand tReAddCommand = mobileShortSublinksDal.GetDeleteReAddCommand(aConn, tEntity.UUID, aNewPlanUUID, 0, aNewGroupUUID, 0, aNewUUID);
                            mobileShortSublinksDal.ExecuteNonQuery(tReAddCommand);

                            // The copy is entered in the grid index under the new group before the
                            // old row is handled.
                            aGridAgent.Add(EDataType.MobileShortSublinks, aNewGroupUUID, aNewUUID);

                            // The source row is then handled as in a delete: removed if still
                            // tagged Add, otherwise marked Delete with the current time.
                            if (tEntity.Tag == ETagType.Add)
                            {
                                aGridAgent.Delete(EDataType.MobileShortSublinks, tEntity.UUID);
                                mobileShortSublinksDal.SetParameter(aDeleteCommand, Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.UUID, tEntity.UUID);
                                mobileShortSublinksDal.ExecuteNonQuery(aDeleteCommand);
                            }
                            else
                            {
                                tEntity.Tag = ETagType.Delete;
                                tEntity.LastUpdateTime = DateTime.Now;
                                mobileShortSublinksDal.SetParameter(aUpdateCommand, Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.UUID, tEntity.UUID);
                                mobileShortSublinksDal.SetParameter(aUpdateCommand, tEntity, tUpdateColums);
                                mobileShortSublinksDal.ExecuteNonQuery(aUpdateCommand);
                            }

                            // Only the old group id is collected, so the tree status and the
                            // repeat check here cover the group being emptied and not
                            // aNewGroupUUID.
                            tParentDic[tEntity.GroupUUID] = tEntity.GroupUUID;
                            aTreeStatus.Add(EDataType.MobileShortSublinks, tEntity.GroupUUID);
                        }
                    }
                }

                if (EditorConfig.IgnoreRepeatCheck == 0 && tParentDic.Count > 0)
                {
                    RepeatValid(aConn, tParentDic.Keys.ToList());
                }

                // Nothing is committed here; the caller's transaction and factories hold all the
                // changes.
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

        #region 粘贴操作

        /// <summary>
        /// 粘贴的一系列操作
        /// </summary>
        /// <param name="aComm">命令状态</param>
        /// <param name="aKey">数据库相连信息</param>
        /// <param name="aData">粘贴的数据模式</param>
        /// <returns>成功为true，失败为false</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool Paste(TaskCommand aComm, DBKey aKey, List<Int64> aNewGroupUUIDList, CopyCutPasteModel aData)
        {
            try
            {
                // A cancelled command returns false before any branch is chosen.
                if (aComm.IsCancel)
                {
                    return false;
                }

                // Dispatches on the paste model's edit type, and each branch returns that path's
                // own result.
                switch (aData.EditType)
                {
                    case CopyCutPasteType.Copy:     
                        // The source database key stored in the paste data is compared with the
                        // target key to pick between the same-database copy and the cross-database
                        // copy.
                        if (aData.Key.Key == aKey.Key)
                        {//相同数据库的情况下
                            return ParallelCopyPaste(aComm, aKey, aNewGroupUUIDList, aData);
                        }
                        else
                        {
                            return ParallelPasteAcrossKeys(aComm, aKey, aNewGroupUUIDList, aData);
                        }
                    // A cut always goes to PasteGroups, whichever database the data came from.
                    case CopyCutPasteType.Cut:
                        return PasteGroups(aComm, aKey, aNewGroupUUIDList, aData);
                    // Any other edit type changes nothing and counts as success.
                    default:
                        return true;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the chosen path that escape it are logged here and reported as
                // false.
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        #region 私有逻辑方法

        /// <summary>
        /// 剪切
        /// </summary>
        /// <param name="aComm">命令状态</param>
        /// <param name="aKey">数据库相连信息</param>
        /// <param name="aData">粘贴的数据模式</param>
        /// <returns>成功为true，失败为false</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool PasteGroups(TaskCommand aComm, DBKey aKey, List<Int64> aNewGroupUUIDList, CopyCutPasteModel aData)
        {
            // One transaction covers every target group and every source group of the cut.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();

            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                // Early cancellation returns false before any row moves, and the finally block
                // releases the writer.
                if (aComm.IsCancel)
                {
                    return false;
                }

                // Besides UUID, GroupUUID and Tag, this also reads the plan columns and one column
                // whose name is looked up in StringTable.
                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn(){ColumnName=Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.UUID,TableName=JW_MobileShortSublinks.TableName },
                    new SqlColumn(){ColumnName=Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.PlanUUID,TableName=JW_MobileShortSublinks.TableName },
                    new SqlColumn(){ColumnName=Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.PlanID,TableName=JW_MobileShortSublinks.TableName },
                    new SqlColumn(){ColumnName=Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.GroupUUID,TableName=JW_MobileShortSublinks.TableName },
                    new SqlColumn(){ColumnName=StringTable.StringTable.Get(51916),TableName=JW_MobileShortSublinks.TableName },
                    new SqlColumn(){ColumnName=Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.Tag,TableName=JW_MobileShortSublinks.TableName }
                };

                // Only Tag and LastUpdateTime are written when a moved row is re-tagged.
                string[] _UpdateColumns = new string[] {
                    Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.Tag,
                    Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.LastUpdateTime
                };

                ConcurrentDictionary<Int64, Int64> _ParentDic = new ConcurrentDictionary<Int64, Int64>();
                // Progress counts each pair of source group and target group. Example: 4 source
                // groups pasted under 3 targets gives 12 steps, so the sixth finished step reports
                // 50.
                int _TaskTotalCount = aData.Indexs.Count * aNewGroupUUIDList.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                // Targets are handled one after another, and only the source groups for the
                // current target run in parallel.
                foreach (Int64 newParentUUID in aNewGroupUUIDList)
                {
                    if (!_TaskResult || aComm.IsCancel)
                    {
                        break;
                    }

                    MGroup _ParentGroup = BGroup.GetByIndex(_DBHelper.Conn, newParentUUID);

                    // Source group ids are split by EditorConfig.TaskCount and run with at most 8
                    // workers at once.
                    Parallel.ForEach(TaskSplitHelper<Int64>.SplitCollectionsByPer(aData.Indexs, EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 8 }, s =>
                    {
                        foreach (Int64 tUUid in s)
                        {
                            // Stops this chunk before its next source group once cancelled or once
                            // the result flag is false.
                            if (!_TaskResult||aComm.IsCancel)
                            {
                                break;
                            }

                            List<SqlWhere> tWhereAnds = new List<SqlWhere>();

                            // Rows are found by their current GroupUUID, so aData.Indexs holds
                            // source group ids.
                            SqlWhere tSqlWhereEqual = mobileShortSublinksDal.GetWhereEqual(ESqlConnectionSign.None, Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.GroupUUID, tUUid);
                            tWhereAnds.Add(tSqlWhereEqual);

                            // Each source group builds its own commands on the shared
                            // transactional connection.
                            using (DbCommand tSelectCommand = mobileShortSublinksDal.GetSelectCommand(_DBHelper.Conn, tWhereAnds, null, null, _SelectColumns))
                            using (DbCommand tUpdateCommand = mobileShortSublinksDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                            using (DbCommand tDeleteCommand = mobileShortSublinksDal.GetDeleteCommand(_DBHelper.Conn, 0))
                            using (DbDataReader tReader = mobileShortSublinksDal.ExecuteReader(tSelectCommand))
                            {
                                if (tReader != null)
                                {
                                    while (tReader.Read())
                                    {
                                        // Leaving the reader early still reports progress, and the
                                        // check after all targets then rolls back.
                                        if (aComm.IsCancel)
                                        {
                                            break;
                                        }

                                        MMobileShortSublinks tEntity = new MMobileShortSublinks();
                                        ReaderToModel(tReader, tEntity, _SelectColumns);

                                        // The cut-paste command is given the row's UUID, two zeros
                                        // and newParentUUID, and the grid index then gets that
                                        // same UUID under newParentUUID.
                                        DbCommand tPasteCommand = mobileShortSublinksDal.GetCutPasteCommand(_DBHelper.Conn, (tEntity).UUID, 0, 0, newParentUUID);
                                        mobileShortSublinksDal.ExecuteNonQuery(tPasteCommand);

                                        _GridAgent.Add(EDataType.MobileShortSublinks, newParentUUID, tEntity.UUID);

                                        // Rows tagged Add keep their tag after the move, and any
                                        // other row is tagged Update with the current time.
                                        if (tEntity.Tag != ETagType.Add)
                                        {
                                            tEntity.Tag = ETagType.Update;
                                            tEntity.LastUpdateTime = DateTime.Now;
                                            mobileShortSublinksDal.SetParameter(tUpdateCommand, Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.UUID, tEntity.UUID);
                                            mobileShortSublinksDal.SetParameter(tUpdateCommand, tEntity, _UpdateColumns);
                                            mobileShortSublinksDal.ExecuteNonQuery(tUpdateCommand);
                                        }

                                        // Both the row's old group and the target group are
                                        // recorded, so the repeat check and the tree status cover
                                        // the source and the destination.
                                        _ParentDic[tEntity.GroupUUID] = tEntity.GroupUUID;
                                        _TreeStatus.Add(EDataType.MobileShortSublinks, tEntity.GroupUUID);
                                        _ParentDic[newParentUUID] = newParentUUID;
                                        _TreeStatus.Add(EDataType.MobileShortSublinks, newParentUUID);
                                    }
                                }
                            }

                            // The counter is shared across all targets, so it only reaches the
                            // full total after the last target.
                            int tTaskCurrent = Interlocked.Increment(ref _TaskCurrentCount);
                            aComm.ReportValue((tTaskCurrent * 100) / _TaskTotalCount, 100);
                        }
                    });
                }

                // Runs once, after every target, over all the source and target groups collected.
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                }

                // A cancellation at any point during the targets rolls back every move and leaves
                // the grid and tree factories uncommitted.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                // Database first, then grid index, then tree status, as in Delete.
                _DBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();

                return true;
            }
            catch (Exception ex)
            {
                // Any failure in a target or a worker undoes the whole cut, is logged and ends in
                // false.
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                // The writer is released on every exit path, including the early cancel return.
                _DBHelper.ReleaseWriter();
            }
        }

        #endregion

        #endregion
    }
}
