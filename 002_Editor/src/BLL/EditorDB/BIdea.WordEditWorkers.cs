/*
 * Holds per-batch workers for bulk edits on idea rows: a replace pass in IdeaRepeatContext and an
 * insert pass in WordInsertWorker, along with the context and state classes they read. Each
 * ProcessTaskRecords call selects the rows whose UUID is in its list and skips rows that fail the
 * match check. Each matching row is either written as a new backup row or updated in place on the
 * listed columns. Its validation errors are merged into the LocalStatus JSON, and its group is
 * recorded for grid, tree and parent tracking. A worker's _TaskResult flag and its counters span
 * every call on that worker, so one failure stops that call and any later one, and progress
 * accumulates across batches.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using App.Logging;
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
    public static partial class BIdea
    {
        private sealed partial class IdeaRepeatContext
        {
            /// <summary>
            /// Processes one batch of idea UUIDs for a replace edit. It keeps going only while no
            /// earlier failure or cancellation has been seen, and it adds each row's outcome to the
            /// shared progress and success counters.
            /// </summary>
            internal void ProcessTaskRecords(List<long> taskUuid)
            {
                try
                {
                    // _TaskResult is false once any earlier call has thrown, so a new batch is
                    // skipped without touching the database.
                    if (!_TaskResult)
                    {
                        return;
                    }
                    if (Context.aComm.IsCancel)
                    {
                        return;
                    }
                    List<SqlWhere> aWheres = new List<SqlWhere>();
                    // Builds one contains condition on UUID from the batch list, so the select
                    // returns only this batch's rows.
                    SqlWhere aWhere = BIdea.IdeaDal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                    aWheres.Add(aWhere);
                    DbCommand aWriteCommand;
                    // In backup mode every matched row is written as a new row with all its
                    // parameters. Otherwise one update command is prepared for only
                    // _UpdateColumns, keyed by a UUID parameter set per row.
                    if (Context.aData.NeedBackup)
                    {
                        aWriteCommand = BIdea.IdeaDal.GetInsertCommand(Context._DBHelper.Conn);
                    }
                    else
                    {
                        aWriteCommand = BIdea.IdeaDal.GetUpdateCommand(Context._DBHelper.Conn, 0, _UpdateColumns.ToArray());
                    }
                    // The select command, the tag command and the reader are disposed when the
                    // batch ends, including on an early return.
                    using (DbCommand aSelectCommand = BIdea.IdeaDal.GetSelectCommand(Context._DBHelper.Conn, aWheres, null, null, null))
                    using (DbCommand aTagCommand = BIdea.IdeaDal.GetDefaultTagCommand(Context._DBHelper.Conn, 0))
                    using (DbDataReader aReader = BIdea.IdeaDal.ExecuteReader(aSelectCommand))
                    {
                        // A null reader is treated as an empty batch: nothing is written and no
                        // progress is reported.
                        if (aReader == null)
                        {
                            return;
                        }
                        while (aReader.Read())
                        {
                            // Both stop checks are repeated per row, so a cancel or a failure
                            // flagged during the batch ends it before the next row is written.
                            if (!_TaskResult)
                            {
                                return;
                            }
                            if (Context.aComm.IsCancel)
                            {
                                return;
                            }
                            MIdea aIdea = new MIdea();
                            BIdea.ReaderToModel(aReader, aIdea, null);
                            // The device type is looked up from the row's plan UUID, with
                            // _PlanTypes passed by reference, and is then handed to the match
                            // check.
                            EPlanDeviceType aGameType = BIdea.GetDeviceType(Context._DBHelper.Conn, aIdea.PlanUUID, ref _PlanTypes);
                            // Rows that do not match still advance the progress count, so the
                            // current count can reach the total even when nothing is written.
                            if (!BIdea.IsMatchReplace(aIdea, _Regex, Context.aData, aGameType))
                            {
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                Context.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                continue;
                            }
                            // The backup path prepares the row with SetAddDefault under the
                            // context key, optionally runs the repeat update, then the backup
                            // update.
                            if (Context.aData.NeedBackup)
                            {
                                BIdea.SetAddDefault(Context.aKey, aIdea);
                                if (_NeedRepeat)
                                {
                                    BIdea.UpdateRepeat(aIdea);
                                }
                                BIdea.UpdateBak(aIdea);
                            }
                            else
                            {
                                // The in-place path stamps every row with the same _UpdateTime
                                // held by the worker instead of reading the clock per row.
                                aIdea.LastUpdateTime = _UpdateTime;
                                if (_NeedRepeat)
                                {
                                    BIdea.UpdateRepeat(aIdea);
                                }
                            }
                            // Validates the row only on the edited columns in aData.Coloums.
                            var aValids = BIdea.ToValid(Context.aKey, aIdea, Context.aData.Coloums, true);
                            List<LocalStatusModel> aLocals = null;
                            // Each validation result becomes a status entry carrying just its
                            // column name and error code.
                            if (aValids != null && aValids.Count > 0)
                            {
                                aLocals = new List<LocalStatusModel>();
                                foreach (ValidResult aValid in aValids)
                                {
                                    LocalStatusModel aLocal = new LocalStatusModel();
                                    aLocal.ColumnName = aValid.ColumnName;
                                    aLocal.ErrorCode = aValid.ErrorCode;
                                    aLocals.Add(aLocal);
                                }
                            }
                            // The row's stored statuses are parsed from JSON, and the result can
                            // be null.
                            var aLocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(aIdea.LocalStatus);
                            // With new errors, entries matched by the keep filter are dropped and
                            // the new entries appended. Without new errors, entries matched by the
                            // remove filter are dropped.
                            if (aLocals != null && aLocals.Count > 0)
                            {
                                if (aLocalStatus == null)
                                {
                                    aLocalStatus = new List<LocalStatusModel>();
                                }
                                else
                                {
                                    // The filter delegate is built once and cached on the context,
                                    // because the ?? assignment runs only while the field is still
                                    // null.
                                    aLocalStatus.RemoveAll(Context.KeepColumnFilter ?? (Context.KeepColumnFilter = Context.IsKeepColumn));
                                }
                                aLocalStatus.AddRange(aLocals);
                            }
                            else
                            {
                                if (aLocalStatus != null)
                                {
                                    aLocalStatus.RemoveAll(Context.RemoveColumnFilter ?? (Context.RemoveColumnFilter = Context.IsRemoveColumn));
                                }
                            }
                            // An empty status list is stored as an empty string rather than as
                            // serialized empty JSON. For example, stored [{A,1}] with edited
                            // column A and no new errors leaves an empty list, so "" is saved.
                            if (aLocalStatus == null || aLocalStatus.Count == 0)
                            {
                                aIdea.LocalStatus = "";
                            }
                            else
                            {
                                aIdea.LocalStatus = JsonHelper.SerializeObject(aLocalStatus);
                            }
                            // Only a Default tag is changed to Update; any other tag is kept as it
                            // was.
                            if (aIdea.Tag == ETagType.Default)
                            {
                                aIdea.Tag = ETagType.Update;
                            }
                            // The group UUID is stored as both key and value, so repeated groups
                            // overwrite one entry and the map works as a set of touched groups.
                            if (_NeedRepeat || Context.aData.NeedBackup)
                            {
                                _ParentDic[aIdea.GroupUUID] = aIdea.GroupUUID;
                            }
                            if (Context.aData.NeedBackup)
                            {
                                BIdea.IdeaDal.SetParameter(aWriteCommand, aIdea);
                                BIdea.IdeaDal.ExecuteNonQuery(aWriteCommand);
                            }
                            else
                            {
                                // The update binds the UUID key first, then the values of the
                                // update columns taken from the model.
                                BIdea.IdeaDal.SetParameter(aWriteCommand, "UUID", aIdea.UUID);
                                BIdea.IdeaDal.SetParameter(aWriteCommand, aIdea, _UpdateColumns.ToArray());
                                BIdea.IdeaDal.ExecuteNonQuery(aWriteCommand);
                                // The separate tag command runs only when IgnoreTagCheck is 0.
                                if (EditorConfig.IgnoreTagCheck == 0)
                                {
                                    BIdea.IdeaDal.SetParameter(aTagCommand, "UUID", aIdea.UUID);
                                    BIdea.IdeaDal.ExecuteNonQuery(aTagCommand);
                                }
                            }
                            if (Context.aData.NeedBackup)
                            {
                                // Only backup mode registers the new row in the grid index, while
                                // the tree status gets the group in both modes.
                                Context._GridAgent.Add(EDataType.Idea, aIdea.GroupUUID, aIdea.UUID);
                            }
                            Context._TreeStatus.Add(EDataType.Idea, aIdea.GroupUUID);
                            MyTools.CountIncrement(ref _TaskCurrentCount);
                            Context.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                            // SuccessCount counts only rows that were written, whereas the
                            // progress count also includes skipped rows.
                            MyTools.CountIncrement(ref Context._EditResult.SuccessCount);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged and the flag is cleared, so this worker's current
                    // and later calls return early.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Per-run settings and shared sinks for the insert edit. It holds the connection, key,
        /// progress command, grid and tree trackers and the result totals, plus the two status
        /// filters cached on first use.
        /// </summary>
        private sealed class WordInsertContext
        {
            public TaskCommand aComm;
            public WordInsertEditModel aData;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;
            public Predicate<LocalStatusModel> EditColumnFilter;
            public Predicate<LocalStatusModel> EditColumnRemoveFilter;

            /// <summary>
            /// Matches a status entry whose column is one of the edited columns, and is used to
            /// drop old entries before new errors are appended.
            /// </summary>
            internal bool MatchesEditColumn(LocalStatusModel e)
            {
                return aData.Coloums.Contains(e.ColumnName);
            }

            /// <summary>
            /// Uses the same test as MatchesEditColumn, and is used to clear edited-column entries
            /// when the row now validates without errors.
            /// </summary>
            internal bool MatchesEditColumnRemove(LocalStatusModel e)
            {
                return aData.Coloums.Contains(e.ColumnName);
            }
        }

        /// <summary>
        /// Batch worker for the insert edit. Its flow matches the replace pass except that rows are
        /// selected with IsMatchInsert and no regex is used.
        /// </summary>
        private sealed class WordInsertWorker
        {
            /// <summary>
            /// Starts true, is set false on the first exception and is checked before each batch
            /// and each row.
            /// </summary>
            public bool _TaskResult;
            /// <summary>
            /// Columns written by the in-place update, and also the columns whose values are bound
            /// from the model.
            /// </summary>
            public List<string> _UpdateColumns;
            /// <summary>
            /// Map from plan UUID to device type, passed by reference into the device type lookup.
            /// </summary>
            public ConcurrentDictionary<long, EPlanDeviceType> _PlanType;
            /// <summary>
            /// The current count is advanced through MyTools.CountIncrement for both skipped and
            /// written rows and is reported against _TaskTotalCount.
            /// </summary>
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            /// <summary>
            /// When true, rows get the repeat update, and their group is recorded in _ParentDic
            /// even without backup.
            /// </summary>
            public bool _NeedRepeat;
            public DateTime _UpdateTime;
            /// <summary>
            /// Collects the group UUIDs of written rows when repeat or backup mode is on.
            /// </summary>
            public ConcurrentDictionary<long, long> _ParentDic;
            public WordInsertContext Context;

            /// <summary>
            /// Runs one batch of UUIDs for the insert edit, with the same stop checks, write modes
            /// and status merge as the replace pass.
            /// </summary>
            internal void ProcessTaskRecords(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult)
                    {
                        return;
                    }
                    if (Context.aComm.IsCancel)
                    {
                        return;
                    }
                    // The contains condition on UUID limits the select to this batch.
                    List<SqlWhere> aWheres = new List<SqlWhere>();
                    SqlWhere aWhere = BIdea.IdeaDal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                    aWheres.Add(aWhere);
                    DbCommand aWriteCommand;
                    // Backup mode writes a full new row, while otherwise only _UpdateColumns are
                    // updated by UUID.
                    if (Context.aData.NeedBackup)
                    {
                        aWriteCommand = BIdea.IdeaDal.GetInsertCommand(Context._DBHelper.Conn);
                    }
                    else
                    {
                        aWriteCommand = BIdea.IdeaDal.GetUpdateCommand(Context._DBHelper.Conn, 0, _UpdateColumns.ToArray());
                    }
                    using (DbCommand aSelectCommand = BIdea.IdeaDal.GetSelectCommand(Context._DBHelper.Conn, aWheres, null, null, null))
                    using (DbCommand aTagCommand = BIdea.IdeaDal.GetDefaultTagCommand(Context._DBHelper.Conn, 0))
                    using (DbDataReader aReader = BIdea.IdeaDal.ExecuteReader(aSelectCommand))
                    {
                        // A null reader ends the batch with no writes or progress.
                        if (aReader == null)
                        {
                            return;
                        }
                        while (aReader.Read())
                        {
                            // Stop checks repeat per row so a failure or cancel halts the loop
                            // before the next write.
                            if (!_TaskResult)
                            {
                                return;
                            }
                            if (Context.aComm.IsCancel)
                            {
                                return;
                            }
                            MIdea aIdea = new MIdea();
                            BIdea.ReaderToModel(aReader, aIdea, null);
                            EPlanDeviceType aGameType = BIdea.GetDeviceType(Context._DBHelper.Conn, aIdea.PlanUUID, ref _PlanType);
                            // The row is only written if IsMatchInsert accepts it for its device
                            // type. Skipped rows still count toward progress.
                            if (!BIdea.IsMatchInsert(aIdea, Context.aData, aGameType))
                            {
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                Context.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                continue;
                            }
                            // Backup preparation runs SetAddDefault, the optional repeat update,
                            // then UpdateBak, while the in-place path only stamps the run's update
                            // time.
                            if (Context.aData.NeedBackup)
                            {
                                BIdea.SetAddDefault(Context.aKey, aIdea);
                                if (_NeedRepeat)
                                {
                                    BIdea.UpdateRepeat(aIdea);
                                }
                                BIdea.UpdateBak(aIdea);
                            }
                            else
                            {
                                aIdea.LastUpdateTime = _UpdateTime;
                                if (_NeedRepeat)
                                {
                                    BIdea.UpdateRepeat(aIdea);
                                }
                            }
                            // Validation covers the edited columns only, and each result is
                            // reduced to column name and error code.
                            var aValids = BIdea.ToValid(Context.aKey, aIdea, Context.aData.Coloums, true);
                            List<LocalStatusModel> aLocals = null;
                            if (aValids != null && aValids.Count > 0)
                            {
                                aLocals = new List<LocalStatusModel>();
                                foreach (ValidResult aValid in aValids)
                                {
                                    LocalStatusModel aLocal = new LocalStatusModel();
                                    aLocal.ColumnName = aValid.ColumnName;
                                    aLocal.ErrorCode = aValid.ErrorCode;
                                    aLocals.Add(aLocal);
                                }
                            }
                            // Merges the new errors into the stored statuses with the cached
                            // edit-column filters, then saves an empty string when nothing
                            // remains.
                            var aLocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(aIdea.LocalStatus);
                            if (aLocals != null && aLocals.Count > 0)
                            {
                                if (aLocalStatus == null)
                                {
                                    aLocalStatus = new List<LocalStatusModel>();
                                }
                                else
                                {
                                    aLocalStatus.RemoveAll(Context.EditColumnFilter ?? (Context.EditColumnFilter = Context.MatchesEditColumn));
                                }
                                aLocalStatus.AddRange(aLocals);
                            }
                            else
                            {
                                if (aLocalStatus != null)
                                {
                                    aLocalStatus.RemoveAll(Context.EditColumnRemoveFilter ?? (Context.EditColumnRemoveFilter = Context.MatchesEditColumnRemove));
                                }
                            }
                            if (aLocalStatus == null || aLocalStatus.Count == 0)
                            {
                                aIdea.LocalStatus = "";
                            }
                            else
                            {
                                aIdea.LocalStatus = JsonHelper.SerializeObject(aLocalStatus);
                            }
                            // A Default tag becomes Update, and other tags are left as they are.
                            if (aIdea.Tag == ETagType.Default)
                            {
                                aIdea.Tag = ETagType.Update;
                            }
                            if (_NeedRepeat || Context.aData.NeedBackup)
                            {
                                _ParentDic[aIdea.GroupUUID] = aIdea.GroupUUID;
                            }
                            // Backup binds all model parameters and inserts. In-place binds the
                            // UUID key and the update columns, then runs the tag command when
                            // IgnoreTagCheck is 0.
                            if (Context.aData.NeedBackup)
                            {
                                BIdea.IdeaDal.SetParameter(aWriteCommand, aIdea);
                                BIdea.IdeaDal.ExecuteNonQuery(aWriteCommand);
                            }
                            else
                            {
                                BIdea.IdeaDal.SetParameter(aWriteCommand, "UUID", aIdea.UUID);
                                BIdea.IdeaDal.SetParameter(aWriteCommand, aIdea, _UpdateColumns.ToArray());
                                BIdea.IdeaDal.ExecuteNonQuery(aWriteCommand);
                                if (EditorConfig.IgnoreTagCheck == 0)
                                {
                                    BIdea.IdeaDal.SetParameter(aTagCommand, "UUID", aIdea.UUID);
                                    BIdea.IdeaDal.ExecuteNonQuery(aTagCommand);
                                }
                            }
                            // New backup rows go to the grid index, and every written row's group
                            // goes to the tree status.
                            if (Context.aData.NeedBackup)
                            {
                                Context._GridAgent.Add(EDataType.Idea, aIdea.GroupUUID, aIdea.UUID);
                            }
                            Context._TreeStatus.Add(EDataType.Idea, aIdea.GroupUUID);
                            MyTools.CountIncrement(ref _TaskCurrentCount);
                            Context.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                            // SuccessCount rises only for written rows.
                            MyTools.CountIncrement(ref Context._EditResult.SuccessCount);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logs the exception and clears _TaskResult so later calls on this worker
                    // return at once.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Per-run settings for a delete edit, shaped like WordInsertContext but holding a
        /// WordDeleteEditModel. Its two filters are created on first use.
        /// </summary>
        private sealed class IdeaTaskScope
        {
            public TaskCommand aComm;
            public WordDeleteEditModel aData;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;
            public Predicate<LocalStatusModel> EditColumnFilter;
            public Predicate<LocalStatusModel> EditColumnRemoveFilter;

            /// <summary>
            /// Both predicates test whether the status entry's column is among the delete edit's
            /// columns.
            /// </summary>
            internal bool MatchesEditColumn(LocalStatusModel e)
            {
                return aData.Coloums.Contains(e.ColumnName);
            }

            internal bool MatchesEditColumnRemove(LocalStatusModel e)
            {
                return aData.Coloums.Contains(e.ColumnName);
            }
        }

        private sealed partial class IdeaUpdateState
        {
            /// <summary>
            /// Shared worker state for the delete edit: the failure flag, update columns, plan
            /// device type map, progress counters, repeat switch, run timestamp, touched groups and
            /// the context.
            /// </summary>
            public bool _TaskResult;
            public List<string> _UpdateColumns;
            public ConcurrentDictionary<long, EPlanDeviceType> _PlanTypes;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public bool _NeedRepeat;
            public DateTime _UpdateTime;
            public ConcurrentDictionary<long, long> _ParentDic;
            public IdeaTaskScope Context;
        }
    }
}
