/*
 * Applies a word edit or a delete-style edit to batches of SeniorBanner rows selected by UUID.
 * Each changed row is written either as a new inserted row (backup mode) or as an update of the
 * original row. Each Run call reads one batch's rows and lets a per-row predicate (validDelete or
 * _WordEditFun) change or reject each row. It then re-validates the edited columns, merges the
 * results into the row's JSON LocalStatus and writes the row back. The context objects hold what
 * all batches share: the command used for cancel checks and progress, the edit request, the
 * connection, the key, the grid and tree trackers and the result's success count. A task object
 * keeps its own running flag, progress counters, update columns and timestamp, and once an
 * exception clears its flag, later Run calls on it return at once.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorBanner
    {
        private sealed partial class DeleteEditWorker
        {
            /// <summary>
            /// Processes one batch of UUIDs with the same steps as DeleteEditTask.Run: read the
            /// rows, let validDelete accept or reject each one, re-validate the edited columns,
            /// merge LocalStatus, write the row, then report progress and count the success.
            /// </summary>
            internal void Run(List<long> taskUuid)
            {
                try
                {
                    // A false result means an earlier Run on this object threw, so the whole batch
                    // is dropped without touching the database.
                    if (_TaskResult == false)
                    {
                        return;
                    }

                    // Cancelling returns quietly and leaves _TaskResult unchanged, so a cancel is
                    // not recorded as a failure.
                    if (Context.aComm.IsCancel)
                    {
                        return;
                    }

                    // A single Contains condition on UUID selects every row of the batch in one
                    // query, so the batch is read with one reader.
                    List<SqlWhere> vWhereList = new List<SqlWhere>();
                    // 查找UUID
                    SqlWhere vWhere =
                        ddataaccess.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorBanner.UUID), taskUuid);
                    vWhereList.Add(vWhere);

                    // Despite its name, this command is an insert only in backup mode; otherwise
                    // it is an update limited to _UpdateColumns. It is built once per batch and
                    // reused for every row with fresh parameters.
                    DbCommand dbInsert;
                    if (Context.aData.NeedBackup)
                    {
                        dbInsert = ddataaccess.GetInsertCommand(Context._DBHelper.Conn);
                    }
                    else
                    {
                        dbInsert = ddataaccess.GetUpdateCommand(Context._DBHelper.Conn, 0, _UpdateColumns.ToArray());
                    }

                    // The select, the default-tag command and the reader are disposed by these
                    // using blocks when the batch ends, including on an early return.
                    using (DbCommand dbSelect = ddataaccess.GetSelectCommand(Context._DBHelper.Conn, vWhereList, null, null))
                    {
                        using (DbCommand dbUpdate = ddataaccess.GetDefaultTagCommand(Context._DBHelper.Conn, 0))
                        {
                            using (DbDataReader reader = ddataaccess.ExecuteReader(dbSelect))
                            {
                                // A null reader is handled like an empty result: the batch ends
                                // with no row written and no progress reported.
                                if (reader != null)
                                {
                                    // The running flag and the cancel flag are checked again
                                    // before each row, so a failure or cancel stops the batch
                                    // between rows while rows already written keep their changes.
                                    while (reader.Read())
                                    {
                                        // 判断是否还在运行, 是否已经取消
                                        if (_TaskResult == false)
                                        {
                                            return;
                                        }

                                        if (Context.aComm.IsCancel)
                                        {
                                            return;
                                        }

                                        MSeniorBanner oldSeniorBanner = new MSeniorBanner();
                                        // Each row is read into a new model, so edits to one row
                                        // cannot leak into the next.
                                        ReaderToModel(reader, oldSeniorBanner);

                                        // A rejected row still advances progress, so the current
                                        // count moves once per row read, but it is not added to
                                        // SuccessCount. For example, 10 rows with 3 rejected move
                                        // progress by 10 and SuccessCount by 7.
                                        if (validDelete(oldSeniorBanner, Context.aData) == false)
                                        {
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            Context.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                            continue;
                                        }

                                        // In backup mode the row gets new default values and
                                        // passes through UpdateBak before being inserted.
                                        // LocalStatus is not saved around these calls, so the
                                        // merge below starts from whatever they leave. Without
                                        // backup, only LastUpdateTime changes, and it is set to
                                        // the task's shared _UpdateTime.
                                        if (Context.aData.NeedBackup)
                                        {
                                            // 设置新的默认值
                                            SetAddDefault(Context.aKey, oldSeniorBanner);
                                            BSeniorBanner.UpdateBak(oldSeniorBanner);
                                        }
                                        else
                                        {
                                            oldSeniorBanner.LastUpdateTime = _UpdateTime;
                                        }

                                        // 更新值
                                        List<ValidResult> vValid = ToValid(Context.aKey, oldSeniorBanner, Context.aData.Coloums, true);
                                        List<LocalStatusModel> v_new_localstatus = null;

                                        // ToValid checks only the columns listed in Coloums. Each
                                        // failure becomes a status entry holding its column name
                                        // and error code, and no failures leave v_new_localstatus
                                        // null.
                                        if (vValid != null && vValid.Count > 0)
                                        {
                                            v_new_localstatus = new List<LocalStatusModel>();
                                            foreach (ValidResult item in vValid)
                                            {
                                                LocalStatusModel v_status = new LocalStatusModel();

                                                v_status.ColumnName = item.ColumnName;
                                                v_status.ErrorCode = item.ErrorCode;
                                                v_new_localstatus.Add(v_status);
                                            }
                                        }

                                        // The merge replaces the status entries of the edited
                                        // columns only. For example, stored [{Title,E1},{Url,E2}]
                                        // with Coloums [Title] and a new Title error E3 gives
                                        // [{Url,E2},{Title,E3}], and with no new error it gives
                                        // [{Url,E2}].
                                        List<LocalStatusModel> v_old_localstatus =
                                            JsonHelper.Deserialize<List<LocalStatusModel>>(oldSeniorBanner.LocalStatus);
                                        if (v_new_localstatus != null && v_new_localstatus.Count > 0)
                                        {
                                            // With no stored list, the new errors become the whole
                                            // list.
                                            if (v_old_localstatus == null)
                                            {
                                                v_old_localstatus = new List<LocalStatusModel>();
                                            }
                                            else
                                            {
                                                v_old_localstatus.RemoveAll(e =>
                                                    Context.aData.Coloums.Contains(e.ColumnName));
                                            }

                                            v_old_localstatus.AddRange(v_new_localstatus);
                                        }
                                        else
                                        {
                                            // With no new errors, old entries for the edited
                                            // columns are dropped and entries for other columns
                                            // are kept.
                                            if (v_old_localstatus != null)
                                            {
                                                v_old_localstatus.RemoveAll(e =>
                                                    Context.aData.Coloums.Contains(e.ColumnName));
                                            }
                                        }

                                        // An empty or missing list is stored as an empty string,
                                        // not as a serialized empty array.
                                        if (v_old_localstatus == null || v_old_localstatus.Count == 0)
                                        {
                                            oldSeniorBanner.LocalStatus = "";
                                        }
                                        else
                                        {
                                            oldSeniorBanner.LocalStatus = JsonHelper.SerializeObject(v_old_localstatus);
                                        }

                                        // Only a Default tag is raised to Update; any other tag is
                                        // kept as it was.
                                        if (oldSeniorBanner.Tag == ETagType.Default)
                                        {
                                            oldSeniorBanner.Tag = ETagType.Update;
                                        }

                                        // Backup mode binds every model field to the insert;
                                        // update mode binds the UUID key and then only the
                                        // _UpdateColumns values.
                                        if (Context.aData.NeedBackup)
                                        {
                                            ddataaccess.SetParameter(dbInsert, oldSeniorBanner);
                                            ddataaccess.ExecuteNonQuery(dbInsert);
                                        }
                                        else
                                        {
                                            // update 原表
                                            ddataaccess.SetParameter(dbInsert, nameof(JW_SeniorBanner.UUID),
                                                oldSeniorBanner.UUID);
                                            ddataaccess.SetParameter(dbInsert, oldSeniorBanner, _UpdateColumns.ToArray());
                                            ddataaccess.ExecuteNonQuery(dbInsert);

                                            // 直接更新标识, 不查询数据
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                // Sent after the column update and only when
                                                // EditorConfig.IgnoreTagCheck is 0; this command is
                                                // keyed by UUID alone.
                                                ddataaccess.SetParameter(dbUpdate, nameof(JW_SeniorBanner.UUID),
                                                    oldSeniorBanner.UUID);
                                                ddataaccess.ExecuteNonQuery(dbUpdate);
                                            }
                                        }

                                        // Only inserted rows are registered with the grid agent,
                                        // by group and UUID, while the tree status receives the
                                        // group of every written row in both modes.
                                        if (Context.aData.NeedBackup)
                                        {
                                            Context._GridAgent.Add(EDataType.SeniorBanner, oldSeniorBanner.GroupUUID,
                                                oldSeniorBanner.UUID);
                                        }

                                        Context._TreeStatus.Add(EDataType.SeniorBanner, oldSeniorBanner.GroupUUID);

                                        // Progress is reported after the write, so a row that
                                        // throws during its write is never counted.
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        Context.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);

                                        // SuccessCount lives on the shared result, so it totals
                                        // written rows across every batch that uses this context.
                                        MyTools.CountIncrement(ref Context._EditResult.SuccessCount);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception is logged and clears _TaskResult, which ends this batch and
                    // makes every later Run call on this object return at once.
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// State shared by every batch of a delete edit; Run reads these fields but never reassigns
        /// them.
        /// </summary>
        private sealed class DeleteEditContext
        {
            /// <summary>
            /// Supplies the cancel flag checked before and during each batch, and receives progress
            /// reports.
            /// </summary>
            public TaskCommand aComm;
            /// <summary>
            /// NeedBackup chooses insert versus update, and Coloums lists the columns that are
            /// re-validated and whose status entries are replaced. It is also passed to validDelete
            /// for each row.
            /// </summary>
            public WordDeleteEditModel aData;
            /// <summary>
            /// The connection every select, insert, update and tag command is built on.
            /// </summary>
            public DBHelper _DBHelper;
            /// <summary>
            /// Passed to SetAddDefault in backup mode and to ToValid for every edited row.
            /// </summary>
            public DBKey aKey;
            /// <summary>
            /// Collects the group and UUID of each inserted row, and is used only in backup mode.
            /// </summary>
            public GridIndexFactory _GridAgent;
            /// <summary>
            /// Collects the group of every written row in either mode.
            /// </summary>
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// Its SuccessCount is incremented by ref once per written row.
            /// </summary>
            public AdvEditResult _EditResult;
        }

        /// <summary>
        /// One batch worker for a delete edit that uses validDelete. The state it shares with other
        /// batches is held in Context.
        /// </summary>
        private sealed class DeleteEditTask
        {
            /// <summary>
            /// Cleared by the catch in Run; while it is false, every Run call returns before
            /// reading.
            /// </summary>
            public bool _TaskResult;
            /// <summary>
            /// Columns written in update mode, used both to build the update command and to bind
            /// values per row; backup mode does not read them.
            /// </summary>
            public List<string> _UpdateColumns;
            /// <summary>
            /// Rows handled so far, rejected ones included; passed by ref to the increment helper.
            /// </summary>
            public int _TaskCurrentCount;
            /// <summary>
            /// Denominator for progress reports; Run reads it but never changes it.
            /// </summary>
            public int _TaskTotalCount;
            /// <summary>
            /// Copied into LastUpdateTime of every row edited without backup, so all rows of this
            /// task share one timestamp.
            /// </summary>
            public DateTime _UpdateTime;
            /// <summary>
            /// Shared state; several task objects may point at the same context.
            /// </summary>
            public DeleteEditContext Context;

            /// <summary>
            /// Same batch steps as DeleteEditWorker.Run, with validDelete deciding for each row
            /// whether it is written or only counted as progress.
            /// </summary>
            internal void Run(List<long> taskUuid)
            {
                try
                {
                    if (_TaskResult == false)
                    {
                        return;
                    }

                    if (Context.aComm.IsCancel)
                    {
                        return;
                    }

                    // The UUID list of this batch becomes one Contains filter, so every row of the
                    // batch comes back through a single reader.
                    List<SqlWhere> vWhereList = new List<SqlWhere>();
                    // 查找UUID
                    SqlWhere vWhere =
                        ddataaccess.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorBanner.UUID), taskUuid);
                    vWhereList.Add(vWhere);

                    DbCommand dbInsert;
                    // NeedBackup is read once here to pick the command, and again per row to pick
                    // the matching parameter binding; the two choices must stay in step.
                    if (Context.aData.NeedBackup)
                    {
                        dbInsert = ddataaccess.GetInsertCommand(Context._DBHelper.Conn);
                    }
                    else
                    {
                        dbInsert = ddataaccess.GetUpdateCommand(Context._DBHelper.Conn, 0, _UpdateColumns.ToArray());
                    }

                    using (DbCommand dbSelect = ddataaccess.GetSelectCommand(Context._DBHelper.Conn, vWhereList, null, null))
                    {
                        using (DbCommand dbUpdate = ddataaccess.GetDefaultTagCommand(Context._DBHelper.Conn, 0))
                        {
                            using (DbDataReader reader = ddataaccess.ExecuteReader(dbSelect))
                            {
                                // A null reader ends the batch with nothing written and no
                                // progress reported.
                                if (reader != null)
                                {
                                    while (reader.Read())
                                    {
                                        // 判断是否还在运行, 是否已经取消
                                        if (_TaskResult == false)
                                        {
                                            return;
                                        }

                                        if (Context.aComm.IsCancel)
                                        {
                                            return;
                                        }

                                        MSeniorBanner oldSeniorBanner = new MSeniorBanner();
                                        ReaderToModel(reader, oldSeniorBanner);

                                        // Rejected rows move progress but not SuccessCount, so the
                                        // two counts differ by the number of rejections.
                                        if (validDelete(oldSeniorBanner, Context.aData) == false)
                                        {
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            Context.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                            continue;
                                        }

                                        // Backup mode prepares the row as a new record; without
                                        // backup, only the timestamp is refreshed before the
                                        // update.
                                        if (Context.aData.NeedBackup)
                                        {
                                            // 设置新的默认值
                                            SetAddDefault(Context.aKey, oldSeniorBanner);
                                            BSeniorBanner.UpdateBak(oldSeniorBanner);
                                        }
                                        else
                                        {
                                            oldSeniorBanner.LastUpdateTime = _UpdateTime;
                                        }

                                        // 更新值
                                        List<ValidResult> vValid = ToValid(Context.aKey, oldSeniorBanner, Context.aData.Coloums, true);
                                        List<LocalStatusModel> v_new_localstatus = null;

                                        if (vValid != null && vValid.Count > 0)
                                        {
                                            v_new_localstatus = new List<LocalStatusModel>();
                                            foreach (ValidResult item in vValid)
                                            {
                                                LocalStatusModel v_status = new LocalStatusModel();

                                                v_status.ColumnName = item.ColumnName;
                                                v_status.ErrorCode = item.ErrorCode;
                                                v_new_localstatus.Add(v_status);
                                            }
                                        }

                                        // Status entries of columns outside Coloums survive;
                                        // entries of edited columns are replaced by the new
                                        // validation errors or dropped if there are none.
                                        List<LocalStatusModel> v_old_localstatus =
                                            JsonHelper.Deserialize<List<LocalStatusModel>>(oldSeniorBanner.LocalStatus);
                                        if (v_new_localstatus != null && v_new_localstatus.Count > 0)
                                        {
                                            if (v_old_localstatus == null)
                                            {
                                                v_old_localstatus = new List<LocalStatusModel>();
                                            }
                                            else
                                            {
                                                v_old_localstatus.RemoveAll(e =>
                                                    Context.aData.Coloums.Contains(e.ColumnName));
                                            }

                                            v_old_localstatus.AddRange(v_new_localstatus);
                                        }
                                        else
                                        {
                                            if (v_old_localstatus != null)
                                            {
                                                v_old_localstatus.RemoveAll(e =>
                                                    Context.aData.Coloums.Contains(e.ColumnName));
                                            }
                                        }

                                        // Stored as an empty string when nothing is left,
                                        // otherwise as the serialized list.
                                        if (v_old_localstatus == null || v_old_localstatus.Count == 0)
                                        {
                                            oldSeniorBanner.LocalStatus = "";
                                        }
                                        else
                                        {
                                            oldSeniorBanner.LocalStatus = JsonHelper.SerializeObject(v_old_localstatus);
                                        }

                                        // A Default row becomes Update once it is edited; other
                                        // tags pass through unchanged.
                                        if (oldSeniorBanner.Tag == ETagType.Default)
                                        {
                                            oldSeniorBanner.Tag = ETagType.Update;
                                        }

                                        if (Context.aData.NeedBackup)
                                        {
                                            ddataaccess.SetParameter(dbInsert, oldSeniorBanner);
                                            ddataaccess.ExecuteNonQuery(dbInsert);
                                        }
                                        else
                                        {
                                            // update 原表
                                            ddataaccess.SetParameter(dbInsert, nameof(JW_SeniorBanner.UUID),
                                                oldSeniorBanner.UUID);
                                            // The UUID is bound separately because the column list
                                            // binds only the edited fields.
                                            ddataaccess.SetParameter(dbInsert, oldSeniorBanner, _UpdateColumns.ToArray());
                                            ddataaccess.ExecuteNonQuery(dbInsert);

                                            // 直接更新标识, 不查询数据
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                // Resets the tag of the same UUID after the column
                                                // update, and only when IgnoreTagCheck is 0.
                                                ddataaccess.SetParameter(dbUpdate, nameof(JW_SeniorBanner.UUID),
                                                    oldSeniorBanner.UUID);
                                                ddataaccess.ExecuteNonQuery(dbUpdate);
                                            }
                                        }

                                        if (Context.aData.NeedBackup)
                                        {
                                            Context._GridAgent.Add(EDataType.SeniorBanner, oldSeniorBanner.GroupUUID,
                                                oldSeniorBanner.UUID);
                                        }

                                        // Tree status is recorded for every written row, and grid
                                        // entries only for inserted ones.
                                        Context._TreeStatus.Add(EDataType.SeniorBanner, oldSeniorBanner.GroupUUID);

                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        Context.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);

                                        MyTools.CountIncrement(ref Context._EditResult.SuccessCount);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    // Clearing the flag stops later batches on this object, while batches already
                    // finished keep their results.
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Same shared state as DeleteEditContext, except that aData carries a word edit request.
        /// </summary>
        private sealed class CommonEditContext
        {
            public TaskCommand aComm;
            /// <summary>
            /// Supplies NeedBackup and Coloums, and is passed to _WordEditFun for each row.
            /// </summary>
            public WordCommonEditModel aData;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;
        }

        /// <summary>
        /// One batch worker for a word edit; _WordEditFun applies the edit to each row or rejects
        /// it.
        /// </summary>
        private sealed class CommonEditTask
        {
            /// <summary>
            /// Cleared by the catch in Run; while false, Run does nothing.
            /// </summary>
            public bool _TaskResult;
            /// <summary>
            /// Columns bound and written in update mode; ignored in backup mode.
            /// </summary>
            public List<string> _UpdateColumns;
            /// <summary>
            /// Rows handled so far, including rows _WordEditFun rejected.
            /// </summary>
            public int _TaskCurrentCount;
            /// <summary>
            /// Denominator passed with each progress report.
            /// </summary>
            public int _TaskTotalCount;
            /// <summary>
            /// Shared LastUpdateTime for every row updated in place by this task.
            /// </summary>
            public DateTime _UpdateTime;
            /// <summary>
            /// State shared with other batches of the same edit.
            /// </summary>
            public CommonEditContext Context;

            /// <summary>
            /// Runs the same pipeline as the delete workers. The only change is that in backup mode
            /// LocalStatus is kept across the default-value and backup steps, so the merge starts
            /// from the row's stored status.
            /// </summary>
            internal void Run(List<long> taskUuid)
            {
                try
                {
                    if (_TaskResult == false)
                    {
                        return;
                    }

                    if (Context.aComm.IsCancel)
                    {
                        return;
                    }

                    // Selects all rows of this batch with one Contains filter on UUID.
                    List<SqlWhere> vWhereList = new List<SqlWhere>();
                    // 查找UUID
                    SqlWhere vWhere =
                        ddataaccess.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorBanner.UUID), taskUuid);
                    vWhereList.Add(vWhere);

                    DbCommand dbInsert;
                    // Insert command in backup mode, update of _UpdateColumns otherwise; reused
                    // for every row in the batch.
                    if (Context.aData.NeedBackup)
                    {
                        dbInsert = ddataaccess.GetInsertCommand(Context._DBHelper.Conn);
                    }
                    else
                    {
                        dbInsert = ddataaccess.GetUpdateCommand(Context._DBHelper.Conn, 0, _UpdateColumns.ToArray());
                    }

                    using (DbCommand dbSelect = ddataaccess.GetSelectCommand(Context._DBHelper.Conn, vWhereList, null, null))
                    {
                        using (DbCommand dbUpdate = ddataaccess.GetDefaultTagCommand(Context._DBHelper.Conn, 0))
                        {
                            using (DbDataReader reader = ddataaccess.ExecuteReader(dbSelect))
                            {
                                // A null reader ends the batch silently.
                                if (reader != null)
                                {
                                    while (reader.Read())
                                    {
                                        // 判断是否还在运行, 是否已经取消
                                        if (_TaskResult == false)
                                        {
                                            return;
                                        }

                                        if (Context.aComm.IsCancel)
                                        {
                                            return;
                                        }

                                        MSeniorBanner oldSeniorBanner = new MSeniorBanner();
                                        ReaderToModel(reader, oldSeniorBanner);

                                        // _WordEditFun edits the model in place; false leaves the
                                        // row unwritten but still advances progress.
                                        if (_WordEditFun(oldSeniorBanner, Context.aData) == false)
                                        {
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            Context.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                            continue;
                                        }

                                        // LocalStatus is captured before SetAddDefault and
                                        // UpdateBak and put back afterwards, so the merge below
                                        // starts from the row's stored status, not from whatever
                                        // those calls leave.
                                        if (Context.aData.NeedBackup)
                                        {
                                            string localStatus = oldSeniorBanner.LocalStatus;
                                            // 设置新的默认值
                                            SetAddDefault(Context.aKey, oldSeniorBanner);
                                            BSeniorBanner.UpdateBak(oldSeniorBanner);
                                            oldSeniorBanner.LocalStatus = localStatus;
                                        }
                                        else
                                        {
                                            oldSeniorBanner.LastUpdateTime = _UpdateTime;
                                        }

                                        // 更新值
                                        List<ValidResult> vValid = ToValid(Context.aKey, oldSeniorBanner, Context.aData.Coloums, true);
                                        // Each validation failure of an edited column becomes one
                                        // new status entry; a null list means no failures.
                                        List<LocalStatusModel> v_new_localstatus = null;

                                        if (vValid != null && vValid.Count > 0)
                                        {
                                            v_new_localstatus = new List<LocalStatusModel>();
                                            foreach (ValidResult item in vValid)
                                            {
                                                LocalStatusModel v_status = new LocalStatusModel();

                                                v_status.ColumnName = item.ColumnName;
                                                v_status.ErrorCode = item.ErrorCode;
                                                v_new_localstatus.Add(v_status);
                                            }
                                        }

                                        // Example: stored [{Title,E1},{Url,E2}], Coloums [Title]
                                        // and no new errors leave [{Url,E2}]; with a new Title
                                        // error E3 the result is [{Url,E2},{Title,E3}].
                                        List<LocalStatusModel> v_old_localstatus =
                                            JsonHelper.Deserialize<List<LocalStatusModel>>(oldSeniorBanner.LocalStatus);
                                        if (v_new_localstatus != null && v_new_localstatus.Count > 0)
                                        {
                                            if (v_old_localstatus == null)
                                            {
                                                v_old_localstatus = new List<LocalStatusModel>();
                                            }
                                            else
                                            {
                                                v_old_localstatus.RemoveAll(e =>
                                                    Context.aData.Coloums.Contains(e.ColumnName));
                                            }

                                            v_old_localstatus.AddRange(v_new_localstatus);
                                        }
                                        else
                                        {
                                            if (v_old_localstatus != null)
                                            {
                                                v_old_localstatus.RemoveAll(e =>
                                                    Context.aData.Coloums.Contains(e.ColumnName));
                                            }
                                        }

                                        // An empty result is stored as an empty string.
                                        if (v_old_localstatus == null || v_old_localstatus.Count == 0)
                                        {
                                            oldSeniorBanner.LocalStatus = "";
                                        }
                                        else
                                        {
                                            oldSeniorBanner.LocalStatus = JsonHelper.SerializeObject(v_old_localstatus);
                                        }

                                        // Marks an unchanged Default row as Update; other tags are
                                        // kept.
                                        if (oldSeniorBanner.Tag == ETagType.Default)
                                        {
                                            oldSeniorBanner.Tag = ETagType.Update;
                                        }

                                        // Backup mode inserts the whole model, while update mode
                                        // binds the UUID and only the edited columns.
                                        if (Context.aData.NeedBackup)
                                        {
                                            ddataaccess.SetParameter(dbInsert, oldSeniorBanner);
                                            ddataaccess.ExecuteNonQuery(dbInsert);
                                        }
                                        else
                                        {
                                            // update 原表
                                            ddataaccess.SetParameter(dbInsert, nameof(JW_SeniorBanner.UUID),
                                                oldSeniorBanner.UUID);
                                            ddataaccess.SetParameter(dbInsert, oldSeniorBanner, _UpdateColumns.ToArray());
                                            ddataaccess.ExecuteNonQuery(dbInsert);

                                            // 直接更新标识, 不查询数据
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                // Tag reset by UUID, skipped when IgnoreTagCheck is
                                                // not 0.
                                                ddataaccess.SetParameter(dbUpdate, nameof(JW_SeniorBanner.UUID),
                                                    oldSeniorBanner.UUID);
                                                ddataaccess.ExecuteNonQuery(dbUpdate);
                                            }
                                        }

                                        if (Context.aData.NeedBackup)
                                        {
                                            // Grid registration happens only for inserted rows.
                                            Context._GridAgent.Add(EDataType.SeniorBanner, oldSeniorBanner.GroupUUID,
                                                oldSeniorBanner.UUID);
                                        }

                                        Context._TreeStatus.Add(EDataType.SeniorBanner, oldSeniorBanner.GroupUUID);

                                        // Progress is counted after the write, and SuccessCount
                                        // follows only for written rows.
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        Context.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);

                                        MyTools.CountIncrement(ref Context._EditResult.SuccessCount);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    // Marks this task failed so every later Run call on it returns at once; the
                    // exception is only logged here.
                    _TaskResult = false;
                }
            }
        }
    }
}
