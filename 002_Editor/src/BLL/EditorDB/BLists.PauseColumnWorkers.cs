/*
 * Applies bulk edits to rows of the Lists table for one batch of UUIDs, either setting the pause
 * value or writing one text column. Each worker selects the rows whose UUID is in the batch,
 * changes each row's model in memory and writes it back with a prepared UPDATE bound to that row's
 * UUID. Where the configured tag check is on, it also runs the default-tag command for the row. It
 * then records the row's group in the tree status and reports progress. The shared _TaskResult
 * flag and the cancel state of aComm are checked before the query and again before every row, so a
 * failure or cancel stops the batch at the next row. The fields must be filled in before a Run
 * method is called.
 */
using App.Logging;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using CLists = Editor.Domain.EditorDB.TableColumn.CLists;
using EditorColumnName = Editor.Domain.EditorDB.TableColumn.CLists;

namespace Editor.BLL.EditorDB
{
    public partial class BLists
    {
        private sealed partial class CheckParaState
        {
            /// <summary>
            /// Handles one batch of UUIDs. It uses aData as the new pause value, _SelectColumns for
            /// reading and _UpdateColumns for writing, and adds to _TaskCurrentCount for every row
            /// it updates.
            /// </summary>
            internal void RunPause(List<long> taskUuid)
            {
                // Any exception is logged and turns _TaskResult false, so later rows, and any
                // later batch that checks the flag first, do nothing.
                try
                {
                    // _TaskResult works as a shared success flag: once a batch has failed, the
                    // rest are skipped without touching the database.
                    if (!_TaskResult)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        return;
                    }
                    // A single IN-style condition on UUID limits the select to this batch; an
                    // empty taskUuid list gives whatever the DAL builds for an empty set.
                    List<SqlWhere> where = new List<SqlWhere>();
                    SqlWhere uuid = listsDal.GetWhereContain(ESqlConnectionSign.And, CLists.UUID, taskUuid);
                    where.Add(uuid);
                    // The select, update and default-tag commands are all created on the same
                    // connection before reading starts, and each is disposed when its using block
                    // ends, including on the early returns inside the loop.
                    using (DbCommand cmd = listsDal.GetSelectCommand(_DBHelper.Conn, where, null, null, _SelectColumns))
                    {
                        // The update command is prepared once with only _UpdateColumns and then
                        // rebound for each row, so only those columns are written back.
                        using (DbCommand updateCommand = listsDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                        {
                            using (DbCommand defaultTagCommand = listsDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                // The DAL can return a null reader, which is treated as a batch
                                // with no rows rather than as an error.
                                using (DbDataReader rdr = listsDal.ExecuteReader(cmd))
                                {
                                    if (rdr != null)
                                    {
                                        while (rdr.Read())
                                        {
                                            // Checked again for every row so that a cancel, or a
                                            // failure in another batch sharing this state, stops
                                            // work between rows instead of at the end of the
                                            // batch.
                                            if (!_TaskResult)
                                            {
                                                return;
                                            }
                                            if (aComm.IsCancel)
                                            {
                                                return;
                                            }
                                            // A new model is made for each row, so no values carry
                                            // over from the previous row.
                                            MLists data = new MLists();
                                            // The same _SelectColumns list is used for the select
                                            // and for the mapping, so the mapper reads only
                                            // columns the reader actually returns.
                                            ReaderToModel(rdr, data, _SelectColumns);
                                            // An untouched row (Default) is marked as Update; any
                                            // other tag is kept as it is.
                                            if (data.Tag == ETagType.Default)
                                            {
                                                data.Tag = ETagType.Update;
                                            }
                                            // Every row in the batch gets the same pause value
                                            // from aData.
                                            data.Pause = aData;
                                            data.LastUpdateTime = _UpdateTime;
                                            // The UUID parameter sets which row the UPDATE hits;
                                            // the column values are bound right after, from the
                                            // same _UpdateColumns list the command was built with,
                                            // so parameters and columns match.
                                            listsDal.SetParameter(updateCommand, CLists.UUID, data.UUID);
                                            listsDal.SetParameter(updateCommand, data, _UpdateColumns);
                                            listsDal.ExecuteNonQuery(updateCommand);
                                            // The default-tag command runs for the row only when
                                            // EditorConfig.IgnoreTagCheck is 0; any other value
                                            // skips it.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                listsDal.SetParameter(defaultTagCommand, CLists.UUID, data.UUID);
                                                listsDal.ExecuteNonQuery(defaultTagCommand);
                                            }
                                            // Records the row's group under the Lists data type so
                                            // the tree status knows which groups were edited.
                                            _TreeStatus.Add(EDataType.Lists, data.GroupUUID);
                                            // The counter is passed by reference so the helper
                                            // changes the shared field; the new value is then
                                            // reported against _TaskTotalCount.
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged and not rethrown; callers learn of the failure only
                    // through _TaskResult.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Holds the state for writing one chosen column of many Lists rows to a single value, one
        /// batch of UUIDs per RunColumnUpdate call.
        /// </summary>
        private sealed class ColumnUpdateTask
        {
            /// <summary>
            /// Gives the cancel state and receives progress reports.
            /// </summary>
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            /// <summary>
            /// Names the column to change, compared against the column names in the switch below.
            /// </summary>
            public string aColumn;
            /// <summary>
            /// The new value written to the chosen column, and in the click-title cases to several
            /// sibling columns.
            /// </summary>
            public string aData;
            /// <summary>
            /// Passed to ToValid to check the edited row.
            /// </summary>
            public DBKey aKey;
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// Shared success flag: it must be true before a run, and it is set false on any
            /// exception.
            /// </summary>
            public bool _TaskResult;
            /// <summary>
            /// The columns written back. The click-title cases change this list in place, so later
            /// rows and batches see the change.
            /// </summary>
            public List<string> _UpdateColumns;
            public DateTime _UpdateTime;
            /// <summary>
            /// Progress counter that grows by one for every row updated, across all batches that
            /// share this object.
            /// </summary>
            public int _TaskCurrentCount;
            public int _TaskTotalCount;

            /// <summary>
            /// Reads the full rows for a batch of UUIDs, sets the chosen column, validates the row,
            /// merges the results into its LocalStatus JSON, and writes it back with the update and
            /// default-tag commands.
            /// </summary>
            internal void RunColumnUpdate(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        return;
                    }
                    List<SqlWhere> where = new List<SqlWhere>();
                    SqlWhere uuid = listsDal.GetWhereContain(ESqlConnectionSign.And, CLists.UUID, taskUuid);
                    where.Add(uuid);
                    // Built once from the starting column list. The click-title cases swap it for
                    // a new command when they widen _UpdateColumns. This one is not inside a using
                    // block, unlike the other two.
                    DbCommand updateCommand = listsDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                    // Null is passed for the select column list, and the same null is passed to
                    // ReaderToModel below. The click-title branches read the slot 5 and 6 title,
                    // description, text, URL and click-title fields of the row, so those must be
                    // in what the reader returns.
                    using (DbCommand cmd = listsDal.GetSelectCommand(_DBHelper.Conn, where, null, null, null))
                    {
                        using (DbCommand defaultTagCommand = listsDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        {
                            using (DbDataReader rdr = listsDal.ExecuteReader(cmd))
                            {
                                if (rdr != null)
                                {
                                    while (rdr.Read())
                                    {
                                        if (!_TaskResult)
                                        {
                                            return;
                                        }
                                        if (aComm.IsCancel)
                                        {
                                            return;
                                        }
                                        MLists data = new MLists();
                                        // Fills the model from the reader with the same null
                                        // column list used for the select.
                                        ReaderToModel(rdr, data, null);
                                        List<ValidResult> updateList = null;
                                        // Each plain Title, Description, Text or Url case sets
                                        // only that property. The update list is left as it came
                                        // in, so that column must already be in _UpdateColumns to
                                        // be written. A name that matches no case changes nothing,
                                        // but the row is still validated and written.
                                        switch (aColumn)
                                        {
                                            case EditorColumnName.Title1:
                                                data.Title1 = aData;
                                                break;
                                            case EditorColumnName.Title2:
                                                data.Title2 = aData;
                                                break;
                                            case EditorColumnName.Title3:
                                                data.Title3 = aData;
                                                break;
                                            case EditorColumnName.Title4:
                                                data.Title4 = aData;
                                                break;
                                            case EditorColumnName.Title5:
                                                data.Title5 = aData;
                                                break;
                                            case EditorColumnName.Title6:
                                                data.Title6 = aData;
                                                break;
                                            case EditorColumnName.Description1:
                                                data.Description1 = aData;
                                                break;
                                            case EditorColumnName.Description2:
                                                data.Description2 = aData;
                                                break;
                                            case EditorColumnName.Description3:
                                                data.Description3 = aData;
                                                break;
                                            case EditorColumnName.Description4:
                                                data.Description4 = aData;
                                                break;
                                            case EditorColumnName.Description5:
                                                data.Description5 = aData;
                                                break;
                                            case EditorColumnName.Description6:
                                                data.Description6 = aData;
                                                break;
                                            case EditorColumnName.Text1:
                                                data.Text1 = aData;
                                                break;
                                            case EditorColumnName.Text2:
                                                data.Text2 = aData;
                                                break;
                                            case EditorColumnName.Text3:
                                                data.Text3 = aData;
                                                break;
                                            case EditorColumnName.Text4:
                                                data.Text4 = aData;
                                                break;
                                            case EditorColumnName.Text5:
                                                data.Text5 = aData;
                                                break;
                                            case EditorColumnName.Text6:
                                                data.Text6 = aData;
                                                break;
                                            case EditorColumnName.Url1:
                                                data.Url1 = aData;
                                                break;
                                            case EditorColumnName.Url2:
                                                data.Url2 = aData;
                                                break;
                                            case EditorColumnName.Url3:
                                                data.Url3 = aData;
                                                break;
                                            case EditorColumnName.Url4:
                                                data.Url4 = aData;
                                                break;
                                            case EditorColumnName.Url5:
                                                data.Url5 = aData;
                                                break;
                                            case EditorColumnName.Url6:
                                                data.Url6 = aData;
                                                break;
                                            // Any of ClickTitle1 to ClickTitle4 writes the value
                                            // to click titles 1 to 4 together, and to slots 5 and
                                            // 6 only when the row already uses them. For example,
                                            // with ClickTitle2, an empty slot 6 and a non-empty
                                            // Text5, the columns written are ClickTitle1 to
                                            // ClickTitle5.
                                            case EditorColumnName.ClickTitle1:
                                            case EditorColumnName.ClickTitle2:
                                            case EditorColumnName.ClickTitle3:
                                            case EditorColumnName.ClickTitle4:
                                                // Remove drops one occurrence of the chosen column,
                                                // and the Adds below put the full sibling set on the
                                                // list in order.
                                                _UpdateColumns.Remove(aColumn);
                                                _UpdateColumns.Add(EditorColumnName.ClickTitle1);
                                                _UpdateColumns.Add(EditorColumnName.ClickTitle2);
                                                _UpdateColumns.Add(EditorColumnName.ClickTitle3);
                                                _UpdateColumns.Add(EditorColumnName.ClickTitle4);
                                                data.ClickTitle1 = aData;
                                                data.ClickTitle2 = aData;
                                                data.ClickTitle3 = aData;
                                                data.ClickTitle4 = aData;
                                                // A non-empty field in slot 6 means the row uses six
                                                // slots, so click titles 5 and 6 both get the value.
                                                if (!string.IsNullOrEmpty(data.ClickTitle6) ||
                                                    !string.IsNullOrEmpty(data.Description6) ||
                                                    !string.IsNullOrEmpty(data.Text6) ||
                                                    !string.IsNullOrEmpty(data.Title6) ||
                                                    !string.IsNullOrEmpty(data.Url6))
                                                {
                                                    _UpdateColumns.Add(EditorColumnName.ClickTitle5);
                                                    data.ClickTitle5 = aData;
                                                    _UpdateColumns.Add(EditorColumnName.ClickTitle6);
                                                    data.ClickTitle6 = aData;
                                                }
                                                else if (!string.IsNullOrEmpty(data.ClickTitle5) ||
                                                    !string.IsNullOrEmpty(data.Description5) ||
                                                    !string.IsNullOrEmpty(data.Text5) ||
                                                    !string.IsNullOrEmpty(data.Title5) ||
                                                    !string.IsNullOrEmpty(data.Url5))
                                                {
                                                    // Only slot 5 is in use, so ClickTitle5 is set and
                                                    // ClickTitle6 is left as it is.
                                                    _UpdateColumns.Add(EditorColumnName.ClickTitle5);
                                                    data.ClickTitle5 = aData;
                                                }
                                                // The command is rebuilt from the widened list, so
                                                // its parameters match the list that SetParameter
                                                // binds below.
                                                updateCommand = listsDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                                                break;
                                            // ClickTitle5 sets click titles 1 to 5, and sets 6
                                            // only if any field in slot 6 is non-empty.
                                            case EditorColumnName.ClickTitle5:
                                                _UpdateColumns.Remove(aColumn);
                                                _UpdateColumns.Add(EditorColumnName.ClickTitle1);
                                                _UpdateColumns.Add(EditorColumnName.ClickTitle2);
                                                _UpdateColumns.Add(EditorColumnName.ClickTitle3);
                                                _UpdateColumns.Add(EditorColumnName.ClickTitle4);
                                                _UpdateColumns.Add(EditorColumnName.ClickTitle5);
                                                data.ClickTitle1 = aData;
                                                data.ClickTitle2 = aData;
                                                data.ClickTitle3 = aData;
                                                data.ClickTitle4 = aData;
                                                data.ClickTitle5 = aData;
                                                if (!string.IsNullOrEmpty(data.ClickTitle6) ||
                                                    !string.IsNullOrEmpty(data.Description6) ||
                                                    !string.IsNullOrEmpty(data.Text6) ||
                                                    !string.IsNullOrEmpty(data.Title6) ||
                                                    !string.IsNullOrEmpty(data.Url6))
                                                {
                                                    _UpdateColumns.Add(EditorColumnName.ClickTitle6);
                                                    data.ClickTitle6 = aData;
                                                }
                                                updateCommand = listsDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                                                break;
                                            // ClickTitle6 sets all six click titles, whatever the
                                            // other slots hold.
                                            case EditorColumnName.ClickTitle6:
                                                _UpdateColumns.Remove(aColumn);
                                                _UpdateColumns.Add(EditorColumnName.ClickTitle1);
                                                _UpdateColumns.Add(EditorColumnName.ClickTitle2);
                                                _UpdateColumns.Add(EditorColumnName.ClickTitle3);
                                                _UpdateColumns.Add(EditorColumnName.ClickTitle4);
                                                _UpdateColumns.Add(EditorColumnName.ClickTitle5);
                                                _UpdateColumns.Add(EditorColumnName.ClickTitle6);
                                                data.ClickTitle1 = aData;
                                                data.ClickTitle2 = aData;
                                                data.ClickTitle3 = aData;
                                                data.ClickTitle4 = aData;
                                                data.ClickTitle5 = aData;
                                                data.ClickTitle6 = aData;
                                                // Rebuilt here as well so the command covers all six
                                                // click-title columns now in _UpdateColumns.
                                                updateCommand = listsDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                                                break;
                                        }
                                        // Validates the edited row against aKey. Each result
                                        // becomes a LocalStatusModel holding only its column name
                                        // and error code.
                                        updateList = ToValid(aKey, data);
                                        List<LocalStatusModel> localStatus = null;
                                        if (updateList != null && updateList.Count > 0)
                                        {
                                            localStatus = new List<LocalStatusModel>();
                                            foreach (ValidResult item in updateList)
                                            {
                                                LocalStatusModel i = new LocalStatusModel();
                                                i.ColumnName = item.ColumnName;
                                                i.ErrorCode = item.ErrorCode;
                                                localStatus.Add(i);
                                            }
                                        }
                                        // The row's stored LocalStatus is JSON holding a list of
                                        // status entries; the result can be null, which the code
                                        // below handles.
                                        List<LocalStatusModel> status = JsonHelper.Deserialize<List<LocalStatusModel>>(data.LocalStatus);
                                        // When validation found problems, entries matching the
                                        // IsLocalColumn01 predicate are removed from the stored
                                        // list before the new ones are added. This keeps the
                                        // stored list from piling up repeat entries.
                                        if (localStatus != null && localStatus.Count > 0)
                                        {
                                            if (status == null)
                                            {
                                                // Nothing was stored before, so the new entries
                                                // start a fresh list.
                                                status = new List<LocalStatusModel>();
                                            }
                                            else
                                            {
                                                status.RemoveAll(PredicateCache.Instance.IsLocalColumn01);
                                            }
                                            status.AddRange(localStatus);
                                        }
                                        else
                                        {
                                            // When validation found nothing, only entries matching
                                            // the IsLocalColumn02 predicate are removed. Any
                                            // others stay.
                                            if (status != null)
                                            {
                                                status.RemoveAll(PredicateCache.Instance.IsLocalColumn02);
                                            }
                                        }
                                        // An empty or missing list is saved as an empty string
                                        // rather than as an empty JSON array.
                                        if (status == null || status.Count == 0)
                                        {
                                            data.LocalStatus = "";
                                        }
                                        else
                                        {
                                            data.LocalStatus = JsonHelper.SerializeObject(status);
                                        }
                                        // As in RunPause, a Default tag becomes Update and any
                                        // other tag is kept.
                                        if (data.Tag == ETagType.Default)
                                        {
                                            data.Tag = ETagType.Update;
                                        }
                                        data.LastUpdateTime = _UpdateTime;
                                        // Binds the row's UUID, then the values for the current
                                        // _UpdateColumns, the same list the current updateCommand
                                        // was built from.
                                        listsDal.SetParameter(updateCommand, CLists.UUID, data.UUID);
                                        listsDal.SetParameter(updateCommand, data, _UpdateColumns.ToArray());
                                        listsDal.ExecuteNonQuery(updateCommand);
                                        // The default-tag step depends on
                                        // EditorConfig.IgnoreTagCheck being 0, the same as in
                                        // RunPause.
                                        if (EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            listsDal.SetParameter(defaultTagCommand, CLists.UUID, data.UUID);
                                            listsDal.ExecuteNonQuery(defaultTagCommand);
                                        }
                                        // Marks the row's group as edited and moves progress on by
                                        // one row against _TaskTotalCount.
                                        _TreeStatus.Add(EDataType.Lists, data.GroupUUID);
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged and swallowed; _TaskResult going false is the only
                    // sign of failure, and it also stops any other batch that checks it.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        private sealed partial class EditDeleteFullState
        {
            /// <summary>
            /// Fields for an edit or delete run, shaped like ColumnUpdateTask without the column
            /// name and value. The methods that use them are not in this file.
            /// </summary>
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// Success flag with the same role as in the other tasks.
            /// </summary>
            public bool _TaskResult;
            public List<string> _UpdateColumns;
            public DateTime _UpdateTime;
            /// <summary>
            /// Current and total counts used for progress reporting.
            /// </summary>
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
        }
    }
}
