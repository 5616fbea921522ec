/*
 * Rewrites the stored URL of senior booking rows in bulk. For each UUID handed to the BatchEdit
 * callback, it loads the matching rows and builds a URL from the template's target URL plus that
 * row's group, plan and account values. It writes the row back only when URLEditFun accepts the
 * edit. Validation errors for the edited columns are merged into the row's LocalStatus JSON, a
 * Default tag becomes Update, and the progress and success counters advance. Callbacks share
 * _TaskResult as a stop flag: an exception clears it, and later callbacks and row loops check it
 * and return.
 */
using Editor.DalInterface.Basic;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.SQL.Enum;
using Pro.Common;
using Editor.Domain.Error;
using Editor.Domain.Config;
using Editor.Domain.SQL.Model;
using Editor.BLL.Factory;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorBooking
    {
        /// <summary>
        /// aTemplate is only read here; each callback copies it, so per-row URL text never goes
        /// back into the caller's template object.
        /// </summary>
        public void StartURLEdit(TaskCommand aComm, AdvEditResult _EditResult, List<long> uuids, MConditionTemplate aTemplate) 
        {
            this.BatchEdit(aComm, _EditResult, uuids, taskUuid =>
            {
                try
                {
                    // A false _TaskResult means an earlier callback failed, so this UUID is
                    // skipped without touching the database.
                    if (!_TaskResult)
                    {
                        return;
                    }
                    // On cancel the command is completed with the stop message and code 0, and the
                    // callback returns before any query runs.
                    if (aComm.IsCancel)
                    {
                        aComm.Complate(null, null, "正常终止", 0);
                        return;
                    }
                    // The row loop below overwrites URLModel.URLString for every row, and this
                    // private instance holds those writes instead of aTemplate.
                    MConditionTemplate _NewTemplate = new MConditionTemplate();
                    _NewTemplate.Copy(aTemplate);
                    List<SqlWhere> wheres = new List<SqlWhere>();
                    // Only rows whose UUID column matches taskUuid are selected, and this is the
                    // sole condition.
                    SqlWhere sqlWhere = dalSeniorBooking.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                    wheres.Add(sqlWhere);
                    // The row is read whole (this list names another product's URL/QueryString
                    // columns, which no booking table holds); PName and GName are read separately
                    // below because they come from the joined tables.
                    List<SqlColumn> columns = new List<SqlColumn> {
                        new SqlColumn
                        {
                            TableName = JW_SeniorBooking.TableName,
                            ColumnName="UUID"
                        },
                        new SqlColumn
                        {
                            TableName = JW_SeniorBooking.TableName,ColumnName="GroupUUID"
                        },
                        new SqlColumn
                        {
                            TableName = JW_SeniorBooking.TableName,ColumnName="GroupID"
                        },
                        new SqlColumn
                        {
                            TableName = JW_SeniorBooking.TableName,ColumnName="PlanUUID"
                        },
                        new SqlColumn
                        {
                            TableName = JW_SeniorBooking.TableName,ColumnName="PlanID"
                        },
                        new SqlColumn
                        {
                            TableName = JW_SeniorBooking.TableName,ColumnName="URL"
                        },
                        new SqlColumn
                        {
                            TableName = JW_SeniorBooking.TableName,ColumnName="QueryString"
                        },
                        new SqlColumn
                        {
                            TableName = JW_SeniorBooking.TableName,ColumnName=""
                        }
                    };
                    // The select, update and tag commands are built once per UUID and reused for
                    // every row. Only their parameters change inside the loop, and the using
                    // blocks dispose all three on any return or exception.
                    using (DbCommand comSelect = dalSeniorBooking.GetSelectUnionCommand(_DBHelper.Conn, wheres, null, null))
                    {
                        // 0L is only a placeholder UUID; the real value is set on the command for
                        // each row before it runs.
                        using (DbCommand comUpdate = dalSeniorBooking.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns.ToArray()))
                        {
                            using (DbCommand comResetTag = dalSeniorBooking.GetDefaultTagCommand(_DBHelper.Conn, 0L))
                            {
                                using (DbDataReader reader = dalSeniorBooking.ExecuteReader(comSelect))
                                {
                                    // A null reader skips the loop, so nothing is updated or
                                    // counted for this UUID.
                                    if (reader != null)
                                    {
                                        while (reader.Read())
                                        {
                                            // Both checks are repeated for every row, so a failure
                                            // or cancel elsewhere stops a long result set partway.
                                            // Rows already written stay written.
                                            if (!_TaskResult)
                                            {
                                                return;
                                            }
                                            if (aComm.IsCancel)
                                            {
                                                aComm.Complate(null, null, "正常终止", 0);
                                                return;
                                            }
                                            MSeniorBooking aModel = new MSeniorBooking();
                                            ReaderToModel(reader, aModel);

                                            // The new object is replaced on the next line. A
                                            // DBNull in either alias column leaves whatever
                                            // ReaderToModel set on the model.
                                            object data = new object();
                                            //子表别名
                                            data = reader["PName"];
                                            if (data != DBNull.Value)
                                            {
                                                aModel.PName = data.ToString();
                                            }
                                            data = reader["GName"];
                                            if (data != DBNull.Value)
                                            {
                                                aModel.GName = data.ToString();
                                            }

                                            // The target URL text is the start; ApplyConditionEdit
                                            // appends the group, plan and account values to it,
                                            // and the result becomes the URL the edit applies.
                                            StringBuilder sBuilder = new StringBuilder();
                                            sBuilder.Append(_NewTemplate.TargetURL.ToString());
                                            // AID comes from aKey.Key through MyConvert.ToLong,
                                            // and GID and PID come from the current row. Each row
                                            // therefore gets its own parameter values in the URL.
                                            ParameterValue aValue = new ParameterValue
                                            {
                                                // 计划名称列 reads GName and 推广单元列 PName (UrlParameterEditor)
                                                GName = aModel.PName,
                                                PName = aModel.GName,
                                                AID = MyConvert.ToLong(aKey.Key),
                                                GID = aModel.GroupID,
                                                PID = aModel.PlanID
                                            };
                                            // The builder starts as the target URL text, and the
                                            // finished string replaces URLString before URLEditFun
                                            // sees the template.
                                            UrlParameterEditing.UrlParameterEditor.ApplyConditionEdit(_NewTemplate, aValue, sBuilder);
                                            _NewTemplate.URLModel.URLString = sBuilder.ToString();


                                            //素材处理   
                                            if (URLEditFun(aModel, _NewTemplate))
                                            {
                                                #region //检查并设置状态
                                                // Each ValidResult becomes a LocalStatusModel with
                                                // just the column name and error code. With no
                                                // results, localStatusResults stays null.
                                                List<ValidResult> results = ToValid(aKey, aModel, _NewTemplate.URLModel.Coloums, true);
                                                List<LocalStatusModel> localStatusResults = null;
                                                if (results != null && results.Count > 0)
                                                {
                                                    localStatusResults = new List<LocalStatusModel>();
                                                    foreach (ValidResult item in results)
                                                    {
                                                        LocalStatusModel aLocalStatusModel = new LocalStatusModel();
                                                        aLocalStatusModel.ColumnName = item.ColumnName;
                                                        aLocalStatusModel.ErrorCode = item.ErrorCode;
                                                        localStatusResults.Add(aLocalStatusModel);
                                                    }
                                                }
                                                // Merge rule: entries for columns in
                                                // URLModel.Coloums are dropped, then the new errors
                                                // are added. For example, stored
                                                // [{URL,e1},{Title,e2}] with Coloums holding URL and
                                                // new error {URL,e3} gives [{Title,e2},{URL,e3}].
                                                // With no new errors it gives [{Title,e2}].
                                                List<LocalStatusModel> localStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(aModel.LocalStatus);
                                                if (localStatusResults != null && localStatusResults.Count > 0)
                                                {
                                                    // Without a stored list there is nothing old to
                                                    // drop, so the new errors alone become the status.
                                                    if (localStatus == null)
                                                    {
                                                        localStatus = new List<LocalStatusModel>();
                                                    }
                                                    else
                                                    {
                                                        localStatus.RemoveAll(e => _NewTemplate.URLModel.Coloums.Contains(e.ColumnName));
                                                    }
                                                    localStatus.AddRange(localStatusResults);

                                                }
                                                else
                                                {
                                                    if (localStatus != null)
                                                    {
                                                        localStatus.RemoveAll(e => _NewTemplate.URLModel.Coloums.Contains(e.ColumnName));
                                                    }
                                                }
                                                // An empty merged list is stored as an empty string
                                                // rather than as serialized empty JSON.
                                                if (localStatus == null || localStatus.Count == 0)
                                                {
                                                    aModel.LocalStatus = "";
                                                }
                                                else
                                                {
                                                    aModel.LocalStatus = JsonHelper.SerializeObject(localStatus);
                                                }
                                                // Only a Default tag is changed; any other tag stays
                                                // as it is.
                                                if (aModel.Tag == ETagType.Default)
                                                {
                                                    aModel.Tag = ETagType.Update;
                                                }
                                                // Every row written by this edit gets the same
                                                // _UpdateTime value.
                                                aModel.LastUpdateTime = _UpdateTime;
                                                // The UUID parameter is set separately from the
                                                // column values, and both must be set before the
                                                // update runs.
                                                dalSeniorBooking.SetParameter(comUpdate, "uuid", aModel.UUID);
                                                dalSeniorBooking.SetParameter(comUpdate, aModel, _UpdateColumns.ToArray());
                                                dalSeniorBooking.ExecuteNonQuery(comUpdate);

                                                // When IgnoreTagCheck is 0, the tag command runs for
                                                // this UUID after the update has been executed.
                                                if (EditorConfig.IgnoreTagCheck == 0)
                                                {
                                                    dalSeniorBooking.SetParameter(comResetTag, nameof(JW_SeniorBooking.UUID), aModel.UUID);
                                                    dalSeniorBooking.ExecuteNonQuery(comResetTag);
                                                }
                                                #endregion
                                                // The group UUID is recorded under the SeniorBooking
                                                // type for every row written.
                                                _TreeStatus.Add(EDataType.SeniorBooking, aModel.GroupUUID);
                                                // The current count is raised before reporting, so
                                                // the reported value includes this row.
                                                MyTools.CountIncrement(ref _TaskCurrentCount);//线程安全递增
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                MyTools.CountIncrement(ref _EditResult.SuccessCount);//线程安全递增
                                            }
                                            else
                                            {
                                                // A rejected row leaves both counters unchanged and
                                                // just reports the current progress again.
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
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
                    // Only the rest of this UUID's rows are abandoned here. Clearing _TaskResult
                    // makes every later callback and row loop return early.
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            });
        }
    }
}
