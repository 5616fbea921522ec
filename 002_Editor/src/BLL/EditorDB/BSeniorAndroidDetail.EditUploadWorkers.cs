using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading;
using System.Windows.Controls;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.Error;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorAndroidDetail
    {
        #region 批量修改

        private sealed partial class ImageEditWorker
        {
            /// <summary>
            /// Applies the bulk replacement to the given UUIDs. Each row is written with refreshed
            /// validation errors, tag and update time.
            /// </summary>
            internal void TaskstartFun(List<long> taskUuid)
            {
                try
                {
                    #region 验证
                    if (!_TaskResult)
                    {
                        return;
                    }

                    if (State.aComm.IsCancel)
                    {
                        return;
                    }
                    #endregion

                    var sqlWhere = new List<SqlWhere>();
                    var whereUUID = DalFactory.EditorDB.SeniorAndroidDetail.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorAndroidDetail.UUID), taskUuid);
                    sqlWhere.Add(whereUUID);
                    using (var _SelectComm = DalFactory.EditorDB.SeniorAndroidDetail.GetSelectCommand(State._DBHelper.Conn, sqlWhere, null, null))
                    {
                        #region UPDATE
                        // The update and tag commands are built once for all rows. Only the UUID
                        // and column parameters are rebound for each row inside the loop.
                        using (var _UpdateComm = DalFactory.EditorDB.SeniorAndroidDetail.GetUpdateCommand(State._DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                        {
                            using (var _TagCommand = DalFactory.EditorDB.SeniorAndroidDetail.GetDefaultTagCommand(State._DBHelper.Conn, 0))
                            {
                                using (var _Reader = DalFactory.EditorDB.SeniorAndroidDetail.ExecuteReader(_SelectComm))
                                {
                                    if (_Reader != null)
                                    {
                                        while (_Reader.Read())
                                        {
                                            #region 验证
                                            // The failure flag and cancel flag are checked again
                                            // for every row. Cancelling or failing mid-read stops
                                            // further writes, and rows already written stay
                                            // written.
                                            if (!_TaskResult)
                                            {
                                                return;
                                            }

                                            if (State.aComm.IsCancel)
                                            {
                                                return;
                                            }
                                            #endregion

                                            var _Model = new MSeniorAndroidDetail();
                                            // Passing null reads every column into the model.
                                            BSeniorAndroidDetail.ReaderToModel(_Reader, _Model, null);

                                            #region 验证，如果没有”替换“操作则不执行更新（其它修改内容需要单独处理，例如：翻译）
                                            // Rows where the replacement changes nothing are not
                                            // written. They still advance the progress count, so
                                            // progress still reaches the total.
                                            if (!ImageEditFun(_Model, State.aData))
                                            {
                                                Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                                State.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                                continue;
                                            }
                                            #endregion

                                            #region 验证
                                            // Only the columns in the edit data are validated, and
                                            // the results feed the row's LocalStatus error list.
                                            var vr_list = ToValid(State.aKey, _Model, State.aData.Coloums, true);
                                            List<LocalStatusModel> error_list = null;
                                            if (vr_list != null && vr_list.Count > 0)
                                            {
                                                error_list = new List<LocalStatusModel>();
                                                foreach (var item in vr_list)
                                                {
                                                    var error = new LocalStatusModel();
                                                    error.ColumnName = item.ColumnName;
                                                    error.ErrorCode = item.ErrorCode;
                                                    error_list.Add(error);
                                                }
                                            }
                                            // Deserializing a null or empty LocalStatus yields
                                            // null, which the branches below handle by starting a
                                            // new list or leaving it null.
                                            var oldList = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus);
                                            if (error_list != null && error_list.Count > 0)
                                            {
                                                if (oldList == null)
                                                {
                                                    oldList = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    // Errors already stored for the columns this edit
                                                    // touches are replaced by the new results. Errors
                                                    // for other columns stay as they were, so a row's
                                                    // status keeps earlier problems from unrelated
                                                    // edits.
                                                    oldList.RemoveAll(e => _UpdateColumns.Contains(e.ColumnName));
                                                }
                                                oldList.AddRange(error_list);
                                            }
                                            else
                                            {
                                                if (oldList != null)
                                                {
                                                    oldList.RemoveAll(e => _UpdateColumns.Contains(e.ColumnName));
                                                }
                                            }

                                            // An empty string, not "[]", is stored when no errors
                                            // remain, so a row with no errors always holds the
                                            // same value.
                                            if (oldList == null || oldList.Count == 0)
                                            {
                                                _Model.LocalStatus = "";
                                            }
                                            else
                                            {
                                                _Model.LocalStatus = JsonHelper.SerializeObject(oldList);
                                            }

                                            // Only Default rows become Update. Rows with any other
                                            // tag keep it, so a newly added row stays marked as
                                            // added after the edit.
                                            if (_Model.Tag == ETagType.Default)
                                            {
                                                _Model.Tag = ETagType.Update;
                                            }

                                            // Every row in this run gets the same timestamp, taken
                                            // once for the whole edit.
                                            _Model.LastUpdateTime = _UpdateTime;
                                            DalFactory.EditorDB.SeniorAndroidDetail.SetParameter(_UpdateComm, nameof(JW_SeniorAndroidDetail.UUID), _Model.UUID);
                                            BSeniorAndroidDetail.fDal.SetParameter(_UpdateComm, _Model, _UpdateColumns.ToArray());
                                            DalFactory.EditorDB.SeniorAndroidDetail.ExecuteNonQuery(_UpdateComm);

                                            /*如果没有取消标签验证则更新标签为修改、
                                            * 否则无论修改的内容是否通过验证、都更新标签为修改
                                            */
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                DalFactory.EditorDB.SeniorAndroidDetail.SetParameter(_TagCommand, nameof(JW_SeniorAndroidDetail.UUID), _Model.UUID);
                                                DalFactory.EditorDB.SeniorAndroidDetail.ExecuteNonQuery(_TagCommand);
                                            }
                                            #endregion

                                            #region 更新内存状态树
                                            // The group of each changed row is recorded so its
                                            // node in the tree can show as edited.
                                            State._TreeStatus.Add(EDataType.SeniorAndroidDetail, _Model.GroupUUID);
                                            #endregion

                                            Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                            State.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);

                                            // Only rows actually written count as successes.
                                            // Skipped rows add to progress only.
                                            Pro.Common.MyTools.CountIncrement(ref State._EditResult.SuccessCount);
                                        }
                                    }
                                }
                            }
                        }
                        #endregion
                    }
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);
                    // Setting the flag to false makes every later call that shares this object
                    // return at its first check, so one failure stops the rest of the batch edit.
                    _TaskResult = false;
                }
            }
        }

        #endregion

        // Written for another product's tables and columns: the one-click URL change reads PlanName/GroupName/URL/
        // PanelMaterialID columns of the detail and the JW_SeniorAndroidPlan/JW_SeniorAndroidGroup tables (TrackURL's
        // TaskUpdateURLByPage, .TrackUrlCheckPara, does this job here); nothing constructs it.
