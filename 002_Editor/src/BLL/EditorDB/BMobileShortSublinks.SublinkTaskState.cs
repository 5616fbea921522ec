/*
 * Updates a batch of mobile short sublink rows chosen by UUID. For each row it rebuilds the
 * tracking URL from the condition template, runs URLTrackFun, merges validation results into the
 * row's LocalStatus JSON, and writes the row back. Run relies on state kept on the
 * SublinkTaskState instance: the _TaskResult flag, cancellation and progress reporting through
 * aComm, the progress counters, _UpdateTime and _TreeStatus. The flag and cancellation are checked
 * before the batch and again before each row. An exception is logged and clears _TaskResult
 * instead of propagating.
 */
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Config;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.DalSQLite;
using System.Data.SQLite;
using Editor.Domain.Error;
using App.Logging;
using UrlParameterEditing;

namespace Editor.BLL.EditorDB
{
    public partial class BMobileShortSublinks
    {
        private sealed partial class SublinkTaskState
        {
            /// <summary>
            /// Handles the rows whose UUIDs are in taskUuid; rows not found by the select are
            /// silently skipped, and an empty list simply reads no rows.
            /// </summary>
            internal void Run(List<long> taskUuid)
            {
                try
                {
                    #region 插入或更新前来源

                    // A false _TaskResult means an earlier failure on this instance, so the batch
                    // does no work at all.
                    if (!_TaskResult)
                    {
                        return;
                    }

                    // On cancellation the task is completed with a fixed message and no rows are
                    // read.
                    if (aComm.IsCancel)
                    {
                        aComm.Complate(null, null, "终止任务");
                        return;
                    }

                    // Per-row URL edits are made on this separate template instance, which is
                    // reused and overwritten for every row of the batch.
                    MConditionTemplate aNewTemplate = new MConditionTemplate();
                    aNewTemplate.Copy(aTemplate);

                    List<SqlWhere> allWhere = new List<SqlWhere>();
                    // Builds an AND condition that restricts the select to the UUIDs in taskUuid.
                    SqlWhere whereID = BMobileShortSublinks.mobileShortSublinksDal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                    allWhere.Add(whereID);


                    // The three commands are built once per batch and reused for every row; only
                    // their parameters change between rows.
                    using (System.Data.Common.DbCommand selectComm = BMobileShortSublinks.mobileShortSublinksDal.GetSelectUnionCommand(_DBHelper.Conn, allWhere, null, null))
                    {
                        // The update command covers exactly _UpdateColumns, so the model values
                        // set later must match that column list.
                        using (System.Data.Common.DbCommand updateComm = BMobileShortSublinks.mobileShortSublinksDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                        {
                            using (System.Data.Common.DbCommand updateTagComm = BMobileShortSublinks.mobileShortSublinksDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                #region
                                using (System.Data.Common.DbDataReader machineReader = BMobileShortSublinks.mobileShortSublinksDal.ExecuteReader(selectComm))
                                {
                                    // A null reader leaves the batch without updates and without
                                    // progress reports.
                                    if (machineReader != null)
                                    {
                                        while (machineReader.Read())
                                        {
                                            #region 解析数据
                                            // Rechecked per row so that a failure or cancellation
                                            // stops mid-batch; rows already written stay written.
                                            if (!_TaskResult)
                                            {
                                                return;
                                            }

                                            if (aComm.IsCancel)
                                            {
                                                aComm.Complate(null, null, "终止任务");
                                                return;
                                            }

                                            MMobileShortSublinks aModel = new MMobileShortSublinks();
                                            // PName and GName come from the union select and are
                                            // read separately below; a DBNull leaves the model's
                                            // value unchanged.
                                            BMobileShortSublinks.ReaderToModel(machineReader, aModel, null);

                                            object theData = new object();

                                            theData = machineReader["PName"];
                                            if (theData != DBNull.Value)
                                            {
                                                aModel.PName = theData.ToString();
                                            }

                                            theData = machineReader["GName"];
                                            if (theData != DBNull.Value)
                                            {
                                                aModel.GName = theData.ToString();
                                            }

                                            //任务跟踪
                                            StringBuilder aTargetURL = new StringBuilder();
                                            // The URL starts from the template's TargetURL and is
                                            // edited in place using this row's GName and PName
                                            // plus the AID taken from aKey.Key.
                                            aTargetURL.Append(aNewTemplate.TargetURL.ToString());
                                            ParameterValue aParameterValue = new ParameterValue()
                                            {
                                                GName = aModel.GName,
                                                PName = aModel.PName,
                                                AID = MyConvert.ToLong(aKey.Key)
                                            };
                                            UrlParameterEditor.ApplyConditionEdit(aNewTemplate, aParameterValue, aTargetURL);
                                            aNewTemplate.URLModel.URLString = aTargetURL.ToString();

                                            // When tracking fails, progress is reported with the
                                            // current count unchanged and the row is neither
                                            // updated nor counted as a success.
                                            if (!URLTrackFun(aModel, aNewTemplate))
                                            {
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                continue;
                                            }

                                            //状态更新
                                            List<ValidResult> lsValid = ToValid(aKey, aModel);
                                            List<LocalStatusModel> newLocalStatus = null;
                                            if (lsValid != null && lsValid.Count > 0)
                                            {
                                                newLocalStatus = new List<LocalStatusModel>();
                                                foreach (var tValid in lsValid)
                                                {
                                                    LocalStatusModel status = new LocalStatusModel();
                                                    status.ColumnName = tValid.ColumnName;
                                                    status.ErrorCode = tValid.ErrorCode;
                                                    newLocalStatus.Add(status);
                                                }
                                            }

                                            // The stored status list is merged, not replaced: only
                                            // URL entries with the URL_Tracking code are dropped
                                            // before the new entries are appended.
                                            List<LocalStatusModel> oldLocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(aModel.LocalStatus);
                                            if (newLocalStatus != null && newLocalStatus.Count > 0)
                                            {
                                                // A row with no stored status gets a fresh list, so
                                                // there is nothing to remove.
                                                if (oldLocalStatus == null)
                                                {
                                                    oldLocalStatus = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    // Example: stored [URL/URL_Tracking, Name/X] plus
                                                    // new [URL/URL_Tracking] gives [Name/X,
                                                    // URL/URL_Tracking], so the tracking entry is never
                                                    // duplicated.
                                                    oldLocalStatus.RemoveAll(x => x.ColumnName == "URL" && x.ErrorCode == EnumValidation.URL_Tracking.PublicValue.Value);
                                                }
                                                oldLocalStatus.AddRange(newLocalStatus);

                                            }
                                            else
                                            {
                                                // With no new results, any earlier URL tracking
                                                // entry is cleared, because the row now passed
                                                // validation.
                                                if (oldLocalStatus != null)
                                                {
                                                    oldLocalStatus.RemoveAll(x => x.ColumnName == "URL" && x.ErrorCode == EnumValidation.URL_Tracking.PublicValue.Value);
                                                }
                                            }

                                            // An empty or missing list is stored as an empty
                                            // string rather than as a serialized empty array.
                                            if (oldLocalStatus == null || oldLocalStatus.Count == 0)
                                            {
                                                aModel.LocalStatus = "";
                                            }
                                            else
                                            {
                                                aModel.LocalStatus = JsonHelper.SerializeObject(oldLocalStatus);
                                            }

                                            // Only Default is promoted to Update; any other tag
                                            // value on the row is kept as it is.
                                            if (aModel.Tag == ETagType.Default)
                                            {
                                                aModel.Tag = ETagType.Update;
                                            }

                                            // All rows written by this instance share the same
                                            // _UpdateTime timestamp.
                                            aModel.LastUpdateTime = _UpdateTime;

                                            #endregion

                                            #region 执行更新

                                            // The UUID parameter selects the row, and the listed
                                            // update columns are then filled from the model.
                                            BMobileShortSublinks.mobileShortSublinksDal.SetParameter(updateComm, "UUID", aModel.UUID);
                                            BMobileShortSublinks.mobileShortSublinksDal.SetParameter(updateComm, aModel, _UpdateColumns.ToArray());
                                            // The update is executed row by row; no transaction is
                                            // opened here.
                                            BMobileShortSublinks.mobileShortSublinksDal.ExecuteNonQuery(updateComm);

                                            // The default-tag command is run only when
                                            // IgnoreTagCheck is 0, and it uses the same UUID as
                                            // the row update.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                BMobileShortSublinks.mobileShortSublinksDal.SetParameter(updateTagComm, "UUID", aModel.UUID);
                                                BMobileShortSublinks.mobileShortSublinksDal.ExecuteNonQuery(updateTagComm);
                                            }


                                            #endregion

                                            //添加树状编辑状态
                                            _TreeStatus.Add(EDataType.MobileShortSublinks, aModel.GroupUUID);

                                            // The shared counters are passed by ref to
                                            // MyTools.CountIncrement, and only rows that were
                                            // written advance them.
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                                            // SuccessCount counts the rows written by this task,
                                            // so rows that fail tracking are never included.
                                            MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                        }
                                    }
                                }

                                #endregion
                            }
                        }
                    }

                    #endregion
                }
                catch (Exception ex)
                {
                    // The exception is logged rather than rethrown, and aComm is not completed
                    // here.
                    LogContext.GetLogger().Print.Error(ex);

                    // Clearing the flag makes later checks on this instance return early, both at
                    // batch start and before each row.
                    _TaskResult = false;
                }
            }
        }
    }
}
