/*
 * Re-edits the URL-derived columns of the JW_SeniorIosMultiSupremacy rows whose UUIDs are passed
 * in, one batch per call to EditeKeysByThreadAll. The rows are read with one select. For each row,
 * a URL is built from the template and the row's group and plan values, and URLEditFun applies it
 * to the model. A row is written back only when URLEditFun returns true, after its local
 * validation status is merged and its Tag is moved from Default to Update. Calls share
 * _TaskResult, aComm's cancel flag, the progress counters, _EditResult and _TreeStatus, so a
 * failure or cancel in one batch stops the others at their next check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Editor.Domain.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.DalSQLite.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System.Data.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorIosMultiSupremacy
    {
        private sealed partial class EditKeysContext
        {
            /// <summary>
            /// URL 修改 编辑后的Key 多线程修改
            /// </summary>
            /// <param name="taskUuid"></param>
            internal void EditeKeysByThreadAll(List<long> taskUuid)
            {
                // Any exception from the query or the per-row work is caught at the end, so one
                // failing batch does not throw to its caller.
                try
                {
                    // _TaskResult is set to false by the catch block below, so once any batch has
                    // failed, later batches return without touching the database.
                    if (_TaskResult == false) return;
                    // Cancellation completes the shared operation with code S00003 and stops this
                    // batch before any query runs.
                    if (aComm.IsCancel)
                    {
                        aComm.Complate(null, null, "S00003");
                        return;
                    }

                    // The method works on its own MConditionTemplate filled by Copy from
                    // aTemplate. It is this instance whose URLModel.URLString is overwritten for
                    // every row.
                    MConditionTemplate _NewTemplate = new MConditionTemplate();
                    _NewTemplate.Copy(aTemplate);
                    List<SqlWhere> lWhere = new List<SqlWhere>();
                    // The select is limited to rows whose UUID column matches the values in
                    // taskUuid, joined with And.
                    SqlWhere Sw = _Dal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                    lWhere.Add(Sw);

                    // Only these columns are mapped onto the model by ReaderToModel; the plan and
                    // group names are read separately below.
                    SqlColumn[] aColumns = new SqlColumn[]{    new SqlColumn() { TableName = JW_SeniorIosMultiSupremacy.TableName, ColumnName = "UUID" },
                                                               new SqlColumn() { TableName = JW_SeniorIosMultiSupremacy.TableName, ColumnName = "LocalStatus" },
                                                               new SqlColumn() { TableName = JW_SeniorIosMultiSupremacy.TableName, ColumnName = "Tag" },
                                                               new SqlColumn() { TableName = JW_SeniorIosMultiSupremacy.TableName, ColumnName = "TargetUrl" },
                                                               new SqlColumn() { TableName = JW_SeniorIosMultiSupremacy.TableName, ColumnName = "AppLibRelations" },
                                                               new SqlColumn() { TableName = JW_SeniorIosMultiSupremacy.TableName, ColumnName = "GroupUUID" },
                                                               new SqlColumn() { TableName = JW_SeniorIosMultiSupremacy.TableName, ColumnName = "GroupID" }
                        };
                    // the plan ID and the URL columns that URLEditFun edits are read too (the template's columns)
                    aColumns = aColumns.Concat(new[] { "PlanID" }.Concat(_NewTemplate.URLModel.Coloums).Select(c => new SqlColumn { TableName = JW_SeniorIosMultiSupremacy.TableName, ColumnName = c })).ToArray();

                    // The three commands are created once per batch and reused for every row, with
                    // only their parameters reset. The using blocks dispose them on every exit,
                    // including the early returns inside the loop.
                    using (DbCommand cmdSelect = _Dal.GetSelectUnionCommand(_DBHelper.Conn, lWhere, null, null))
                    using (DbCommand cmdUpdate = _Dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                    using (DbCommand cmdDefTag = _Dal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                    {
                        using (System.Data.Common.DbDataReader aReader = _Dal.ExecuteReader(cmdSelect))
                        {
                            // A null reader means nothing is processed and the batch ends quietly.
                            if (aReader != null)
                            {
                                while (aReader.Read())
                                {
                                    // The failure and cancel checks are repeated for each row, so
                                    // a batch stops partway through when another batch fails or
                                    // the user cancels.
                                    if (_TaskResult == false) return;
                                    if (aComm.IsCancel)
                                    {
                                        aComm.Complate(null, null, "S00003");
                                        return;
                                    }
                                    MSeniorIosMultiSupremacy aModel = new MSeniorIosMultiSupremacy();
                                    // ReaderToModel must run first, because GroupID, PlanID and
                                    // GroupUUID used below come from the columns it maps.
                                    ReaderToModel(aReader, aModel, aColumns);
                                    object obj = new object();
                                    // PName and GName are taken straight from the reader; a DBNull
                                    // leaves the model's value unchanged.
                                    obj = aReader["PName"];
                                    if (obj != DBNull.Value)
                                    {
                                        aModel.PName = obj.ToString();
                                    }
                                    obj = aReader["GName"];
                                    if (obj != DBNull.Value)
                                    {
                                        aModel.GName = obj.ToString();
                                    }

                                    // Each row's URL is built from the template's TargetURL.
                                    // ApplyConditionEdit then works with the row's group and plan
                                    // names and IDs plus aKey.Key, converted with
                                    // MyConvert.ToLong.
                                    System.Text.StringBuilder aURLString = new System.Text.StringBuilder();
                                    aURLString.Append(_NewTemplate.TargetURL.ToString());
                                    ParameterValue pramValue = new ParameterValue()
                                    {
                                        GName = aModel.GName,
                                        PName = aModel.PName,
                                        AID = Pro.Common.MyConvert.ToLong(aKey.Key),
                                        GID = aModel.GroupID,
                                        PID = aModel.PlanID
                                    };
                                    UrlParameterEditing.UrlParameterEditor.ApplyConditionEdit(_NewTemplate, pramValue, aURLString);
                                    _NewTemplate.URLModel.URLString = aURLString.ToString();
                                    // A false result skips validation and saving for this row,
                                    // which then only reports progress at the end of the loop.
                                    if (URLEditFun(aModel, _NewTemplate))
                                    {

                                        //验证本地状态并保存
                                        List<ValidResult> lResult = ToValid(aKey, aModel, _NewTemplate.URLModel.Coloums, true);
                                        // Validation results for the template's columns become
                                        // LocalStatusModel entries. They stay null when ToValid
                                        // returns null or an empty list.
                                        List<LocalStatusModel> lNowStatus = null;
                                        if (lResult != null && lResult.Count > 0)
                                        {
                                            lNowStatus = new List<LocalStatusModel>();
                                            foreach (ValidResult oR in lResult)
                                            {
                                                LocalStatusModel lNowM = new LocalStatusModel();
                                                lNowM.ColumnName = oR.ColumnName;
                                                lNowM.ErrorCode = oR.ErrorCode;
                                                lNowStatus.Add(lNowM);
                                            }
                                        }
                                        // The stored statuses are merged by column. For example,
                                        // with stored entries for columns A and B, template
                                        // columns {A} and a new error for A, the old A entry is
                                        // replaced and B is kept. With no new results, the A entry
                                        // is just removed.
                                        List<LocalStatusModel> lOldModel = JsonHelper.Deserialize<List<LocalStatusModel>>(aModel.LocalStatus);
                                        if (lNowStatus != null && lNowStatus.Count > 0)
                                        {
                                            // A fresh list is needed only when nothing was stored
                                            // and there are new results to keep.
                                            if (lOldModel == null) lOldModel = new List<LocalStatusModel>();
                                            else lOldModel.RemoveAll(e => _NewTemplate.URLModel.Coloums.Contains(e.ColumnName));
                                            lOldModel.AddRange(lNowStatus);
                                        }
                                        else if (lOldModel != null)
                                        {
                                            lOldModel.RemoveAll(e => _NewTemplate.URLModel.Coloums.Contains(e.ColumnName));
                                        }
                                        // An empty or missing status list is saved as an empty
                                        // string instead of a serialized empty list.
                                        if (lOldModel == null || lOldModel.Count == 0) aModel.LocalStatus = "";
                                        else aModel.LocalStatus = JsonHelper.SerializeObject(lOldModel);

                                        //修改上传状态
                                        if (aModel.Tag == ETagType.Default) aModel.Tag = ETagType.Update;
                                        // The Tag change just above only moves Default rows to
                                        // Update; rows with any other Tag keep it. Every saved row
                                        // gets the shared _UpdateTime.
                                        aModel.LastUpdateTime = _UpdateTime;
                                        // The UUID parameter selects the row, and the
                                        // _UpdateColumns values are copied from the model before
                                        // the update runs.
                                        _Dal.SetParameter(cmdUpdate, "UUID", aModel.UUID);
                                        _Dal.SetParameter(cmdUpdate, aModel, _UpdateColumns.ToArray());
                                        _Dal.ExecuteNonQuery(cmdUpdate);
                                        // When EditorConfig.IgnoreTagCheck is 0, cmdDefTag is also
                                        // executed for the same UUID after the update.
                                        if (Editor.Domain.Config.EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            _Dal.SetParameter(cmdDefTag, "UUID", aModel.UUID);
                                            _Dal.ExecuteNonQuery(cmdDefTag);
                                        }

                                        // The row's group UUID is recorded in _TreeStatus under
                                        // SeniorIosMultiSupremacy.
                                        _TreeStatus.Add(EDataType.SeniorIosMultiSupremacy, aModel.GroupUUID);
                                        // The current count and success count advance only for
                                        // saved rows.
                                        Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                        Pro.Common.MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                        continue;
                                    }
                                    // Rows that URLEditFun rejects report the unchanged counts, so
                                    // progress is not advanced for them.
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                }
                            }
                        }
                    }


                }
                catch (Exception ex)
                {
                    // The error is logged and _TaskResult is cleared, which makes every later
                    // check in this and other batches return early.
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

    }
}
