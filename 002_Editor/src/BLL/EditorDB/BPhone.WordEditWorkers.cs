/*
 * Rewrites chosen columns of phone records in batches, with one task type each for regex
 * replacement, word insertion and word deletion. Each task selects the rows whose UUID is in the
 * given list and applies its word edit to each row. It then refreshes the row's per-column
 * validation status and writes the row back, either through an insert command when backup is
 * requested or as an in-place update of the chosen columns. The insert and delete tasks take a
 * context object holding the cancel and progress command, the edit settings, the connection, the
 * key, and the grid, tree and result collectors. Any exception is logged and clears the task's
 * result flag, so later batches on the same task return at once.
 */
using App.Logging;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 手机
    /// </summary>
    public partial class BPhone
    {
        private sealed partial class RegexUpdatePhoneTask
        {
            /// <summary>
            /// Handles one batch of phone UUIDs for a regex edit. Rows the regex leaves unchanged
            /// only advance progress. Every changed row is validated, gets its status JSON rebuilt
            /// and is written back, and it counts as a success.
            /// </summary>
            internal void ApplyRegexUpdate(List<long> taskUuid)
            {
                try
                {
                    // A failed earlier batch or a user cancel stops the batch before any query
                    // runs. The same pair of checks repeats for every row, so a cancel takes
                    // effect between rows.
                    if (!_TaskResult) return;
                    if (Context.aComm.IsCancel) return;
                    var where = new List<SqlWhere>();
                    // Limits the select to this batch's UUIDs, so separate batches work on
                    // disjoint rows if the caller splits the list that way.
                    var whereContain = phoneAccess.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                    where.Add(whereContain);

                    DbCommand cmdUpdate;

                    // With backup on, the edited row goes through the insert command with every
                    // field bound. Otherwise only the columns in _UpdateColumns are updated,
                    // matched by UUID.
                    if (Context.aData.NeedBackup)
                    {
                        cmdUpdate = phoneAccess.GetInsertCommand(Context._DBHelper.Conn);
                    }
                    else
                    {
                        cmdUpdate = phoneAccess.GetUpdateCommand(Context._DBHelper.Conn, 0, _UpdateColumns.ToArray());
                    }

                    // The select, the default-tag command and the reader are disposed at the end
                    // of the batch, including on early return or exception.
                    using (var cmdSelect = phoneAccess.GetSelectCommand(Context._DBHelper.Conn, where, null, null))
                    using (var tagDefaultCommand =
                           phoneAccess.GetDefaultTagCommand(Context._DBHelper.Conn, 0))
                    using (var sdr = phoneAccess.ExecuteReader(cmdSelect))
                    {
                        // A null reader means nothing is processed and nothing is counted for this
                        // batch.
                        if (sdr != null)
                        {

                            while (sdr.Read())
                            {
                                if (!_TaskResult) return;
                                if (Context.aComm.IsCancel) return;
                                var model = new MPhone();
                                ReaderToModel(sdr, model);
                                // A false result means the row was not changed. It still moves the
                                // progress bar, so the reported count reaches the total even when
                                // few rows match.
                                if (!ReplaceWordsInRow(model, _Regex, Context.aData))
                                {
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    Context.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    continue;
                                }

                                // The backup path prepares the row through SetAddDefaultBase and
                                // UpdateBak before insertion. The plain path only stamps the
                                // shared _UpdateTime, so every row of the run gets the same time.
                                if (Context.aData.NeedBackup)
                                {
                                    SetAddDefaultBase(Context.aKey, model);
                                    if (_NeedRepeat) UpdateRepeat(model);
                                    UpdateBak(model);
                                }
                                else
                                {
                                    model.LastUpdateTime = _UpdateTime;
                                    if (_NeedRepeat) UpdateRepeat(model);
                                }
                                // Revalidates only the edited columns (aData.Coloums). The
                                // returned errors are copied into LocalStatusModel entries holding
                                // just the column name and error code.
                                var errorResult = ToValid(Context.aKey, model, Context.aData.Coloums, true);
                                List<LocalStatusModel> newStatusList = null;
                                if (errorResult != null && errorResult.Count > 0)
                                {
                                    newStatusList = new List<LocalStatusModel>();
                                    foreach (var item in errorResult)
                                    {
                                        var statusModel = new LocalStatusModel();
                                        statusModel.ColumnName = item.ColumnName;
                                        statusModel.ErrorCode = item.ErrorCode;
                                        newStatusList.Add(statusModel);
                                    }
                                }
                                // LocalStatus holds the row's stored status list as JSON. Entries
                                // for columns outside this edit must survive, so the list is
                                // merged rather than replaced.
                                var localStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);

                                // Merge rule: drop old entries for the edited columns, then add
                                // the new ones. For example, stored [{Name,1},{Tel,2}] with
                                // Coloums [Tel] and a new error {Tel,3} gives [{Name,1},{Tel,3}].
                                // With no new errors the result is [{Name,1}].
                                if (newStatusList != null && newStatusList.Count > 0)
                                {
                                    if (localStatus == null)
                                        localStatus=new List<LocalStatusModel>();
                                    else
                                        localStatus.RemoveAll(e => Context.aData.Coloums.Contains(e.ColumnName));
                                    localStatus.AddRange(newStatusList);
                                }
                                else
                                {
                                    localStatus?.RemoveAll(e => Context.aData.Coloums.Contains(e.ColumnName));
                                }
                                // An empty or missing list is stored as an empty string, not as
                                // "[]".
                                if (localStatus == null || localStatus.Count == 0)
                                {
                                    model.LocalStatus = "";
                                }
                                else
                                {
                                    model.LocalStatus=JsonHelper.SerializeObject(localStatus);
                                }
                                // Only rows still tagged Default become Update. Any other tag is
                                // kept as it was.
                                if (model.Tag == ETagType.Default)
                                {
                                    model.Tag = ETagType.Update;
                                }
                                // Records the row's group once, using key and value as a set. The
                                // concurrent dictionary lets other tasks write to the same set at
                                // the same time. Groups are kept only when repeat handling or
                                // backup is active.
                                if (_NeedRepeat || Context.aData.NeedBackup)
                                {
                                    _ParentDic[model.GroupUUID] = model.GroupUUID;
                                }

                                // The backup write binds the whole model to the insert command.
                                // The update write first binds the UUID key and then the edited
                                // columns.
                                if (Context.aData.NeedBackup)
                                {
                                    phoneAccess.SetParameter(cmdUpdate, model);
                                    phoneAccess.ExecuteNonQuery(cmdUpdate);
                                }
                                else
                                {
                                    phoneAccess.SetParameter(cmdUpdate, "UUID", model.UUID);
                                    phoneAccess.SetParameter(cmdUpdate, model, _UpdateColumns.ToArray());
                                    phoneAccess.ExecuteNonQuery(cmdUpdate);


                                    // When the config value is 0, the default-tag command also
                                    // runs for the same UUID after the update.
                                    if (EditorConfig.IgnoreTagCheck == 0)
                                    {
                                        phoneAccess.SetParameter(tagDefaultCommand, "UUID", model.UUID);
                                        phoneAccess.ExecuteNonQuery(tagDefaultCommand);
                                    }
                                }
                                // Only backup inserts are reported to the grid index. The tree
                                // status gets every written row's group.
                                if (Context.aData.NeedBackup)
                                {
                                    Context._GridAgent.Add(EDataType.Phone, model.GroupUUID, model.UUID);
                                }
                                Context._TreeStatus.Add(EDataType.Phone, model.GroupUUID);
                                // Progress and the shared success count both rise only after the
                                // write has run. A write that throws therefore counts neither.
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                Context.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                                MyTools.CountIncrement(ref Context._EditResult.SuccessCount);

                            }
                        }
                    }
                }
                catch (Exception err)
                {
                    // Logs the error and fails the whole task. Because _TaskResult is false, every
                    // later batch on this task returns at its first check.
                    LogContext.GetLogger().Print.Error(err);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Shared state for the insert task: the command that carries cancel and progress, the edit
        /// request, the open connection, the key, and the collectors for the grid, the tree and the
        /// result counts.
        /// </summary>
        private sealed class WordInsertContext
        {
            public TaskCommand aComm;
            /// <summary>
            /// Its Coloums list picks the columns to edit, revalidate and clear in LocalStatus, and
            /// its NeedBackup flag chooses insert or update.
            /// </summary>
            public WordInsertEditModel aData;
            /// <summary>
            /// Both the select and the write commands are built on this one connection.
            /// </summary>
            public DBHelper _DBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// SuccessCount is raised by reference once per written row.
            /// </summary>
            public AdvEditResult _EditResult;

            /// <summary>
            /// Tells whether a status entry belongs to a column in this edit. It serves as the
            /// RemoveAll predicate when new errors replace old ones.
            /// </summary>
            internal bool IsColumnSelected(LocalStatusModel e)
            {
                return aData.Coloums.Contains(e.ColumnName);
            }

            /// <summary>
            /// Same test as IsColumnSelected. It serves as the RemoveAll predicate that clears the
            /// edited columns' entries when validation finds no errors.
            /// </summary>
            internal bool IsColumnListed(LocalStatusModel e)
            {
                return aData.Coloums.Contains(e.ColumnName);
            }
        }

        /// <summary>
        /// Inserts words into the chosen columns of a batch of phone rows. Its state persists
        /// across batches: the failure flag, progress counters, repeat switch, update time and
        /// group set.
        /// </summary>
        private sealed class InsertPhoneTask
        {
            /// <summary>
            /// Must be true for any work to happen. A caught exception sets it to false, and every
            /// later batch then does nothing.
            /// </summary>
            public bool _TaskResult;
            /// <summary>
            /// These columns are bound by the update command when backup is off. They are not used
            /// on the insert path.
            /// </summary>
            public List<string> _UpdateColumns;
            /// <summary>
            /// Rows handled so far, passed with _TaskTotalCount to ReportValue after each row.
            /// Skipped rows count too.
            /// </summary>
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            /// <summary>
            /// When true, UpdateRepeat runs on each changed row, and the row's group is added to
            /// _ParentDic.
            /// </summary>
            public bool _NeedRepeat;
            /// <summary>
            /// One timestamp shared by all in-place updates of this task.
            /// </summary>
            public DateTime _UpdateTime;
            /// <summary>
            /// Group UUIDs touched by this task, used as a concurrent set because key and value are
            /// equal.
            /// </summary>
            public ConcurrentDictionary<long, long> _ParentDic;
            public WordInsertContext Context;

            /// <summary>
            /// Same flow as ApplyRegexUpdate, with InsertWordsInRow as the edit step. The status
            /// merge uses the context's named predicates instead of inline lambdas.
            /// </summary>
            internal void ApplyInsertUpdate(List<long> taskUuid)
            {
                try
                {
                    // Stops before querying if an earlier batch failed or the user cancelled. The
                    // row loop repeats both checks.
                    if (!_TaskResult) return;
                    if (Context.aComm.IsCancel) return;
                    var where = new List<SqlWhere>();
                    // The select is limited to this batch's UUID list.
                    var whereContain = phoneAccess.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                    where.Add(whereContain);

                    DbCommand cmdUpdate;

                    // Backup on means the row is written through the insert command. Backup off
                    // means an update of _UpdateColumns keyed by UUID.
                    if (Context.aData.NeedBackup)
                    {
                        cmdUpdate = phoneAccess.GetInsertCommand(Context._DBHelper.Conn);
                    }
                    else
                    {
                        cmdUpdate = phoneAccess.GetUpdateCommand(Context._DBHelper.Conn, 0, _UpdateColumns.ToArray());
                    }

                    // Commands and the reader are scoped to this batch and are released on any
                    // exit.
                    using (var cmdSelect = phoneAccess.GetSelectCommand(Context._DBHelper.Conn, where, null, null))
                    using (var tagDefaultCommand =
                           phoneAccess.GetDefaultTagCommand(Context._DBHelper.Conn, 0))
                    using (var sdr = phoneAccess.ExecuteReader(cmdSelect))
                    {
                        // A null reader leaves the batch unprocessed and uncounted.
                        if (sdr != null)
                        {

                            while (sdr.Read())
                            {
                                if (!_TaskResult) return;
                                if (Context.aComm.IsCancel) return;
                                var model = new MPhone();
                                ReaderToModel(sdr, model);
                                // A false result means no words were inserted. The row only
                                // advances progress, and no write, status change or success count
                                // follows.
                                if (!InsertWordsInRow(model, Context.aData))
                                {
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    Context.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    continue;
                                }

                                // Backup rows are prepared for the insert. Update rows only
                                // receive the shared timestamp. Both run UpdateRepeat if
                                // _NeedRepeat is set.
                                if (Context.aData.NeedBackup)
                                {
                                    SetAddDefaultBase(Context.aKey, model);
                                    if (_NeedRepeat) UpdateRepeat(model);
                                    UpdateBak(model);
                                }
                                else
                                {
                                    model.LastUpdateTime = _UpdateTime;
                                    if (_NeedRepeat) UpdateRepeat(model);
                                }
                                // Revalidates just the edited columns, and any errors become
                                // column-and-code status entries.
                                var errorResult = ToValid(Context.aKey, model, Context.aData.Coloums, true);
                                List<LocalStatusModel> newStatusList = null;
                                if (errorResult != null && errorResult.Count > 0)
                                {
                                    newStatusList = new List<LocalStatusModel>();
                                    foreach (var item in errorResult)
                                    {
                                        var statusModel = new LocalStatusModel();
                                        statusModel.ColumnName = item.ColumnName;
                                        statusModel.ErrorCode = item.ErrorCode;
                                        newStatusList.Add(statusModel);
                                    }
                                }
                                // Old status entries for other columns are kept. Only those for
                                // the edited columns are replaced or cleared.
                                var localStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);

                                // If there are new errors, old entries for the edited columns are
                                // removed and the new entries are appended. A row with no prior
                                // status starts from an empty list.
                                if (newStatusList != null && newStatusList.Count > 0)
                                {
                                    if (localStatus == null)
                                        localStatus=new List<LocalStatusModel>();
                                    else
                                        localStatus.RemoveAll(Context.IsColumnSelected);
                                    localStatus.AddRange(newStatusList);
                                }
                                else
                                {
                                    // With no new errors, old entries for the edited columns are
                                    // removed, if any exist.
                                    localStatus?.RemoveAll(Context.IsColumnListed);
                                }
                                // An empty result is stored as an empty string, so a row with no
                                // errors holds no JSON at all.
                                if (localStatus == null || localStatus.Count == 0)
                                {
                                    model.LocalStatus = "";
                                }
                                else
                                {
                                    model.LocalStatus=JsonHelper.SerializeObject(localStatus);
                                }
                                // A Default tag is raised to Update. Other tags stay.
                                if (model.Tag == ETagType.Default)
                                {
                                    model.Tag = ETagType.Update;
                                }
                                // Adds the group to the shared set only when repeat handling or
                                // backup applies.
                                if (_NeedRepeat || Context.aData.NeedBackup)
                                {
                                    _ParentDic[model.GroupUUID] = model.GroupUUID;
                                }

                                // The backup path binds the full model. The update path binds the
                                // UUID key and then the edited column values.
                                if (Context.aData.NeedBackup)
                                {
                                    phoneAccess.SetParameter(cmdUpdate, model);
                                    phoneAccess.ExecuteNonQuery(cmdUpdate);
                                }
                                else
                                {
                                    phoneAccess.SetParameter(cmdUpdate, "UUID", model.UUID);
                                    phoneAccess.SetParameter(cmdUpdate, model, _UpdateColumns.ToArray());
                                    phoneAccess.ExecuteNonQuery(cmdUpdate);


                                    // The default-tag command runs after each update unless
                                    // IgnoreTagCheck is nonzero.
                                    if (EditorConfig.IgnoreTagCheck == 0)
                                    {
                                        phoneAccess.SetParameter(tagDefaultCommand, "UUID", model.UUID);
                                        phoneAccess.ExecuteNonQuery(tagDefaultCommand);
                                    }
                                }
                                // Only backup inserts reach the grid index, while every written
                                // row marks its group in the tree status.
                                if (Context.aData.NeedBackup)
                                {
                                    Context._GridAgent.Add(EDataType.Phone, model.GroupUUID, model.UUID);
                                }
                                Context._TreeStatus.Add(EDataType.Phone, model.GroupUUID);
                                // Progress and the success count move only after a row is written.
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                Context.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                                MyTools.CountIncrement(ref Context._EditResult.SuccessCount);

                            }
                        }
                    }
                }
                catch (Exception err)
                {
                    // Any failure is logged and ends the task for this and all later batches.
                    LogContext.GetLogger().Print.Error(err);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Shared state for the delete task, with the same parts as WordInsertContext but holding a
        /// delete edit request.
        /// </summary>
        private sealed class DeleteEditContext
        {
            public TaskCommand aComm;
            public WordDeleteEditModel aData;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;

            /// <summary>
            /// Matches status entries whose column is in the delete edit's Coloums. It is used when
            /// new validation errors replace old entries.
            /// </summary>
            internal bool IsDeleteColumnSelected(LocalStatusModel e)
            {
                return aData.Coloums.Contains(e.ColumnName);
            }

            /// <summary>
            /// Same test as IsDeleteColumnSelected. It is used to clear the edited columns' entries
            /// when no errors remain.
            /// </summary>
            internal bool IsDeleteColumnListed(LocalStatusModel e)
            {
                return aData.Coloums.Contains(e.ColumnName);
            }
        }

        /// <summary>
        /// Deletes words from the chosen columns of a batch of phone rows. It keeps the same
        /// persistent flag, counters, timestamp and group set as InsertPhoneTask.
        /// </summary>
        private sealed class DeletePhoneTask
        {
            /// <summary>
            /// Cleared by a caught exception. Once cleared, every later call returns without work.
            /// </summary>
            public bool _TaskResult;
            /// <summary>
            /// Columns written by the in-place update when backup is off.
            /// </summary>
            public List<string> _UpdateColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public bool _NeedRepeat;
            public DateTime _UpdateTime;
            /// <summary>
            /// Concurrent set of touched group UUIDs, with key equal to value.
            /// </summary>
            public ConcurrentDictionary<long, long> _ParentDic;
            public DeleteEditContext Context;

            /// <summary>
            /// Same flow as ApplyInsertUpdate, with DeleteWordsInRow as the edit step and the
            /// delete context's predicates for the status merge.
            /// </summary>
            internal void ApplyDeleteUpdate(List<long> taskUuid)
            {
                try
                {
                    // A failed task or a cancel stops the batch before it queries. Each row checks
                    // again.
                    if (!_TaskResult) return;
                    if (Context.aComm.IsCancel) return;
                    var where = new List<SqlWhere>();
                    // Only rows whose UUID is in this batch are read.
                    var whereContain = phoneAccess.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                    where.Add(whereContain);

                    DbCommand cmdUpdate;

                    // The backup flag chooses the insert command or the column update keyed by
                    // UUID.
                    if (Context.aData.NeedBackup)
                    {
                        cmdUpdate = phoneAccess.GetInsertCommand(Context._DBHelper.Conn);
                    }
                    else
                    {
                        cmdUpdate = phoneAccess.GetUpdateCommand(Context._DBHelper.Conn, 0, _UpdateColumns.ToArray());
                    }

                    // Everything in this using block is released at the end of the batch or on
                    // early return.
                    using (var cmdSelect = phoneAccess.GetSelectCommand(Context._DBHelper.Conn, where, null, null))
                    using (var tagDefaultCommand =
                           phoneAccess.GetDefaultTagCommand(Context._DBHelper.Conn, 0))
                    using (var sdr = phoneAccess.ExecuteReader(cmdSelect))
                    {
                        // A null reader means the batch is skipped with no progress change.
                        if (sdr != null)
                        {

                            while (sdr.Read())
                            {
                                if (!_TaskResult) return;
                                if (Context.aComm.IsCancel) return;
                                var model = new MPhone();
                                ReaderToModel(sdr, model);
                                // Rows where nothing was deleted only advance progress and are not
                                // written.
                                if (!DeleteWordsInRow(model, Context.aData))
                                {
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    Context.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    continue;
                                }

                                // Backup rows are prepared for the insert, and update rows get the
                                // shared timestamp. UpdateRepeat runs in both cases when
                                // _NeedRepeat is set.
                                if (Context.aData.NeedBackup)
                                {
                                    SetAddDefaultBase(Context.aKey, model);
                                    if (_NeedRepeat) UpdateRepeat(model);
                                    UpdateBak(model);
                                }
                                else
                                {
                                    model.LastUpdateTime = _UpdateTime;
                                    if (_NeedRepeat) UpdateRepeat(model);
                                }
                                // Revalidates only the edited columns and copies each error's
                                // column and code into status entries.
                                var errorResult = ToValid(Context.aKey, model, Context.aData.Coloums, true);
                                List<LocalStatusModel> newStatusList = null;
                                if (errorResult != null && errorResult.Count > 0)
                                {
                                    newStatusList = new List<LocalStatusModel>();
                                    foreach (var item in errorResult)
                                    {
                                        var statusModel = new LocalStatusModel();
                                        statusModel.ColumnName = item.ColumnName;
                                        statusModel.ErrorCode = item.ErrorCode;
                                        newStatusList.Add(statusModel);
                                    }
                                }
                                // Reads the stored status list so that entries for other columns
                                // can be kept.
                                var localStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);

                                // New errors replace old entries for the edited columns, and a
                                // missing list starts empty.
                                if (newStatusList != null && newStatusList.Count > 0)
                                {
                                    if (localStatus == null)
                                        localStatus=new List<LocalStatusModel>();
                                    else
                                        localStatus.RemoveAll(Context.IsDeleteColumnSelected);
                                    localStatus.AddRange(newStatusList);
                                }
                                else
                                {
                                    // Without new errors, the edited columns' entries are just
                                    // removed.
                                    localStatus?.RemoveAll(Context.IsDeleteColumnListed);
                                }
                                // No remaining entries are stored as an empty string. Otherwise
                                // the list is stored as JSON.
                                if (localStatus == null || localStatus.Count == 0)
                                {
                                    model.LocalStatus = "";
                                }
                                else
                                {
                                    model.LocalStatus=JsonHelper.SerializeObject(localStatus);
                                }
                                // Promotes Default to Update and leaves other tags unchanged.
                                if (model.Tag == ETagType.Default)
                                {
                                    model.Tag = ETagType.Update;
                                }
                                // The group is recorded only for repeat handling or backup.
                                if (_NeedRepeat || Context.aData.NeedBackup)
                                {
                                    _ParentDic[model.GroupUUID] = model.GroupUUID;
                                }

                                // The insert binds the full model. The update binds the UUID, then
                                // the edited columns.
                                if (Context.aData.NeedBackup)
                                {
                                    phoneAccess.SetParameter(cmdUpdate, model);
                                    phoneAccess.ExecuteNonQuery(cmdUpdate);
                                }
                                else
                                {
                                    phoneAccess.SetParameter(cmdUpdate, "UUID", model.UUID);
                                    phoneAccess.SetParameter(cmdUpdate, model, _UpdateColumns.ToArray());
                                    phoneAccess.ExecuteNonQuery(cmdUpdate);


                                    // The default-tag command follows each update unless
                                    // IgnoreTagCheck is nonzero.
                                    if (EditorConfig.IgnoreTagCheck == 0)
                                    {
                                        phoneAccess.SetParameter(tagDefaultCommand, "UUID", model.UUID);
                                        phoneAccess.ExecuteNonQuery(tagDefaultCommand);
                                    }
                                }
                                // The grid index hears only of backup inserts, while the tree
                                // status gets every written row's group.
                                if (Context.aData.NeedBackup)
                                {
                                    Context._GridAgent.Add(EDataType.Phone, model.GroupUUID, model.UUID);
                                }
                                Context._TreeStatus.Add(EDataType.Phone, model.GroupUUID);
                                // Progress and the success count rise only once the row has been
                                // written.
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                Context.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                                MyTools.CountIncrement(ref Context._EditResult.SuccessCount);

                            }
                        }
                    }
                }
                catch (Exception err)
                {
                    // Logs the exception and marks the task failed, so all later batches return at
                    // once.
                    LogContext.GetLogger().Print.Error(err);
                    _TaskResult = false;
                }
            }
        }
    }

}
