/*
 * Three bulk edits of senior booth records follow one pattern: a connection and a transaction are
 * opened, and each UUID list from the home argument runs on its own task. Each task reads its
 * records, lets ApplyTranspose, ApplyCommonEdit or ApplyDelete change each one, and skips any
 * record where that call returns false. A changed record is validated for the requested columns,
 * and its errors are merged into its LocalStatus JSON. It is then written either as an inserted
 * backup row or as an update of only those columns. All tasks share the connection, the
 * transaction, the progress counters and one failure flag, and the commit waits for every task.
 */
using Editor.Domain.Error;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Editor.BLL.Factory;
using System.Threading.Tasks;
using Editor.Domain.Config;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    ///精品展位 业务逻辑类
    /// </summary>
    public partial class BSeniorBooth
    {
        /// <summary>
        /// 批量调整任务
        /// </summary>
        /// <param name="aKey">key</param>
        /// <param name="aComm">处理指针</param>
        /// <param name="aData">待处理数据</param>
        /// <param name="aPage">home参数</param>
        /// <param name="aAllWhere">总体过滤</param>
        /// <returns></returns>
        private AdvEditResult BatchTransposeTask(DBKey aKey, TaskCommand aComm, WordTransposeEditModel aData, HomeArg aPage, List<SqlWhere> aAllWhere)
        {
            // Runs one bulk swap over the records that the home argument splits into parallel
            // batches. Each batch runs as its own task on the shared connection and transaction,
            // and the transaction is committed once every task has ended, only when none failed.
            AdvEditResult _EditResult = new AdvEditResult();
            // The helper owns the connection that every task below uses. The grid and tree
            // factories built on it are closed only after the transaction block has ended, still
            // inside this using.
            using (DBHelper _DBHelper = new DBHelper(aKey, true))
            {
                // This is set before any work, so the caller is told to refresh even when no
                // record changes or the run fails.
                _EditResult._UpdateNeedRefresh = true;
                GridIndexFactory _GridAgent = new GridIndexFactory(_DBHelper.Conn);
                TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(_DBHelper.Conn);
                using (DbTransaction _Tran = new IBoxTransaction(_DBHelper.Conn))
                {
                    // This is computed once from the requested columns and reused by the update
                    // command and by each update's parameter binding.
                    var _UpdateColumns = GetUpdateColumns(aData.Coloums);
                    // This is read once, so every record updated in this run gets the same
                    // LastUpdateTime.
                    var _UpdateTime = DateTime.Now;
                    // These are the progress numerator and denominator. Both are set just before
                    // the tasks start, and every task reads them when it reports.
                    int _TaskCurrentCount = 0;
                    int _TaskTotalCount = 0;

                    // This is a shared failure flag. Any task that throws sets it to false. Every
                    // other task checks it before its batch and before each record, and the commit
                    // checks it too, so one failure winds the whole run down.
                    bool _TaskResult = true;
                    // This is the body of one task. Given one list of UUIDs, it selects those
                    // records and processes them one at a time. An exception ends only this task's
                    // loop; it is logged and clears the shared flag.
                    Action<List<long>> _StratTask = (delegate (List<long> taskUuid)
                    {
                        try
                        {
                            // This is checked before any command is built, so a batch that starts
                            // after another batch has failed does no work.
                            if (!_TaskResult)
                            {
                                return;
                            }

                            // A cancelled run returns without clearing the failure flag, so
                            // records already written by any task are still committed.
                            if (aComm.IsCancel)
                            {
                                return;
                            }

                            List<SqlWhere> _Where = new List<SqlWhere>();
                            // The select is limited to this batch's UUIDs, joined with And.
                            SqlWhere _UuidWhere = _Dal.GetWhereContain(ESqlConnectionSign.And, CommAttr.sUid, taskUuid);
                            _Where.Add(_UuidWhere);

                            DbCommand _cmdEdit;
                            // With backup, the edited record is inserted as a whole row. Without
                            // it, only the chosen columns of the existing row are updated, keyed
                            // by UUID.
                            if (aData.NeedBackup)
                            {
                                _cmdEdit = _Dal.GetInsertCommand(_DBHelper.Conn);
                            }
                            else
                            {
                                _cmdEdit = _Dal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns.ToArray());
                            }

                            using (DbCommand _cmdSelect = _Dal.GetSelectCommand(_DBHelper.Conn, _Where, null, null, null))
                            using (DbCommand _cmdDefaultTag = _Dal.GetDefaultTagCommand(_DBHelper.Conn, 0L))
                            using (DbDataReader _Reader = _Dal.ExecuteReader(_cmdSelect))
                            {
                                // A null reader ends this batch quietly: nothing is counted and
                                // the failure flag stays true.
                                if (_Reader == null)
                                {
                                    return;
                                }

                                while (_Reader.Read())
                                {
                                    // This is checked again for each record, so a failure in
                                    // another task stops this one partway through its rows.
                                    if (!_TaskResult)
                                    {
                                        return;
                                    }

                                    if (aComm.IsCancel)
                                    {
                                        return;
                                    }

                                    MSeniorBooth _OldModel = new MSeniorBooth();
                                    // The model is filled from the current reader row, and
                                    // ApplyTranspose then changes it in memory.
                                    ReaderToModel(_Reader, _OldModel, null);

                                    // A record that the swap leaves alone still counts toward
                                    // progress, but not as a success, and it is not written. For
                                    // example, 100 in total with 30 left alone gives progress
                                    // 100/100 and a success count of 70.
                                    if (!ApplyTranspose(_OldModel, aData))
                                    {
                                        Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                        continue;
                                    }

                                    // In backup mode, SetAddDefault and UpdateBak prepare the
                                    // record before validation. Unlike the common edit,
                                    // LocalStatus is not restored afterwards, so the merge below
                                    // starts from whatever these calls leave.
                                    if (aData.NeedBackup)
                                    {
                                        SetAddDefault(aKey, _OldModel);
                                        UpdateBak(_OldModel);
                                    }
                                    else
                                    {
                                        _OldModel.LastUpdateTime = _UpdateTime;
                                    }

                                    // Only the requested columns are validated, and the results
                                    // decide which column errors LocalStatus keeps.
                                    List<ValidResult> _Error = ToValid(aKey, _OldModel, aData.Coloums, true);

                                    #region 数据校验
                                    // The merge rule replaces entries for the requested columns
                                    // with the new errors and keeps entries for other columns. For
                                    // example, stored errors on A and C, with columns A and B and
                                    // a new error on B, give C then B. With no new errors the same
                                    // input gives only C.
                                    List<LocalStatusModel> _LSModel = null;
                                    if (_Error != null && _Error.Count > 0)
                                    {
                                        _LSModel = new List<LocalStatusModel>();
                                        foreach (ValidResult item in _Error)
                                        {
                                            LocalStatusModel _Model = new LocalStatusModel();
                                            _Model.ColumnName = item.ColumnName;
                                            _Model.ErrorCode = item.ErrorCode;
                                            _LSModel.Add(_Model);
                                        }
                                    }

                                    List<LocalStatusModel> _OldLSModel = JsonHelper.Deserialize<List<LocalStatusModel>>(_OldModel.LocalStatus);
                                    if (_LSModel != null && _LSModel.Count > 0)
                                    {
                                        // With no stored status yet, an empty list is started, so
                                        // the new errors become the whole status.
                                        if (_OldLSModel == null)
                                        {
                                            _OldLSModel = new List<LocalStatusModel>();
                                        }
                                        else
                                        {
                                            _OldLSModel.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                        }
                                        _OldLSModel.AddRange(_LSModel);
                                    }
                                    else
                                    {
                                        // With no new errors, stale entries for the requested
                                        // columns are dropped and the others remain.
                                        if (_OldLSModel != null)
                                        {
                                            _OldLSModel.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                        }
                                    }

                                    // An empty or missing list is stored as an empty string rather
                                    // than as an empty JSON array.
                                    if (_OldLSModel == null || _OldLSModel.Count == 0)
                                    {
                                        _OldModel.LocalStatus = "";
                                    }
                                    else
                                    {
                                        _OldModel.LocalStatus = JsonHelper.SerializeObject(_OldLSModel);
                                    }
                                    #endregion 数据校验

                                    // A record still tagged Default is moved to Process before the
                                    // write, so the new tag goes out with the row.
                                    if (_OldModel.Tag == ETagType.Default)
                                    {
                                        _OldModel.Tag = ETagType.Process;
                                    }
                                    if (aData.NeedBackup)
                                    {
                                        // Backup mode binds every field of the model to the insert
                                        // command.
                                        _Dal.SetParameter(_cmdEdit, _OldModel);
                                        _Dal.ExecuteNonQuery(_cmdEdit);
                                    }
                                    else
                                    {
                                        // The UUID is bound as the key, then the chosen columns,
                                        // so the update touches only this row and only those
                                        // columns.
                                        _Dal.SetParameter(_cmdEdit, CommAttr.sUid, _OldModel.UUID);
                                        _Dal.SetParameter(_cmdEdit, _OldModel, _UpdateColumns.ToArray());
                                        _Dal.ExecuteNonQuery(_cmdEdit);

                                        #region 设置为默认标签
                                        // When the config value is 0, the default-tag command also
                                        // runs for this UUID right after the update. It never runs
                                        // in backup mode.
                                        if (EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            _Dal.SetParameter(_cmdDefaultTag, CommAttr.sUid, _OldModel.UUID);
                                            _Dal.ExecuteNonQuery(_cmdDefaultTag);
                                        }
                                        #endregion 设置为默认标签
                                    }

                                    if (aData.NeedBackup)
                                    {
                                        // Only inserted rows are added to the grid index agent,
                                        // while the tree status records the group of every written
                                        // record.
                                        _GridAgent.Add(EDataType.SeniorBooth, _OldModel.GroupUUID, _OldModel.UUID);
                                    }
                                    _TreeStatus.Add(EDataType.SeniorBooth, _OldModel.GroupUUID);
                                    // The counters are raised through the helper by reference
                                    // because all tasks share these locals.
                                    Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                    Pro.Common.MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            LogContext.GetLogger().Print.Error(ex);
                            _TaskResult = false;
                        }
                    });


                    #region Task方式处理
                    // Each item in the home argument's task list becomes one task over its UUID
                    // list. The array is sized to the list count, so every slot is filled.
                    var _TaskP = aPage.GetTask();
                    _TaskCurrentCount = 0;
                    // The total comes from the home argument, not from the lists, and is the
                    // denominator of every progress report.
                    _TaskTotalCount = aPage.GetTotal();
                    Task[] _TaskEx = new Task[_TaskP.Count];
                    int _TaskIndex = 0;
                    foreach (var _itemP in _TaskP)
                    {
                        var _Id = _TaskIndex;
                        // Each iteration has its own copy of the foreach variable, so each lambda
                        // runs on its own list.
                        _TaskEx[_Id] = new Task(() =>
                        {
                            _StratTask(_itemP);
                        });
                        _TaskEx[_Id].ConfigureAwait(false);
                        // Each task starts at once, so tasks may run in any order and at the same
                        // time.
                        _TaskEx[_Id].Start();
                        ++_TaskIndex;
                    }

                    #endregion

                    #region 收尾处理
                    // Every task is waited for, and the commit runs only when no task failed.
                    Task.WaitAll(_TaskEx);
                    // With zero task lists the wait returns at once and the flag stays true, so a
                    // transaction with no writes is committed.
                    if (_TaskResult)
                    {
                        _Dal.TranCommit(_Tran);
                    }
                    else
                    {
                        // A failed run reports zero successes, even though some records were
                        // handled before the failure, because the commit is skipped.
                        _EditResult.SuccessCount = 0;
                    }
                    #endregion
                }
                // These run after the transaction block ends, and the tree status is saved whether
                // or not the commit ran.
                _GridAgent.Dispose();
                _TreeStatus.Save();
                _TreeStatus.Dispose();
            }
            // The result carries the refresh flag and either the success count from the tasks or
            // zero after a failure.
            return _EditResult;
        }

        /// <summary>
        /// 批量常规任务
        /// </summary>
        /// <param name="aKey">key</param>
        /// <param name="aComm">处理指针</param>
        /// <param name="aData">待处理数据</param>
        /// <param name="aPage">home参数</param>
        /// <param name="aAllWhere">总体过滤</param>
        /// <returns></returns>
        private AdvEditResult BatchCommonEditTask(DBKey aKey, TaskCommand aComm, WordCommonEditModel aData, HomeArg aPage, List<SqlWhere> aAllWhere)
        {
            // This follows the same flow as the swap above, with ApplyCommonEdit choosing and
            // changing records. It differs only in keeping the stored LocalStatus through backup
            // preparation.
            AdvEditResult _EditResult = new AdvEditResult();
            // All tasks share this connection and the transaction opened on it below. The grid and
            // tree factories are closed at the end of this block.
            using (DBHelper _DBHelper = new DBHelper(aKey, true))
            {
                _EditResult._UpdateNeedRefresh = true;
                GridIndexFactory _GridAgent = new GridIndexFactory(_DBHelper.Conn);
                TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(_DBHelper.Conn);
                using (DbTransaction _Tran = new IBoxTransaction(_DBHelper.Conn))
                {
                    // These columns are used to build the update command, bind each update,
                    // validate, and pick which LocalStatus entries are replaced.
                    var _UpdateColumns = GetUpdateColumns(aData.Coloums);
                    // This single timestamp is given to every record updated without backup in
                    // this run.
                    var _UpdateTime = DateTime.Now;
                    int _TaskCurrentCount = 0;
                    int _TaskTotalCount = 0;

                    // This is a shared failure flag. Any task that throws clears it, all tasks stop
                    // on it, and the commit is skipped.
                    bool _TaskResult = true;
                    // One task handles one UUID list. Exceptions are caught here, so a task never
                    // ends faulted; failure shows only through the shared flag.
                    Action<List<long>> _StratTask = (delegate (List<long> taskUuid)
                    {
                        try
                        {
                            if (!_TaskResult)
                            {
                                return;
                            }

                            // Cancellation stops new work but is not treated as a failure, so the
                            // commit below still runs.
                            if (aComm.IsCancel)
                            {
                                return;
                            }

                            List<SqlWhere> _Where = new List<SqlWhere>();
                            SqlWhere _UuidWhere = _Dal.GetWhereContain(ESqlConnectionSign.And, CommAttr.sUid, taskUuid);
                            _Where.Add(_UuidWhere);

                            DbCommand _cmdEdit;
                            // The command type is fixed per task by the backup choice, so every
                            // record in a run is written the same way.
                            if (aData.NeedBackup)
                            {
                                _cmdEdit = _Dal.GetInsertCommand(_DBHelper.Conn);
                            }
                            else
                            {
                                _cmdEdit = _Dal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns.ToArray());
                            }

                            using (DbCommand _cmdSelect = _Dal.GetSelectCommand(_DBHelper.Conn, _Where, null, null, null))
                            using (DbCommand _cmdDefaultTag = _Dal.GetDefaultTagCommand(_DBHelper.Conn, 0L))
                            using (DbDataReader _Reader = _Dal.ExecuteReader(_cmdSelect))
                            {
                                // A null reader ends this batch without marking a failure.
                                if (_Reader == null)
                                {
                                    return;
                                }

                                while (_Reader.Read())
                                {
                                    // Each row checks the flag first, so a failure elsewhere stops
                                    // this loop at the next record.
                                    if (!_TaskResult)
                                    {
                                        return;
                                    }

                                    if (aComm.IsCancel)
                                    {
                                        return;
                                    }

                                    MSeniorBooth _OldModel = new MSeniorBooth();
                                    ReaderToModel(_Reader, _OldModel, null);

                                    // Records that ApplyCommonEdit reports as unchanged advance
                                    // progress only, so the progress count can exceed the success
                                    // count.
                                    if (!ApplyCommonEdit(_OldModel, aData))
                                    {
                                        Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                        continue;
                                    }

                                    if (aData.NeedBackup)
                                    {
                                        // The stored LocalStatus is saved before SetAddDefault and
                                        // UpdateBak and put back after them. Whatever those calls
                                        // set it to is replaced, and the merge builds on the
                                        // record's stored errors.
                                        string _LocalStatus = _OldModel.LocalStatus;
                                        SetAddDefault(aKey, _OldModel);
                                        UpdateBak(_OldModel);
                                        _OldModel.LocalStatus = _LocalStatus;
                                    }
                                    else
                                    {
                                        _OldModel.LastUpdateTime = _UpdateTime;
                                    }

                                    // Validation covers the requested columns only, so errors on
                                    // other columns stay as stored.
                                    List<ValidResult> _Error = ToValid(aKey, _OldModel, aData.Coloums, true);

                                    #region 数据校验
                                    // New errors become LocalStatus entries that hold just the
                                    // column name and the error code.
                                    List<LocalStatusModel> _LSModel = null;
                                    if (_Error != null && _Error.Count > 0)
                                    {
                                        _LSModel = new List<LocalStatusModel>();
                                        foreach (ValidResult item in _Error)
                                        {
                                            LocalStatusModel _Model = new LocalStatusModel();
                                            _Model.ColumnName = item.ColumnName;
                                            _Model.ErrorCode = item.ErrorCode;
                                            _LSModel.Add(_Model);
                                        }
                                    }

                                    // A null result from the deserializer is treated below as
                                    // having no stored entries.
                                    List<LocalStatusModel> _OldLSModel = JsonHelper.Deserialize<List<LocalStatusModel>>(_OldModel.LocalStatus);
                                    // When there are new errors, old entries for the requested
                                    // columns are removed before the new ones are appended, so
                                    // each requested column ends with only this run's errors.
                                    if (_LSModel != null && _LSModel.Count > 0)
                                    {
                                        if (_OldLSModel == null)
                                        {
                                            _OldLSModel = new List<LocalStatusModel>();
                                        }
                                        else
                                        {
                                            _OldLSModel.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                        }
                                        _OldLSModel.AddRange(_LSModel);
                                    }
                                    else
                                    {
                                        if (_OldLSModel != null)
                                        {
                                            _OldLSModel.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                        }
                                    }

                                    // An empty result clears LocalStatus to an empty string.
                                    if (_OldLSModel == null || _OldLSModel.Count == 0)
                                    {
                                        _OldModel.LocalStatus = "";
                                    }
                                    else
                                    {
                                        _OldModel.LocalStatus = JsonHelper.SerializeObject(_OldLSModel);
                                    }
                                    #endregion 数据校验

                                    // Default becomes Process, and any other tag is left as it is.
                                    if (_OldModel.Tag == ETagType.Default)
                                    {
                                        _OldModel.Tag = ETagType.Process;
                                    }

                                    if (aData.NeedBackup)
                                    {
                                        // The whole model goes to the insert command, including
                                        // the LocalStatus and tag set above.
                                        _Dal.SetParameter(_cmdEdit, _OldModel);
                                        _Dal.ExecuteNonQuery(_cmdEdit);
                                    }
                                    else
                                    {
                                        // The key is bound first and then the chosen columns, and
                                        // the row is written before the default-tag command runs.
                                        _Dal.SetParameter(_cmdEdit, CommAttr.sUid, _OldModel.UUID);
                                        _Dal.SetParameter(_cmdEdit, _OldModel, _UpdateColumns.ToArray());
                                        _Dal.ExecuteNonQuery(_cmdEdit);

                                        #region 设置为默认标签
                                        // This step is skipped when the config value is not 0, and
                                        // also in backup mode.
                                        if (EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            _Dal.SetParameter(_cmdDefaultTag, CommAttr.sUid, _OldModel.UUID);
                                            _Dal.ExecuteNonQuery(_cmdDefaultTag);
                                        }
                                        #endregion 设置为默认标签
                                    }

                                    // The grid index agent gets only inserted rows. Each written
                                    // record's group is added to the tree status, and both are
                                    // kept until after the transaction.
                                    if (aData.NeedBackup)
                                    {
                                        _GridAgent.Add(EDataType.SeniorBooth, _OldModel.GroupUUID, _OldModel.UUID);
                                    }
                                    _TreeStatus.Add(EDataType.SeniorBooth, _OldModel.GroupUUID);
                                    // Progress counts every handled record, while the success
                                    // count counts only written ones.
                                    Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                    Pro.Common.MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            LogContext.GetLogger().Print.Error(ex);
                            _TaskResult = false;
                        }
                    });

                    #region Task方式处理
                    // One task is created for each UUID list. The total for progress reports is
                    // taken from the home argument before any task starts.
                    var _TaskP = aPage.GetTask();
                    _TaskCurrentCount = 0;
                    _TaskTotalCount = aPage.GetTotal();
                    Task[] _TaskEx = new Task[_TaskP.Count];
                    int _TaskIndex = 0;
                    foreach (var _itemP in _TaskP)
                    {
                        var _Id = _TaskIndex;
                        // The task runs the shared body on this iteration's list.
                        _TaskEx[_Id] = new Task(() =>
                        {
                            _StratTask(_itemP);
                        });
                        _TaskEx[_Id].ConfigureAwait(false);
                        _TaskEx[_Id].Start();
                        ++_TaskIndex;
                    }

                    #endregion

                    #region 收尾处理
                    // Every task is waited for, and the commit runs only when no task failed.
                    Task.WaitAll(_TaskEx);
                    // The flag is read only after every task has ended, so no task can still be
                    // writing when the commit runs.
                    if (_TaskResult)
                    {
                        _Dal.TranCommit(_Tran);
                    }
                    else
                    {
                        // After any failure the commit is skipped and the reported success count
                        // is reset to zero.
                        _EditResult.SuccessCount = 0;
                    }
                    #endregion
                }
                // The tree status is saved and both factories are released after the transaction
                // block, in both the success and the failure case.
                _GridAgent.Dispose();
                _TreeStatus.Save();
                _TreeStatus.Dispose();
            }
            // The result reports the refresh request and the success count.
            return _EditResult;
        }

        /// <summary>
        /// 批量删除任务
        /// </summary>
        /// <param name="aKey">key</param>
        /// <param name="aComm">处理指针</param>
        /// <param name="aData">待处理数据</param>
        /// <param name="aPage">home参数</param>
        /// <param name="aAllWhere">总体过滤</param>
        /// <returns></returns>
        private AdvEditResult BatchDeleteTask(DBKey aKey, TaskCommand aComm, WordDeleteEditModel aData, HomeArg aPage, List<SqlWhere> aAllWhere)
        {
            // This has the same structure as the two methods above, with ApplyDelete deciding
            // which records change. The changed records are then written back by insert or update
            // in the same way.
            AdvEditResult _EditResult = new AdvEditResult();
            // Every task below runs on this connection and inside the single transaction opened on
            // it.
            using (DBHelper _DBHelper = new DBHelper(aKey, true))
            {
                _EditResult._UpdateNeedRefresh = true;
                GridIndexFactory _GridAgent = new GridIndexFactory(_DBHelper.Conn);
                TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(_DBHelper.Conn);
                using (DbTransaction _Tran = new IBoxTransaction(_DBHelper.Conn))
                {
                    // The requested columns drive the update command, the validation, and which
                    // LocalStatus entries are replaced.
                    var _UpdateColumns = GetUpdateColumns(aData.Coloums);
                    // Every record updated without backup gets this same LastUpdateTime.
                    var _UpdateTime = DateTime.Now;
                    int _TaskCurrentCount = 0;
                    int _TaskTotalCount = 0;

                    // This is a shared failure flag. Any task that throws clears it, all tasks stop
                    // on it, and the commit is skipped.
                    bool _TaskResult = true;
                    // One task handles one UUID list. Any exception is logged and clears the
                    // shared flag, which stops the other tasks and skips the commit.
                    Action<List<long>> _StratTask = (delegate (List<long> taskUuid)
                    {
                        try
                        {
                            if (!_TaskResult)
                            {
                                return;
                            }

                            // A cancelled run leaves the flag true, so records written before the
                            // cancel are committed.
                            if (aComm.IsCancel)
                            {
                                return;
                            }

                            List<SqlWhere> _Where = new List<SqlWhere>();
                            // This batch selects only records whose UUID is in its own list.
                            SqlWhere _UuidWhere = _Dal.GetWhereContain(ESqlConnectionSign.And, CommAttr.sUid, taskUuid);
                            _Where.Add(_UuidWhere);

                            DbCommand _cmdEdit;
                            // Backup mode inserts a whole row for each changed record. Otherwise
                            // only the requested columns are updated.
                            if (aData.NeedBackup)
                            {
                                _cmdEdit = _Dal.GetInsertCommand(_DBHelper.Conn);
                            }
                            else
                            {
                                _cmdEdit = _Dal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns.ToArray());
                            }

                            using (DbCommand _cmdSelect = _Dal.GetSelectCommand(_DBHelper.Conn, _Where, null, null, null))
                            using (DbCommand _cmdDefaultTag = _Dal.GetDefaultTagCommand(_DBHelper.Conn, 0L))
                            using (DbDataReader _Reader = _Dal.ExecuteReader(_cmdSelect))
                            {
                                // A null reader ends the batch without counting anything and
                                // without marking a failure.
                                if (_Reader == null)
                                {
                                    return;
                                }

                                while (_Reader.Read())
                                {
                                    // This per-row check lets a failure in another task stop this
                                    // loop before its next record.
                                    if (!_TaskResult)
                                    {
                                        return;
                                    }

                                    if (aComm.IsCancel)
                                    {
                                        return;
                                    }

                                    MSeniorBooth _OldModel = new MSeniorBooth();
                                    ReaderToModel(_Reader, _OldModel, null);

                                    // When ApplyDelete returns false, the record is counted for
                                    // progress only and is not validated or written.
                                    if (!ApplyDelete(_OldModel, aData))
                                    {
                                        Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                        continue;
                                    }

                                    // SetAddDefault and UpdateBak prepare the record for
                                    // insertion. LocalStatus is not restored here, so the merge
                                    // starts from whatever value these calls leave.
                                    if (aData.NeedBackup)
                                    {
                                        SetAddDefault(aKey, _OldModel);
                                        UpdateBak(_OldModel);
                                    }
                                    else
                                    {
                                        _OldModel.LastUpdateTime = _UpdateTime;
                                    }

                                    // Only the requested columns are validated.
                                    List<ValidResult> _Error = ToValid(aKey, _OldModel, aData.Coloums, true);

                                    #region 数据校验
                                    List<LocalStatusModel> _LSModel = null;
                                    if (_Error != null && _Error.Count > 0)
                                    {
                                        _LSModel = new List<LocalStatusModel>();
                                        foreach (ValidResult item in _Error)
                                        {
                                            LocalStatusModel _Model = new LocalStatusModel();
                                            _Model.ColumnName = item.ColumnName;
                                            _Model.ErrorCode = item.ErrorCode;
                                            _LSModel.Add(_Model);
                                        }
                                    }

                                    // The stored status is merged. Entries for the requested
                                    // columns are replaced by the new errors, or simply removed
                                    // when there are none, and entries for other columns are kept.
                                    List<LocalStatusModel> _OldLSModel = JsonHelper.Deserialize<List<LocalStatusModel>>(_OldModel.LocalStatus);
                                    if (_LSModel != null && _LSModel.Count > 0)
                                    {
                                        if (_OldLSModel == null)
                                        {
                                            _OldLSModel = new List<LocalStatusModel>();
                                        }
                                        else
                                        {
                                            _OldLSModel.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                        }
                                        _OldLSModel.AddRange(_LSModel);
                                    }
                                    else
                                    {
                                        if (_OldLSModel != null)
                                        {
                                            _OldLSModel.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                        }
                                    }

                                    // An empty or null list is stored as an empty string,
                                    // otherwise as JSON.
                                    if (_OldLSModel == null || _OldLSModel.Count == 0)
                                    {
                                        _OldModel.LocalStatus = "";
                                    }
                                    else
                                    {
                                        _OldModel.LocalStatus = JsonHelper.SerializeObject(_OldLSModel);
                                    }
                                    #endregion 数据校验

                                    // Default is moved to Process before the write, and other tags
                                    // are kept.
                                    if (_OldModel.Tag == ETagType.Default)
                                    {
                                        _OldModel.Tag = ETagType.Process;
                                    }
                                    if (aData.NeedBackup)
                                    {
                                        // Backup mode binds the whole model to the insert command.
                                        _Dal.SetParameter(_cmdEdit, _OldModel);
                                        _Dal.ExecuteNonQuery(_cmdEdit);
                                    }
                                    else
                                    {
                                        // The UUID key and the chosen columns are bound, so only
                                        // this row's requested columns change.
                                        _Dal.SetParameter(_cmdEdit, CommAttr.sUid, _OldModel.UUID);
                                        _Dal.SetParameter(_cmdEdit, _OldModel, _UpdateColumns.ToArray());
                                        _Dal.ExecuteNonQuery(_cmdEdit);

                                        #region 设置为默认标签
                                        // When the config value is 0, the default-tag command runs
                                        // after the update for this UUID.
                                        if (EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            _Dal.SetParameter(_cmdDefaultTag, CommAttr.sUid, _OldModel.UUID);
                                            _Dal.ExecuteNonQuery(_cmdDefaultTag);
                                        }
                                        #endregion 设置为默认标签
                                    }

                                    // Only inserted rows go to the grid index agent, and each
                                    // written record's group goes to the tree status.
                                    if (aData.NeedBackup)
                                    {
                                        _GridAgent.Add(EDataType.SeniorBooth, _OldModel.GroupUUID, _OldModel.UUID);
                                    }
                                    _TreeStatus.Add(EDataType.SeniorBooth, _OldModel.GroupUUID);
                                    // Progress moves for every handled record, and the success
                                    // count only for written ones.
                                    Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                    Pro.Common.MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            LogContext.GetLogger().Print.Error(ex);
                            _TaskResult = false;
                        }
                    });

                    #region Task方式处理
                    // The home argument supplies both the UUID lists that become tasks and the
                    // total used in progress reports.
                    var _TaskP = aPage.GetTask();
                    _TaskCurrentCount = 0;
                    _TaskTotalCount = aPage.GetTotal();
                    Task[] _TaskEx = new Task[_TaskP.Count];
                    int _TaskIndex = 0;
                    foreach (var _itemP in _TaskP)
                    {
                        var _Id = _TaskIndex;
                        // Each task runs the shared body on the list from its own iteration.
                        _TaskEx[_Id] = new Task(() =>
                        {
                            _StratTask(_itemP);
                        });
                        _TaskEx[_Id].ConfigureAwait(false);
                        _TaskEx[_Id].Start();
                        ++_TaskIndex;
                    }

                    #endregion

                    #region 收尾处理
                    // Every task is waited for, and the commit runs only when no task failed.
                    Task.WaitAll(_TaskEx);
                    // The commit runs only once every task has ended and none has cleared the
                    // flag.
                    if (_TaskResult)
                    {
                        _Dal.TranCommit(_Tran);
                    }
                    else
                    {
                        // On failure the commit is skipped and zero successes are reported.
                        _EditResult.SuccessCount = 0;
                    }
                    #endregion
                }
                // The tree status is saved after the transaction block in every outcome, and then
                // both factories are released.
                _GridAgent.Dispose();
                _TreeStatus.Save();
                _TreeStatus.Dispose();
            }
            // The result holds the refresh flag and the success count, or zero after a failure.
            return _EditResult;
        }
    }
}
