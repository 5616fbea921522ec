/*
 * Rewrites stored short-sublink rows in batches: each batch method selects the rows whose key is
 * in the given id list, changes each row, checks it again, and writes it back. DeleteTaskState
 * uses ClearColumnValues, CommonTaskState uses ApplyWordEdits, and TemplateTaskState rebuilds a
 * tracking URL from a condition template. Each state object holds the shared command, connection,
 * progress counters and result flag, so every batch run on one object adds to the same counts and
 * obeys the same stop flag. When a batch throws, the flag is cleared and later rows and batches on
 * that object are not processed.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using App.Logging;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using UrlParameterEditing;

namespace Editor.BLL.EditorDB
{
    public partial class BPCShortSublinks
    {
        private sealed partial class DeleteTaskState
        {
            /// <summary>
            /// Processes one batch of row ids. It opens a reader over just those rows, then
            /// changes, checks and writes each row in turn. It reports progress after every row,
            /// whether the row is written or skipped.
            /// </summary>
            internal void ProcessDeleteRows(List<long> taskUuid)
            {
                try
                {
                    // A failure in an earlier batch on this object clears _TaskResult, so this
                    // batch does nothing and the error is not reported twice.
                    if (!_TaskResult)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        return;
                    }
                    //
                    var mWheres = new List<SqlWhere>();
                    // Builds a single AND condition that matches the row key against every id in
                    // the batch. An empty id list gives a filter with no values, and what that
                    // selects depends on the DAL.
                    SqlWhere uuidWhere = pcShortSublinksDal.GetWhereContain(ESqlConnectionSign.And, StringTable.StringTable.GetString(27442), taskUuid);
                    mWheres.Add(uuidWhere);
                    DbCommand cmd2;
                    // Backup mode writes a new row from the whole model with an insert. Otherwise
                    // only the columns in _UpdateColumns are updated in place, keyed by the row id
                    // bound below.
                    if (aData.NeedBackup)
                    {
                        cmd2 = pcShortSublinksDal.GetInsertCommand(_DBHelper.Conn);
                    }
                    else
                    {
                        cmd2 = pcShortSublinksDal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns.ToArray());
                    }
                    // The select, default-tag command and reader are disposed when the batch ends,
                    // including on an early return or an exception.
                    using (var cmd = pcShortSublinksDal.GetSelectCommand(_DBHelper.Conn, mWheres, null, null, null))
                    using (var cmd3 = pcShortSublinksDal.GetDefaultTagCommand(_DBHelper.Conn, 0L))
                    using (var reader = pcShortSublinksDal.ExecuteReader(cmd))
                    {
                        // A null reader is treated as an empty result, so the batch ends with no
                        // progress reported.
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                // Both checks run again for every row, so a cancel or a failure
                                // elsewhere stops the batch before the next row is written. Rows
                                // already written stay written.
                                if (!_TaskResult)
                                {
                                    return;
                                }
                                if (aComm.IsCancel)
                                {
                                    return;
                                }
                                //
                                MPCShortSublinks Temp = new MPCShortSublinks();
                                ReaderToModel(reader, Temp, null);
                                // When ClearColumnValues returns false, the row is not written. It
                                // still counts toward progress, so the bar can reach the total,
                                // but it does not count as a success.
                                if (!ClearColumnValues(Temp, aData))
                                {
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                    continue;
                                }
                                //
                                if (aData.NeedBackup)
                                {
                                    // Backup rows get default values first and the repeat update
                                    // second, and UpdateBak runs last so it sees the row with both
                                    // already applied.
                                    SetAddDefault(aKey, Temp);
                                    if (_NeedRepeat)
                                    {
                                        UpdateRepeat(Temp);
                                    }
                                    UpdateBak(Temp);
                                }
                                else
                                {
                                    // In-place updates only stamp the shared batch time, so every
                                    // row edited by this task has the same LastUpdateTime.
                                    Temp.LastUpdateTime = _UpdateTime;
                                    if (_NeedRepeat)
                                    {
                                        UpdateRepeat(Temp);
                                    }
                                }
                                //
                                var mValid = ToValid(aKey, Temp);
                                // Each validation error from ToValid is copied into a
                                // LocalStatusModel that keeps only the column name and the error
                                // code.
                                List<LocalStatusModel> mNewStatus = null;
                                if (mValid != null && mValid.Count > 0)
                                {
                                    mNewStatus = new List<LocalStatusModel>();
                                    foreach (var varOne in mValid)
                                    {
                                        LocalStatusModel NewOne = new LocalStatusModel();
                                        NewOne.ColumnName = varOne.ColumnName;
                                        NewOne.ErrorCode = varOne.ErrorCode;
                                        mNewStatus.Add(NewOne);
                                    }
                                }
                                // Merges the new errors into the status already stored on the row.
                                // For example, if the stored list holds two entries and validation
                                // finds one new error, the entries matching the cache predicate
                                // are removed first, then the new one is appended. With no new
                                // errors, a different predicate decides which stored entries to
                                // drop.
                                var mOldValidList = JsonHelper.Deserialize<List<LocalStatusModel>>(Temp.LocalStatus);
                                if (mNewStatus != null && mNewStatus.Count > 0)
                                {
                                    if (mOldValidList == null)
                                    {
                                        mOldValidList = new List<LocalStatusModel>();
                                    }
                                    else
                                    {
                                        mOldValidList.RemoveAll(PredicateCache.Instance.MatchesColumnName09);
                                    }
                                    mOldValidList.AddRange(mNewStatus);
                                }
                                else
                                {
                                    if (mOldValidList != null)
                                    {
                                        mOldValidList.RemoveAll(PredicateCache.Instance.MatchesColumnName10);
                                    }
                                }
                                //
                                if (mOldValidList == null || mOldValidList.Count == 0)
                                {
                                    // An empty list is stored as an empty string rather than "[]",
                                    // so a row with no errors has no status text.
                                    Temp.LocalStatus = "";
                                }
                                else
                                {
                                    Temp.LocalStatus = JsonHelper.SerializeObject(mOldValidList);
                                }
                                //接收到的数据标识已发布改为修改
                                if (Temp.Tag == ETagType.Default)
                                {
                                    Temp.Tag = ETagType.Update;
                                }
                                //
                                if (_NeedRepeat || aData.NeedBackup)
                                {
                                    // Records each group touched. The key and the value are the
                                    // same id, so the dictionary works as a set, and repeat groups
                                    // overwrite one entry.
                                    _ParentDic[Temp.GroupUUID] = Temp.GroupUUID;
                                }
                                //
                                if (aData.NeedBackup)
                                {
                                    // Insert path: every model property is bound, and the insert
                                    // runs once per row.
                                    pcShortSublinksDal.SetParameter(cmd2, Temp);
                                    pcShortSublinksDal.ExecuteNonQuery(cmd2);
                                }
                                else
                                {
                                    // Update path: the row id is bound under the same string-table
                                    // key used for the batch filter, then the chosen columns are
                                    // bound from the model.
                                    pcShortSublinksDal.SetParameter(cmd2, StringTable.StringTable.GetString(27442), Temp.UUID);
                                    pcShortSublinksDal.SetParameter(cmd2, Temp, _UpdateColumns.ToArray());
                                    pcShortSublinksDal.ExecuteNonQuery(cmd2);
                                    // When IgnoreTagCheck is 0, each updated row also runs the
                                    // default-tag command, bound to the same row id.
                                    if (Editor.Domain.Config.EditorConfig.IgnoreTagCheck == 0)
                                    {
                                        pcShortSublinksDal.SetParameter(cmd3, StringTable.StringTable.GetString(27442), Temp.UUID);
                                        pcShortSublinksDal.ExecuteNonQuery(cmd3);
                                    }
                                }
                                if (aData.NeedBackup)
                                {
                                    // Only inserted backup rows are added to the grid index, under
                                    // their group and row ids.
                                    _GridAgent.Add(EDataType.PCShortSublinks, Temp.GroupUUID, Temp.UUID);
                                }
                                // Every written row marks its group in the tree edit status,
                                // whether it was inserted or updated.
                                _TreeStatus.Add(EDataType.PCShortSublinks, Temp.GroupUUID);
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                // The success count rises only after the write calls return. A row
                                // that throws ends the batch without being counted.
                                MyTools.CountIncrement(ref _EditResult.SuccessCount);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged and not rethrown. The caller learns of it only
                    // through _TaskResult being false.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Holds the shared inputs and counters for a word edit over short-sublink rows. The same
        /// fields are read and written by every call to ProcessCommonRows on the instance.
        /// </summary>
        private sealed class CommonTaskState
        {
            /// <summary>
            /// Supplies the cancel flag, progress reporting and completion for the task.
            /// </summary>
            public TaskCommand aComm;
            public WordCommonEditModel aData;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;
            public bool _TaskResult;
            /// <summary>
            /// Column names used both to build the update command and to bind the model's values.
            /// The two must list the same columns.
            /// </summary>
            public List<string> _UpdateColumns;
            /// <summary>
            /// Passed by ref to MyTools.CountIncrement and reported against _TaskTotalCount after
            /// every row, including skipped ones.
            /// </summary>
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            /// <summary>
            /// When true, UpdateRepeat runs on each row, and the row's group is recorded in
            /// _ParentDic.
            /// </summary>
            public bool _NeedRepeat;
            public DateTime _UpdateTime;
            /// <summary>
            /// Group ids touched by this task, keyed and valued by the same id. A concurrent
            /// dictionary allows writes from more than one thread.
            /// </summary>
            public ConcurrentDictionary<long, long> _ParentDic;

            /// <summary>
            /// Follows the same select, edit, check and write sequence as the delete worker, but
            /// the change to each row comes from ApplyWordEdits with the word edit model. A false
            /// return skips the row without writing it.
            /// </summary>
            internal void ProcessCommonRows(List<long> taskUuid)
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
                    //
                    var mWheres = new List<SqlWhere>();
                    // The batch filter matches the row key against the whole id list in one
                    // condition.
                    SqlWhere uuidWhere = pcShortSublinksDal.GetWhereContain(ESqlConnectionSign.And, StringTable.StringTable.GetString(27442), taskUuid);
                    mWheres.Add(uuidWhere);
                    DbCommand cmd2;
                    // NeedBackup chooses between writing a full new row and updating the listed
                    // columns of the existing row.
                    if (aData.NeedBackup)
                    {
                        cmd2 = pcShortSublinksDal.GetInsertCommand(_DBHelper.Conn);
                    }
                    else
                    {
                        cmd2 = pcShortSublinksDal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns.ToArray());
                    }
                    using (var cmd = pcShortSublinksDal.GetSelectCommand(_DBHelper.Conn, mWheres, null, null, null))
                    using (var cmd3 = pcShortSublinksDal.GetDefaultTagCommand(_DBHelper.Conn, 0L))
                    using (var reader = pcShortSublinksDal.ExecuteReader(cmd))
                    {
                        // If the reader is null, no rows are processed and no progress is reported
                        // for this batch.
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                if (!_TaskResult)
                                {
                                    return;
                                }
                                if (aComm.IsCancel)
                                {
                                    return;
                                }
                                //
                                MPCShortSublinks Temp = new MPCShortSublinks();
                                ReaderToModel(reader, Temp, null);
                                // A row for which ApplyWordEdits reports no change is only counted
                                // as progress. It is not written and does not count as a success.
                                if (!ApplyWordEdits(Temp, aData))
                                {
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                    continue;
                                }
                                //
                                if (aData.NeedBackup)
                                {
                                    // Backup order matters: defaults, then the optional repeat
                                    // update, then UpdateBak on the finished model.
                                    SetAddDefault(aKey, Temp);
                                    if (_NeedRepeat)
                                    {
                                        UpdateRepeat(Temp);
                                    }
                                    UpdateBak(Temp);
                                }
                                else
                                {
                                    Temp.LastUpdateTime = _UpdateTime;
                                    if (_NeedRepeat)
                                    {
                                        UpdateRepeat(Temp);
                                    }
                                }
                                //
                                var mValid = ToValid(aKey, Temp);
                                List<LocalStatusModel> mNewStatus = null;
                                if (mValid != null && mValid.Count > 0)
                                {
                                    mNewStatus = new List<LocalStatusModel>();
                                    foreach (var varOne in mValid)
                                    {
                                        LocalStatusModel NewOne = new LocalStatusModel();
                                        NewOne.ColumnName = varOne.ColumnName;
                                        NewOne.ErrorCode = varOne.ErrorCode;
                                        mNewStatus.Add(NewOne);
                                    }
                                }
                                // If the stored status is empty or cannot be read as a list, the
                                // result is treated as null. New errors then start a fresh list.
                                var mOldValidList = JsonHelper.Deserialize<List<LocalStatusModel>>(Temp.LocalStatus);
                                if (mNewStatus != null && mNewStatus.Count > 0)
                                {
                                    if (mOldValidList == null)
                                    {
                                        mOldValidList = new List<LocalStatusModel>();
                                    }
                                    else
                                    {
                                        mOldValidList.RemoveAll(PredicateCache.Instance.MatchesColumnName11);
                                    }
                                    mOldValidList.AddRange(mNewStatus);
                                }
                                else
                                {
                                    if (mOldValidList != null)
                                    {
                                        mOldValidList.RemoveAll(PredicateCache.Instance.MatchesColumnName12);
                                    }
                                }
                                //
                                if (mOldValidList == null || mOldValidList.Count == 0)
                                {
                                    // Clearing to an empty string keeps rows without errors free
                                    // of an empty JSON array.
                                    Temp.LocalStatus = "";
                                }
                                else
                                {
                                    Temp.LocalStatus = JsonHelper.SerializeObject(mOldValidList);
                                }
                                //接收到的数据标识已发布改为修改
                                if (Temp.Tag == ETagType.Default)
                                {
                                    Temp.Tag = ETagType.Update;
                                }
                                //
                                if (_NeedRepeat || aData.NeedBackup)
                                {
                                    // Groups are recorded only when repeat handling or backup is
                                    // on. In every other case the dictionary is left unchanged.
                                    _ParentDic[Temp.GroupUUID] = Temp.GroupUUID;
                                }
                                //
                                if (aData.NeedBackup)
                                {
                                    pcShortSublinksDal.SetParameter(cmd2, Temp);
                                    pcShortSublinksDal.ExecuteNonQuery(cmd2);
                                }
                                else
                                {
                                    // Binds the row id first, then the columns to update, on the
                                    // same reused update command for every row in the batch.
                                    pcShortSublinksDal.SetParameter(cmd2, StringTable.StringTable.GetString(27442), Temp.UUID);
                                    pcShortSublinksDal.SetParameter(cmd2, Temp, _UpdateColumns.ToArray());
                                    pcShortSublinksDal.ExecuteNonQuery(cmd2);
                                    // The extra default-tag write is skipped when IgnoreTagCheck
                                    // is nonzero.
                                    if (Editor.Domain.Config.EditorConfig.IgnoreTagCheck == 0)
                                    {
                                        pcShortSublinksDal.SetParameter(cmd3, StringTable.StringTable.GetString(27442), Temp.UUID);
                                        pcShortSublinksDal.ExecuteNonQuery(cmd3);
                                    }
                                }
                                if (aData.NeedBackup)
                                {
                                    // Grid index entries are added only for rows written as new
                                    // backup rows.
                                    _GridAgent.Add(EDataType.PCShortSublinks, Temp.GroupUUID, Temp.UUID);
                                }
                                _TreeStatus.Add(EDataType.PCShortSublinks, Temp.GroupUUID);
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                // Counts the row as a success after its writes, and after the tree
                                // status and progress updates.
                                MyTools.CountIncrement(ref _EditResult.SuccessCount);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Holds the shared inputs for applying a condition template's tracking URL to
        /// short-sublink rows. Every row is updated in place; there is no backup or insert path.
        /// </summary>
        private sealed class TemplateTaskState
        {
            public TaskCommand aComm;
            /// <summary>
            /// The shared template. Each batch works on its own copy, so per-row URL changes are
            /// never written into this instance.
            /// </summary>
            public MConditionTemplate aTemplate;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;
            public bool _TaskResult;
            public List<string> _UpdateColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public DateTime _UpdateTime;

            /// <summary>
            /// Processes one batch of row ids. For each row it builds a URL from the template and
            /// the row's names, applies it through URLTrackFun, checks the row again and writes the
            /// listed columns. Unlike the other workers, it ends the task with a message when
            /// cancelled.
            /// </summary>
            internal void ProcessTemplateRows(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        // Cancelling here completes the command with a string-table message before
                        // returning, and the same happens inside the row loop.
                        aComm.Complate(null, null, StringTable.StringTable.GetString(91940));
                        return;
                    }
                    //
                    MConditionTemplate mTemplate = new MConditionTemplate();
                    // The copy's URLModel.URLString is overwritten for every row, so the shared
                    // aTemplate must not be used directly.
                    mTemplate.Copy(aTemplate);
                    var mWheres = new List<SqlWhere>();
                    SqlWhere uuidWhere = pcShortSublinksDal.GetWhereContain(ESqlConnectionSign.And, StringTable.StringTable.GetString(27442), taskUuid);
                    mWheres.Add(uuidWhere);
                    // The union select also returns the two extra name columns read below. It
                    // passes an empty column array rather than null.
                    using (var cmd = pcShortSublinksDal.GetSelectUnionCommand(_DBHelper.Conn, mWheres, null, null, Array.Empty<SqlColumn>()))
                    using (var cmd2 = pcShortSublinksDal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns.ToArray()))
                    using (var cmd3 = pcShortSublinksDal.GetDefaultTagCommand(_DBHelper.Conn, 0L))
                    using (var reader = pcShortSublinksDal.ExecuteReader(cmd))
                    {
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                if (!_TaskResult)
                                {
                                    return;
                                }
                                if (aComm.IsCancel)
                                {
                                    aComm.Complate(null, null, StringTable.StringTable.GetString(91940));
                                    return;
                                }
                                //
                                MPCShortSublinks Temp = new MPCShortSublinks();
                                ReaderToModel(reader, Temp, null);
                                // Fills PName and GName only when the joined column is not DBNull.
                                // Otherwise they keep whatever ReaderToModel set.
                                var mStrTemplateObj = reader[StringTable.StringTable.GetString(50430)];
                                if (mStrTemplateObj != DBNull.Value)
                                {
                                    Temp.PName = mStrTemplateObj.ToString();
                                }
                                var mStrTemplateObj2 = reader[StringTable.StringTable.GetString(50416)];
                                if (mStrTemplateObj2 != DBNull.Value)
                                {
                                    Temp.GName = mStrTemplateObj2.ToString();
                                }
                                //
                                StringBuilder mStrBuild = new StringBuilder();
                                // A new builder for each row starts from the template's TargetURL,
                                // so edits made for one row never carry into the next.
                                mStrBuild.Append(mTemplate.TargetURL.ToString());
                                // The condition edit gets the row's group and parent names plus
                                // the numeric form of aKey.Key as AID. The same AID is used for
                                // every row in the task.
                                ParameterValue aRuleCommon = new ParameterValue() { GName = Temp.GName, PName = Temp.PName, AID = MyConvert.ToLong(aKey.Key) };
                                // ApplyConditionEdit works on the builder in place, and the
                                // finished text becomes the URL string that URLTrackFun reads.
                                UrlParameterEditor.ApplyConditionEdit(mTemplate, aRuleCommon, mStrBuild);
                                // URLTrackFun reads the URL from mTemplate, so this assignment
                                // must come before that call.
                                mTemplate.URLModel.URLString = mStrBuild.ToString();
                                //
                                if (!URLTrackFun(Temp, mTemplate))
                                {
                                    // When URLTrackFun returns false, progress is reported but the
                                    // current count is not increased, and the row is not written.
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                    continue;
                                }
                                //
                                var mValid = ToValid(aKey, Temp);
                                List<LocalStatusModel> mNewStatus = null;
                                if (mValid != null && mValid.Count > 0)
                                {
                                    mNewStatus = new List<LocalStatusModel>();
                                    foreach (var varOne in mValid)
                                    {
                                        LocalStatusModel NewOne = new LocalStatusModel();
                                        NewOne.ColumnName = varOne.ColumnName;
                                        NewOne.ErrorCode = varOne.ErrorCode;
                                        mNewStatus.Add(NewOne);
                                    }
                                }
                                // Same status merge as the other workers. Stored entries that
                                // match the cache predicate give way to the new errors, or the
                                // other predicate prunes them when there are no new errors.
                                var mOldValidList = JsonHelper.Deserialize<List<LocalStatusModel>>(Temp.LocalStatus);
                                if (mNewStatus != null && mNewStatus.Count > 0)
                                {
                                    if (mOldValidList == null)
                                    {
                                        mOldValidList = new List<LocalStatusModel>();
                                    }
                                    else
                                    {
                                        mOldValidList.RemoveAll(PredicateCache.Instance.MatchesColumnName13);
                                    }
                                    mOldValidList.AddRange(mNewStatus);
                                }
                                else
                                {
                                    if (mOldValidList != null)
                                    {
                                        mOldValidList.RemoveAll(PredicateCache.Instance.MatchesColumnName14);
                                    }
                                }
                                //
                                if (mOldValidList == null || mOldValidList.Count == 0)
                                {
                                    // Rows left with no errors store an empty string as their
                                    // status.
                                    Temp.LocalStatus = "";
                                }
                                else
                                {
                                    Temp.LocalStatus = JsonHelper.SerializeObject(mOldValidList);
                                }
                                //接收到的数据标识已发布改为修改
                                if (Temp.Tag == ETagType.Default)
                                {
                                    Temp.Tag = ETagType.Update;
                                }
                                //
                                Temp.LastUpdateTime = _UpdateTime;
                                //
                                pcShortSublinksDal.SetParameter(cmd2, StringTable.StringTable.GetString(27442), Temp.UUID);
                                // Binds the update columns after the row id, as the update command
                                // keyed by the row id is reused for every row.
                                pcShortSublinksDal.SetParameter(cmd2, Temp, _UpdateColumns.ToArray());
                                pcShortSublinksDal.ExecuteNonQuery(cmd2);
                                // When IgnoreTagCheck is 0, the default-tag command runs for each
                                // updated row id.
                                if (Editor.Domain.Config.EditorConfig.IgnoreTagCheck == 0)
                                {
                                    pcShortSublinksDal.SetParameter(cmd3, StringTable.StringTable.GetString(27442), Temp.UUID);
                                    pcShortSublinksDal.ExecuteNonQuery(cmd3);
                                }
                                // Marks the row's group as edited in the tree status. No grid
                                // index or parent-group entries are recorded on this path.
                                _TreeStatus.Add(EDataType.PCShortSublinks, Temp.GroupUUID);
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                // The success count rises only for rows that reached the write
                                // step without throwing.
                                MyTools.CountIncrement(ref _EditResult.SuccessCount);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logs the error and clears _TaskResult, so other batches on this object stop
                    // at their entry or row check. The task is not completed here.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }
    }
}
