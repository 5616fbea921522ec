/*
 * Holds the worker state objects that apply one bulk operation to a batch of short-sublink rows:
 * revalidate after a column update, copy a template sublink into groups, restore, or soft-delete.
 * Each worker takes a list of keys, builds a contains-filter WHERE from it, streams the matching
 * rows, and writes each row back through reusable commands whose key parameter is reset per row.
 * Every worker shares one pattern of state: _TaskResult acts as a failure flag that stops further
 * work on that object, _TaskCurrentCount and _TaskTotalCount feed aCommand/aComm progress reports,
 * and _TreeStatus (plus _GridAgent or _ParentDic where present) collects the affected groups for
 * the caller.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using App.Logging;
using Pro.Common;
namespace Editor.BLL.EditorDB;

public partial class BPCShortSublinks
{
    private sealed partial class AddTrackParaState
    {
        /// <summary>
        /// Predicate for List.RemoveAll that matches a status entry whose ColumnName is one of
        /// _UpdateColumn. Contains uses default string equality, so matching is ordinal and
        /// case-sensitive.
        /// </summary>
        internal bool IsUpdateColumn(LocalStatusModel e)
        {
            return _UpdateColumn.Contains(e.ColumnName);
        }

        /// <summary>
        /// Same test as IsUpdateColumn, kept as a separate member so that each removal site can
        /// hold its own delegate.
        /// </summary>
        internal bool IsUpdateColumnCopy(LocalStatusModel e)
        {
            return _UpdateColumn.Contains(e.ColumnName);
        }
    }

    /// <summary>
    /// State for revalidating rows after some columns changed: each row's LocalStatus JSON is
    /// rebuilt so that entries for the changed columns reflect the latest ToValid result, and
    /// entries for other columns are left untouched.
    /// </summary>
    private sealed class DelTrackState
    {
        public TaskCommand aCommand;
        public DBHelper _DBHelper;
        public DBKey aKey;
        public TreeEditStatusFactory _TreeStatus;
        public bool _TaskResult;
        /// <summary>
        /// Names of the changed columns; they drive both which LocalStatus entries are replaced and
        /// which columns the update command writes.
        /// </summary>
        public string[] _UpdateColumn;
        public List<string> _ValidColumns;
        public int _TaskCurrentCount;
        public int _TaskTotalCount;
        /// <summary>
        /// One timestamp shared by all rows in the run, so every row written by this state gets the
        /// same LastUpdateTime.
        /// </summary>
        public DateTime _UpdateTime;
        /// <summary>
        /// Cached on first use so that the method group becomes a delegate once per state object
        /// rather than once per row.
        /// </summary>
        public Predicate<LocalStatusModel> ColumnMatchPredicate;
        public Predicate<LocalStatusModel> ColumnMatchPredicateCopy;

        /// <summary>
        /// Reads every row whose key is in taskUuid, validates it and writes back the merged
        /// status, tag and time. Any exception sets _TaskResult to false, which makes later calls
        /// on this state return at once.
        /// </summary>
        internal void ValidateAndUpdate(List<long> taskUuid)
        {
            try
            {
                if (aCommand.IsCancel || !_TaskResult)
                {
                    return;
                }
                List<SqlWhere> _Wheres = new List<SqlWhere>();
                SqlWhere _Where = pcShortSublinksDal.GetWhereContain(ESqlConnectionSign.And, StringTable.StringTable.Get(27442), taskUuid);
                _Wheres.Add(_Where);
                // Both write commands are built once with a placeholder key of 0 and reused; each
                // row sets the real key parameter before executing.
                DbCommand _selectComm = pcShortSublinksDal.GetSelectCommand(_DBHelper.Conn, _Wheres, null, null);
                DbCommand _UpdateReferenceOnlyConditionComm = pcShortSublinksDal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumn);
                DbCommand _DefaultTagComm = pcShortSublinksDal.GetDefaultTagCommand(_DBHelper.Conn, 0L);
                using (DbDataReader _Reader = pcShortSublinksDal.ExecuteReader(_selectComm))
                {
                    if (_Reader != null)
                    {
                        while (_Reader.Read())
                        {
                            MPCShortSublinks _Data = new MPCShortSublinks();
                            ReaderToModel(_Reader, _Data);
                            // A row that fails NormalizeUrlFields still advances progress, but
                            // nothing is written for it, so its status, tag and time stay as
                            // stored.
                            if (!NormalizeUrlFields(_Data, _ValidColumns))
                            {
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                            }
                            else
                            {
                                // Each validation failure becomes a new status entry for its
                                // column; no failures leaves _NewLocalStatus null.
                                List<ValidResult> _ValidColumnsErrors = ToValid(aKey, _Data);
                                List<LocalStatusModel> _NewLocalStatus = null;
                                if (_ValidColumnsErrors != null && _ValidColumnsErrors.Count > 0)
                                {
                                    _NewLocalStatus = new List<LocalStatusModel>();
                                    foreach (ValidResult _item in _ValidColumnsErrors)
                                    {
                                        _NewLocalStatus.Add(new LocalStatusModel
                                        {
                                            ColumnName = _item.ColumnName,
                                            ErrorCode = _item.ErrorCode
                                        });
                                    }
                                }
                                List<LocalStatusModel> _LocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(_Data.LocalStatus);
                                // With new errors, old entries for the changed columns are dropped
                                // and the new ones appended. Example: stored [{A,e1},{B,e2}],
                                // _UpdateColumn [B], new error {B,e3} gives [{A,e1},{B,e3}].
                                if (_NewLocalStatus != null && _NewLocalStatus.Count > 0)
                                {
                                    if (_LocalStatus == null)
                                    {
                                        _LocalStatus = new List<LocalStatusModel>();
                                    }
                                    else
                                    {
                                        if (ColumnMatchPredicate == null)
                                        {
                                            ColumnMatchPredicate = IsUpdateColumnMatch;
                                        }
                                        _LocalStatus.RemoveAll(ColumnMatchPredicate);
                                    }
                                    _LocalStatus.AddRange(_NewLocalStatus);
                                }
                                else if (_LocalStatus != null)
                                {
                                    // Without new errors, entries for the changed columns are
                                    // simply cleared. Example: stored [{A,e1},{B,e2}] with
                                    // _UpdateColumn [B] becomes [{A,e1}].
                                    if (ColumnMatchPredicateCopy == null)
                                    {
                                        ColumnMatchPredicateCopy = IsUpdateColumnMatchAlt;
                                    }
                                    _LocalStatus.RemoveAll(ColumnMatchPredicateCopy);
                                }
                                // An empty or absent status list is stored as an empty string
                                // rather than serialized as an empty JSON array.
                                if (_LocalStatus == null || _LocalStatus.Count == 0)
                                {
                                    _Data.LocalStatus = "";
                                }
                                else
                                {
                                    _Data.LocalStatus = JsonHelper.SerializeObject(_LocalStatus);
                                }
                                // Only a Default tag is promoted to Update; rows already tagged
                                // Add or Delete keep their tag so that state is not lost.
                                if (_Data.Tag == ETagType.Default)
                                {
                                    _Data.Tag = ETagType.Update;
                                }
                                _Data.LastUpdateTime = _UpdateTime;
                                // Key parameter first, then the values of just the changed columns
                                // from the rebuilt model.
                                pcShortSublinksDal.SetParameter(_UpdateReferenceOnlyConditionComm, StringTable.StringTable.Get(27442), _Data.UUID);
                                pcShortSublinksDal.SetParameter(_UpdateReferenceOnlyConditionComm, _Data, _UpdateColumn.ToArray());
                                pcShortSublinksDal.ExecuteNonQuery(_UpdateReferenceOnlyConditionComm);
                                // The default-tag command runs only when
                                // EditorConfig.IgnoreTagCheck is 0; any other value skips it.
                                if (EditorConfig.IgnoreTagCheck == 0)
                                {
                                    pcShortSublinksDal.SetParameter(_DefaultTagComm, StringTable.StringTable.Get(27442), _Data.UUID);
                                    pcShortSublinksDal.ExecuteNonQuery(_DefaultTagComm);
                                }
                                // Marks the row's group in the edit tree for every row that was
                                // written.
                                _TreeStatus.Add(EDataType.PCShortSublinks, _Data.GroupUUID);
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged and the flag cleared instead of rethrown, so the caller must
                // check _TaskResult to learn that the batch failed; rows written before the
                // exception remain written.
                LogContext.GetLogger().Print.Error(StringTable.StringTable.Get(164588), ex);
                _TaskResult = false;
            }
        }

        internal bool IsUpdateColumnMatch(LocalStatusModel e)
        {
            return _UpdateColumn.Contains(e.ColumnName);
        }

        internal bool IsUpdateColumnMatchAlt(LocalStatusModel e)
        {
            return _UpdateColumn.Contains(e.ColumnName);
        }
    }

    /// <summary>
    /// State for copying the sublink template aData into every group whose key is in the batch;
    /// SublinkInsertCallback does the per-group insert.
    /// </summary>
    private sealed class AddState
    {
        public TaskCommand aComm;
        public DBHelper _DBHelper;
        public MPCShortSublinks aData;
        public DBKey aKey;
        public GridIndexFactory _GridAgent;
        public TreeEditStatusFactory _TreeStatus;
        public bool _TaskResult;
        public int _TaskCurrentCount;
        public int _TaskTotalCount;
        /// <summary>
        /// Columns read from each group row; they must include the four that InsertCopiedRow reads
        /// by name, or those lookups fail.
        /// </summary>
        public SqlColumn[] _ParentSelectColumns;

        /// <summary>
        /// Unlike the other workers, taskUuid here holds group keys: the filter is built by the
        /// Group data layer and the rows are read through BGroup.
        /// </summary>
        internal void CopySublinks(List<long> taskUuid)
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
                List<SqlWhere> _Wheres = new List<SqlWhere>();
                SqlWhere _Where = DalFactory.EditorDB.Group.GetWhereContain(ESqlConnectionSign.And, StringTable.StringTable.Get(27442), taskUuid);
                _Wheres.Add(_Where);
                // The callback object carries the insert command and a back-reference to this
                // state, so the row handler can reach the template, counters and flags.
                SublinkInsertCallback _Callback = new SublinkInsertCallback();
                _Callback.OwnerTask = this;
                // The insert command is disposed when GetDataReader returns, so InsertCopiedRow
                // must have finished using it by then.
                using (_Callback._InsertComm = pcShortSublinksDal.GetInsertCommand(_DBHelper.Conn))
                {
                    BGroup.GetDataReader(_DBHelper.Conn, _Wheres, null, null, new IDbDataReaderCallBack(_Callback.InsertCopiedRow), _ParentSelectColumns.ToArray());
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
    /// Adapter that holds the insert command and the owning AddState, and handles the group reader
    /// through InsertCopiedRow.
    /// </summary>
    private sealed class SublinkInsertCallback
    {
        public DbCommand _InsertComm;
        public AddState OwnerTask;

        /// <summary>
        /// For each group row, clones the template, points the copy at that group and its plan,
        /// gives it a new UUID and inserts it. The flag and cancel checks run per row, so a failure
        /// or cancel stops the remaining groups while earlier inserts stay in place.
        /// </summary>
        internal void InsertCopiedRow(DbDataReader _Reader)
        {
            if (_Reader != null)
            {
                while (_Reader.Read())
                {
                    if (!OwnerTask._TaskResult)
                    {
                        return;
                    }
                    if (OwnerTask.aComm.IsCancel)
                    {
                        return;
                    }
                    MPCShortSublinks _Copy = new MPCShortSublinks();
                    // BaseCopy takes the template's values; the group and plan fields are then
                    // overwritten from the reader, so each copy differs only in its parent links,
                    // ID and UUID.
                    _Copy.BaseCopy(OwnerTask.aData);
                    _Copy.GroupID = MyConvert.ToLong(_Reader[StringTable.StringTable.Get(51908)]);
                    _Copy.GroupUUID = MyConvert.ToLong(_Reader[StringTable.StringTable.Get(27442)]);
                    _Copy.PlanID = MyConvert.ToLong(_Reader[StringTable.StringTable.Get(51934)]);
                    _Copy.PlanUUID = MyConvert.ToLong(_Reader[StringTable.StringTable.Get(52788)]);
                    _Copy.ID = 0L;
                    // A fresh UUID from GuidFactory, drawn with aKey, is issued per copy, so
                    // repeated copies into one group do not share a key.
                    _Copy.UUID = GuidFactory.GetGuid(OwnerTask.aKey);
                    pcShortSublinksDal.SetParameter(_InsertComm, _Copy);
                    pcShortSublinksDal.ExecuteNonQuery(_InsertComm);
                    // The new row is added to the grid index under its group, then the group is
                    // marked in the edit tree.
                    OwnerTask._GridAgent.Add(EDataType.PCShortSublinks, _Copy.GroupUUID, _Copy.UUID);
                    OwnerTask._TreeStatus.Add(EDataType.PCShortSublinks, _Copy.GroupUUID);
                    MyTools.CountIncrement(ref OwnerTask._TaskCurrentCount);
                    OwnerTask.aComm.ReportValue(OwnerTask._TaskCurrentCount, OwnerTask._TaskTotalCount, null);
                }
            }
        }
    }

    /// <summary>
    /// State for undoing pending edits on the batch's sublinks; affected group keys are collected
    /// in _ParentDic for the caller.
    /// </summary>
    private sealed class RestoreState
    {
        public TaskCommand aComm;
        public DBHelper _DBHelper;
        public GridIndexFactory _GridAgent;
        public TreeEditStatusFactory _TreeStatus;
        public bool _TaskResult;
        public SqlColumn[] _SelectColumns;
        /// <summary>
        /// Used as a set of group keys: each key maps to itself, so repeated groups collapse to one
        /// entry.
        /// </summary>
        public ConcurrentDictionary<long, long> _ParentDic;
        public int _TaskCurrentCount;
        public int _TaskTotalCount;

        /// <summary>
        /// A row tagged Add has no stored prior version, so restoring it means removing it: its
        /// grid index entry is dropped and the row deleted. Any other tag runs the restore command
        /// on that row.
        /// </summary>
        internal void RestoreSublinks(List<long> taskUuid)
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
                List<SqlWhere> _Wheres = new List<SqlWhere>();
                SqlWhere _Where = pcShortSublinksDal.GetWhereContain(ESqlConnectionSign.And, StringTable.StringTable.Get(27442), taskUuid);
                _Wheres.Add(_Where);
                using (DbCommand _SelectComm = pcShortSublinksDal.GetSelectCommand(_DBHelper.Conn, _Wheres, null, null, _SelectColumns))
                {
                    using (DbCommand _RestoreComm = pcShortSublinksDal.GetRestoreCommand(_DBHelper.Conn, 0L))
                    {
                        using (DbCommand _DeleteComm = pcShortSublinksDal.GetDeleteCommand(_DBHelper.Conn, 0L))
                        {
                            using (DbDataReader _Reader = pcShortSublinksDal.ExecuteReader(_SelectComm))
                            {
                                if (_Reader != null)
                                {
                                    while (_Reader.Read())
                                    {
                                        // Checked per row as well as on entry, so a failure or
                                        // cancel stops the loop mid-batch; rows already handled
                                        // keep their changes.
                                        if (!_TaskResult)
                                        {
                                            return;
                                        }
                                        if (aComm.IsCancel)
                                        {
                                            return;
                                        }
                                        MPCShortSublinks _Data = new MPCShortSublinks();
                                        // Only _SelectColumns are read into the model, so only
                                        // those fields, such as Tag, UUID and GroupUUID here, are
                                        // reliable.
                                        ReaderToModel(_Reader, _Data, _SelectColumns);
                                        if (_Data.Tag == ETagType.Add)
                                        {
                                            _GridAgent.Delete(EDataType.PCShortSublinks, _Data.UUID);
                                            pcShortSublinksDal.SetParameter(_DeleteComm, StringTable.StringTable.Get(27442), _Data.UUID);
                                            pcShortSublinksDal.ExecuteNonQuery(_DeleteComm);
                                        }
                                        else
                                        {
                                            pcShortSublinksDal.SetParameter(_RestoreComm, StringTable.StringTable.Get(27442), _Data.UUID);
                                            pcShortSublinksDal.ExecuteNonQuery(_RestoreComm);
                                        }
                                        // Every handled row records its group, both in _ParentDic
                                        // and in the edit tree, whether the row was deleted or
                                        // restored.
                                        _ParentDic[_Data.GroupUUID] = _Data.GroupUUID;
                                        _TreeStatus.Add(EDataType.PCShortSublinks, _Data.GroupUUID);
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                    }
                                }
                            }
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
    /// State for removing the batch's sublinks: rows never saved beyond their Add tag are
    /// hard-deleted, while every other row is marked Delete so that it can later be restored.
    /// </summary>
    private sealed class DeleteContext
    {
        public TaskCommand aComm;
        public DBHelper _DBHelper;
        public GridIndexFactory _GridAgent;
        public TreeEditStatusFactory _TreeStatus;
        public bool _TaskResult;
        public SqlColumn[] _SelectColumns;
        /// <summary>
        /// Columns written by the soft-delete update; the new Tag and LastUpdateTime reach the row
        /// only if they are listed here.
        /// </summary>
        public string[] _UpdateColumns;
        public ConcurrentDictionary<long, long> _ParentDic;
        public int _TaskCurrentCount;
        public int _TaskTotalCount;

        /// <summary>
        /// Mirrors RestoreSublinks in reading, checks and bookkeeping, and differs only in the
        /// branch for rows not tagged Add.
        /// </summary>
        internal void SoftDeleteSublinks(List<long> taskUuid)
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
                List<SqlWhere> _Wheres = new List<SqlWhere>();
                SqlWhere _Where = pcShortSublinksDal.GetWhereContain(ESqlConnectionSign.And, StringTable.StringTable.Get(27442), taskUuid);
                _Wheres.Add(_Where);
                using (DbCommand _SelectComm = pcShortSublinksDal.GetSelectCommand(_DBHelper.Conn, _Wheres, null, null, _SelectColumns))
                {
                    using (DbCommand _UpdateComm = pcShortSublinksDal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns))
                    {
                        using (DbCommand _DeleteComm = pcShortSublinksDal.GetDeleteCommand(_DBHelper.Conn, 0L))
                        {
                            using (DbDataReader _Reader = pcShortSublinksDal.ExecuteReader(_SelectComm))
                            {
                                if (_Reader != null)
                                {
                                    while (_Reader.Read())
                                    {
                                        if (!_TaskResult)
                                        {
                                            return;
                                        }
                                        if (aComm.IsCancel)
                                        {
                                            return;
                                        }
                                        MPCShortSublinks _Data = new MPCShortSublinks();
                                        ReaderToModel(_Reader, _Data, _SelectColumns);
                                        // An Add-tagged row is deleted outright along with its
                                        // grid index entry, since no stored version exists to
                                        // mark.
                                        if (_Data.Tag == ETagType.Add)
                                        {
                                            _GridAgent.Delete(EDataType.PCShortSublinks, _Data.UUID);
                                            pcShortSublinksDal.SetParameter(_DeleteComm, StringTable.StringTable.Get(27442), _Data.UUID);
                                            pcShortSublinksDal.ExecuteNonQuery(_DeleteComm);
                                        }
                                        else
                                        {
                                            _Data.Tag = ETagType.Delete;
                                            // The time is taken per row with DateTime.Now, so rows
                                            // in one batch can get slightly different times,
                                            // unlike the shared _UpdateTime of DelTrackState.
                                            _Data.LastUpdateTime = DateTime.Now;
                                            pcShortSublinksDal.SetParameter(_UpdateComm, StringTable.StringTable.Get(27442), _Data.UUID);
                                            pcShortSublinksDal.SetParameter(_UpdateComm, _Data, _UpdateColumns);
                                            pcShortSublinksDal.ExecuteNonQuery(_UpdateComm);
                                        }
                                        // The group is recorded for both the hard-delete and the
                                        // soft-delete case.
                                        _ParentDic[_Data.GroupUUID] = _Data.GroupUUID;
                                        _TreeStatus.Add(EDataType.PCShortSublinks, _Data.GroupUUID);
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                    }
                                }
                            }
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

    private sealed partial class DeleteReAddContext
    {
        /// <summary>
        /// Uses the same shared fields as DeleteContext, without _ParentDic and with aKey, which
        /// the copy path also passes to GuidFactory when issuing new UUIDs.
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
