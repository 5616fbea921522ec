/*
 * Undoes, deletes, or deletes-and-re-adds rows of the JW_SeniorArticleDetail table, and sends
 * paste requests to copy or cut helpers. Restore, Delete and DeleteReAdd open a DBHelper
 * transaction and split the selected UUIDs into batches. They process the batches in parallel,
 * then commit the database, the grid index and the tree edit status together, or roll back on
 * cancellation or any batch failure. The Parent variants work on every row under one GroupUUID,
 * using a connection and factories supplied by the caller. They never commit or roll back
 * themselves, which leaves the transaction to the parent-level operation. In every variant a row
 * tagged Add is removed outright, from both the table and the grid index, while other rows get a
 * restore command or a Tag and LastUpdateTime update.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.DalInterface.EditorDB;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorArticleDetail
    {
        #region 还原

        /// <summary>
        /// Restores the rows whose UUIDs are in aSelectUuids within one transaction and returns
        /// true only if every batch succeeded and no cancellation was seen. Rows tagged Add are
        /// deleted and dropped from the grid index. Any other row gets the restore command. An
        /// empty list yields no batches, so the transaction commits with no changes.
        /// </summary>
        public static bool Restore(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            // The transaction is begun before the try block, so the finally clause's ReleaseWriter
            // runs on every exit path, including the early cancellation return below.
            var _dbHelper = new DBHelper(aKey);
            _dbHelper.BeginTransaction();
            // Both factories gather grid-index and tree-status changes in memory. They are
            // committed only after the database commit succeeds, so a rollback leaves them
            // uncommitted.
            var _gridAgent = new GridIndexFactory(aKey);
            var _treeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                // A cancellation already set before any work returns false without reading a row.
                // The finally block still releases the writer.
                if (aComm.IsCancel)
                {
                    return false;
                }
                // Only UUID, GroupUUID and Tag are read. Tag decides between delete and restore,
                // and GroupUUID feeds the parent set and tree status.
                SqlColumn[] _SelectColumns = new SqlColumn[]
                            {
                        new SqlColumn{ColumnName=nameof(JW_SeniorArticleDetail.UUID),TableName=JW_SeniorArticleDetail.TableName},
                        new SqlColumn{ColumnName=nameof(JW_SeniorArticleDetail.GroupUUID),TableName=JW_SeniorArticleDetail.TableName},
                        new SqlColumn{ColumnName=nameof(JW_SeniorArticleDetail.Tag),TableName=JW_SeniorArticleDetail.TableName}
                            };
                // Collects distinct GroupUUIDs from all batches. A concurrent dictionary is used
                // because several parallel batches add to it at once, and TryAdd ignores keys
                // already present.
                var _ParentDic = new ConcurrentDictionary<long, long>();
                int _TaskTotalCount = aSelectUuids.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                // Each element of uuidsList is one batch of UUIDs. The whole batch is matched by a
                // single contains filter in the select below.
                var uuidsList = TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount);
                // Batches run concurrently. Each one builds its own select, restore and delete
                // commands on the connection handed to its lambda, so no command object is shared
                // between threads.
                Parallel.ForEach(uuidsList, p =>
                {
                    // An exception in one batch is caught here so the other batches keep running.
                    // It clears _TaskResult, which makes the method roll back after the loop.
                    try
                    {
                        var _conn = _dbHelper.Conn;
                        // DaoBasic.Work receives the key, the helper's connection and a lambda
                        // that returns true once it has read every row of its batch.
                        DaoBasic.Work(aKey, Connection =>
                        {
                            // Selects the three columns for every row whose UUID is in batch p.
                            // UUIDs with no matching row are skipped without error.
                            using (var _selectVCommand = iObject.GetSelectCommand(Connection, new List<SqlWhere> { iObject.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorArticleDetail.UUID), p) }, null, null, _SelectColumns))
                            {
                                // The restore and delete commands are built once per batch and
                                // rebound to each row's UUID through SetParameter before each
                                // execution.
                                using (DbCommand _restoreCommand = iObject.GetRestoreCommand(Connection, 0))
                                {
                                    using (DbCommand _deleteCommand = iObject.GetDeleteCommand(Connection, 0))
                                    {
                                        using (DbDataReader _dataReader = iObject.ExecuteReader(_selectVCommand))
                                        {
                                            // A null reader means nothing is processed for this
                                            // batch, and the lambda still returns true.
                                            if (_dataReader != null)
                                            {
                                                while (_dataReader.Read())
                                                {
                                                    // Cancellation is checked before each row. Returning
                                                    // false ends only this batch's lambda; the flag is
                                                    // seen again after the loop and causes the rollback.
                                                    if (aComm.IsCancel)
                                                    {
                                                        return false;
                                                    }
                                                    var _data = new MSeniorArticleDetail();
                                                    ReaderToModel(_dataReader, _data, _SelectColumns);
                                                    // Example: a row tagged Add is removed from the grid
                                                    // index and deleted from the table. A row with any
                                                    // other tag, such as Update or Delete, is only
                                                    // passed to the restore command.
                                                    if (_data.Tag == ETagType.Add)
                                                    {
                                                        _gridAgent.Delete(EDataType.SeniorArticleDetail, _data.UUID);
                                                        iObject.SetParameter(_deleteCommand, nameof(JW_SeniorArticleDetail.UUID), _data.UUID);
                                                        iObject.ExecuteNonQuery(_deleteCommand);
                                                    }
                                                    else
                                                    {
                                                        iObject.SetParameter(_restoreCommand, nameof(JW_SeniorArticleDetail.UUID), _data.UUID);
                                                        iObject.ExecuteNonQuery(_restoreCommand);
                                                    }
                                                    // Example: restored rows with GroupUUID 7, 7 and 9
                                                    // leave keys 7 and 9 in _ParentDic, so RepeatValid
                                                    // later sees two parents. The tree status is marked
                                                    // for the row's group in both branches.
                                                    _ParentDic.TryAdd(_data.GroupUUID, _data.GroupUUID);
                                                    _treeStatus.Add(EDataType.SeniorArticleDetail, _data.GroupUUID);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            return true;
                        }, _conn);
                    }
                    catch (Exception e)
                    {
                        // The flag is only ever set to false, so any single failing batch is
                        // enough to force the rollback below.
                        _TaskResult = false;
                        App.Logging.LogContext.GetLogger().Print.Error(e);
                    }
                });
                // The duplicate check runs once, after all batches finish, over the distinct
                // parent groups. It is skipped when IgnoreRepeatCheck is non-zero or no rows were
                // touched.
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(_dbHelper.Conn, _ParentDic.Keys.ToList());
                }
                // The cancellation check here also covers batches that stopped early inside the
                // loop. Either case discards all database changes, and the grid and tree factories
                // are left uncommitted.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _dbHelper.Rollback();
                    return false;
                }
                // The database is committed first. If that commit throws, the catch below rolls
                // back and neither the grid index nor the tree status is committed.
                _dbHelper.Commit();
                _gridAgent.Commit();
                _treeStatus.Commit();
                return true;
            }
            catch (Exception e)
            {
                // Exceptions from outside the batches, such as ones thrown by RepeatValid or by
                // the commit, land here. They roll back the transaction and return false.
                _dbHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(e);
                return false;
            }
            finally
            {
                // Releases the writer held by the DBHelper on success, rollback, cancellation and
                // exception alike.
                _dbHelper.ReleaseWriter();
            }
        }

        #region 父交互还原

        /// <summary>父交互还原</summary>
        public static bool ParentRestore(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aUUID)
        {
            // Runs inside the caller's transaction on aConn and records its changes in the
            // caller's grid and tree factories. Committing or rolling back is left to the caller.
            try
            {
                // Returns false at once on cancellation. Nothing has been written yet at this
                // point.
                if (aComm.IsCancel)
                {
                    return false;
                }
                SqlColumn[] _SelectColumns =
                            {
                        new SqlColumn{ColumnName=nameof(JW_SeniorArticleDetail.UUID),TableName=JW_SeniorArticleDetail.TableName},
                        new SqlColumn{ColumnName=nameof(JW_SeniorArticleDetail.GroupUUID),TableName=JW_SeniorArticleDetail.TableName},
                        new SqlColumn{ColumnName=nameof(JW_SeniorArticleDetail.Tag),TableName=JW_SeniorArticleDetail.TableName}
                            };
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                var _sqlWheres = new List<SqlWhere>();
                // Matches every child row whose GroupUUID equals aUUID, so the whole group under
                // one parent is restored in one pass.
                var _sqlWhere = iObject.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorArticleDetail.GroupUUID), aUUID);
                _sqlWheres.Add(_sqlWhere);
                using (DbCommand _selectVCommand = iObject.GetSelectCommand(aConn, _sqlWheres, null, null, _SelectColumns))
                {
                    using (DbCommand _restoreCommand = iObject.GetRestoreCommand(aConn, 0))
                    {
                        using (DbCommand _deleteCommand = iObject.GetDeleteCommand(aConn, 0))
                        {
                            using (DbDataReader _dataReader = iObject.ExecuteReader(_selectVCommand))
                            {
                                if (_dataReader != null)
                                {
                                    // Rows are handled one at a time on a single connection,
                                    // without the batching and parallelism of Restore.
                                    while (_dataReader.Read())
                                    {
                                        if (aComm.IsCancel)
                                        {
                                            return false;
                                        }
                                        var _data = new MSeniorArticleDetail();
                                        ReaderToModel(_dataReader, _data, _SelectColumns);
                                        // Same rule as Restore: rows tagged Add are deleted from
                                        // the table and the grid index, and all others are
                                        // restored.
                                        if (_data.Tag == ETagType.Add)
                                        {
                                            aGridAgent.Delete(EDataType.SeniorArticleDetail, _data.UUID);
                                            iObject.SetParameter(_deleteCommand, nameof(JW_SeniorArticleDetail.UUID), _data.UUID);
                                            iObject.ExecuteNonQuery(_deleteCommand);
                                        }
                                        else
                                        {
                                            iObject.SetParameter(_restoreCommand, nameof(JW_SeniorArticleDetail.UUID), _data.UUID);
                                            iObject.ExecuteNonQuery(_restoreCommand);
                                        }
                                        // The indexer overwrites an existing key with the same
                                        // value, so a repeated GroupUUID stays a single entry.
                                        _ParentDic[_data.GroupUUID] = _data.GroupUUID;
                                        aTreeStatus.Add(EDataType.SeniorArticleDetail, _data.GroupUUID);
                                    }
                                }
                            }
                        }
                    }
                }
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    // Here the duplicate check runs on the caller's connection, so its effects are
                    // part of the caller's transaction.
                    RepeatValid(aConn, _ParentDic.Keys.ToList());
                }
                // Returns true even when the group has no rows, because an empty result simply
                // skips the loop.
                return true;
            }
            catch (Exception e)
            {
                // Logs the exception and returns false without rolling back. The caller must roll
                // back its own transaction.
                App.Logging.LogContext.GetLogger().Print.Error(e);
                return false;
            }
        }

        #endregion 父交互还原

        #endregion 还原

        #region 删除

        /// <summary>
        /// Deletes the selected rows in one transaction, using the same batching, cancellation and
        /// commit rules as Restore. Rows tagged Add are removed physically. All other rows are
        /// marked deleted by setting Tag to Delete and stamping LastUpdateTime.
        /// </summary>
        public static bool Delete(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            var _dbHelper = new DBHelper(aKey);
            _dbHelper.BeginTransaction();
            var _gridAgent = new GridIndexFactory(aKey);
            var _treeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                SqlColumn[] _SelectColumns = new SqlColumn[]
                            {
                        new SqlColumn{ColumnName=nameof(JW_SeniorArticleDetail.UUID),TableName=JW_SeniorArticleDetail.TableName},
                        new SqlColumn{ColumnName=nameof(JW_SeniorArticleDetail.GroupUUID),TableName=JW_SeniorArticleDetail.TableName},
                        new SqlColumn{ColumnName=nameof(JW_SeniorArticleDetail.Tag),TableName=JW_SeniorArticleDetail.TableName}
                            };
                // The update command writes only these two columns, so the other fields of a
                // soft-deleted row stay as they were.
                string[] _UpdateColumns = new string[] { nameof(JW_SeniorArticleDetail.Tag), nameof(JW_SeniorArticleDetail.LastUpdateTime) };
                var _ParentDic = new ConcurrentDictionary<long, long>();
                int _TaskTotalCount = aSelectUuids.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                var uuidsList = TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount);
                // Each batch builds its own update and delete commands inside its lambda, because
                // batches run in parallel.
                Parallel.ForEach(uuidsList, p =>
                {
                    try
                    {
                        var _conn = _dbHelper.Conn;
                        DaoBasic.Work(aKey, Connection =>
                        {
                            // Selects the rows of batch p by UUID, reading only the UUID,
                            // GroupUUID and Tag columns.
                            using (var _selectVCommand = iObject.GetSelectCommand(Connection, new List<SqlWhere> { iObject.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorArticleDetail.UUID), p) }, null, null, _SelectColumns))
                            {
                                using (DbCommand _updateCommand = iObject.GetUpdateCommand(Connection, 0, _UpdateColumns))
                                {
                                    using (DbCommand _deleteCommand = iObject.GetDeleteCommand(Connection, 0))
                                    {
                                        using (DbDataReader _dataReader = iObject.ExecuteReader(_selectVCommand))
                                        {
                                            if (_dataReader != null)
                                            {
                                                while (_dataReader.Read())
                                                {
                                                    // Cancellation ends only this batch. The rollback
                                                    // for it happens after the parallel loop.
                                                    if (aComm.IsCancel)
                                                    {
                                                        return false;
                                                    }
                                                    var _data = new MSeniorArticleDetail();
                                                    ReaderToModel(_dataReader, _data, _SelectColumns);
                                                    // Example: a row tagged Add is deleted outright. A
                                                    // row tagged Update becomes Tag = Delete, with
                                                    // LastUpdateTime set to the current local time.
                                                    if (_data.Tag == ETagType.Add)
                                                    {
                                                        _gridAgent.Delete(EDataType.SeniorArticleDetail, _data.UUID);
                                                        iObject.SetParameter(_deleteCommand, nameof(JW_SeniorArticleDetail.UUID), _data.UUID);
                                                        iObject.ExecuteNonQuery(_deleteCommand);
                                                    }
                                                    else
                                                    {
                                                        // The model's Tag and LastUpdateTime are changed
                                                        // first so that SetParameter below reads the new
                                                        // values from the model.
                                                        _data.Tag = ETagType.Delete;
                                                        _data.LastUpdateTime = DateTime.Now;
                                                        iObject.SetParameter(_updateCommand, nameof(JW_SeniorArticleDetail.UUID), _data.UUID);
                                                        // Binds the values of the listed update columns from
                                                        // the model to the command, after its UUID has been
                                                        // bound.
                                                        iObject.SetParameter(_updateCommand, _data, _UpdateColumns);
                                                        iObject.ExecuteNonQuery(_updateCommand);
                                                    }
                                                    // The row's parent group is recorded for the
                                                    // duplicate check and marked in the tree status
                                                    // whichever branch ran.
                                                    _ParentDic.TryAdd(_data.GroupUUID, _data.GroupUUID);
                                                    _treeStatus.Add(EDataType.SeniorArticleDetail, _data.GroupUUID);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            return true;
                        }, _conn);
                    }
                    catch (Exception e)
                    {
                        _TaskResult = false;
                        App.Logging.LogContext.GetLogger().Print.Error(e);
                    }
                });
                // The duplicate check runs over all affected groups before the commit-or-rollback
                // decision, and an exception it throws leads to the rollback in the catch.
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(_dbHelper.Conn, _ParentDic.Keys.ToList());
                }
                // Any cancelled or failed batch discards the whole deletion, including batches
                // that finished cleanly.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _dbHelper.Rollback();
                    return false;
                }
                // The grid index and tree status are committed only after the database commit
                // succeeds.
                _dbHelper.Commit();
                _gridAgent.Commit();
                _treeStatus.Commit();
                return true;
            }
            catch (Exception e)
            {
                _dbHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(e);
                return false;
            }
            finally
            {
                _dbHelper.ReleaseWriter();
            }
        }

        #endregion 删除

        #region 父交互删除

        /// <summary>父交互删除</summary>
        internal static bool ParentDelete(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aUUID)
        {
            // Soft-deletes or removes every row under the parent aUUID, using the caller's
            // connection and factories. It never commits. It is internal, so only code in the same
            // assembly can call it.
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                SqlColumn[] _SelectColumns =
                            {
                        new SqlColumn{ColumnName=nameof(JW_SeniorArticleDetail.UUID),TableName=JW_SeniorArticleDetail.TableName},
                        new SqlColumn{ColumnName=nameof(JW_SeniorArticleDetail.GroupUUID),TableName=JW_SeniorArticleDetail.TableName},
                        new SqlColumn{ColumnName=nameof(JW_SeniorArticleDetail.Tag),TableName=JW_SeniorArticleDetail.TableName}
                            };
                string[] _UpdateColumns = new string[] { nameof(JW_SeniorArticleDetail.Tag), nameof(JW_SeniorArticleDetail.LastUpdateTime) };
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                var _sqlWheres = new List<SqlWhere>();
                // Selects every child row whose GroupUUID equals aUUID.
                var _sqlWhere = iObject.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorArticleDetail.GroupUUID), aUUID);
                _sqlWheres.Add(_sqlWhere);
                using (DbCommand _selectVCommand = iObject.GetSelectCommand(aConn, _sqlWheres, null, null, _SelectColumns))
                {
                    using (DbCommand _updateCommand = iObject.GetUpdateCommand(aConn, 0, _UpdateColumns))
                    {
                        using (DbCommand _deleteCommand = iObject.GetDeleteCommand(aConn, 0))
                        {
                            // One reader is open while the update and delete commands run on the
                            // same aConn.
                            using (DbDataReader _dataReader = iObject.ExecuteReader(_selectVCommand))
                            {
                                if (_dataReader != null)
                                {
                                    while (_dataReader.Read())
                                    {
                                        if (aComm.IsCancel)
                                        {
                                            return false;
                                        }
                                        var _data = new MSeniorArticleDetail();
                                        ReaderToModel(_dataReader, _data, _SelectColumns);
                                        // Rows tagged Add are deleted from the table and dropped
                                        // from the grid index. All others are retagged Delete with
                                        // a fresh LastUpdateTime.
                                        if (_data.Tag == ETagType.Add)
                                        {
                                            aGridAgent.Delete(EDataType.SeniorArticleDetail, _data.UUID);
                                            iObject.SetParameter(_deleteCommand, nameof(JW_SeniorArticleDetail.UUID), _data.UUID);
                                            iObject.ExecuteNonQuery(_deleteCommand);
                                        }
                                        else
                                        {
                                            _data.Tag = ETagType.Delete;
                                            _data.LastUpdateTime = DateTime.Now;
                                            iObject.SetParameter(_updateCommand, nameof(JW_SeniorArticleDetail.UUID), _data.UUID);
                                            iObject.SetParameter(_updateCommand, _data, _UpdateColumns);
                                            iObject.ExecuteNonQuery(_updateCommand);
                                        }
                                        // Keyed by GroupUUID, so a group with many rows appears
                                        // only once in the list passed to RepeatValid.
                                        _ParentDic[_data.GroupUUID] = _data.GroupUUID;
                                        aTreeStatus.Add(EDataType.SeniorArticleDetail, _data.GroupUUID);
                                    }
                                }
                            }
                        }
                    }
                }
                // Skipped when IgnoreRepeatCheck is non-zero or the group had no rows.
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
            catch (Exception e)
            {
                // Returns false without touching the caller's transaction, so the caller decides
                // whether to roll back.
                App.Logging.LogContext.GetLogger().Print.Error(e);
                return false;
            }
        }

        #endregion 父交互删除

        #region 删除重增

        /// <summary>删除重增</summary>
        public static bool DeleteReAdd(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            // Marks the selected rows for a delete-and-re-add in one transaction, using the same
            // batching and commit rules as Delete. Rows tagged Add are removed. Every other row is
            // retagged Update.
            var _dbHelper = new DBHelper(aKey);
            _dbHelper.BeginTransaction();
            var _gridAgent = new GridIndexFactory(aKey);
            var _treeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                // ID and PlanUUID are read as well, but the branch below tests only Tag and uses
                // only UUID and GroupUUID.
                SqlColumn[] _SelectColumns = new SqlColumn[]
                 {
                     new SqlColumn{ColumnName=nameof(JW_SeniorArticleDetail.UUID),TableName=JW_SeniorArticleDetail.TableName},
                     new SqlColumn{ColumnName=nameof(JW_SeniorArticleDetail.ID),TableName=JW_SeniorArticleDetail.TableName},
                     new SqlColumn{ColumnName=nameof(JW_SeniorArticleDetail.PlanUUID),TableName=JW_SeniorArticleDetail.TableName},
                     new SqlColumn{ColumnName=nameof(JW_SeniorArticleDetail.GroupUUID),TableName=JW_SeniorArticleDetail.TableName},
                     new SqlColumn{ColumnName=nameof(JW_SeniorArticleDetail.Tag),TableName=JW_SeniorArticleDetail.TableName}
                 };
                string[] _UpdateColumns = new string[] { nameof(JW_SeniorArticleDetail.Tag), nameof(JW_SeniorArticleDetail.LastUpdateTime) };
                // No parent dictionary is kept in this method, so no RepeatValid call follows the
                // parallel loop.
                int _TaskTotalCount = aSelectUuids.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                var uuidsList = TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount);
                Parallel.ForEach(uuidsList, p =>
                {
                    try
                    {
                        var _conn = _dbHelper.Conn;
                        DaoBasic.Work(aKey, Connection =>
                        {
                            // Selects every row of batch p by UUID.
                            using (var _selectVCommand = iObject.GetSelectCommand(Connection, new List<SqlWhere> { iObject.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorArticleDetail.UUID), p) }, null, null, _SelectColumns))
                            {
                                using (DbCommand _updateCommand = iObject.GetUpdateCommand(Connection, 0, _UpdateColumns))
                                {
                                    using (DbCommand _deleteCommand = iObject.GetDeleteCommand(Connection, 0))
                                    {
                                        using (DbDataReader _dataReader = iObject.ExecuteReader(_selectVCommand))
                                        {
                                            if (_dataReader != null)
                                            {
                                                while (_dataReader.Read())
                                                {
                                                    // Cancellation ends this batch, and the rollback
                                                    // follows the parallel loop.
                                                    if (aComm.IsCancel)
                                                    {
                                                        return false;
                                                    }
                                                    var _data = new MSeniorArticleDetail();
                                                    ReaderToModel(_dataReader, _data, _SelectColumns);
                                                    // A row tagged Add is removed from the grid index
                                                    // and deleted from the table.
                                                    if (_data.Tag == ETagType.Add)
                                                    {
                                                        _gridAgent.Delete(EDataType.SeniorArticleDetail, _data.UUID);
                                                        iObject.SetParameter(_deleteCommand, nameof(JW_SeniorArticleDetail.UUID), _data.UUID);
                                                        iObject.ExecuteNonQuery(_deleteCommand);
                                                    }
                                                    else
                                                    {
                                                        // Rows not tagged Add are re-tagged Update. Rows
                                                        // tagged Add are dropped in the branch above.
                                                        _data.Tag = ETagType.Update;
                                                        // LastUpdateTime is set to the current local time
                                                        // together with the Update tag.
                                                        _data.LastUpdateTime = DateTime.Now;
                                                        iObject.SetParameter(_updateCommand, nameof(JW_SeniorArticleDetail.UUID), _data.UUID);
                                                        iObject.SetParameter(_updateCommand, _data, _UpdateColumns);
                                                        iObject.ExecuteNonQuery(_updateCommand);
                                                    }
                                                    // The tree status is marked for the row's group in
                                                    // both branches.
                                                    _treeStatus.Add(EDataType.SeniorArticleDetail, _data.GroupUUID);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            return true;
                        }, _conn);
                    }
                    catch (Exception e)
                    {
                        _TaskResult = false;
                        App.Logging.LogContext.GetLogger().Print.Error(e);
                    }
                });
                // As in Delete, any cancellation or batch failure rolls back every batch's work.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _dbHelper.Rollback();
                    return false;
                }
                // The database is committed first, and only then the grid index and tree status.
                _dbHelper.Commit();
                _gridAgent.Commit();
                _treeStatus.Commit();
                return true;
            }
            catch (Exception e)
            {
                _dbHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(e);
                return false;
            }
            finally
            {
                _dbHelper.ReleaseWriter();
            }
        }

        #region 父交互删除重增

        /// <summary>父交互删除重增</summary>
        public static bool ParentDeleteReAdd(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewGroupUUID)
        {
            // Moves every row of group aOldGroupUUID under aNewGroupUUID in plan aNewPlanUUID,
            // giving each moved row a new UUID. Each old row is then removed or soft-deleted.
            // Everything runs on the caller's connection and factories, with no commit here.
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                     new SqlColumn{ColumnName=nameof(JW_SeniorArticleDetail.UUID),TableName=JW_SeniorArticleDetail.TableName},
                     new SqlColumn{ColumnName=nameof(JW_SeniorArticleDetail.GroupUUID),TableName=JW_SeniorArticleDetail.TableName},
                     new SqlColumn{ColumnName=nameof(JW_SeniorArticleDetail.Tag),TableName=JW_SeniorArticleDetail.TableName}
                };
                string[] _UpdateColumns = new string[] { nameof(JW_SeniorArticleDetail.Tag), nameof(JW_SeniorArticleDetail.LastUpdateTime) };
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                var _sqlWheres = new List<SqlWhere>();
                // The query uses the old group, so each _data.GroupUUID read below equals
                // aOldGroupUUID.
                var _sqlWhere = iObject.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorArticleDetail.GroupUUID), aOldGroupUUID);
                _sqlWheres.Add(_sqlWhere);
                using (DbCommand _selectVCommand = iObject.GetSelectCommand(aConn, _sqlWheres, null, null, _SelectColumns))
                {
                    using (DbCommand _updateCommand = iObject.GetUpdateCommand(aConn, 0, _UpdateColumns))
                    {
                        using (DbCommand _deleteCommand = iObject.GetDeleteCommand(aConn, 0))
                        {
                            using (DbDataReader _dataReader = iObject.ExecuteReader(_selectVCommand))
                            {
                                if (_dataReader != null)
                                {
                                    while (_dataReader.Read())
                                    {
                                        if (aComm.IsCancel)
                                        {
                                            return false;
                                        }
                                        // The model is filled with only UUID, GroupUUID and Tag.
                                        var _data = new MSeniorArticleDetail();
                                        ReaderToModel(_dataReader, _data, _SelectColumns);
                                        // A new UUID is drawn for each source row, so every
                                        // re-added row gets its own key.
                                        var newUUID = GuidFactory.GetGuid(aKey);
                                        // The command is built from the old row's UUID, the new
                                        // plan and group, and the new UUID. It runs before the old
                                        // row is changed.
                                        DbCommand tempCmd = iObject.GetDeleteReAddCommand(aConn, _data.UUID, aNewPlanUUID, 0, aNewGroupUUID, 0, newUUID);
                                        iObject.ExecuteNonQuery(tempCmd);
                                        // Registers the new UUID under the new group in the grid
                                        // index, regardless of the old row's tag.
                                        aGridAgent.Add(EDataType.SeniorArticleDetail, aNewGroupUUID, newUUID);
                                        // The old row follows the Delete rule: tagged Add means it
                                        // is removed outright, and any other tag is set to Delete.
                                        if (_data.Tag == ETagType.Add)
                                        {
                                            aGridAgent.Delete(EDataType.SeniorArticleDetail, _data.UUID);
                                            iObject.SetParameter(_deleteCommand, nameof(JW_SeniorArticleDetail.UUID), _data.UUID);
                                            iObject.ExecuteNonQuery(_deleteCommand);
                                        }
                                        else
                                        {
                                            _data.Tag = ETagType.Delete;
                                            _data.LastUpdateTime = DateTime.Now;
                                            iObject.SetParameter(_updateCommand, nameof(JW_SeniorArticleDetail.UUID), _data.UUID);
                                            iObject.SetParameter(_updateCommand, _data, _UpdateColumns);
                                            iObject.ExecuteNonQuery(_updateCommand);
                                        }
                                        // Example: moving group 5 to group 8 leaves only key 5
                                        // here, so RepeatValid and the tree status both refer to
                                        // the old group and not the new one.
                                        _ParentDic[_data.GroupUUID] = _data.GroupUUID;
                                        aTreeStatus.Add(EDataType.SeniorArticleDetail, _data.GroupUUID);
                                    }
                                }
                            }
                        }
                    }
                }
                // Checks only the old group, and only when IgnoreRepeatCheck is 0 and at least one
                // row was moved.
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(aConn, _ParentDic.Keys.ToList());
                }
                // Returns true when the old group is empty, in which case no new rows are made.
                return true;
            }
            catch (Exception e)
            {
                // Returns false after logging. Rows already re-added stay in the caller's
                // transaction until the caller rolls back.
                App.Logging.LogContext.GetLogger().Print.Error(e);
                return false;
            }
        }

        #endregion 父交互删除重增

        #endregion 删除重增

        #region 粘贴

        /// <summary>
        /// Sends a paste to the helper matching the clipboard operation in aData.EditType. Returns
        /// false on cancellation or on an exception thrown here, and otherwise returns whatever the
        /// chosen helper returns.
        /// </summary>
        public static bool Paste(TaskCommand aComm, DBKey aKey, List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
        {
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                switch (aData.EditType)
                {
                    // 复制
                    case Domain.Common.CopyCutPasteType.Copy:
                        // Compares the clipboard's source database key with the target key. A copy
                        // within the same database uses PasteCopy, and one from another database
                        // uses CopyAcross.
                        if (aData.Key.Key == aKey.Key)
                        {
                            return PasteCopy(aComm, aKey, aNewGroupUUIDList, aData);
                        }
                        else
                        {
                            return CopyAcross(aComm, aKey, aNewGroupUUIDList, aData);
                        }
                    // 剪切
                    case Domain.Common.CopyCutPasteType.Cut:
                        // A cut goes to PasteCut whichever database the data came from.
                        return PasteCut(aComm, aKey, aNewGroupUUIDList, aData);
                    default:
                        // Any other edit type does nothing and reports success.
                        return true;
                }
            }
            catch (Exception e)
            {
                // Exceptions thrown by the helpers that reach this point are logged and turned
                // into false.
                App.Logging.LogContext.GetLogger().Print.Error(e);
                return false;
            }
        }

        #endregion 粘贴
    }
}
