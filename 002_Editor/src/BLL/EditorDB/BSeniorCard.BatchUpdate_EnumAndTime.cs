/*
 * Resets chosen fields of a set of card rows to their GetDefaultData values, re-validates each row
 * and saves it with _SeniorCard commands. The rows are looked up through BOSInfo and must share
 * one GroupUUID. They are cut into batches of SIZE_TakePerTran that go to a ForEach overload with
 * _TaskMaxRunCount, and WaitTask then holds the call until the row count is reached or a batch
 * fails. Progress, SuccessCount and the _TaskResult flag are shared by all batches, and no commit
 * or rollback call is made.
 */
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.Error;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Editor.BLL.EditorDB
{
    partial class BSeniorCard
    {

        /// <summary>
        /// Returns OtherError for mixed groups, Cancel when cancelled first, a None result when no
        /// column has a default, and SystemError after a failed batch or an exception; otherwise it
        /// returns _EditResult.
        /// </summary>
        private AdvEditResult TaskBatchUpdate_EnumAndTime(TaskCommand aComm, WordCommonEditModel aData)
        {
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                // The rows from QueryData supply both the batch UUIDs and the progress total.
                var _LIst = BOSInfo.QueryData(aKey, aData.Uuids);
                //要确认当前数据传递过来的 doc_uuid 是一样的
                if (_LIst.Select(c => c.GroupUUID).Distinct().Count() > 1)
                {
                  
                    return new AdvEditResult() { EditFeedback = EFeedBack.OtherError, Message = "非法操作：doc_uuid不一致" };
                }
                if (aComm.IsCancel)
                {
                   
                    return new AdvEditResult() { EditFeedback = EFeedBack.Cancel };
                }

                List<string> _UpdateColumns = new List<string>();
                Dictionary<string, object> _UpdateData = new Dictionary<string, object>();
                Dictionary<string, object> _SetDefaultData = GetDefaultData();
                // Only columns with a default survive: for Coloums [A, X] with only A in
                // GetDefaultData, A is reset and X is ignored.
                foreach (string str in aData.Coloums)
                {
                    if (!_SetDefaultData.ContainsKey(str)) continue;
                    _UpdateData.Add(str, _SetDefaultData[str]);
                    _UpdateColumns.Add(str);
                }

                // A shared LastUpdateTime for every row, five seconds before the start.
                DateTime _UpdateTime = DateTime.Now.AddSeconds(-5);

                bool _TaskResult = true;

                // The batch size is always SIZE_TakePerTran here, whatever useTran is.
                List<List<long>> _TaskList = _LIst.Select(c => c.UUID).CutList(Resource.SIZE_TakePerTran).ToList();

                // With no usable column, the call returns explicitly with EditFeedback None before
                // any batch runs.
                if (_UpdateColumns.Count == 0) return new AdvEditResult() { EditFeedback = EFeedBack.None };
                int _TaskTotalCount = _LIst.Count;
                int _TaskCurrentCount = 0;
                _TaskList.ForEach(taskUuid =>
                {
                    try
                    {
                        if (!_TaskResult) return;
                        if (aComm.IsCancel) return;
                        List<Domain.SQL.Model.SqlWhere> wheres = new List<Domain.SQL.Model.SqlWhere>() {
                                _SeniorCard.GetWhereContain("uuid",taskUuid),
                        };
                        // Update and default-tag commands are built per batch and reused for each
                        // row.
                        using (System.Data.Common.DbCommand cmdUp = _SeniorCard.GetUpdateCommand(this._DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                        using (System.Data.Common.DbCommand cmdL = _SeniorCard.GetSelectCommand(this._DBHelper.Conn, wheres, null, null))
                        using (System.Data.Common.DbCommand cmdUpDefaultTag = _SeniorCard.GetDefaultTagCommand(this._DBHelper.Conn, 0))
                        using (System.Data.Common.DbDataReader reader = _SeniorCard.ExecuteReader(cmdL))
                        {
                            if (reader != null)
                            {
                                while (reader.Read())
                                {
                                    if (!_TaskResult) return;
                                    if (aComm.IsCancel) return;
                                    GObject Info = new GObject();
                                    ReaderToModel(reader, Info);
                                    // Defaults are applied first, then LastUpdateTime, then
                                    // validation on the changed row.
                                    foreach (var d in _UpdateData)
                                    {
                                        Info.SetAttrValue(this.APPID, this.aCurUser, d.Key, d.Value);
                                    }

                                    Info.LastUpdateTime = _UpdateTime;

                                    #region  实时质检
                                    // Only errors on Coloums become status entries.
                                    List<ValidResult> errors = ToValid(aKey, Info);

                                    List<LocalStatusModel> statusList = null;
                                    if (errors != null && errors.Count > 0)
                                    {
                                        statusList = new List<LocalStatusModel>();
                                        foreach (var e in errors.Where(err => aData.Coloums.Contains(err.ColumnName)))
                                        {
                                            LocalStatusModel model = new LocalStatusModel();
                                            model.ColumnName = e.ColumnName;
                                            model.ErrorCode = e.ErrorCode;
                                            statusList.Add(model);
                                        }
                                    }

                                    // The merge keeps entries for other columns and replaces those
                                    // for Coloums. For example, [A:e1, B:e2] with Coloums [B] and
                                    // new [B:e3] gives [A:e1, B:e3]; an empty list is stored as
                                    // "".
                                    List<LocalStatusModel> oldList = MyTools.Deserialize<List<LocalStatusModel>>(Info.LocalStatus);
                                    if (statusList != null && statusList.Count > 0)
                                    {
                                        //这里要注意的是  只有批量修改的字段 才进行验证 以及更新对应的属性
                                        if (oldList == null)
                                        {
                                            oldList = new List<LocalStatusModel>();
                                        }
                                        else
                                        {
                                            oldList.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                        }

                                        oldList.AddRange(statusList);
                                    }
                                    else  //此次验证为通过状态 则清空
                                    {
                                        if (oldList != null)
                                        {
                                            oldList.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                        }
                                    }

                                    if (oldList == null || oldList.Count == 0)
                                    {
                                        Info.LocalStatus = "";
                                    }
                                    else
                                    {
                                        Info.LocalStatus = MyTools.SerializeObject(oldList);
                                    }

                                    if (Info.Tag == ETagType.Default)
                                    {
                                        Info.Tag = ETagType.Default;
                                    }
                                    #endregion


                                    // Writes the whole row's parameters, then runs the default-tag
                                    // command for its UUID unless IgnoreTagCheck is nonzero.
                                    _SeniorCard.SetParameter(cmdUp, Info);
                                    _SeniorCard.ExecuteNonQuery(cmdUp);

                                    if (EditorConfig.IgnoreTagCheck == 0)
                                    {
                                        _SeniorCard.SetParameter(cmdUpDefaultTag, Resource.SqlIn_UUID, Info.UUID);
                                        _SeniorCard.ExecuteNonQuery(cmdUpDefaultTag);
                                    }



                                    _TreeStatus.Add(this.DataInterface, Info.GroupUUID);
                                 

                                    // Counted per saved row, matching the row-based total that
                                    // WaitTask waits for.
                                    _TaskCurrentCount.CountIncrement();
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    _EditResult.SuccessCount.CountIncrement();
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Logs the exception and clears _TaskResult, which stops other batches and
                        // ends the wait.
                        event_20200505_cataHandle_taskExecuteThreadHandle.Logger.Error(ex);
                        _TaskResult = false;
                    }
                }, _TaskMaxRunCount);
                // Waits until every counted row has reported progress, a batch fails, or the
                // command stops waiting.
                WaitTask(aComm, () => { return _TaskCurrentCount == _TaskTotalCount || !_TaskResult; });
          
                // After the wait, _TaskResult alone decides between _EditResult and SystemError.
                if (_TaskResult)
                {
                    return _EditResult;
                }
                else
                {
           
                    return new AdvEditResult() { EditFeedback = EFeedBack.SystemError };
                }

         
            }
            catch (Exception ex)
            {
                // Outer exceptions are logged and fall to the fallback return.
                event_20200505_cataHandle_taskExecuteThreadHandle.Logger.Error(ex);
            }
            return _EditResult.EditFeedback != EFeedBack.None ? _EditResult : new AdvEditResult() { EditFeedback = EFeedBack.SystemError };
        }

    }
}
