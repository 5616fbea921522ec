/*
 * Rewrites the stored URLs of a given set of navigation records from the task's URL template and
 * saves each one back. It selects the matching rows, builds one URL per row from the template's
 * target URL plus that row's names and IDs, and applies it through URLEditFun. It then validates
 * the edited columns and merges the errors into the row's LocalStatus JSON before running the
 * update and, when configured, the tag command. The _TaskResult flag and the cancel state on aComm
 * are checked before the query and again for every row. The task's progress and success counters
 * and _TreeStatus are updated as rows are written.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using App.Logging;
using UrlParameterEditing;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorNavigationSupremacy
    {
        private sealed partial class TemplateUpdateTask
        {
            /// <summary>
            /// Does nothing if an earlier step has already set _TaskResult to false. Any exception
            /// is logged and turns _TaskResult false. Rows written by earlier iterations stay
            /// written, because nothing here goes back over them.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void ApplyUrlTemplate(List<long> taskUuid)
            {
                try
                {
                    // A failed task returns without reporting anything; only cancellation reports
                    // through Complate.
                    if (!this._TaskResult)
                    {
                        return;
                    }
                    else if (this.aComm.IsCancel)
                    {
                        // Cancellation before the query ends the task with the "CancelInfo"
                        // message and touches no rows.
                        this.aComm.Complate(null, null, "CancelInfo", 0);
                        return;
                    }
                    // All rows work on newTemplate, a separate instance filled by Copy. Its
                    // URLModel.URLString is overwritten for each row, so one row's URL never
                    // carries over into the next.
                    MConditionTemplate newTemplate = new MConditionTemplate();
                    newTemplate.Copy(this.aTemplate);
                    List<SqlWhere> conditions = new List<SqlWhere>();
                    // The only filter is a UUID condition built from taskUuid, so just the records
                    // passed in are read.
                    SqlWhere uuidWhere = BSeniorNavigationSupremacy.SeniorNavigationSupremacy.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                    conditions.Add(uuidWhere);
                    // The columns that ReaderToModel copies into the model. The group and plan names
                    // are read separately below.
                    SqlColumn[] columns = new SqlColumn[]
                    {
                        new SqlColumn
                        {
                            TableName = JW_SeniorNavigationSupremacy.TableName,
                            ColumnName = "UUID"
                        },
                        new SqlColumn
                        {
                            TableName = JW_SeniorNavigationSupremacy.TableName,
                            ColumnName = "Tag"
                        },
                        new SqlColumn
                        {
                            TableName = JW_SeniorNavigationSupremacy.TableName,
                            ColumnName = "GroupUUID"
                        },
                        new SqlColumn
                        {
                            TableName = JW_SeniorNavigationSupremacy.TableName,
                            ColumnName = "GroupID"
                        },
                        new SqlColumn
                        {
                            TableName = JW_SeniorNavigationSupremacy.TableName,
                            ColumnName = "PlanID"
                        },
                        new SqlColumn
                        {
                            TableName = JW_SeniorNavigationSupremacy.TableName,
                            ColumnName = "LocalStatus"
                        }
                    };
                    // the URL columns that URLEditFun edits are read too (the template's columns)
                    columns = columns.Concat(this.aTemplate.URLModel.Coloums.Select(c => new SqlColumn { TableName = JW_SeniorNavigationSupremacy.TableName, ColumnName = c })).ToArray();
                    // The select, update and tag commands are each built once and reused for every
                    // row. Only their parameters change per row, and the UUID is set on each pass
                    // before it runs.
                    using (DbCommand selectCommand = BSeniorNavigationSupremacy.SeniorNavigationSupremacy.GetSelectUnionCommand(this._DBHelper.Conn, conditions, null, null))
                    {
                        using (DbCommand updateCommand = BSeniorNavigationSupremacy.SeniorNavigationSupremacy.GetUpdateCommand(this._DBHelper.Conn, 0L, this._UpdateColumns.ToArray()))
                        {
                            using (DbCommand tagCommand = BSeniorNavigationSupremacy.SeniorNavigationSupremacy.GetDefaultTagCommand(this._DBHelper.Conn, 0L))
                            {
                                using (DbDataReader reader = BSeniorNavigationSupremacy.SeniorNavigationSupremacy.ExecuteReader(selectCommand))
                                {
                                    // A null reader means no row is processed and no counter
                                    // changes.
                                    if (reader != null)
                                    {
                                        while (reader.Read())
                                        {
                                            // Failure and cancellation are checked again on every
                                            // row, so the loop can stop partway through. The rows
                                            // already updated are kept.
                                            if (!this._TaskResult)
                                            {
                                                return;
                                            }
                                            else if (this.aComm.IsCancel)
                                            {
                                                this.aComm.Complate(null, null, "CancelInfo", 0);
                                                return;
                                            }
                                            MSeniorNavigationSupremacy model = new MSeniorNavigationSupremacy();
                                            BSeniorNavigationSupremacy.ReaderToModel(reader, model, columns);
                                            object value = new object();
                                            value = reader["GName"];
                                            if (value != DBNull.Value)
                                            {
                                                model.PName = value.ToString();
                                            }
                                            value = reader["PName"];
                                            if (value != DBNull.Value)
                                            {
                                                model.GName = value.ToString();
                                            }
                                            // The URL starts as the template's TargetURL text.
                                            // ApplyConditionEdit then edits it with this row's
                                            // names, the group and plan IDs, and AID, which is
                                            // taken from aKey.Key through MyConvert.ToLong.
                                            StringBuilder urlBuilder = new StringBuilder();
                                            urlBuilder.Append(newTemplate.TargetURL.ToString());
                                            ParameterValue parameterValue = new ParameterValue
                                            {
                                                GName = model.GName,
                                                PName = model.PName,
                                                AID = MyConvert.ToLong(this.aKey.Key),
                                                GID = model.GroupID,
                                                PID = model.PlanID
                                            };
                                            UrlParameterEditor.ApplyConditionEdit(newTemplate, parameterValue, urlBuilder);
                                            // URLString is the value URLEditFun reads when it
                                            // writes into the model's URL columns.
                                            newTemplate.URLModel.URLString = urlBuilder.ToString();
                                            // When URLEditFun returns false, the row is skipped.
                                            // Progress is reported with an unchanged current
                                            // count, nothing is written, and the success count
                                            // stays the same.
                                            if (!BSeniorNavigationSupremacy.URLEditFun(model, newTemplate))
                                            {
                                                this.aComm.ReportValue(this._TaskCurrentCount, this._TaskTotalCount);
                                                continue;
                                            }
                                            // Only the template's columns are validated, which
                                            // matches the columns whose statuses get replaced
                                            // below.
                                            List<ValidResult> validResults = BSeniorNavigationSupremacy.ToValid(this.aKey, model, newTemplate.URLModel.Coloums, true);
                                            List<LocalStatusModel> newStatuses = null;
                                            // Each validation failure becomes a LocalStatusModel
                                            // that holds its column name and error code.
                                            if (validResults != null && validResults.Count > 0)
                                            {
                                                newStatuses = new List<LocalStatusModel>();
                                                foreach (ValidResult validResult in validResults)
                                                {
                                                    LocalStatusModel status = new LocalStatusModel();
                                                    status.ColumnName = validResult.ColumnName;
                                                    status.ErrorCode = validResult.ErrorCode;
                                                    newStatuses.Add(status);
                                                }
                                            }
                                            // Old statuses for the template's columns are
                                            // replaced, and statuses for other columns are kept.
                                            // For example, with stored [{A,e1},{X,e2}], template
                                            // columns [A,B] and a new result [{B,e3}], the saved
                                            // list is [{X,e2},{B,e3}]. With no new errors, the
                                            // entries for A and B are simply dropped.
                                            List<LocalStatusModel> localStatuses = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                                            if (newStatuses != null && newStatuses.Count > 0)
                                            {
                                                if (localStatuses == null)
                                                {
                                                    localStatuses = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    localStatuses.RemoveAll(e => newTemplate.URLModel.Coloums.Contains(e.ColumnName));
                                                }
                                                localStatuses.AddRange(newStatuses);
                                            }
                                            else if (localStatuses != null)
                                            {
                                                localStatuses.RemoveAll(e => newTemplate.URLModel.Coloums.Contains(e.ColumnName));
                                            }
                                            // An empty or missing list is saved as an empty
                                            // string, not as an empty JSON array.
                                            if (localStatuses == null || localStatuses.Count == 0)
                                            {
                                                model.LocalStatus = "";
                                            }
                                            else
                                            {
                                                model.LocalStatus = JsonHelper.SerializeObject(localStatuses);
                                            }
                                            // Only Default rows become Update. Any other tag is
                                            // kept as it is.
                                            if (model.Tag == ETagType.Default)
                                            {
                                                model.Tag = ETagType.Update;
                                            }
                                            // Every row written by this call gets the same
                                            // _UpdateTime.
                                            model.LastUpdateTime = this._UpdateTime;
                                            BSeniorNavigationSupremacy.SeniorNavigationSupremacy.SetParameter(updateCommand, "UUID", model.UUID);
                                            // The parameter columns are the same _UpdateColumns
                                            // array the update command was built with, so the
                                            // command and its values line up.
                                            BSeniorNavigationSupremacy.SeniorNavigationSupremacy.SetParameter(updateCommand, model, this._UpdateColumns.ToArray());
                                            BSeniorNavigationSupremacy.SeniorNavigationSupremacy.ExecuteNonQuery(updateCommand);
                                            // The tag command runs only when
                                            // EditorConfig.IgnoreTagCheck is 0.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                BSeniorNavigationSupremacy.SeniorNavigationSupremacy.SetParameter(tagCommand, "UUID", model.UUID);
                                                BSeniorNavigationSupremacy.SeniorNavigationSupremacy.ExecuteNonQuery(tagCommand);
                                            }
                                            // The row's group UUID is recorded under the
                                            // SeniorNavigationSupremacy data type once the row has
                                            // been saved.
                                            this._TreeStatus.Add(EDataType.SeniorNavigationSupremacy, model.GroupUUID);
                                            // The current count goes up only for rows that were
                                            // written, and is then reported against
                                            // _TaskTotalCount.
                                            MyTools.CountIncrement(ref this._TaskCurrentCount);
                                            this.aComm.ReportValue(this._TaskCurrentCount, this._TaskTotalCount);
                                            MyTools.CountIncrement(ref this._EditResult.SuccessCount);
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
                    this._TaskResult = false;
                }
            }
        }
    }
}
