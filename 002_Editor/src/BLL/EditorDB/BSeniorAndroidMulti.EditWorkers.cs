/*
 * Applies bulk edits to SeniorAndroidMulti rows. Each worker's run method gets a list of row
 * UUIDs, selects those rows, lets an edit function decide on and apply the change to each model,
 * re-validates the edited columns and writes the row back. The state objects hold what the workers
 * of one edit share: the task command for cancellation and progress, the database helper whose
 * connection builds every command, the edit model with its column list, the key passed to
 * validation, the tree-status and grid-index collectors, and the result that holds the success
 * count. Each worker adds its own fields: a success flag, the columns to update, progress counters
 * and one update timestamp. Rows are handled one at a time in reader order. An exception in a run
 * method is logged and turns the worker's flag off rather than propagating.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System.Text.RegularExpressions;
using System.Data.Common;
using System.Runtime.CompilerServices;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorAndroidMulti
    {

        private sealed partial class UrlEditWorker
        {
            /// <summary>
            /// Edits the rows whose UUIDs are in taskUuid and returns nothing. The outcome shows
            /// only through the progress counters, SuccessCount, the tree status and whether
            /// _TaskResult stays true.
            /// </summary>
            internal void RunUrlEdit(List<long> taskUuid)
            {
                try
                {
                    // Skips the whole call once _TaskResult is false, for example after an earlier
                    // exception on this worker. Later calls then write nothing after a failure.
                    if (!_TaskResult)
                    {
                        return;
                    }
                    // A cancelled task stops before any command is built or any row is read.
                    if (State.aComm.IsCancel)
                    {
                        return;
                    }
                    List<SqlWhere> whereList = new List<SqlWhere>();
                    // Restricts the select to the UUIDs passed in for this call.
                    SqlWhere uuidWhere = _dal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                    whereList.Add(uuidWhere);
                    // The update and tag commands are built once and reused for every row. Their
                    // UUID and column parameters are set again before each execution. All four
                    // objects come from State._DBHelper.Conn and are disposed when the loop ends
                    // or returns.
                    using (DbCommand selectCommand = _dal.GetSelectCommand(State._DBHelper.Conn, whereList, null, null, null))
                    using (DbCommand updateCommand = _dal.GetUpdateCommand(State._DBHelper.Conn, 0L, _UpdateColumns.ToArray()))
                    using (DbCommand tagCommand = _dal.GetDefaultTagCommand(State._DBHelper.Conn, 0L))
                    using (DbDataReader reader = _dal.ExecuteReader(selectCommand))
                    {
                        // A null reader ends the call quietly; _TaskResult stays true and no
                        // progress is reported.
                        if (reader == null)
                        {
                            return;
                        }
                        while (reader.Read())
                        {
                            // The flag and cancellation are checked again for each row, so a
                            // cancel takes effect between rows. Rows already saved are not undone.
                            if (!_TaskResult)
                            {
                                return;
                            }
                            if (State.aComm.IsCancel)
                            {
                                return;
                            }
                            MSeniorAndroidMulti model = new MSeniorAndroidMulti();
                            ReaderToModel(reader, model, null);
                            // A false result skips the row. It still advances progress so the
                            // count can reach _TaskTotalCount, but it is not written and does not
                            // add to SuccessCount.
                            if (!URLEditFun(model, State.aData))
                            {
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                State.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                continue;
                            }
                            // Validates only the edited columns (State.aData.Coloums) of the
                            // changed model. Each result becomes a status entry that carries its
                            // column name and error code.
                            List<ValidResult> validResults = ToValid(State.aKey, model, State.aData.Coloums, true);
                            List<LocalStatusModel> newStatus = null;
                            if (validResults != null && validResults.Count > 0)
                            {
                                newStatus = new List<LocalStatusModel>();
                                foreach (ValidResult result in validResults)
                                {
                                    LocalStatusModel status = new LocalStatusModel();
                                    status.ColumnName = result.ColumnName;
                                    status.ErrorCode = result.ErrorCode;
                                    newStatus.Add(status);
                                }
                            }
                            // Merges the new errors into the row's stored LocalStatus JSON.
                            // Example: stored [{A,e1},{B,e2}], edited columns [A], new error
                            // {A,e3} gives [{B,e2},{A,e3}]. With no new error the result is
                            // [{B,e2}]. Entries for columns that were not edited are always kept.
                            List<LocalStatusModel> oldStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                            if (newStatus != null && newStatus.Count > 0)
                            {
                                if (oldStatus == null)
                                {
                                    oldStatus = new List<LocalStatusModel>();
                                }
                                else
                                {
                                    // Drops the old entries for the edited columns, so each edited
                                    // column ends up with only the errors from this validation.
                                    oldStatus.RemoveAll(State.MatchesEditedColumn);
                                }
                                oldStatus.AddRange(newStatus);
                            }
                            else if (oldStatus != null)
                            {
                                // Validation found no errors, so every stored entry for an edited
                                // column is removed.
                                oldStatus.RemoveAll(State.MatchesClearedColumn);
                            }
                            // An empty status is stored as an empty string rather than as
                            // serialized JSON.
                            if (oldStatus == null || oldStatus.Count == 0)
                            {
                                model.LocalStatus = "";
                            }
                            else
                            {
                                model.LocalStatus = JsonHelper.SerializeObject(oldStatus);
                            }
                            // Only rows tagged Default move to Update; any other tag is left as it
                            // is.
                            if (model.Tag == ETagType.Default)
                            {
                                model.Tag = ETagType.Update;
                            }
                            // Every row saved by this worker gets the same _UpdateTime.
                            model.LastUpdateTime = _UpdateTime;
                            // The UUID parameter goes into the reused update command first, then
                            // the values of _UpdateColumns taken from the model.
                            _dal.SetParameter(updateCommand, "", model.UUID);
                            _dal.SetParameter(updateCommand, model, _UpdateColumns.ToArray());
                            _dal.ExecuteNonQuery(updateCommand);
                            // The default-tag command runs only when IgnoreTagCheck is 0; any
                            // other value skips it.
                            if (EditorConfig.IgnoreTagCheck == 0)
                            {
                                _dal.SetParameter(tagCommand, "", model.UUID);
                                _dal.ExecuteNonQuery(tagCommand);
                            }
                            // Records the row's GroupUUID under SeniorAndroidMulti in the shared
                            // tree-status collector.
                            State._TreeStatus.Add(EDataType.SeniorAndroidMulti, model.GroupUUID);
                            // CountIncrement takes the counters by ref. SuccessCount lives on the
                            // shared State._EditResult, so it sums saved rows over every worker
                            // that shares this state.
                            MyTools.CountIncrement(ref _TaskCurrentCount);
                            State.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                            MyTools.CountIncrement(ref State._EditResult.SuccessCount);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception, including one from the database, ends this call. It is logged
                    // and _TaskResult turns false, so later calls on this worker return at their
                    // first check. Rows saved before the failure stay saved.
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Shared inputs and collectors for an image edit. The fields are public and are filled in
        /// by whoever creates the state.
        /// </summary>
        private sealed class ImageEditState
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public ImageEditModel aData;
            public DBKey aKey;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;

            /// <summary>
            /// RemoveAll predicate that is true for a status entry whose column is one of the
            /// edited columns in aData.Coloums.
            /// </summary>
            internal bool MatchesEditedColumn(LocalStatusModel status)
            {
                return aData.Coloums.Contains(status.ColumnName);
            }

            /// <summary>
            /// Used when validation found no errors. It matches the same entries, so every stored
            /// entry for an edited column is removed.
            /// </summary>
            internal bool MatchesClearedColumn(LocalStatusModel status)
            {
                return aData.Coloums.Contains(status.ColumnName);
            }
        }

        /// <summary>
        /// Runs the image edit for one list of UUIDs. It follows the same flow as the URL edit,
        /// with ImageEditFun deciding on and applying each change.
        /// </summary>
        private sealed class ImageEditWorker
        {
            /// <summary>
            /// Must be true for a run to do anything; the catch block sets it false.
            /// </summary>
            public bool _TaskResult;
            /// <summary>
            /// Column names used both to build the update command and to fill its parameters.
            /// ToArray is called on each use, so both see the list's current contents.
            /// </summary>
            public List<string> _UpdateColumns;
            /// <summary>
            /// Progress numerator, advanced by ref for each processed row, edited or skipped.
            /// </summary>
            public int _TaskCurrentCount;
            /// <summary>
            /// Progress denominator passed to ReportValue.
            /// </summary>
            public int _TaskTotalCount;
            /// <summary>
            /// One timestamp shared by all rows this worker updates.
            /// </summary>
            public DateTime _UpdateTime;
            public ImageEditState State;

            internal void RunImageEdit(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult)
                    {
                        return;
                    }
                    if (State.aComm.IsCancel)
                    {
                        return;
                    }
                    List<SqlWhere> whereList = new List<SqlWhere>();
                    SqlWhere uuidWhere = _dal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                    whereList.Add(uuidWhere);
                    using (DbCommand selectCommand = _dal.GetSelectCommand(State._DBHelper.Conn, whereList, null, null, null))
                    using (DbCommand updateCommand = _dal.GetUpdateCommand(State._DBHelper.Conn, 0L, _UpdateColumns.ToArray()))
                    using (DbCommand tagCommand = _dal.GetDefaultTagCommand(State._DBHelper.Conn, 0L))
                    using (DbDataReader reader = _dal.ExecuteReader(selectCommand))
                    {
                        if (reader == null)
                        {
                            return;
                        }
                        while (reader.Read())
                        {
                            if (!_TaskResult)
                            {
                                return;
                            }
                            if (State.aComm.IsCancel)
                            {
                                return;
                            }
                            MSeniorAndroidMulti model = new MSeniorAndroidMulti();
                            ReaderToModel(reader, model, null);
                            // A false result from ImageEditFun skips the row but still counts it
                            // for progress.
                            if (!ImageEditFun(model, State.aData))
                            {
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                State.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                continue;
                            }
                            List<ValidResult> validResults = ToValid(State.aKey, model, State.aData.Coloums, true);
                            List<LocalStatusModel> newStatus = null;
                            if (validResults != null && validResults.Count > 0)
                            {
                                newStatus = new List<LocalStatusModel>();
                                foreach (ValidResult result in validResults)
                                {
                                    LocalStatusModel status = new LocalStatusModel();
                                    status.ColumnName = result.ColumnName;
                                    status.ErrorCode = result.ErrorCode;
                                    newStatus.Add(status);
                                }
                            }
                            List<LocalStatusModel> oldStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                            if (newStatus != null && newStatus.Count > 0)
                            {
                                if (oldStatus == null)
                                {
                                    oldStatus = new List<LocalStatusModel>();
                                }
                                else
                                {
                                    oldStatus.RemoveAll(State.MatchesEditedColumn);
                                }
                                oldStatus.AddRange(newStatus);
                            }
                            else if (oldStatus != null)
                            {
                                oldStatus.RemoveAll(State.MatchesClearedColumn);
                            }
                            if (oldStatus == null || oldStatus.Count == 0)
                            {
                                model.LocalStatus = "";
                            }
                            else
                            {
                                model.LocalStatus = JsonHelper.SerializeObject(oldStatus);
                            }
                            if (model.Tag == ETagType.Default)
                            {
                                model.Tag = ETagType.Update;
                            }
                            model.LastUpdateTime = _UpdateTime;
                            _dal.SetParameter(updateCommand, "", model.UUID);
                            _dal.SetParameter(updateCommand, model, _UpdateColumns.ToArray());
                            _dal.ExecuteNonQuery(updateCommand);
                            if (EditorConfig.IgnoreTagCheck == 0)
                            {
                                _dal.SetParameter(tagCommand, "", model.UUID);
                                _dal.ExecuteNonQuery(tagCommand);
                            }
                            State._TreeStatus.Add(EDataType.SeniorAndroidMulti, model.GroupUUID);
                            MyTools.CountIncrement(ref _TaskCurrentCount);
                            State.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                            MyTools.CountIncrement(ref State._EditResult.SuccessCount);
                        }
                    }
                }
                catch (Exception ex)
                {
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Shared inputs for a word replace. Unlike the image state it also holds a grid-index
        /// collector, which is used only when the edit keeps a backup.
        /// </summary>
        private sealed class WordReplaceState
        {
            public TaskCommand aComm;
            public WordReplaceEditModel aData;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;

            internal bool MatchesEditedColumn(LocalStatusModel status)
            {
                return aData.Coloums.Contains(status.ColumnName);
            }

            internal bool MatchesClearedColumn(LocalStatusModel status)
            {
                return aData.Coloums.Contains(status.ColumnName);
            }
        }

        private sealed class WordReplaceWorker
        {
            public bool _TaskResult;
            public List<string> _UpdateColumns;
            /// <summary>
            /// Passed to IsReplaceWordTarget for every row. It is set once per worker, not built
            /// per row.
            /// </summary>
            public Regex _Regex;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public DateTime _UpdateTime;
            public WordReplaceState State;

            /// <summary>
            /// Word replace for a list of UUIDs. With State.aData.NeedBackup the changed model is
            /// inserted as a new row through an insert command; otherwise the existing row is
            /// updated in place, as in the URL and image edits.
            /// </summary>
            internal void RunWordReplace(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult)
                    {
                        return;
                    }
                    if (State.aComm.IsCancel)
                    {
                        return;
                    }
                    List<SqlWhere> whereList = new List<SqlWhere>();
                    SqlWhere uuidWhere = _dal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                    whereList.Add(uuidWhere);
                    // The save command is chosen once per call from NeedBackup: an insert command
                    // for a backup, otherwise an update of _UpdateColumns.
                    DbCommand saveCommand;
                    if (State.aData.NeedBackup)
                    {
                        saveCommand = _dal.GetInsertCommand(State._DBHelper.Conn);
                    }
                    else
                    {
                        saveCommand = _dal.GetUpdateCommand(State._DBHelper.Conn, 0L, _UpdateColumns.ToArray());
                    }
                    using (DbCommand selectCommand = _dal.GetSelectCommand(State._DBHelper.Conn, whereList, null, null, null))
                    using (DbCommand tagCommand = _dal.GetDefaultTagCommand(State._DBHelper.Conn, 0L))
                    using (DbDataReader reader = _dal.ExecuteReader(selectCommand))
                    {
                        if (reader == null)
                        {
                            return;
                        }
                        while (reader.Read())
                        {
                            if (!_TaskResult)
                            {
                                return;
                            }
                            if (State.aComm.IsCancel)
                            {
                                return;
                            }
                            MSeniorAndroidMulti model = new MSeniorAndroidMulti();
                            ReaderToModel(reader, model, null);
                            // IsReplaceWordTarget gets the row, _Regex and the edit model. A false
                            // result skips the row, which counts only toward progress.
                            if (!IsReplaceWordTarget(model, _Regex, State.aData))
                            {
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                State.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                continue;
                            }
                            // For a backup, SetAddDefault and UpdateBak prepare the model before
                            // validation, so the status computed below belongs to the row being
                            // inserted. Without a backup only LastUpdateTime changes at this
                            // point.
                            if (State.aData.NeedBackup)
                            {
                                SetAddDefault(State.aKey, model);
                                UpdateBak(model);
                            }
                            else
                            {
                                model.LastUpdateTime = _UpdateTime;
                            }
                            // Validation runs after the backup preparation, on the model in the
                            // form it will be saved.
                            List<ValidResult> validResults = ToValid(State.aKey, model, State.aData.Coloums, true);
                            List<LocalStatusModel> newStatus = null;
                            if (validResults != null && validResults.Count > 0)
                            {
                                newStatus = new List<LocalStatusModel>();
                                foreach (ValidResult result in validResults)
                                {
                                    LocalStatusModel status = new LocalStatusModel();
                                    status.ColumnName = result.ColumnName;
                                    status.ErrorCode = result.ErrorCode;
                                    newStatus.Add(status);
                                }
                            }
                            List<LocalStatusModel> oldStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                            if (newStatus != null && newStatus.Count > 0)
                            {
                                if (oldStatus == null)
                                {
                                    oldStatus = new List<LocalStatusModel>();
                                }
                                else
                                {
                                    oldStatus.RemoveAll(State.MatchesEditedColumn);
                                }
                                oldStatus.AddRange(newStatus);
                            }
                            else if (oldStatus != null)
                            {
                                oldStatus.RemoveAll(State.MatchesClearedColumn);
                            }
                            if (oldStatus == null || oldStatus.Count == 0)
                            {
                                model.LocalStatus = "";
                            }
                            else
                            {
                                model.LocalStatus = JsonHelper.SerializeObject(oldStatus);
                            }
                            if (model.Tag == ETagType.Default)
                            {
                                model.Tag = ETagType.Update;
                            }
                            // The insert takes all its parameters from the model. The update path
                            // sets the UUID first and then only _UpdateColumns.
                            if (State.aData.NeedBackup)
                            {
                                _dal.SetParameter(saveCommand, model);
                                _dal.ExecuteNonQuery(saveCommand);
                            }
                            else
                            {
                                _dal.SetParameter(saveCommand, "", model.UUID);
                                _dal.SetParameter(saveCommand, model, _UpdateColumns.ToArray());
                                _dal.ExecuteNonQuery(saveCommand);
                                // The tag command runs only on the update path, and only when
                                // IgnoreTagCheck is 0. An inserted backup row never goes through
                                // it.
                                if (EditorConfig.IgnoreTagCheck == 0)
                                {
                                    _dal.SetParameter(tagCommand, "", model.UUID);
                                    _dal.ExecuteNonQuery(tagCommand);
                                }
                            }
                            // Only an inserted row is added to the grid index, keyed by
                            // SeniorAndroidMulti, its group and its UUID. An updated row is
                            // recorded only in the tree status.
                            if (State.aData.NeedBackup)
                            {
                                State._GridAgent.Add(EDataType.SeniorAndroidMulti, model.GroupUUID, model.UUID);
                            }
                            State._TreeStatus.Add(EDataType.SeniorAndroidMulti, model.GroupUUID);
                            MyTools.CountIncrement(ref _TaskCurrentCount);
                            State.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                            MyTools.CountIncrement(ref State._EditResult.SuccessCount);
                        }
                    }
                }
                catch (Exception ex)
                {
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Shared inputs for a word insert, with the same fields as the word-replace state.
        /// </summary>
        private sealed class WordInsertState
        {
            public TaskCommand aComm;
            public WordInsertEditModel aData;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;

            /// <summary>
            /// Both predicates match the stored status entries whose column is among the edited
            /// columns in aData.Coloums.
            /// </summary>
            internal bool MatchesEditedColumn(LocalStatusModel status)
            {
                return aData.Coloums.Contains(status.ColumnName);
            }

            internal bool MatchesClearedColumn(LocalStatusModel status)
            {
                return aData.Coloums.Contains(status.ColumnName);
            }
        }

        private sealed partial class WordInsertWorker
        {
            /// <summary>
            /// Per-worker fields with the same roles as in the other workers: a failure flag that
            /// must be true for work to happen, the columns to update, the progress numerator and
            /// denominator, and one shared timestamp.
            /// </summary>
            public bool _TaskResult;
            public List<string> _UpdateColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public DateTime _UpdateTime;
            /// <summary>
            /// The state is shared by the workers of one word insert; the fields above belong to
            /// this worker alone.
            /// </summary>
            public WordInsertState State;
        }
    };
};
