/*
 * Applies bulk edits to the SeniorAndroidMulti rows picked by a query, in four variants: a column
 * edit, a URL rebuild from a template, and two re-validation passes that call ToValid with an
 * extra true flag. Each method passes the query to Basic.Method.RunTask. RunTask's callback
 * receives a _Task value that is used as a UUID containment filter; the callback reads the
 * matching rows, re-validates the edited columns, merges the results into each row's LocalStatus
 * JSON and writes the row back. All callbacks share the method's _TaskResult flag, result counters
 * and tree-status collector, and they return early once the flag is false or the command is
 * cancelled. After RunTask returns, the method reports the outcome through aComm.Complate.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using Editor.DalInterface;
using MyTools = Pro.Common.MyTools;
using JW_SeniorAndroidMulti = Editor.Domain.EditorDB.JW_SeniorAndroidMulti;
using Pro.Common;
using Editor.Domain;
using Editor.Domain.Config;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using System.Linq;
using Editor.Domain.Error;
using Editor.BLL.Factory;
using Editor.Domain.SQL;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using CommEnum = Editor.Domain.CommEnum;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorAndroidMulti
    {
        #region 按查询条件编辑
        /// <summary>
        /// 按查询条件编辑
        /// 执行更新操作
        /// </summary>
        public bool EditFunByCondition(DBKey aKey, TaskCommand aComm, MRAdvEdit aRequest, MOtherData aData, SqlAndParameter aSql)
        {
            // A cancel before any work completes the command with code -1 and the user-cancelled
            // message, then returns false. This is the only path that returns false, because the
            // method returns true after RunTask even when a row failed.
            if (aComm.IsCancel)
            {
                aComm.Complate(default, default, "用户取消了任务", -1);
                return false;
            }
            // SuccessCount counts only rows that were written. Rows skipped as DataFormEquals
            // advance the progress count but not this one.
            AdvEditResult _EditResult = new AdvEditResult();
            // Collects the GroupUUID of every written row under the SeniorAndroidMulti data type.
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            // One helper per call: its Conn is used by every command built inside the callbacks,
            // and its GridAgent records rows written in backup mode.
            DBHelper _DBHelper = new DBHelper(aKey);
            // Shared by every callback invocation. Any caught exception sets it to false, each
            // invocation then returns at its next check, and the final Complate reports failure.
            bool _TaskResult = true;
            // Read once, so every row edited by this call gets the same LastUpdateTime.
            var _UpdateTime = DateTime.Now;
            // Without IsSave only LocalStatus is written back, so the run stores fresh validation
            // results but not the edited values. With IsSave every column in aData.Coloums is
            // updated. Validation uses aData.Coloums in both cases.
            var _UpdateColumns = aComm.IsSave ? aData.Coloums : new List<string>() { "LocalStatus" }; 
            // The worker count comes from GetCPUCount with the slow-mode flag; a null aData or
            // AdvEdit counts as not slow. The SQL and its parameters go to RunTask, which calls
            // the lambda with a _Task value.
            Basic.Method.RunTask(LibEditor.Editor.GetCPUCount(aData?.AdvEdit?.IsSlowMode ?? false), aComm, aSql.Sql, aSql.Parameter, (_Task) =>
            {
                try
                {
                    // The shared flag and cancel state are checked once per invocation and again
                    // for each row, so one failure or a cancel stops the remaining work at the
                    // next check.
                    if (!_TaskResult) return;
                    if (aComm.IsCancel) return;
                    List<SqlWhere> sqlWheres = new List<SqlWhere>();
                    // Limits this invocation's select to the rows whose UUID is contained in
                    // _Task.
                    SqlWhere sw = Dal.GetWhereContain(ESqlConnectionSign.And, JW_SeniorAndroidMulti.C_UUID, _Task);
                    sqlWheres.Add(sw);
                    DbCommand _CommandUpdate;
                    // In backup mode each edited row is written through an insert command that
                    // carries the whole model, instead of an update of selected columns on the
                    // existing row.
                    if (aData.NeedBackup)
                    {
                        _CommandUpdate = Dal.GetInsertCommand(_DBHelper.Conn);
                    }
                    else
                    {
                        // The update command is built for exactly the columns in _UpdateColumns
                        // and is keyed by a UUID parameter that is set for each row.
                        _CommandUpdate = Dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                    }
                    // The select command, the tag command and the reader are disposed when the
                    // invocation leaves these blocks, including the early returns on cancel or
                    // failure.
                    using (DbCommand _Command = Dal.GetSelectCommand(_DBHelper.Conn, sqlWheres))
                    {
                        // The tag command runs only in the non-backup path, and only when
                        // EditorConfig.IgnoreTagCheck is 0.
                        using (DbCommand _CommandTag = Dal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        {
                            using (var _Reader = (Dal as DalInterface.Basic.IBasic).ExecuteReader(_Command))
                            {
                                // A null reader leaves this invocation with nothing to process.
                                if (_Reader != null)
                                {
                                    while (_Reader.Read())
                                    {
                                        // Rechecked for every row so a long chunk stops soon after
                                        // a failure elsewhere or a cancel.
                                        if (!_TaskResult) return;
                                        if (aComm.IsCancel) return;
                                        MSeniorAndroidMulti _Model = new MSeniorAndroidMulti();
                                        // Without a column list, ReaderToModel fills the model
                                        // from the full row returned by GetSelectCommand.
                                        ReaderToModel(_Reader, _Model);
                                        // DataFormEquals rows are neither validated nor written.
                                        // They still raise CurrentCount and report progress, so
                                        // the progress count covers every row read.
                                        if (_Model.Tag == CommEnum.ETagType.DataFormEquals)
                                        {
                                            MyTools.CountIncrement(ref aComm.State.CurrentCount);
                                            aComm.DispatcherReportValue();
                                            continue;
                                        }
                                        {
                                            // In backup mode the model is prepared for insertion;
                                            // otherwise only the update time is stamped.
                                            if (aData.NeedBackup)
                                            {
                                                // SetAddDefault and UpdateBak prepare the model for
                                                // the insert. LocalStatus is saved before them and
                                                // restored after them, so the validation merge below
                                                // starts from the row's stored status whatever those
                                                // calls did to it.
                                                string _LocalStatus = _Model.LocalStatus;
                                                SetAddDefault(aKey, _Model);
                                                UpdateBak(_Model);
                                                (_Model as JW_SeniorAndroidMulti).LocalStatus = _LocalStatus;
                                            }
                                            else
                                            {
                                                // In update mode the stamp reaches the database only
                                                // if LastUpdateTime is one of _UpdateColumns.
                                                _Model.LastUpdateTime = _UpdateTime;
                                            }
                                            #region 验证
                                            // Only the columns in aData.Coloums are validated, so
                                            // LocalStatus entries for any other columns must
                                            // survive the merge below.
                                            List<ValidResult> _ValidResult = ToValid(aKey, _Model, aData.Coloums);
                                            List<LocalStatusModel> _NewResult = null;
                                            // Each ValidResult becomes a LocalStatusModel that
                                            // keeps only the column name and the error code.
                                            // _NewResult stays null when validation reports
                                            // nothing.
                                            if (_ValidResult != null && _ValidResult.Count > 0)
                                            {
                                                _NewResult = new List<LocalStatusModel>();
                                                foreach (var e in _ValidResult)
                                                {
                                                    LocalStatusModel newModel = new LocalStatusModel();
                                                    newModel.ColumnName = e.ColumnName;
                                                    newModel.ErrorCode = e.ErrorCode;

                                                    _NewResult.Add(newModel);
                                                }
                                            }
                                            // LocalStatus holds a JSON list of LocalStatusModel.
                                            // Example: stored entries exist for ColA and ColB,
                                            // Coloums is [ColA], and validation returns one ColA
                                            // error. The old ColA entry is removed, ColB is kept
                                            // and the new ColA entry is added, so the saved list
                                            // has two entries.
                                            var _LocalRs = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus);
                                            {
                                                // New errors replace the old entries of the
                                                // validated columns; no new errors just clears those
                                                // entries.
                                                if (_NewResult != null && _NewResult.Count > 0)
                                                {
                                                    // With no stored list, new errors start a fresh one.
                                                    // Otherwise the old entries for the validated
                                                    // columns are removed first, so a column never holds
                                                    // both its old and its new errors.
                                                    if (_LocalRs == null) _LocalRs = new List<LocalStatusModel>();
                                                    else _LocalRs.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                    _LocalRs.AddRange(_NewResult);
                                                }
                                                else
                                                {
                                                    // Example with no new errors: stored [ColA, ColB]
                                                    // and Coloums [ColA] leave [ColB]. A null stored
                                                    // list stays null.
                                                    _LocalRs?.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                }
                                                // A missing or empty list is stored as an empty
                                                // string, not as an empty JSON array.
                                                if (_LocalRs == null || _LocalRs.Count == 0) _Model.LocalStatus = "";
                                                else _Model.LocalStatus = JsonHelper.SerializeObject(_LocalRs);
                                            }
                                            #endregion
                                            // Only rows tagged Default become Update; every other
                                            // tag is kept as read.
                                            if (_Model.Tag == CommEnum.ETagType.Default) _Model.Tag = CommEnum.ETagType.Update;
                                            if (aData.NeedBackup)
                                            {
                                                // The insert takes all of its parameters from the
                                                // model, so no separate UUID parameter is set in
                                                // backup mode.
                                                Dal.SetParameter(_CommandUpdate, _Model as JW_SeniorAndroidMulti);
                                                (Dal as DalInterface.Basic.IBasic).ExecuteNonQuery(_CommandUpdate);
                                            }
                                            else
                                            {
                                                (Dal as DalInterface.Basic.IBasic).SetParameter(_CommandUpdate, "UUID", _Model.UUID);
                                                // UUID is set first, then the parameters for
                                                // _UpdateColumns are filled from the model before
                                                // the update runs.
                                                Dal.SetParameter(_CommandUpdate, _Model as JW_SeniorAndroidMulti, _UpdateColumns.ToArray());
                                                (Dal as DalInterface.Basic.IBasic).ExecuteNonQuery(_CommandUpdate);
                                                // When IgnoreTagCheck is 0, the default-tag command
                                                // runs for the same UUID right after the update; any
                                                // other value skips it.
                                                if (EditorConfig.IgnoreTagCheck == 0)
                                                {
                                                    (Dal as DalInterface.Basic.IBasic).SetParameter(_CommandTag, "UUID", _Model.UUID);
                                                    (Dal as DalInterface.Basic.IBasic).ExecuteNonQuery(_CommandTag);
                                                }
                                            }

                                            if (aData.NeedBackup)
                                            {
                                                // Only rows written in backup mode are registered
                                                // with GridAgent, by group and row UUID.
                                                _DBHelper.GridAgent.Add(CommEnum.EDataType.SeniorAndroidMulti, _Model.GroupUUID, _Model.UUID);
                                            }
                                            // Every written row adds its group, so the collector
                                            // ends up holding the groups touched by this run.
                                            _TreeStatus.Add(CommEnum.EDataType.SeniorAndroidMulti, _Model.GroupUUID);
                                            // The counters are passed by ref so the shared fields
                                            // themselves are incremented. Progress is reported
                                            // after each written row, before SuccessCount rises.
                                            MyTools.CountIncrement(ref aComm.State.CurrentCount);
                                            aComm.DispatcherReportValue();
                                            MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged and stays inside the lambda. Clearing the shared
                    // flag makes the other invocations return at their next check.
                    Logger.GetInstance().Print.Error(ex);
                    _TaskResult = false;
                }
            });
            // Success completes with code 1, failure with code -1 and the error message.
            // _EditResult is passed in both cases, so a failed run still reports how many rows
            // were written.
            if (_TaskResult)
            aComm.Complate(true, _EditResult, null, 1);
            else
                aComm.Complate(false, _EditResult, "发生错误", -1);
            // Returns true whether or not a row failed; callers read the outcome from the Complate
            // call.
            return true;
        }
        /// <summary>
        /// Rebuilds each selected row's URL from a template, re-validates the URL columns, and
        /// writes Tag, ZURL, LastUpdateTime and LocalStatus back. Unlike the other three methods, the
        /// parallelism comes from aKey.CPU, not from slow mode.
        /// </summary>
        public bool EditURLFunByCondition(DBKey aKey, TaskCommand aComm, MRAdvEdit aRequest, MConditionTemplate aTemplate, SqlAndParameter aSql)
        {
            // A cancel before any work completes the command with code -1 and returns false; once
            // RunTask has run, the method returns true.
            if (aComm.IsCancel)
            {
                aComm.Complate(default, default, "用户取消了任务", -1);
                return false;
            }
            AdvEditResult _EditResult = new AdvEditResult();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            DBHelper _DBHelper = new DBHelper(aKey);
            bool _TaskResult = true;
            var _UpdateTime = DateTime.Now;
            // The column set is fixed, so IsSave does not apply here: every written row gets Tag,
            // ZURL, LastUpdateTime and LocalStatus.
            var _UpdateColumns = new List<string>() { "Tag", "ZURL", "LastUpdateTime", "LocalStatus" };
            Basic.Method.RunTask(aKey.CPU, aComm, aSql.Sql, aSql.Parameter, (_Task) =>
            {
                try
                {
                    if (!_TaskResult) return;
                    // Unlike the column edit, a cancel seen inside a callback also calls Complate
                    // with the cancel message before returning.
                    if (aComm.IsCancel)
                    {
                        aComm.Complate(default, default, "用户取消了任务", -1);
                        return;
                    }
                    // Each invocation works on its own copy of the template because
                    // URLModel.URLString is rewritten for every row. Sharing aTemplate would let
                    // invocations overwrite each other's URL.
                    MConditionTemplate _NewTemplate = new MConditionTemplate();
                    _NewTemplate.Copy(aTemplate);
                    List<SqlWhere> sqlWheres = new List<SqlWhere>();
                    // Limits this invocation's select to the rows whose UUID is contained in
                    // _Task.
                    SqlWhere _Where = Dal.GetWhereContain(ESqlConnectionSign.And, JW_SeniorAndroidMulti.C_UUID, _Task);
                    sqlWheres.Add(_Where);
                    // Only these eight columns are read into the model. ZURL is not among them, so
                    // the ZURL value written later is whatever URLEditFun leaves on the model.
                    SqlColumn _Column1 = new SqlColumn()
                    {
                        TableName = Editor.Domain.EditorDB.JW_SeniorAndroidMulti.TableName,
                        ColumnName = Editor.Domain.EditorDB.JW_SeniorAndroidMulti.C_UUID
                    };
                    SqlColumn _Column2 = new SqlColumn()
                    {
                        TableName = Editor.Domain.EditorDB.JW_SeniorAndroidMulti.TableName,
                        ColumnName = Editor.Domain.EditorDB.JW_SeniorAndroidMulti.C_AppLibRelations
                    };
                    SqlColumn _Column3 = new SqlColumn()
                    {
                        TableName = Editor.Domain.EditorDB.JW_SeniorAndroidMulti.TableName,
                        ColumnName = Editor.Domain.EditorDB.JW_SeniorAndroidMulti.C_LastUpdateTime
                    };
                    SqlColumn _Column4 = new SqlColumn()
                    {
                        TableName = Editor.Domain.EditorDB.JW_SeniorAndroidMulti.TableName,
                        ColumnName = Editor.Domain.EditorDB.JW_SeniorAndroidMulti.C_AID
                    };
                    SqlColumn _Column5 = new SqlColumn()
                    {
                        TableName = Editor.Domain.EditorDB.JW_SeniorAndroidMulti.TableName,
                        ColumnName = Editor.Domain.EditorDB.JW_SeniorAndroidMulti.C_PID
                    };
                    SqlColumn _Column6 = new SqlColumn()
                    {
                        TableName = Editor.Domain.EditorDB.JW_SeniorAndroidMulti.TableName,
                        ColumnName = Editor.Domain.EditorDB.JW_SeniorAndroidMulti.C_GID
                    };
                    SqlColumn _Column7 = new SqlColumn()
                    {
                        TableName = Editor.Domain.EditorDB.JW_SeniorAndroidMulti.TableName,
                        ColumnName = Editor.Domain.EditorDB.JW_SeniorAndroidMulti.C_Tag
                    };
                    SqlColumn _Column8 = new SqlColumn()
                    {
                        TableName = Editor.Domain.EditorDB.JW_SeniorAndroidMulti.TableName,
                        ColumnName = Editor.Domain.EditorDB.JW_SeniorAndroidMulti.C_LocalStatus
                    };
                    // This same array goes to both the select builder and ReaderToModel, so the
                    // two stay in step.
                    SqlColumn[] columns = new SqlColumn[] { _Column1, _Column2, _Column3, _Column4, _Column5, _Column6, _Column7, _Column8 };
                    // Built once per invocation and reused for every row, with the UUID parameter
                    // reset each time.
                    DbCommand _CommandUpdate = Dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                    // The connector-table select takes the explicit column list. Its reader also
                    // returns PName and GName, which are read by name below.
                    using (DbCommand _Command = Dal.GetSelectCommandForConnectorTable(_DBHelper.Conn, sqlWheres, columns))
                    {
                        using (DbCommand _CommandTag = Dal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        {
                            using (var _Reader = (Dal as DalInterface.Basic.IBasic).ExecuteReader(_Command))
                            {
                                if (_Reader != null)
                                {
                                    while (_Reader.Read())
                                    {
                                        if (!_TaskResult) return;
                                        if (aComm.IsCancel)
                                        {
                                            aComm.Complate(default, default, "用户取消了任务", -1);
                                            return;
                                        }
                                        MSeniorAndroidMulti _Model = new MSeniorAndroidMulti();
                                        // ReaderToModel with the column list fills only those
                                        // eight columns.
                                        ReaderToModel(_Reader, _Model, columns);
                                        #region 计划名称
                                        // The plan name is copied only when not DBNull; a null
                                        // leaves the model's PName as constructed.
                                        object _PlanName = new object();
                                        _PlanName = _Reader["PName"];
                                        if (_PlanName != DBNull.Value)
                                        {
                                            _Model.PName = (string)_PlanName;
                                        }
                                        #endregion
                                        #region 组名称
                                        // The group name follows the same rule: DBNull leaves
                                        // GName untouched.
                                        object _GName = new object();
                                        _GName = _Reader["GName"];
                                        if (_GName != DBNull.Value)
                                        {
                                            _Model.GName = (string)_GName;
                                        }
                                        #endregion
                                        // The URL is rebuilt from the template's TargetURL for
                                        // every row, so substitutions from the previous row never
                                        // carry over.
                                        StringBuilder _TargetURL = new StringBuilder();
                                        _TargetURL.Append(_NewTemplate.TargetURL.ToString());
                                        // Substitution values: the plan and group names come from
                                        // the joined row, AID from aKey.Key, and GID and PID from
                                        // the row's numeric IDs converted to strings.
                                        ParameterValue _Value = new ParameterValue()
                                        {
                                            GName = _Model.GName,
                                            PName = _Model.PName,
                                            AID = aKey.Key,
                                            GID = _Model.GroupID.ToString(),
                                            PID = _Model.PlanID.ToString(),
                                        };
                                        // After CopyReplaceValue has worked on the builder, its
                                        // text becomes URLString, which is set before URLEditFun
                                        // is called with the template.
                                        _NewTemplate.CopyReplaceValue(_Value, _TargetURL);
                                        _NewTemplate.URLModel.URLString = _TargetURL.ToString();
                                        // When URLEditFun returns false the row is not written.
                                        // Progress is reported, but neither CurrentCount nor
                                        // SuccessCount rises.
                                        if (!URLEditFun(_Model, _NewTemplate))
                                        {
                                            aComm.DispatcherReportValue();
                                            continue;
                                        }
                                        {
                                            #region 验证
                                            // Validation and the LocalStatus merge below both use
                                            // URLModel.Coloums rather than aData.Coloums.
                                            List<ValidResult> _ValidResult = ToValid(aKey, _Model, _NewTemplate.URLModel.Coloums);
                                            List<LocalStatusModel> _NewResult = null;
                                            // Each result keeps only the column name and error
                                            // code; _NewResult stays null when nothing is
                                            // reported.
                                            if (_ValidResult != null && _ValidResult.Count > 0)
                                            {
                                                _NewResult = new List<LocalStatusModel>();
                                                foreach (var e in _ValidResult)
                                                {
                                                    LocalStatusModel newModel = new LocalStatusModel();
                                                    newModel.ColumnName = e.ColumnName;
                                                    newModel.ErrorCode = e.ErrorCode;

                                                    _NewResult.Add(newModel);
                                                }
                                            }
                                            // Same merge rule as the column edit: entries for the
                                            // URL columns are replaced or cleared, and all other
                                            // entries are kept.
                                            var _LocalRs = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus);
                                            {
                                                if (_NewResult != null && _NewResult.Count > 0)
                                                {
                                                    // With no stored list, new errors start a fresh one;
                                                    // otherwise the old entries for the URL columns are
                                                    // removed first.
                                                    if (_LocalRs == null) _LocalRs = new List<LocalStatusModel>();
                                                    else _LocalRs.RemoveAll(e => _NewTemplate.URLModel.Coloums.Contains(e.ColumnName));
                                                    _LocalRs.AddRange(_NewResult);
                                                }
                                                else
                                                {
                                                    // With no new errors, only the entries for the URL
                                                    // columns are cleared; a null list stays null.
                                                    _LocalRs?.RemoveAll(e => _NewTemplate.URLModel.Coloums.Contains(e.ColumnName));
                                                }
                                                // An empty or missing list is saved as an empty
                                                // string.
                                                if (_LocalRs == null || _LocalRs.Count == 0) _Model.LocalStatus = "";
                                                else _Model.LocalStatus = JsonHelper.SerializeObject(_LocalRs);
                                            }
                                            #endregion
                                            // Only Default becomes Update; other tags are kept.
                                            if (_Model.Tag == CommEnum.ETagType.Default) _Model.Tag = CommEnum.ETagType.Update;
                                            // Always stamped here, and always stored, because
                                            // LastUpdateTime is one of the fixed update columns.
                                            _Model.LastUpdateTime = _UpdateTime;
                                            (Dal as DalInterface.Basic.IBasic).SetParameter(_CommandUpdate, "UUID", _Model.UUID);
                                            // UUID is set first, then the four fixed columns are
                                            // filled from the model.
                                            Dal.SetParameter(_CommandUpdate, _Model as JW_SeniorAndroidMulti, _UpdateColumns.ToArray());
                                            (Dal as DalInterface.Basic.IBasic).ExecuteNonQuery(_CommandUpdate);
                                            // The default-tag command runs for the same UUID only
                                            // when IgnoreTagCheck is 0.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                (Dal as DalInterface.Basic.IBasic).SetParameter(_CommandTag, "UUID", _Model.UUID);
                                                (Dal as DalInterface.Basic.IBasic).ExecuteNonQuery(_CommandTag);
                                            }
                                            // There is no backup path here, so rows are never
                                            // registered with GridAgent; only the group is
                                            // recorded.
                                            _TreeStatus.Add(CommEnum.EDataType.SeniorAndroidMulti, _Model.GroupUUID);
                                            // Both counters rise only for rows that were written.
                                            MyTools.CountIncrement(ref aComm.State.CurrentCount);
                                            aComm.DispatcherReportValue();
                                            MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged and the shared flag is cleared, so the other
                    // invocations return at their next check.
                    Logger.GetInstance().Print.Error(ex);
                    _TaskResult = false;
                }
            });
            // The final status uses code 1 or -1 and carries the partial SuccessCount either way.
            if (_TaskResult)
                aComm.Complate(true, _EditResult, null, 1);
            else
                aComm.Complate(false, _EditResult, "发生错误", -1);
            // Returns true once RunTask has finished, whatever the outcome.
            return true;
        }
        /// <summary>
        /// Follows the same flow as EditFunByCondition (select by UUID chunk, skip DataFormEquals,
        /// optional backup insert, LocalStatus merge, update and tag command), except that ToValid
        /// receives true as a fourth argument. There is no request parameter.
        /// </summary>
        public bool RebuildFunByCondition(DBKey aKey, TaskCommand aComm, MOtherData aData, SqlAndParameter aSql)
        {
            // A cancel before start completes with code -1 and is the only path that returns
            // false.
            if (aComm.IsCancel)
            {
                aComm.Complate(default, default, "用户取消了任务", -1);
                return false;
            }
            AdvEditResult _EditResult = new AdvEditResult();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            DBHelper _DBHelper = new DBHelper(aKey);
            bool _TaskResult = true;
            var _UpdateTime = DateTime.Now;
            // Without IsSave only LocalStatus is written; validation still covers aData.Coloums.
            var _UpdateColumns = aComm.IsSave ? aData.Coloums : new List<string>() { "LocalStatus" };
            // Slow mode lowers the worker count through GetCPUCount; a null aData or AdvEdit
            // counts as not slow.
            Basic.Method.RunTask(LibEditor.Editor.GetCPUCount(aData?.AdvEdit?.IsSlowMode ?? false), aComm, aSql.Sql, aSql.Parameter, (_Task) =>
            {
                try
                {
                    // The shared flag and cancel state stop this invocation before it builds any
                    // commands.
                    if (!_TaskResult) return;
                    if (aComm.IsCancel) return;
                    List<SqlWhere> sqlWheres = new List<SqlWhere>();
                    SqlWhere sw = Dal.GetWhereContain(ESqlConnectionSign.And, JW_SeniorAndroidMulti.C_UUID, _Task);
                    sqlWheres.Add(sw);
                    DbCommand _CommandUpdate;
                    // Backup mode inserts the whole model; otherwise only _UpdateColumns are
                    // updated for the row's UUID.
                    if (aData.NeedBackup)
                    {
                        _CommandUpdate = Dal.GetInsertCommand(_DBHelper.Conn);
                    }
                    else
                    {
                        _CommandUpdate = Dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                    }
                    // These commands and the reader are disposed when the invocation ends, early
                    // returns included.
                    using (DbCommand _Command = Dal.GetSelectCommand(_DBHelper.Conn, sqlWheres))
                    {
                        using (DbCommand _CommandTag = Dal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        {
                            using (var _Reader = (Dal as DalInterface.Basic.IBasic).ExecuteReader(_Command))
                            {
                                if (_Reader != null)
                                {
                                    while (_Reader.Read())
                                    {
                                        // Rechecked per row, so work stops soon after a failure or
                                        // cancel elsewhere.
                                        if (!_TaskResult) return;
                                        if (aComm.IsCancel) return;
                                        MSeniorAndroidMulti _Model = new MSeniorAndroidMulti();
                                        ReaderToModel(_Reader, _Model);
                                        // DataFormEquals rows are counted in progress only and are
                                        // not validated or written.
                                        if (_Model.Tag == CommEnum.ETagType.DataFormEquals)
                                        {
                                            MyTools.CountIncrement(ref aComm.State.CurrentCount);
                                            aComm.DispatcherReportValue();
                                            continue;
                                        }
                                        {
                                            if (aData.NeedBackup)
                                            {
                                                // The stored LocalStatus is kept across
                                                // SetAddDefault and UpdateBak so the merge starts
                                                // from the row's saved status.
                                                string _LocalStatus = _Model.LocalStatus;
                                                SetAddDefault(aKey, _Model);
                                                UpdateBak(_Model);
                                                (_Model as JW_SeniorAndroidMulti).LocalStatus = _LocalStatus;
                                            }
                                            else
                                            {
                                                // The stamp is stored only if LastUpdateTime is
                                                // among _UpdateColumns.
                                                _Model.LastUpdateTime = _UpdateTime;
                                            }
                                            #region 验证
                                            // The fourth argument true is the only difference from
                                            // the column edit; the same columns drive the merge
                                            // below.
                                            List<ValidResult> _ValidResult = ToValid(aKey, _Model, aData.Coloums, true);
                                            List<LocalStatusModel> _NewResult = null;
                                            if (_ValidResult != null && _ValidResult.Count > 0)
                                            {
                                                _NewResult = new List<LocalStatusModel>();
                                                foreach (var e in _ValidResult)
                                                {
                                                    LocalStatusModel newModel = new LocalStatusModel();
                                                    newModel.ColumnName = e.ColumnName;
                                                    newModel.ErrorCode = e.ErrorCode;

                                                    _NewResult.Add(newModel);
                                                }
                                            }
                                            // Entries for the validated columns are replaced by
                                            // the new errors, or simply removed when there are
                                            // none; all other entries are kept.
                                            var _LocalRs = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus);
                                            {
                                                if (_NewResult != null && _NewResult.Count > 0)
                                                {
                                                    // A missing stored list starts fresh; otherwise the
                                                    // old entries for the validated columns go first, so
                                                    // no column is listed twice.
                                                    if (_LocalRs == null) _LocalRs = new List<LocalStatusModel>();
                                                    else _LocalRs.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                    _LocalRs.AddRange(_NewResult);
                                                }
                                                else
                                                {
                                                    // No new errors: only the validated columns' entries
                                                    // are cleared.
                                                    _LocalRs?.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                }
                                                // An empty or missing list is saved as an empty
                                                // string.
                                                if (_LocalRs == null || _LocalRs.Count == 0) _Model.LocalStatus = "";
                                                else _Model.LocalStatus = JsonHelper.SerializeObject(_LocalRs);
                                            }
                                            #endregion
                                            // Only Default becomes Update.
                                            if (_Model.Tag == CommEnum.ETagType.Default) _Model.Tag = CommEnum.ETagType.Update;
                                            if (aData.NeedBackup)
                                            {
                                                // The insert takes every parameter from the model.
                                                Dal.SetParameter(_CommandUpdate, _Model as JW_SeniorAndroidMulti);
                                                (Dal as DalInterface.Basic.IBasic).ExecuteNonQuery(_CommandUpdate);
                                            }
                                            else
                                            {
                                                (Dal as DalInterface.Basic.IBasic).SetParameter(_CommandUpdate, "UUID", _Model.UUID);
                                                // UUID first, then the _UpdateColumns values from
                                                // the model.
                                                Dal.SetParameter(_CommandUpdate, _Model as JW_SeniorAndroidMulti, _UpdateColumns.ToArray());
                                                (Dal as DalInterface.Basic.IBasic).ExecuteNonQuery(_CommandUpdate);
                                                // The tag command runs only when IgnoreTagCheck is
                                                // 0, and only in update mode.
                                                if (EditorConfig.IgnoreTagCheck == 0)
                                                {
                                                    (Dal as DalInterface.Basic.IBasic).SetParameter(_CommandTag, "UUID", _Model.UUID);
                                                    (Dal as DalInterface.Basic.IBasic).ExecuteNonQuery(_CommandTag);
                                                }
                                            }

                                            if (aData.NeedBackup)
                                            {
                                                // Only rows inserted in backup mode are registered
                                                // with GridAgent.
                                                _DBHelper.GridAgent.Add(CommEnum.EDataType.SeniorAndroidMulti, _Model.GroupUUID, _Model.UUID);
                                            }
                                            // Every written row records its group and raises both
                                            // counters.
                                            _TreeStatus.Add(CommEnum.EDataType.SeniorAndroidMulti, _Model.GroupUUID);
                                            MyTools.CountIncrement(ref aComm.State.CurrentCount);
                                            aComm.DispatcherReportValue();
                                            MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logging and clearing the flag ends this invocation and makes the others stop
                    // at their next check.
                    Logger.GetInstance().Print.Error(ex);
                    _TaskResult = false;
                }
            });
            // Code 1 on success and -1 with the error message on failure; the partial SuccessCount
            // is reported in both cases.
            if (_TaskResult)
                aComm.Complate(true, _EditResult, null, 1);
            else
                aComm.Complate(false, _EditResult, "发生错误", -1);
            // True is returned once RunTask has finished, even after a failure.
            return true;
        }
        /// <summary>
        /// Has the same body as RebuildFunByCondition, including the true passed to ToValid; the
        /// two differ only in name.
        /// </summary>
        public bool SemanticallyFunByCondition(DBKey aKey, TaskCommand aComm, MOtherData aData, SqlAndParameter aSql)
        {
            // A cancel before start completes with code -1 and returns false; every other path
            // returns true.
            if (aComm.IsCancel)
            {
                aComm.Complate(default, default, "用户取消了任务", -1);
                return false;
            }
            AdvEditResult _EditResult = new AdvEditResult();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            DBHelper _DBHelper = new DBHelper(aKey);
            bool _TaskResult = true;
            var _UpdateTime = DateTime.Now;
            // Without IsSave only LocalStatus is written back, while validation still covers
            // aData.Coloums.
            var _UpdateColumns = aComm.IsSave ? aData.Coloums : new List<string>() { "LocalStatus" };
            // The worker count depends on slow mode; a null aData or AdvEdit counts as not slow.
            Basic.Method.RunTask(LibEditor.Editor.GetCPUCount(aData?.AdvEdit?.IsSlowMode ?? false), aComm, aSql.Sql, aSql.Parameter, (_Task) =>
            {
                try
                {
                    // The shared flag and cancel state are checked before any command is built.
                    if (!_TaskResult) return;
                    if (aComm.IsCancel) return;
                    List<SqlWhere> sqlWheres = new List<SqlWhere>();
                    SqlWhere sw = Dal.GetWhereContain(ESqlConnectionSign.And, JW_SeniorAndroidMulti.C_UUID, _Task);
                    sqlWheres.Add(sw);
                    DbCommand _CommandUpdate;
                    // Backup mode inserts the whole model; update mode writes only _UpdateColumns
                    // for the row's UUID.
                    if (aData.NeedBackup)
                    {
                        _CommandUpdate = Dal.GetInsertCommand(_DBHelper.Conn);
                    }
                    else
                    {
                        _CommandUpdate = Dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                    }
                    // The select filtered by _Task, the tag command and the reader are disposed at
                    // the end of the invocation.
                    using (DbCommand _Command = Dal.GetSelectCommand(_DBHelper.Conn, sqlWheres))
                    {
                        using (DbCommand _CommandTag = Dal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        {
                            using (var _Reader = (Dal as DalInterface.Basic.IBasic).ExecuteReader(_Command))
                            {
                                if (_Reader != null)
                                {
                                    while (_Reader.Read())
                                    {
                                        if (!_TaskResult) return;
                                        if (aComm.IsCancel) return;
                                        MSeniorAndroidMulti _Model = new MSeniorAndroidMulti();
                                        // The model is filled from the full selected row.
                                        ReaderToModel(_Reader, _Model);
                                        // DataFormEquals rows advance progress only; they are not
                                        // validated, written or counted as successes.
                                        if (_Model.Tag == CommEnum.ETagType.DataFormEquals)
                                        {
                                            MyTools.CountIncrement(ref aComm.State.CurrentCount);
                                            aComm.DispatcherReportValue();
                                            continue;
                                        }
                                        {
                                            if (aData.NeedBackup)
                                            {
                                                // LocalStatus survives SetAddDefault and UpdateBak
                                                // so the merge starts from the stored status.
                                                string _LocalStatus = _Model.LocalStatus;
                                                SetAddDefault(aKey, _Model);
                                                UpdateBak(_Model);
                                                (_Model as JW_SeniorAndroidMulti).LocalStatus = _LocalStatus;
                                            }
                                            else
                                            {
                                                _Model.LastUpdateTime = _UpdateTime;
                                            }
                                            #region 验证
                                            // Validated with the extra true flag over
                                            // aData.Coloums; the same list decides which
                                            // LocalStatus entries are replaced.
                                            List<ValidResult> _ValidResult = ToValid(aKey, _Model, aData.Coloums, true);
                                            List<LocalStatusModel> _NewResult = null;
                                            if (_ValidResult != null && _ValidResult.Count > 0)
                                            {
                                                _NewResult = new List<LocalStatusModel>();
                                                foreach (var e in _ValidResult)
                                                {
                                                    LocalStatusModel newModel = new LocalStatusModel();
                                                    newModel.ColumnName = e.ColumnName;
                                                    newModel.ErrorCode = e.ErrorCode;

                                                    _NewResult.Add(newModel);
                                                }
                                            }
                                            // Stored entries for the validated columns are
                                            // replaced or cleared; entries for other columns are
                                            // kept.
                                            var _LocalRs = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus);
                                            {
                                                if (_NewResult != null && _NewResult.Count > 0)
                                                {
                                                    // A missing stored list starts fresh; otherwise old
                                                    // entries for the validated columns are removed
                                                    // before the new ones are added.
                                                    if (_LocalRs == null) _LocalRs = new List<LocalStatusModel>();
                                                    else _LocalRs.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                    _LocalRs.AddRange(_NewResult);
                                                }
                                                else
                                                {
                                                    // With no new errors, only the validated columns'
                                                    // entries are removed.
                                                    _LocalRs?.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                }
                                                // An empty result is saved as an empty string rather
                                                // than JSON.
                                                if (_LocalRs == null || _LocalRs.Count == 0) _Model.LocalStatus = "";
                                                else _Model.LocalStatus = JsonHelper.SerializeObject(_LocalRs);
                                            }
                                            #endregion
                                            // Only Default becomes Update; other tags are kept.
                                            if (_Model.Tag == CommEnum.ETagType.Default) _Model.Tag = CommEnum.ETagType.Update;
                                            if (aData.NeedBackup)
                                            {
                                                // The backup insert takes every value from the
                                                // prepared model.
                                                Dal.SetParameter(_CommandUpdate, _Model as JW_SeniorAndroidMulti);
                                                (Dal as DalInterface.Basic.IBasic).ExecuteNonQuery(_CommandUpdate);
                                            }
                                            else
                                            {
                                                (Dal as DalInterface.Basic.IBasic).SetParameter(_CommandUpdate, "UUID", _Model.UUID);
                                                Dal.SetParameter(_CommandUpdate, _Model as JW_SeniorAndroidMulti, _UpdateColumns.ToArray());
                                                (Dal as DalInterface.Basic.IBasic).ExecuteNonQuery(_CommandUpdate);
                                                // In update mode the default-tag command follows the
                                                // update only when IgnoreTagCheck is 0.
                                                if (EditorConfig.IgnoreTagCheck == 0)
                                                {
                                                    (Dal as DalInterface.Basic.IBasic).SetParameter(_CommandTag, "UUID", _Model.UUID);
                                                    (Dal as DalInterface.Basic.IBasic).ExecuteNonQuery(_CommandTag);
                                                }
                                            }

                                            if (aData.NeedBackup)
                                            {
                                                // Only backup-mode rows are registered with
                                                // GridAgent by group and row UUID.
                                                _DBHelper.GridAgent.Add(CommEnum.EDataType.SeniorAndroidMulti, _Model.GroupUUID, _Model.UUID);
                                            }
                                            // Every written row adds its group to the tree
                                            // collector.
                                            _TreeStatus.Add(CommEnum.EDataType.SeniorAndroidMulti, _Model.GroupUUID);
                                            MyTools.CountIncrement(ref aComm.State.CurrentCount);
                                            aComm.DispatcherReportValue();
                                            // SuccessCount rises only after the row has been
                                            // written and progress reported.
                                            MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The error is logged and the shared flag cleared; other invocations stop at
                    // their next check.
                    Logger.GetInstance().Print.Error(ex);
                    _TaskResult = false;
                }
            });
            // Reports code 1 on success or -1 with the error message, with the partial
            // SuccessCount either way.
            if (_TaskResult)
                aComm.Complate(true, _EditResult, null, 1);
            else
                aComm.Complate(false, _EditResult, "发生错误", -1);
            // Returns true once RunTask has finished; the real outcome is in the Complate call.
            return true;
        }
        #endregion
    }
}
