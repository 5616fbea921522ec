/*
 * Runs batched operations on senior tag text rows: delete, move, copy and import, plus shared
 * state for batch edits. Each batch method gets a list of row keys, selects the matching rows and
 * handles them one at a time, writing to the database and recording the change in the grid index
 * and tree edit status. Per-group classes hold a shared Context, so the result flag, the progress
 * counter and the touched-group dictionary are shared by every batch that uses that context. When
 * one batch throws, it clears _TaskResult, and other batches on the same context stop at their
 * next check, as they do when the task is cancelled.
 */
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;

namespace Editor.BLL.EditorDB {
    public partial class BSeniorTagText {
        private sealed partial class BatchDeleteContext {
            /// <summary>
            /// Handles each selected row in two steps. It first writes a re-added copy with a fresh
            /// UUID under the row's own plan and group. It then either physically deletes the
            /// original, if the original was only ever added (Tag is Add), or keeps it and marks it
            /// Tag = Delete with the current time.
            /// </summary>
            internal void DeleteBatch(List<long> taskUuid) {
                try {
                    // Checked before the query runs, so a batch queued after a failure or a cancel
                    // does no database work at all.
                    if (!_TaskResult) {
                        return;
                    }
                    if (aComm.IsCancel) {
                        return;
                    }
                    List<SqlWhere> wheres = new List<SqlWhere>();
                    // Filters on the key column for this batch only. The same key string names the
                    // parameter that is set before each per-row update and delete.
                    SqlWhere where = seniorTagTextDal.GetWhereContain(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), taskUuid);
                    wheres.Add(where);
                    using (DbCommand selectCommand = seniorTagTextDal.GetSelectCommand(_DBHelper.Conn, wheres, null, null, _SelectColumns)) {
                        // The update and delete commands are built once with a placeholder key of
                        // 0 and reused for every row; only their parameters change per row.
                        using (DbCommand updateCommand = seniorTagTextDal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns)) {
                            using (DbCommand deleteCommand = seniorTagTextDal.GetDeleteCommand(_DBHelper.Conn, 0L)) {
                                using (DbDataReader reader = seniorTagTextDal.ExecuteReader(selectCommand)) {
                                    // When the reader is null, no row is processed, counted or
                                    // reported.
                                    if (reader != null) {
                                        while (reader.Read()) {
                                            // Checked again per row so that a cancel or another
                                            // batch's failure stops this loop between rows.
                                            // Returning here still disposes the reader and
                                            // commands through the using blocks.
                                            if (!_TaskResult) {
                                                return;
                                            }
                                            if (aComm.IsCancel) {
                                                return;
                                            }
                                            MSeniorTagText model = new MSeniorTagText();
                                            ReaderToModel(reader, model, _SelectColumns);
                                            // Each row gets its own new UUID from the key's
                                            // generator, so two rows in the same batch never share
                                            // one.
                                            long newUuid = GuidFactory.GetGuid(aKey);
                                            DbCommand reAddCommand = seniorTagTextDal.GetDeleteReAddCommand(_DBHelper.Conn, model.UUID, model.PlanUUID, model.PlanID, model.GroupUUID, model.GroupID, newUuid);
                                            seniorTagTextDal.ExecuteNonQuery(reAddCommand);
                                            // The new row is indexed under the original row's
                                            // group, because the re-add keeps the original plan
                                            // and group.
                                            _GridAgent.Add(EDataType.SeniorTagText, model.GroupUUID, newUuid);
                                            // A row still tagged Add only ever existed locally, so
                                            // it is removed outright, from both the grid index and
                                            // the table. Any other tag keeps the row as a Delete
                                            // marker.
                                            if (model.Tag == ETagType.Add) {
                                                _GridAgent.Delete(EDataType.SeniorTagText, model.UUID);
                                                seniorTagTextDal.SetParameter(deleteCommand, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), model.UUID);
                                                seniorTagTextDal.ExecuteNonQuery(deleteCommand);
                                            } else {
                                                model.Tag = ETagType.Delete;
                                                model.LastUpdateTime = DateTime.Now;
                                                seniorTagTextDal.SetParameter(updateCommand, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), model.UUID);
                                                // The model's values for the update columns are
                                                // bound after the key, so the new Tag and
                                                // LastUpdateTime are what gets written.
                                                seniorTagTextDal.SetParameter(updateCommand, model, _UpdateColumns);
                                                seniorTagTextDal.ExecuteNonQuery(updateCommand);
                                            }
                                            _TreeStatus.Add(EDataType.SeniorTagText, model.GroupUUID);
                                            // The counter is passed by ref so that every batch
                                            // sharing it advances the same total reported below.
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                        }
                                    }
                                }
                            }
                        }
                    }
                } catch (Exception ex) {
                    // Rows handled before the exception are not revisited here; the cleared flag
                    // only stops further work.
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// State shared by every group batch of one move task. _ParentDic uses each group UUID as
        /// both key and value, and serves as a concurrent set of the groups the move touched.
        /// </summary>
        private sealed class BatchMoveContext {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public SqlColumn[] _SelectColumns;
            public string[] _UpdateColumns;
            public ConcurrentDictionary<long, long> _ParentDic;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
        }

        private sealed class BatchMoveGroupContext {
            public MGroup _ParentGroup;
            public BatchMoveContext Context;

            /// <summary>
            /// Moves rows by copying each one into _ParentGroup under a new UUID, then retiring the
            /// original the same way the delete batch does. Both the target group and the row's old
            /// group are recorded in the tree status and in _ParentDic.
            /// </summary>
            internal void MoveBatch(List<long> taskUuid) {
                try {
                    if (!Context._TaskResult) {
                        return;
                    }
                    if (Context.aComm.IsCancel) {
                        return;
                    }
                    List<SqlWhere> wheres = new List<SqlWhere>();
                    SqlWhere where = seniorTagTextDal.GetWhereContain(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), taskUuid);
                    wheres.Add(where);
                    using (DbCommand selectCommand = seniorTagTextDal.GetSelectCommand(Context._DBHelper.Conn, wheres, null, null, Context._SelectColumns)) {
                        using (DbCommand updateCommand = seniorTagTextDal.GetUpdateCommand(Context._DBHelper.Conn, 0L, Context._UpdateColumns)) {
                            using (DbCommand deleteCommand = seniorTagTextDal.GetDeleteCommand(Context._DBHelper.Conn, 0L)) {
                                using (DbDataReader reader = seniorTagTextDal.ExecuteReader(selectCommand)) {
                                    if (reader != null) {
                                        while (reader.Read()) {
                                            if (!Context._TaskResult) {
                                                return;
                                            }
                                            if (Context.aComm.IsCancel) {
                                                return;
                                            }
                                            MSeniorTagText model = new MSeniorTagText();
                                            ReaderToModel(reader, model, Context._SelectColumns);
                                            long newUuid = GuidFactory.GetGuid(Context.aKey);
                                            // The copy takes its plan and group identifiers from
                                            // the target group, not from the row, which is what
                                            // places it under _ParentGroup.
                                            DbCommand copyCommand = seniorTagTextDal.GetCopyCommand(Context._DBHelper.Conn, model.UUID, _ParentGroup.PlanUUID, _ParentGroup.PlanID, _ParentGroup.UUID, _ParentGroup.ID, newUuid);
                                            seniorTagTextDal.ExecuteNonQuery(copyCommand);
                                            Context._GridAgent.Add(EDataType.SeniorTagText, _ParentGroup.UUID, newUuid);
                                            Context._TreeStatus.Add(EDataType.SeniorTagText, _ParentGroup.UUID);
                                            // Recording the target group on every row is harmless,
                                            // since the dictionary write simply overwrites the
                                            // same key.
                                            Context._ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;
                                            // An original tagged Add is deleted outright. Any
                                            // other original is kept and tagged Delete, so the
                                            // move leaves a delete marker in the source group.
                                            if (model.Tag == ETagType.Add) {
                                                Context._GridAgent.Delete(EDataType.SeniorTagText, model.UUID);
                                                seniorTagTextDal.SetParameter(deleteCommand, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), model.UUID);
                                                seniorTagTextDal.ExecuteNonQuery(deleteCommand);
                                            } else {
                                                model.Tag = ETagType.Delete;
                                                model.LastUpdateTime = DateTime.Now;
                                                seniorTagTextDal.SetParameter(updateCommand, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), model.UUID);
                                                seniorTagTextDal.SetParameter(updateCommand, model, Context._UpdateColumns);
                                                seniorTagTextDal.ExecuteNonQuery(updateCommand);
                                            }
                                            Context._TreeStatus.Add(EDataType.SeniorTagText, model.GroupUUID);
                                            // The source group is recorded too, so that both ends
                                            // of the move appear in the set of touched groups.
                                            Context._ParentDic[model.GroupUUID] = model.GroupUUID;
                                            MyTools.CountIncrement(ref Context._TaskCurrentCount);
                                            Context.aComm.ReportValue(Context._TaskCurrentCount, Context._TaskTotalCount, null);
                                        }
                                    }
                                }
                            }
                        }
                    }
                } catch (Exception ex) {
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    Context._TaskResult = false;
                }
            }
        }

        /// <summary>
        /// State shared by the group batches of one copy task. Unlike the move context, it carries
        /// no update columns, because originals are never changed.
        /// </summary>
        private sealed class BatchCopyContext {
            public DBHelper _DBHelper;
            public TaskCommand aComm;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public SqlColumn[] _SelectColumns;
            public bool _TaskResult;
            public ConcurrentDictionary<long, long> _ParentDic;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
        }

        private sealed class BatchCopyGroupContext {
            public MGroup _ParentGroup;
            public BatchCopyContext Context;

            /// <summary>
            /// Copies each selected row into _ParentGroup under a new UUID and leaves the original
            /// untouched. The failure and cancel checks happen only inside the row loop, once the
            /// select has already run.
            /// </summary>
            internal void CopyBatch(List<long> taskUuid) {
                try {
                    List<SqlWhere> wheres = new List<SqlWhere>();
                    SqlWhere where = seniorTagTextDal.GetWhereContain(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), taskUuid);
                    wheres.Add(where);
                    using (DbCommand selectCommand = seniorTagTextDal.GetSelectCommand(Context._DBHelper.Conn, wheres, null, null, Context._SelectColumns)) {
                        using (DbDataReader reader = seniorTagTextDal.ExecuteReader(selectCommand)) {
                            if (reader != null) {
                                while (reader.Read()) {
                                    if (!Context._TaskResult) {
                                        return;
                                    }
                                    if (Context.aComm.IsCancel) {
                                        return;
                                    }
                                    MSeniorTagText model = new MSeniorTagText();
                                    ReaderToModel(reader, model, Context._SelectColumns);
                                    long newUuid = GuidFactory.GetGuid(Context.aKey);
                                    DbCommand copyCommand = seniorTagTextDal.GetCopyCommand(Context._DBHelper.Conn, model.UUID, _ParentGroup.PlanUUID, _ParentGroup.PlanID, _ParentGroup.UUID, _ParentGroup.ID, newUuid);
                                    seniorTagTextDal.ExecuteNonQuery(copyCommand);
                                    Context._GridAgent.Add(EDataType.SeniorTagText, _ParentGroup.UUID, newUuid);
                                    Context._TreeStatus.Add(EDataType.SeniorTagText, _ParentGroup.UUID);
                                    // Only the target group is recorded, since a copy leaves the
                                    // source group unchanged.
                                    Context._ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;
                                    MyTools.CountIncrement(ref Context._TaskCurrentCount);
                                    Context.aComm.ReportValue(Context._TaskCurrentCount, Context._TaskTotalCount, null);
                                }
                            }
                        }
                    }
                } catch (Exception ex) {
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    Context._TaskResult = false;
                }
            }
        }

        /// <summary>
        /// State shared by the group batches of one import. Rows are read through _SourceDBHelper
        /// and inserted through _TargetDBHelper. _ValidColumns and _Para are passed through to
        /// UpdateTrackPara for every imported row.
        /// </summary>
        private sealed class BatchImportContext {
            public TaskCommand aComm;
            public DBHelper _SourceDBHelper;
            public DBHelper _TargetDBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public bool _TaskResult;
            public List<string> _ValidColumns;
            public string _Para;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
        }

        private sealed class BatchImportGroupContext {
            public MGroup _ParentGroup;
            public BatchImportContext Context;

            /// <summary>
            /// Imports rows from the source database into _ParentGroup of the target database. For
            /// each row it resets the add defaults and revalidates five columns. It rebuilds the
            /// row's LocalStatus from the validation result before inserting the row.
            /// </summary>
            internal void ImportBatch(List<long> taskUuid) {
                try {
                    if (!Context._TaskResult) {
                        return;
                    }
                    if (Context.aComm.IsCancel) {
                        return;
                    }
                    List<SqlWhere> wheres = new List<SqlWhere>();
                    SqlWhere where = seniorTagTextDal.GetWhereContain(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), taskUuid);
                    wheres.Add(where);
                    // A null column list selects every column, and ReaderToModel is likewise given
                    // null below, so the whole row is carried across.
                    using (DbCommand selectCommand = seniorTagTextDal.GetSelectCommand(Context._SourceDBHelper.Conn, wheres, null, null, null)) {
                        using (DbCommand insertCommand = seniorTagTextDal.GetInsertCommand(Context._TargetDBHelper.Conn)) {
                            using (DbDataReader reader = seniorTagTextDal.ExecuteReader(selectCommand)) {
                                if (reader != null) {
                                    while (reader.Read()) {
                                        if (!Context._TaskResult) {
                                            return;
                                        }
                                        if (Context.aComm.IsCancel) {
                                            return;
                                        }
                                        MSeniorTagText model = new MSeniorTagText();
                                        ReaderToModel(reader, model, null);
                                        // The row is re-parented onto the target group and plan
                                        // before SetAddDefault and validation run, so both see the
                                        // new location.
                                        model.GroupID = _ParentGroup.ID;
                                        model.GroupUUID = _ParentGroup.UUID;
                                        model.PlanID = _ParentGroup.PlanID;
                                        model.PlanUUID = _ParentGroup.PlanUUID;
                                        string stateResult = model.LocalStatus;
                                        SetAddDefault(Context.aKey, model);
                                        // Validation covers only these five columns; status
                                        // entries for any other column are kept as they were.
                                        List<string> columns = new List<string>() { lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(258), lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(240), lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(510), lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(616), lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(8224) };
                                        // Each validation error becomes a LocalStatusModel holding
                                        // the column name and error code.
                                        List<ValidResult> validResults = ToValid(Context.aKey, model, columns, true);
                                        List<LocalStatusModel> mResult = new List<LocalStatusModel>();
                                        List<LocalStatusModel> mOld;
                                        if (validResults != null && validResults.Count > 0) {
                                            foreach (ValidResult validResult in validResults) {
                                                LocalStatusModel mModel = new LocalStatusModel();
                                                mModel.ColumnName = validResult.ColumnName;
                                                mModel.ErrorCode = validResult.ErrorCode;
                                                mResult.Add(mModel);
                                            }
                                        }
                                        // The row's existing status is read back from JSON. The
                                        // code handles a null result.
                                        mOld = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                                        // Merge rule: old entries for the five validated columns
                                        // are dropped and replaced by the new errors. For example,
                                        // old entries {X, Y}, where Y is one of the five, plus a
                                        // new error on Z give {X, Z}. With no new errors, old
                                        // entries on the five columns are still dropped, so {Y}
                                        // alone becomes empty.
                                        if (mResult != null && mResult.Count > 0) {
                                            if (mOld == null) {
                                                mOld = new List<LocalStatusModel>();
                                            } else {
                                                mOld.RemoveAll(e => columns.Contains(e.ColumnName));
                                            }
                                            mOld.AddRange(mResult);
                                        } else if (mOld != null) {
                                            mOld.RemoveAll(e => columns.Contains(e.ColumnName));
                                        }
                                        // An empty or missing list is stored as an empty string
                                        // rather than as an empty JSON array.
                                        if (mOld == null || mOld.Count == 0) {
                                            stateResult = "";
                                        } else {
                                            stateResult = JsonHelper.SerializeObject(mOld);
                                        }
                                        model.LocalStatus = stateResult;
                                        UpdateTrackPara(Context.aKey, model, Context._ValidColumns, Context._Para);
                                        // The insert command is built once and rebound with each
                                        // row's model before it runs.
                                        seniorTagTextDal.SetParameter(insertCommand, model);
                                        seniorTagTextDal.ExecuteNonQuery(insertCommand);
                                        // The row is indexed by model.UUID, which is the UUID
                                        // present after SetAddDefault.
                                        Context._GridAgent.Add(EDataType.SeniorTagText, model.GroupUUID, model.UUID);
                                        MyTools.CountIncrement(ref Context._TaskCurrentCount);
                                        Context.aComm.ReportValue(Context._TaskCurrentCount, Context._TaskTotalCount, null);
                                    }
                                }
                            }
                        }
                    }
                } catch (Exception ex) {
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    Context._TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Holds a column list for predicates such as List.RemoveAll. Both methods test the same
        /// thing: whether the entry's column is in _Cols.
        /// </summary>
        private sealed class ColumnFilter {
            public List<string> _Cols;

            /// <summary>
            /// True when the status entry belongs to one of the columns in _Cols.
            /// </summary>
            internal bool IsSelectedColumn(LocalStatusModel e) {
                return _Cols.Contains(e.ColumnName);
            }

            internal bool IsRemovedColumn(LocalStatusModel e) {
                return _Cols.Contains(e.ColumnName);
            }
        }

        /// <summary>
        /// State shared by the group batches of one edit task. aData supplies the edited column
        /// list that the two predicates test against.
        /// </summary>
        private sealed class BatchEditContext {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public URLEditModel aData;
            public DBKey aKey;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;

            /// <summary>
            /// True when the status entry's column is among the edited columns, so such entries can
            /// be filtered out of a LocalStatus list.
            /// </summary>
            internal bool IsEditedColumn(LocalStatusModel e) {
                return aData.Coloums.Contains(e.ColumnName);
            }

            /// <summary>
            /// Applies the same membership test as IsEditedColumn to aData.Coloums.
            /// </summary>
            internal bool IsClearedColumn(LocalStatusModel e) {
                return aData.Coloums.Contains(e.ColumnName);
            }
        }

        private sealed partial class BatchEditGroupContext {
            /// <summary>
            /// Cleared on failure so that later work on this group can stop, as in the other batch
            /// contexts.
            /// </summary>
            public bool _TaskResult;
            public List<string> _UpdateColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            /// <summary>
            /// A single timestamp held for the group, so that every row updated in it can carry the
            /// same update time.
            /// </summary>
            public DateTime _UpdateTime;
            /// <summary>
            /// Points to the task-wide edit context that all group contexts of one edit share.
            /// </summary>
            public BatchEditContext Context;
        }
    }
}
