/*
 * Rewrites a stored URL for each selected 高级宗地 row and saves the result. Rows whose UUID is in
 * taskUuid are read one at a time. For each row, a URL is built from the template's TargetURL and
 * the row's IDs and names, and URLEditFun applies it to the model. The row's per-column validation
 * errors are then merged into its LocalStatus JSON, and the changed columns are written back. The
 * caller's state is shared through the ref flag _TaskResult, the ref progress counter,
 * _EditResult.SuccessCount and _TreeStatus, so several calls can form one task and stop together
 * once the flag turns false.
 */
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.Logging;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.Common;
using Jw.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 高级宗地
    /// </summary>
    public partial class BSeniorDetail
    {

        #region 业务删除和编辑

        /// <summary>
        /// 业务URL编辑-高级宗地
        /// </summary>
        /// <param name="taskUuid">数据uuid集合</param>
        /// <param name="aTemplate">URL模板配置</param>
        public void BusURLEdit(TaskCommand aComm, List<long> taskUuid, MConditionTemplate aTemplate, DBKey aKey, DBHelper _DBHelper, TreeEditStatusFactory _TreeStatus, AdvEditResult _EditResult, ref bool _TaskResult, List<string> _UpdateColumns, DateTime _UpdateTime, ref int _TaskCurrentCount, int _TaskTotalCount)
        {
            try
            {
                // A call made after an earlier failure in the same task does nothing, because the
                // failure cleared the shared flag. A cancelled task reports itself as aborted
                // before any row is read.
                if (!_TaskResult) return;
                if (aComm.IsCancel)
                {
                    aComm.Complate(null, null, "任务处理已被中止", 0);
                    return;
                }
                // Each row writes its URLString into _NewTemplate, which Copy builds from
                // aTemplate, rather than into aTemplate itself.
                MConditionTemplate _NewTemplate = new MConditionTemplate();
                _NewTemplate.Copy(aTemplate);
                List<SqlWhere> whs = new List<SqlWhere>();
                // Selects only the rows whose UUID is in taskUuid. An empty list leads to no
                // updates.
                SqlWhere whereGrid = iSeniorDetail.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                whs.Add(whereGrid);
                // ReaderToModel fills only these columns. PName is not listed, so it is read from
                // the reader by name further down.
                SqlColumn[] _QueryColumns = new SqlColumn[]
                {
                    new SqlColumn() { TableName =Domain.EditorDB.JW_SeniorDetail.TableName, ColumnName="UUID" },
                    new SqlColumn() { TableName =Domain.EditorDB.JW_SeniorDetail.TableName, ColumnName="GroupID" },
                    new SqlColumn() { TableName =Domain.EditorDB.JW_SeniorDetail.TableName, ColumnName="PlanID" },
                    new SqlColumn() { TableName =Domain.EditorDB.JW_SeniorDetail.TableName, ColumnName="GroupUUID" },
                    new SqlColumn() { TableName =Domain.EditorDB.JW_SeniorDetail.TableName, ColumnName="PlanUUID" },
                    new SqlColumn() { TableName =Domain.EditorDB.JW_SeniorDetail.TableName, ColumnName="GName" },
                    new SqlColumn() { TableName =Domain.EditorDB.JW_SeniorDetail.TableName, ColumnName="LocalStatus" },
                    new SqlColumn() { TableName =Domain.EditorDB.JW_SeniorDetail.TableName, ColumnName="Tag" },

                };
                using (DbCommand _SelectCommand = iSeniorDetail.GetSelectUnionCommand(_DBHelper.Conn, whs, null, null))
                {
                    // Built once and reused for every row, with only its parameter values changed
                    // per row. It writes exactly the columns named in _UpdateColumns.
                    using (DbCommand _UpdateCommand = iSeniorDetail.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                    {
                        // Used after the main update to reset the row's tag, unless tag checking
                        // is switched off.
                        using (DbCommand _UpdateTagCommand = iSeniorDetail.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        {
                            using (DbDataReader _Reader = iSeniorDetail.ExecuteReader(_SelectCommand))
                            {
                                // A null reader is treated as an empty result, so nothing is
                                // updated or counted.
                                if (_Reader != null)
                                {
                                    while (_Reader.Read())
                                    {
                                        // Checked again for each row so that a cancel or failure
                                        // takes effect between rows. Rows already written stay
                                        // written.
                                        if (!_TaskResult) return;
                                        if (aComm.IsCancel)
                                        {
                                            aComm.Complate(null, null, "任务处理已被中止", 0);
                                            return;
                                        }

                                        #region 业务URL编辑

                                        #region 获取业务字段值
                                        MSeniorDetail model = new MSeniorDetail();
                                        ReaderToModel(_Reader, model, _QueryColumns);
                                        object objValue = new object();
                                        // A DBNull value leaves the model's default name in place
                                        // instead of storing the text of DBNull.
                                        objValue = _Reader["PName"];
                                        if (objValue != DBNull.Value)
                                        {
                                            model.PName = objValue.ToString();
                                        }
                                        objValue = _Reader["GName"];
                                        if (objValue != DBNull.Value)
                                        {
                                            model.GName = objValue.ToString();
                                        }
                                        #endregion
                                        #region 构造URL
                                        StringBuilder stringBuilder = new StringBuilder();
                                        // Each row's URL starts again from the template's
                                        // TargetURL, so nothing from the previous row is carried
                                        // over.
                                        stringBuilder.Append(_NewTemplate.TargetURL.ToString());

                                        // AID comes from the DB key, converted to long. GID and
                                        // PID are the row's group and plan IDs.
                                        ParameterValue pValue = new ParameterValue()
                                        {
                                            AID = MyConvert.ToLong(aKey.Key),
                                            GID = model.GroupID,
                                            PID = model.PlanID,
                                            // 计划名称列 reads GName and 推广单元列 PName (UrlParameterEditor)
                                            PName = model.GName,
                                            GName = model.PName
                                        };

                                        // Appends to or changes the URL in stringBuilder using the
                                        // template's conditions and these values. The result is
                                        // then stored on the template for URLEditFun to read.
                                        UrlParameterEditing.UrlParameterEditor.ApplyConditionEdit(_NewTemplate, pValue, stringBuilder);
                                        _NewTemplate.URLModel.URLString = stringBuilder.ToString();
                                        #endregion
                                        // When URLEditFun returns false, progress is reported with
                                        // the counter unchanged. The row is not written, its
                                        // status is not changed, and it does not count as a
                                        // success.
                                        if (!URLEditFun(model, _NewTemplate))
                                        {
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                            continue;
                                        }

                                        #region URL编辑后模型检查
                                        // Validates only the columns the URL template edits. The
                                        // returned errors become LocalStatus entries made of a
                                        // column name and an error code.
                                        List<ValidResult> validResults = ToValid(aKey, model, _NewTemplate.URLModel.Coloums, true);
                                        List<LocalStatusModel> localStatusModels = null;
                                        if (validResults != null && validResults.Count > 0)
                                        {
                                            localStatusModels = new List<LocalStatusModel>();
                                            foreach (var item in validResults)
                                            {
                                                LocalStatusModel localStatusModel = new LocalStatusModel();
                                                localStatusModel.ColumnName = item.ColumnName;
                                                localStatusModel.ErrorCode = item.ErrorCode;
                                                localStatusModels.Add(localStatusModel);
                                            }
                                        }
                                        // Reads the row's existing error list. Entries for columns
                                        // this edit did not touch are always kept.
                                        List<LocalStatusModel> localStatusModelOlds = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                                        // Old entries for the edited columns are replaced by the
                                        // new ones. For example, suppose the old list is
                                        // [Title:E2, Url:E1], the edited columns are [Url] and the
                                        // new errors are [Url:E3]. The merged list is then
                                        // [Title:E2, Url:E3].
                                        if (localStatusModels != null && localStatusModels.Count > 0)
                                        {
                                            if (localStatusModelOlds == null)
                                            {
                                                localStatusModelOlds = new List<LocalStatusModel>();
                                            }
                                            else
                                            {
                                                //先删除
                                                localStatusModelOlds.RemoveAll(e => _NewTemplate.URLModel.Coloums.Contains(e.ColumnName));
                                            }
                                            localStatusModelOlds.AddRange(localStatusModels);
                                        }
                                        else if (localStatusModelOlds != null)
                                        {
                                            // With no new errors, the old errors for the edited
                                            // columns are dropped. This clears their flags once
                                            // the edited value passes validation.
                                            localStatusModelOlds.RemoveAll(e => _NewTemplate.URLModel.Coloums.Contains(e.ColumnName));
                                        }
                                        // An empty list is stored as "" rather than as an empty
                                        // JSON array.
                                        if (localStatusModelOlds == null || localStatusModelOlds.Count == 0)
                                        {
                                            model.LocalStatus = "";
                                        }
                                        else
                                        {
                                            model.LocalStatus = JsonHelper.SerializeObject(localStatusModelOlds);
                                        }
                                        #endregion

                                        #region 更新Tag状态
                                        // Only a tag of 0 is raised to Update. Any other tag value
                                        // on the row is kept as it is.
                                        if (model.Tag == 0)
                                        {
                                            model.Tag = ETagType.Update;
                                        }
                                        #endregion

                                        #region 更新服务器对象
                                        model.LastUpdateTime = _UpdateTime;
                                        // The UUID selects the row to update, and the model
                                        // supplies the values for the listed columns, including
                                        // LastUpdateTime when that column is listed.
                                        iSeniorDetail.SetParameter(_UpdateCommand, "UUID", model.UUID);
                                        iSeniorDetail.SetParameter(_UpdateCommand, model, _UpdateColumns.ToArray());
                                        iSeniorDetail.ExecuteNonQuery(_UpdateCommand);
                                        #endregion

                                        #region 更新Tag
                                        // Runs the tag command only when IgnoreTagCheck is 0. Any
                                        // other value skips it.
                                        if (EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            iSeniorDetail.SetParameter(_UpdateTagCommand, "UUID", model.UUID);
                                            iSeniorDetail.ExecuteNonQuery(_UpdateTagCommand);
                                        }

                                        // Records the row's GroupUUID under SeniorDetail in the
                                        // shared tree status.
                                        _TreeStatus.Add(EDataType.SeniorDetail, model.GroupUUID);
                                        // The progress counter rises only for rows that were
                                        // actually written.
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        #endregion

                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                        MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                        #endregion
                                    }
                                }
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // An error stops the rest of the rows. It also clears the shared flag, so later
                // calls in the same task return at their first check.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                _TaskResult = false;
            }
        }
        #endregion
    }
}
