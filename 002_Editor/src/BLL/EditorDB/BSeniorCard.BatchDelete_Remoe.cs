/*
 * Resets chosen fields of a set of card rows to the values from GetDefaultData, re-runs the live
 * validation on each row and writes it back. The rows are first looked up through BOSInfo and must
 * all share one GroupUUID. Their ids are then split into batches, and each batch is read with a
 * select command, edited in memory and saved with an update command plus, when IgnoreTagCheck is
 * 0, a default-tag command. Progress, the success count and the _TaskResult failure flag are
 * shared by all batches, and WaitTask holds the method until the batches finish. A batch failure
 * or lost progress feedback rolls back tran.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Error;
using Pro.Common;
using Editor.Domain.Config;
using Editor.DalInterface.Basic;
using Editor.BLL.Factory;

namespace Editor.BLL.EditorDB
{
    partial class BSeniorCard
    {
        /// <summary>
        /// On success this returns _EditResult with its SuccessCount. Every other exit returns a
        /// fresh result carrying only EditFeedback (OtherError, Cancel, ProgressFailed or
        /// SystemError), and each of those exits first calls RollbackTransaction on tran.
        /// </summary>
        private AdvEditResult TaskBatchDel_Remove(TaskCommand aComm, WordCommonEditModel aData)
        {
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                // _Dal is only used for the rollback calls below; rows are read and written
                // through _SeniorCard.
                IBasic _Dal = bSeniorCard_Local;
                // _DelLIst drives both the batch ids and the progress total, so a uuid that
                // QueryData does not return is neither edited nor counted.
                var _DelLIst = BOSInfo.QueryData(aKey, aData.Uuids);
                //要确认当前数据传递过来的 doc_uuid 是一样的
                if (_DelLIst.Select(c => c.GroupUUID).Distinct().Count() > 1)
                {
                    _Dal.RollbackTransaction(tran);
                    // A distinct GroupUUID count above 1 means the ids span more than one group:
                    // ids from G1 and G1 give 1 and pass, while G1 and G2 give 2 and end here.
                    return new AdvEditResult() { EditFeedback = EFeedBack.OtherError, Message = "非法操作：doc_uuid不一致" };
                }
                if (aComm.IsCancel)
                {
                    _Dal.RollbackTransaction(tran);
                    return new AdvEditResult() { EditFeedback = EFeedBack.Cancel };
                }

                // Only fields that GetDefaultData knows are kept. For UpdateFieldList [A, X] where
                // only A has a default, _UpdateColumns becomes [A], and X is neither changed nor
                // passed to GetUpdateCommand.
                List<string> _UpdateColumns = new List<string>();
                Dictionary<string, object> _UpdateData = new Dictionary<string, object>();
                Dictionary<string, object> _SetDefaultData = GetDefaultData();
                foreach (string str in aData.UpdateFieldList)
                {
                    if (!_SetDefaultData.ContainsKey(str)) continue;
                    _UpdateData.Add(str, _SetDefaultData[str]);
                    _UpdateColumns.Add(str);
                }

                // Computed once, so every row saved by this call gets the same LastUpdateTime,
                // five seconds before the call began.
                DateTime _UpdateTime = DateTime.Now.AddSeconds(-5);

                bool _TaskResult = true;
                // The batch size depends on useTran: SIZE_TakePerTran when it is set,
                // SIZE_TakePerCommit otherwise. Each inner list holds the uuids read by one
                // select.
                List<List<long>> _DelTaskList = _DelLIst.Select(c => c.UUID).CutList(this.useTran ? Resource.SIZE_TakePerTran : Resource.SIZE_TakePerCommit).ToList();


                // The total counts rows, not batches; the counter below rises once per saved row,
                // and WaitTask compares the two.
                int _TaskTotalCount = _DelLIst.Count();
                int _TaskCurrentCount = 0;
                // The batches go to a ForEach overload that also takes _TaskMaxRunCount;
                // _TaskResult, _TaskCurrentCount and _EditResult are shared by every batch.
                _DelTaskList.ForEach(taskUuid =>
                {
                    try
                    {
                        // Once any batch has failed or the command is cancelled, later batches
                        // return at once without touching the database.
                        if (!_TaskResult) return;
                        if (aComm.IsCancel) return;
                        List<SqlWhere> wheres = new List<SqlWhere>() {
                                _SeniorCard.GetWhereContain(ESqlConnectionSign.And, "uuid",taskUuid),
                        };
                        // The update and default-tag commands are built once per batch and reused
                        // for each row by resetting their parameters.
                        using (DbCommand cmdUp = _SeniorCard.GetUpdateCommand(this._DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                        using (DbCommand cmdL = _SeniorCard.GetSelectCommand(this._DBHelper.Conn, wheres, null, null))
                        using (DbCommand cmdUpDefaultTag = _SeniorCard.GetDefaultTagCommand(this._DBHelper.Conn, 0))
                        using (DbDataReader reader = _SeniorCard.ExecuteReader(cmdL))
                        {
                            // A null reader leaves the batch with nothing edited and nothing
                            // counted.
                            if (reader != null)
                            {
                                while (reader.Read())
                                {
                                    if (!_TaskResult) return;
                                    if (aComm.IsCancel) return;
                                    GObject Info = new GObject();
                                    // Each row is loaded into a fresh GObject, then every default
                                    // value is applied through SetAttrValue with APPID and
                                    // aCurUser.
                                    ReaderToModel(reader, Info);
                                    foreach (var d in _UpdateData)
                                    {
                                        Info.SetAttrValue(this.APPID, this.aCurUser, d.Key, d.Value);
                                    }

                                    Info.LastUpdateTime = _UpdateTime;

                                    #region  实时质检
                                    // Validation runs on the edited row, but only errors on fields
                                    // in UpdateFieldList are turned into status entries.
                                    List<ValidResult> errors = ToValid(aKey, Info);

                                    List<LocalStatusModel> statusList = null;
                                    if (errors != null && errors.Count > 0)
                                    {
                                        statusList = new List<LocalStatusModel>();
                                        foreach (var e in errors.Where(x => aData.UpdateFieldList.Contains(x.ColumnName)))
                                        {
                                            LocalStatusModel model = new LocalStatusModel();
                                            model.ColumnName = e.ColumnName;
                                            model.ErrorCode = e.ErrorCode;
                                            statusList.Add(model);
                                        }
                                    }

                                    // The LocalStatus merge replaces entries for the edited fields
                                    // and keeps the others. Example: stored [A:e1, B:e2], edited
                                    // fields [A] and new errors [A:e3] give [B:e2, A:e3]; with no
                                    // new errors it gives [B:e2]. An empty result is stored as an
                                    // empty string.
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
                                            oldList.RemoveAll(e => aData.UpdateFieldList.Contains(e.ColumnName));
                                        }

                                        oldList.AddRange(statusList);
                                    }
                                    else  //此次验证为通过状态 则清空
                                    {
                                        if (oldList != null)
                                        {
                                            oldList.RemoveAll(e => aData.UpdateFieldList.Contains(e.ColumnName));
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



                                    // The row is written with the model from GetUpdateModel. The
                                    // default-tag command then runs for the same UUID unless
                                    // IgnoreTagCheck is nonzero.
                                    _SeniorCard.SetParameter(cmdUp, GetUpdateModel(Info));
                                    _SeniorCard.ExecuteNonQuery(cmdUp);

                                    if (EditorConfig.IgnoreTagCheck == 0)
                                    {
                                        _SeniorCard.SetParameter(cmdUpDefaultTag, Resource.SqlIn_UUID, Info.UUID);
                                        _SeniorCard.ExecuteNonQuery(cmdUpDefaultTag);
                                    }


                                    // Marks the row's group in _TreeStatus, once per saved row.
                                    _TreeStatus.Add(this.DataInterface, Info.GroupUUID);
                               

                                    // Progress is reported after the write, so the count only
                                    // includes saved rows.
                                    _TaskCurrentCount.CountIncrement();
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                                    _EditResult.SuccessCount.CountIncrement();
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception in a batch is logged and flips the shared _TaskResult,
                        // which stops the remaining batches and rows and also ends the wait below.
                        event_20200505_cataHandle_taskExecuteThreadHandle.Logger.Error(ex);
                        _TaskResult = false;
                    }
                }, _TaskMaxRunCount);
                // Blocks until the progress counter reaches the total, a batch fails, or the
                // command stops waiting.
                WaitTask(aComm, () => { return _TaskCurrentCount == _TaskTotalCount || !_TaskResult; });
                // ProgressFeedback is checked after waiting. When it is false the work is rolled
                // back and ProgressFailed is returned, even if every batch succeeded.
                if (!aComm.ProgressFeedback)
                {
                    bSeniorCard_Local.RollbackTransaction(tran);
                    return new AdvEditResult() { EditFeedback = EFeedBack.ProgressFailed };
                }
                // On success _EditResult is returned as it is; this method itself makes no
                // CommitTransaction call.
                if (_TaskResult)
                {
                    return _EditResult;
                }
                else
                {
                    bSeniorCard_Local.RollbackTransaction(tran);
                    return new AdvEditResult() { EditFeedback = EFeedBack.SystemError };
                }
            }
            catch (Exception ex)
            {
                // Exceptions outside the batches, such as from QueryData, are logged and rolled
                // back, then fall through to the return below.
                event_20200505_cataHandle_taskExecuteThreadHandle.Logger.Error(ex);
                bSeniorCard_Local.RollbackTransaction(tran);
            }
            // Nothing in this method sets _EditResult.EditFeedback, so when it is None the caller
            // gets SystemError instead.
            return _EditResult.EditFeedback != EFeedBack.None ? _EditResult : new AdvEditResult() { EditFeedback = EFeedBack.SystemError };
        }

    }
}
