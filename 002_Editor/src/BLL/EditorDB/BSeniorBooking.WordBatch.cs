/*
 * Applies three bulk edits (delete, restore and set-value) to senior booking rows chosen by a list
 * of UUIDs, and all three share one pipeline. The UUID list is split into batches of
 * EditorConfig.TaskCount, and the batches run in parallel. Each batch selects its rows, filters
 * each row through a condition check against the request, revalidates the requested columns and
 * merges the resulting errors into the row's LocalStatus JSON. A passing row is either inserted as
 * a new record when NeedBackup is set, or updated in place, optionally followed by a default-tag
 * command. All workers share a failure flag, the progress and success counters, and the grid and
 * tree trackers passed in.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using Pro.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.EditorDB.TableColumn;
using Editor.Domain.Error;
using Editor.DalInterface.Basic;
using Editor.BLL.Factory;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 定时预定管理
    /// </summary>
    public partial class BSeniorBooking
    {
        #region 导入

        #region 批量删除
        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aData"></param>
        /// <param name="aKey"></param>
        /// <param name="_GridAgent"></param>
        /// <param name="_TreeStatus"></param>
        /// <param name="_DBHelper"></param>
        /// <param name="_EditResult"></param>
        public void WordBatDelete(TaskCommand aComm, WordDeleteEditModel aData, DBKey aKey, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, DBHelper _DBHelper, AdvEditResult _EditResult)
        {
            // Batch size for splitting TaskUUID. Each parallel worker takes one batch and builds
            // its own select, write and tag commands for it.
            int step = EditorConfig.TaskCount;
            // Failure flag shared by all parallel batches. The first exception sets it to false,
            // and every other batch stops at its next check, either before its query or before its
            // next row.
            bool _TaskResult = true;
            // Progress counter shared across batches. It counts every row read, skipped or
            // written, so with 250 UUIDs that all match rows the reports run from 1/250 up to
            // 250/250.
            int _TaskCurrentCount = 0;
            // The total is the number of requested UUIDs, not the number of rows found. If some
            // UUIDs have no row, the last report ends below the total.
            int _TaskTotalCount = aData.TaskUUID.Count;

            // Column list for the in-place update: LastUpdateTime first, then the columns named in
            // the request. Unlike the restore and set-value methods, LocalStatus is not put at the
            // head of this list.
            List<string> _UpdateColumns = new List<string>();
            _UpdateColumns.Add(CSeniorBooking.LastUpdateTime);
            _UpdateColumns.AddRange(aData.Coloums);

            // Taken once before the loop, so every row updated by this call gets the same
            // LastUpdateTime, whichever batch it falls in.
            DateTime _UpdateTime = DateTime.Now;
            // Parallel.ForEach blocks until every batch has finished, stopped early or failed, so
            // the method returns only after all of them are done.
            Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aData.TaskUUID, step), (taskUuid) =>
            {
                try
                {
                    // Skips the whole batch if another batch has already failed or the task was
                    // cancelled before this batch started.
                    if (_TaskResult == false) { return; }
                    if (aComm.IsCancel) { return; }
                    //批量处理
                    //更新语句必须仅仅只含当前条件，很危险
                    List<SqlWhere> _SqlWheres = new List<SqlWhere>();
                    // The contain condition limits the select to the UUIDs of this batch alone.
                    SqlWhere _SqlWhere = _DataAccess.GetWhereContain(ESqlConnectionSign.And, CSeniorBooking.UUID, taskUuid);
                    _SqlWheres.Add(_SqlWhere);
                    //查询数据
                    DbCommand selectCommand = _DataAccess.GetSelectCommand(_DBHelper.Conn, _SqlWheres, null, null, null);
                    // The write command is chosen once per batch and reused for every row in it:
                    // an insert command for the backup path, otherwise an update command over
                    // _UpdateColumns.
                    DbCommand pCommand = null;
                    if (aData.NeedBackup)
                    {
                        //添加基础数据
                        pCommand = _DataAccess.GetInsertCommand(_DBHelper.Conn);
                    }
                    else
                    {
                        pCommand = _DataAccess.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                    }

                    // Built for every batch, but executed only on the update path and only when
                    // tag checking is on.
                    DbCommand defaultTagCommand = _DataAccess.GetDefaultTagCommand(_DBHelper.Conn, 0);
                    using (selectCommand)
                    using (defaultTagCommand)
                    using (DbDataReader _Reader = _DataAccess.ExecuteReader(selectCommand))
                    {
                        // A null reader means nothing in this batch is processed and no progress
                        // is reported for its UUIDs.
                        if (_Reader != null)
                        {
                            while (_Reader.Read())
                            {
                                // Checked again per row, so a failure or cancel elsewhere stops
                                // this batch mid-stream. Returning here leaves the using blocks
                                // and disposes the reader and both commands.
                                if (!_TaskResult) { return; }
                                if (aComm.IsCancel) { return; }
                                MSeniorBooking _Model = new MSeniorBooking();
                                ReaderToModel(_Reader, _Model, null);
                                // A row that fails the request's condition still counts as
                                // progress. It is neither written nor counted as a success.
                                if (!IsConditionPass(_Model, aData))
                                {
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                    continue;
                                }
                                //是否自动备份
                                if (aData.NeedBackup)
                                {
                                    // On the backup path the row is prepared as a new record
                                    // through SetAddDefault and UpdateBak instead of just having
                                    // LastUpdateTime stamped.
                                    SetAddDefault(aKey, _Model);
                                    UpdateBak(_Model);
                                }
                                else
                                {
                                    _Model.LastUpdateTime = _UpdateTime;
                                }
                                //统计数据
                                List<ValidResult> _Results = ToValid(aKey, _Model, aData.Coloums, true);
                                // ToValid's errors for the requested columns become
                                // LocalStatusModel entries that keep only the column name and
                                // error code. locals stays null when there are no errors.
                                List<LocalStatusModel> locals = null;
                                if (_Results != null && _Results.Count > 0)
                                {
                                    locals = new List<LocalStatusModel>();
                                    foreach (var r in _Results)
                                    {
                                        LocalStatusModel s = new LocalStatusModel();
                                        s.ColumnName = r.ColumnName;
                                        s.ErrorCode = r.ErrorCode;
                                        locals.Add(s);
                                    }
                                }
                                // Merge rule: entries for the requested columns are replaced by
                                // the new errors, and entries for other columns are kept. For
                                // example, old [A:e1, B:e2] with columns [A] and new [A:e3] gives
                                // [B:e2, A:e3]; with no new errors it gives [B:e2].
                                List<LocalStatusModel> olds = Editor.Domain.Common.JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus);
                                if (locals != null && locals.Count > 0)
                                {
                                    if (olds == null)
                                    {
                                        olds = new List<LocalStatusModel>();
                                    }
                                    else
                                    {
                                        olds.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                    }
                                    olds.AddRange(locals);
                                }
                                else
                                {
                                    if (olds != null)
                                    {
                                        olds.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));//移除无效错误
                                    }
                                }

                                // An empty merge result, or a row that had no stored list and got
                                // no new errors, is saved as an empty string rather than an empty
                                // JSON array.
                                if (olds == null || olds.Count == 0)
                                {
                                    _Model.LocalStatus = "";
                                }
                                else
                                {
                                    _Model.LocalStatus = Editor.Domain.Common.JsonHelper.SerializeObject(olds);
                                }
                                //修改tag值
                                if (_Model.Tag == ETagType.Default) { _Model.Tag = ETagType.Update; }
                                // Only a Default tag is moved to Update before the write; any
                                // other tag is kept as it is. The backup path binds and inserts
                                // the whole model.
                                if (aData.NeedBackup)
                                {
                                    //备份
                                    _DataAccess.SetParameter(pCommand, _Model);
                                    _DataAccess.ExecuteNonQuery(pCommand);

                                }
                                else
                                {
                                    // The update binds uuid as its key, then only the values of
                                    // _UpdateColumns, so other columns of the row keep their
                                    // stored values.
                                    _DataAccess.SetParameter(pCommand, "uuid", _Model.UUID);
                                    _DataAccess.SetParameter(pCommand, _Model, _UpdateColumns.ToArray());
                                    _DataAccess.ExecuteNonQuery(pCommand);
                                    // The default-tag command runs once per updated UUID, right
                                    // after that row's update, and only when IgnoreTagCheck is 0.
                                    if (EditorConfig.IgnoreTagCheck == 0)
                                    {
                                        _DataAccess.SetParameter(defaultTagCommand, CSeniorBooking.UUID, _Model.UUID);
                                        _DataAccess.ExecuteNonQuery(defaultTagCommand);
                                    }

                                }
                                // Only inserted rows are registered with the grid index. Every
                                // written row marks its group in the tree status, on either path.
                                if (aData.NeedBackup)
                                {
                                    _GridAgent.Add(EDataType.SeniorBooking, _Model.GroupUUID, _Model.UUID);
                                }
                                _TreeStatus.Add(EDataType.SeniorBooking, _Model.GroupUUID);
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                // SuccessCount on the shared result counts written rows only. Like
                                // the progress counter, it is incremented through the ref helper
                                // because several batches touch it at once.
                                MyTools.CountIncrement(ref _EditResult.SuccessCount);
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    // The exception is logged and not rethrown, so the method returns normally.
                    // Setting the flag makes the other batches stop at their next check.
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            });
        }
        #endregion

        #region 批量恢复

        /// <summary>
        /// 批量恢复word属性数据
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aData"></param>
        /// <param name="_GridAgent"></param>
        /// <param name="_TreeStatus"></param>
        /// <param name="_DBHelper"></param>
        /// <param name="aKey"></param>
        /// <param name="_EditResult"></param>
        public void WordBatRetore(TaskCommand aComm, WordCommonEditModel aData, DBKey aKey, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, DBHelper _DBHelper, AdvEditResult _EditResult)
        {
            // Same batching, shared failure flag and progress scheme as the delete method. The
            // request type here is WordCommonEditModel.
            int step = EditorConfig.TaskCount;
            bool _TaskResult = true;
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = aData.TaskUUID.Count;
            List<string> _UpdateColumns = new List<string>();
            // Here LocalStatus leads the update column list, ahead of LastUpdateTime and the
            // requested columns, so the merged error list built below is among the columns passed
            // to the update command.
            _UpdateColumns.Add(CSeniorBooking.LocalStatus);
            _UpdateColumns.Add(CSeniorBooking.LastUpdateTime);
            _UpdateColumns.AddRange(aData.Coloums);

            // One timestamp for the whole call, shared by every batch's updated rows.
            DateTime _UpdateTime = DateTime.Now;
            Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aData.TaskUUID, step), (taskUuid) =>
            {
                try
                {
                    // The batch is skipped entirely once any batch has failed or the task is
                    // cancelled.
                    if (_TaskResult == false) { return; }
                    if (aComm.IsCancel) { return; }
                    //批量处理
                    //更新语句必须仅仅只含当前条件，很危险
                    List<SqlWhere> _SqlWheres = new List<SqlWhere>();
                    // Only this batch's UUIDs are selected. Rows among them that fail
                    // IsConditionPass are skipped later.
                    SqlWhere _SqlWhere = _DataAccess.GetWhereContain(ESqlConnectionSign.And, CSeniorBooking.UUID, taskUuid);
                    _SqlWheres.Add(_SqlWhere);
                    //查询数据
                    DbCommand selectCommand = _DataAccess.GetSelectCommand(_DBHelper.Conn, _SqlWheres, null, null, null);
                    DbCommand pCommand = null;
                    if (aData.NeedBackup)
                    {
                        //添加基础数据
                        pCommand = _DataAccess.GetInsertCommand(_DBHelper.Conn);
                    }
                    else
                    {
                        // The update command is created once per batch from the full column list
                        // and rebound for each row.
                        pCommand = _DataAccess.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                    }
                    DbCommand defaultTagCommand = _DataAccess.GetDefaultTagCommand(_DBHelper.Conn, 0);
                    using (selectCommand)
                    using (defaultTagCommand)
                    using (DbDataReader _Reader = _DataAccess.ExecuteReader(selectCommand))
                    {
                        // With a null reader the batch ends without processing rows or reporting
                        // progress.
                        if (_Reader != null)
                        {
                            while (_Reader.Read())
                            {
                                // The per-row checks let a failure or cancel in another batch cut
                                // this one short. The using blocks still dispose the reader and
                                // commands.
                                if (!_TaskResult) { return; }
                                if (aComm.IsCancel) { return; }
                                MSeniorBooking _Model = new MSeniorBooking();
                                ReaderToModel(_Reader, _Model, null);
                                // Uses the same IsConditionPass check as delete. A skipped row
                                // still advances progress but not SuccessCount.
                                if (!IsConditionPass(_Model, aData))
                                {
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                    continue;
                                }
                                //是否自动备份
                                if (aData.NeedBackup)
                                {
                                    // As in delete, the merge below starts from whatever
                                    // LocalStatus the model holds after SetAddDefault and
                                    // UpdateBak.
                                    SetAddDefault(aKey, _Model);
                                    UpdateBak(_Model);
                                }
                                else
                                {
                                    // Without backup, only LastUpdateTime is restamped before the
                                    // write.
                                    _Model.LastUpdateTime = _UpdateTime;
                                }
                                //统计数据
                                List<ValidResult> _Results = ToValid(aKey, _Model, aData.Coloums, true);
                                // Each validation error for the restored columns becomes one
                                // LocalStatusModel entry. The list stays null when validation
                                // returns nothing.
                                List<LocalStatusModel> locals = null;
                                if (_Results != null && _Results.Count > 0)
                                {
                                    locals = new List<LocalStatusModel>();
                                    foreach (var r in _Results)
                                    {
                                        LocalStatusModel s = new LocalStatusModel();
                                        s.ColumnName = r.ColumnName;
                                        s.ErrorCode = r.ErrorCode;
                                        locals.Add(s);
                                    }
                                }
                                // Errors recorded for the restored columns are replaced by the new
                                // ones, and errors on other columns are kept. An empty result is
                                // stored below as an empty string.
                                List<LocalStatusModel> olds = Editor.Domain.Common.JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus);
                                if (locals != null && locals.Count > 0)
                                {
                                    if (olds == null)
                                    {
                                        olds = new List<LocalStatusModel>();
                                    }
                                    else
                                    {
                                        olds.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                    }
                                    olds.AddRange(locals);
                                }
                                else
                                {
                                    if (olds != null)
                                    {
                                        olds.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));//移除无效错误
                                    }
                                }

                                if (olds == null || olds.Count == 0)
                                {
                                    _Model.LocalStatus = "";
                                }
                                else
                                {
                                    _Model.LocalStatus = Editor.Domain.Common.JsonHelper.SerializeObject(olds);
                                }
                                //修改tag值
                                if (_Model.Tag == ETagType.Default) { _Model.Tag = ETagType.Update; }

                                // The backup path inserts the full model. Otherwise the update
                                // binds uuid plus the listed columns, and then runs the
                                // default-tag command when IgnoreTagCheck is 0.
                                if (aData.NeedBackup)
                                {
                                    //备份
                                    _DataAccess.SetParameter(pCommand, _Model);
                                    _DataAccess.ExecuteNonQuery(pCommand);
                                }
                                else
                                {
                                    _DataAccess.SetParameter(pCommand, "uuid", _Model.UUID);
                                    _DataAccess.SetParameter(pCommand, _Model, _UpdateColumns.ToArray());
                                    _DataAccess.ExecuteNonQuery(pCommand);
                                    if (EditorConfig.IgnoreTagCheck == 0)
                                    {
                                        _DataAccess.SetParameter(defaultTagCommand, CSeniorBooking.UUID, _Model.UUID);
                                        _DataAccess.ExecuteNonQuery(defaultTagCommand);
                                    }
                                }
                                // Grid registration is only for inserted rows. Tree status,
                                // progress and SuccessCount advance for every written row.
                                if (aData.NeedBackup)
                                {
                                    _GridAgent.Add(EDataType.SeniorBooking, _Model.GroupUUID, _Model.UUID);
                                }
                                _TreeStatus.Add(EDataType.SeniorBooking, _Model.GroupUUID);
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                MyTools.CountIncrement(ref _EditResult.SuccessCount);
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    // The error is logged and swallowed. The flag then stops the remaining batches
                    // at their next check.
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            });
        }

        #endregion

        #region  批量赋值

        /// <summary>
        /// 批量赋值
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aData"></param>
        /// <param name="_GridAgent"></param>
        /// <param name="_TreeStatus"></param>
        /// <param name="_DBHelper"></param>
        /// <param name="aKey"></param>
        /// <param name="_EditResult"></param>
        public void WordBatSetValue(TaskCommand aComm, WordCommonEditModel aData, DBKey aKey, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, DBHelper _DBHelper, AdvEditResult _EditResult)
        {
            // Same batching and shared state as the other two methods. The differences are the
            // condition check and the way LocalStatus is kept on the backup path.
            int step = EditorConfig.TaskCount;
            bool _TaskResult = true;
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = aData.TaskUUID.Count;
            // LocalStatus and LastUpdateTime lead the update columns, followed by the columns
            // being assigned.
            List<string> _UpdateColumns = new List<string>();
            _UpdateColumns.Add(CSeniorBooking.LocalStatus);
            _UpdateColumns.Add(CSeniorBooking.LastUpdateTime);
            _UpdateColumns.AddRange(aData.Coloums);
            // A single timestamp shared by all rows updated in this call.
            DateTime _UpdateTime = DateTime.Now;
            // Runs the batches in parallel and returns only when all of them have ended.
            Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aData.TaskUUID, step), (taskUuid) =>
            {
                try
                {
                    // A failed or cancelled run skips any batch that has not started yet.
                    if (_TaskResult == false) { return; }
                    if (aComm.IsCancel) { return; }
                    //批量处理
                    //更新语句必须仅仅只含当前条件，很危险
                    List<SqlWhere> _SqlWheres = new List<SqlWhere>();
                    // The select is restricted to the UUIDs of this one batch.
                    SqlWhere _SqlWhere = _DataAccess.GetWhereContain(ESqlConnectionSign.And, CSeniorBooking.UUID, taskUuid);
                    _SqlWheres.Add(_SqlWhere);
                    //查询数据
                    DbCommand selectCommand = _DataAccess.GetSelectCommand(_DBHelper.Conn, _SqlWheres, null, null, null);
                    DbCommand pCommand = null;
                    if (aData.NeedBackup)
                    {
                        //添加基础数据
                        pCommand = _DataAccess.GetInsertCommand(_DBHelper.Conn);
                    }
                    else
                    {
                        pCommand = _DataAccess.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                    }
                    // Prepared per batch; it is used only on the update path when tag checking is
                    // on.
                    DbCommand defaultTagCommand = _DataAccess.GetDefaultTagCommand(_DBHelper.Conn, 0);
                    using (selectCommand)
                    using (defaultTagCommand)
                    using (DbDataReader _Reader = _DataAccess.ExecuteReader(selectCommand))
                    {
                        // A null reader leaves this batch's UUIDs unprocessed and unreported.
                        if (_Reader != null)
                        {
                            while (_Reader.Read())
                            {
                                // Per-row checks stop this batch as soon as another batch fails or
                                // the task is cancelled.
                                if (!_TaskResult) { return; }
                                if (aComm.IsCancel) { return; }
                                MSeniorBooking _Model = new MSeniorBooking();
                                ReaderToModel(_Reader, _Model, null);
                                // Set-value filters rows with its own check,
                                // IsSetValueConditionPass, instead of IsConditionPass. Rows that
                                // fail it only advance progress.
                                if (!IsSetValueConditionPass(_Model, aData))
                                {
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                    continue;
                                }
                                //是否自动备份
                                if (aData.NeedBackup)
                                {
                                    // LocalStatus is saved before SetAddDefault and UpdateBak and
                                    // put back afterwards. The merge below therefore starts from
                                    // the row's stored error list, and errors on columns not being
                                    // set survive into the inserted row.
                                    var LocalStatus = _Model.LocalStatus;
                                    SetAddDefault(aKey, _Model);
                                    UpdateBak(_Model);
                                    _Model.LocalStatus = LocalStatus;
                                }
                                else
                                {
                                    // Without backup, the row is only restamped with the shared
                                    // update time.
                                    _Model.LastUpdateTime = _UpdateTime;
                                }
                                //统计数据
                                List<ValidResult> _Results = ToValid(aKey, _Model, aData.Coloums, true);
                                // The new errors for the assigned columns are collected as column
                                // name and error code pairs, or the list stays null when there are
                                // none.
                                List<LocalStatusModel> locals = null;
                                if (_Results != null && _Results.Count > 0)
                                {
                                    locals = new List<LocalStatusModel>();
                                    foreach (var r in _Results)
                                    {
                                        LocalStatusModel s = new LocalStatusModel();
                                        s.ColumnName = r.ColumnName;
                                        s.ErrorCode = r.ErrorCode;
                                        locals.Add(s);
                                    }
                                }

                                // Merge example: stored [C:e5, D:e6], assigned columns [D, E], new
                                // [E:e7] gives [C:e5, E:e7]. The stale D entry is dropped because
                                // D was revalidated without error.
                                List<LocalStatusModel> olds = Editor.Domain.Common.JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus);
                                if (locals != null && locals.Count > 0)
                                {
                                    if (olds == null)
                                    {
                                        olds = new List<LocalStatusModel>();
                                    }
                                    else
                                    {
                                        olds.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                    }
                                    olds.AddRange(locals);
                                }
                                else
                                {
                                    if (olds != null)
                                    {
                                        olds.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));//移除无效错误
                                    }
                                }

                                // When no entries remain, LocalStatus becomes an empty string
                                // instead of serialized JSON.
                                if (olds == null || olds.Count == 0)
                                {
                                    _Model.LocalStatus = "";
                                }
                                else
                                {
                                    _Model.LocalStatus = Editor.Domain.Common.JsonHelper.SerializeObject(olds);
                                }

                                //修改tag值
                                if (_Model.Tag == ETagType.Default) { _Model.Tag = ETagType.Update; }
                                // The backup path inserts the whole model as a new row. The update
                                // path binds uuid and only the listed columns.
                                if (aData.NeedBackup)
                                {
                                    //备份
                                    _DataAccess.SetParameter(pCommand, _Model);
                                    _DataAccess.ExecuteNonQuery(pCommand);
                                }
                                else
                                {
                                    _DataAccess.SetParameter(pCommand, "uuid", _Model.UUID);
                                    _DataAccess.SetParameter(pCommand, _Model, _UpdateColumns.ToArray());
                                    _DataAccess.ExecuteNonQuery(pCommand);
                                    // The default-tag command follows each in-place update only
                                    // when IgnoreTagCheck is 0.
                                    if (EditorConfig.IgnoreTagCheck == 0)
                                    {
                                        _DataAccess.SetParameter(defaultTagCommand, CSeniorBooking.UUID, _Model.UUID);
                                        _DataAccess.ExecuteNonQuery(defaultTagCommand);
                                    }
                                }
                                // New rows are added to the grid index, and every written row's
                                // group is marked in the tree status.
                                if (aData.NeedBackup)
                                {
                                    _GridAgent.Add(EDataType.SeniorBooking, _Model.GroupUUID, _Model.UUID);
                                }
                                _TreeStatus.Add(EDataType.SeniorBooking, _Model.GroupUUID);
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                // SuccessCount counts only rows that were written, not rows
                                // skipped by the condition check.
                                MyTools.CountIncrement(ref _EditResult.SuccessCount);
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    // The exception is logged but not rethrown. Clearing the flag halts the other
                    // batches at their next check.
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            });
        }

        #endregion
        #endregion
    }
}
