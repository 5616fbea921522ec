/*
 * Resets chosen fields to their GetDefaultData values on rows read from aDataSrc, re-validates
 * them and saves each one through UpdateGObject. All rows are queried first to check that they
 * share one group value. Their UUIDs are then cut into batches of SIZE_TakePerTran, and each batch
 * is queried again and processed through a ForEach overload with _TaskMaxRunCount. Progress here
 * counts batches: each batch adds one in its finally block, and WaitTask waits until that count
 * equals the number of batches.
 */
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Editor.BLL.EditorDB
{
    partial class BSeniorCard
    {

        /// <summary>
        /// Returns OtherError for mixed groups, Cancel when cancelled first, and SystemError after
        /// a failed batch or an exception; otherwise it returns _EditResult with SuccessCount.
        /// Several steps also write sLogger.Error entries.
        /// </summary>
        private AdvEditResult TaskBatchUpdate_EnumAndTime_LocalToLocal(TaskCommand aComm, WordCommonEditModel aData)
        {
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                // One query for all requested UUIDs; its rows drive both the group check and the
                // batch list.
                var _LIST = aDataSrc.Query(GObject.TABLENAME, _SeniorCard.GetWhereContain(ESqlConnectionSign.And, "uuid", aData.Uuids));
                //要确认当前数据传递过来的 doc_uuid 是一样的
                if (_LIST.Select(c => c.GetAttrValue(eGroupUUID)).Distinct().Count() > 1)
                {
                    sLogger.Error("非法操作：doc_uuid不一致");
                    return new AdvEditResult() { EditFeedback = EFeedBack.OtherError, Message = "非法操作：doc_uuid不一致" };
                }
                if (aComm.IsCancel)
                {
                    sLogger.Error("任务终止");
                    return new AdvEditResult() { EditFeedback = EFeedBack.Cancel };
                }

                List<string> _UpdateColumns = new List<string>();
                Dictionary<string, object> _UpdateData = new Dictionary<string, object>();
                Dictionary<string, object> _SetDefaultData = GetDefaultData();
                // Columns without a default are skipped. When none remain, rows are still stamped,
                // validated and saved.
                foreach (string str in aData.Coloums)
                {
                    if (!_SetDefaultData.ContainsKey(str)) continue;
                    _UpdateData.Add(str, _SetDefaultData[str]);
                    _UpdateColumns.Add(str);
                }

                DateTime _UpdateTime = DateTime.Now.AddSeconds(-5);

                bool _TaskResult = true;

                // Each UUID is written to sLogger while the batch list is built.
                List<List<long>> _TaskList = _LIST.Select(c => { sLogger.Error("cutlist:" + c.GetAttrValue(Resource.SqlAttr_UUID)); return c.GetAttrValue(Resource.SqlAttr_UUID); }).CutList(Resource.SIZE_TakePerTran).ToList();

                // The total is the number of batches, not rows: 3 batches give reports of 1/3, 2/3
                // and 3/3. With no rows it is 0.
                int _TaskTotalCount = _TaskList.Count;
                sLogger.Error("_TaskTotalCount:" + _TaskTotalCount);
                int _TaskCurrentCount = 0;
                _TaskList.ForEach(taskUuid =>
                {
                    try
                    {
                        if (!_TaskResult) return;
                        if (aComm.IsCancel) return;
                        List<Domain.SQL.Model.SqlWhere> wheres = new List<Domain.SQL.Model.SqlWhere>() {
                                _SeniorCard.GetWhereContain(ESqlConnectionSign.And,"uuid",taskUuid),
                        };
                        // Each batch re-queries its rows, applies the defaults and stamps
                        // LastUpdateTime before validation.
                        foreach (var Info in aDataSrc.Query(GObject.TABLENAME, wheres))
                        {
                            if (!_TaskResult) return;
                            if (aComm.IsCancel) return;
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

                            // Entries for Coloums are replaced by this run's errors and the others
                            // kept. For example, [A:e1] with Coloums [A] and no errors leaves an
                            // empty list, stored as "".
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


                            // Here the Tag is read and written through attributes, eTag for the
                            // read and ETagCol.Code for the write.
                            if (Info.GetAttrValue<int>(eTag) == (int)ETagType.Default)
                            {
                                Info.SetAttrValue(this.APPID, this.aCurUser, ETagCol.Code, ETagType.Default);
                            }


                            // Saves the row; SuccessCount then counts it.
                            UpdateGObject(Info);
                            #endregion

                        

                            _EditResult.SuccessCount.CountIncrement();
                        }

   
                    }
                    catch (Exception ex)
                    {
                        // An exception is logged and clears _TaskResult, which stops later
                        // batches; the finally block still counts this batch.
                        event_20200505_cataHandle_taskExecuteThreadHandle.Logger.Error(ex);
                        _TaskResult = false;
                    }
                    finally
                    {
                        // Runs for every batch that starts, so a batch that returns early on
                        // cancel or failure, or throws, is still counted.
                        _TaskCurrentCount.CountIncrement();
                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                    }
                }, _TaskMaxRunCount);
                // The condition has no _TaskResult term because failed batches are counted too.
                // With zero rows both sides are 0 and it holds at once.
                WaitTask(aComm, () => { return _TaskCurrentCount == _TaskTotalCount; });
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
                // Outer exceptions are logged, then reach the SystemError fallback while
                // EditFeedback is None.
                event_20200505_cataHandle_taskExecuteThreadHandle.Logger.Error(ex);
            }
            return _EditResult.EditFeedback != EFeedBack.None ? _EditResult : new AdvEditResult() { EditFeedback = EFeedBack.SystemError };
        }

    }
}
