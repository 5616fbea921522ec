/*
 * Handles restore, delete, delete-and-re-add and paste for business-plan list rows in JW_Lists.
 * Restore, Delete and DeleteReAdd each open one DBHelper transaction and put the command, helper,
 * grid-index cache, tree-status tracker and column sets on a context object. They then run a
 * per-chunk method of that context over the selected UUIDs with Parallel.ForEach, and commit or
 * roll back once at the end. ParentRestore, DeleteByGroup and ParentDeleteReAdd work on every row
 * of one group through a connection the caller supplies and never commit or roll back themselves.
 * In those group methods, rows tagged Add are physically deleted, while other rows are restored or
 * retagged as deleted. Paste only dispatches to a copy or move task by edit type.
 */
using App.Logging;
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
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
    /// 业务计划
    /// </summary>
    public partial class BLists
    {
        /// <summary>
        /// 还原
        /// </summary>
        /// <param name="aComm">命令</param>
        /// <param name="aKey">数据库key</param>
        /// <param name="aSelectUuids">选中的节点</param>
        /// <returns>是否成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Restore(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            // All shared state goes on one RestoreContext, so every parallel RestoreOrDelete call
            // reads the same command, transaction helper, caches, column set and counters.
            RestoreContext _Context = new RestoreContext();
            _Context.aComm = aComm;
            _Context._DBHelper = new DBHelper(aKey);
            // The transaction opens here, before the try, so the Commit or Rollback below and the
            // ReleaseWriter in finally all act on this one transaction.
            _Context._DBHelper.BeginTransaction();
            // The grid-index cache and tree-status tracker are committed separately from the
            // database, and only after the database commit has returned without throwing.
            _Context._GridAgent = new GridIndexFactory(aKey);
            _Context._TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                // A cancel seen before any work returns false without calling Rollback; the
                // finally block still releases the writer.
                if (_Context.aComm.IsCancel)
                {
                    return false;
                }
                // Only UUID, GroupUUID and Tag are read for each selected row, the same three
                // columns the group-level methods below read.
                _Context._SelectColumns = new SqlColumn[]
                {
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CLists.UUID,TableName =JW_Lists.TableName},
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CLists.GroupUUID,TableName =JW_Lists.TableName},
                     new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CLists.Tag,TableName =JW_Lists.TableName}
                };
                // Key and value are both a group UUID, so this works as a set. It is a
                // ConcurrentDictionary so parallel bodies may add to it at once, and it feeds
                // RepeatValid after the loop.
                _Context._ParentDic = new ConcurrentDictionary<long, long>();
                // With an empty selection the total is 0. After the loop, a _TaskResult of false
                // makes the whole restore roll back.
                _Context._TaskTotalCount = aSelectUuids.Count;
                _Context._TaskCurrentCount = 0;
                _Context._TaskResult = true;
                // Parallel.ForEach blocks until every chunk returned by SplitCollectionsByPer has
                // gone through RestoreOrDelete, so the checks below see all results. An exception
                // from any chunk surfaces from this call and lands in the catch.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount), _Context.RestoreOrDelete);
                // The duplicate check runs only when IgnoreRepeatCheck is 0 and at least one group
                // was recorded. It runs before commit, so an exception it throws is caught below
                // and rolls everything back.
                if (EditorConfig.IgnoreRepeatCheck == 0 && _Context._ParentDic.Count > 0)
                {
                    RepeatValid(_Context._DBHelper.Conn, _Context._ParentDic.Keys.ToList());
                }
                // Cancellation is checked again after the parallel work, so a cancel raised while
                // chunks were running discards the whole selection instead of committing part of
                // it.
                if (_Context.aComm.IsCancel || !_Context._TaskResult)
                {
                    _Context._DBHelper.Rollback();
                    return false;
                }
                else
                {
                    // The database commits first. If it throws, the catch rolls back and the
                    // grid-index and tree-status commits never run.
                    _Context._DBHelper.Commit();
                    _Context._GridAgent.Commit();
                    _Context._TreeStatus.Commit();
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the parallel loop, RepeatValid or the commits are all rolled
                // back and logged; the caller only receives false.
                _Context._DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                // This runs on every exit from the try, including the cancel returns and the
                // exception path.
                _Context._DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 父节点还原
        /// </summary>
        /// <param name="aComm">命令</param>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aKey">数据库key</param>
        /// <param name="aGridAgent">一级缓存</param>
        /// <param name="aTreeStatus">树节点状态</param>
        /// <param name="aUUID">任务组UUID</param>
        /// <returns>是否成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParentRestore(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aUUID)
        {
            // Works on the caller's open connection and makes no commit or rollback calls. On
            // cancel or exception it returns false, and rows already processed stay changed in the
            // caller's transaction.
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                SqlColumn[] Columns = new SqlColumn[]
                {
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CLists.UUID,TableName =JW_Lists.TableName},
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CLists.GroupUUID,TableName =JW_Lists.TableName},
                     new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CLists.Tag,TableName =JW_Lists.TableName}
                };
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                List<SqlWhere> _Wheres = new List<SqlWhere>();
                // Selects the rows whose GroupUUID equals aUUID, reading only the three columns
                // above.
                SqlWhere _workingGroupUUIDWhere = listsDal.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CLists.GroupUUID, aUUID);
                _Wheres.Add(_workingGroupUUIDWhere);
                // The restore and delete commands are built once with a 0L UUID. Each row rebinds
                // the UUID parameter through SetParameter, so one command serves the whole group.
                using (DbCommand SelectCommand = listsDal.GetSelectCommand(aConn, _Wheres, null, null, Columns))
                {
                    using (DbCommand RestoreCommand = listsDal.GetRestoreCommand(aConn, 0L))
                    {
                        using (DbCommand DeleteCommand = listsDal.GetDeleteCommand(aConn, 0L))
                        {
                            using (DbDataReader Reader = (DbDataReader)listsDal.ExecuteReader(SelectCommand))
                            {
#pragma warning disable DF0021
                                // A null reader changes nothing, and with no group recorded the
                                // method returns true without a repeat check.
                                if (Reader != null)
                                {
                                    while (Reader.Read())
                                    {
                                        // Cancel is checked per row. Returning here disposes the
                                        // reader and all three commands, while earlier rows of the
                                        // group stay changed.
                                        if (aComm.IsCancel)
                                        {
                                            return false;
                                        }
                                        MLists _Data = new MLists();
                                        ReaderToModel(Reader, _Data, Columns);
                                        // Rows tagged Add are removed from the grid cache and
                                        // physically deleted; every other tag is restored. For
                                        // example, rows tagged Add, Delete and Delete give one
                                        // delete and two restore executions.
                                        if (_Data.Tag == ETagType.Add)
                                        {
                                            aGridAgent.Delete(EDataType.Lists, _Data.UUID);
                                            listsDal.SetParameter(DeleteCommand, Editor.Domain.EditorDB.TableColumn.CLists.UUID, _Data.UUID);
                                            listsDal.ExecuteNonQuery(DeleteCommand);
                                        }
                                        else
                                        {
                                            listsDal.SetParameter(RestoreCommand, Editor.Domain.EditorDB.TableColumn.CLists.UUID, _Data.UUID);
                                            listsDal.ExecuteNonQuery(RestoreCommand);
                                        }
                                        // Several rows of one group leave a single entry, so
                                        // RepeatValid checks each group once, while
                                        // aTreeStatus.Add is still called once per row.
                                        _ParentDic[_Data.GroupUUID] = _Data.GroupUUID;
                                        aTreeStatus.Add(EDataType.Lists, _Data.GroupUUID);
                                    }
                                }
#pragma warning restore DF0021
                            }
                        }
                    }
                }
                // Runs after the reader is closed, only when IgnoreRepeatCheck is 0 and at least
                // one row was read. An exception from it is caught below and makes the result
                // false.
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(aConn, _ParentDic.Keys.ToList());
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
        /// 删除
        /// </summary>
        /// <param name="aComm">命令</param>
        /// <param name="aKey">数据库key</param>
        /// <param name="aSelectUuids">选中节点</param>
        /// <returns>是否成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Delete(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            // Same transaction and parallel pattern as Restore, but on a DeleteContext whose
            // UpdateOrDelete runs per chunk. It also carries _UpdateColumns.
            DeleteContext _Context = new DeleteContext();
            _Context.aComm = aComm;
            _Context._DBHelper = new DBHelper(aKey);
            _Context._DBHelper.BeginTransaction();
            _Context._GridAgent = new GridIndexFactory(aKey);
            _Context._TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (_Context.aComm.IsCancel)
                {
                    return false;
                }
                _Context._SelectColumns = new SqlColumn[]
                {
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CLists.UUID,TableName =JW_Lists.TableName},
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CLists.GroupUUID,TableName =JW_Lists.TableName},
                     new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CLists.Tag,TableName =JW_Lists.TableName}
                };
                // Tag and LastUpdateTime are the two columns written when a row is marked deleted
                // instead of removed, as DeleteByGroup does with its own copy of this list.
                _Context._UpdateColumns = new string[]
                {
                    Editor.Domain.EditorDB.TableColumn.CLists.Tag,
                    Editor.Domain.EditorDB.TableColumn.CLists.LastUpdateTime
                };
                _Context._ParentDic = new ConcurrentDictionary<long, long>();
                _Context._TaskTotalCount = aSelectUuids.Count;
                _Context._TaskCurrentCount = 0;
                // After the loop, a false _TaskResult or a cancel rolls the whole delete back.
                _Context._TaskResult = true;
                // Blocks until UpdateOrDelete has processed every chunk; an exception from any
                // chunk lands in the catch.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount), _Context.UpdateOrDelete);
                if (EditorConfig.IgnoreRepeatCheck == 0 && _Context._ParentDic.Count > 0)
                {
                    RepeatValid(_Context._DBHelper.Conn, _Context._ParentDic.Keys.ToList());
                }
                // The success path falls through without an else but keeps Restore's order:
                // database commit, then grid index, then tree status.
                if (_Context.aComm.IsCancel || !_Context._TaskResult)
                {
                    _Context._DBHelper.Rollback();
                    return false;
                }
                _Context._DBHelper.Commit();
                _Context._GridAgent.Commit();
                _Context._TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // A rollback covers exceptions from the parallel loop and from RepeatValid alike.
                // The error is logged, not rethrown.
                _Context._DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _Context._DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 按组删除
        /// </summary>
        /// <param name="aComm">命令</param>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aKey">数据库key</param>
        /// <param name="aGridAgent">一级缓存</param>
        /// <param name="aTreeStatus">树节点状态</param>
        /// <param name="aUUID">组UUID</param>
        /// <returns>是否成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DeleteByGroup(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aUUID)
        {
            // Group-level delete on the caller's connection. Rows tagged Add are physically
            // removed and dropped from the grid cache; any other row is soft-deleted by setting
            // Tag to Delete and stamping LastUpdateTime.
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                SqlColumn[] Columns = new SqlColumn[]
                {
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CLists.UUID,TableName =JW_Lists.TableName},
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CLists.GroupUUID,TableName =JW_Lists.TableName},
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CLists.Tag,TableName =JW_Lists.TableName}
                };
                string[] UpdateColumns = new string[]
                {
                    Editor.Domain.EditorDB.TableColumn.CLists.Tag,
                    Editor.Domain.EditorDB.TableColumn.CLists.LastUpdateTime
                };
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                List<SqlWhere> _Wheres = new List<SqlWhere>();
                SqlWhere _workingGroupUUIDWhere = listsDal.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CLists.GroupUUID, aUUID);
                _Wheres.Add(_workingGroupUUIDWhere);
                // The update and delete commands are created once with placeholder 0L UUIDs, and
                // each row rebinds the UUID parameter before executing.
                using (DbCommand SelectCommand = listsDal.GetSelectCommand(aConn, _Wheres, null, null, Columns))
                {
                    using (DbCommand UpdateCommand = listsDal.GetUpdateCommand(aConn, 0L, UpdateColumns))
                    {
                        using (DbCommand DeleteCommand = listsDal.GetDeleteCommand(aConn, 0L))
                        {
                            using (DbDataReader Reader = (DbDataReader)listsDal.ExecuteReader(SelectCommand))
                            {
#pragma warning disable DF0021
                                // A null reader leaves everything unchanged and the method returns
                                // true.
                                if (Reader != null)
                                {
                                    while (Reader.Read())
                                    {
                                        // Returning on cancel disposes the reader and commands on
                                        // the way out. Rows already handled in this group stay
                                        // modified in the caller's transaction, and rolling back
                                        // is left to the caller.
                                        if (aComm.IsCancel)
                                        {
                                            return false;
                                        }
                                        MLists _Data = new MLists();
                                        ReaderToModel(Reader, _Data, Columns);
                                        if (_Data.Tag == ETagType.Add)
                                        {
                                            aGridAgent.Delete(EDataType.Lists, _Data.UUID);
                                            listsDal.SetParameter(DeleteCommand, Editor.Domain.EditorDB.TableColumn.CLists.UUID, _Data.UUID);
                                            listsDal.ExecuteNonQuery(DeleteCommand);
                                        }
                                        else
                                        {
                                            // SetParameter below is given the model and the column
                                            // list, so both fields are set on the model before it
                                            // binds them.
                                            _Data.Tag = ETagType.Delete;
                                            _Data.LastUpdateTime = DateTime.Now;
                                            listsDal.SetParameter(UpdateCommand, Editor.Domain.EditorDB.TableColumn.CLists.UUID, _Data.UUID);
                                            listsDal.SetParameter(UpdateCommand, _Data, UpdateColumns);
                                            listsDal.ExecuteNonQuery(UpdateCommand);
                                        }
                                        // Every row writes its group UUID; repeats overwrite the
                                        // same key, which leaves one entry per group for
                                        // RepeatValid.
                                        _ParentDic[_Data.GroupUUID] = _Data.GroupUUID;
                                        aTreeStatus.Add(EDataType.Lists, _Data.GroupUUID);
                                    }
                                }
#pragma warning restore DF0021
                            }
                        }
                    }
                }
                // Runs only when IgnoreRepeatCheck is 0 and at least one row was read, after the
                // reader and commands have been disposed.
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(aConn, _ParentDic.Keys.ToList());
                }
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(aConn, _ParentDic.Keys.ToList());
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
        /// 删除再增加
        /// </summary>
        /// <param name="aComm">命令</param>
        /// <param name="aKey">数据库key</param>
        /// <param name="aSelectUuids">选中的业务计划UUID列表</param>
        /// <returns>是否成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DeleteReAdd(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            // Same transaction and parallel pattern as Delete, with ReAddRows as the per-chunk
            // body. aKey is also stored on the context, which Restore and Delete don't do, so the
            // body has the database key available.
            DeleteReAddContext _Context = new DeleteReAddContext();
            _Context.aComm = aComm;
            _Context.aKey = aKey;
            _Context._DBHelper = new DBHelper(_Context.aKey);
            _Context._DBHelper.BeginTransaction();
            _Context._GridAgent = new GridIndexFactory(_Context.aKey);
            _Context._TreeStatus = new TreeEditStatusFactory(_Context.aKey);
            try
            {
                if (_Context.aComm.IsCancel)
                {
                    return false;
                }
                // The plan UUID, plan ID and group ID are read here in addition to the
                // usual columns, because ReAddRows uses them to build the re-added rows.
                _Context._SelectColumns = new SqlColumn[]
                {
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CLists.UUID,TableName =JW_Lists.TableName},
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CLists.PlanUUID,TableName =JW_Lists.TableName},
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CLists.PlanID,TableName =JW_Lists.TableName},
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CLists.GroupUUID,TableName =JW_Lists.TableName},
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CLists.GroupID,TableName =JW_Lists.TableName},
                     new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CLists.Tag,TableName =JW_Lists.TableName}
                };
                // Tag and LastUpdateTime form the update column set, as in Delete.
                _Context._UpdateColumns = new string[]
                {
                    Editor.Domain.EditorDB.TableColumn.CLists.Tag,
                    Editor.Domain.EditorDB.TableColumn.CLists.LastUpdateTime
                };
                // This method creates no group set and runs no repeat check after the loop.
                _Context._TaskTotalCount = aSelectUuids.Count;
                _Context._TaskCurrentCount = 0;
                _Context._TaskResult = true;
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount), _Context.ReAddRows);
                // A cancel or a false _TaskResult rolls back the work of every chunk together.
                if (_Context.aComm.IsCancel || !_Context._TaskResult)
                {
                    _Context._DBHelper.Rollback();
                    return false;
                }
                _Context._DBHelper.Commit();
                _Context._GridAgent.Commit();
                _Context._TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                _Context._DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _Context._DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 删除再增加
        /// </summary>
        /// <param name="aComm">命令</param>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aKey">数据库key</param>
        /// <param name="aGridAgent">一级缓存</param>
        /// <param name="aTreeStatus">树节点状态</param>
        /// <param name="aOldGroupUUID">原组UUID</param>
        /// <param name="aNewPlanUUID">新计划UUID</param>
        /// <param name="aNewGroupUUID">新组UUID</param>
        /// <returns>是否成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParentDeleteReAdd(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewGroupUUID)
        {
            // For each row of aOldGroupUUID, runs a delete-re-add command aimed at aNewPlanUUID
            // and aNewGroupUUID with a freshly generated id, then deletes or soft-deletes the old
            // row. It works on the caller's connection and makes no commit or rollback calls.
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                // Only UUID, GroupUUID and Tag are read here, fewer columns than DeleteReAdd
                // selects; the new plan and group come from the parameters instead.
                SqlColumn[] Columns = new SqlColumn[]
                {
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CLists.UUID,TableName =JW_Lists.TableName},
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CLists.GroupUUID,TableName =JW_Lists.TableName},
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CLists.Tag,TableName =JW_Lists.TableName}
                };
                string[] UpdateColumns = new string[]
                {
                    Editor.Domain.EditorDB.TableColumn.CLists.Tag,
                    Editor.Domain.EditorDB.TableColumn.CLists.LastUpdateTime
                };
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                List<SqlWhere> _Wheres = new List<SqlWhere>();
                SqlWhere _workingGroupUUIDWhere = listsDal.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CLists.GroupUUID, aOldGroupUUID);
                _Wheres.Add(_workingGroupUUIDWhere);
                using (DbCommand SelectCommand = listsDal.GetSelectCommand(aConn, _Wheres, null, null, Columns))
                {
                    // The update and delete commands are built once with a zero UUID and rebound
                    // per row. The delete-re-add command below is built fresh for each row because
                    // its arguments are per-row values.
                    using (DbCommand UpdateCommand = listsDal.GetUpdateCommand(aConn, 0, UpdateColumns))
                    {
                        using (DbCommand DeleteCommand = listsDal.GetDeleteCommand(aConn, 0L))
                        {
                            using (DbDataReader Reader = (DbDataReader)listsDal.ExecuteReader(SelectCommand))
                            {
#pragma warning disable DF0021
                                if (Reader != null)
                                {
                                    while (Reader.Read())
                                    {
                                        if (aComm.IsCancel)
                                        {
                                            return false;
                                        }
                                        MLists _Model = new MLists();
                                        ReaderToModel(Reader, _Model, Columns);
                                        // GetGuid is called once per row, so a group of three rows
                                        // yields three new ids, each added to the grid cache under
                                        // aNewGroupUUID.
                                        long NewGroupUUID = GuidFactory.GetGuid(aKey);
                                        //构造一个新的UUID，作为新增数据的UUID，替换原有记录的UUID。
                                        using (DbCommand DRCommand = listsDal.GetDeleteReAddCommand(aConn, _Model.UUID, aNewPlanUUID, 0L, aNewGroupUUID, 0L, NewGroupUUID))
                                        {
                                            // This executes before the old row is deleted or
                                            // retagged below, while the row named by _Model.UUID
                                            // in the command is still in its original state.
                                            listsDal.ExecuteNonQuery(DRCommand);
                                        }
                                        // The new id is registered under the new group only after
                                        // the command has executed. If the command throws, this
                                        // line is skipped and the catch returns false.
                                        aGridAgent.Add(EDataType.Lists, aNewGroupUUID, NewGroupUUID);
                                        // Old rows tagged Add are physically deleted and dropped
                                        // from the cache; others are marked Delete with a fresh
                                        // LastUpdateTime, as in DeleteByGroup.
                                        if (_Model.Tag == ETagType.Add)
                                        {
                                            aGridAgent.Delete(EDataType.Lists, _Model.UUID);
                                            listsDal.SetParameter(DeleteCommand, Editor.Domain.EditorDB.TableColumn.CLists.UUID, _Model.UUID);
                                            listsDal.ExecuteNonQuery(DeleteCommand);
                                        }
                                        else
                                        {
                                            _Model.Tag = ETagType.Delete;
                                            _Model.LastUpdateTime = DateTime.Now;
                                            listsDal.SetParameter(UpdateCommand, Editor.Domain.EditorDB.TableColumn.CLists.UUID, _Model.UUID);
                                            listsDal.SetParameter(UpdateCommand, _Model, UpdateColumns);
                                            listsDal.ExecuteNonQuery(UpdateCommand);
                                        }

                                        // The recorded group and the tree-status mark refer to the
                                        // old group the row came from, not aNewGroupUUID.
                                        _ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
                                        aTreeStatus.Add(EDataType.Lists, _Model.GroupUUID);
                                    }
                                }
#pragma warning restore DF0021
                            }
                        }
                    }
                }
                // The repeat check covers the old group only and runs after the reader is closed.
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(aConn, _ParentDic.Keys.ToList());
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
        /// 粘贴
        /// </summary>
        /// <param name="aComm">命令</param>
        /// <param name="aKey">数据库key</param>
        /// <param name="aNewGroupUUIDList">新组UUID列表</param>
        /// <param name="aData">剪切相关信息</param>
        /// <returns>是否成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Paste(TaskCommand aComm, DBKey aKey, List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
        {
            // Paste opens no transaction of its own. Exceptions thrown by any of the three tasks
            // are logged here and turned into false.
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                // aData.EditType picks the path: Copy and Cut each reach a task, and any other
                // value returns true with no work done.
                switch (aData.EditType)
                {
                    //复制
                    case CopyCutPasteType.Copy:
                        // A copy within the same database goes through CopyListsTask. A copy from
                        // another database goes through PasteGroupsTask.
                        if (aData.Key.Key == aKey.Key)
                        {
                            return CopyListsTask(aComm, aKey, aNewGroupUUIDList, aData);
                        }
                        else
                        {
                            return PasteGroupsTask(aComm, aKey, aNewGroupUUIDList, aData);
                        }
                    //移动
                    case CopyCutPasteType.Cut:
                        // A cut always goes through CopyGroupsTask, whether or not the source
                        // database key matches aKey.
                        return CopyGroupsTask(aComm, aKey, aNewGroupUUIDList, aData);
                    //默认
                    default:
                        return true;
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
    }
}
