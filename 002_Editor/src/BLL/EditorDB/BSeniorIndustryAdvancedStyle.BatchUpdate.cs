/*
 * Rewrites the URL fields of a set of advanced-style records in batches. BatchUpdate hands the
 * UUID list to AdvLocalTask.AddTask, whose callback selects the matching rows and builds each
 * row's URL from a copy of the condition template. The callback then validates the result, merges
 * the validation errors into the row's LocalStatus JSON and writes the row back with the update
 * command. Progress and the success count go into aComm and the shared AdvEditResult, and each
 * touched group UUID is recorded in the returned TreeEditStatusFactory. The flag _TaskResult is
 * shared by every callback, so one exception stops all later rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Data.SqlClient;
using System.Diagnostics.Eventing.Reader;
using System.Linq;
using System.Security.Policy;
using System.Text;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.DalSQLite.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using log4net.Util;
using Editor.Domain.Config;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorIndustryAdvancedStyle
    {
        #region 整个步骤的事务处理定义

        /// <summary>
        /// Only the columns in aUpdateColumns are written back, and the same list drives both the
        /// update command and its parameters. The returned object is the AdvEditResult that the
        /// callbacks fill, so SuccessCount grows as rows are written.
        /// </summary>
        public AdvEditResult BatchUpdate(List<long> sourceUUIDs, MConditionTemplate aTemplate, DBHelper aDBHepler, DBKey aKey, List<string> aUpdateColumns,
            out TreeEditStatusFactory treeStatus, TaskCommand aComm)
        {
            AdvEditResult aResult = new AdvEditResult();
            aResult.Sources.AddRange(sourceUUIDs);

            // With no UUIDs there is no tree status, and the result carries a zero success count.
            if (sourceUUIDs == null || sourceUUIDs.Count == 0)
            {
                //没有要处理的数据
                treeStatus = null;
                return aResult;
            }

            // This flag is shared by every callback, and the catch block clears it. Both the chunk
            // start and the row loop check it, so processing stops after the first exception.
            bool _TaskResult = true;
            DBHelper _DBHelper = aDBHepler;

            AdvEditResult _EditResult = aResult;
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory();
            _TreeStatus.GetAccountID += TreeStatus_GetAccountID;
            treeStatus = _TreeStatus;

            //本次操作中更新的字段
            List<string> _UpdateColumns = aUpdateColumns;

            // The total is the number of requested UUIDs. Rows skipped by URLEditFun never raise
            // the current count, so the reported progress can end below the total.
            int _TaskTotalCount = sourceUUIDs.Count;

            int _TaskCurrentCount = 0;

            aComm.ReportValue(0.0, _TaskTotalCount, null);

            // One timestamp is taken before any callback runs, so every row written by this call
            // gets the same LastUpdateTime.
            DateTime _UpdateTime = DateTime.Now;


            // AddTask receives the UUID list, the value 100, this callback and aComm. Inside the
            // callback, m is used as the UUID set for the where clause.
            AdvLocalTask.AddTask(sourceUUIDs, 100, m =>
            {
                try
                {
                    if (!_TaskResult) return;

                    // The cancel check runs before any commands are opened, so a cancelled task
                    // skips the rest of the chunk without touching the database.
                    if (aComm.IsCancel)
                    {
                        aComm.Complate(null, null, PubResx.JwEditor.JW_PressCancelTheTask, 0);
                        return;
                    }


                    // The template is copied because URLModel.URLString is overwritten for every
                    // row. Working on aTemplate itself would leak one row's URL into other
                    // callbacks.
                    MConditionTemplate newTemplate = new MConditionTemplate();
                    newTemplate.Copy(aTemplate);

                    //算出相应的表以及下面的子表
                    List<SqlWhere> ws = new List<SqlWhere>();

                    // The where clause restricts the select to the UUIDs in m.
                    SqlWhere w = _Dal.GetWhereContain(ESqlConnectionSign.And, JW_SeniorIndustryAdvancedStyle.ColumnUUID, m);

                    ws.Add(w);

                    // These extra columns are handed to ReaderToModel so that UUID, tag, local
                    // status and the two flags are loaded with the model.
                    SqlColumn[] other = new SqlColumn[]
                    {
                        new SqlColumn { TableName = JW_SeniorIndustryAdvancedStyle.TableName, ColumnName=JW_SeniorIndustryAdvancedStyle.ColumnUUID },
                        new SqlColumn { TableName = JW_SeniorIndustryAdvancedStyle.TableName, ColumnName=JW_SeniorIndustryAdvancedStyle.Column_Tag },
                        new SqlColumn { TableName = JW_SeniorIndustryAdvancedStyle.TableName, ColumnName=JW_SeniorIndustryAdvancedStyle.Column_LocalStatus },
                        new SqlColumn { TableName = JW_SeniorIndustryAdvancedStyle.TableName, ColumnName=JW_SeniorIndustryAdvancedStyle.Column_IsShenMa },
                        new SqlColumn { TableName = JW_SeniorIndustryAdvancedStyle.TableName, ColumnName=JW_SeniorIndustryAdvancedStyle.Column_IsMainTable },
                    };
                    using (var oSelectCommand = _Dal.GetSelectUnionCommand(_DBHelper.Conn, ws, null, null))
                    {


                        // The update command is built once per chunk and only its parameters
                        // change per row.
                        using (var pUpdateCommand = _Dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                        {

                            // This command is only executed when IgnoreTagCheck is 0, after the
                            // row's update.
                            using (DbCommand pComm = _Dal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {

                                using (var reader = ((IBasic)_Dal).ExecuteReader(oSelectCommand))
                                {
                                    // A null reader leaves the chunk with no rows processed and no
                                    // progress reported.
                                    if (reader != null)
                                    {
                                        while (reader.Read())
                                        {

                                            // Returning from inside the loop still disposes the
                                            // reader and all three commands through their using
                                            // blocks.
                                            if (!_TaskResult) return;

                                            if (aComm.IsCancel)
                                            {
                                                aComm.Complate(null, null, PubResx.JwEditor.JW_PressCancelTheTask, 0);
                                                return;
                                            }
                                            //执行UPDATE 回写

                                            MSeniorIndustryAdvancedStyle newModel = new MSeniorIndustryAdvancedStyle();

                                            ReaderToModel(reader, newModel, other);


                                            // The plan and group names come from joined report
                                            // columns. A DBNull value leaves PName or GName as the
                                            // model already holds them.
                                            var bname = reader[nameof(JW_Report_Base.Base_Name)];
                                            if (bname != DBNull.Value)
                                            {
                                                newModel.PName = bname.ToString();
                                            }
                                            var gname = reader[nameof(JW_Report_Base_Group.GroupName)];
                                            if (gname != DBNull.Value)
                                            {
                                                newModel.GName = gname.ToString();
                                            }
                                            // The URL starts from the template's TargetURL, and
                                            // ConvertColumns then rewrites it using this row's
                                            // names and IDs together with the key.
                                            StringBuilder sbUrl = new StringBuilder();
                                            sbUrl.Append(newTemplate.TargetURL.ToString());
                                            ParameterValue pValue = new ParameterValue
                                            {
                                                GName = newModel.GName,
                                                PName = newModel.PName,
                                                AID = aKey.Key,
                                                GID = newModel.GroupID.ToString(),
                                                PID = newModel.PlanID.ToString()
                                            };

                                            BSeniorIndustryAdvancedStyle_With.ConvertColumns(newTemplate, pValue, sbUrl);
                                            newTemplate.URLModel.URLString = sbUrl.ToString();
                                            // When URLEditFun returns false the row is skipped. It
                                            // is not written or counted as a success, and progress
                                            // is reported with the count unchanged.
                                            if (!URLEditFun(newModel, newTemplate))
                                            {
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                                continue;
                                            }
                                            // Validation only covers the columns the template
                                            // edits, and each error is kept as a column name with
                                            // its error code.
                                            var vrr = ToValid(aKey, newModel, newTemplate.URLModel.Coloums, true);

                                            List<LocalStatusModel> aJsons = null;
                                            if (vrr != null && vrr.Count > 0)
                                            {
                                                aJsons = new List<LocalStatusModel>();
                                                foreach (var item in vrr)
                                                {
                                                    LocalStatusModel model = new LocalStatusModel();
                                                    model.ColumnName = item.ColumnName;
                                                    model.ErrorCode = item.ErrorCode;
                                                    aJsons.Add(model);
                                                }
                                            }
                                            // The merge replaces the statuses of edited columns
                                            // and keeps all others. For example, existing errors
                                            // on columns A and B, template columns {A} and no new
                                            // errors leave only B's error. A new error on A
                                            // instead gives B plus the new A.
                                            List<LocalStatusModel> allModels = JsonHelper.Deserialize<List<LocalStatusModel>>(newModel.LocalStatus);
                                            if (aJsons != null && aJsons.Count > 0)
                                            {
                                                if (allModels == null)
                                                {
                                                    allModels = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    allModels.RemoveAll(e => newTemplate.URLModel.Coloums.Contains(e.ColumnName));
                                                }
                                                allModels.AddRange(aJsons);
                                            }
                                            else
                                            {
                                                if (allModels != null)
                                                    allModels.RemoveAll(e => newTemplate.URLModel.Coloums.Contains(e.ColumnName));
                                            }

                                            // An empty merge result is stored as an empty string
                                            // rather than an empty JSON array.
                                            if (allModels == null || allModels.Count == 0)
                                            {
                                                newModel.LocalStatus = "";
                                            }
                                            else
                                            {
                                                newModel.LocalStatus = JsonHelper.SerializeObject(allModels);
                                            }

                                            // A row still on the default tag is moved to
                                            // NeedCheckTag. Any other tag is left as it is.
                                            if (newModel.Tag == ETagType.Default) newModel.Tag = ETagType.NeedCheckTag;
                                            newModel.LastUpdateTime = _UpdateTime;
                                            ((IBasic)_Dal).SetParameter(pUpdateCommand, JW_SeniorIndustryAdvancedStyle.ColumnUUID, newModel.UUID);
                                            _Dal.SetParameter(pUpdateCommand, newModel, _UpdateColumns.ToArray());
                                            ((IBasic)_Dal).ExecuteNonQuery(pUpdateCommand);
                                            if (Editor.Domain.Config.EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                ((IBasic)_Dal).SetParameter(pComm, JW_SeniorIndustryAdvancedStyle.ColumnUUID, newModel.UUID);
                                                ((IBasic)_Dal).ExecuteNonQuery(pComm);
                                            }
                                            // The group UUID is recorded for each written row, so
                                            // the caller's tree status knows which groups changed.
                                            _TreeStatus.Add(EDataType.SeniorIndustryAdvancedStyle, newModel.GroupUUID);

                                            // The counters are passed by reference to
                                            // CountIncrement because every callback shares them.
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
                    // The exception is logged and the shared flag is cleared. Rows already written
                    // stay written and remain in SuccessCount.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }, aComm);
            // The result object is the same one the callbacks update.
            return aResult;
        }
        #endregion
    }
}
