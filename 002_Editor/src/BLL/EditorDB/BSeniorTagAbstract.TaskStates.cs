using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;

using Pro.Common;

using Editor.BLL.Factory;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using App.Logging;
using CommEnum = Editor.Domain.CommEnum;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 数据处理类
    /// </summary>
    public partial class BSeniorTagAbstract
    {
        /// <summary>
        /// 批量修改标签任务
        /// </summary>
        private sealed partial class CoverageTagTaskState
        {
#if TAGABSTRACT_COVERAGE_TAG // EditCoverageTagTask: its edit CoverageTagEditFun and its Context (aComm, aData.NeedBackup, _GridAgent, MatchEditedColumn/MatchClearedColumn ...) stand in no part, and the rule of the coverage-tag edit is not shown; nothing constructs CoverageTagTaskState
            /// <summary>
            /// 按任务主键批量修改标签
            /// </summary>
            /// <param name="taskUuid"></param>
            internal void EditCoverageTagTask(List<long> taskUuid)
            {
                try
                {
                    // _TaskResult is false once any call on this state has failed. Later calls
                    // then return without touching the database.
                    if (!_TaskResult) return;
                    if (Context.aComm.IsCancel) return;

                    List<SqlWhere> wheres = new List<SqlWhere>();
                    SqlWhere taskWhere = iDal.GetWhereContain(ESqlConnectionSign.And, "", taskUuid);
                    wheres.Add(taskWhere);

                    DbCommand saveComm;
                    // With a backup, the edited row is inserted as a new record. Without one, only
                    // _UpdateColumns of the existing row, keyed by UUID, are overwritten.
                    if (Context.aData.NeedBackup)
                        saveComm = iDal.GetInsertCommand(Context._DBHelper.Conn);
                    else
                        saveComm = iDal.GetUpdateCommand(Context._DBHelper.Conn, 0L, _UpdateColumns.ToArray());

                    using (DbCommand selectComm = iDal.GetSelectCommand(Context._DBHelper.Conn, wheres, null, null, null))
                    using (DbCommand tagComm = iDal.GetDefaultTagCommand(Context._DBHelper.Conn, 0L))
                    using (DbDataReader reader = iDal.ExecuteReader(selectComm))
                    {
                        // A null reader means nothing is processed and the counters stay
                        // unchanged.
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                // The job checks for failure and cancel on every row, so it can
                                // stop partway through a batch. Rows saved before the stop stay
                                // saved.
                                if (!_TaskResult) return;
                                if (Context.aComm.IsCancel) return;

                                MSeniorTagAbstract model = new MSeniorTagAbstract();
                                ReaderToModel(reader, model, null);

                                // Rows the edit function rejects still move progress forward, so
                                // the current count can reach the total. They are not added to
                                // SuccessCount and are not saved.
                                if (!CoverageTagEditFun(model, Context.aData))
                                {
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    Context.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                    continue;
                                }

                                if (Context.aData.NeedBackup)
                                {
                                    // SetAddDefault and UpdateBak may overwrite LocalStatus while
                                    // preparing the backup copy. The row's own status is kept here
                                    // and put back below, so the error merge works on the errors
                                    // the row already had.
                                    string localStatus = model.LocalStatus;
                                    SetAddDefault(Context.aKey, model);
                                    UpdateBak(model);
                                    model.LocalStatus = localStatus;
                                }
                                else
                                {
                                    // The backup path leaves the timestamp to SetAddDefault and
                                    // UpdateBak. An in-place update stamps the batch's shared
                                    // update time.
                                    model.LastUpdateTime = _UpdateTime;
                                }

                                #region 校验
                                List<ValidResult> validResults = ToValid(Context.aKey, model, Context.aData.Coloums, true);
                                List<LocalStatusModel> newStatus = null;
                                if (validResults != null && validResults.Count > 0)
                                {
                                    newStatus = new List<LocalStatusModel>();
                                    foreach (ValidResult valid in validResults)
                                    {
                                        LocalStatusModel statusModel = new LocalStatusModel();
                                        statusModel.ColumnName = valid.ColumnName;
                                        statusModel.ErrorCode = valid.ErrorCode;
                                        newStatus.Add(statusModel);
                                    }
                                }

                                // This merges the error list. If validation found errors, old
                                // entries for the edited columns are replaced by the new ones. If
                                // it found none, entries matching MatchClearedColumn are dropped,
                                // so errors that were fixed disappear. A null or unparsable
                                // LocalStatus with no new errors stays null.
                                List<LocalStatusModel> localStatusList = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                                if (newStatus != null && newStatus.Count > 0)
                                {
                                    if (localStatusList == null)
                                        localStatusList = new List<LocalStatusModel>();
                                    else
                                        localStatusList.RemoveAll(Context.MatchEditedColumn);
                                    localStatusList.AddRange(newStatus);
                                }
                                else if (localStatusList != null)
                                {
                                    localStatusList.RemoveAll(Context.MatchClearedColumn);
                                }

                                // An empty list is stored as an empty string, not as a serialized
                                // empty array, so a row with no errors always has the same
                                // LocalStatus value.
                                if (localStatusList == null || localStatusList.Count == 0)
                                    model.LocalStatus = "";
                                else
                                    model.LocalStatus = JsonHelper.SerializeObject(localStatusList);
                                #endregion

                                // A Blank tag is saved as Default, so an edit never persists
                                // Blank.
                                if (model.Tag == CommEnum.ETagType.Default) model.Tag = CommEnum.ETagType.Default;

                                #region 更新
                                if (Context.aData.NeedBackup)
                                {
                                    iDal.SetParameter(saveComm, model);
                                    iDal.ExecuteNonQuery(saveComm);
                                }
                                else
                                {
                                    iDal.SetParameter(saveComm, "", model.UUID);
                                    iDal.SetParameter(saveComm, model, _UpdateColumns.ToArray());
                                    iDal.ExecuteNonQuery(saveComm);
                                    // The default-tag command runs only on the update path, and
                                    // only when IgnoreTagCheck is 0.
                                    if (EditorConfig.IgnoreTagCheck == 0)
                                    {
                                        iDal.SetParameter(tagComm, "", model.UUID);
                                        iDal.ExecuteNonQuery(tagComm);
                                    }
                                }
                                #endregion

                                // Only inserted backup rows are added to the grid agent. Every
                                // saved row marks its group in the tree status.
                                if (Context.aData.NeedBackup)
                                    Context._GridAgent.Add(CommEnum.EDataType.SeniorTagAbstract, model.GroupUUID, model.UUID);
                                Context._TreeStatus.Add(CommEnum.EDataType.SeniorTagAbstract, model.GroupUUID);

                                // Progress and success counts are updated only after the row is
                                // written. A write that throws counts toward neither.
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                Context.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                MyTools.CountIncrement(ref Context._EditResult.SuccessCount);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
#endif
        }

        /// <summary>
        /// 批量修改链接任务
        /// </summary>
        private sealed class UrlEditTaskState
        {
            public TaskCommand aComm;
            public MConditionTemplate aTemplate;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;
            public bool _TaskResult;
            public List<string> _UpdateColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public DateTime _UpdateTime;

            /// <summary>
            /// 按任务主键批量修改链接
            /// </summary>
            /// <param name="taskUuid"></param>
            internal void EditUrlTask(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult) return;
                    // On cancel, this task reports completion through Complate before it returns.
                    if (aComm.IsCancel)
                    {
                        aComm.Complate(null, null, "", 0);
                        return;
                    }

                    // The template is copied because URLString is rewritten for every row. Writing
                    // into the shared aTemplate would leak one row's link into other tasks.
                    MConditionTemplate newTemplate = new MConditionTemplate();
                    newTemplate.Copy(aTemplate);

                    List<SqlWhere> wheres = new List<SqlWhere>();
                    SqlWhere taskWhere = iDal.GetWhereContain(ESqlConnectionSign.And, "", taskUuid);
                    wheres.Add(taskWhere);

                    SqlColumn[] columns = new SqlColumn[]
                    {
                        new SqlColumn() { TableName = JW_SeniorTagAbstract.TableName, ColumnName = "" },
                        new SqlColumn() { TableName = JW_SeniorTagAbstract.TableName, ColumnName = "" },
                        new SqlColumn() { TableName = JW_SeniorTagAbstract.TableName, ColumnName = "" },
                        new SqlColumn() { TableName = JW_SeniorTagAbstract.TableName, ColumnName = "" },
                        new SqlColumn() { TableName = JW_SeniorTagAbstract.TableName, ColumnName = "" },
                        new SqlColumn() { TableName = JW_SeniorTagAbstract.TableName, ColumnName = "" },
                        new SqlColumn() { TableName = JW_SeniorTagAbstract.TableName, ColumnName = "" }
                    };

                    using (DbCommand selectComm = iDal.GetSelectUnionCommand(_DBHelper.Conn, wheres, null, null))
                    using (DbCommand updateComm = iDal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns.ToArray()))
                    using (DbCommand tagComm = iDal.GetDefaultTagCommand(_DBHelper.Conn, 0L))
                    using (DbDataReader reader = iDal.ExecuteReader(selectComm))
                    {
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                if (!_TaskResult) return;
                                if (aComm.IsCancel)
                                {
                                    aComm.Complate(null, null, "", 0);
                                    return;
                                }

                                MSeniorTagAbstract model = new MSeniorTagAbstract();
                                ReaderToModel(reader, model, columns);

                                // Names come from the joined select. A DBNull leaves the model's
                                // default value in place.
                                object value = reader[""];
                                if (value != DBNull.Value) model.PName = value.ToString();
                                value = reader[""];
                                if (value != DBNull.Value) model.GName = value.ToString();

                                #region 生成链接
                                // Each row gets its own link: the template's target URL plus
                                // parameters built from the row's plan and group names and IDs and
                                // the account key. The link is rebuilt from scratch each time, so
                                // parameters never pile up across rows.
                                StringBuilder url = new StringBuilder();
                                url.Append(newTemplate.TargetURL.ToString());
                                ParameterValue parameterValue = new ParameterValue()
                                {
                                    GName = model.GName,
                                    PName = model.PName,
                                    AID = MyConvert.ToLong(aKey.Key),
                                    GID = model.GroupID,
                                    PID = model.PlanID
                                };
                                UrlParameterEditing.UrlParameterEditor.ApplyConditionEdit(newTemplate, parameterValue, url);
                                newTemplate.URLModel.URLString = url.ToString();
                                #endregion

                                // A rejected row advances progress only. It is neither validated
                                // nor saved.
                                if (!URLEditFun(model, newTemplate))
                                {
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                    continue;
                                }

                                #region 校验
                                // Validation covers only the columns the URL template edits.
                                List<ValidResult> validResults = ToValid(aKey, model, newTemplate.URLModel.Coloums, true);
                                List<LocalStatusModel> newStatus = null;
                                if (validResults != null && validResults.Count > 0)
                                {
                                    newStatus = new List<LocalStatusModel>();
                                    foreach (ValidResult valid in validResults)
                                    {
                                        LocalStatusModel statusModel = new LocalStatusModel();
                                        statusModel.ColumnName = valid.ColumnName;
                                        statusModel.ErrorCode = valid.ErrorCode;
                                        newStatus.Add(statusModel);
                                    }
                                }

                                List<LocalStatusModel> localStatusList = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                                if (newStatus != null && newStatus.Count > 0)
                                {
                                    if (localStatusList == null)
                                        localStatusList = new List<LocalStatusModel>();
                                    else
                                        localStatusList.RemoveAll(m => newTemplate.URLModel.Coloums.Contains(m.ColumnName));
                                    localStatusList.AddRange(newStatus);
                                }
                                else if (localStatusList != null)
                                {
                                    // With no new errors, every old error on the edited columns is
                                    // cleared. This uses the same column set as the replace branch
                                    // above.
                                    localStatusList.RemoveAll(m => newTemplate.URLModel.Coloums.Contains(m.ColumnName));
                                }

                                if (localStatusList == null || localStatusList.Count == 0)
                                    model.LocalStatus = "";
                                else
                                    model.LocalStatus = JsonHelper.SerializeObject(localStatusList);
                                #endregion

                                if (model.Tag == CommEnum.ETagType.Default) model.Tag = CommEnum.ETagType.Default;

                                #region 更新
                                // Every row updated by this task gets the same batch timestamp.
                                model.LastUpdateTime = _UpdateTime;
                                // The key parameter must be bound to this row's UUID before the
                                // column values, because the command is reused for every row.
                                iDal.SetParameter(updateComm, "", model.UUID);
                                iDal.SetParameter(updateComm, model, _UpdateColumns.ToArray());
                                iDal.ExecuteNonQuery(updateComm);
                                if (EditorConfig.IgnoreTagCheck == 0)
                                {
                                    iDal.SetParameter(tagComm, "", model.UUID);
                                    iDal.ExecuteNonQuery(tagComm);
                                }
                                #endregion

                                _TreeStatus.Add(CommEnum.EDataType.SeniorTagAbstract, model.GroupUUID);
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                MyTools.CountIncrement(ref _EditResult.SuccessCount);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }
    }
}
