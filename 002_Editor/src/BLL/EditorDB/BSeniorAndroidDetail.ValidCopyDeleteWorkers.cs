/*
 * Batch workers for SeniorAndroidDetail rows that validate, copy, restore and delete in bulk. Each
 * context class holds the shared state of one operation: a command for progress and cancel, a
 * connection, column lists, counters and a success flag. Its batch method is called with one list
 * of UUIDs at a time. The first exception in any batch clears _TaskResult, and every later batch
 * then returns at once, so all fields must be set before the first call. Copying runs CopyBatch,
 * then BGroup.GetDataReader, then the ReadGroups callback, which inserts one copy of aData for
 * each group row read.
 */
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorAndroidDetail
    {
        private sealed partial class UpdateColumnMatcher
        {
            /// <summary>
            /// True when the status entry's column is one of the update columns. ValidBatch makes
            /// the same test inline in its RemoveAll lambdas.
            /// </summary>
            internal bool IsUpdateColumn(LocalStatusModel e)
            {
                return _UpdateColumn.Contains(e.ColumnName);
            }
        }

        /// <summary>
        /// Shared state for one validation run. _ValidColumns chooses which columns are checked,
        /// and _UpdateColumn is the set of columns written back and whose old status entries are
        /// replaced.
        /// </summary>
        private sealed class ValidTaskContext
        {
            public TaskCommand aCommand;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public SqlColumn[] _SelectColumn;
            public string[] _UpdateColumn;
            public List<string> _ValidColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            /// <summary>
            /// One timestamp taken for the whole run, so every row updated by it gets the same
            /// LastUpdateTime.
            /// </summary>
            public DateTime _UpdateTime;

            /// <summary>
            /// Selects the rows whose UUIDs are in taskUuid, re-validates those that need it, and
            /// rewrites their LocalStatus, Tag and LastUpdateTime. Every row read counts once
            /// toward progress, whether or not it was validated.
            /// </summary>
            internal void ValidBatch(List<long> taskUuid)
            {
                try
                {
                    // Cancel and failure are checked only here, once per batch, so a batch that
                    // has started reads all of its rows.
                    if (aCommand.IsCancel || !_TaskResult)
                    {
                        return;
                    }
                    List<SqlWhere> wheres = new List<SqlWhere>();
                    SqlWhere where = fDal.GetWhereContain(ESqlConnectionSign.And, "", taskUuid);
                    wheres.Add(where);
                    // The update and tag commands are built once with a placeholder key of 0, and
                    // each row's UUID and values are bound before every execution.
                    using (DbCommand selectComm = fDal.GetSelectCommand(_DBHelper.Conn, wheres, null, null, _SelectColumn))
                    using (DbCommand updateComm = fDal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumn))
                    using (DbCommand tagComm = fDal.GetDefaultTagCommand(_DBHelper.Conn, 0L))
                    using (DbDataReader reader = fDal.ExecuteReader(selectComm))
                    {
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                MSeniorAndroidDetail model = new MSeniorAndroidDetail();
                                ReaderToModel(reader, model, _SelectColumn);
                                // Rows that need no check are only counted and are not written
                                // back.
                                if (!IsNeedValid(model, _ValidColumns))
                                {
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                }
                                else
                                {
                                    List<ValidResult> results = ToValid(aKey, model, _ValidColumns, true);
                                    List<LocalStatusModel> newStatus = null;
                                    if (results != null && results.Count > 0)
                                    {
                                        newStatus = new List<LocalStatusModel>();
                                        foreach (ValidResult result in results)
                                        {
                                            LocalStatusModel status = new LocalStatusModel();
                                            status.ColumnName = result.ColumnName;
                                            status.ErrorCode = result.ErrorCode;
                                            newStatus.Add(status);
                                        }
                                    }
                                    // Merges the new errors into the stored JSON list. Suppose old
                                    // = [{A,e1},{B,e2}], the update columns contain A, and the new
                                    // results = [{A,e3}]. A is dropped and the new entry added,
                                    // giving [{B,e2},{A,e3}]. With no new results the list is just
                                    // [{B,e2}].
                                    List<LocalStatusModel> oldStatus = Editor.Domain.Common.JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                                    if (newStatus != null && newStatus.Count > 0)
                                    {
                                        if (oldStatus == null)
                                        {
                                            oldStatus = new List<LocalStatusModel>();
                                        }
                                        else
                                        {
                                            // Old entries for the update columns are removed
                                            // before the new ones are added, so each such column
                                            // has at most the entries from this run.
                                            oldStatus.RemoveAll(m => _UpdateColumn.Contains(m.ColumnName));
                                        }
                                        oldStatus.AddRange(newStatus);
                                    }
                                    else if (oldStatus != null)
                                    {
                                        oldStatus.RemoveAll(m => _UpdateColumn.Contains(m.ColumnName));
                                    }
                                    // An empty or absent list is stored as an empty string rather
                                    // than as a serialized empty list.
                                    if (oldStatus == null || oldStatus.Count == 0)
                                    {
                                        model.LocalStatus = "";
                                    }
                                    else
                                    {
                                        model.LocalStatus = Editor.Domain.Common.JsonHelper.SerializeObject(oldStatus);
                                    }
                                    // Only an untouched row (Default) moves to Update. Rows
                                    // already tagged Add or Delete keep their tag.
                                    if (model.Tag == ETagType.Default)
                                    {
                                        model.Tag = ETagType.Update;
                                    }
                                    model.LastUpdateTime = _UpdateTime;
                                    fDal.SetParameter(updateComm, "", model.UUID);
                                    fDal.SetParameter(updateComm, model, _UpdateColumn.ToArray());
                                    fDal.ExecuteNonQuery(updateComm);
                                    // The default-tag command runs only when
                                    // EditorConfig.IgnoreTagCheck is 0.
                                    if (EditorConfig.IgnoreTagCheck == 0)
                                    {
                                        fDal.SetParameter(tagComm, "", model.UUID);
                                        fDal.ExecuteNonQuery(tagComm);
                                    }
                                    // Marks the row's parent group as edited in the tree status.
                                    _TreeStatus.Add(EDataType.SeniorAndroidDetail, model.GroupUUID);
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error("", ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Shared state for copying the single record aData into many groups. The UUIDs given to
        /// CopyBatch select group rows, not detail rows.
        /// </summary>
        private sealed class CopyTaskContext
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public MSeniorAndroidDetail aData;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public SqlColumn[] _ParentSelectColumns;

            /// <summary>
            /// Builds a filter on the group table from taskUuid and streams the matching groups to
            /// CopyReaderContext.ReadGroups. The insert command is created here and handed to that
            /// reader context.
            /// </summary>
            internal void CopyBatch(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        return;
                    }
                    List<SqlWhere> wheres = new List<SqlWhere>();
                    SqlWhere where = DalFactory.EditorDB.Group.GetWhereContain(ESqlConnectionSign.And, "", taskUuid);
                    wheres.Add(where);
                    CopyReaderContext readerContext = new CopyReaderContext();
                    readerContext.Owner = this;
                    readerContext._InsertComm = fDal.GetInsertCommand(_DBHelper.Conn);
                    // The insert command is disposed as soon as GetDataReader returns, so
                    // ReadGroups has to finish all its rows inside that call.
                    using (readerContext._InsertComm)
                    {
                        BGroup.GetDataReader(_DBHelper.Conn, wheres, null, null, new IDbDataReaderCallBack(readerContext.ReadGroups), _ParentSelectColumns.ToArray());
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged and not rethrown. Clearing the flag stops the
                    // remaining batches and the rows still to be read.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Callback target for one copy batch. It uses its Owner's flag, command, key and counters,
        /// so progress and failure are shared across all batches.
        /// </summary>
        private sealed class CopyReaderContext
        {
            public DbCommand _InsertComm;
            public CopyTaskContext Owner;

            /// <summary>
            /// For each group row, clones aData into that group and plan and inserts it. Failure
            /// and cancel are checked before each row.
            /// </summary>
            internal void ReadGroups(DbDataReader _Reader)
            {
                if (_Reader != null)
                {
                    while (_Reader.Read())
                    {
                        if (!Owner._TaskResult)
                        {
                            return;
                        }
                        if (Owner.aComm.IsCancel)
                        {
                            return;
                        }
                        MSeniorAndroidDetail model = new MSeniorAndroidDetail();
                        // BaseCopy fills the new model from aData. The parent IDs are then
                        // overwritten from the group row, so each copy belongs to the group being
                        // read.
                        model.BaseCopy(Owner.aData);
                        model.GroupID = MyConvert.ToLong(_Reader[""]);
                        model.GroupUUID = MyConvert.ToLong(_Reader[""]);
                        model.PlanID = MyConvert.ToLong(_Reader[""]);
                        model.PlanUUID = MyConvert.ToLong(_Reader[""]);
                        // ID is reset and a fresh UUID is drawn from aKey, so each inserted copy
                        // is a new record and not a duplicate key of aData.
                        model.ID = 0L;
                        model.UUID = GuidFactory.GetGuid(Owner.aKey);
                        fDal.SetParameter(_InsertComm, model);
                        fDal.ExecuteNonQuery(_InsertComm);
                        // The new row is registered in the grid index under its group, and the
                        // group is marked in the tree status.
                        Owner._GridAgent.Add(EDataType.SeniorAndroidDetail, model.GroupUUID, model.UUID);
                        Owner._TreeStatus.Add(EDataType.SeniorAndroidDetail, model.GroupUUID);
                        MyTools.CountIncrement(ref Owner._TaskCurrentCount);
                        Owner.aComm.ReportValue(Owner._TaskCurrentCount, Owner._TaskTotalCount, null);
                    }
                }
            }
        }

        /// <summary>
        /// Shared state for undoing edits. _ParentDic collects the group UUIDs touched across all
        /// batches.
        /// </summary>
        private sealed class RestoreTaskContext
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public SqlColumn[] _SelectColumns;
            public ConcurrentDictionary<long, long> _ParentDic;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;

            /// <summary>
            /// Selects the given rows and undoes their pending change according to Tag. Failure and
            /// cancel are rechecked before each row, so a stop ends the batch mid-way.
            /// </summary>
            internal void RestoreBatch(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        return;
                    }
                    List<SqlWhere> wheres = new List<SqlWhere>();
                    SqlWhere where = fDal.GetWhereContain(ESqlConnectionSign.And, "", taskUuid);
                    wheres.Add(where);
                    using (DbCommand selectComm = fDal.GetSelectCommand(_DBHelper.Conn, wheres, null, null, _SelectColumns))
                    using (DbCommand restoreComm = fDal.GetRestoreCommand(_DBHelper.Conn, 0L))
                    using (DbCommand deleteComm = fDal.GetDeleteCommand(_DBHelper.Conn, 0L))
                    using (DbDataReader reader = fDal.ExecuteReader(selectComm))
                    {
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                if (!_TaskResult)
                                {
                                    return;
                                }
                                if (aComm.IsCancel)
                                {
                                    return;
                                }
                                MSeniorAndroidDetail model = new MSeniorAndroidDetail();
                                ReaderToModel(reader, model, _SelectColumns);
                                // A row tagged Add has no earlier state to go back to, so it is
                                // removed from the grid index and deleted outright. Any other tag
                                // is reverted by the restore command.
                                if (model.Tag == ETagType.Add)
                                {
                                    _GridAgent.Delete(EDataType.SeniorAndroidDetail, model.UUID);
                                    fDal.SetParameter(deleteComm, "", model.UUID);
                                    fDal.ExecuteNonQuery(deleteComm);
                                }
                                else
                                {
                                    fDal.SetParameter(restoreComm, "", model.UUID);
                                    fDal.ExecuteNonQuery(restoreComm);
                                }
                                // Setting the key to itself makes the concurrent dictionary act as
                                // a set. A group seen many times is stored once, and the write
                                // replaces the entry instead of throwing.
                                _ParentDic[model.GroupUUID] = model.GroupUUID;
                                _TreeStatus.Add(EDataType.SeniorAndroidDetail, model.GroupUUID);
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Shared state for deleting rows. _UpdateColumns are the columns written when a row is
        /// only marked deleted.
        /// </summary>
        private sealed class DeleteTaskContext
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public SqlColumn[] _SelectColumns;
            public string[] _UpdateColumns;
            public ConcurrentDictionary<long, long> _ParentDic;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;

            /// <summary>
            /// Selects the given rows and removes them: Add rows are deleted at once, and all
            /// others are marked Delete in place. Failure and cancel are rechecked before each row.
            /// </summary>
            internal void DeleteBatch(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        return;
                    }
                    List<SqlWhere> wheres = new List<SqlWhere>();
                    SqlWhere where = fDal.GetWhereContain(ESqlConnectionSign.And, "", taskUuid);
                    wheres.Add(where);
                    using (DbCommand selectComm = fDal.GetSelectCommand(_DBHelper.Conn, wheres, null, null, _SelectColumns))
                    using (DbCommand updateComm = fDal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns))
                    using (DbCommand deleteComm = fDal.GetDeleteCommand(_DBHelper.Conn, 0L))
                    using (DbDataReader reader = fDal.ExecuteReader(selectComm))
                    {
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                if (!_TaskResult)
                                {
                                    return;
                                }
                                if (aComm.IsCancel)
                                {
                                    return;
                                }
                                MSeniorAndroidDetail model = new MSeniorAndroidDetail();
                                ReaderToModel(reader, model, _SelectColumns);
                                // A row still tagged Add is deleted at once and dropped from the
                                // grid index, since it only exists locally.
                                if (model.Tag == ETagType.Add)
                                {
                                    _GridAgent.Delete(EDataType.SeniorAndroidDetail, model.UUID);
                                    fDal.SetParameter(deleteComm, "", model.UUID);
                                    fDal.ExecuteNonQuery(deleteComm);
                                }
                                else
                                {
                                    // Other rows are soft-deleted by setting Tag to Delete. Unlike
                                    // ValidBatch, each row gets its own DateTime.Now here, not one
                                    // shared run time.
                                    model.Tag = ETagType.Delete;
                                    model.LastUpdateTime = DateTime.Now;
                                    fDal.SetParameter(updateComm, "", model.UUID);
                                    fDal.SetParameter(updateComm, model, _UpdateColumns);
                                    fDal.ExecuteNonQuery(updateComm);
                                }
                                // Records the parent group once, with the same set-like use as in
                                // RestoreBatch.
                                _ParentDic[model.GroupUUID] = model.GroupUUID;
                                _TreeStatus.Add(EDataType.SeniorAndroidDetail, model.GroupUUID);
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        private sealed partial class UpdateTaskContext
        {
            /// <summary>
            /// Fields shared across the batches of an update run, laid out like the delete context
            /// plus aKey. The counters and _TaskResult play the same progress and stop role as in
            /// the other contexts.
            /// </summary>
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public SqlColumn[] _SelectColumns;
            public string[] _UpdateColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
        }
    }

}
