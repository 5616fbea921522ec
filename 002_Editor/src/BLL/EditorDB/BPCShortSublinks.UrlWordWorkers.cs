/*
 * Applies three row-by-row bulk edits to PCShortSublinks records: a URL edit in AdvEditState, a
 * regex word replace in WordReplaceContext and a word insert in WordInsertTask. DeleteTaskState
 * holds the same kind of fields, with a WordDeleteEditModel as aData. Each run selects the rows
 * whose filter column holds any id in taskUuid and loads each row into a fresh MPCShortSublinks. A
 * BPCShortSublinks helper then changes the model, and the row is skipped when that helper returns
 * false. Changed rows are validated, their LocalStatus JSON is merged with the new results, a
 * Default tag becomes Update, and the row is written back by an update command or, when backup is
 * requested, by an insert command. A false _TaskResult or a cancelled aComm ends a run before the
 * next row, and any exception is logged and turns _TaskResult false.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using Editor.BLL.Factory;
using Editor.DalInterface;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.Error;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using Pro.Common;
using Prilarix.Common;
using log4net;
using Editor.Domain.CommEnum;
using System.Transactions;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    public partial class BPCShortSublinks
    {
        partial class AdvEditState
        {
            /// <summary>
            /// Runs the URL edit over the rows selected by taskUuid, always through the update
            /// command and never the insert path used by the word edits. NoInlining keeps the JIT
            /// from inlining this method into its caller. Results flow out only through the shared
            /// fields: _TaskCurrentCount grows for every row read, _EditResult.SuccessCount only
            /// for rows that were changed and written, and _TaskResult turns false on any
            /// exception.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void RunUrlEdit(List<long> taskUuid)
            {
                try
                {
                    // A false _TaskResult means an earlier run on this object failed, so no query
                    // is even built.
                    if (!_TaskResult)
                    {
                        return;
                    }
                    // Cancellation is checked before any command is created, so a cancelled task
                    // opens no reader.
                    if (aComm.IsCancel)
                    {
                        return;
                    }
                    List<SqlWhere> tmpWhere = new List<SqlWhere>();
                    // Builds one "contains" condition that matches the filter column against every
                    // id in taskUuid, joined with And; an empty list is passed through to the DAL
                    // unchanged.
                    SqlWhere whereGroup = BPCShortSublinks.pcShortSublinksDal.GetWhereContain(ESqlConnectionSign.And, StringTable.StringTable.GetString(27442), taskUuid);
                    tmpWhere.Add(whereGroup);
                    // The select, update and default-tag commands are built once and reused for
                    // every row; only their parameter values change per row, so the parameters
                    // must be set again before each execute.
                    using (DbCommand secmd = BPCShortSublinks.pcShortSublinksDal.GetSelectCommand(_DBHelper.Conn, tmpWhere, null, null))
                    {
                        // The update command is built from _UpdateColumns, and the same list is
                        // used again when the row values are bound, so both must come from one
                        // list for the columns and values to line up.
                        using (DbCommand updatecmd = BPCShortSublinks.pcShortSublinksDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                        {
                            using (DbCommand deftagcmd = BPCShortSublinks.pcShortSublinksDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (DbDataReader dr = BPCShortSublinks.pcShortSublinksDal.ExecuteReader(secmd))
                                {
                                    // A null reader leaves every counter untouched and the run
                                    // ends quietly with no progress report.
                                    if (dr != null)
                                    {
                                        while (dr.Read())
                                        {
                                            // The flag and cancel state are checked again for each
                                            // row, so a failure or cancel stops the loop before
                                            // the next row is read or written.
                                            if (!_TaskResult)
                                            {
                                                return;
                                            }
                                            if (aComm.IsCancel)
                                            {
                                                return;
                                            }
                                            // A new model per row keeps values from the previous
                                            // row from leaking into this one when ReaderToModel
                                            // fills it.
                                            MPCShortSublinks tmpIns = new MPCShortSublinks();
                                            BPCShortSublinks.ReaderToModel(dr, tmpIns, null);
                                            // When URLEditFun returns false the row is not
                                            // written; it still counts toward progress but not
                                            // toward SuccessCount. With 10 rows of which 3 change,
                                            // _TaskCurrentCount gains 10 and SuccessCount gains 3.
                                            if (!BPCShortSublinks.URLEditFun(tmpIns, aData))
                                            {
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                continue;
                                            }
                                            // Validation runs on the already edited model, so the
                                            // stored status reflects the new values; each
                                            // ValidResult becomes a LocalStatusModel with only its
                                            // column name and error code.
                                            List<ValidResult> validResults = BPCShortSublinks.ToValid(aKey, tmpIns);
                                            List<LocalStatusModel> tmpLocalStatus = null;
                                            if (validResults != null && validResults.Count > 0)
                                            {
                                                tmpLocalStatus = new List<LocalStatusModel>();
                                                foreach (ValidResult validR in validResults)
                                                {
                                                    LocalStatusModel tmpLod = new LocalStatusModel();
                                                    tmpLod.ColumnName = validR.ColumnName;
                                                    tmpLod.ErrorCode = validR.ErrorCode;
                                                    tmpLocalStatus.Add(tmpLod);
                                                }
                                            }
                                            // Merges the new validation results into the stored
                                            // LocalStatus JSON. With new errors, entries whose
                                            // ColumnName equals one table string are removed and
                                            // the new ones appended; without new errors, entries
                                            // matching a second table string are removed. For
                                            // example, stored [A, X] where X matches the first
                                            // string, plus new [B], becomes [A, B].
                                            List<LocalStatusModel> curLocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(tmpIns.LocalStatus);
                                            if (tmpLocalStatus != null && tmpLocalStatus.Count > 0)
                                            {
                                                if (curLocalStatus == null)
                                                {
                                                    curLocalStatus = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    curLocalStatus.RemoveAll(t => t.ColumnName == StringTable.StringTable.GetString(27455));
                                                }
                                                curLocalStatus.AddRange(tmpLocalStatus);
                                            }
                                            else
                                            {
                                                if (curLocalStatus != null)
                                                {
                                                    curLocalStatus.RemoveAll(t => t.ColumnName == StringTable.StringTable.GetString(27465));
                                                }
                                            }
                                            // An empty or missing list is stored as an empty
                                            // string, not as a serialized empty array.
                                            if (curLocalStatus == null || curLocalStatus.Count == 0)
                                            {
                                                tmpIns.LocalStatus = "";
                                            }
                                            else
                                            {
                                                tmpIns.LocalStatus = JsonHelper.SerializeObject(curLocalStatus);
                                            }

                                            // Only a Default tag is moved to Update; any other tag
                                            // is kept as it is.
                                            if (tmpIns.Tag == ETagType.Default)
                                            {
                                                tmpIns.Tag = ETagType.Update;
                                            }

                                            // Every row in this run gets the same _UpdateTime, not
                                            // the time of its own write.
                                            tmpIns.LastUpdateTime = _UpdateTime;
                                            // The UUID parameter identifies the row to update; the
                                            // column values from the model are bound next, using
                                            // the same _UpdateColumns order as the command.
                                            BPCShortSublinks.pcShortSublinksDal.SetParameter(updatecmd, StringTable.StringTable.GetString(27469), tmpIns.UUID);
                                            BPCShortSublinks.pcShortSublinksDal.SetParameter(updatecmd, tmpIns, _UpdateColumns.ToArray());
                                            BPCShortSublinks.pcShortSublinksDal.ExecuteNonQuery(updatecmd);
                                            // When IgnoreTagCheck is 0, the default-tag command is
                                            // run for the same UUID right after the update; any
                                            // other value skips it.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                BPCShortSublinks.pcShortSublinksDal.SetParameter(deftagcmd, StringTable.StringTable.GetString(27469), tmpIns.UUID);
                                                BPCShortSublinks.pcShortSublinksDal.ExecuteNonQuery(deftagcmd);
                                            }

                                            // Records the row's GroupUUID in _TreeStatus for each
                                            // written row, so one group may be added many times.
                                            _TreeStatus.Add(EDataType.PCShortSublinks, tmpIns.GroupUUID);

                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                                            // SuccessCount is raised only here, after the row has
                                            // been written.
                                            MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception exp)
                {
                    // The exception is logged and _TaskResult turned false, so any later call on
                    // this object returns at its first check; the exception is not rethrown.
                    LogContext.GetLogger().Print.Error(exp);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Holds the inputs, shared counters and collectors for the regex word replace; the caller
        /// fills the public fields before RunWordReplace is called.
        /// </summary>
        class WordReplaceContext
        {
            /// <summary>
            /// Gives cancellation state through IsCancel and receives progress through ReportValue.
            /// </summary>
            public TaskCommand aComm;
            /// <summary>
            /// The replace settings; NeedBackup chooses between writing a new row and updating the
            /// existing one.
            /// </summary>
            public WordReplaceEditModel aData;
            public DBHelper _DBHelper;
            /// <summary>
            /// Passed to ToValid and, on the backup path, to SetAddDefault.
            /// </summary>
            public DBKey aKey;
            /// <summary>
            /// Collects (GroupUUID, UUID) pairs for rows written on the backup path only.
            /// </summary>
            public GridIndexFactory _GridAgent;
            /// <summary>
            /// Collects the GroupUUID of every written row on both paths.
            /// </summary>
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;

            /// <summary>
            /// Must be true for the run to start; set to false on any exception, after which the
            /// run stops.
            /// </summary>
            public bool _TaskResult;

            /// <summary>
            /// Columns changed by the update command and bound per row; not used on the backup
            /// path.
            /// </summary>
            public List<string> _UpdateColumns;
            /// <summary>
            /// The pattern passed to RegexReplacePCShortSublinks for each row.
            /// </summary>
            public Regex _Regex;
            /// <summary>
            /// Rows handled so far, counted for every row whether it changed or not, and paired
            /// with _TaskTotalCount in progress reports.
            /// </summary>
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            /// <summary>
            /// When true, UpdateRepeat is applied to each changed row and its GroupUUID is recorded
            /// in _ParentDic.
            /// </summary>
            public bool _NeedRepeat;
            /// <summary>
            /// One timestamp stamped on every row updated in place during this run.
            /// </summary>
            public DateTime _UpdateTime;
            /// <summary>
            /// Key and value are both the GroupUUID; TryAdd ignores a key already present, so each
            /// group appears once.
            /// </summary>
            public ConcurrentDictionary<long, long> _ParentDic;

            /// <summary>
            /// Applies _Regex to each selected row and writes the changed rows back; rows the regex
            /// leaves untouched are only counted for progress. NoInlining keeps the JIT from
            /// inlining this method.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void RunWordReplace(List<long> taskUuid)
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
                    List<SqlWhere> tmpWhere = new List<SqlWhere>();
                    SqlWhere whereGroup = BPCShortSublinks.pcShortSublinksDal.GetWhereContain(ESqlConnectionSign.And, StringTable.StringTable.GetString(27442), taskUuid);
                    tmpWhere.Add(whereGroup);
                    DbCommand updatecmd = null;
                    // With NeedBackup the changed model is written as a new row by an insert
                    // command; otherwise the existing row is updated in place with only
                    // _UpdateColumns.
                    if (aData.NeedBackup)
                    {
                        updatecmd = BPCShortSublinks.pcShortSublinksDal.GetInsertCommand(_DBHelper.Conn);
                    }
                    else
                    {
                        updatecmd = BPCShortSublinks.pcShortSublinksDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                    }

                    // The select and default-tag commands are built once here and reused for every
                    // row.
                    using (DbCommand secmd = BPCShortSublinks.pcShortSublinksDal.GetSelectCommand(_DBHelper.Conn, tmpWhere, null, null))
                    {
                        using (DbCommand deftagcmd = BPCShortSublinks.pcShortSublinksDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        {
                            using (DbDataReader dr = BPCShortSublinks.pcShortSublinksDal.ExecuteReader(secmd))
                            {
                                if (dr != null)
                                {
                                    while (dr.Read())
                                    {
                                        if (!_TaskResult)
                                        {
                                            return;
                                        }
                                        if (aComm.IsCancel)
                                        {
                                            return;
                                        }
                                        MPCShortSublinks tmpIns = new MPCShortSublinks();
                                        BPCShortSublinks.ReaderToModel(dr, tmpIns, null);
                                        // RegexReplacePCShortSublinks returns false when nothing matched
                                        // _Regex. Such rows are only counted for progress.
                                        if (!BPCShortSublinks.RegexReplacePCShortSublinks(tmpIns, _Regex, aData))
                                        {
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            continue;
                                        }
                                        // On the backup path SetAddDefault prepares the model as a
                                        // new record, UpdateRepeat runs if asked, and UpdateBak
                                        // comes last. This path does not set LastUpdateTime here.
                                        if (aData.NeedBackup)
                                        {
                                            BPCShortSublinks.SetAddDefault(aKey, tmpIns);
                                            if (_NeedRepeat)
                                            {
                                                BPCShortSublinks.UpdateRepeat(tmpIns);
                                            }

                                            BPCShortSublinks.UpdateBak(tmpIns);
                                        }
                                        else
                                        {
                                            // The in-place path stamps the shared run time first
                                            // and then applies UpdateRepeat if asked.
                                            tmpIns.LastUpdateTime = _UpdateTime;
                                            if (_NeedRepeat)
                                            {
                                                BPCShortSublinks.UpdateRepeat(tmpIns);
                                            }
                                        }
                                        // Validation runs after the replace and the backup or
                                        // repeat steps, so it sees the final values that are about
                                        // to be written.
                                        List<ValidResult> validResults = BPCShortSublinks.ToValid(aKey, tmpIns);
                                        List<LocalStatusModel> tmpLocalStatus = null;
                                        if (validResults != null && validResults.Count > 0)
                                        {
                                            tmpLocalStatus = new List<LocalStatusModel>();
                                            foreach (ValidResult validR in validResults)
                                            {
                                                LocalStatusModel tmpLod = new LocalStatusModel();
                                                tmpLod.ColumnName = validR.ColumnName;
                                                tmpLod.ErrorCode = validR.ErrorCode;
                                                tmpLocalStatus.Add(tmpLod);
                                            }
                                        }
                                        // Same merge as in RunUrlEdit: new errors replace entries
                                        // matching the first table string, and no errors clear
                                        // entries matching the second.
                                        List<LocalStatusModel> curLocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(tmpIns.LocalStatus);
                                        if (tmpLocalStatus != null && tmpLocalStatus.Count > 0)
                                        {
                                            if (curLocalStatus == null)
                                            {
                                                curLocalStatus = new List<LocalStatusModel>();
                                            }
                                            else
                                            {
                                                curLocalStatus.RemoveAll(t => t.ColumnName == StringTable.StringTable.GetString(27455));
                                            }
                                            curLocalStatus.AddRange(tmpLocalStatus);
                                        }
                                        else
                                        {
                                            if (curLocalStatus != null)
                                            {
                                                curLocalStatus.RemoveAll(t => t.ColumnName == StringTable.StringTable.GetString(27465));
                                            }
                                        }
                                        // An empty result is stored as an empty string.
                                        if (curLocalStatus == null || curLocalStatus.Count == 0)
                                        {
                                            tmpIns.LocalStatus = "";
                                        }
                                        else
                                        {
                                            tmpIns.LocalStatus = JsonHelper.SerializeObject(curLocalStatus);
                                        }

                                        // Only a Default tag becomes Update.
                                        if (tmpIns.Tag == ETagType.Default)
                                        {
                                            tmpIns.Tag = ETagType.Update;
                                        }
                                        // Groups are recorded when repeats are processed or new
                                        // rows are inserted; a group already present is not added
                                        // again.
                                        if (_NeedRepeat || aData.NeedBackup)
                                        {
                                            _ParentDic.TryAdd(tmpIns.GroupUUID, tmpIns.GroupUUID);
                                        }
                                        // The insert binds every model value, while the update
                                        // binds the UUID key plus _UpdateColumns; the default-tag
                                        // command runs only on the update path and only when
                                        // IgnoreTagCheck is 0.
                                        if (aData.NeedBackup)
                                        {
                                            BPCShortSublinks.pcShortSublinksDal.SetParameter(updatecmd, tmpIns);
                                            BPCShortSublinks.pcShortSublinksDal.ExecuteNonQuery(updatecmd);
                                        }
                                        else
                                        {
                                            BPCShortSublinks.pcShortSublinksDal.SetParameter(updatecmd, StringTable.StringTable.GetString(27469), tmpIns.UUID);
                                            BPCShortSublinks.pcShortSublinksDal.SetParameter(updatecmd, tmpIns, _UpdateColumns.ToArray());
                                            BPCShortSublinks.pcShortSublinksDal.ExecuteNonQuery(updatecmd);
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                BPCShortSublinks.pcShortSublinksDal.SetParameter(deftagcmd, StringTable.StringTable.GetString(27469), tmpIns.UUID);
                                                BPCShortSublinks.pcShortSublinksDal.ExecuteNonQuery(deftagcmd);
                                            }
                                        }

                                        // Only rows inserted on the backup path are added to
                                        // _GridAgent, under their group and their UUID.
                                        if (aData.NeedBackup)
                                        {
                                            _GridAgent.Add(EDataType.PCShortSublinks, tmpIns.GroupUUID, tmpIns.UUID);
                                        }

                                        // Every written row, on either path, marks its group in
                                        // _TreeStatus.
                                        _TreeStatus.Add(EDataType.PCShortSublinks, tmpIns.GroupUUID);

                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                                        // SuccessCount counts only rows that were changed and
                                        // written.
                                        MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception exp)
                {
                    // Logs the error and clears _TaskResult, so later calls on this object stop at
                    // their first check; nothing is rethrown.
                    LogContext.GetLogger().Print.Error(exp);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Holds the inputs, shared counters and collectors for the word insert edit; its fields
        /// mean the same as in WordReplaceContext but it has no regex.
        /// </summary>
        class WordInsertTask
        {
            public TaskCommand aComm;
            /// <summary>
            /// The insert settings; NeedBackup chooses between inserting a new row and updating in
            /// place.
            /// </summary>
            public WordInsertEditModel aData;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;

            /// <summary>
            /// Must be true for the run to start; any exception sets it to false.
            /// </summary>
            public bool _TaskResult;

            /// <summary>
            /// Columns used by the in-place update command and bound for each row.
            /// </summary>
            public List<string> _UpdateColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            /// <summary>
            /// Turns on UpdateRepeat for changed rows and recording their group in _ParentDic.
            /// </summary>
            public bool _NeedRepeat;
            public DateTime _UpdateTime;
            /// <summary>
            /// One entry per GroupUUID, added with TryAdd so repeated groups are ignored.
            /// </summary>
            public ConcurrentDictionary<long, long> _ParentDic;

            /// <summary>
            /// Same flow as RunWordReplace, except each row is changed by InsertWordIntoFields
            /// instead of a regex. NoInlining keeps the JIT from inlining this method.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void RunWordInsert(List<long> taskUuid)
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
                    List<SqlWhere> tmpWhere = new List<SqlWhere>();
                    SqlWhere whereGroup = BPCShortSublinks.pcShortSublinksDal.GetWhereContain(ESqlConnectionSign.And, StringTable.StringTable.GetString(27442), taskUuid);
                    tmpWhere.Add(whereGroup);
                    DbCommand updatecmd = null;
                    // The backup choice is made once per run: an insert command for new rows or an
                    // update command limited to _UpdateColumns.
                    if (aData.NeedBackup)
                    {
                        updatecmd = BPCShortSublinks.pcShortSublinksDal.GetInsertCommand(_DBHelper.Conn);
                    }
                    else
                    {
                        updatecmd = BPCShortSublinks.pcShortSublinksDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                    }

                    using (DbCommand secmd = BPCShortSublinks.pcShortSublinksDal.GetSelectCommand(_DBHelper.Conn, tmpWhere, null, null))
                    {
                        using (DbCommand deftagcmd = BPCShortSublinks.pcShortSublinksDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        {
                            using (DbDataReader dr = BPCShortSublinks.pcShortSublinksDal.ExecuteReader(secmd))
                            {
                                if (dr != null)
                                {
                                    while (dr.Read())
                                    {
                                        if (!_TaskResult)
                                        {
                                            return;
                                        }
                                        if (aComm.IsCancel)
                                        {
                                            return;
                                        }
                                        MPCShortSublinks tmpIns = new MPCShortSublinks();
                                        BPCShortSublinks.ReaderToModel(dr, tmpIns, null);
                                        // A false result leaves the row unwritten; it is counted
                                        // for progress but not toward SuccessCount.
                                        if (!BPCShortSublinks.InsertWordIntoFields(tmpIns, aData))
                                        {
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            continue;
                                        }
                                        // On the backup path the model is turned into a new record
                                        // by SetAddDefault, repeats are handled if asked, and
                                        // UpdateBak runs last.
                                        if (aData.NeedBackup)
                                        {
                                            BPCShortSublinks.SetAddDefault(aKey, tmpIns);
                                            if (_NeedRepeat)
                                            {
                                                BPCShortSublinks.UpdateRepeat(tmpIns);
                                            }

                                            BPCShortSublinks.UpdateBak(tmpIns);
                                        }
                                        else
                                        {
                                            // The in-place path takes the shared run time, so all
                                            // updated rows in this run carry one timestamp.
                                            tmpIns.LastUpdateTime = _UpdateTime;
                                            if (_NeedRepeat)
                                            {
                                                BPCShortSublinks.UpdateRepeat(tmpIns);
                                            }
                                        }
                                        // Validation of the edited model feeds the LocalStatus
                                        // merge below.
                                        List<ValidResult> validResults = BPCShortSublinks.ToValid(aKey, tmpIns);
                                        List<LocalStatusModel> tmpLocalStatus = null;
                                        if (validResults != null && validResults.Count > 0)
                                        {
                                            tmpLocalStatus = new List<LocalStatusModel>();
                                            foreach (ValidResult validR in validResults)
                                            {
                                                LocalStatusModel tmpLod = new LocalStatusModel();
                                                tmpLod.ColumnName = validR.ColumnName;
                                                tmpLod.ErrorCode = validR.ErrorCode;
                                                tmpLocalStatus.Add(tmpLod);
                                            }
                                        }
                                        // New errors replace entries matching one table string and
                                        // are appended; with no new errors, entries matching
                                        // another table string are removed.
                                        List<LocalStatusModel> curLocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(tmpIns.LocalStatus);
                                        if (tmpLocalStatus != null && tmpLocalStatus.Count > 0)
                                        {
                                            if (curLocalStatus == null)
                                            {
                                                curLocalStatus = new List<LocalStatusModel>();
                                            }
                                            else
                                            {
                                                curLocalStatus.RemoveAll(t => t.ColumnName == StringTable.StringTable.GetString(27455));
                                            }
                                            curLocalStatus.AddRange(tmpLocalStatus);
                                        }
                                        else
                                        {
                                            if (curLocalStatus != null)
                                            {
                                                curLocalStatus.RemoveAll(t => t.ColumnName == StringTable.StringTable.GetString(27465));
                                            }
                                        }
                                        // An empty status list is written as an empty string.
                                        if (curLocalStatus == null || curLocalStatus.Count == 0)
                                        {
                                            tmpIns.LocalStatus = "";
                                        }
                                        else
                                        {
                                            tmpIns.LocalStatus = JsonHelper.SerializeObject(curLocalStatus);
                                        }

                                        // Promotes a Default tag to Update and leaves other tags
                                        // as they are.
                                        if (tmpIns.Tag == ETagType.Default)
                                        {
                                            tmpIns.Tag = ETagType.Update;
                                        }
                                        // Records the group once when repeats or backups are
                                        // involved.
                                        if (_NeedRepeat || aData.NeedBackup)
                                        {
                                            _ParentDic.TryAdd(tmpIns.GroupUUID, tmpIns.GroupUUID);
                                        }
                                        // The insert binds the whole model; the update binds the
                                        // UUID key and then _UpdateColumns, and may be followed by
                                        // the default-tag command when IgnoreTagCheck is 0.
                                        if (aData.NeedBackup)
                                        {
                                            BPCShortSublinks.pcShortSublinksDal.SetParameter(updatecmd, tmpIns);
                                            BPCShortSublinks.pcShortSublinksDal.ExecuteNonQuery(updatecmd);
                                        }
                                        else
                                        {
                                            BPCShortSublinks.pcShortSublinksDal.SetParameter(updatecmd, StringTable.StringTable.GetString(27469), tmpIns.UUID);
                                            BPCShortSublinks.pcShortSublinksDal.SetParameter(updatecmd, tmpIns, _UpdateColumns.ToArray());
                                            BPCShortSublinks.pcShortSublinksDal.ExecuteNonQuery(updatecmd);
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                BPCShortSublinks.pcShortSublinksDal.SetParameter(deftagcmd, StringTable.StringTable.GetString(27469), tmpIns.UUID);
                                                BPCShortSublinks.pcShortSublinksDal.ExecuteNonQuery(deftagcmd);
                                            }
                                        }

                                        // Only inserted rows are added to _GridAgent.
                                        if (aData.NeedBackup)
                                        {
                                            _GridAgent.Add(EDataType.PCShortSublinks, tmpIns.GroupUUID, tmpIns.UUID);
                                        }

                                        _TreeStatus.Add(EDataType.PCShortSublinks, tmpIns.GroupUUID);

                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                                        // Counted only after the row has been written.
                                        MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception exp)
                {
                    // Logs the error and sets _TaskResult to false so this object runs no further
                    // rows.
                    LogContext.GetLogger().Print.Error(exp);
                    _TaskResult = false;
                }
            }
        }

        partial class DeleteTaskState
        {
            /// <summary>
            /// Holds the same fields as WordInsertTask, with aData typed as WordDeleteEditModel.
            /// </summary>
            public TaskCommand aComm;
            public WordDeleteEditModel aData;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;

            public bool _TaskResult;

            public List<string> _UpdateColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public bool _NeedRepeat;
            public DateTime _UpdateTime;
            /// <summary>
            /// One entry per GroupUUID, as in the other task states.
            /// </summary>
            public ConcurrentDictionary<long, long> _ParentDic;
        }
    }
}
