/*
 * Applies a batch edit to rows of the windows table, one batch of row UUIDs per call, and covers
 * three kinds of edit: clearing deleted word fields, applying common word edits, and rebuilding a
 * tracking URL from a condition template. Each state object is filled in by its caller, then given
 * a list of UUIDs. It selects those rows, changes each row in memory, validates it, and merges the
 * validation results into the row's LocalStatus JSON. It then either inserts a backup row or
 * updates the listed columns in place. Progress goes to the task command, and touched groups go to
 * the tree-status and grid-index factories. The data-access object, ReaderToModel, ToValid and the
 * edit helpers are called without an instance, so they are static members of the outer BWindows
 * class.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Data.Common;
using System.Text;
using App.Logging;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using UrlParameterEditing;

namespace Editor.BLL.EditorDB
{
    public partial class BWindows
    {
        private sealed partial class DeleteWindowsTaskState
        {
            /// <summary>
            /// Processes one batch: it selects every windows row whose UUID is in taskUuid and
            /// writes each changed row back. The _TaskResult flag lives on the state object, so a
            /// failure here stops any other run on the same object at its next check, and an
            /// earlier failure makes this call return at once. Cancellation returns quietly without
            /// completing the task command.
            /// </summary>
            internal void RunDelete(List<long> taskUuid)
            {
                try
                {
                    // Both guards run before any command is built, so a failed or cancelled task
                    // costs no database work for later batches.
                    if (!_TaskResult)
                        return;
                    if (aComm.IsCancel)
                        return;

                    // The single IN-style condition limits the select to this batch. An empty
                    // taskUuid list is passed straight to GetWhereContain.
                    List<SqlWhere> _Where = new List<SqlWhere>();
                    SqlWhere _DWhere = windowsDal.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CWindows.UUID, taskUuid);
                    _Where.Add(_DWhere);

                    // The write command is built once and has its parameters overwritten for each
                    // row. With NeedBackup it is a full-row insert; otherwise it is an update
                    // keyed on UUID that writes only _UpdateColumns.
                    DbCommand _DBWriteCommand;
                    if (aData.NeedBackup)
                        _DBWriteCommand = windowsDal.GetInsertCommand(_DBHelper.Conn);
                    else
                        _DBWriteCommand = windowsDal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns.ToArray());

                    // Null ordering, paging and column arguments make this a plain select of the
                    // filtered rows.
                    using (DbCommand _DBSelectCommand = windowsDal.GetSelectCommand(_DBHelper.Conn, _Where, null, null, null))
                    {
                        // Prepared once with a placeholder id of 0, then given the real UUID for
                        // each row before it runs.
                        using (DbCommand _DBDefaultTagCommand = windowsDal.GetDefaultTagCommand(_DBHelper.Conn, 0L))
                        {
                            using (DbDataReader _dataReader = windowsDal.ExecuteReader(_DBSelectCommand))
                            {
                                // A null reader means no rows are processed, no progress is
                                // reported and the success count is unchanged.
                                if (_dataReader != null)
                                {
                                    while (_dataReader.Read())
                                    {
                                        // The checks are repeated for every row so that a failure
                                        // or cancel during a long batch stops at the next row
                                        // instead of finishing the batch.
                                        if (!_TaskResult)
                                            return;
                                        if (aComm.IsCancel)
                                            return;

                                        // A fresh model for each row keeps values read from one
                                        // row out of the next.
                                        MWindows _Model = new MWindows();
                                        ReaderToModel(_dataReader, _Model, null);
                                        JW_Windows _Row = _Model;
                                        // A row the edit rejects still advances the progress
                                        // counter, so the bar reaches the total, but it is not
                                        // counted as a success and is not written. For example,
                                        // with 10 rows and 3 rejected, progress ends at 10 of 10
                                        // and SuccessCount rises by 7.
                                        if (!ClearDeletedWordFields(_Model, aData))
                                        {
                                            Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                            continue;
                                        }

                                        // In backup mode the row is prepared as a new record
                                        // through SetAddDefault and UpdateBak, with UpdateRepeat
                                        // run between them when enabled, because it will be
                                        // inserted rather than updated.
                                        if (aData.NeedBackup)
                                        {
                                            SetAddDefault(aKey, _Model);
                                            if (_NeedRepeat)
                                            {
                                                UpdateRepeat(_Model);
                                            }
                                            UpdateBak(_Model);
                                        }
                                        else
                                        {
                                            // In update mode only the timestamp is stamped here.
                                            // Every row in the run gets the same _UpdateTime.
                                            _Row.LastUpdateTime = _UpdateTime;
                                            if (_NeedRepeat)
                                            {
                                                UpdateRepeat(_Model);
                                            }
                                        }

                                        // Each validation failure becomes a column-and-error-code
                                        // entry. No failures leave _NewLocalStatuses null.
                                        List<ValidResult> _ValidResults = ToValid(aKey, _Model);
                                        List<LocalStatusModel> _NewLocalStatuses = null;
                                        if (_ValidResults != null && _ValidResults.Count > 0)
                                        {
                                            _NewLocalStatuses = new List<LocalStatusModel>();
                                            foreach (ValidResult item in _ValidResults)
                                            {
                                                LocalStatusModel _TempStatus = new LocalStatusModel()
                                                {
                                                    ColumnName = item.ColumnName,
                                                    ErrorCode = item.ErrorCode,
                                                };
                                                _NewLocalStatuses.Add(_TempStatus);
                                            }
                                        }
                                        // Merges with the stored statuses. When there are new
                                        // failures, the stored entries the predicate selects are
                                        // dropped and the new ones appended: 3 stored, 1 selected
                                        // and 2 new gives 4. When there are no failures, the
                                        // selected stored entries are only removed.
                                        List<LocalStatusModel> _ModelLocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(_Row.LocalStatus);
                                        if (_NewLocalStatuses != null && _NewLocalStatuses.Count > 0)
                                        {
                                            if (_ModelLocalStatus == null)
                                            {
                                                _ModelLocalStatus = new List<LocalStatusModel>();
                                            }
                                            else
                                            {
                                                _ModelLocalStatus.RemoveAll(ColumnPredicates.Instance.MatchColumn13);
                                            }
                                            _ModelLocalStatus.AddRange(_NewLocalStatuses);
                                        }
                                        else
                                        {
                                            if (_ModelLocalStatus != null)
                                                _ModelLocalStatus.RemoveAll(ColumnPredicates.Instance.MatchColumn14);
                                        }
                                        // An empty or absent list is stored as an empty string
                                        // rather than an empty JSON array.
                                        if (_ModelLocalStatus == null || _ModelLocalStatus.Count == 0)
                                        {
                                            _Row.LocalStatus = "";
                                        }
                                        else
                                        {
                                            _Row.LocalStatus = JsonHelper.SerializeObject(_ModelLocalStatus);
                                        }
                                        // Only untouched rows move to the update tag. Rows already
                                        // carrying another tag keep it.
                                        if (_Row.Tag == ETagType.Default)
                                        {
                                            _Row.Tag = ETagType.Update;//新编辑
                                        }
                                        // Records the row's group as a parent to revisit. The key
                                        // and the value are both the group UUID, so repeated
                                        // groups collapse into one entry.
                                        if (_NeedRepeat || aData.NeedBackup)
                                        {
                                            _ParentDic[_Row.GroupUUID] = _Row.GroupUUID;
                                        }

                                        // The insert takes every column of the row.
                                        if (aData.NeedBackup)
                                        {
                                            windowsDal.SetParameter(_DBWriteCommand, _Row);
                                            windowsDal.ExecuteNonQuery(_DBWriteCommand);
                                        }
                                        else
                                        {
                                            // The UUID goes in as the key parameter, then only the
                                            // listed columns are bound, so other columns in the
                                            // table keep their stored values.
                                            windowsDal.SetParameter(_DBWriteCommand, Editor.Domain.EditorDB.TableColumn.CWindows.UUID, _Row.UUID);
                                            windowsDal.SetParameter(_DBWriteCommand, _Row, _UpdateColumns.ToArray());
                                            windowsDal.ExecuteNonQuery(_DBWriteCommand);
                                            // Unless tag checking is switched off in the
                                            // configuration, the default-tag command is run for
                                            // the same UUID after each update.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                windowsDal.SetParameter(_DBDefaultTagCommand, Editor.Domain.EditorDB.TableColumn.CWindows.UUID, _Row.UUID);
                                                windowsDal.ExecuteNonQuery(_DBDefaultTagCommand);
                                            }
                                        }

                                        // Only inserted backup rows are added to the grid index,
                                        // under their group and UUID.
                                        if (aData.NeedBackup)
                                        {
                                            _GridAgent.Add(EDataType.Windows, _Row.GroupUUID, _Row.UUID);
                                        }
                                        // Every written row marks its group in the tree status,
                                        // whichever branch wrote it.
                                        _TreeStatus.Add(EDataType.Windows, _Row.GroupUUID);
                                        Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                        // Reached only after a successful write, so SuccessCount
                                        // never counts skipped rows.
                                        Pro.Common.MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception ends the whole batch. Rows written before it stay written, and
                    // the flag stops later batches.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Holds the shared inputs and counters for a common word edit. The caller sets the public
        /// fields, then calls RunEdit once per batch of UUIDs.
        /// </summary>
        private sealed class EditWindowsTaskState
        {
            public TaskCommand aComm;
            public WordCommonEditModel aData;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;
            /// <summary>
            /// Starts true for work to run. It is cleared by any failed batch and checked before
            /// and during every batch.
            /// </summary>
            public bool _TaskResult;
            /// <summary>
            /// Column names bound by the in-place update command. It is also the column list for
            /// the update statement itself.
            /// </summary>
            public List<string> _UpdateColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public bool _NeedRepeat;
            public DateTime _UpdateTime;
            /// <summary>
            /// Concurrent map of group UUIDs touched while repeat or backup handling is on.
            /// </summary>
            public ConcurrentDictionary<long, long> _ParentDic;

            /// <summary>
            /// Follows the same select, validate, merge and write sequence as RunDelete. The
            /// differences are that the in-memory change comes from ApplyWordCommonEdits and that
            /// different status predicates are used when merging.
            /// </summary>
            internal void RunEdit(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult)
                        return;
                    if (aComm.IsCancel)
                        return;

                    List<SqlWhere> _Where = new List<SqlWhere>();
                    SqlWhere _DWhere = windowsDal.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CWindows.UUID, taskUuid);
                    _Where.Add(_DWhere);

                    DbCommand _DBWriteCommand;
                    if (aData.NeedBackup)
                        _DBWriteCommand = windowsDal.GetInsertCommand(_DBHelper.Conn);
                    else
                        _DBWriteCommand = windowsDal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns.ToArray());

                    using (DbCommand _DBSelectCommand = windowsDal.GetSelectCommand(_DBHelper.Conn, _Where, null, null, null))
                    {
                        using (DbCommand _DBDefaultTagCommand = windowsDal.GetDefaultTagCommand(_DBHelper.Conn, 0L))
                        {
                            using (DbDataReader _dataReader = windowsDal.ExecuteReader(_DBSelectCommand))
                            {
                                if (_dataReader != null)
                                {
                                    while (_dataReader.Read())
                                    {
                                        if (!_TaskResult)
                                            return;
                                        if (aComm.IsCancel)
                                            return;

                                        MWindows _Model = new MWindows();
                                        ReaderToModel(_dataReader, _Model, null);
                                        JW_Windows _Row = _Model;
                                        // Rows for which ApplyWordCommonEdits returns false count
                                        // toward progress only and are left unwritten.
                                        if (!ApplyWordCommonEdits(_Model, aData))
                                        {
                                            Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                            continue;
                                        }

                                        if (aData.NeedBackup)
                                        {
                                            SetAddDefault(aKey, _Model);
                                            if (_NeedRepeat)
                                            {
                                                UpdateRepeat(_Model);
                                            }
                                            UpdateBak(_Model);
                                        }
                                        else
                                        {
                                            _Row.LastUpdateTime = _UpdateTime;
                                            if (_NeedRepeat)
                                            {
                                                UpdateRepeat(_Model);
                                            }
                                        }

                                        List<ValidResult> _ValidResults = ToValid(aKey, _Model);
                                        List<LocalStatusModel> _NewLocalStatuses = null;
                                        if (_ValidResults != null && _ValidResults.Count > 0)
                                        {
                                            _NewLocalStatuses = new List<LocalStatusModel>();
                                            foreach (ValidResult item in _ValidResults)
                                            {
                                                LocalStatusModel _TempStatus = new LocalStatusModel()
                                                {
                                                    ColumnName = item.ColumnName,
                                                    ErrorCode = item.ErrorCode,
                                                };
                                                _NewLocalStatuses.Add(_TempStatus);
                                            }
                                        }
                                        List<LocalStatusModel> _ModelLocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(_Row.LocalStatus);
                                        if (_NewLocalStatuses != null && _NewLocalStatuses.Count > 0)
                                        {
                                            if (_ModelLocalStatus == null)
                                            {
                                                _ModelLocalStatus = new List<LocalStatusModel>();
                                            }
                                            else
                                            {
                                                // With new failures, the stored entries this
                                                // predicate selects are replaced by the fresh
                                                // results.
                                                _ModelLocalStatus.RemoveAll(ColumnPredicates.Instance.MatchColumn15);
                                            }
                                            _ModelLocalStatus.AddRange(_NewLocalStatuses);
                                        }
                                        else
                                        {
                                            if (_ModelLocalStatus != null)
                                                _ModelLocalStatus.RemoveAll(ColumnPredicates.Instance.MatchColumn16);
                                        }
                                        if (_ModelLocalStatus == null || _ModelLocalStatus.Count == 0)
                                        {
                                            _Row.LocalStatus = "";
                                        }
                                        else
                                        {
                                            _Row.LocalStatus = JsonHelper.SerializeObject(_ModelLocalStatus);
                                        }
                                        if (_Row.Tag == ETagType.Default)
                                        {
                                            _Row.Tag = ETagType.Update;//新编辑
                                        }
                                        if (_NeedRepeat || aData.NeedBackup)
                                        {
                                            // Filled only when repeat or backup handling is
                                            // active. Otherwise the map is left untouched.
                                            _ParentDic[_Row.GroupUUID] = _Row.GroupUUID;
                                        }

                                        if (aData.NeedBackup)
                                        {
                                            windowsDal.SetParameter(_DBWriteCommand, _Row);
                                            windowsDal.ExecuteNonQuery(_DBWriteCommand);
                                        }
                                        else
                                        {
                                            windowsDal.SetParameter(_DBWriteCommand, Editor.Domain.EditorDB.TableColumn.CWindows.UUID, _Row.UUID);
                                            windowsDal.SetParameter(_DBWriteCommand, _Row, _UpdateColumns.ToArray());
                                            windowsDal.ExecuteNonQuery(_DBWriteCommand);
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                windowsDal.SetParameter(_DBDefaultTagCommand, Editor.Domain.EditorDB.TableColumn.CWindows.UUID, _Row.UUID);
                                                windowsDal.ExecuteNonQuery(_DBDefaultTagCommand);
                                            }
                                        }

                                        if (aData.NeedBackup)
                                        {
                                            _GridAgent.Add(EDataType.Windows, _Row.GroupUUID, _Row.UUID);
                                        }
                                        _TreeStatus.Add(EDataType.Windows, _Row.GroupUUID);
                                        Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                        Pro.Common.MyTools.CountIncrement(ref _EditResult.SuccessCount);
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
        /// Holds the shared inputs for rebuilding each row's URL from a condition template. Unlike
        /// the word-edit states it always updates rows in place, with no backup insert, grid
        /// indexing or parent tracking.
        /// </summary>
        private sealed class TrackUrlContext
        {
            public TaskCommand aComm;
            public MConditionTemplate aTemplate;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;
            public bool _TaskResult;
            public List<string> _UpdateColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public DateTime _UpdateTime;

            /// <summary>
            /// Rebuilds and stores the URL for every row in the batch. On cancellation, both before
            /// the loop and between rows, it completes the task command with a string-table message
            /// and a zero value before returning.
            /// </summary>
            internal void RunUrlTemplate(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult)
                        return;
                    if (aComm.IsCancel)
                    {
                        aComm.Complate(null, null, StringTable.StringTable.dFpVGWpYY4(91940), 0);
                        return;
                    }

                    // Each row's URL is written into _Template, a new object filled through Copy,
                    // so the per-row strings are stored on that object rather than on aTemplate
                    // itself.
                    MConditionTemplate _Template = new MConditionTemplate();
                    _Template.Copy(aTemplate);

                    List<SqlWhere> _Where = new List<SqlWhere>();
                    SqlWhere _DWhere = windowsDal.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CWindows.UUID, taskUuid);
                    _Where.Add(_DWhere);

                    // A union select is used because the loop reads the CPName and CGName columns
                    // along with the window columns. An empty column array is passed both here and
                    // to ReaderToModel.
                    using (DbCommand _DBSelectCommand = windowsDal.GetSelectUnionCommand(_DBHelper.Conn, _Where, null, null, new SqlColumn[0]))
                    {
                        // All three commands are created up front inside using blocks and reused
                        // for every row, with parameters reset each time.
                        using (DbCommand _DBUpdateCommand = windowsDal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns.ToArray()))
                        {
                            using (DbCommand _DBDefaultTagCommand = windowsDal.GetDefaultTagCommand(_DBHelper.Conn, 0L))
                            {
                                using (DbDataReader _dataReader = windowsDal.ExecuteReader(_DBSelectCommand))
                                {
                                    if (_dataReader != null)
                                    {
                                        while (_dataReader.Read())
                                        {
                                            if (!_TaskResult)
                                                return;
                                            if (aComm.IsCancel)
                                            {
                                                aComm.Complate(null, null, StringTable.StringTable.dFpVGWpYY4(91940), 0);
                                                return;
                                            }

                                            MWindows _Model = new MWindows();
                                            ReaderToModel(_dataReader, _Model, new SqlColumn[0]);
                                            JW_Windows _Row = _Model;

                                            // Either name column may be DBNull. In that case the
                                            // model keeps its existing value instead of receiving
                                            // the string form of DBNull.
                                            object _PName = _dataReader[MWindows.CPName];
                                            if (_PName != System.DBNull.Value)
                                            {
                                                _Model.PName = _PName.ToString();
                                            }
                                            object _GName = _dataReader[MGroup.CGName];
                                            if (_GName != System.DBNull.Value)
                                            {
                                                _Model.GName = _GName.ToString();
                                            }

                                            // The URL starts as the template's target URL, and
                                            // ApplyConditionEdit edits it in the builder using
                                            // this row's values.
                                            StringBuilder _URLBuilder = new StringBuilder();
                                            _URLBuilder.Append(_Template.TargetURL.ToString());
                                            // AID comes from the task key converted to a long, so
                                            // it is the same for every row in the run, while GName
                                            // and PName vary per row.
                                            ParameterValue _ParameterValue = new ParameterValue()
                                            {
                                                GName = _Model.GName,
                                                PName = _Model.PName,
                                                AID = MyConvert.ToLong(aKey.Key)
                                            };
                                            UrlParameterEditor.ApplyConditionEdit(_Template, _ParameterValue, _URLBuilder);
                                            // The built string is stored on the template so that
                                            // URLEditFun can read it for this row. It is
                                            // overwritten on the next row.
                                            _Template.URLModel.URLString = _URLBuilder.ToString();

                                            // A false result from URLEditFun counts toward
                                            // progress but leaves the row unwritten and uncounted
                                            // as a success.
                                            if (!URLEditFun(_Model, _Template))
                                            {
                                                Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                                continue;
                                            }

                                            List<ValidResult> _ValidResults = ToValid(aKey, _Model);
                                            List<LocalStatusModel> _NewLocalStatuses = null;
                                            if (_ValidResults != null && _ValidResults.Count > 0)
                                            {
                                                _NewLocalStatuses = new List<LocalStatusModel>();
                                                foreach (ValidResult item in _ValidResults)
                                                {
                                                    LocalStatusModel _TempStatus = new LocalStatusModel()
                                                    {
                                                        ColumnName = item.ColumnName,
                                                        ErrorCode = item.ErrorCode,
                                                    };
                                                    _NewLocalStatuses.Add(_TempStatus);
                                                }
                                            }
                                            // Uses the same merge rules as the word edits, with
                                            // this state's own pair of predicates.
                                            List<LocalStatusModel> _ModelLocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(_Row.LocalStatus);
                                            if (_NewLocalStatuses != null && _NewLocalStatuses.Count > 0)
                                            {
                                                if (_ModelLocalStatus == null)
                                                {
                                                    _ModelLocalStatus = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    _ModelLocalStatus.RemoveAll(ColumnPredicates.Instance.MatchColumn17);
                                                }
                                                _ModelLocalStatus.AddRange(_NewLocalStatuses);
                                            }
                                            else
                                            {
                                                if (_ModelLocalStatus != null)
                                                    _ModelLocalStatus.RemoveAll(ColumnPredicates.Instance.MatchColumn18);
                                            }
                                            if (_ModelLocalStatus == null || _ModelLocalStatus.Count == 0)
                                            {
                                                _Row.LocalStatus = "";
                                            }
                                            else
                                            {
                                                _Row.LocalStatus = JsonHelper.SerializeObject(_ModelLocalStatus);
                                            }
                                            if (_Row.Tag == ETagType.Default)
                                            {
                                                _Row.Tag = ETagType.Update;//新编辑
                                            }
                                            // The timestamp is set after validation here, whereas
                                            // the word edits set it before validation in update
                                            // mode. Every row in the run gets the same
                                            // _UpdateTime.
                                            _Row.LastUpdateTime = _UpdateTime;

                                            windowsDal.SetParameter(_DBUpdateCommand, Editor.Domain.EditorDB.TableColumn.CWindows.UUID, _Row.UUID);
                                            windowsDal.SetParameter(_DBUpdateCommand, _Row, _UpdateColumns.ToArray());
                                            windowsDal.ExecuteNonQuery(_DBUpdateCommand);
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                windowsDal.SetParameter(_DBDefaultTagCommand, Editor.Domain.EditorDB.TableColumn.CWindows.UUID, _Row.UUID);
                                                windowsDal.ExecuteNonQuery(_DBDefaultTagCommand);
                                            }

                                            // Marks the row's group for refresh. No parent map or
                                            // grid index is updated on this path.
                                            _TreeStatus.Add(EDataType.Windows, _Row.GroupUUID);
                                            Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                            Pro.Common.MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure logs the exception and clears _TaskResult. Unlike cancellation, it
                    // does not call Complate.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }
    }
}
