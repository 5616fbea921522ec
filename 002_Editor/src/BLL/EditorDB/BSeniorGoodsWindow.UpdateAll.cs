/*
 * Bulk-edits rows of the senior goods window table. Each public method hands
 * BulkReaderFactory.ReaderAll a callback that receives a taskUuid value, reselects the rows
 * matching it, edits each row's model in memory, revalidates it and writes it back. UpdateAll
 * applies a parameter edit through ImageEditFun. UpdateAllURL first builds a URL for each row from
 * a template and applies it through URLEditFun. Both methods pass a success flag, progress
 * counters and a lock to ReaderAll by reference, and both count written rows in the returned
 * SuccessCount; a caught exception clears the flag, and every later check in the callbacks then
 * returns without writing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.Domain.Error;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.BLL.EditorDB;
using Editor.Domain.CommEnum;
using Pro.Common;
using iBoxDB.LocalServer;
using Editor.BLL.Factory;
using Editor.Domain.SQL.Enum;
using System.Data.SQLite;
using Editor.DalInterface.Basic;
using System.Data.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorGoodsWindow
    {
        /// <summary>
        /// Applies aData's edit to every row and returns a result whose SuccessCount is the number
        /// of rows written. _UpdateColumns names the columns the update command writes and that
        /// SetParameter copies from the model, while aData.Coloums names the columns whose
        /// validation state is refreshed. Rows written before a failure or cancellation stay
        /// written and are counted.
        /// </summary>
        public static AdvEditResult UpdateAll(DBHelper _DBHelper, DBKey aKey, List<string> _UpdateColumns, TaskCommand aComm, ParameterData aData)
        {
            AdvEditResult _EditResult = new AdvEditResult();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory();
            object _TaskLock = new object();
            // Passed by reference to ReaderAll and also captured by the callback, so clearing it
            // in the catch is visible to both.
            bool _TaskResult = true;
            // Advanced once per row read, whether that row is written or skipped, and reported
            // against _TaskTotalCount, which ReaderAll receives by reference.
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = 0;
            List<SqlWhere> _TaskWheres = null;

            List<SqlColumn> _TaskColumns = new List<SqlColumn>();
            _TaskColumns.Add(new SqlColumn() { TableName = JW_SeniorGoodsWindow.TableName, ColumnName = "UUID" });
            _TaskColumns.Add(new SqlColumn() { TableName = JW_SeniorGoodsWindow.TableName, ColumnName = "GroupUUID" });
            _TaskColumns.Add(new SqlColumn() { TableName = JW_SeniorGoodsWindow.TableName, ColumnName = "GroupID" });
            _TaskColumns.Add(new SqlColumn() { TableName = JW_SeniorGoodsWindow.TableName, ColumnName = "PlanUUID" });
            _TaskColumns.Add(new SqlColumn() { TableName = JW_SeniorGoodsWindow.TableName, ColumnName = "PlanID" });
            _TaskColumns.Add(new SqlColumn() { TableName = JW_SeniorGoodsWindow.TableName, ColumnName = "AdUUID" });
            _TaskColumns.Add(new SqlColumn() { TableName = JW_SeniorGoodsWindow.TableName, ColumnName = "AdID" });

            // Taken once, so every row changed in this run gets the same LastUpdateTime.
            DateTime _UpdateTime = DateTime.Now;

            // ReaderAll receives _TaskWheres and the counters by reference and invokes the
            // callback with a taskUuid; the method returns _EditResult once ReaderAll returns.
            BulkReaderFactory.ReaderAll(_DBHelper.Conn, ref _TaskWheres, _TaskLock, ref _TaskResult, ref _TaskTotalCount, ref _TaskCurrentCount, aComm, 100,
                (taskUuid) =>
                {
                    try
                    {
                        // Checked before any command is built, so a failure in an earlier call
                        // stops further work; cancellation here only ends this call and reports
                        // nothing.
                        if (!_TaskResult) return;
                        if (aComm.IsCancel)
                        {
                            return;
                        }
                        List<SqlWhere> wheres = new List<SqlWhere>();
                        // Limits the select to rows whose UUID matches the condition built from
                        // this call's taskUuid.
                        SqlWhere where = iDal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                        wheres.Add(where);
                        using (var _Cmd = iDal.GetSelectCommand(_DBHelper.Conn, wheres, null, null, null))
                        {
                            // The update and tag commands are created once per call and reused for
                            // every row; their parameters are set again on each row.
                            using (var _CmdUpdate = iDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                            {
                                using (var _CmdTag = iDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                                {
                                    using (var _Reader = iDal.ExecuteReader(_Cmd))
                                    {
                                        // A null reader means this call processes and counts no
                                        // rows.
                                        if (_Reader != null)
                                        {
                                            while (_Reader.Read())
                                            {
                                                // Returning here leaves the loop, and the using
                                                // blocks dispose the reader and commands; rows
                                                // already written in this call stay written.
                                                if (!_TaskResult) return;
                                                if (aComm.IsCancel)
                                                {
                                                    return;
                                                }
                                                MSeniorGoodsWindow ModelC = new MSeniorGoodsWindow();

                                                Editor.BLL.EditorDB.BSeniorGoodsWindow.ReaderToModel(_Reader, ModelC, null);

                                                // ImageEditFun edits the model in memory from aData
                                                // and returns false for a row that is to be skipped.
                                                // A skipped row still advances progress, but it is
                                                // not validated, written or counted as a success.
                                                bool isok = Editor.BLL.EditorDB.BSeniorGoodsWindow.ImageEditFun(ModelC, aData);
                                                if (!isok)
                                                {
                                                    MyTools.CountIncrement(ref (_TaskCurrentCount));
                                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                    continue;
                                                }

                                                // Revalidates only the columns in aData.Coloums;
                                                // each error becomes a LocalStatusModel carrying the
                                                // same ColumnName and ErrorCode.
                                                List<ValidResult> errorresult = Editor.BLL.EditorDB.BSeniorGoodsWindow.ToValid(aKey, ModelC, aData.Coloums, true);
                                                List<LocalStatusModel> currentstatus = null;
                                                if (errorresult != null && errorresult.Count > 0)
                                                {
                                                    currentstatus = new List<LocalStatusModel>();
                                                    foreach (ValidResult error in errorresult)
                                                    {
                                                        LocalStatusModel status = new LocalStatusModel();
                                                        status.ColumnName = error.ColumnName;
                                                        status.ErrorCode = error.ErrorCode;
                                                        currentstatus.Add(status);
                                                    }
                                                }

                                                // LocalStatus holds a JSON list of per-column
                                                // errors. The merge below replaces the entries for
                                                // the edited columns and keeps the rest. Example:
                                                // stored [{A,e1},{B,e2}], Coloums [A] and new errors
                                                // [{A,e3}] give [{B,e2},{A,e3}]; with no new errors
                                                // the result is [{B,e2}].
                                                List<LocalStatusModel> mstatus = JsonHelper.Deserialize<List<LocalStatusModel>>(ModelC.LocalStatus);

                                                if (currentstatus != null && currentstatus.Count > 0)
                                                {
                                                    if (mstatus == null)
                                                    {
                                                        mstatus = new List<LocalStatusModel>();
                                                    }
                                                    else
                                                    {
                                                        // Removing before AddRange leaves the edited columns
                                                        // with only this validation's entries, instead of
                                                        // old and new side by side.
                                                        mstatus.RemoveAll((e) => { return aData.Coloums.Contains(e.ColumnName); });
                                                    }
                                                    mstatus.AddRange(currentstatus);
                                                }
                                                else
                                                {
                                                    // With no new errors, the old entries for the edited
                                                    // columns are dropped because those columns passed
                                                    // this validation.
                                                    if (mstatus != null)
                                                    {
                                                        mstatus.RemoveAll((e) => { return aData.Coloums.Contains(e.ColumnName); });
                                                    }
                                                }

                                                // An empty list is stored as an empty string rather
                                                // than serialized, so a row with no remaining errors
                                                // ends with an empty LocalStatus, including one
                                                // whose stored status was null.
                                                if (mstatus == null || mstatus.Count == 0)
                                                {
                                                    ModelC.LocalStatus = "";
                                                }
                                                else
                                                {
                                                    ModelC.LocalStatus = JsonHelper.SerializeObject(mstatus);
                                                }


                                                // Only Default becomes Update; any other tag value
                                                // is kept as it is.
                                                if (ModelC.Tag == ETagType.Default)
                                                {
                                                    ModelC.Tag = ETagType.Update;
                                                }
                                                ModelC.LastUpdateTime = _UpdateTime;

                                                // The UUID parameter selects the row to update, and
                                                // the named columns take their values from the
                                                // edited model.
                                                iDal.SetParameter(_CmdUpdate, "UUID", ModelC.UUID);
                                                iDal.SetParameter(_CmdUpdate, ModelC, _UpdateColumns.ToArray());
                                                iDal.ExecuteNonQuery(_CmdUpdate);

                                                // The tag command runs only when IgnoreTagCheck is
                                                // 0; any other value skips it.
                                                if (EditorConfig.IgnoreTagCheck == 0)
                                                {
                                                    iDal.SetParameter(_CmdTag, "UUID", ModelC.UUID);
                                                    iDal.ExecuteNonQuery(_CmdTag);
                                                }

                                                // Records the row's GroupUUID under the
                                                // SeniorGoodsWindow type in _TreeStatus.
                                                _TreeStatus.Add(EDataType.SeniorGoodsWindow, ModelC.GroupUUID);

                                                // Progress and SuccessCount advance only after the
                                                // update, and the tag command where it runs, have
                                                // executed for this row.
                                                MyTools.CountIncrement(ref (_TaskCurrentCount));
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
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
                        // The exception is logged and swallowed. Clearing _TaskResult ends the
                        // remaining rows of this call and makes later calls return at their first
                        // check, while the method still returns the partial count.
                        LogX.Instance().Print.Error(ex);
                        _TaskResult = false;
                    }
                }
            );
            return _EditResult;
        }
        /// <summary>
        /// Rewrites URL columns on every row from aTemplate. The columns to update come from
        /// aTemplate.URLModel.Coloums, and each row gets its own URL built from the template's
        /// TargetURL, the row's group and plan values and aKey.Key. The result counts written rows
        /// as in UpdateAll.
        /// </summary>
        public static AdvEditResult UpdateAllURL(DBHelper _DBHelper, DBKey aKey, TaskCommand aComm, MConditionTemplate aTemplate)
        {

            AdvEditResult _EditResult = new AdvEditResult();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory();
            object _TaskLock = new object();
            bool _TaskResult = true;
            // A new list, so the columns written do not share the template's own list object.
            List<string> _UpdateColumns = new List<string>(aTemplate.URLModel.Coloums);
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = 0;
            List<SqlWhere> _TaskWheres = null;

            // Seven window columns plus three columns of DataNameConst.FAMigrationTable1, handed
            // to ReaderToModel for each row.
            List<SqlColumn> _TaskColumns = new List<SqlColumn>();
            _TaskColumns.Add(new SqlColumn() { TableName = JW_SeniorGoodsWindow.TableName, ColumnName = "UUID" });
            _TaskColumns.Add(new SqlColumn() { TableName = JW_SeniorGoodsWindow.TableName, ColumnName = "GroupUUID" });
            _TaskColumns.Add(new SqlColumn() { TableName = JW_SeniorGoodsWindow.TableName, ColumnName = "GroupID" });
            _TaskColumns.Add(new SqlColumn() { TableName = JW_SeniorGoodsWindow.TableName, ColumnName = "PlanUUID" });
            _TaskColumns.Add(new SqlColumn() { TableName = JW_SeniorGoodsWindow.TableName, ColumnName = "PlanID" });
            _TaskColumns.Add(new SqlColumn() { TableName = JW_SeniorGoodsWindow.TableName, ColumnName = "AdUUID" });
            _TaskColumns.Add(new SqlColumn() { TableName = JW_SeniorGoodsWindow.TableName, ColumnName = "AdID" });
            _TaskColumns.Add(new SqlColumn() { TableName = DataNameConst.FAMigrationTable1, ColumnName = DataNameConst.FAGName });
            _TaskColumns.Add(new SqlColumn() { TableName = DataNameConst.FAMigrationTable1, ColumnName = DataNameConst.FAPName });
            _TaskColumns.Add(new SqlColumn() { TableName = DataNameConst.FAMigrationTable1, ColumnName = DataNameConst.FATargetURL });

            DateTime _UpdateTime = DateTime.Now;

            BulkReaderFactory.ReaderAll(_DBHelper.Conn, ref _TaskWheres, _TaskLock, ref _TaskResult, ref _TaskTotalCount, ref _TaskCurrentCount, aComm, 100,
                (taskUuid) =>
                {
                    try
                    {
                        if (!_TaskResult) return;
                        if (aComm.IsCancel)
                        {
                            // Unlike UpdateAll, cancellation here completes the command with the
                            // cancel message before returning.
                            aComm.Complate(null, null, ApplicationLang.BLL_EditorDB_BTerminalGoodsWindow_command_progress_cancel, 0);
                            return;
                        }
                        // Each call fills its own MConditionTemplate by Copy from aTemplate,
                        // because URLModel.URLString is overwritten for every row below.
                        MConditionTemplate _NewTemplate = new MConditionTemplate();
                        _NewTemplate.Copy(aTemplate);

                        List<SqlWhere> wheres = new List<SqlWhere>();
                        SqlWhere where = iDal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                        wheres.Add(where);
                        // The reader from this select is later indexed by FAGName and FAPName, so
                        // it must return those columns as well as the window columns.
                        using (var _Cmd = DalSeniorGoodsWindow.GetSelectUnionComm(_DBHelper.Conn, wheres, null, null))
                        {
                            using (var _CmdUpdate = iDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                            {
                                using (var _CmdTag = iDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                                {
                                    using (var _Reader = iDal.ExecuteReader(_Cmd))
                                    {
                                        if (_Reader != null)
                                        {
                                            while (_Reader.Read())
                                            {
                                                if (!_TaskResult) return;
                                                if (aComm.IsCancel)
                                                {
                                                    aComm.Complate(null, null, ApplicationLang.BLL_EditorDB_BTerminalGoodsWindow_command_progress_cancel, 0);
                                                    return;
                                                }
                                                MSeniorGoodsWindow Model = new MSeniorGoodsWindow();

                                                BSeniorGoodsWindow.ReaderToModel(_Reader, Model, _TaskColumns.ToArray());
                                                object o = new object();
                                                // A DBNull value leaves GName, and below PName, as
                                                // they were after ReaderToModel.
                                                o = _Reader[DataNameConst.FAGName];
                                                if (o != DBNull.Value)
                                                {
                                                    Model.GName = o.ToString();
                                                }
                                                o = _Reader[DataNameConst.FAPName];
                                                if (o != DBNull.Value)
                                                {
                                                    Model.PName = o.ToString();
                                                }
                                                // Starts from the template's TargetURL.
                                                // ReplaceURLPeferUR edits this builder using the
                                                // row's values, and the result becomes the URLString
                                                // that URLEditFun applies.
                                                StringBuilder urlstring = new StringBuilder();
                                                urlstring.Append(_NewTemplate.TargetURL.ToString());
                                                // GID and PID are the row's ids as text, and AID is
                                                // the same aKey.Key for every row.
                                                ParameterValue value = new ParameterValue()
                                                {
                                                    GName = Model.GName,
                                                    PName = Model.PName,
                                                    AID = aKey.Key,
                                                    GID = Model.GroupID.ToString(),
                                                    PID = Model.PlanID.ToString(),
                                                };
                                                URLBaseBLL.ReplaceURLPeferUR(_NewTemplate, value, urlstring);
                                                _NewTemplate.URLModel.URLString = urlstring.ToString();
                                                // A false result skips the row as in UpdateAll:
                                                // progress advances, but nothing is validated,
                                                // written or counted as a success.
                                                bool isok = BSeniorGoodsWindow.URLEditFun(Model, _NewTemplate);
                                                if (!isok)
                                                {
                                                    MyTools.CountIncrement(ref (_TaskCurrentCount));
                                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                    continue;
                                                }
                                                // Validation and the LocalStatus merge use the
                                                // template's URL columns in place of aData.Coloums;
                                                // the steps are otherwise the same as in UpdateAll.
                                                List<ValidResult> errorresult = Editor.BLL.EditorDB.BSeniorGoodsWindow.ToValid(aKey, Model, _NewTemplate.URLModel.Coloums, true);
                                                List<LocalStatusModel> currentstatus = null;
                                                if (errorresult != null && errorresult.Count > 0)
                                                {
                                                    currentstatus = new List<LocalStatusModel>();
                                                    foreach (ValidResult error in errorresult)
                                                    {
                                                        LocalStatusModel status = new LocalStatusModel();
                                                        status.ColumnName = error.ColumnName;
                                                        status.ErrorCode = error.ErrorCode;
                                                        currentstatus.Add(status);
                                                    }
                                                }

                                                List<LocalStatusModel> mstatus = JsonHelper.Deserialize<List<LocalStatusModel>>(Model.LocalStatus);

                                                if (currentstatus != null && currentstatus.Count > 0)
                                                {
                                                    if (mstatus == null)
                                                    {
                                                        mstatus = new List<LocalStatusModel>();
                                                    }
                                                    else
                                                    {
                                                        // Entries for the URL columns are removed so that
                                                        // only this validation's errors remain for them.
                                                        mstatus.RemoveAll((e) => { return _NewTemplate.URLModel.Coloums.Contains(e.ColumnName); });
                                                    }
                                                    mstatus.AddRange(currentstatus);
                                                }
                                                else
                                                {
                                                    if (mstatus != null)
                                                    {
                                                        // With no new errors, the old entries for the URL
                                                        // columns are cleared.
                                                        mstatus.RemoveAll((e) => { return _NewTemplate.URLModel.Coloums.Contains(e.ColumnName); });
                                                    }
                                                }

                                                // As in UpdateAll, an empty merged list is stored as
                                                // an empty string.
                                                if (mstatus == null || mstatus.Count == 0)
                                                {
                                                    Model.LocalStatus = "";
                                                }
                                                else
                                                {
                                                    Model.LocalStatus = JsonHelper.SerializeObject(mstatus);
                                                }


                                                // Default becomes Update; other tag values are kept.
                                                if (Model.Tag == ETagType.Default)
                                                {
                                                    Model.Tag = ETagType.Update;
                                                }
                                                Model.LastUpdateTime = _UpdateTime;

                                                // The same per-row parameter reset as in UpdateAll:
                                                // the UUID is the key, and the URL columns take the
                                                // model's new values.
                                                iDal.SetParameter(_CmdUpdate, "UUID", Model.UUID);
                                                iDal.SetParameter(_CmdUpdate, Model, _UpdateColumns.ToArray());
                                                iDal.ExecuteNonQuery(_CmdUpdate);
                                                // The tag command is skipped whenever IgnoreTagCheck
                                                // is not 0.
                                                if (EditorConfig.IgnoreTagCheck == 0)
                                                {
                                                    iDal.SetParameter(_CmdTag, "UUID", Model.UUID);
                                                    iDal.ExecuteNonQuery(_CmdTag);
                                                }
                                                _TreeStatus.Add(EDataType.SeniorGoodsWindow, Model.GroupUUID);

                                                // Success is counted only for rows that reached the
                                                // update.
                                                MyTools.CountIncrement(ref (_TaskCurrentCount));
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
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
                        // The same failure handling as UpdateAll: the error is logged, and
                        // clearing the flag stops the remaining rows and later calls without
                        // undoing earlier writes.
                        LogX.Instance().Print.Error(ex);
                        _TaskResult = false;
                    }
                }
            );
            return _EditResult;
        }
    }
}
