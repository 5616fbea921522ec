/*
 * Runs three row-by-row batch jobs over one record type: copying selected rows into a target
 * database under a new parent group, editing them through a URL edit function, and replacing words
 * in them with a regex. Each method selects the rows whose UUID is in the given list and turns
 * each into a model. It then changes the model, re-runs validation for the affected columns,
 * merges the results into the model's LocalStatus JSON and writes the model back with an insert or
 * update command. All three share the _TaskResult flag, which any caught exception clears and
 * which each method checks before starting and before each row. Cancellation is checked at the
 * same points, and the _TaskCurrentCount progress counter is reported through the task command.
 */
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text.RegularExpressions;
using System.Linq;
using Pro.Common;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// JW_SeniorAndroidMultiSupremacy数据操作
    /// </summary>
    public partial class BSeniorAndroidMultiSupremacy
    {
        #region Edit数据操作
        /// <summary>
        /// Reads each selected row from the source connection and attaches it to the group and plan
        /// of _ParentGroup. It then fills add-time defaults, re-validates the row and inserts it
        /// through the target connection. Returns early, without raising an error, when the task
        /// has already failed or been cancelled.
        /// </summary>
        private void CopyExec(TaskCommand aComm, DBHelper _SourceDBHelper, DBHelper _TargetDBHelper, DBKey aKey, GridIndexFactory _GridAgent, MGroup _ParentGroup, List<long> taskUuid)
        {
            try
            {
                // A false _TaskResult means a caught exception has already marked the task failed,
                // so no further rows are written.
                if (!_TaskResult)
                {
                    return;
                }
                if (aComm.IsCancel)
                {
                    return;
                }
                List<SqlWhere> _Wheres = new List<SqlWhere>();
                // Restricts the select to rows whose UUID appears in taskUuid; the other two
                // methods build the same filter.
                SqlWhere _Where = mDal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                _Wheres.Add(_Where);
                // The commands and reader are disposed when this block ends, including on the
                // early returns inside the loop; the insert command is built once and
                // re-parameterised for every row.
                using (DbCommand _SelectComm = mDal.GetSelectCommand(_SourceDBHelper.Conn, _Wheres, null, null, null))
                using (DbCommand _InsertComm = mDal.GetInsertCommand(_TargetDBHelper.Conn))
                using (DbDataReader _Reader = mDal.ExecuteReader(_SelectComm))
                {
                    if (_Reader != null)
                    {
                        while (_Reader.Read())
                        {
                            // The checks are repeated for each row, so a cancel or a failure stops
                            // the copy partway through; rows already inserted stay in the target.
                            if (!_TaskResult)
                            {
                                return;
                            }
                            if (aComm.IsCancel)
                            {
                                return;
                            }
                            MSeniorAndroidMultiSupremacy _Model = new MSeniorAndroidMultiSupremacy();
                            ReaderToModel(_Reader, _Model);
                            // Group and plan come from the destination parent rather than from the
                            // source row.
                            _Model.GroupID = _ParentGroup.ID;
                            _Model.GroupUUID = _ParentGroup.UUID;
                            _Model.PlanID = _ParentGroup.PlanID;
                            _Model.PlanUUID = _ParentGroup.PlanUUID;
                            SetAddDefault(aKey, _Model);
                            // Fixed column list passed to validation; the same list also decides
                            // which stored LocalStatus entries are dropped during the merge below.
                            var _Cols = new List<string>() { "", "", "", "", "" };
                            List<ValidResult> _Result = ToValid(aKey, _Model, _Cols, true);
                            List<LocalStatusModel> _MessageAdd = new List<LocalStatusModel>();
                            if (_Result != null && _Result.Count > 0)
                            {
                                foreach (var item in _Result)
                                {
                                    var _Message = new LocalStatusModel();
                                    _Message.ColumnName = item.ColumnName;
                                    _Message.ErrorCode = item.ErrorCode;
                                    _MessageAdd.Add(_Message);
                                }
                            }
                            // Merges the fresh validation results into the stored LocalStatus
                            // list. Entries whose column is in _Cols are replaced by the new
                            // results, and entries for other columns are kept. A null stored list
                            // is only created when there is something to add.
                            var _Message1 = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus);
                            if (_MessageAdd.Count > 0)
                            {
                                if (_Message1 == null)
                                {
                                    _Message1 = new List<LocalStatusModel>();
                                }
                                else
                                {
                                    _Message1.RemoveAll(e => _Cols.Contains(e.ColumnName));
                                }
                                _Message1.AddRange(_MessageAdd);
                            }
                            else
                            {
                                if (_Message1 != null)
                                {
                                    _Message1.RemoveAll(e => _Cols.Contains(e.ColumnName));
                                }
                            }

                            // A missing or empty list is stored as an empty string rather than as
                            // a serialised empty array.
                            if (_Message1 == null || _Message1.Count == 0)
                            {
                                _Model.LocalStatus = "";
                            }
                            else
                            {
                                _Model.LocalStatus = JsonHelper.SerializeObject(_Message1);
                            }
                            // The insert takes its parameters from the whole model, so LocalStatus
                            // and the parent fields must be final before this point.
                            mDal.SetParameter(_InsertComm, _Model);
                            mDal.ExecuteNonQuery(_InsertComm);
                            // Records the new row's UUID under its group in the grid agent; only
                            // rows that were actually inserted are recorded.
                            _GridAgent.Add(EDataType.SeniorAndroidMultiSupremacy, _Model.GroupUUID, _Model.UUID);
                            // Progress advances once per inserted row and is reported as the
                            // current count out of _TaskTotalCount.
                            MyTools.CountIncrement(ref _TaskCurrentCount);
                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is not rethrown: it is logged and _TaskResult is cleared, which
                // makes this method and the other two return at their next check.
                LogContext.GetLogger().Print.Error(ex);
                _TaskResult = false;
            }
        }
        /// <summary>
        /// Applies the URL edit in aData to each selected row in place on one connection. It
        /// re-validates the columns named in aData.Coloums and updates only _UpdateColumns, matched
        /// by UUID. Each written row adds to _EditResult.SuccessCount and marks its group in
        /// _TreeStatus.
        /// </summary>
        private void EditExecSingle(Editor.Domain.Common.URLEditModel aData, TaskCommand aComm, DBHelper _DBHelper, DBKey aKey, TreeEditStatusFactory _TreeStatus, AdvEditResult _EditResult, List<string> _UpdateColumns, DateTime _UpdateTime, List<long> taskUuid)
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
                SqlWhere _Where = mDal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                _Wheres.Add(_Where);
                // The update command is built for the _UpdateColumns set, and the same array is
                // passed again when parameters are filled, so both must use one list.
                using (DbCommand _SelectComm = mDal.GetSelectCommand(_DBHelper.Conn, _Wheres, null, null, null))
                using (DbCommand _UpdateComm = mDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                using (DbCommand _DefaultTagComm = mDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                using (DbDataReader _Reader = mDal.ExecuteReader(_SelectComm))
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
                            MSeniorAndroidMultiSupremacy _Model = new MSeniorAndroidMultiSupremacy();
                            ReaderToModel(_Reader, _Model);
                            // When URLEditFun returns false the row is not written but is still
                            // counted for progress, so the count still reaches _TaskTotalCount; it
                            // is not counted as a success.
                            if (!URLEditFun(_Model, aData))
                            {
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                continue;
                            }
                            List<ValidResult> _Result = ToValid(aKey, _Model, aData.Coloums, true);
                            List<LocalStatusModel> _MessageAdd = null;
                            if (_Result != null && _Result.Count > 0)
                            {
                                _MessageAdd = new List<LocalStatusModel>();
                                foreach (var item in _Result)
                                {
                                    var _Message = new LocalStatusModel();
                                    _Message.ColumnName = item.ColumnName;
                                    _Message.ErrorCode = item.ErrorCode;
                                    _MessageAdd.Add(_Message);
                                }
                            }
                            // Example of the merge: stored [{A,e1},{B,e2}] with aData.Coloums =
                            // [A] and a new error {A,e3} becomes [{B,e2},{A,e3}]. With no new
                            // errors it becomes [{B,e2}], and if nothing remains, LocalStatus is
                            // cleared.
                            var _Message1 = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus);
                            if (_MessageAdd != null && _MessageAdd.Count > 0)
                            {
                                if (_Message1 == null)
                                {
                                    _Message1 = new List<LocalStatusModel>();
                                }
                                else
                                {
                                    _Message1.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                }
                                _Message1.AddRange(_MessageAdd);
                            }
                            else
                            {
                                if (_Message1 != null)
                                {
                                    _Message1.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                }
                            }

                            if (_Message1 == null || _Message1.Count == 0)
                            {
                                _Model.LocalStatus = "";
                            }
                            else
                            {
                                _Model.LocalStatus = JsonHelper.SerializeObject(_Message1);
                            }

                            // A row with no tag yet is marked as updated; a row that already
                            // carries another tag keeps it.
                            if (_Model.Tag == 0)
                            {
                                _Model.Tag = ETagType.Update;
                            }
                            // Every row written in one call gets the same _UpdateTime.
                            _Model.LastUpdateTime = _UpdateTime;
                            // The UUID parameter selects the row to update, and the column
                            // parameters carry the new values.
                            mDal.SetParameter(_UpdateComm, "UUID", _Model.UUID);
                            mDal.SetParameter(_UpdateComm, _Model, _UpdateColumns.ToArray());
                            mDal.ExecuteNonQuery(_UpdateComm);
                            // Unless IgnoreTagCheck is non-zero, a second command runs for the
                            // same UUID right after the update.
                            if (EditorConfig.IgnoreTagCheck == 0)
                            {
                                mDal.SetParameter(_DefaultTagComm, "UUID", _Model.UUID);
                                mDal.ExecuteNonQuery(_DefaultTagComm);
                            }
                            // _TreeStatus receives the row's group UUID, not the row's own UUID.
                            _TreeStatus.Add(EDataType.SeniorAndroidMultiSupremacy, _Model.GroupUUID);
                            MyTools.CountIncrement(ref _TaskCurrentCount);
                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                            MyTools.CountIncrement(ref _EditResult.SuccessCount);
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
        /// <summary>
        /// Applies the regex word replacement to each selected row. With NeedBackup, the changed
        /// model is written as a new row by the insert command, after SetAddDefault and UpdateBak,
        /// and is recorded in _GridAgent. Otherwise the existing row is updated in place, as in
        /// EditExecSingle, and stamped with _UpdateTime.
        /// </summary>
        private void ReplaceExec(TaskCommand aComm, WordReplaceEditModel aData, DBHelper _DBHelper, DBKey aKey, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, AdvEditResult _EditResult, Regex _Regex, List<string> _UpdateColumns, DateTime _UpdateTime, List<long> taskUuid)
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
                SqlWhere _Where = mDal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                _Wheres.Add(_Where);
                DbCommand _UpdateComm;
                // The write command is chosen once for the whole loop; the later NeedBackup
                // branches must match this choice because an insert and an update take different
                // parameters.
                if (aData.NeedBackup)
                {
                    _UpdateComm = mDal.GetInsertCommand(_DBHelper.Conn);
                }
                else
                {
                    _UpdateComm = mDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                }
                using (DbCommand _SelectComm = mDal.GetSelectCommand(_DBHelper.Conn, _Wheres, null, null, null))
                using (DbCommand _DefaultTagComm = mDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                using (DbDataReader _Reader = mDal.ExecuteReader(_SelectComm))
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
                            MSeniorAndroidMultiSupremacy _Model = new MSeniorAndroidMultiSupremacy();
                            ReaderToModel(_Reader, _Model);
                            // Rows for which WordReplaceFun returns false only advance progress
                            // and are neither written nor counted as successes.
                            if (!WordReplaceFun(_Model, _Regex, aData))
                            {
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                continue;
                            }
                            // SetAddDefault and UpdateBak run before validation, so the checks see
                            // the model as it will be inserted.
                            if (aData.NeedBackup)
                            {
                                SetAddDefault(aKey, _Model);
                                UpdateBak(_Model);
                            }
                            else
                            {
                                _Model.LastUpdateTime = _UpdateTime;
                            }
                            // Only the columns in aData.Coloums are re-validated, and only their
                            // stored LocalStatus entries are replaced by the merge below.
                            List<ValidResult> _Result = ToValid(aKey, _Model, aData.Coloums, true);
                            List<LocalStatusModel> _MessageAdd = null;
                            if (_Result != null && _Result.Count > 0)
                            {
                                _MessageAdd = new List<LocalStatusModel>();
                                foreach (var item in _Result)
                                {
                                    var _Message = new LocalStatusModel();
                                    _Message.ColumnName = item.ColumnName;
                                    _Message.ErrorCode = item.ErrorCode;
                                    _MessageAdd.Add(_Message);
                                }
                            }
                            var _Message1 = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus);
                            if (_MessageAdd != null && _MessageAdd.Count > 0)
                            {
                                if (_Message1 == null)
                                {
                                    _Message1 = new List<LocalStatusModel>();
                                }
                                else
                                {
                                    _Message1.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                }
                                _Message1.AddRange(_MessageAdd);
                            }
                            else
                            {
                                if (_Message1 != null)
                                {
                                    _Message1.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                }
                            }

                            if (_Message1 == null || _Message1.Count == 0)
                            {
                                _Model.LocalStatus = "";
                            }
                            else
                            {
                                _Model.LocalStatus = JsonHelper.SerializeObject(_Message1);
                            }

                            // The tag is set on both paths, so an inserted copy with no tag is
                            // also written as Update.
                            if (_Model.Tag == 0)
                            {
                                _Model.Tag = ETagType.Update;
                            }
                            // The insert path fills parameters from the whole model. The update
                            // path sets the UUID key and only _UpdateColumns, then runs the tag
                            // command unless IgnoreTagCheck is set.
                            if (aData.NeedBackup)
                            {
                                mDal.SetParameter(_UpdateComm, _Model);
                                mDal.ExecuteNonQuery(_UpdateComm);
                            }
                            else
                            {
                                mDal.SetParameter(_UpdateComm, "UUID", _Model.UUID);
                                mDal.SetParameter(_UpdateComm, _Model, _UpdateColumns.ToArray());
                                mDal.ExecuteNonQuery(_UpdateComm);
                                if (EditorConfig.IgnoreTagCheck == 0)
                                {
                                    mDal.SetParameter(_DefaultTagComm, "UUID", _Model.UUID);
                                    mDal.ExecuteNonQuery(_DefaultTagComm);
                                }
                            }
                            // Only the backup path creates a row, so only that path adds the row
                            // to the grid agent; both paths mark the group in _TreeStatus.
                            if (aData.NeedBackup)
                            {
                                _GridAgent.Add(EDataType.SeniorAndroidMultiSupremacy, _Model.GroupUUID, _Model.UUID);
                            }
                            _TreeStatus.Add(EDataType.SeniorAndroidMultiSupremacy, _Model.GroupUUID);
                            MyTools.CountIncrement(ref _TaskCurrentCount);
                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                            // SuccessCount counts rows written by either path; rows skipped by
                            // WordReplaceFun are not included.
                            MyTools.CountIncrement(ref _EditResult.SuccessCount);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // As in the other two methods, the failure is logged and _TaskResult is cleared
                // rather than thrown.
                LogContext.GetLogger().Print.Error(ex);
                _TaskResult = false;
            }
        }
        #endregion
    }
}
