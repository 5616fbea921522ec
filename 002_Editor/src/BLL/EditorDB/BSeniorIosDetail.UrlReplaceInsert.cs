/*
 * Batch edits for BSeniorIosDetail rows: a URL edit, a regex replace and a text insert, each run
 * over every task UUID in comm.IDKeys. All three follow the same path. They first build the column
 * set to write, which is either the full column list or the key columns plus the edited ones, and
 * resolve each KeyTextExpand group through _BLLTransverseColumnsTip.GetEditGrouup. They then pick
 * an update time and let _GridAgent.TransverseTask call back once per task UUID. Each callback
 * selects the matching rows, applies the per-row edit overload, revalidates the edited columns,
 * merges the result into the LocalStatus JSON, promotes a Default tag to Update, and writes the
 * row back by update or, for replace and insert with NeedBackup, by insert. A local _TaskResult
 * flag shared across callbacks stops all remaining work after the first caught exception and
 * becomes the return value.
 */
using Editor.DalInterface;
using Editor.Domain.EditorDB;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Editor.DalSQLite;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System.Text.RegularExpressions;
using Editor.BLL.Factory;
using Editor.Domain.Error;
using Editor.Domain.Config;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorIosDetail
    {
        /// <summary>
        /// Applies the URL edit to each record under comm.IDKeys, revalidates the edited columns
        /// and updates the rows in place. With NeedBackup this path inserts no extra row; it only
        /// widens the column set and takes the update time from UpdateTimeGet. Returns false
        /// when a column group cannot be resolved, or when a caught exception stopped the run.
        /// </summary>
        private bool URLEditFun(TaskCommand comm, WordReplaceEditModel data, DBKey aKey)
        {
            // Captured by the TransverseTask callback below. Once a caught exception sets it to
            // false, every later callback and every later row returns immediately.
            bool _TaskResult = true;
            List<SqlColumn> updateColumns;
            List<string> _UpdateColumns;
            // A separate list for the group lookup. data.Coloums itself is used later to choose
            // which columns ToValid checks and which LocalStatus entries are pruned.
            var columns = data.Coloums.ToList();

            if (data.NeedBackup)
            {
                // The group lookup gets its own deep copy rather than the shared _SqlColumn list.
                // _UpdateColumns, however, is assigned the _UpdateSqlColumn list itself, not a
                // copy.
                updateColumns = Lib.DeepCopy.Utility.DeepCopy(_SqlColumn);
                _UpdateColumns = _UpdateSqlColumn;
            }
            else
            {
                // Key columns followed by one SqlColumn per edited column with an empty
                // DBTableName. _UpdateColumns holds only the edited names, so with Coloums = [Url]
                // the update command is built for Url plus whatever GetEditGrouup adds.
                updateColumns = _SqlColumnKey.Concat(data.Coloums.Select(e => new SqlColumn() { ColName = e, DBTableName = "" })).ToList();
                _UpdateColumns = data.Coloums.ToList();
            }

            // Every group must resolve before any row is read. The first failure returns false
            // with nothing selected or written.
            foreach (var item in data.KeyTextExpand)
            {
                var flag = _BLLTransverseColumnsTip.GetEditGrouup(item.Group, item.Field, columns, updateColumns, _UpdateColumns, out var url);
                if (flag == false)
                {
                    return false;
                }
            }
            // Non-backup runs stamp rows with the current time. With NeedBackup the time comes
            // from UpdateTimeGet for the same IDKeys.
            DateTime _UpdateTime = DateTime.Now;
            if (data.NeedBackup)
            {
                _UpdateTime = _BLLTransverseTaskTip.UpdateTimeGet(comm.IDKeys);
            }
            int _TaskCurrentCount = 0;
            // The total comes from _TransverseTask, not from the rows read here. Progress is
            // reported as _TaskCurrentCount out of this total.
            int _TaskTotalCount = _TransverseTask.TotalCount;
            // Runs this callback once per task UUID from comm.IDKeys at the MultiScreening level.
            _GridAgent.TransverseTask(comm.IDKeys, (taskUuid) =>
            {
                try
                {
                    // Stops further task UUIDs once an earlier callback has failed.
                    if (_TaskResult == false)
                    {
                        return;
                    }
                    // Cancellation is checked both per task UUID and per row. Rows already written
                    // stay written.
                    if (comm.IsCancel == true)
                    {
                        return;
                    }
                    List<SqlWhere> sqlWheres = new List<SqlWhere>();
                    // Restricts the select to rows whose UUID field matches this task UUID under
                    // GetWhereContain, joined with And.
                    var sqlWhere = _SqlInterface.GetWhereContain(ESqlConnectionSign.And, MSeniorIosDetail.UUIDField, taskUuid);
                    sqlWheres.Add(sqlWhere);

                    // The select, update and default-tag commands are built once per task UUID and
                    // reused for every row it yields, with only their parameters reset.
                    using (DbCommand selectCommand = _SqlInterface.GetSelectCommand(_DBHelper.Conn, sqlWheres, null, null, null))
                    using (DbCommand updateCommand = _SqlInterface.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                    using (DbCommand defTagCommand = _SqlInterface.GetDefaultTagCommand(_DBHelper.Conn, 0))
                    {
                        using (DbDataReader reader = _SqlInterface.ExecuteReader(selectCommand))
                        {
                            // A null reader means this task UUID contributes no rows and no
                            // progress.
                            if (reader != null)
                            {
                                while (reader.Read())
                                {
                                    // Repeats the failure and cancel checks inside the loop so a
                                    // long result set stops mid-way.
                                    if (_TaskResult == false)
                                    {
                                        return;
                                    }
                                    if (comm.IsCancel == true)
                                    {
                                        return;
                                    }
                                    MSeniorIosDetail model = new MSeniorIosDetail();
                                    // Fills a fresh model from the current reader row before the
                                    // per-row URL edit.
                                    ReaderToModel(reader, model, null);
                                    // A false result from the per-row overload leaves the row
                                    // untouched. Progress still advances so the bar reaches the
                                    // total, but no write happens and SuccessCount is not
                                    // increased.
                                    if (URLEditFun(model, data) == false)
                                    {
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        comm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                        continue;
                                    }
                                    // Revalidates only the edited columns. The final true is
                                    // passed through to ToValid unchanged.
                                    var vs = ToValid(aKey, model, data.Coloums, true);
                                    List<LocalStatusModel> softValid = null;
                                    if (vs != null && vs.Count > 0)
                                    {
                                        softValid = new List<LocalStatusModel>();
                                        foreach (var item in vs)
                                        {
                                            LocalStatusModel localStatus = new LocalStatusModel();
                                            localStatus.ColumnName = item.ColumnName;
                                            localStatus.ErrorCode = item.ErrorCode;
                                            softValid.Add(localStatus);
                                        }
                                    }
                                    // Merges the new results into the stored list. Example:
                                    // LocalStatus has entries for A and C, Coloums = [A, B], and
                                    // ToValid reports B. A is dropped, C is kept and B is added,
                                    // giving [C, B]. If ToValid reports nothing, the result is
                                    // just [C].
                                    var softInvalid = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                                    if (softValid != null && softValid.Count > 0)
                                    {
                                        if (softInvalid == null)
                                        {
                                            softInvalid = new List<LocalStatusModel>();
                                        }
                                        else
                                        {
                                            // Old entries for the edited columns are replaced by
                                            // the fresh results. Entries for other columns are
                                            // kept.
                                            softInvalid.RemoveAll(e => data.Coloums.Contains(e.ColumnName));
                                        }
                                        softInvalid.AddRange(softValid);
                                    }
                                    else if (softInvalid != null)
                                    {
                                        // No new errors, so stale entries for the edited columns
                                        // are cleared.
                                        softInvalid.RemoveAll(e => data.Coloums.Contains(e.ColumnName));
                                    }
                                    // An empty or missing list is stored as an empty string rather
                                    // than serialized. For example, an old list holding only A,
                                    // with A edited cleanly, ends as "".
                                    if (softInvalid == null || softInvalid.Count == 0)
                                    {
                                        model.LocalStatus = "";
                                    }
                                    else
                                    {
                                        model.LocalStatus = JsonHelper.SerializeObject(softInvalid);
                                    }
                                    // Only Default is promoted to Update. Any other tag is left as
                                    // it was.
                                    if (model.Tag == ETagType.Default)
                                    {
                                        model.Tag = ETagType.Update;
                                    }
                                    // Every edited row in this run gets the same timestamp chosen
                                    // before the traversal.
                                    model.LastUpdateTime = _UpdateTime;
                                    // The UUID parameter selects the row. The second call binds
                                    // only the _UpdateColumns values from the model.
                                    _SqlInterface.SetParameter(updateCommand, MSeniorIosDetail.UUIDField, model.UUID);
                                    _SqlInterface.SetParameter(updateCommand, model, _UpdateColumns.ToArray());
                                    _SqlInterface.ExecuteNonQuery(updateCommand);

                                    // The default-tag command runs only when IgnoreTagCheck is 0,
                                    // after the row update, keyed by the same UUID.
                                    if (EditorConfig.IgnoreTagCheck == 0)
                                    {
                                        _SqlInterface.SetParameter(defTagCommand, MSeniorIosDetail.UUIDField, model.UUID);
                                        _SqlInterface.ExecuteNonQuery(defTagCommand);
                                    }

                                    // Records the row's group in _TreeStatus under the
                                    // SeniorIosDetail data type.
                                    _TreeStatus.Add(EDataType.SeniorIosDetail, model.GroupUUID);
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    comm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                    // SuccessCount counts only rows actually written, while
                                    // _TaskCurrentCount counts every row read.
                                    MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged and swallowed here. The flag makes the remaining
                    // callbacks return and the method report false.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }, TransverseTaskLevel.MultiScreening);

            // True unless a callback caught an exception. Skipped rows and cancellation do not
            // make it false.
            return _TaskResult;
        }

        /// <summary>
        /// Regex replace over the same rows as URLEditFun. With NeedBackup each edited row is
        /// inserted after SetAddDefault and UpdateBak instead of updated in place, and added to
        /// _GridAgent. Returns false when a group cannot be resolved or a callback caught an
        /// exception.
        /// </summary>
        private bool ReplaceEditFun(TaskCommand comm, WordReplaceEditModel aData, DBKey aKey)
        {
            bool _TaskResult = true;
            List<SqlColumn> updateColumns;
            List<string> _UpdateColumns;
            var columns = aData.Coloums.ToList();

            if (aData.NeedBackup)
            {
                updateColumns = Lib.DeepCopy.Utility.DeepCopy(_SqlColumn);
                _UpdateColumns = _UpdateSqlColumn;
            }
            else
            {
                updateColumns = _SqlColumnKey.Concat(aData.Coloums.Select(e => new SqlColumn() { ColName = e, DBTableName = "" })).ToList();
                _UpdateColumns = aData.Coloums.ToList();
            }
            // Built once from aData.Key and shared by every row. An invalid pattern throws here,
            // outside any try block and before any row is read.
            System.Text.RegularExpressions.Regex _Regex = new Regex(aData.Key);
            foreach (var item in aData.KeyTextExpand)
            {
                // Same all-or-nothing group check as in URLEditFun. A failure returns before the
                // traversal starts.
                var flag = _BLLTransverseColumnsTip.GetEditGrouup(item.Group, item.Field, columns, updateColumns, _UpdateColumns, out var url);
                if (flag == false)
                {
                    return false;
                }
            }
            DateTime _UpdateTime = DateTime.Now;
            if (aData.NeedBackup)
            {
                // In this method only the non-backup branch below applies _UpdateTime to the
                // model.
                _UpdateTime = _BLLTransverseTaskTip.UpdateTimeGet(comm.IDKeys);
            }
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = _TransverseTask.TotalCount;
            _GridAgent.TransverseTask(comm.IDKeys, (taskUuid) =>
            {
                try
                {
                    if (_TaskResult == false)
                    {
                        return;
                    }
                    if (comm.IsCancel == true)
                    {
                        return;
                    }
                    List<SqlWhere> sqlWheres = new List<SqlWhere>();
                    var sqlWhere = _SqlInterface.GetWhereContain(ESqlConnectionSign.And, MSeniorIosDetail.UUIDField, taskUuid);
                    sqlWheres.Add(sqlWhere);
                    // Chosen per task UUID: with NeedBackup the insert command takes every model
                    // column, otherwise the update command writes just _UpdateColumns.
                    DbCommand insertOrUpdateCommand;
                    if (aData.NeedBackup)
                    {
                        insertOrUpdateCommand = _SqlInterface.GetInsertCommand(_DBHelper.Conn);
                    }
                    else
                    {
                        insertOrUpdateCommand = _SqlInterface.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                    }
                    // Only the select and default-tag commands are inside using blocks. The
                    // insert-or-update command is created above them.
                    using (DbCommand selectCommand = _SqlInterface.GetSelectCommand(_DBHelper.Conn, sqlWheres, null, null, null))
                    using (DbCommand defTagCommand = _SqlInterface.GetDefaultTagCommand(_DBHelper.Conn, 0))
                    {
                        using (DbDataReader reader = _SqlInterface.ExecuteReader(selectCommand))
                        {
                            if (reader != null)
                            {
                                while (reader.Read())
                                {
                                    if (_TaskResult == false)
                                    {
                                        return;
                                    }
                                    if (comm.IsCancel == true)
                                    {
                                        return;
                                    }
                                    MSeniorIosDetail model = new MSeniorIosDetail();
                                    ReaderToModel(reader, model, null);
                                    // The per-row replace uses the shared _Regex. A false result
                                    // means the row is not written, though progress still
                                    // advances.
                                    if (ReplaceEditFun(model, _Regex, aData) == false)
                                    {
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        comm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                        continue;
                                    }
                                    // For a backup run the model goes through SetAddDefault and
                                    // UpdateBak before validation, so ToValid and the LocalStatus
                                    // merge see the prepared row.
                                    if (aData.NeedBackup)
                                    {
                                        SetAddDefault(aKey, model);
                                        UpdateBak(model);
                                    }
                                    else
                                    {
                                        model.LastUpdateTime = _UpdateTime;
                                    }
                                    // Validation and LocalStatus merging follow the same rules as
                                    // in URLEditFun, limited to aData.Coloums.
                                    var vs = ToValid(aKey, model, aData.Coloums, true);
                                    List<LocalStatusModel> softValid = null;
                                    if (vs != null && vs.Count > 0)
                                    {
                                        softValid = new List<LocalStatusModel>();
                                        foreach (var item in vs)
                                        {
                                            LocalStatusModel localStatus = new LocalStatusModel();
                                            localStatus.ColumnName = item.ColumnName;
                                            localStatus.ErrorCode = item.ErrorCode;
                                            softValid.Add(localStatus);
                                        }
                                    }
                                    var softInvalid = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                                    if (softValid != null && softValid.Count > 0)
                                    {
                                        if (softInvalid == null)
                                        {
                                            softInvalid = new List<LocalStatusModel>();
                                        }
                                        else
                                        {
                                            softInvalid.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                        }
                                        softInvalid.AddRange(softValid);
                                    }
                                    else if (softInvalid != null)
                                    {
                                        softInvalid.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                    }
                                    if (softInvalid == null || softInvalid.Count == 0)
                                    {
                                        model.LocalStatus = "";
                                    }
                                    else
                                    {
                                        model.LocalStatus = JsonHelper.SerializeObject(softInvalid);
                                    }
                                    // Promotion happens before the write, so both the inserted and
                                    // the updated row carry Update instead of Default.
                                    if (model.Tag == ETagType.Default)
                                    {
                                        model.Tag = ETagType.Update;
                                    }

                                    if (aData.NeedBackup)
                                    {
                                        // The whole model is bound for the insert, not just the
                                        // edited columns.
                                        _SqlInterface.SetParameter(insertOrUpdateCommand, model);
                                        _SqlInterface.ExecuteNonQuery(insertOrUpdateCommand);

                                        // The inserted row's UUID is added to _GridAgent under its
                                        // GroupUUID. The default-tag command is not run on this
                                        // path.
                                        _GridAgent.Add(EDataType.SeniorIosDetail, model.GroupUUID, model.UUID);
                                    }
                                    else
                                    {
                                        // The update path matches URLEditFun: UUID key, edited
                                        // columns, then the optional default-tag command.
                                        _SqlInterface.SetParameter(insertOrUpdateCommand, MSeniorIosDetail.UUIDField, model.UUID);
                                        _SqlInterface.SetParameter(insertOrUpdateCommand, model, _UpdateColumns.ToArray());
                                        _SqlInterface.ExecuteNonQuery(insertOrUpdateCommand);

                                        if (EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            _SqlInterface.SetParameter(defTagCommand, MSeniorIosDetail.UUIDField, model.UUID);
                                            _SqlInterface.ExecuteNonQuery(defTagCommand);
                                        }
                                    }
                                    // Both paths record the group in _TreeStatus and count the row
                                    // as a success.
                                    _TreeStatus.Add(EDataType.SeniorIosDetail, model.GroupUUID);
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    comm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                    MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }, TransverseTaskLevel.MultiScreening);

            // False only after a caught exception. Cancelled or unchanged rows leave it true.
            return _TaskResult;
        }

        /// <summary>
        /// Text insert over the same rows, built like ReplaceEditFun but taking a
        /// WordInsertEditModel and calling the per-row InsertEditFun overload. It has the same
        /// backup-insert versus in-place-update split and returns false on an unresolved group or a
        /// caught exception.
        /// </summary>
        private bool InsertEditFun(TaskCommand comm, WordInsertEditModel aData, DBKey aKey)
        {
            bool _TaskResult = true;
            List<SqlColumn> updateColumns;
            List<string> _UpdateColumns;
            var columns = aData.Coloums.ToList();

            if (aData.NeedBackup)
            {
                updateColumns = Lib.DeepCopy.Utility.DeepCopy(_SqlColumn);
                _UpdateColumns = _UpdateSqlColumn;
            }
            else
            {
                // As in the other methods, without NeedBackup only the edited columns from
                // aData.Coloums are written.
                updateColumns = _SqlColumnKey.Concat(aData.Coloums.Select(e => new SqlColumn() { ColName = e, DBTableName = "" })).ToList();
                _UpdateColumns = aData.Coloums.ToList();
            }

            foreach (var item in aData.KeyTextExpand)
            {
                // Groups are resolved against the local column lists before any row is touched.
                var flag = _BLLTransverseColumnsTip.GetEditGrouup(item.Group, item.Field, columns, updateColumns, _UpdateColumns, out var url);
                if (flag == false)
                {
                    return false;
                }
            }
            DateTime _UpdateTime = DateTime.Now;
            if (aData.NeedBackup)
            {
                // With NeedBackup the time comes from UpdateTimeGet. On that path it is not
                // assigned to the model below.
                _UpdateTime = _BLLTransverseTaskTip.UpdateTimeGet(comm.IDKeys);
            }
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = _TransverseTask.TotalCount;
            // One callback per task UUID. A failure in any callback makes the rest return early.
            _GridAgent.TransverseTask(comm.IDKeys, (taskUuid) =>
            {
                try
                {
                    if (_TaskResult == false)
                    {
                        return;
                    }
                    if (comm.IsCancel == true)
                    {
                        return;
                    }
                    List<SqlWhere> sqlWheres = new List<SqlWhere>();
                    var sqlWhere = _SqlInterface.GetWhereContain(ESqlConnectionSign.And, MSeniorIosDetail.UUIDField, taskUuid);
                    sqlWheres.Add(sqlWhere);
                    DbCommand insertOrUpdateCommand;
                    if (aData.NeedBackup)
                    {
                        // The backup path inserts a full row, so the insert command is built
                        // without a column list.
                        insertOrUpdateCommand = _SqlInterface.GetInsertCommand(_DBHelper.Conn);
                    }
                    else
                    {
                        insertOrUpdateCommand = _SqlInterface.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                    }
                    using (DbCommand selectCommand = _SqlInterface.GetSelectCommand(_DBHelper.Conn, sqlWheres, null, null, null))
                    using (DbCommand defTagCommand = _SqlInterface.GetDefaultTagCommand(_DBHelper.Conn, 0))
                    {
                        using (DbDataReader reader = _SqlInterface.ExecuteReader(selectCommand))
                        {
                            if (reader != null)
                            {
                                while (reader.Read())
                                {
                                    if (_TaskResult == false)
                                    {
                                        return;
                                    }
                                    if (comm.IsCancel == true)
                                    {
                                        return;
                                    }
                                    MSeniorIosDetail model = new MSeniorIosDetail();
                                    ReaderToModel(reader, model, null);
                                    // Applies the insert edit to this row. A false result counts
                                    // toward progress only.
                                    if (InsertEditFun(model, aData) == false)
                                    {
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        comm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                        continue;
                                    }
                                    // Backup rows are prepared by SetAddDefault and UpdateBak
                                    // before validation. In-place rows only receive the shared
                                    // timestamp.
                                    if (aData.NeedBackup)
                                    {
                                        SetAddDefault(aKey, model);
                                        UpdateBak(model);
                                    }
                                    else
                                    {
                                        model.LastUpdateTime = _UpdateTime;
                                    }
                                    // Only the edited columns are revalidated, and only their
                                    // LocalStatus entries are replaced.
                                    var vs = ToValid(aKey, model, aData.Coloums, true);
                                    List<LocalStatusModel> softValid = null;
                                    if (vs != null && vs.Count > 0)
                                    {
                                        softValid = new List<LocalStatusModel>();
                                        foreach (var item in vs)
                                        {
                                            LocalStatusModel localStatus = new LocalStatusModel();
                                            localStatus.ColumnName = item.ColumnName;
                                            localStatus.ErrorCode = item.ErrorCode;
                                            softValid.Add(localStatus);
                                        }
                                    }
                                    // Example: LocalStatus [A] with Coloums = [A] and no new
                                    // errors becomes an empty list and is stored as "".
                                    var softInvalid = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                                    if (softValid != null && softValid.Count > 0)
                                    {
                                        if (softInvalid == null)
                                        {
                                            softInvalid = new List<LocalStatusModel>();
                                        }
                                        else
                                        {
                                            softInvalid.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                        }
                                        softInvalid.AddRange(softValid);
                                    }
                                    else if (softInvalid != null)
                                    {
                                        softInvalid.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                    }
                                    if (softInvalid == null || softInvalid.Count == 0)
                                    {
                                        model.LocalStatus = "";
                                    }
                                    else
                                    {
                                        model.LocalStatus = JsonHelper.SerializeObject(softInvalid);
                                    }
                                    if (model.Tag == ETagType.Default)
                                    {
                                        model.Tag = ETagType.Update;
                                    }

                                    // Backup rows are inserted with every model column and
                                    // registered with _GridAgent. In-place rows are updated on the
                                    // edited columns only.
                                    if (aData.NeedBackup)
                                    {
                                        _SqlInterface.SetParameter(insertOrUpdateCommand, model);
                                        _SqlInterface.ExecuteNonQuery(insertOrUpdateCommand);

                                        _GridAgent.Add(EDataType.SeniorIosDetail, model.GroupUUID, model.UUID);
                                    }
                                    else
                                    {
                                        _SqlInterface.SetParameter(insertOrUpdateCommand, MSeniorIosDetail.UUIDField, model.UUID);
                                        _SqlInterface.SetParameter(insertOrUpdateCommand, model, _UpdateColumns.ToArray());
                                        _SqlInterface.ExecuteNonQuery(insertOrUpdateCommand);

                                        // The default-tag step applies only to in-place updates
                                        // and only when IgnoreTagCheck is 0.
                                        if (EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            _SqlInterface.SetParameter(defTagCommand, MSeniorIosDetail.UUIDField, model.UUID);
                                            _SqlInterface.ExecuteNonQuery(defTagCommand);
                                        }
                                    }
                                    // Progress and SuccessCount advance together here. Unchanged
                                    // rows advance progress only.
                                    _TreeStatus.Add(EDataType.SeniorIosDetail, model.GroupUUID);
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    comm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                    MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }, TransverseTaskLevel.MultiScreening);

            // Reports whether the traversal finished without a caught exception.
            return _TaskResult;
        }
    }
}
