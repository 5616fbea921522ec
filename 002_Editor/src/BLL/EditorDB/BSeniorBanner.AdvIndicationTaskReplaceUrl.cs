/*
 * Rewrites the URL of senior banner rows, one batch of UUIDs from the template at a time. For each
 * row it fills in the template's target URL with the row's group and plan names and IDs and the
 * account key, then applies it with URLEditFun. It then checks the edited URL columns again,
 * merges any errors into the row's LocalStatus JSON and writes the row back. The ref flag
 * _TaskResult and the ref progress counters are shared with the caller, and failure and
 * cancellation are checked before the loop, per batch and per row. Any exception is logged and
 * clears _TaskResult, so later steps that share the flag stop too.
 */
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorBanner
    {
        /// <summary>
        /// 任务对象指示 URL替换
        /// </summary>
        public bool AdvIndicationTask_ReplaceURL(TaskCommand aComm, MConditionTemplate aTemplate, DBHelper _DBHelper, DBKey aKey, TreeEditStatusFactory _TreeStatus, AdvEditResult _EditResult, ref bool _TaskResult, List<string> _UpdateColumns, ref int _TaskCurrentCount, ref int _TaskTotalCount, DateTime _UpdateTime)
        {
            try
            {
                // If an earlier step has already failed, the method stops before any database
                // work. A cancel request is reported through Complate with the cancel message and
                // also returns false.
                if (!_TaskResult) return false;
                else if (aComm.IsCancel)
                {
                    aComm.Complate(null, null, "操作撤销");
                    return false;
                }
                else
                {
                    // Each entry of TaskUUIDArr is one batch of UUIDs, and the whole batch is
                    // fetched with a single contains condition.
                    foreach (List<long> taskUuid in aTemplate.TaskUUIDArr)
                    {
                        if (!_TaskResult) return false;
                        else if (aComm.IsCancel)
                        {
                            aComm.Complate(null, null, "操作撤销");
                            return false;
                        }
                        else
                        {
                            // Each batch gets its own copy of the template, so setting
                            // URLModel.URLString for each row leaves aTemplate unchanged. Within a
                            // batch the copy is shared, and each row overwrites the URL set by the
                            // row before it.
                            MConditionTemplate _NewTemplate = new MConditionTemplate();
                            _NewTemplate.Copy(aTemplate);

                            List<SqlWhere> _WhereList = new List<SqlWhere>();
                            SqlWhere _UUIDList = ddataaccess.GetWhereContain(ESqlConnectionSign.And, JW_SeniorBanner.UUID, taskUuid);
                            _WhereList.Add(_UUIDList);

                            // These columns are mapped onto the model by ReaderToModel. PName and
                            // GName are read by hand further down.
                            SqlColumn[] aryColums = {
                                new SqlColumn{TableName=JW_SeniorBanner.TableName,ColumnName=JW_SeniorBanner.UUID},
                                new SqlColumn{TableName=JW_SeniorBanner.TableName,ColumnName=JW_SeniorBanner.CName},
                                new SqlColumn{TableName=JW_SeniorBanner.TableName,ColumnName=JW_SeniorBanner.GroupName},
                                new SqlColumn{TableName=JW_SeniorBanner.TableName,ColumnName=JW_SeniorBanner.PlanName},
                                new SqlColumn{TableName=JW_SeniorBanner.TableName,ColumnName=JW_SeniorBanner.CampaignName},
                                new SqlColumn{TableName=JW_SeniorBanner.TableName,ColumnName=JW_SeniorBanner.GroupID},
                                new SqlColumn{TableName=JW_SeniorBanner.TableName,ColumnName=JW_SeniorBanner.GroupUUID},
                                new SqlColumn{TableName=JW_SeniorBanner.TableName,ColumnName=JW_SeniorBanner.PlanID},
                                new SqlColumn{TableName=JW_SeniorBanner.TableName,ColumnName=JW_SeniorBanner.LocalStatus},
                                new SqlColumn{TableName=JW_SeniorBanner.TableName,ColumnName=JW_SeniorBanner.Tag},
                                };
                            // The update and default-tag commands are built once per batch and
                            // reused for every row with new parameter values. All four objects are
                            // disposed when the batch ends, including on an early return.
                            using (var selectCommand = ddataaccess.GetSelectUnionComm(_DBHelper.Conn, _WhereList, null, null))
                            using (var cmdUpdate = ddataaccess.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                            using (var defCommand = ddataaccess.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            using (var reader = ddataaccess.ExecuteReader(selectCommand))
                            {
                                // A null reader skips the batch without changing any counter.
                                if (reader != null)
                                {
                                    while (reader.Read())
                                    {
                                        // Checking on every row lets a cancel take effect
                                        // mid-batch. Rows already written before the cancel are
                                        // not reverted by this method.
                                        if (!_TaskResult) return false;
                                        else if (aComm.IsCancel)
                                        {
                                            aComm.Complate(null, null, "操作撤销");
                                            return false;
                                        }
                                        else
                                        {
                                            MSeniorBanner _ModelData = new MSeniorBanner();
                                            ReaderToModel(reader, _ModelData, aryColums);
                                            object ostr = new object();

                                            // A DBNull value leaves PName or GName at the model's
                                            // default.
                                            ostr = reader[JW_SeniorBanner.PName];
                                            if (ostr != System.DBNull.Value) _ModelData.PName = ostr.ToString();
                                            ostr = reader[JW_SeniorBanner.GName];
                                            if (ostr != System.DBNull.Value) _ModelData.GName = ostr.ToString();

                                            // The builder starts from the template's target URL,
                                            // and ReplaceURLGenerat fills it in from the parameter
                                            // values below.
                                            System.Text.StringBuilder _builder = new System.Text.StringBuilder();
                                            _builder.Append(_NewTemplate.TargetURL.ToString());

                                            ParameterValue _ParameterValue = new ParameterValue
                                            {
                                                GName = _ModelData.GName,
                                                PName = _ModelData.PName,
                                                AID = aKey.Key,
                                                GID = _ModelData.GroupID.ToString(),
                                                PID = _ModelData.PlanID.ToString(),
                                            };

                                            _NewTemplate.ReplaceURLGenerat( _ParameterValue, _builder);

                                            // URLEditFun applies the finished URL to the row
                                            // through this field.
                                            _NewTemplate.URLModel.URLString = _builder.ToString();

                                            // A row that URLEditFun rejects is skipped: progress
                                            // is reported, but the current count does not grow and
                                            // no update or success count happens.
                                            if (!URLEditFun(_ModelData, _NewTemplate))
                                            {
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                continue;
                                            }

                                            // Only the columns listed in URLModel.Coloums are
                                            // checked again. Each result becomes a
                                            // LocalStatusModel holding just the column name and
                                            // error code.
                                            List<ValidResult> _ValidList = ToValid(aKey, _ModelData, _NewTemplate.URLModel.Coloums, true);
                                            List<LocalStatusModel> _LocalValidList = null;
                                            if (_ValidList != null && _ValidList.Count > 0)
                                            {
                                                _LocalValidList = new List<LocalStatusModel>();
                                                foreach (ValidResult item in _ValidList)
                                                {
                                                    LocalStatusModel _LocalStatu = new LocalStatusModel();
                                                    _LocalStatu.ColumnName = item.ColumnName;
                                                    _LocalStatu.ErrorCode = item.ErrorCode;
                                                    _LocalValidList.Add(_LocalStatu);
                                                }
                                            }

                                            // Stored entries for the edited columns are replaced
                                            // by the new ones, and entries for other columns are
                                            // kept. Example: stored errors on column A and URL
                                            // column X plus a new error on X give A and the new X.
                                            // With no new errors, only the X entry is removed.
                                            List<LocalStatusModel> keyValuePairs1 = JsonHelper.Deserialize<List<LocalStatusModel>>(_ModelData.LocalStatus);
                                            if (_LocalValidList != null && _LocalValidList.Count > 0)
                                            {
                                                if (keyValuePairs1 == null) keyValuePairs1 = new List<LocalStatusModel>();
                                                else keyValuePairs1.RemoveAll(e => _NewTemplate.URLModel.Coloums.Contains(e.ColumnName));
                                                keyValuePairs1.AddRange(_LocalValidList);
                                            }
                                            else
                                            {
                                                if (keyValuePairs1 != null) keyValuePairs1.RemoveAll(e => _NewTemplate.URLModel.Coloums.Contains(e.ColumnName));
                                            }

                                            // An empty list is stored as an empty string rather
                                            // than as serialized JSON.
                                            if (keyValuePairs1 == null || keyValuePairs1.Count == 0) _ModelData.LocalStatus = "";
                                            else _ModelData.LocalStatus = JsonHelper.SerializeObject(keyValuePairs1);

                                            // Only the UN tag changes, to Update; every other tag
                                            // is left as it is.
                                            if (_ModelData.Tag == ETagType.UN) _ModelData.Tag = ETagType.Update;

                                            _ModelData.LastUpdateTime = _UpdateTime;

                                            // The UUID parameter picks the row, and the values of
                                            // _UpdateColumns are then copied from the model.
                                            ddataaccess.SetParameter(cmdUpdate, JW_SeniorBanner.UUID, _ModelData.UUID);
                                            ddataaccess.SetParameter(cmdUpdate, _ModelData, _UpdateColumns.ToArray());

                                            ddataaccess.ExecuteNonQuery(cmdUpdate);

                                            // The default-tag command runs only when
                                            // IgnoreTagCheck is 0.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                ddataaccess.SetParameter(defCommand, JW_SeniorBanner.UUID, _ModelData.UUID);

                                                ddataaccess.ExecuteNonQuery(defCommand);
                                            }
                                            // Records the group UUID so that group's tree status
                                            // is updated.
                                            _TreeStatus.Add(EDataType.SeniorBanner, _ModelData.GroupUUID);
                                            // The shared counter is raised before reporting, so
                                            // the reported value includes this row.
                                            _TaskCurrentCount.CountIncrement();
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            //添加成功数
                                            _EditResult.SuccessCount.CountIncrement();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Reached only when every batch ends without a failure or a cancel.
                return true;
            }
            catch (System.Exception e)
            {
                // After logging, _TaskResult is set to false so the caller and any steps sharing
                // the flag see the failure, and the method returns false below.
                App.Logging.LogContext.GetLogger().Print.Error(e);
                _TaskResult = false;
            }
            return false;
        }
    }
}
