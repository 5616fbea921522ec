/*
 * Runs batch edits over mobile short sublink rows picked by a list of UUIDs: resetting the change
 * tag, setting the pause state, or overwriting one text or URL column. The pause and column
 * workers keep their task state in public fields that the caller fills before calling their Run
 * method. For each row they read it into a model, change it and write it back through an update
 * command built once. They then run the default-tag command for that row when the config allows
 * it, mark the row's group in the tree status and report progress. Both check _TaskResult and the
 * cancel flag before the query and before every row, and any exception is logged and clears
 * _TaskResult, so later batches given the same worker do nothing. AddTrackParaContext only carries
 * fields here.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using App.Logging;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using DataColumn = Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks;

namespace Editor.BLL.EditorDB
{
    public partial class BMobileShortSublinks
    {
        private sealed partial class DefaultTagWorker
        {
            /// <summary>
            /// Resets the change tag through the default-tag command built on aConn and taskUuid.
            /// Failures are only logged, and nothing tells the caller the reset did not happen.
            /// </summary>
            internal void RunDefaultTagUpdate(List<long> taskUuid)
            {
                try
                {
                    // The command is built for the whole taskUuid list and run once, and the using
                    // block disposes it even when execution throws.
                    using (DbCommand comm = mobileShortSublinksDal.GetDefaultTagCommand(aConn, taskUuid))
                    {
                        mobileShortSublinksDal.ExecuteNonQuery(comm);
                    }
                }
                catch (Exception ex)
                {
                    // Unlike the pause and column workers, no result flag is cleared here, so the
                    // caller keeps going as if the reset had run.
                    LogContext.GetLogger().Print.Error(ex);
                }
            }
        }

        /// <summary>
        /// Holds the state of one pause edit; the counters and _TaskResult are meant to carry over
        /// across calls to RunPauseUpdate, one per batch of UUIDs.
        /// </summary>
        private sealed class EditPauseContext
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            /// <summary>
            /// Pause value written into every selected row.
            /// </summary>
            public EPause aData;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            /// <summary>
            /// Columns read from each row; ReaderToModel fills only these on the model, so the
            /// update columns should be among them or their old values are lost.
            /// </summary>
            public SqlColumn[] _SelectColumns;
            public string[] _UpdateColumns;
            public DateTime _UpdateTime;
            /// <summary>
            /// Running count of rows done across all batches, reported against _TaskTotalCount.
            /// </summary>
            public int _TaskCurrentCount;
            public int _TaskTotalCount;

            /// <summary>
            /// 任务更新
            /// </summary>
            internal void RunPauseUpdate(List<long> taskUuid)
            {
                try
                {
                    // A failed earlier batch or a cancelled task makes this batch a no-op without
                    // touching the database.
                    if (!_TaskResult) { return; }
                    if (aComm.IsCancel) { return; }
                    List<SqlWhere> _Wheres = new List<SqlWhere>();
                    // One IN-style condition on UUID over the whole batch, so each call issues a
                    // single select for taskUuid.
                    SqlWhere swUUID = mobileShortSublinksDal.GetWhereContain(ESqlConnectionSign.And, DataColumn.UUID, taskUuid);
                    _Wheres.Add(swUUID);
                    // The update and tag commands are created once with 0 as the key and pointed
                    // at each row by setting its UUID parameter before execution.
                    using (DbCommand select = mobileShortSublinksDal.GetSelectCommand(_DBHelper.Conn, _Wheres, null, null, _SelectColumns))
                    using (DbCommand update = mobileShortSublinksDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                    using (DbCommand utagcmd = mobileShortSublinksDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                    {
                        // Returning from inside these using blocks still disposes the reader and
                        // all three commands.
                        using (DbDataReader reader = mobileShortSublinksDal.ExecuteReader(select))
                        {
                            // A null reader is treated as no rows, and the batch ends without
                            // error.
                            if (reader != null)
                            {
                                while (reader.Read())
                                {
                                    // Checked again per row so a cancel or a failure stops the
                                    // batch between rows; rows already written stay written.
                                    if (!_TaskResult) { return; }
                                    if (aComm.IsCancel) { return; }
                                    // A fresh model per row, so no value from the previous row can
                                    // leak into this update.
                                    MMobileShortSublinks _M = new MMobileShortSublinks();
                                    ReaderToModel(reader, _M, _SelectColumns);
                                    //表示状态：1.0->2.1
                                    if (_M.Tag == ETagType.Default) { _M.Tag = ETagType.Update; }
                                    //停用状态：X->停用
                                    _M.Pause = aData;
                                    //更新时间
                                    _M.LastUpdateTime = _UpdateTime;
                                    // The key parameter picks the row; the second call fills the
                                    // values of the columns listed in _UpdateColumns.
                                    mobileShortSublinksDal.SetParameter(update, DataColumn.UUID, _M.UUID);
                                    mobileShortSublinksDal.SetParameter(update, _M, _UpdateColumns);
                                    mobileShortSublinksDal.ExecuteNonQuery(update);
                                    // With IgnoreTagCheck set to 0 the default-tag command also
                                    // runs for this row right after its update.
                                    if (EditorConfig.IgnoreTagCheck == 0)
                                    {
                                        mobileShortSublinksDal.SetParameter(utagcmd, DataColumn.UUID, _M.UUID);
                                        mobileShortSublinksDal.ExecuteNonQuery(utagcmd);
                                    }
                                    // Records the row's group so the tree view can show that group
                                    // as edited.
                                    _TreeStatus.Add(EDataType.MobileShortSublinks, _M.GroupUUID);
                                    //进度
                                    Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                    // For example, with the counter at 4 before this row and a
                                    // total of 10, this reports 5 of 10.
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The error is only logged; clearing _TaskResult is what tells the caller and
                    // later batches that the task failed.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Holds the state of a task that writes one value into one named column across many rows
        /// and then rechecks the row's validation status.
        /// </summary>
        private sealed class ColumnUpdateWorker
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            /// <summary>
            /// Column name compared with the DataColumn constants to choose which model property
            /// receives aData.
            /// </summary>
            public string aColumn;
            public string aData;
            /// <summary>
            /// Key handed to ToValid when each changed row is validated.
            /// </summary>
            public DBKey aKey;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public List<string> _UpdateColumns;
            public DateTime _UpdateTime;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;

            /// <summary>
            /// 任务更新
            /// </summary>
            internal void RunColumnUpdate(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult) { return; }
                    if (aComm.IsCancel) { return; }
                    List<SqlWhere> _Wheres = new List<SqlWhere>();
                    SqlWhere swUUID = mobileShortSublinksDal.GetWhereContain(ESqlConnectionSign.And, DataColumn.UUID, taskUuid);
                    _Wheres.Add(swUUID);
                    // Passing null columns reads the full row, so ReaderToModel fills the whole
                    // model that ToValid and the JSON status need.
                    using (DbCommand select = mobileShortSublinksDal.GetSelectCommand(_DBHelper.Conn, _Wheres, null, null, null))
                    using (DbCommand update = mobileShortSublinksDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                    using (DbCommand utagcmd = mobileShortSublinksDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                    {
                        using (DbDataReader reader = mobileShortSublinksDal.ExecuteReader(select))
                        {
                            if (reader != null)
                            {
                                while (reader.Read())
                                {
                                    if (!_TaskResult) { return; }
                                    if (aComm.IsCancel) { return; }
                                    MMobileShortSublinks _M = new MMobileShortSublinks();
                                    ReaderToModel(reader, _M, null);
                                    // When aColumn matches none of the cases, no property changes,
                                    // but the row still gets a new tag, status and time below.
                                    switch (aColumn)
                                    {
                                        case DataColumn.Text1: _M.Text1 = aData; break;
                                        case DataColumn.Text2: _M.Text2 = aData; break;
                                        case DataColumn.Text3: _M.Text3 = aData; break;
                                        case DataColumn.Text4: _M.Text4 = aData; break;
                                        case DataColumn.Text5: _M.Text5 = aData; break;
                                        case DataColumn.Text6: _M.Text6 = aData; break;
                                        case DataColumn.Text7: _M.Text7 = aData; break;
                                        case DataColumn.Text8: _M.Text8 = aData; break;
                                        case DataColumn.Text9: _M.Text9 = aData; break;
                                        case DataColumn.Text10: _M.Text10 = aData; break;
                                        case DataColumn.Url1: _M.Url1 = aData; break;
                                        case DataColumn.Url2: _M.Url2 = aData; break;
                                        case DataColumn.Url3: _M.Url3 = aData; break;
                                        case DataColumn.Url4: _M.Url4 = aData; break;
                                        case DataColumn.Url5: _M.Url5 = aData; break;
                                        case DataColumn.Url6: _M.Url6 = aData; break;
                                        case DataColumn.Url7: _M.Url7 = aData; break;
                                        case DataColumn.Url8: _M.Url8 = aData; break;
                                        case DataColumn.Url9: _M.Url9 = aData; break;
                                        case DataColumn.Url10: _M.Url10 = aData; break;
                                    }
                                    // Validation runs on the changed model; each result becomes a
                                    // LocalStatusModel with only its column name and error code.
                                    var thisResults = ToValid(aKey, _M);
                                    List<LocalStatusModel> thisLocalStatus = null;
                                    if (thisResults != null && thisResults.Count > 0)
                                    {
                                        thisLocalStatus = new List<LocalStatusModel>();
                                        foreach (ValidResult v in thisResults)
                                        {
                                            LocalStatusModel n = new LocalStatusModel();
                                            n.ColumnName = v.ColumnName;
                                            n.ErrorCode = v.ErrorCode;
                                            thisLocalStatus.Add(n);
                                        }
                                    }
                                    // LocalStatus holds the stored list of status entries as JSON.
                                    var aLocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(_M.LocalStatus);
                                    // When validation found errors, stored entries matched by
                                    // MatchColumn1 are dropped and the new ones appended; an empty
                                    // stored list starts fresh. With no errors, only entries
                                    // matched by MatchColumn2 are dropped. For example, two stored
                                    // entries, one matched, plus one new error leave two entries.
                                    if (thisLocalStatus != null && thisLocalStatus.Count > 0)
                                    {
                                        if (aLocalStatus == null) { aLocalStatus = new List<LocalStatusModel>(); }
                                        else { aLocalStatus.RemoveAll(ColumnPredicateCache.Instance.MatchColumn1); }
                                        aLocalStatus.AddRange(thisLocalStatus);
                                    }
                                    else if (aLocalStatus != null) { aLocalStatus.RemoveAll(ColumnPredicateCache.Instance.MatchColumn2); }
                                    // An empty or missing list is stored as an empty string, not
                                    // as an empty JSON array.
                                    if (aLocalStatus == null || aLocalStatus.Count == 0) { _M.LocalStatus = ""; }
                                    else { _M.LocalStatus = JsonHelper.SerializeObject(aLocalStatus); }
                                    // Only a row still tagged Default moves to Update; a row with
                                    // any other tag keeps it.
                                    if (_M.Tag == ETagType.Default) { _M.Tag = ETagType.Update; }
                                    _M.LastUpdateTime = _UpdateTime;
                                    // The column list is turned into an array on each call, so
                                    // edits to _UpdateColumns between rows take effect on the next
                                    // row.
                                    mobileShortSublinksDal.SetParameter(update, DataColumn.UUID, _M.UUID);
                                    mobileShortSublinksDal.SetParameter(update, _M, _UpdateColumns.ToArray());
                                    mobileShortSublinksDal.ExecuteNonQuery(update);
                                    // Same per-row tag step as the pause task, controlled by the
                                    // same config value.
                                    if (EditorConfig.IgnoreTagCheck == 0)
                                    {
                                        mobileShortSublinksDal.SetParameter(utagcmd, DataColumn.UUID, _M.UUID);
                                        mobileShortSublinksDal.ExecuteNonQuery(utagcmd);
                                    }
                                    _TreeStatus.Add(EDataType.MobileShortSublinks, _M.GroupUUID);
                                    //进度
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    // Progress is reported once per written row, after the tag
                                    // step and the tree mark.
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Clearing the flag stops this worker in later batches and marks the whole
                    // task as failed.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        private sealed partial class AddTrackParaContext
        {
            /// <summary>
            /// Fields the caller fills before running a track parameter task; this part declares
            /// only the shared state.
            /// </summary>
            public TaskCommand aCommand;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public string[] _UpdateColumn;
            public List<string> _ValidColumns;
            public string _PCPara;
            public string _MPara;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public DateTime _UpdateTime;
            /// <summary>
            /// Predicate paired with RemoveMatchingPredicate for filtering LocalStatusModel lists.
            /// </summary>
            public Predicate<LocalStatusModel> KeepMatchingPredicate;
            public Predicate<LocalStatusModel> RemoveMatchingPredicate;
        }
    }
}
