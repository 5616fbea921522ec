/*
 * Batch workers that act on idea rows, one context class per kind of edit: delete or restore,
 * soft-delete, delete and re-add under a new key, and URL edit, plus filter and shared-state
 * holders for URL and word-replace edits. Each worker method takes a list of idea UUIDs, selects
 * the matching rows, and reads them one by one with commands prepared once and rebound per row. It
 * records each touched group in the tree-edit status, and sometimes in a parent dictionary, then
 * advances and reports a progress counter. A shared _TaskResult flag and the command's cancel
 * state are checked before the query and on every row. Any exception logs and clears the flag, so
 * later calls on the same context return at once.
 */
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;
using Editor.DalInterface.Basic;
using Editor.Domain.SQL.Model;
using Editor.Domain.Common;
using Pro.Common;
using Editor.Domain.SQL.Enum;
using Editor.BLL.Factory;
using Editor.Domain.Error;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    public static partial class BIdea
    {
        private sealed partial class IdeaRestoreDeleteContext
        {
            /// <summary>
            /// Rows tagged Add are removed outright, from the grid index and from the table; every
            /// other row is bound to the restore command instead.
            /// </summary>
            internal void DeleteOrRestoreIdeas(List<long> taskUuid)
            {
                // The catch logs and clears _TaskResult, which makes this and any later batch on
                // the same context stop at the first guard; rows already written in this batch
                // stay written.
                try
                {
                    // An earlier batch failed, so nothing is queried and the progress counter does
                    // not move.
                    if (!_TaskResult)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        return;
                    }

                    // The select is limited to rows whose key is in taskUuid; the same
                    // string-table name is later used as the key parameter on the per-row
                    // commands.
                    List<SqlWhere> wheres = new List<SqlWhere>();
                    SqlWhere contain = IdeaDal.GetWhereContain(ESqlConnectionSign.And, global::StringTable.StringTable.GetString(27442), taskUuid);
                    wheres.Add(contain);

                    // The restore and delete commands are built once with a placeholder key of 0
                    // and rebound for each row; every using block is disposed on normal exit and
                    // on each early return inside the loop.
                    using (DbCommand selectComm = IdeaDal.GetSelectCommand(_DBHelper.Conn, wheres, null, null, _SelectColumns))
                    using (DbCommand restoreComm = IdeaDal.GetRestoreCommand(_DBHelper.Conn, 0L))
                    using (DbCommand deleteComm = IdeaDal.GetDeleteCommand(_DBHelper.Conn, 0L))
                    using (DbDataReader reader = IdeaDal.ExecuteReader(selectComm))
                    {
                        // A null reader means no rows are handled and the counters stay unchanged.
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                // Both guards are checked again per row, so a failure in another
                                // batch or a cancel request stops this loop partway.
                                if (!_TaskResult)
                                {
                                    return;
                                }
                                if (aComm.IsCancel)
                                {
                                    return;
                                }

                                // A new model for each row keeps values from the previous row out
                                // of this one.
                                MIdea idea = new MIdea();
                                ReaderToModel(reader, idea, _SelectColumns);

                                if (idea.Tag == ETagType.Add)
                                {
                                    // The grid index entry is removed before the table delete
                                    // runs, so if the delete throws, the index no longer holds the
                                    // row.
                                    _GridAgent.Delete(EDataType.Idea, idea.UUID);
                                    IdeaDal.SetParameter(deleteComm, global::StringTable.StringTable.GetString(27442), idea.UUID);
                                    IdeaDal.ExecuteNonQuery(deleteComm);
                                }
                                else
                                {
                                    IdeaDal.SetParameter(restoreComm, global::StringTable.StringTable.GetString(27442), idea.UUID);
                                    IdeaDal.ExecuteNonQuery(restoreComm);
                                }

                                // The dictionary is used as a set of touched groups, with the
                                // group UUID as both key and value; three ideas in group 42 leave
                                // the single entry 42→42.
                                _ParentDic[idea.GroupUUID] = idea.GroupUUID;
                                _TreeStatus.Add(EDataType.Idea, idea.GroupUUID);
                                // The counter is passed by ref and then reported against the
                                // total, e.g. 250 of 1000 after the 250th row.
                                Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                            }
                        }
                    }
                }
                catch (Exception _Ex)
                {
                    LogContext.GetLogger().Print.Error(_Ex);
                    // Clearing the flag ends every later call that shares this context.
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Deletes ideas, removing Add-tagged rows for real and marking every other row as deleted
        /// through an update while it stays in the table.
        /// </summary>
        private sealed class IdeaUpdateDeleteContext
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// Starts false by default, so it must be set true before the first call or
            /// UpdateOrDeleteIdeas returns at once.
            /// </summary>
            public bool _TaskResult;
            public SqlColumn[] _SelectColumns;
            /// <summary>
            /// Names the columns the update command writes; the same list binds their values from
            /// the model, so the two always match.
            /// </summary>
            public string[] _UpdateColumns;
            /// <summary>
            /// Collects the group UUID of every handled row, from either branch.
            /// </summary>
            public ConcurrentDictionary<long, long> _ParentDic;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;

            /// <summary>
            /// Handles one batch of UUIDs; several batches can run against the same context and add
            /// to the same counters and collections.
            /// </summary>
            internal void UpdateOrDeleteIdeas(List<long> taskUuid)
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

                    List<SqlWhere> wheres = new List<SqlWhere>();
                    SqlWhere contain = IdeaDal.GetWhereContain(ESqlConnectionSign.And, global::StringTable.StringTable.GetString(27442), taskUuid);
                    wheres.Add(contain);

                    using (DbCommand selectComm = IdeaDal.GetSelectCommand(_DBHelper.Conn, wheres, null, null, _SelectColumns))
                    using (DbCommand updateComm = IdeaDal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns))
                    using (DbCommand deleteComm = IdeaDal.GetDeleteCommand(_DBHelper.Conn, 0L))
                    using (DbDataReader reader = IdeaDal.ExecuteReader(selectComm))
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
                                    return;
                                }

                                MIdea idea = new MIdea();
                                ReaderToModel(reader, idea, _SelectColumns);

                                if (idea.Tag == ETagType.Add)
                                {
                                    _GridAgent.Delete(EDataType.Idea, idea.UUID);
                                    IdeaDal.SetParameter(deleteComm, global::StringTable.StringTable.GetString(27442), idea.UUID);
                                    IdeaDal.ExecuteNonQuery(deleteComm);
                                }
                                else
                                {
                                    // The Delete tag and a local timestamp reach the table only if
                                    // _UpdateColumns includes the columns that hold them.
                                    idea.Tag = ETagType.Delete;
                                    idea.LastUpdateTime = DateTime.Now;
                                    IdeaDal.SetParameter(updateComm, global::StringTable.StringTable.GetString(27442), idea.UUID);
                                    // The key is bound first, then the listed columns from the
                                    // changed model, before the reused update command runs.
                                    IdeaDal.SetParameter(updateComm, idea, _UpdateColumns);
                                    IdeaDal.ExecuteNonQuery(updateComm);
                                }

                                // The group is recorded whether the row was removed or marked.
                                _ParentDic[idea.GroupUUID] = idea.GroupUUID;
                                _TreeStatus.Add(EDataType.Idea, idea.GroupUUID);
                                Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                            }
                        }
                    }
                }
                catch (Exception _Ex)
                {
                    LogContext.GetLogger().Print.Error(_Ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Gives each selected idea a copy under a fresh UUID in the same plan and group, then
        /// deletes or soft-deletes the old row as UpdateOrDeleteIdeas does.
        /// </summary>
        private sealed class IdeaDeleteReAddContext
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            /// <summary>
            /// Key passed to GuidFactory to make each replacement UUID.
            /// </summary>
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public SqlColumn[] _SelectColumns;
            public string[] _UpdateColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;

            /// <summary>
            /// Handles one batch; unlike the delete workers it records touched groups only in the
            /// tree status, since this context has no parent dictionary.
            /// </summary>
            internal void DeleteReAddIdeas(List<long> taskUuid)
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

                    List<SqlWhere> wheres = new List<SqlWhere>();
                    SqlWhere contain = IdeaDal.GetWhereContain(ESqlConnectionSign.And, global::StringTable.StringTable.GetString(27442), taskUuid);
                    wheres.Add(contain);

                    using (DbCommand selectComm = IdeaDal.GetSelectCommand(_DBHelper.Conn, wheres, null, null, _SelectColumns))
                    using (DbCommand updateComm = IdeaDal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns))
                    using (DbCommand deleteComm = IdeaDal.GetDeleteCommand(_DBHelper.Conn, 0L))
                    using (DbDataReader reader = IdeaDal.ExecuteReader(selectComm))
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
                                    return;
                                }

                                MIdea idea = new MIdea();
                                ReaderToModel(reader, idea, _SelectColumns);

                                // A new UUID is made for every row, so a batch of 10 ideas yields
                                // 10 new keys.
                                long newUuid = GuidFactory.GetGuid(aKey);
                                // Unlike the reused commands, this one is built per row with the
                                // old and new UUIDs and the plan and group identifiers.
                                DbCommand reAddComm = IdeaDal.GetDeleteReAddCommand(_DBHelper.Conn, idea.UUID, idea.PlanUUID, idea.PlanID, idea.GroupUUID, idea.GroupID, newUuid);
                                IdeaDal.ExecuteNonQuery(reAddComm);
                                // The new UUID goes into the grid index under the original group
                                // before the old row is handled.
                                _GridAgent.Add(EDataType.Idea, idea.GroupUUID, newUuid);

                                // The copy is made whatever the tag; only how the old row goes
                                // depends on whether it is tagged Add.
                                if (idea.Tag == ETagType.Add)
                                {
                                    _GridAgent.Delete(EDataType.Idea, idea.UUID);
                                    IdeaDal.SetParameter(deleteComm, global::StringTable.StringTable.GetString(27442), idea.UUID);
                                    IdeaDal.ExecuteNonQuery(deleteComm);
                                }
                                else
                                {
                                    idea.Tag = ETagType.Delete;
                                    idea.LastUpdateTime = DateTime.Now;
                                    IdeaDal.SetParameter(updateComm, global::StringTable.StringTable.GetString(27442), idea.UUID);
                                    IdeaDal.SetParameter(updateComm, idea, _UpdateColumns);
                                    IdeaDal.ExecuteNonQuery(updateComm);
                                }

                                // Marks the group as edited once for each handled row.
                                _TreeStatus.Add(EDataType.Idea, idea.GroupUUID);
                                Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                            }
                        }
                    }
                }
                catch (Exception _Ex)
                {
                    LogContext.GetLogger().Print.Error(_Ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Holds the inputs shared by URL-edit batches and two predicates that ProcessUrlEdit
        /// builds from the instance methods on first use and then reuses.
        /// </summary>
        private sealed class IdeaColumnFilterContext
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            /// <summary>
            /// Its column list decides both which columns are validated and which old status
            /// entries are replaced.
            /// </summary>
            public URLEditModel aData;
            public DBKey aKey;
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// Its SuccessCount grows only for rows that were actually written.
            /// </summary>
            public AdvEditResult _EditResult;
            public Predicate<LocalStatusModel> KeepColumnFilter;
            public Predicate<LocalStatusModel> RemoveColumnFilter;

            /// <summary>
            /// True when the status entry belongs to one of the edited columns; used with RemoveAll
            /// to drop entries before new errors are added.
            /// </summary>
            internal bool IsKeepColumn(LocalStatusModel status)
            {
                return aData.Coloums.Contains(status.ColumnName);
            }

            /// <summary>
            /// Same test, used when validation found no errors, to clear the old entries for the
            /// edited columns.
            /// </summary>
            internal bool IsRemoveColumn(LocalStatusModel status)
            {
                return aData.Coloums.Contains(status.ColumnName);
            }
        }

        /// <summary>
        /// Per-run state for URL edits; the inputs, filters and progress reporting come through
        /// FilterContext.
        /// </summary>
        private sealed class IdeaUrlEditContext
        {
            /// <summary>
            /// Starts false by default, so it must be set true before ProcessUrlEdit does any work.
            /// </summary>
            public bool _TaskResult;
            public SqlColumn[] _SelectColumns;
            public List<string> _UpdateColumns;
            /// <summary>
            /// Caches device types by plan UUID; it is passed by ref to GetDeviceType so each plan
            /// is resolved once and reused across rows and batches.
            /// </summary>
            public ConcurrentDictionary<long, EPlanDeviceType> _PlanTypes;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            /// <summary>
            /// One timestamp shared by every row in the run, while the delete workers take
            /// DateTime.Now per row.
            /// </summary>
            public DateTime _UpdateTime;
            public IdeaColumnFilterContext FilterContext;

            /// <summary>
            /// Applies the URL edit to each selected idea, revalidates the edited columns, merges
            /// the errors into the row's stored status JSON, and writes the row back.
            /// </summary>
            internal void ProcessUrlEdit(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult)
                    {
                        return;
                    }
                    if (FilterContext.aComm.IsCancel)
                    {
                        return;
                    }

                    List<SqlWhere> wheres = new List<SqlWhere>();
                    SqlWhere contain = IdeaDal.GetWhereContain(ESqlConnectionSign.And, global::StringTable.StringTable.GetString(27442), taskUuid);
                    wheres.Add(contain);

                    // The column list is turned into an array here and again for each row's
                    // binding; both come from the same list, so they stay in step.
                    using (DbCommand selectComm = IdeaDal.GetSelectCommand(FilterContext._DBHelper.Conn, wheres, null, null, _SelectColumns))
                    using (DbCommand updateComm = IdeaDal.GetUpdateCommand(FilterContext._DBHelper.Conn, 0L, _UpdateColumns.ToArray()))
                    using (DbCommand tagComm = IdeaDal.GetDefaultTagCommand(FilterContext._DBHelper.Conn, 0L))
                    using (DbDataReader reader = IdeaDal.ExecuteReader(selectComm))
                    {
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                if (!_TaskResult)
                                {
                                    return;
                                }
                                if (FilterContext.aComm.IsCancel)
                                {
                                    return;
                                }

                                MIdea idea = new MIdea();
                                ReaderToModel(reader, idea, _SelectColumns);

                                // The plan's device type is passed to URLEditFun along with the
                                // edit data.
                                EPlanDeviceType deviceType = GetDeviceType(FilterContext._DBHelper.Conn, idea.PlanUUID, ref _PlanTypes);
                                // When URLEditFun returns false the row counts toward progress but
                                // is neither written nor counted as a success.
                                if (!URLEditFun(idea, FilterContext.aData, deviceType))
                                {
                                    Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                    FilterContext.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                    continue;
                                }

                                // Only the edited columns are validated, and each result becomes a
                                // status entry holding its column name and error code.
                                List<ValidResult> validResults = ToValid(FilterContext.aKey, idea, FilterContext.aData.Coloums, true);
                                List<LocalStatusModel> errors = null;
                                List<LocalStatusModel> localStatus;
                                if (validResults != null && validResults.Count > 0)
                                {
                                    errors = new List<LocalStatusModel>();
                                    foreach (ValidResult valid in validResults)
                                    {
                                        LocalStatusModel status = new LocalStatusModel();
                                        status.ColumnName = valid.ColumnName;
                                        status.ErrorCode = valid.ErrorCode;
                                        errors.Add(status);
                                    }
                                }

                                // Status entries already stored on the row; null when there are
                                // none to read.
                                localStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(idea.LocalStatus);

                                // With new errors, old entries for the edited columns are
                                // replaced: stored [Title:E1, Url:E2] with Url edited and error E3
                                // gives [Title:E1, Url:E3].
                                if (errors != null && errors.Count > 0)
                                {
                                    if (localStatus == null)
                                    {
                                        localStatus = new List<LocalStatusModel>();
                                    }
                                    else
                                    {
                                        localStatus.RemoveAll(FilterContext.KeepColumnFilter ?? (FilterContext.KeepColumnFilter = FilterContext.IsKeepColumn));
                                    }
                                    localStatus.AddRange(errors);
                                }
                                else if (localStatus != null)
                                {
                                    localStatus.RemoveAll(FilterContext.RemoveColumnFilter ?? (FilterContext.RemoveColumnFilter = FilterContext.IsRemoveColumn));
                                }

                                // An empty or absent list is stored as an empty string, not as a
                                // serialized empty array.
                                if (localStatus == null || localStatus.Count == 0)
                                {
                                    idea.LocalStatus = "";
                                }
                                else
                                {
                                    idea.LocalStatus = JsonHelper.SerializeObject(localStatus);
                                }

                                // Only Default becomes Update; Add and Delete tags are kept so
                                // those states are not overwritten.
                                if (idea.Tag == ETagType.Default)
                                {
                                    idea.Tag = ETagType.Update;
                                }
                                idea.LastUpdateTime = _UpdateTime;

                                IdeaDal.SetParameter(updateComm, global::StringTable.StringTable.GetString(27442), idea.UUID);
                                IdeaDal.SetParameter(updateComm, idea, _UpdateColumns.ToArray());
                                IdeaDal.ExecuteNonQuery(updateComm);

                                // Runs after the row update, and only when IgnoreTagCheck is 0.
                                if (EditorConfig.IgnoreTagCheck == 0)
                                {
                                    IdeaDal.SetParameter(tagComm, global::StringTable.StringTable.GetString(27442), idea.UUID);
                                    IdeaDal.ExecuteNonQuery(tagComm);
                                }

                                FilterContext._TreeStatus.Add(EDataType.Idea, idea.GroupUUID);
                                Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                FilterContext.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                // Success is counted after the write and progress report,
                                // separately from the progress counter.
                                Pro.Common.MyTools.CountIncrement(ref FilterContext._EditResult.SuccessCount);
                            }
                        }
                    }
                }
                catch (Exception _Ex)
                {
                    LogContext.GetLogger().Print.Error(_Ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Holds the inputs for word-replace edits, with the same column predicates as the URL
        /// filter but tested against the word-replace model's column list; it also carries the grid
        /// index.
        /// </summary>
        private sealed class WordReplaceFilterContext
        {
            public TaskCommand aComm;
            public WordReplaceEditModel aData;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;
            /// <summary>
            /// Built from the instance methods on first use by code that shares this context, then
            /// reused.
            /// </summary>
            public Predicate<LocalStatusModel> KeepColumnFilter;
            public Predicate<LocalStatusModel> RemoveColumnFilter;

            internal bool IsKeepColumn(LocalStatusModel status)
            {
                return aData.Coloums.Contains(status.ColumnName);
            }

            internal bool IsRemoveColumn(LocalStatusModel status)
            {
                return aData.Coloums.Contains(status.ColumnName);
            }
        }

        private sealed partial class IdeaRepeatContext
        {
            /// <summary>
            /// Starts false by default, so it must be set true before work that checks it can
            /// proceed.
            /// </summary>
            public bool _TaskResult;
            public List<string> _UpdateColumns;
            /// <summary>
            /// Plan-UUID-to-device-type cache, the same kind as the one in the URL edit context.
            /// </summary>
            public ConcurrentDictionary<long, EPlanDeviceType> _PlanTypes;
            public Regex _Regex;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public bool _NeedRepeat;
            /// <summary>
            /// One timestamp for every row written in the run.
            /// </summary>
            public DateTime _UpdateTime;
            /// <summary>
            /// Group UUIDs used as a set, each stored as its own key and value.
            /// </summary>
            public ConcurrentDictionary<long, long> _ParentDic;
            /// <summary>
            /// Supplies the word-replace inputs, database helper, status and result objects shared
            /// with the filter predicates.
            /// </summary>
            public WordReplaceFilterContext Context;
        }
    }
}
