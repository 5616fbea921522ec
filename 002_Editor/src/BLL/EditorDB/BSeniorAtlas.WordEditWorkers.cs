/*
 * Applies batch edits to MSeniorAtlas rows. Each task's ProcessBatch selects the rows whose UUID
 * is in one batch, runs one edit routine per row (CommonEdit with _Regex, InsertEdit or
 * DeleteEdit), re-validates the edited columns, merges the results into the row's LocalStatus JSON
 * and writes the row back. With NeedBackup the row is written by an insert command; otherwise only
 * _UpdateColumns are updated by UUID. Each task keeps its own progress counter and failure flag,
 * and its State carries the connection, key, progress reporter and the grid, tree and result
 * collectors.
 */
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.DalSQLite;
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
using App.Logging;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorAtlas
    {
        /// <summary>
        /// 普通替换的批处理
        /// </summary>
        private sealed partial class ReplaceEditTask
        {
            /// <summary>
            /// Runs one batch of UUIDs as a replace edit and writes back every row the edit
            /// changes. Progress, success count, grid index and tree status are shared across
            /// batches through State.
            /// </summary>
            internal void ProcessBatch(List<long> taskUuid)
            {
                // Any exception in the batch, including one thrown for a single row, is caught
                // below. It is logged and _TaskResult is cleared, so the rest of this batch is
                // skipped and every later call returns at its first check.
                try
                {
                    // Returns before any database work when an earlier batch failed or the command
                    // was cancelled.
                    if (!_TaskResult) { return; }
                    if (State.aComm.IsCancel) { return; }

                    // A single condition limits the select to the UUIDs of this batch.
                    List<SqlWhere> _Where = new List<SqlWhere>();
                    SqlWhere _One = dal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                    _Where.Add(_One);

                    // The write command is chosen once per batch and reused for every row, with
                    // only its parameters refilled. With NeedBackup it inserts a full row;
                    // otherwise it updates only _UpdateColumns, keyed by UUID.
                    DbCommand _UpdateCommand;
                    if (State.aData.NeedBackup) { _UpdateCommand = dal.GetInsertCommand(State._DBHelper.Conn); }
                    else { _UpdateCommand = dal.GetUpdateCommand(State._DBHelper.Conn, 0, _UpdateColumns.ToArray()); }
                    // The select command, the default-tag command and the reader are in using
                    // blocks, so a return from inside the loop on cancel or failure still disposes
                    // them.
                    using (DbCommand _SelectCommand = dal.GetSelectCommand(State._DBHelper.Conn, _Where, null, null))
                    {
                        // Prepared for every batch, though it runs only on the update path and
                        // only when IgnoreTagCheck is 0.
                        using (DbCommand _TagCommandTmp = dal.GetDefaultTagCommand(State._DBHelper.Conn, 0))
                        {
                            using (DbDataReader _DataReader = ((Editor.DalInterface.Basic.IBasic)_Interface).ExecuteReader(_SelectCommand))
                            {
                                // A null reader means no row is read, and the batch ends without
                                // reporting any progress.
                                if (_DataReader != null)
                                {
                                    while (_DataReader.Read())
                                    {
                                        // Checked again for each row, so a cancel takes effect
                                        // partway through a batch rather than only after it.
                                        if (!_TaskResult) { return; }
                                        if (State.aComm.IsCancel) { return; }

                                        MSeniorAtlas item = new MSeniorAtlas();
                                        // Fills a fresh model from the current row before it is
                                        // passed to the edit routine.
                                        ReaderToModel(_DataReader, item, null);
                                        // When CommonEdit returns false the row is skipped. It
                                        // still counts toward progress, so the current count can
                                        // reach the total. It is not written and not counted as a
                                        // success.
                                        if (CommonEdit(item, _Regex, State.aData) == false)
                                        {
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            State.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                            continue;
                                        }
                                        // With NeedBackup the row is prepared as a new record by
                                        // SetAddDefault and UpdateBak and then inserted. Without
                                        // it the row keeps its identity and gets _UpdateTime,
                                        // which this method never changes, so every row written
                                        // this way carries the same value.
                                        if (State.aData.NeedBackup)
                                        {
                                            SetAddDefault(State.aKey, item);
                                            UpdateBak(item);
                                        }
                                        else
                                        {
                                            item.LastUpdateTime = _UpdateTime;
                                        }
                                        // Validation covers only the columns listed in Coloums.
                                        // Each result becomes a LocalStatusModel holding its
                                        // column name and error code.
                                        List<ValidResult> vCommon = ToValid(State.aKey, item, State.aData.Coloums, true);
                                        List<Editor.Domain.Common.LocalStatusModel> localTemp = null;
                                        if (vCommon != null && vCommon.Count > 0)
                                        {
                                            localTemp = new List<Editor.Domain.Common.LocalStatusModel>();

                                            foreach (ValidResult itemVr in vCommon)
                                            {
                                                Editor.Domain.Common.LocalStatusModel model = new Editor.Domain.Common.LocalStatusModel();
                                                model.ColumnName = itemVr.ColumnName;
                                                model.ErrorCode = itemVr.ErrorCode;
                                                localTemp.Add(model);
                                            }
                                        }
                                        // Merge rule: stored entries for the validated columns are
                                        // replaced, and entries for other columns are kept.
                                        // Example: stored [Title:e1, Body:e2] with Coloums [Title]
                                        // and a new result [Title:e3] gives [Body:e2, Title:e3].
                                        // The same input with no new result gives [Body:e2].
                                        List<Editor.Domain.Common.LocalStatusModel> _TmLocalMo = Domain.Common.JsonHelper.Deserialize<List<Editor.Domain.Common.LocalStatusModel>>(item.LocalStatus);
                                        if (localTemp != null && localTemp.Count > 0)
                                        {
                                            // When the stored value deserializes to null, the list
                                            // holds only the new entries.
                                            if (_TmLocalMo == null)
                                                _TmLocalMo = new List<Editor.Domain.Common.LocalStatusModel>();
                                            else
                                                _TmLocalMo.RemoveAll(e => State.aData.Coloums.Contains(e.ColumnName));
                                            _TmLocalMo.AddRange(localTemp);
                                        }
                                        else
                                        {
                                            // No new errors: stale entries for the validated
                                            // columns are cleared, and entries for other columns
                                            // stay.
                                            if (_TmLocalMo != null)
                                                _TmLocalMo.RemoveAll(e => State.aData.Coloums.Contains(e.ColumnName));
                                        }
                                        // An empty or null list is stored as an empty string
                                        // rather than as a serialized empty array.
                                        if (_TmLocalMo == null || _TmLocalMo.Count == 0)
                                            item.LocalStatus = "";
                                        else
                                            item.LocalStatus = Domain.Common.JsonHelper.SerializeObject(_TmLocalMo);
                                        // Only a row still tagged Default is moved to Update; any
                                        // other tag is left as it is.
                                        if (item.Tag == ETagType.Default) item.Tag = ETagType.Update;

                                        // The insert path binds every field of the item. The
                                        // update path binds UUID plus only _UpdateColumns, so a
                                        // change to any other field of the model is not written.
                                        if (State.aData.NeedBackup)
                                        {
                                            dal.SetParameter(_UpdateCommand, item);
                                            ((Editor.DalInterface.Basic.IBasic)_Interface).ExecuteNonQuery(_UpdateCommand);
                                        }
                                        else
                                        {
                                            ((Editor.DalInterface.Basic.IBasic)_Interface).SetParameter(_UpdateCommand, "UUID", item.UUID);
                                            dal.SetParameter(_UpdateCommand, item, _UpdateColumns.ToArray());
                                            ((Editor.DalInterface.Basic.IBasic)_Interface).ExecuteNonQuery(_UpdateCommand);

                                            // When IgnoreTagCheck is 0, the default-tag command
                                            // runs for the same UUID right after the update. The
                                            // insert path never runs it.
                                            if (Editor.Domain.Config.EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                ((Editor.DalInterface.Basic.IBasic)_Interface).SetParameter(_TagCommandTmp, "UUID", item.UUID);
                                                ((Editor.DalInterface.Basic.IBasic)_Interface).ExecuteNonQuery(_TagCommandTmp);
                                            }
                                        }
                                        // Only rows written by insert are added to the grid index,
                                        // with their group and UUID. Every written row adds its
                                        // group to the tree status, so a group with several edited
                                        // rows is added once per row.
                                        if (State.aData.NeedBackup)
                                            State._GridAgent.Add(EDataType.SeniorAtlas, item.GroupUUID, item.UUID);
                                        State._TreeStatus.Add(EDataType.SeniorAtlas, item.GroupUUID);
                                        // Progress is reported after the write, and SuccessCount
                                        // is incremented last. A row whose write throws is
                                        // therefore counted in neither.
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        State.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                        MyTools.CountIncrement(ref State._EditResult.SuccessCount);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Clearing the flag stops this task for good: every later ProcessBatch call
                    // returns at once.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// 添加内容的任务参数
        /// </summary>
        private sealed class InsertEditState
        {
            /// <summary>
            /// Source of IsCancel, checked before each batch and each row, and of ReportValue,
            /// which receives the current and total counts.
            /// </summary>
            public Editor.Domain.Common.TaskCommand aComm;
            /// <summary>
            /// Supplies NeedBackup, which picks insert or update, and Coloums, the columns that are
            /// validated and whose LocalStatus entries are replaced. It is also passed whole to
            /// InsertEdit.
            /// </summary>
            public Editor.Domain.Common.WordInsertEditModel aData;
            /// <summary>
            /// Its Conn is used to build the select, write and tag commands for every batch.
            /// </summary>
            public DBHelper _DBHelper;
            /// <summary>
            /// Passed to SetAddDefault and ToValid for each edited row.
            /// </summary>
            public Editor.Domain.Common.DBKey aKey;
            /// <summary>
            /// Receives group and UUID of each row written on the insert path.
            /// </summary>
            public GridIndexFactory _GridAgent;
            /// <summary>
            /// Receives the group of every written row, on either path.
            /// </summary>
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// Its SuccessCount is incremented once per row that was edited and written.
            /// </summary>
            public Editor.Domain.Common.AdvEditResult _EditResult;
        }

        /// <summary>
        /// 添加内容的批处理
        /// </summary>
        private sealed class InsertEditTask
        {
            /// <summary>
            /// Must be set true before the first batch, since a bool field starts false and
            /// ProcessBatch would then return at once. It is set false after any exception.
            /// </summary>
            public bool _TaskResult;
            /// <summary>
            /// Columns bound on the update path and used to build its command. Read only when
            /// NeedBackup is false.
            /// </summary>
            public List<string> _UpdateColumns;
            /// <summary>
            /// Counts every row read, skipped or written, across all batches of this task. It is
            /// passed by ref so CountIncrement updates the field itself.
            /// </summary>
            public int _TaskCurrentCount;
            /// <summary>
            /// The total sent with each progress report, alongside _TaskCurrentCount.
            /// </summary>
            public int _TaskTotalCount;
            /// <summary>
            /// Stamped into LastUpdateTime of every row written on the update path.
            /// </summary>
            public DateTime _UpdateTime;
            /// <summary>
            /// Shared inputs and collectors; State and its aComm and aData must be set before
            /// ProcessBatch is called.
            /// </summary>
            public InsertEditState State;

            /// <summary>
            /// Same flow as the replace batch, but each row is changed by InsertEdit using the
            /// insert settings in State.aData.
            /// </summary>
            internal void ProcessBatch(List<long> taskUuid)
            {
                try
                {
                    // Stop early on a prior failure or a cancel.
                    if (!_TaskResult) { return; }
                    if (State.aComm.IsCancel) { return; }

                    List<SqlWhere> _Where = new List<SqlWhere>();
                    SqlWhere _One = dal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                    _Where.Add(_One);

                    DbCommand _UpdateCommand;
                    // Insert when backing up, otherwise a column-limited update by UUID; the
                    // command is reused for every row of the batch.
                    if (State.aData.NeedBackup) { _UpdateCommand = dal.GetInsertCommand(State._DBHelper.Conn); }
                    else { _UpdateCommand = dal.GetUpdateCommand(State._DBHelper.Conn, 0, _UpdateColumns.ToArray()); }
                    using (DbCommand _SelectCommand = dal.GetSelectCommand(State._DBHelper.Conn, _Where, null, null))
                    {
                        using (DbCommand _TagCommandTmp = dal.GetDefaultTagCommand(State._DBHelper.Conn, 0))
                        {
                            using (DbDataReader _DataReader = ((Editor.DalInterface.Basic.IBasic)_Interface).ExecuteReader(_SelectCommand))
                            {
                                if (_DataReader != null)
                                {
                                    // Each row read counts toward progress, whether InsertEdit
                                    // changes it or not.
                                    while (_DataReader.Read())
                                    {
                                        if (!_TaskResult) { return; }
                                        if (State.aComm.IsCancel) { return; }

                                        MSeniorAtlas item = new MSeniorAtlas();
                                        ReaderToModel(_DataReader, item, null);
                                        // A row that InsertEdit rejects is counted as progress
                                        // only: it is neither written nor counted as a success.
                                        if (InsertEdit(item, State.aData) == false)
                                        {
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            State.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                            continue;
                                        }
                                        // Backup turns the row into a new record before insert;
                                        // otherwise only the shared update time is set.
                                        if (State.aData.NeedBackup)
                                        {
                                            SetAddDefault(State.aKey, item);
                                            UpdateBak(item);
                                        }
                                        else
                                        {
                                            item.LastUpdateTime = _UpdateTime;
                                        }
                                        // Re-validate just the edited columns, turning each result
                                        // into a column-and-code entry.
                                        List<ValidResult> vCommon = ToValid(State.aKey, item, State.aData.Coloums, true);
                                        List<Editor.Domain.Common.LocalStatusModel> localTemp = null;
                                        if (vCommon != null && vCommon.Count > 0)
                                        {
                                            localTemp = new List<Editor.Domain.Common.LocalStatusModel>();

                                            foreach (ValidResult itemVr in vCommon)
                                            {
                                                Editor.Domain.Common.LocalStatusModel model = new Editor.Domain.Common.LocalStatusModel();
                                                model.ColumnName = itemVr.ColumnName;
                                                model.ErrorCode = itemVr.ErrorCode;
                                                localTemp.Add(model);
                                            }
                                        }
                                        // Replace stored entries for the edited columns with the
                                        // new ones and keep the rest; an empty result is stored as
                                        // "".
                                        List<Editor.Domain.Common.LocalStatusModel> _TmLocalMo = Domain.Common.JsonHelper.Deserialize<List<Editor.Domain.Common.LocalStatusModel>>(item.LocalStatus);
                                        if (localTemp != null && localTemp.Count > 0)
                                        {
                                            if (_TmLocalMo == null)
                                                _TmLocalMo = new List<Editor.Domain.Common.LocalStatusModel>();
                                            else
                                                _TmLocalMo.RemoveAll(e => State.aData.Coloums.Contains(e.ColumnName));
                                            _TmLocalMo.AddRange(localTemp);
                                        }
                                        else
                                        {
                                            if (_TmLocalMo != null)
                                                _TmLocalMo.RemoveAll(e => State.aData.Coloums.Contains(e.ColumnName));
                                        }
                                        if (_TmLocalMo == null || _TmLocalMo.Count == 0)
                                            item.LocalStatus = "";
                                        else
                                            item.LocalStatus = Domain.Common.JsonHelper.SerializeObject(_TmLocalMo);
                                        // Only Default moves to Update; other tags are kept.
                                        if (item.Tag == ETagType.Default) item.Tag = ETagType.Update;

                                        // Full-row insert on backup; otherwise bind UUID and the
                                        // chosen columns, then run the update.
                                        if (State.aData.NeedBackup)
                                        {
                                            dal.SetParameter(_UpdateCommand, item);
                                            ((Editor.DalInterface.Basic.IBasic)_Interface).ExecuteNonQuery(_UpdateCommand);
                                        }
                                        else
                                        {
                                            ((Editor.DalInterface.Basic.IBasic)_Interface).SetParameter(_UpdateCommand, "UUID", item.UUID);
                                            dal.SetParameter(_UpdateCommand, item, _UpdateColumns.ToArray());
                                            ((Editor.DalInterface.Basic.IBasic)_Interface).ExecuteNonQuery(_UpdateCommand);

                                            // The tag command follows the update only when
                                            // IgnoreTagCheck is 0.
                                            if (Editor.Domain.Config.EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                ((Editor.DalInterface.Basic.IBasic)_Interface).SetParameter(_TagCommandTmp, "UUID", item.UUID);
                                                ((Editor.DalInterface.Basic.IBasic)_Interface).ExecuteNonQuery(_TagCommandTmp);
                                            }
                                        }
                                        // Grid index only for inserted rows; tree status for every
                                        // written row.
                                        if (State.aData.NeedBackup)
                                            State._GridAgent.Add(EDataType.SeniorAtlas, item.GroupUUID, item.UUID);
                                        State._TreeStatus.Add(EDataType.SeniorAtlas, item.GroupUUID);
                                        // Progress first, success count last, so a failed write is
                                        // not counted as a success.
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        State.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                        MyTools.CountIncrement(ref State._EditResult.SuccessCount);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A logged failure clears _TaskResult, which stops this and all later batches
                    // of this task.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// 删除内容的任务参数
        /// </summary>
        private sealed class DeleteEditState
        {
            /// <summary>
            /// Checked for cancellation and used for progress reports during delete batches.
            /// </summary>
            public Editor.Domain.Common.TaskCommand aComm;
            /// <summary>
            /// The delete settings: NeedBackup picks the write path, Coloums limits validation and
            /// status merging, and the whole model is passed to DeleteEdit.
            /// </summary>
            public Editor.Domain.Common.WordDeleteEditModel aData;
            /// <summary>
            /// Connection used to build all commands of a delete batch.
            /// </summary>
            public DBHelper _DBHelper;
            /// <summary>
            /// Key passed to SetAddDefault and ToValid.
            /// </summary>
            public Editor.Domain.Common.DBKey aKey;
            /// <summary>
            /// Collects group and UUID of rows inserted on backup.
            /// </summary>
            public GridIndexFactory _GridAgent;
            /// <summary>
            /// Collects the group of every written row.
            /// </summary>
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// SuccessCount grows by one per row deleted from and written.
            /// </summary>
            public Editor.Domain.Common.AdvEditResult _EditResult;
        }

        /// <summary>
        /// 删除内容的批处理
        /// </summary>
        private sealed class DeleteEditTask
        {
            /// <summary>
            /// Starts false unless set; it must be true for any batch to run, and it is cleared
            /// after an exception.
            /// </summary>
            public bool _TaskResult;
            /// <summary>
            /// Update-path column list; it must be non-null when NeedBackup is false, or building
            /// the command throws and the task stops.
            /// </summary>
            public List<string> _UpdateColumns;
            /// <summary>
            /// Running count across batches, compared with _TaskTotalCount in progress reports.
            /// </summary>
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            /// <summary>
            /// Timestamp written to LastUpdateTime on the update path.
            /// </summary>
            public DateTime _UpdateTime;
            public DeleteEditState State;

            /// <summary>
            /// Same flow as the other batches, with DeleteEdit deciding per row whether anything is
            /// written.
            /// </summary>
            internal void ProcessBatch(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult) { return; }
                    if (State.aComm.IsCancel) { return; }

                    List<SqlWhere> _Where = new List<SqlWhere>();
                    SqlWhere _One = dal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                    _Where.Add(_One);

                    DbCommand _UpdateCommand;
                    // Insert command on backup, otherwise update of _UpdateColumns by UUID.
                    if (State.aData.NeedBackup) { _UpdateCommand = dal.GetInsertCommand(State._DBHelper.Conn); }
                    else { _UpdateCommand = dal.GetUpdateCommand(State._DBHelper.Conn, 0, _UpdateColumns.ToArray()); }
                    using (DbCommand _SelectCommand = dal.GetSelectCommand(State._DBHelper.Conn, _Where, null, null))
                    {
                        using (DbCommand _TagCommandTmp = dal.GetDefaultTagCommand(State._DBHelper.Conn, 0))
                        {
                            using (DbDataReader _DataReader = ((Editor.DalInterface.Basic.IBasic)_Interface).ExecuteReader(_SelectCommand))
                            {
                                if (_DataReader != null)
                                {
                                    while (_DataReader.Read())
                                    {
                                        if (!_TaskResult) { return; }
                                        if (State.aComm.IsCancel) { return; }

                                        MSeniorAtlas item = new MSeniorAtlas();
                                        ReaderToModel(_DataReader, item, null);
                                        // A false result from DeleteEdit counts the row as
                                        // progress and moves on without writing it.
                                        if (DeleteEdit(item, State.aData) == false)
                                        {
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            State.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                            continue;
                                        }
                                        // On backup the row becomes a new record for insert;
                                        // otherwise it takes the shared update time.
                                        if (State.aData.NeedBackup)
                                        {
                                            SetAddDefault(State.aKey, item);
                                            UpdateBak(item);
                                        }
                                        else
                                        {
                                            item.LastUpdateTime = _UpdateTime;
                                        }
                                        // Only the columns in Coloums are validated.
                                        List<ValidResult> vCommon = ToValid(State.aKey, item, State.aData.Coloums, true);
                                        List<Editor.Domain.Common.LocalStatusModel> localTemp = null;
                                        if (vCommon != null && vCommon.Count > 0)
                                        {
                                            localTemp = new List<Editor.Domain.Common.LocalStatusModel>();

                                            foreach (ValidResult itemVr in vCommon)
                                            {
                                                Editor.Domain.Common.LocalStatusModel model = new Editor.Domain.Common.LocalStatusModel();
                                                model.ColumnName = itemVr.ColumnName;
                                                model.ErrorCode = itemVr.ErrorCode;
                                                localTemp.Add(model);
                                            }
                                        }
                                        // Merge new validation entries over the stored ones for
                                        // the same columns, keeping entries for other columns.
                                        List<Editor.Domain.Common.LocalStatusModel> _TmLocalMo = Domain.Common.JsonHelper.Deserialize<List<Editor.Domain.Common.LocalStatusModel>>(item.LocalStatus);
                                        if (localTemp != null && localTemp.Count > 0)
                                        {
                                            if (_TmLocalMo == null)
                                                _TmLocalMo = new List<Editor.Domain.Common.LocalStatusModel>();
                                            else
                                                _TmLocalMo.RemoveAll(e => State.aData.Coloums.Contains(e.ColumnName));
                                            _TmLocalMo.AddRange(localTemp);
                                        }
                                        else
                                        {
                                            if (_TmLocalMo != null)
                                                _TmLocalMo.RemoveAll(e => State.aData.Coloums.Contains(e.ColumnName));
                                        }
                                        if (_TmLocalMo == null || _TmLocalMo.Count == 0)
                                            item.LocalStatus = "";
                                        else
                                            item.LocalStatus = Domain.Common.JsonHelper.SerializeObject(_TmLocalMo);
                                        // Only Default moves to Update; other tags are kept.
                                        if (item.Tag == ETagType.Default) item.Tag = ETagType.Update;

                                        // Write the row: a full insert on backup, otherwise a
                                        // column-limited update.
                                        if (State.aData.NeedBackup)
                                        {
                                            dal.SetParameter(_UpdateCommand, item);
                                            ((Editor.DalInterface.Basic.IBasic)_Interface).ExecuteNonQuery(_UpdateCommand);
                                        }
                                        else
                                        {
                                            ((Editor.DalInterface.Basic.IBasic)_Interface).SetParameter(_UpdateCommand, "UUID", item.UUID);
                                            dal.SetParameter(_UpdateCommand, item, _UpdateColumns.ToArray());
                                            ((Editor.DalInterface.Basic.IBasic)_Interface).ExecuteNonQuery(_UpdateCommand);

                                            // Tag command only when IgnoreTagCheck is 0, after the
                                            // update.
                                            if (Editor.Domain.Config.EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                ((Editor.DalInterface.Basic.IBasic)_Interface).SetParameter(_TagCommandTmp, "UUID", item.UUID);
                                                ((Editor.DalInterface.Basic.IBasic)_Interface).ExecuteNonQuery(_TagCommandTmp);
                                            }
                                        }
                                        // Grid only for inserts, tree status always.
                                        if (State.aData.NeedBackup)
                                            State._GridAgent.Add(EDataType.SeniorAtlas, item.GroupUUID, item.UUID);
                                        State._TreeStatus.Add(EDataType.SeniorAtlas, item.GroupUUID);
                                        // Current count and success count are advanced only after
                                        // a successful write.
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        State.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                        MyTools.CountIncrement(ref State._EditResult.SuccessCount);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Log, then clear the flag so no further batch of this task runs.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// 普通替换的任务参数
        /// </summary>
        private sealed partial class CommonEditState
        {
            /// <summary>
            /// Inputs for the replace run read by ReplaceEditTask through State. aData here is a
            /// WordCommonEditModel, unlike the insert and delete states.
            /// </summary>
            public Editor.Domain.Common.TaskCommand aComm;
            /// <summary>
            /// Passed whole to CommonEdit together with _Regex. Its NeedBackup and Coloums steer
            /// the write path and the LocalStatus merge.
            /// </summary>
            public Editor.Domain.Common.WordCommonEditModel aData;
            /// <summary>
            /// Connection for the replace batch's commands.
            /// </summary>
            public DBHelper _DBHelper;
            /// <summary>
            /// Key for SetAddDefault and ToValid.
            /// </summary>
            public Editor.Domain.Common.DBKey aKey;
            /// <summary>
            /// Receives rows inserted on backup.
            /// </summary>
            public GridIndexFactory _GridAgent;
            /// <summary>
            /// Receives the group of every written row.
            /// </summary>
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// SuccessCount counts rows changed by CommonEdit and written.
            /// </summary>
            public Editor.Domain.Common.AdvEditResult _EditResult;
        }
    }
}
