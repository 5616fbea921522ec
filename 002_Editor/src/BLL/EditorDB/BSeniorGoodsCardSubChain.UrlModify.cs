/*
 * Rewrites the URL of a set of senior goods card sub-chain rows, chosen by UUID, and saves each
 * changed row. A select over the UUID list feeds a reader, and each row becomes a model that
 * `URLEditFun` edits using a per-row URL built from the template. Rows it accepts are validated
 * and merged into their stored local status, tagged, saved through a prepared update command and
 * counted toward progress. The ref `_TaskResult` flag gates the whole call and each row, and any
 * exception turns it false, so later steps that check the same flag also stop.
 */
using Editor.BLL.Factory;
using Editor.DalInterface;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorGoodsCardSubChain
    {
        /// <summary>
        /// `_TaskResult` and `_TaskCurrentCount` are ref so that the outcome and running progress
        /// reach the caller. `_UpdateColumns` sets which model fields the update command writes,
        /// and `_UpdateTime` is stamped on every saved row.
        /// </summary>
        public static void URLModify(Editor.Domain.Common.TaskCommand aComm, Editor.Domain.Common.MConditionTemplate aTemplate, Editor.BLL.Factory.DBHelper _DBHelper, Editor.Domain.Common.DBKey aKey, Editor.BLL.Factory.TreeEditStatusFactory _TreeStatus, Editor.Domain.Common.AdvEditResult _EditResult, ref bool _TaskResult, List<string> _UpdateColumns, ref int _TaskCurrentCount, int _TaskTotalCount, DateTime _UpdateTime, List<long> taskUuid)
        {
            try
            {
                // A false flag from an earlier step makes this call a no-op, with no progress
                // report.
                if (!_TaskResult)
                {
                    return;
                }
                // Cancellation completes the command with a message and zero before any query is
                // built.
                if (aComm.IsCancel)
                {
                    aComm.Complate(null, null, "用户操作取消", 0);
                    return;
                }
                // The template is copied once and then shared by every row. Only
                // `URLModel.URLString` is overwritten per row, so the caller's `aTemplate` is left
                // untouched.
                MConditionTemplate _NewTemplate = new MConditionTemplate();
                _NewTemplate.Copy(aTemplate);
                List<Editor.Domain.SQL.Model.SqlWhere> wheres = new List<Editor.Domain.SQL.Model.SqlWhere>();
                Editor.Domain.SQL.Model.SqlWhere s1 = new Editor.Domain.SQL.Model.SqlWhere();
                // Only rows whose UUID is in `taskUuid` are selected. The single where clause is
                // joined with And.
                s1 = iDal.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.UUID, taskUuid);
                wheres.Add(s1);
                // These columns are the ones `ReaderToModel` copies from each row into the model.
                // `PName` and `GName` are read separately below.
                Editor.Domain.SQL.Model.SqlColumn[] cs = new Editor.Domain.SQL.Model.SqlColumn[] { new Editor.Domain.SQL.Model.SqlColumn() { TableName = JW_SeniorGoodsCardSubChain.TableName, ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.UUID }, new Editor.Domain.SQL.Model.SqlColumn() { TableName = JW_SeniorGoodsCardSubChain.TableName, ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.GroupUUID }, new Editor.Domain.SQL.Model.SqlColumn() { TableName = JW_SeniorGoodsCardSubChain.TableName, ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.GroupID }, new Editor.Domain.SQL.Model.SqlColumn() { TableName = JW_SeniorGoodsCardSubChain.TableName, ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.PlanUUID }, new Editor.Domain.SQL.Model.SqlColumn() { TableName = JW_SeniorGoodsCardSubChain.TableName, ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.PlanID }, new Editor.Domain.SQL.Model.SqlColumn() { TableName = JW_SeniorGoodsCardSubChain.TableName, ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.LocalStatus }, new Editor.Domain.SQL.Model.SqlColumn() { TableName = JW_SeniorGoodsCardSubChain.TableName, ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.LastUpdateTime } };
                DbCommand selectCommand = null;
                // The select, update and default-tag commands share `_DBHelper.Conn`. Each is
                // disposed when its using block ends, including on the early returns inside the
                // loop.
                using (selectCommand = iDal.GetSelectUnionCommand(_DBHelper.Conn, wheres, null, null))
                {


                    DbCommand updateCommand = null;
                    // The update command is prepared once with `_UpdateColumns` and reused for
                    // every row, with only its parameters reset.
                    using (updateCommand = iDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                    {

                        DbCommand defaultTagCommand = null;
                        using (defaultTagCommand = iDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        {
                            using (DbDataReader reader = iDal.ExecuteReader(selectCommand))
                            {
                                // A null reader skips all rows without reporting progress or
                                // changing the result flag.
                                if (reader != null)
                                {
                                    while (reader.Read())
                                    {
                                        // Both checks are repeated per row so that a cancel stops
                                        // the loop between rows. Rows already saved stay saved.
                                        if (!_TaskResult)
                                        {
                                            return;
                                        }
                                        if (aComm.IsCancel)
                                        {
                                            aComm.Complate(null, null, "用户操作取消", 0);
                                            return;
                                        }
                                        MSeniorGoodsCardSubChain _EditModel = new MSeniorGoodsCardSubChain();
                                        // The model is rebuilt from scratch for each row, so no
                                        // field carries over from the previous row.
                                        ReaderToModel(reader, _EditModel, cs);
                                        object value = new object();
                                        // A DBNull name leaves the model's default in place rather
                                        // than storing "DBNull".
                                        value = reader["PName"];
                                        if (value != DBNull.Value)
                                        {
                                            _EditModel.PName = value.ToString();
                                        }
                                        value = reader["GName"];
                                        if (value != DBNull.Value)
                                        {
                                            _EditModel.GName = value.ToString();
                                        }
                                        StringBuilder oldURL = new StringBuilder();
                                        // Each row starts again from the template's `TargetURL`,
                                        // so edits made for one row never build on another row's
                                        // result.
                                        oldURL.Append(_NewTemplate.TargetURL.ToString());
                                        ParameterValue pv = new ParameterValue()
                                        {
                                            // 计划名称列 reads GName and 推广单元列 PName (UrlParameterEditor)
                                            GName = _EditModel.PName,
                                            PName = _EditModel.GName,
                                            AID = MyConvert.ToLong(aKey.Key),
                                            GID = _EditModel.GroupID,
                                            PID = _EditModel.PlanID,
                                        };
                                        // The condition edit is applied to the buffer, filling in
                                        // values from this row's names and IDs and the account key
                                        // parsed as a long.
                                        UrlParameterEditing.UrlParameterEditor.ApplyConditionEdit(_NewTemplate, pv, oldURL);

                                        // `URLEditFun` reads the per-row URL from the shared
                                        // template, so it has to be set before that call.
                                        _NewTemplate.URLModel.URLString = oldURL.ToString();

                                        // A false result means the row is not saved or counted,
                                        // but progress is still reported.
                                        if (URLEditFun(_EditModel, _NewTemplate))
                                        {
                                            // Only the URL model's columns are validated. Each
                                            // failure becomes a column and error-code entry for
                                            // the local status.
                                            List<Editor.Domain.Error.ValidResult> validResult = ToValid(aKey, _EditModel, _NewTemplate.URLModel.Coloums, true);
                                            List<LocalStatusModel> ls = null;
                                            if (validResult != null && validResult.Count > 0)
                                            {
                                                ls = new List<LocalStatusModel>();
                                                foreach (Editor.Domain.Error.ValidResult vr in validResult)
                                                {
                                                    LocalStatusModel m = new LocalStatusModel();
                                                    m.ColumnName = vr.ColumnName;
                                                    m.ErrorCode = vr.ErrorCode;
                                                    ls.Add(m);
                                                }
                                            }
                                            // The stored local status is a JSON list of per-column
                                            // errors. Entries for the URL columns are replaced,
                                            // while entries for other columns are kept. For
                                            // example, if the old list is [X:E1, Y:E2], X is a URL
                                            // column and validation gives X:E3, the result is
                                            // [Y:E2, X:E3]. With no validation errors it would be
                                            // [Y:E2].
                                            List<LocalStatusModel> oldLS = JsonHelper.Deserialize<List<LocalStatusModel>>(_EditModel.LocalStatus);
                                            if (ls != null && ls.Count > 0)
                                            {
                                                if (oldLS == null)
                                                {
                                                    oldLS = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    // Entries are removed before the new ones are added,
                                                    // so a URL column never holds both its stale and
                                                    // fresh errors.
                                                    oldLS.RemoveAll(e => _NewTemplate.URLModel.Coloums.Contains(e.ColumnName));
                                                }
                                                oldLS.AddRange(ls);
                                            }
                                            else
                                            {
                                                if (oldLS != null)
                                                {
                                                    oldLS.RemoveAll(e => _NewTemplate.URLModel.Coloums.Contains(e.ColumnName));
                                                }
                                            }
                                            // An empty merge is stored as an empty string instead
                                            // of "[]".
                                            if (oldLS == null || oldLS.Count == 0)
                                                _EditModel.LocalStatus = "";
                                            else
                                                _EditModel.LocalStatus = JsonHelper.SerializeObject(oldLS);

                                            //轨迹修改
                                            if (_EditModel.Tag == ETagType.Default)
                                                _EditModel.Tag = ETagType.Update;
                                            

                                            // The UUID parameter identifies the row to update. The
                                            // second call fills the values for the chosen update
                                            // columns from the model.
                                            _EditModel.LastUpdateTime = _UpdateTime;
                                            iDal.SetParameter(updateCommand, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.UUID, _EditModel.UUID);
                                            iDal.SetParameter(updateCommand, _EditModel, _UpdateColumns.ToArray());
                                            iDal.ExecuteNonQuery(updateCommand);
                                            // The default-tag command runs after the update for
                                            // the same UUID, and only when `IgnoreTagCheck` is 0.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                iDal.SetParameter(defaultTagCommand, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.UUID, _EditModel.UUID);
                                                iDal.ExecuteNonQuery(defaultTagCommand);
                                            }
                                            // The group's UUID is recorded so the tree view can
                                            // mark that group as edited.
                                            _TreeStatus.Add(EDataType.SeniorGoodsCardSubChain, _EditModel.GroupUUID);
                                            // The current count advances only for saved rows,
                                            // before the report. The success count on
                                            // `_EditResult` advances too.
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount,_TaskTotalCount,null);
                                            MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                        }
                                        else
                                        {
                                            // A rejected row reports the unchanged count.
                                            aComm.ReportValue(_TaskCurrentCount,_TaskTotalCount,null);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }



            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown. Setting the flag to false is the only
                // signal the caller gets.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                _TaskResult = false;
            }
        }

    }
}
