/*
 * Applies batched word edits to SeniorAndroidMulti rows. Each UpdateTaskBatch reads the rows whose
 * UUID is in the given batch and skips rows the edit does not target. For the rest it either
 * inserts a backup copy or updates only the chosen columns in place, then merges fresh validation
 * results into the row's LocalStatus. Workers read shared state (task command, edit data,
 * connection, key, grid and tree collectors, result totals) from a context object and keep their
 * own progress counters. A false _TaskResult or a cancel request makes later batches and rows stop
 * at their next check.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Pro.Common;
using DB = Editor.DalSQLite.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.Domain.Error;
using Editor.Domain.Config;
using Editor.DalInterface.Basic;
using Editor.BLL.Factory;
using System.Web;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorAndroidMulti
    {
        private sealed partial class WordInsertWorker
        {
            /// <summary>
            /// Handles one batch of UUIDs. Any exception is logged and sets _TaskResult to false,
            /// so every later call on this worker returns at its first check. Rows already written
            /// before the failure or a cancel stay written.
            /// </summary>
            internal void UpdateTaskBatch(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult || State.aComm.IsCancel)
                    {
                        return;
                    }

                    var whereList = new List<SqlWhere>();
                    // Restricts the select to this batch, so only the listed rows are read and
                    // rewritten.
                    whereList.Add(_dal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorAndroidMulti.UUID), taskUuid));

                    // Built once and reused for every row with fresh parameters. With NeedBackup
                    // the whole model is inserted as a new row. Otherwise an update writes only
                    // the _UpdateColumns.
                    DbCommand saveCommand = State.aData.NeedBackup
                        ? _dal.GetInsertCommand(State._DBHelper.Conn)
                        : _dal.GetUpdateCommand(State._DBHelper.Conn, 0L, _UpdateColumns.ToArray());

                    // The tag command is also prepared once, but it runs only on the in-place path
                    // and only when IgnoreTagCheck is 0.
                    using (DbCommand selectCommand = _dal.GetSelectCommand(State._DBHelper.Conn, whereList, default(List<SqlSort>), default(List<SqlGroup>), default(SqlColumn[])))
                    using (DbCommand tagCommand = _dal.GetDefaultTagCommand(State._DBHelper.Conn, 0L))
                    using (DbDataReader reader = _dal.ExecuteReader(selectCommand))
                    {
                        // A null reader means there is nothing to process, so the batch ends
                        // without touching progress.
                        if (reader == null)
                        {
                            return;
                        }

                        while (reader.Read())
                        {
                            // Checked per row so a cancel or a failure elsewhere stops the batch
                            // mid-way instead of after the whole batch.
                            if (!_TaskResult || State.aComm.IsCancel)
                            {
                                return;
                            }

                            var model = new MSeniorAndroidMulti();
                            ReaderToModel(reader, model, null);

                            // Skipped rows still advance the progress counter, so progress can
                            // reach the total even when few rows change. They do not add to
                            // SuccessCount.
                            if (!IsEditTarget(model, State.aData))
                            {
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                State.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                continue;
                            }

                            // On the backup path SetAddDefault and UpdateBak prepare the model for
                            // insertion as a new row. The in-place path only stamps the worker's
                            // _UpdateTime, so every row in the run shares one timestamp.
                            if (State.aData.NeedBackup)
                            {
                                SetAddDefault(State.aKey, model);
                                UpdateBak(model);
                            }
                            else
                            {
                                model.LastUpdateTime = _UpdateTime;
                            }

                            // Validates only the edited columns, so the resulting errors describe
                            // just those columns.
                            List<ValidResult> validResults = ToValid(State.aKey, model, State.aData.Coloums, true);
                            List<LocalStatusModel> newStatus = null;
                            if (validResults != null && validResults.Count > 0)
                            {
                                newStatus = validResults
                                    .Select(v => new LocalStatusModel { ColumnName = v.ColumnName, ErrorCode = v.ErrorCode })
                                    .ToList();
                            }

                            // Merges status: stored entries for edited columns are dropped and
                            // replaced by the new errors, while entries for other columns are
                            // kept. Example: stored entries A and B, edit covers B, validation
                            // fails on B: the result is A plus the new B. If B now passes, only A
                            // remains.
                            List<LocalStatusModel> status = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                            if (newStatus != null && newStatus.Count > 0)
                            {
                                if (status == null)
                                {
                                    status = new List<LocalStatusModel>();
                                }
                                else
                                {
                                    status.RemoveAll(s => State.aData.Coloums.Contains(s.ColumnName));
                                }
                                status.AddRange(newStatus);
                            }
                            else if (status != null)
                            {
                                status.RemoveAll(s => State.aData.Coloums.Contains(s.ColumnName));
                            }

                            // Stores an empty string, not an empty JSON list, when no status
                            // entries remain.
                            model.LocalStatus = (status == null || status.Count == 0) ? "" : JsonHelper.SerializeObject(status);

                            // Only a Default tag is promoted to Update. Any other tag is left as
                            // it is.
                            if (model.Tag == ETagType.Default)
                            {
                                model.Tag = ETagType.Update;
                            }

                            if (State.aData.NeedBackup)
                            {
                                _dal.SetParameter(saveCommand, model);
                                _dal.ExecuteNonQuery(saveCommand);
                            }
                            else
                            {
                                // The UUID parameter selects the row to update. Then only the
                                // values of the _UpdateColumns are bound from the model.
                                _dal.SetParameter(saveCommand, nameof(JW_SeniorAndroidMulti.UUID), model.UUID);
                                _dal.SetParameter(saveCommand, model, _UpdateColumns.ToArray());
                                _dal.ExecuteNonQuery(saveCommand);
                                // Runs the tag command for this UUID after the update unless
                                // IgnoreTagCheck is nonzero.
                                if (EditorConfig.IgnoreTagCheck == 0)
                                {
                                    _dal.SetParameter(tagCommand, nameof(JW_SeniorAndroidMulti.UUID), model.UUID);
                                    _dal.ExecuteNonQuery(tagCommand);
                                }
                            }

                            // Only the backup path adds a grid index entry, since it creates a
                            // row. Every edited row records its group for tree status.
                            if (State.aData.NeedBackup)
                            {
                                State._GridAgent.Add(EDataType.SeniorAndroidMulti, model.GroupUUID, model.UUID);
                            }
                            State._TreeStatus.Add(EDataType.SeniorAndroidMulti, model.GroupUUID);

                            MyTools.CountIncrement(ref _TaskCurrentCount);
                            State.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                            // SuccessCount counts only rows that were actually rewritten, not
                            // skipped ones.
                            MyTools.CountIncrement(ref State._EditResult.SuccessCount);
                        }
                    }
                }
                catch (Exception ex)
                {
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    // Marks the worker as failed so later batches and rows return early.
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Holds the state shared by delete-word batches. IsEditedColumn serves as the RemoveAll
        /// predicate when stale status entries are dropped.
        /// </summary>
        private sealed class DeleteWordEditContext
        {
            public TaskCommand aComm;
            public WordDeleteEditModel aData;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;

            /// <summary>
            /// True when the status entry's column is one of the columns this edit covers.
            /// </summary>
            internal bool IsEditedColumn(LocalStatusModel status)
            {
                return aData.Coloums.Contains(status.ColumnName);
            }
        }

        /// <summary>
        /// Runs the same read, edit and write loop as WordInsertWorker. It reads its shared state
        /// from Context and selects rows with IsDeleteWordTarget.
        /// </summary>
        private sealed class DeleteWordEditTask
        {
            /// <summary>
            /// Must be set to true before the first batch. Left at its default false, every
            /// UpdateTaskBatch call returns at once.
            /// </summary>
            public bool _TaskResult;
            /// <summary>
            /// Columns written by the in-place update command and bound from the model for each
            /// row.
            /// </summary>
            public List<string> _UpdateColumns;
            /// <summary>
            /// Advances once per row read, edited or skipped, and is reported against
            /// _TaskTotalCount.
            /// </summary>
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            /// <summary>
            /// Stamped on each edited row when no backup is made.
            /// </summary>
            public DateTime _UpdateTime;
            public DeleteWordEditContext Context;

            /// <summary>
            /// Same contract as the insert worker: exceptions are logged and set _TaskResult to
            /// false, and a cancel or an earlier failure stops processing at the next check.
            /// </summary>
            internal void UpdateTaskBatch(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult || Context.aComm.IsCancel)
                    {
                        return;
                    }

                    var whereList = new List<SqlWhere>();
                    whereList.Add(_dal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorAndroidMulti.UUID), taskUuid));

                    // Same choice as in the insert worker: insert the whole model when backing up,
                    // otherwise update only _UpdateColumns. One command serves the whole batch.
                    DbCommand saveCommand = Context.aData.NeedBackup
                        ? _dal.GetInsertCommand(Context._DBHelper.Conn)
                        : _dal.GetUpdateCommand(Context._DBHelper.Conn, 0L, _UpdateColumns.ToArray());

                    using (DbCommand selectCommand = _dal.GetSelectCommand(Context._DBHelper.Conn, whereList, default(List<SqlSort>), default(List<SqlGroup>), default(SqlColumn[])))
                    using (DbCommand tagCommand = _dal.GetDefaultTagCommand(Context._DBHelper.Conn, 0L))
                    using (DbDataReader reader = _dal.ExecuteReader(selectCommand))
                    {
                        if (reader == null)
                        {
                            return;
                        }

                        while (reader.Read())
                        {
                            if (!_TaskResult || Context.aComm.IsCancel)
                            {
                                return;
                            }

                            var model = new MSeniorAndroidMulti();
                            ReaderToModel(reader, model, null);

                            // Rows the delete-word edit does not target still count toward
                            // progress but not toward success.
                            if (!IsDeleteWordTarget(model, Context.aData))
                            {
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                Context.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                continue;
                            }

                            if (Context.aData.NeedBackup)
                            {
                                SetAddDefault(Context.aKey, model);
                                UpdateBak(model);
                            }
                            else
                            {
                                model.LastUpdateTime = _UpdateTime;
                            }

                            // Only the edited columns are validated, matching the columns whose
                            // stale status entries are removed below.
                            List<ValidResult> validResults = ToValid(Context.aKey, model, Context.aData.Coloums, true);
                            List<LocalStatusModel> newStatus = null;
                            if (validResults != null && validResults.Count > 0)
                            {
                                newStatus = validResults
                                    .Select(v => new LocalStatusModel { ColumnName = v.ColumnName, ErrorCode = v.ErrorCode })
                                    .ToList();
                            }

                            List<LocalStatusModel> status = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                            if (newStatus != null && newStatus.Count > 0)
                            {
                                if (status == null)
                                {
                                    status = new List<LocalStatusModel>();
                                }
                                else
                                {
                                    // Drops stored status entries for edited columns before the
                                    // new errors are added, so a column never has both old and new
                                    // entries.
                                    status.RemoveAll(Context.IsEditedColumn);
                                }
                                status.AddRange(newStatus);
                            }
                            else if (status != null)
                            {
                                // With no new errors, edited columns lose their stored entries and
                                // entries for other columns are kept.
                                status.RemoveAll(Context.IsEditedColumn);
                            }

                            model.LocalStatus = (status == null || status.Count == 0) ? "" : JsonHelper.SerializeObject(status);

                            if (model.Tag == ETagType.Default)
                            {
                                model.Tag = ETagType.Update;
                            }

                            // Whole-model insert on the backup path. Otherwise a column-limited
                            // update keyed by UUID, followed by the tag command unless
                            // IgnoreTagCheck is nonzero.
                            if (Context.aData.NeedBackup)
                            {
                                _dal.SetParameter(saveCommand, model);
                                _dal.ExecuteNonQuery(saveCommand);
                            }
                            else
                            {
                                _dal.SetParameter(saveCommand, nameof(JW_SeniorAndroidMulti.UUID), model.UUID);
                                _dal.SetParameter(saveCommand, model, _UpdateColumns.ToArray());
                                _dal.ExecuteNonQuery(saveCommand);
                                if (EditorConfig.IgnoreTagCheck == 0)
                                {
                                    _dal.SetParameter(tagCommand, nameof(JW_SeniorAndroidMulti.UUID), model.UUID);
                                    _dal.ExecuteNonQuery(tagCommand);
                                }
                            }

                            // Grid entries are added only for inserted backup rows. The tree
                            // status group is recorded for every edited row.
                            if (Context.aData.NeedBackup)
                            {
                                Context._GridAgent.Add(EDataType.SeniorAndroidMulti, model.GroupUUID, model.UUID);
                            }
                            Context._TreeStatus.Add(EDataType.SeniorAndroidMulti, model.GroupUUID);

                            MyTools.CountIncrement(ref _TaskCurrentCount);
                            Context.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                            MyTools.CountIncrement(ref Context._EditResult.SuccessCount);
                        }
                    }
                }
                catch (Exception ex)
                {
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    // Failure flag stops all later batches of this task.
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Same shape as DeleteWordEditContext but carries a WordCommonEditModel. IsEditedColumn
        /// likewise tests the status column against aData.Coloums.
        /// </summary>
        private sealed class CommonWordEditContext
        {
            public TaskCommand aComm;
            public WordCommonEditModel aData;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;

            internal bool IsEditedColumn(LocalStatusModel status)
            {
                return aData.Coloums.Contains(status.ColumnName);
            }
        }

        private sealed partial class CommonWordEditTask
        {
            /// <summary>
            /// As in the other tasks, this must be true for a batch to do any work.
            /// </summary>
            public bool _TaskResult;
            public List<string> _UpdateColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public DateTime _UpdateTime;
            public CommonWordEditContext Context;
        }
    }
}
