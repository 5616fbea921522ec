/*
 * Holds three review edits over card rows that follow one pattern: check the request, split the
 * UUIDs into batches, read each batch with a select, test each row with a CheckData method, reset
 * the requested fields to their defaults, re-validate, and write the row. They differ in storage
 * and write path. The first reads MSeniorCard rows through bSeniorCard_Local. The second reads
 * GObject rows through _SeniorCard and builds a modify-log text per UUID. The third does the same
 * as the second but resets and saves through UpdateGObject only when NeedBackup is off, and makes
 * no transaction calls. With NeedBackup set, the first two insert a row instead of updating one
 * and register it with _GridAgent.
 */
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;


namespace Editor.BLL.EditorDB
{
    /// <summary>
    ///     高级批注编辑服务类
    /// </summary>
    public partial class BSeniorCard
    {

        /// <summary>
        /// Returns ParamError for no UUIDs, OtherError when they span groups, Cancel when cancelled
        /// before the batches, and SystemError after a batch failure or an exception; otherwise it
        /// returns _EditResult with SuccessCount. The group, cancel and failure exits roll back
        /// tran.
        /// </summary>
        private AdvEditResult TaskBatchReview(TaskCommand aComm, WordReviewEditModel aData)
        {

            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                List<List<bool>> dataParse = ReviewTaskFactory.ParseData(aData);
                IBasic _Dal = bSeniorCard_Local;
                // This is checked before any query, so a null or empty Uuids returns without a
                // rollback.
                if (aData.Uuids == null || aData.Uuids.Length == 0)
                {
                    return new AdvEditResult() { EditFeedback = EFeedBack.ParamError, Message = "数据为空" };
                }

                //要确认当前数据传递过来的 doc_uuid 是一样的
                if (BOSInfo.QueryData(aKey, aData.Uuids).Select(c => c.GroupUUID).Distinct().Count() > 1)
                {
                    _Dal.RollbackTransaction(tran);
                    return new AdvEditResult() { EditFeedback = EFeedBack.OtherError, Message = "非法操作：doc_uuid不一致" };
                }
                // A cancel before any batch rolls back and returns Cancel.
                if (aComm.IsCancel) { _Dal.RollbackTransaction(tran); return new AdvEditResult() { EditFeedback = EFeedBack.Cancel }; }

                List<string> _UpdateColumns = new List<string>();
                Dictionary<string, object> _UpdateData = new Dictionary<string, object>();
                Dictionary<string, object> _SetDefaultData = GetDefaultData();
                // Columns without a default in GetDefaultData are dropped, so they are neither
                // reset nor named in the update command.
                foreach (string str in aData.Coloums)
                {
                    if (!_SetDefaultData.ContainsKey(str)) continue;
                    _UpdateData.Add(str, _SetDefaultData[str]);
                    _UpdateColumns.Add(str);
                }
                // One shared timestamp, five seconds before the start, is used as LastUpdateTime
                // when no backup is made.
                DateTime _UpdateTime = DateTime.Now.AddSeconds(-5);

                bool _TaskResult = true;
                // Batches come straight from aData.Uuids, sized SIZE_TakePerTran when useTran is
                // set and SIZE_TakePerCommit otherwise. The total below is the UUID count.
                List<List<long>> _TaskList = aData.Uuids.CutList(this.useTran ? Resource.SIZE_TakePerTran : Resource.SIZE_TakePerCommit).ToList();


                int _TaskTotalCount = aData.Uuids.Length;
                int _TaskCurrentCount = 0;
                // This ForEach takes no _TaskMaxRunCount and no WaitTask follows; _TaskResult is
                // checked once the call returns.
                _TaskList.ForEach(taskUuid =>
                {
                    try
                    {
                        if (!_TaskResult) return;
                        if (aComm.IsCancel) return;

                        List<SqlWhere> wheres = new List<SqlWhere>() {
                            bSeniorCard_Local.GetWhereContain(ESqlConnectionSign.And,"uuid",taskUuid),
                        };

                        // NeedBackup picks an insert command that takes the whole row; otherwise
                        // an update limited to _UpdateColumns is used. The command is made per
                        // batch and reused for its rows.
                        DbCommand cmdUp = aData.NeedBackup ? bSeniorCard_Local.GetInsertCommand(this._DBHelper.Conn) : bSeniorCard_Local.GetUpdateCommand(this._DBHelper.Conn, 0, _UpdateColumns.ToArray());
                        using (DbCommand cmdL = bSeniorCard_Local.GetSelectCommand(this._DBHelper.Conn, wheres, null, null))
                        using (DbCommand cmdUpDefaultTag = bSeniorCard_Local.GetDefaultTagCommand(this._DBHelper.Conn, 0))
                        using (DbDataReader reader = _Dal.ExecuteReader(cmdL))
                        {
                            // A null reader leaves the batch without edits or progress.
                            if (reader != null)
                            {
                                while (reader.Read())
                                {
                                    if (!_TaskResult) return;
                                    if (aComm.IsCancel) return;
                                    MSeniorCard Info = new MSeniorCard();
                                    ReaderToModel(reader, Info);

                                    // Rows rejected by CheckData are still counted and reported as
                                    // progress, but are skipped with no write and no SuccessCount
                                    // change.
                                    if (!CheckData(Info, aData))
                                    {
                                        _TaskCurrentCount.CountIncrement();
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        continue;
                                    }
                                    // Defaults are applied before the backup branch, so the row
                                    // handed to SetAddDefault and later inserted already carries
                                    // the reset values.
                                    foreach (var d in _UpdateData)
                                    {
                                        Info.SetAttrValue(this.APPID, this.aCurUser, d.Key, d.Value);
                                    }
                                    if (aData.NeedBackup)
                                    {
                                        SetAddDefault(aKey, Info);
                                        UpdateBak(Info);
                                    }
                                    else
                                    {
                                        // Only the update path stamps LastUpdateTime here.
                                        Info.LastUpdateTime = _UpdateTime;
                                    }
                                    #region  实时质检
                                    // Here ToValid receives Coloums and true, and all of its
                                    // errors become status entries without a further column
                                    // filter.
                                    List<ValidResult> errors = ToValid(aKey, Info, aData.Coloums, true);
                                     
                                    List<LocalStatusModel> statusList = null;
                                    if (errors != null && errors.Count > 0)
                                    {
                                        statusList = new List<LocalStatusModel>();
                                        foreach (var e in errors)
                                        {
                                            LocalStatusModel model = new LocalStatusModel();
                                            model.ColumnName = e.ColumnName;
                                            model.ErrorCode = e.ErrorCode;
                                            statusList.Add(model);
                                        }
                                    }

                                  
                                    // This method reads and writes LocalStatus with JsonHelper.
                                    // Entries for Coloums are replaced by this run's errors; for
                                    // example, stored [A:e1, B:e2] with Coloums [A, B] and no
                                    // errors gives [], which is saved as "".
                                    List<LocalStatusModel> oldList = JsonHelper.Deserialize<List<LocalStatusModel>>(Info.LocalStatus);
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
                                        Info.LocalStatus = JsonHelper.SerializeObject(oldList);
                                    }

                                    if (Info.Tag == ETagType.Default)
                                    {
                                        Info.Tag = ETagType.Default;
                                    }
                                    #endregion

                                    // A backup inserts the full Info. The update path sets the
                                    // UUID parameter first, then only the _UpdateColumns
                                    // parameters, and then runs the default-tag command for that
                                    // UUID unless IgnoreTagCheck is nonzero.
                                    if (aData.NeedBackup)
                                    {
                                        bSeniorCard_Local.SetParameter(cmdUp, Info);
                                        _Dal.ExecuteNonQuery(cmdUp);
                                    }
                                    else
                                    {
                                        _Dal.SetParameter(cmdUp, Resource.SqlIn_UUID, Info.UUID);
                                        bSeniorCard_Local.SetParameter(cmdUp, Info, _UpdateColumns.ToArray());
                                        _Dal.ExecuteNonQuery(cmdUp);


                                        if (EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            _Dal.SetParameter(cmdUpDefaultTag, Resource.SqlIn_UUID, Info.UUID);
                                            _Dal.ExecuteNonQuery(cmdUpDefaultTag);
                                        }
                                    }
                                    // Only inserted rows are registered with _GridAgent, by group
                                    // and UUID; every written row marks its group in _TreeStatus.
                                    if (aData.NeedBackup)
                                    {
                                        this._GridAgent.Add(this.DataInterface, Info.GroupUUID, Info.UUID);
                                    }
                                    this._TreeStatus.Add(this.DataInterface, Info.GroupUUID);

                                    // Counts and reports the row, then adds it to SuccessCount.
                                    // For 3 UUIDs whose rows all pass CheckData, the reports are
                                    // 1/3, 2/3 and 3/3.
                                    _TaskCurrentCount.CountIncrement();
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    _EditResult.SuccessCount.CountIncrement();
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception in a batch is logged with iLocalServiceLogger and sets
                        // _TaskResult false, so later batches and rows return at once.
                        Pro.Common.Init.iLocalServiceLogger.Error(ex);
                        _TaskResult = false;
                    }
                });

                // A batch failure rolls back tran and replaces SuccessCount with a SystemError
                // result.
                if (!_TaskResult)
                {
                    _Dal.RollbackTransaction(tran);
                    return new AdvEditResult() { EditFeedback = EFeedBack.SystemError };
                }
                else
                {
                    // Success returns _EditResult; this method makes no commit call.
                    return _EditResult;
                }

            }
            catch (Exception ex)
            {
                // Exceptions outside the batches are logged and rolled back, and reach the
                // SystemError fallback below.
                Pro.Common.Init.iLocalServiceLogger.Error(ex);
                bSeniorCard_Local.RollbackTransaction(tran);
            }
            return _EditResult.EditFeedback != EFeedBack.None ? _EditResult : new AdvEditResult() { EditFeedback = EFeedBack.SystemError };
        }



        /// <summary>
        /// Follows the flow of TaskBatchReview on GObject rows through _SeniorCard, with
        /// ReviewTaskFactory.CheckData and a per-UUID log text. Its early exits and their rollbacks
        /// match that method.
        /// </summary>
        private AdvEditResult TaskBatchReview_Local(TaskCommand aComm, WordReviewEditModel aData)
        {

            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                List<List<bool>> dataParse = ReviewTaskFactory.ParseData(aData);
                // uuidLogDic maps UUID + "#" to log text accumulated across the rows handled for
                // that UUID.
                Dictionary<string, string> uuidLogDic = new Dictionary<string, string>();
                IBasic _Dal = bSeniorCard_Local;
                if (aData.Uuids == null || aData.Uuids.Length == 0)
                {
                    return new AdvEditResult() { EditFeedback = EFeedBack.ParamError, Message = "数据为空" };
                }

                //要确认当前数据传递过来的 doc_uuid 是一样的
                if (BOSInfo.QueryData(aKey, aData.Uuids).Select(c => c.GroupUUID).Distinct().Count() > 1)
                {
                    _Dal.RollbackTransaction(tran);
                    return new AdvEditResult() { EditFeedback = EFeedBack.OtherError, Message = "非法操作：doc_uuid不一致" };
                }
                if (aComm.IsCancel) { _Dal.RollbackTransaction(tran); return new AdvEditResult() { EditFeedback = EFeedBack.Cancel }; }

                List<string> _UpdateColumns = new List<string>();
                Dictionary<string, object> _UpdateData = new Dictionary<string, object>();
                Dictionary<string, object> _SetDefaultData = GetDefaultData();
                foreach (string str in aData.Coloums)
                {
                    if (!_SetDefaultData.ContainsKey(str)) continue;
                    _UpdateData.Add(str, _SetDefaultData[str]);
                    _UpdateColumns.Add(str);
                }
                DateTime _UpdateTime = DateTime.Now.AddSeconds(-5);

                bool _TaskResult = true;
                List<List<long>> _TaskList = aData.Uuids.CutList(this.useTran ? Resource.SIZE_TakePerTran : Resource.SIZE_TakePerCommit).ToList();


                int _TaskTotalCount = aData.Uuids.Length;
                int _TaskCurrentCount = 0;
                _TaskList.ForEach(taskUuid =>
                {
                    try
                    {
                        if (!_TaskResult) return;
                        if (aComm.IsCancel) return;

                        List<SqlWhere> wheres = new List<SqlWhere>() {
                            _SeniorCard.GetWhereContain(ESqlConnectionSign.And,"uuid",taskUuid),
                        };

                        // An insert command is used with NeedBackup and a column-limited update
                        // otherwise; either is built once per batch.
                        DbCommand cmdUp = aData.NeedBackup ? _SeniorCard.GetInsertCommand(this._DBHelper.Conn) : _SeniorCard.GetUpdateCommand(this._DBHelper.Conn, 0, _UpdateColumns.ToArray());
                        using (DbCommand cmdL = _SeniorCard.GetSelectCommand(this._DBHelper.Conn, wheres, null, null))
                        using (DbCommand cmdUpDefaultTag = _SeniorCard.GetDefaultTagCommand(this._DBHelper.Conn, 0))
                        using (DbDataReader reader = _SeniorCard.ExecuteReader(cmdL))
                        {
                            if (reader != null)
                            {
                                while (reader.Read())
                                {
                                    if (!_TaskResult) return;
                                    if (aComm.IsCancel) return;
                                    GObject Info = new GObject();
                                    ReaderToModel(reader, Info);

                                    // A row failing ReviewTaskFactory.CheckData is counted and
                                    // reported, then still edited below, unless AddReview and
                                    // NeedBackup are both off and its eText value is "". In that
                                    // case the return leaves the whole batch lambda, so the later
                                    // rows of the batch are not read.
                                    if (!ReviewTaskFactory.CheckData(Info, aData))
                                    {
                                        _TaskCurrentCount.CountIncrement();
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        if (!aData.AddReview && !aData.NeedBackup && Info.GetAttrValue<string>(eText) == "")
                                        {
                                            return;
                                        }
                                    }
                                    // Both paths apply the defaults. A backup also goes through
                                    // SetAddDefault, while an update gets the shared
                                    // LastUpdateTime instead.
                                    if (aData.NeedBackup)
                                    {
                                        foreach (var d in _UpdateData)
                                        {
                                            Info.SetAttrValue(this.APPID, this.aCurUser, d.Key, d.Value);
                                        }
                                        SetAddDefault(aKey, Info);
                                    }
                                    else
                                    {
                                        foreach (var d in _UpdateData)
                                        {
                                            Info.SetAttrValue(this.APPID, this.aCurUser, d.Key, d.Value);
                                        }

                                        Info.LastUpdateTime = _UpdateTime;
                                    }
                                    #region  实时质检
                                    // Validation covers the whole row, but only errors on Coloums
                                    // become status entries. The merge then replaces the stored
                                    // entries for those columns; for example, [A:e1] with Coloums
                                    // [A] and no errors becomes "".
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

                                    if (aData.NeedBackup)
                                    {
                                        // With NeedBackup the row is inserted whole. Otherwise the
                                        // UUID parameter and the _UpdateColumns values are set and
                                        // the update runs, followed by the default-tag command
                                        // when IgnoreTagCheck is 0.
                                        _SeniorCard.SetParameter(cmdUp, (GObject)Info);
                                        _SeniorCard.ExecuteNonQuery(cmdUp);
                                    }
                                    else
                                    {
                                        _SeniorCard.SetParameter(cmdUp, Resource.SqlIn_UUID, Info.UUID);
                                        _SeniorCard.SetParameter(cmdUp, Info, _UpdateColumns.ToArray());
                                        _SeniorCard.ExecuteNonQuery(cmdUp);


                                        if (EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            _SeniorCard.SetParameter(cmdUpDefaultTag, Resource.SqlIn_UUID, Info.UUID);
                                            _SeniorCard.ExecuteNonQuery(cmdUpDefaultTag);
                                        }
                                    }
                                    // Inserted rows are added to _GridAgent; every written row
                                    // marks its group in _TreeStatus.
                                    if (aData.NeedBackup)
                                    {
                                        this._GridAgent.Add(this.DataInterface, Info.GroupUUID, Info.UUID);
                                    }
                                    this._TreeStatus.Add(this.DataInterface, Info.GroupUUID);
                                    // Appends "Find ==> Response" to this UUID's log text through
                                    // CreateModifyLogContent, starting from "" when GetValue
                                    // yields null.
                                    uuidLogDic[Info.UUID + "#"] = EditorOperateLogHelper.CreateModifyLogContent(uuidLogDic.GetValue<string, string>(Info.UUID + "#") ?? "", $"{aData.Find} ==> {aData.Response}");

                                    // Progress counts every row handled, while SuccessCount counts
                                    // only those that reached this point.
                                    _TaskCurrentCount.CountIncrement();
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    _EditResult.SuccessCount.CountIncrement();
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // On an exception in a batch, the error is logged, _TaskResult is set
                        // false, and the remaining batches and rows are skipped.
                        Pro.Common.Init.iLocalServiceLogger.Error(ex);
                        _TaskResult = false;
                    }
                });

                // Failure rolls back tran; success returns _EditResult with no commit call here.
                if (!_TaskResult)
                {
                    _Dal.RollbackTransaction(tran);
                    return new AdvEditResult() { EditFeedback = EFeedBack.SystemError };
                }
                else
                {
                    return _EditResult;
                }


            }
            catch (Exception ex)
            {
                // Outer exceptions are logged and rolled back before the SystemError fallback.
                Pro.Common.Init.iLocalServiceLogger.Error(ex);
                bSeniorCard_Local.RollbackTransaction(tran);
            }
            return _EditResult.EditFeedback != EFeedBack.None ? _EditResult : new AdvEditResult() { EditFeedback = EFeedBack.SystemError };
        }

        /// <summary>
        /// Review edit that saves through UpdateGObject. Rows come from _SeniorCard in UUID
        /// batches, and this method makes no commit or rollback call.
        /// </summary>
        private AdvEditResult TaskBatchReview_LocalToLocal(TaskCommand aComm, WordReviewEditModel aData)
        {

            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                List<List<bool>> dataParse = ReviewTaskFactory.ParseData(aData);
                Dictionary<string, string> uuidLogDic = new Dictionary<string, string>();

                // Null or empty Uuids give ParamError, mixed groups give OtherError and an early
                // cancel gives Cancel, all before any database write.
                if (aData.Uuids == null || aData.Uuids.Length == 0)
                {
                    return new AdvEditResult() { EditFeedback = EFeedBack.ParamError, Message = "数据为空" };
                }

                //要确认当前数据传递过来的 doc_uuid 是一样的
                if (BOSInfo.QueryData(aKey, aData.Uuids).Select(c => c.GroupUUID).Distinct().Count() > 1)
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
                foreach (string str in aData.Coloums)
                {
                    if (!_SetDefaultData.ContainsKey(str)) continue;
                    _UpdateData.Add(str, _SetDefaultData[str]);
                    _UpdateColumns.Add(str);
                }
                DateTime _UpdateTime = DateTime.Now.AddSeconds(-5);

                bool _TaskResult = true;
                // The batch size follows useTran, either SIZE_TakePerTran or SIZE_TakePerCommit;
                // the progress total is the UUID count.
                List<List<long>> _TaskList = aData.Uuids.CutList(this.useTran ? Resource.SIZE_TakePerTran : Resource.SIZE_TakePerCommit).ToList();


                int _TaskTotalCount = aData.Uuids.Length;
                int _TaskCurrentCount = 0;
                _TaskList.ForEach(taskUuid =>
                {
                    try
                    {
                        if (!_TaskResult) return;
                        if (aComm.IsCancel) return;

                        List<SqlWhere> wheres = new List<SqlWhere>() {
                            _SeniorCard.GetWhereContain(ESqlConnectionSign.And,"uuid",taskUuid),
                        };


                        // No write command is prepared; saving goes through UpdateGObject for each
                        // row.
                        using (DbCommand cmdL = _SeniorCard.GetSelectCommand(this._DBHelper.Conn, wheres, null, null))
                        using (DbCommand cmdUpDefaultTag = _SeniorCard.GetDefaultTagCommand(this._DBHelper.Conn, 0))
                        using (DbDataReader reader = _SeniorCard.ExecuteReader(cmdL))
                        {
                            if (reader != null)
                            {
                                while (reader.Read())
                                {
                                    if (!_TaskResult) return;
                                    if (aComm.IsCancel) return;
                                    GObject Info = new GObject();
                                    ReaderToModel(reader, Info);

                                    // A row failing CheckData is counted and reported. With
                                    // AddReview and NeedBackup both off and an empty eText value,
                                    // it returns out of the batch lambda and skips the batch's
                                    // remaining rows; otherwise it carries on below.
                                    if (!ReviewTaskFactory.CheckData(Info, aData))
                                    {
                                        _TaskCurrentCount.CountIncrement();
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        if (!aData.AddReview && !aData.NeedBackup && Info.GetAttrValue<string>(eText) == "")
                                        {
                                            return;
                                        }
                                    }
                                    // Only without NeedBackup are the defaults applied and
                                    // LastUpdateTime stamped.
                                    if (!aData.NeedBackup)
                                    {
                                        foreach (var d in _UpdateData)
                                        {
                                            Info.SetAttrValue(this.APPID, this.aCurUser, d.Key, d.Value);
                                        }

                                        Info.LastUpdateTime = _UpdateTime;
                                    }
                                    #region  实时质检
                                    // Only errors on Coloums become status entries. Stored entries
                                    // for Coloums are replaced and the others kept, and an empty
                                    // result becomes "".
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




                                    // The row is saved only when NeedBackup is off, after
                                    // LocalStatus has been merged, so the save includes the new
                                    // status. With NeedBackup on, the row is still counted and
                                    // logged but not written.
                                    if (!aData.NeedBackup)
                                    {
                                        UpdateGObject(Info);
                                    }

                                    // Accumulates "Find ==> Response" into this UUID's log text in
                                    // uuidLogDic.
                                    uuidLogDic[Info.UUID + "#"] = EditorOperateLogHelper.CreateModifyLogContent(uuidLogDic.GetValue<string, string>(Info.UUID + "#") ?? "", $"{aData.Find} ==> {aData.Response}");

                                    _TaskCurrentCount.CountIncrement();
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    _EditResult.SuccessCount.CountIncrement();
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A batch exception is logged and clears _TaskResult, so later batches and
                        // rows stop.
                        Pro.Common.Init.iLocalServiceLogger.Error(ex);
                        _TaskResult = false;
                    }
                });

                // Returns SystemError after a failed batch and _EditResult otherwise; rows already
                // saved by UpdateGObject are not undone here.
                if (!_TaskResult)
                {
                    return new AdvEditResult() { EditFeedback = EFeedBack.SystemError };
                }
                else
                {
                    return _EditResult;
                }

            }
            catch (Exception ex)
            {
                // Outer exceptions are only logged, then fall to the SystemError fallback.
                Pro.Common.Init.iLocalServiceLogger.Error(ex);
            }
            return _EditResult.EditFeedback != EFeedBack.None ? _EditResult : new AdvEditResult() { EditFeedback = EFeedBack.SystemError };
        }


    }
}
