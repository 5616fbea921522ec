/*
 * Applies a condition-based edit to one batch of SeniorGolden records, picked by the UUIDs in
 * taskUuid, with one method for general column edits and one for URL edits. Each method selects
 * the batch, loads each row into an MSeniorGolden, keeps only rows its check accepts, validates
 * the edited columns and merges the results into the row's LocalStatus JSON. It then writes the
 * row back and records the change in the tree status (and, for inserts, the grid index). Both
 * methods share the ref success flag, which a throwing task clears and every task checks before
 * each row, and the ref progress counters.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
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

namespace Editor.BLL.EditorDB {
    /// <summary>
    /// 精选流量费用层 业务处理
    /// </summary>
    public partial class BSeniorGolden {

        #region 按条件修改数据

        #region ==========常规修改==========

        /// <summary>
        /// 按包块修改数据
        /// </summary>
        private static void EditByCondition_Common_Task(List<long> taskUuid, ref bool _TaskResult, TaskCommand aComm, DBHelper _DBHelper, DBKey aKey, WordCommonEditModel aData, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, AdvEditResult _EditResult, List<string> _UpdateColumns, ref int _TaskCurrentCount, ref int _TaskTotalCount, DateTime _UpdateTime) {
            // Every failure inside the method is caught below, logged, and turned into _TaskResult
            // = false, so other batches sharing the flag stop at their next check instead of
            // seeing an exception.
            try {
                // A batch that starts after another has failed does nothing at all, not even
                // progress reporting.
                if (!_TaskResult) {
                    return;
                }
                // Cancellation here returns quietly; unlike the URL task, it does not call
                // Complate.
                if (aComm.IsCancel) {
                    return;
                }

                List<SqlWhere> _Wheres = new List<SqlWhere>();
                // The only where condition is built from taskUuid on the UUID column, so the
                // select reads just this batch.
                var _TaskUuidWhere = _SeniorGolden.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                _Wheres.Add(_TaskUuidWhere);

                DbCommand _EditCommand;
                // With NeedBackup the row is written through an insert command; otherwise it is
                // written through an update limited to _UpdateColumns. The command is built once
                // and reused for every row by resetting its parameters.
                if (aData.NeedBackup) {
                    _EditCommand = _SeniorGolden.GetInsertCommand(_DBHelper.Conn);
                } else {
                    _EditCommand = _SeniorGolden.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                }

                using (DbCommand _SelectCommand = _SeniorGolden.GetSelectCommand(_DBHelper.Conn, _Wheres, null, null, null)) {
                    // The default-tag command is prepared once here but is only run on the update
                    // path, and only when IgnoreTagCheck is 0.
                    using (DbCommand _DefaultTagCommand = _SeniorGolden.GetDefaultTagCommand(_DBHelper.Conn, 0)) {
                        using (DbDataReader _Reader = _SeniorGolden.ExecuteReader(_SelectCommand)) {
                            // A null reader skips the loop, so the method returns normally with no
                            // rows counted.
                            if (_Reader != null) {
                                while (_Reader.Read()) {
                                    // Both checks repeat for every row, so a failure or cancel
                                    // stops mid-batch; rows already written stay written.
                                    if (!_TaskResult) {
                                        return;
                                    }
                                    if (aComm.IsCancel) {
                                        return;
                                    }

                                    MSeniorGolden _Model = new MSeniorGolden();
                                    ReaderToModel(_Reader, _Model, null);
                                    // Rows that fail the condition still advance the progress
                                    // counter, so it can reach the total, but they never count
                                    // toward SuccessCount.
                                    if (!IsMatch(_Model, aData)) {
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                                        continue;
                                    }

                                    if (aData.NeedBackup) {
                                        // LocalStatus is saved before SetAddDefault and UpdateBak
                                        // run and is restored after them, so the merge below
                                        // starts from the row's existing per-column errors.
                                        string _LocalStatus = _Model.LocalStatus;
                                        SetAddDefault(aKey, _Model);
                                        UpdateBak(_Model);
                                        _Model.LocalStatus = _LocalStatus;
                                    } else {
                                        // Only the update path stamps _UpdateTime here; the backup
                                        // path relies on what the two calls above set.
                                        _Model.LastUpdateTime = _UpdateTime;
                                    }

                                    // Validation covers only the columns named in aData.Coloums,
                                    // so errors on other columns are neither found nor cleared.
                                    List<ValidResult> _Valid = ToValid(aKey, _Model, aData.Coloums, true);
                                    List<LocalStatusModel> _ErrorStatus = null;
                                    if (_Valid != null && _Valid.Count > 0) {
                                        _ErrorStatus = new List<LocalStatusModel>();
                                        foreach (var item in _Valid) {
                                            LocalStatusModel _Item = new LocalStatusModel();
                                            _Item.ColumnName = item.ColumnName;
                                            _Item.ErrorCode = item.ErrorCode;
                                            _ErrorStatus.Add(_Item);
                                        }
                                    }
                                    // Merge example: stored [{A,e1},{B,e2}], edited columns [A],
                                    // validation returns {A,e3}; entries for A are dropped and the
                                    // new one added, giving [{B,e2},{A,e3}]. If validation is
                                    // clean, the result is [{B,e2}].
                                    var _OldStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus);
                                    if (_ErrorStatus != null && _ErrorStatus.Count > 0) {
                                        if (_OldStatus == null) {
                                            _OldStatus = new List<LocalStatusModel>();
                                        } else {
                                            _OldStatus.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                        }
                                        _OldStatus.AddRange(_ErrorStatus);
                                    } else if (_OldStatus != null) {
                                        _OldStatus.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                    }
                                    // An empty or missing list is stored as an empty string rather
                                    // than as an empty JSON array.
                                    if (_OldStatus == null || _OldStatus.Count == 0) {
                                        _Model.LocalStatus = "";
                                    } else {
                                        _Model.LocalStatus = JsonHelper.SerializeObject(_OldStatus);
                                    }

                                    // An edited record must not stay untagged. Default becomes
                                    // Update, and any other tag is left as it is.
                                    _Model.Tag = _Model.Tag == ETagType.Default ? ETagType.Update : _Model.Tag;

                                    if (aData.NeedBackup) {
                                        // The insert takes every parameter from the whole model,
                                        // not just _UpdateColumns.
                                        _SeniorGolden.SetParameter(_EditCommand, _Model);
                                        _SeniorGolden.ExecuteNonQuery(_EditCommand);
                                    } else {
                                        // The UUID parameter picks the row; the other parameters
                                        // come from the model for _UpdateColumns only.
                                        _SeniorGolden.SetParameter(_EditCommand, "UUID", _Model.UUID);
                                        _SeniorGolden.SetParameter(_EditCommand, _Model, _UpdateColumns.ToArray());
                                        _SeniorGolden.ExecuteNonQuery(_EditCommand);

                                        // The default-tag command runs on the same UUID right
                                        // after the update and only when IgnoreTagCheck is 0.
                                        if (EditorConfig.IgnoreTagCheck == 0) {
                                            _SeniorGolden.SetParameter(_DefaultTagCommand, "UUID", _Model.UUID);
                                            _SeniorGolden.ExecuteNonQuery(_DefaultTagCommand);
                                        }
                                    }

                                    // Only inserted rows are registered with the grid index, while
                                    // every written row marks its group in the tree status.
                                    if (aData.NeedBackup) {
                                        _GridAgent.Add(EDataType.SeniorGolden, _Model.GroupUUID, _Model.UUID);
                                    }
                                    _TreeStatus.Add(EDataType.SeniorGolden, _Model.GroupUUID);
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    // SuccessCount grows only for rows actually written, so it can
                                    // end lower than the progress counter.
                                    MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                }
                            }

                        }
                    }
                }
            } catch (Exception ex) {
                // The exception is not rethrown; the caller learns of the failure only through
                // _TaskResult.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                _TaskResult = false;
            }
        }

        #endregion //==========常规修改==========

        #region ==========URL修改==========

        /// <summary>
        /// 按条件修改数据
        /// </summary>
        private static void EditByCondition_URL_Task(List<long> taskUuid, ref bool _TaskResult, TaskCommand aComm, MConditionTemplate aTemplate, DBHelper _DBHelper, DBKey aKey, TreeEditStatusFactory _TreeStatus, AdvEditResult _EditResult, List<string> _UpdateColumns, ref int _TaskCurrentCount, ref int _TaskTotalCount, DateTime _UpdateTime) {
            // The try and catch work as in the general edit: any exception is logged and clears
            // the shared flag.
            try {
                if (!_TaskResult) {
                    return;
                }
                // Unlike the general edit, cancelling here reports completion to aComm with the
                // stop message before returning.
                if (aComm.IsCancel) {
                    aComm.Complate(null, null, "任务处理已被中止", 0);
                    return;
                }

                var _NewTemplate = new MConditionTemplate();
                // Every row is edited against _NewTemplate, which is filled from aTemplate by
                // Copy; its URLModel.URLString is overwritten on each row.
                _NewTemplate.Copy(aTemplate);

                List<SqlWhere> _Wheres = new List<SqlWhere>();
                var _TaskUuidWhere = _SeniorGolden.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                _Wheres.Add(_TaskUuidWhere);

                // The union select supplies the PName and GName columns, which are read below by
                // column name because ReaderToModel does not set them.
                using (DbCommand _SelectCommand = _SeniorGolden.GetSelectUnionCommand(_DBHelper.Conn, _Wheres, null, null)) {
                    // The update and default-tag commands are built once and reused for every row.
                    using (DbCommand _UpdateCommand = _SeniorGolden.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray())) {
                        using (DbCommand _DefaultTagCommand = _SeniorGolden.GetDefaultTagCommand(_DBHelper.Conn, 0)) {
                            using (DbDataReader _Reader = _SeniorGolden.ExecuteReader(_SelectCommand)) {
                                if (_Reader != null) {
                                    while (_Reader.Read()) {
                                        if (!_TaskResult) {
                                            return;
                                        }
                                        if (aComm.IsCancel) {
                                            aComm.Complate(null, null, "任务处理已被中止", 0);
                                            return;
                                        }

                                        MSeniorGolden _Model = new MSeniorGolden();
                                        ReaderToModel(_Reader, _Model);

                                        object _Object = new object();
                                        _Object = _Reader["PName"];
                                        // A DBNull name leaves the model's property at its
                                        // default, so the URL parameter gets that default.
                                        if (_Object != DBNull.Value) {
                                            _Model.PName = _Object.ToString();
                                        }
                                        _Object = _Reader["GName"];
                                        if (_Object != DBNull.Value) {
                                            _Model.GName = _Object.ToString();
                                        }
                                        StringBuilder _Url = new StringBuilder();
                                        _Url.Append(_NewTemplate.TargetURL.ToString());
                                        // The URL is built fresh from the target template for each
                                        // row. The plan name, group name, IDs and account key are
                                        // filled in as parameters, so each record gets its own
                                        // URL.
                                        // 计划名称列 reads GName and 推广单元列 PName (UrlParameterEditor)
                                        ParameterValue _Value = new ParameterValue() { GName = _Model.PName, PName = _Model.GName, AID = MyConvert.ToLong(aKey.Key), GID = _Model.GroupID, PID = _Model.PlanID };
                                        // ApplyConditionEdit works on _Url, and its text becomes
                                        // URLString before URLEditFun sees the template.
                                        UrlParameterEditing.UrlParameterEditor.ApplyConditionEdit(_NewTemplate, _Value, _Url);
                                        _NewTemplate.URLModel.URLString = _Url.ToString();

                                        // When URLEditFun rejects the row, progress is reported
                                        // without advancing the counter, and the row is neither
                                        // written nor counted as a success.
                                        if (!URLEditFun(_Model, _NewTemplate)) {
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            continue;
                                        }

                                        // Only the columns listed in the URL model are validated,
                                        // and their old errors are replaced in the same way as in
                                        // the general edit.
                                        List<ValidResult> _Valid = ToValid(aKey, _Model, _NewTemplate.URLModel.Coloums, true);
                                        List<LocalStatusModel> _ErrorStatus = null;
                                        if (_Valid != null && _Valid.Count > 0) {
                                            _ErrorStatus = new List<LocalStatusModel>();
                                            foreach (var item in _Valid) {
                                                LocalStatusModel _Item = new LocalStatusModel();
                                                _Item.ColumnName = item.ColumnName;
                                                _Item.ErrorCode = item.ErrorCode;
                                                _ErrorStatus.Add(_Item);
                                            }
                                        }
                                        var _OldStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus);
                                        if (_ErrorStatus != null && _ErrorStatus.Count > 0) {
                                            if (_OldStatus == null) {
                                                _OldStatus = new List<LocalStatusModel>();
                                            } else {
                                                _OldStatus.RemoveAll(e => _NewTemplate.URLModel.Coloums.Contains(e.ColumnName));
                                            }
                                            _OldStatus.AddRange(_ErrorStatus);
                                        } else if (_OldStatus != null) {
                                            _OldStatus.RemoveAll(e => _NewTemplate.URLModel.Coloums.Contains(e.ColumnName));
                                        }
                                        if (_OldStatus == null || _OldStatus.Count == 0) {
                                            _Model.LocalStatus = "";
                                        } else {
                                            _Model.LocalStatus = JsonHelper.SerializeObject(_OldStatus);
                                        }

                                        _Model.Tag = _Model.Tag == ETagType.Default ? ETagType.Update : _Model.Tag;

                                        // This path always updates in place and never inserts, so
                                        // the update time is stamped on every written row.
                                        _Model.LastUpdateTime = _UpdateTime;

                                        // The UUID parameter picks the row, and only
                                        // _UpdateColumns are taken from the model.
                                        _SeniorGolden.SetParameter(_UpdateCommand, "UUID", _Model.UUID);
                                        _SeniorGolden.SetParameter(_UpdateCommand, _Model, _UpdateColumns.ToArray());
                                        _SeniorGolden.ExecuteNonQuery(_UpdateCommand);

                                        // As in the general edit, the default-tag command runs for
                                        // this UUID only when IgnoreTagCheck is 0.
                                        if (EditorConfig.IgnoreTagCheck == 0) {
                                            _SeniorGolden.SetParameter(_DefaultTagCommand, "UUID", _Model.UUID);
                                            _SeniorGolden.ExecuteNonQuery(_DefaultTagCommand);
                                        }

                                        // URL edits mark only the tree status; nothing is added to
                                        // a grid index here.
                                        _TreeStatus.Add(EDataType.SeniorGolden, _Model.GroupUUID);
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                    }
                                }
                            }
                        }
                    }
                }
            } catch (Exception ex) {
                // The error is logged and swallowed, and _TaskResult is cleared so sibling tasks
                // stop at their next row.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                _TaskResult = false;
            }
        }

        #endregion //==========URL修改==========

        #endregion //==========按条件修改数据==========
    }
}