#if BSENIORANDROIDDETAIL_PANELMATERIAL_APPUPLOAD
        #region 一键更改URL地址
        private sealed class ChangeURLAddressTask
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
            /// Regenerates the target URL for each row in the given UUIDs from the condition
            /// template, then validates and saves the rows whose URL changed.
            /// </summary>
            internal void TaskChangeURLAddress(List<long> taskUuid)
            {
                try
                {
                    #region 验证
                    if (!_TaskResult)
                    {
                        return;
                    }

                    // On cancel, the command is completed with a tip before returning, unlike the
                    // bulk edit task, which only returns.
                    if (aComm.IsCancel)
                    {
                        // The tip is the same one used when cancellation is noticed inside the row
                        // loop.
                        aComm.Complate(null, null, TipLib.TipModel.MBSeniorAndroidDetail182, 0);
                        return;
                    }
                    #endregion

                    // The generated URL is written into URLModel.URLString for every row. That
                    // write goes to this copy rather than to aTemplate.
                    var _NewTemplate = new MConditionTemplate();
                    _NewTemplate.Copy(aTemplate);

                    var sqlWhere = new List<SqlWhere>();
                    var whereUUID = DalFactory.EditorDB.SeniorAndroidDetail.GetWhereContain(ESqlConnectionSign.And, JW_SeniorAndroidDetail.col_UUID, taskUuid);
                    sqlWhere.Add(whereUUID);

                    // Only these columns are read into the model. Other fields keep their
                    // defaults, and the group and plan names come from the joined columns read
                    // below.
                    var columns = new SqlColumn[]
                    {
                        new SqlColumn(){TableName=JW_SeniorAndroidDetail.TableName,ColumnName=JW_SeniorAndroidDetail.col_UUID},
                        new SqlColumn(){TableName=JW_SeniorAndroidDetail.TableName,ColumnName=JW_SeniorAndroidDetail.col_PlanID},
                        new SqlColumn(){TableName=JW_SeniorAndroidDetail.TableName,ColumnName=JW_SeniorAndroidDetail.col_PlanName},
                        new SqlColumn(){TableName=JW_SeniorAndroidDetail.TableName,ColumnName=JW_SeniorAndroidDetail.col_GroupID},
                        new SqlColumn(){TableName=JW_SeniorAndroidDetail.TableName,ColumnName=JW_SeniorAndroidDetail.col_GroupName},
                        new SqlColumn(){TableName=JW_SeniorAndroidDetail.TableName,ColumnName=JW_SeniorAndroidDetail.col_URL},
                        new SqlColumn(){TableName=JW_SeniorAndroidDetail.TableName,ColumnName=JW_SeniorAndroidDetail.col_PanelMaterialID},
                        new SqlColumn(){TableName=JW_SeniorAndroidDetail.TableName,ColumnName=JW_SeniorAndroidDetail.col_LocalStatus},
                    };
                    // This select joins the group and plan tables, which gives the reader the name
                    // columns used below.
                    using (var _SelectComm = DalFactory.EditorDB.SeniorAndroidDetail.GetSelectUnionComm(_DBHelper.Conn, sqlWhere))
                    {
                        #region UPDATE
                        using (var _UpdateComm = DalFactory.EditorDB.SeniorAndroidDetail.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                        {
                            using (var _TagCommand = DalFactory.EditorDB.SeniorAndroidDetail.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (var _Reader = DalFactory.EditorDB.SeniorAndroidDetail.ExecuteReader(_SelectComm))
                                {
                                    if (_Reader != null)
                                    {
                                        while (_Reader.Read())
                                        {
                                            #region 验证
                                            if (!_TaskResult)
                                            {
                                                return;
                                            }

                                            if (aComm.IsCancel)
                                            {
                                                aComm.Complate(null, null, TipLib.TipModel.MBSeniorAndroidDetail182, 0);
                                                return;
                                            }
                                            #endregion

                                            var _Model = new MSeniorAndroidDetail();
                                            BSeniorAndroidDetail.ReaderToModel(_Reader, _Model, columns);

                                            #region 获取计划组名称
                                            object GName = new object();
                                            GName = _Reader[JW_SeniorAndroidGroup.col_Name];
                                            // A NULL name leaves the model field unchanged instead
                                            // of storing an empty string.
                                            // 计划名称列 reads GName and 推广单元列 PName
                                            if (GName != DBNull.Value)
                                            {
                                                _Model.PName = GName.ToString();
                                            }
                                            object PName = new object();
                                            PName = _Reader[JW_SeniorAndroidPlan.col_Name];
                                            if (PName != DBNull.Value)
                                            {
                                                _Model.GName = PName.ToString();
                                            }
                                            #endregion

                                            #region 生成地址
                                            var url_sb = new System.Text.StringBuilder();
                                            // The URL starts from the template's target URL. The
                                            // factory then appends the parameters for the mode,
                                            // built from this row's names, IDs and the account
                                            // key.
                                            url_sb.Append(_NewTemplate.TargetURL.ToString());
                                            ParameterValue _ParameterValue = new ParameterValue()
                                            {
                                                GName = _Model.GName,
                                                PName = _Model.PName,
                                                AID = aKey.Key,
                                                GID = _Model.GroupID.ToString(),
                                                PID = _Model.PlanID.ToString()
                                            };
                                            URLHelper.Factories.URLFactory.GetByMode(_NewTemplate, _ParameterValue, url_sb);
                                            _NewTemplate.URLModel.URLString = url_sb.ToString();
                                            #endregion

                                            #region 验证是否需要进行更新
                                            // Rows whose stored URL already matches the generated
                                            // one are skipped but still counted toward progress.
                                            if (!URLEditFun(_Model, _NewTemplate))
                                            {
                                                _TaskCurrentCount.CountIncrement();
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                                continue;
                                            }
                                            #endregion

                                            #region 验证
                                            // Validation covers the columns the URL model lists,
                                            // and the same list decides which old errors are
                                            // cleared.
                                            var vr_list = ToValid(aKey, _Model, _NewTemplate.URLModel.Coloums, true);
                                            List<LocalStatusModel> error_list = null;
                                            if (vr_list != null && vr_list.Count > 0)
                                            {
                                                error_list = new List<LocalStatusModel>();
                                                foreach (var item in vr_list)
                                                {
                                                    var error = new LocalStatusModel();
                                                    error.ColumnName = item.ColumnName;
                                                    error.ErrorCode = item.ErrorCode;
                                                    error_list.Add(error);
                                                }
                                            }
                                            var oldList = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus);
                                            if (error_list != null && error_list.Count > 0)
                                            {
                                                if (oldList == null)
                                                {
                                                    oldList = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    // Stored errors for the URL columns are dropped
                                                    // before the fresh ones are added, so only the
                                                    // latest result is kept for those columns.
                                                    oldList.RemoveAll(e => _NewTemplate.URLModel.Coloums.Contains(e.ColumnName));
                                                }
                                                oldList.AddRange(error_list);
                                            }
                                            else
                                            {
                                                if (oldList != null)
                                                {
                                                    oldList.RemoveAll(e => _NewTemplate.URLModel.Coloums.Contains(e.ColumnName));
                                                }
                                            }

                                            if (oldList == null || oldList.Count == 0)
                                            {
                                                _Model.LocalStatus = "";
                                            }
                                            else
                                            {
                                                _Model.LocalStatus = JsonHelper.SerializeObject(oldList);
                                            }

                                            if (_Model.Tag == ETagType.SAME)
                                            {
                                                _Model.Tag = ETagType.Update;
                                            }

                                            _Model.LastUpdateTime = _UpdateTime;
                                            DalFactory.EditorDB.SeniorAndroidDetail.SetParameter(_UpdateComm, JW_SeniorAndroidDetail.col_UUID, _Model.UUID);
                                            BSeniorAndroidDetail.fDal.SetParameter(_UpdateComm, _Model, _UpdateColumns.ToArray());
                                            DalFactory.EditorDB.SeniorAndroidDetail.ExecuteNonQuery(_UpdateComm);

                                            /*如果没有取消标签验证则更新标签为修改、
                                            * 否则无论修改的内容是否通过验证、都更新标签为修改
                                            */
                                            if (EditorConfig.IgnoreTagCheck == CSwitch.OFF)
                                            {
                                                DalFactory.EditorDB.SeniorAndroidDetail.SetParameter(_TagCommand, JW_SeniorAndroidDetail.col_UUID, _Model.UUID);
                                                DalFactory.EditorDB.SeniorAndroidDetail.ExecuteNonQuery(_TagCommand);
                                            }
                                            #endregion

                                            #region 更新内存状态树
                                            _TreeStatus.Add(EDataType.SeniorAndroidDetail, _Model.GroupUUID);
                                            #endregion

                                            _TaskCurrentCount.CountIncrement();
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);

                                            _EditResult.SuccessCount.CountIncrement();
                                        }
                                    }
                                }
                            }
                        }
                        #endregion
                    }
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        #endregion
#endif

        /// <summary>
        /// Sends app library entries in fixed-size batches for detail rows that have no app library
        /// relation yet.
        /// </summary>
        private sealed class AppLibUploadTask
        {
            public TaskCommand aComm;
            public EditAppModel mResult;
            public int _CurrentCount;
            public int _MaxCount;

            /// <summary>
            /// Reads the rows for the given UUIDs and uploads the qualifying ones. Errors are
            /// logged only. Nothing here marks the task as failed.
            /// </summary>
            internal void Upload_AppLibDetail_AddFun(List<long> taskUuid)
            {
                try
                {
                    #region 验证
                    // The task returns without work if the command is cancelled or already
                    // complete.
                    if (aComm.IsCancel || aComm.IsComplate)
                    {
                        return;
                    }
                    #endregion

                    var sqlWhere = new List<SqlWhere>();
                    var whereUUID = DalFactory.EditorDB.SeniorAndroidDetail.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorAndroidDetail.UUID, taskUuid);
                    sqlWhere.Add(whereUUID);
                    var _DataList = new List<MSeniorAndroidDetail>();
                    GetDataReaderUnion(aComm.Key, sqlWhere, null, null, (_Reader) =>
                    {
                        while (_Reader.Read())
                        {
                            #region 验证
                            if (aComm.IsCancel || aComm.IsComplate)
                            {
                                // This return leaves only the reader callback. Execution continues
                                // after the GetDataReaderUnion call.
                                return;
                            }
                            #endregion

                            var _Model = new MSeniorAndroidDetail();
                            ReaderToModel(_Reader, _Model);

                            #region 进度报告
                            // Progress is counted before filtering, so deleted or already-linked
                            // rows still move the bar toward _MaxCount. Interlocked keeps the
                            // count correct when several tasks share this object.
                            Interlocked.Increment(ref _CurrentCount);
                            aComm.ReportValue(_CurrentCount, _MaxCount, null);
                            #endregion

                            #region 不处理不在导出范围内的数据
                            // Rows marked for deletion are never uploaded.
                            if (_Model.Tag == ETagType.Delete)
                            {
                                continue;
                            }

                            // Rows that already list app library relations are skipped. A null
                            // value, an empty string or "[]" all count as having none.
                            if (!string.IsNullOrEmpty(_Model.AppLibRelations) &&
                                !_Model.AppLibRelations.Equals("[]"))
                            {
                                continue;
                            }

                            #region 添加数据模型
                            {
                                _DataList.Add(_Model);
                                // A batch is sent only when the list size equals TemplateAddCount
                                // exactly. The list is copied before the upload and then replaced
                                // with a new list, so the batch being uploaded is never the list
                                // that later rows are added to. Any remainder smaller than a full
                                // batch is sent after the reader finishes.
                                if (_DataList.Count == OnlineConfig.Upload.TemplateAddCount)
                                {
                                    var _TempList = new List<MSeniorAndroidDetail>();
                                    _TempList.AddRange(_DataList);
                                    var _APP = new BAndroidAppUpload();
                                    _APP.Upload_SeniorAndroidDetail_AddFun(aComm, _TempList, mResult);
                                    _DataList = new List<MSeniorAndroidDetail>();
                                }
                            }
                            #endregion
                            #endregion
                        }
                    });

                    // Uploads the remaining rows when the total is not a multiple of the batch
                    // size.
                    if (_DataList != null && _DataList.Count > 0)
                    {
                        var _APP = new BAndroidAppUpload();
                        _APP.Upload_SeniorAndroidDetail_AddFun(aComm, _DataList, mResult);
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged and swallowed, so a failure here does not reach the
                    // caller.
                    LogContext.GetLogger().Print.Error(ex);
                }
            }
        }
    }
}
