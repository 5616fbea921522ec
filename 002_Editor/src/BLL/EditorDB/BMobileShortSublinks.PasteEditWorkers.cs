/*
 * Copies, edits and word-replaces mobile short sublink rows in batches, where each batch is a list
 * of UUIDs matched by an OR "contains" condition on the key column. CopySublinks, UpdateSublinks
 * and ReplaceSublinks each read the batch through a DbDataReader and write each row back through
 * one prepared command that is created once and re-bound per row. Each worker shares a result
 * flag, a cancellable task command and progress counters with its caller. The flag and the cancel
 * state are checked before the query and again before every row. Any exception is logged and
 * clears the flag, so later batches and rows sharing that flag stop. Before each write, fresh
 * validation errors are merged into the row's JSON local status list.
 */
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Text.RegularExpressions;

namespace Editor.BLL.EditorDB
{
    public partial class BMobileShortSublinks
    {
        private sealed partial class CrossKeyGroupContext
        {
            /// <summary>
            /// Reads the batch from the source connection and inserts every row into the target
            /// connection under the current parent group, so the copies belong to that group
            /// whatever group they had in the source.
            /// </summary>
            internal void CopySublinks(List<long> taskUuid)
            {
                try
                {
                    // A false flag means another batch or an earlier step has already failed, so
                    // this batch does nothing rather than add rows to a failed task.
                    if (Context._TaskResult == false)
                    {
                        return;
                    }
                    if (Context.aComm.IsCancel)
                    {
                        return;
                    }
                    List<SqlWhere> _SqlWhere = new List<SqlWhere>();
                    // The condition is built on the same column that the update commands below
                    // bind to the row's UUID, so each id in taskUuid selects at most the rows
                    // carrying that value.
                    SqlWhere _SubWhere = mobileShortSublinksDal.GetWhereContain(ESqlConnectionSign.OR, StringTable.StringTable.dFpVGWpYY4(27442), taskUuid);
                    _SqlWhere.Add(_SubWhere);
                    // The select runs on the source connection and the insert on the target
                    // connection. The insert command is created once for the whole batch and only
                    // its parameters change per row.
                    using (DbCommand cmdSource = mobileShortSublinksDal.GetSelectCommand(Context._SourceDBHelper.Conn, _SqlWhere, null, null, null))
                    {
                        using (DbCommand InsertCmd = mobileShortSublinksDal.GetInsertCommand(Context._TargetDBHelper.Conn))
                        {
                            using (DbDataReader aReader = mobileShortSublinksDal.ExecuteReader(cmdSource))
                            {
                                // A null reader is treated as an empty batch: nothing is inserted
                                // and the flag is left unchanged.
                                if (aReader != null)
                                {
                                    while (aReader.Read())
                                    {
                                        // A new filter is made for every row, and its column list
                                        // is filled in below before RemoveAll uses it.
                                        ColumnMatchFilter filter = new ColumnMatchFilter();
                                        // Re-checked per row, so a cancel request or a failure in
                                        // a parallel batch stops this loop at the next row instead
                                        // of after the whole batch.
                                        if (Context._TaskResult == false)
                                        {
                                            return;
                                        }
                                        if (Context.aComm.IsCancel)
                                        {
                                            return;
                                        }
                                        MMobileShortSublinks aModel = new MMobileShortSublinks();
                                        ReaderToModel(aReader, aModel, null);
                                        // These four assignments override the group and plan
                                        // values read from the source row. Validation and insert
                                        // therefore see the destination identifiers.
                                        aModel.GroupID = _ParentGroup.ID;
                                        aModel.GroupUUID = _ParentGroup.UUID;
                                        aModel.PlanID = _ParentGroup.PlanID;
                                        aModel.PlanUUID = _ParentGroup.PlanUUID;
                                        string _LocalStatus;
                                        // Runs before ToValid, so validation checks the model as
                                        // it will be inserted, defaults included.
                                        SetAddDefault(Context.aKey, aModel);
                                        // These ten columns are the ones whose old status entries
                                        // are replaced or cleared during the merge below. Entries
                                        // for any other column are carried over untouched.
                                        filter._Cols = new List<string>
                                        {
                                            StringTable.StringTable.dFpVGWpYY4(65944),
                                            StringTable.StringTable.dFpVGWpYY4(65956),
                                            StringTable.StringTable.dFpVGWpYY4(65968),
                                            StringTable.StringTable.dFpVGWpYY4(65980),
                                            StringTable.StringTable.dFpVGWpYY4(66418),
                                            StringTable.StringTable.dFpVGWpYY4(66430),
                                            StringTable.StringTable.dFpVGWpYY4(66442),
                                            StringTable.StringTable.dFpVGWpYY4(66454),
                                            StringTable.StringTable.dFpVGWpYY4(66466),
                                            StringTable.StringTable.dFpVGWpYY4(66478)
                                        };
                                        // Each validation result becomes one status entry holding
                                        // only its column name and error code. An empty or null
                                        // result leaves validStatus empty.
                                        List<ValidResult> validResults = ToValid(Context.aKey, aModel);
                                        List<LocalStatusModel> validStatus = new List<LocalStatusModel>();
                                        if (validResults != null && validResults.Count > 0)
                                        {
                                            foreach (ValidResult validResult in validResults)
                                            {
                                                LocalStatusModel statusModel = new LocalStatusModel()
                                                {
                                                    ColumnName = validResult.ColumnName,
                                                    ErrorCode = validResult.ErrorCode
                                                };
                                                validStatus.Add(statusModel);
                                            }
                                        }
                                        // The status list stored on the source row, which may be
                                        // null when the stored text is empty or holds no list.
                                        List<LocalStatusModel> statusList = JsonHelper.Deserialize<List<LocalStatusModel>>(aModel.LocalStatus);
                                        // Merge rule: when new errors exist, old entries for the
                                        // filter's columns are dropped and the new ones are
                                        // appended. Example: stored [{A,e1},{X,e2}], new error
                                        // {A,e3}, A in the ten columns and X not, gives
                                        // [{X,e2},{A,e3}].
                                        if (validStatus != null && validStatus.Count > 0)
                                        {
                                            if (statusList == null)
                                            {
                                                statusList = new List<LocalStatusModel>();
                                            }
                                            else
                                            {
                                                statusList.RemoveAll(filter.MatchesUpdatedColumn);
                                            }
                                            statusList.AddRange(validStatus);
                                        }
                                        else if (statusList != null)
                                        {
                                            // No new errors means the filter's columns are now
                                            // valid, so their old entries are removed. With stored
                                            // [{A,e1},{X,e2}], this leaves [{X,e2}].
                                            statusList.RemoveAll(filter.MatchesClearedColumn);
                                        }
                                        // An empty or missing list is stored as an empty string
                                        // rather than as a serialized empty array.
                                        if (statusList == null || statusList.Count == 0)
                                        {
                                            _LocalStatus = "";
                                        }
                                        else
                                        {
                                            _LocalStatus = JsonHelper.SerializeObject(statusList);
                                        }
                                        aModel.LocalStatus = _LocalStatus;
                                        // Called after LocalStatus is final and before parameters
                                        // are bound, so whatever it sets on the model is part of
                                        // the insert.
                                        UpdateTrackPara(Context.aKey, aModel, Context._ValidColumns, Context._PCPara, Context._MPara);
                                        mobileShortSublinksDal.SetParameter(InsertCmd, aModel);
                                        mobileShortSublinksDal.ExecuteNonQuery(InsertCmd);
                                        // Registers the new row's UUID under its group UUID in the
                                        // grid index, only after the insert has executed without
                                        // throwing.
                                        Context._GridAgent.Add(EDataType.MobileShortSublinks, aModel.GroupUUID, aModel.UUID);
                                        // The counter is incremented by reference through MyTools,
                                        // and the pair current/total is reported after every row.
                                        MyTools.CountIncrement(ref Context._TaskCurrentCount);
                                        Context.aComm.ReportValue(Context._TaskCurrentCount, Context._TaskTotalCount, null);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception is swallowed here; callers learn of the failure only through
                    // the cleared _TaskResult flag.
                    LogContext.GetLogger().Print.Error(ex);
                    Context._TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Supplies RemoveAll predicates for CopySublinks. Both methods test whether a status
        /// entry's column is in _Cols, so they return the same answer for the same entry. _Cols
        /// must be assigned first, or the Contains call throws a NullReferenceException.
        /// </summary>
        private sealed class ColumnMatchFilter
        {
            public List<string> _Cols;

            internal bool MatchesUpdatedColumn(LocalStatusModel e)
            {
                return _Cols.Contains(e.ColumnName);
            }

            internal bool MatchesClearedColumn(LocalStatusModel e)
            {
                return _Cols.Contains(e.ColumnName);
            }
        }

        /// <summary>
        /// Holds the same kind of column-membership predicates over _Cols as ColumnMatchFilter.
        /// Both methods return true exactly when the entry's column name is in the list.
        /// </summary>
        private sealed class RowUpdateContext
        {
            public List<string> _Cols;

            internal bool MatchesUpdateColumn(LocalStatusModel e)
            {
                return _Cols.Contains(e.ColumnName);
            }

            internal bool MatchesStaleColumn(LocalStatusModel e)
            {
                return _Cols.Contains(e.ColumnName);
            }
        }

        /// <summary>
        /// Per-task state for a URL edit, assigned by the caller before UpdateSublinks runs. The
        /// flag and counters may be read and updated across batches of the same task.
        /// </summary>
        private sealed class SublinkUpdateWorker
        {
            /// <summary>
            /// Checked for cancellation and used to report progress after every row.
            /// </summary>
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public URLEditModel aData;
            public DBKey aKey;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;
            /// <summary>
            /// Set to false by any batch that throws; every batch checks it before the query and
            /// before each row.
            /// </summary>
            public bool _TaskResult;
            /// <summary>
            /// The only columns the update command writes; other columns of the row are left as
            /// they are in the database.
            /// </summary>
            public List<string> _UpdateColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            /// <summary>
            /// One timestamp for the whole task, so every row changed by this task gets the same
            /// LastUpdateTime.
            /// </summary>
            public DateTime _UpdateTime;

            /// <summary>
            /// Edits the batch in place on a single connection. Rows that URLEditFun leaves
            /// unchanged are counted for progress but not written.
            /// </summary>
            internal void UpdateSublinks(List<long> taskUuid)
            {
                try
                {
                    if (_TaskResult == false)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        return;
                    }
                    List<SqlWhere> _SqlWhere = new List<SqlWhere>();
                    SqlWhere _SubWhere = mobileShortSublinksDal.GetWhereContain(ESqlConnectionSign.OR, StringTable.StringTable.dFpVGWpYY4(27442), taskUuid);
                    _SqlWhere.Add(_SubWhere);
                    using (DbCommand cmdSource = mobileShortSublinksDal.GetSelectCommand(_DBHelper.Conn, _SqlWhere, null, null, null))
                    {
                        // The 0L id is a placeholder: the key parameter is re-bound to each row's
                        // UUID before the command executes.
                        using (DbCommand UpCmd = mobileShortSublinksDal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns.ToArray()))
                        {
                            // Prepared once per batch and executed only for rows that were
                            // actually changed, and only when the tag check is enabled.
                            using (DbCommand TagCmd = mobileShortSublinksDal.GetDefaultTagCommand(_DBHelper.Conn, 0L))
                            {
                                using (DbDataReader aReader = mobileShortSublinksDal.ExecuteReader(cmdSource))
                                {
                                    if (aReader != null)
                                    {
                                        while (aReader.Read())
                                        {
                                            if (_TaskResult == false)
                                            {
                                                return;
                                            }
                                            if (aComm.IsCancel)
                                            {
                                                return;
                                            }
                                            MMobileShortSublinks aModel = new MMobileShortSublinks();
                                            ReaderToModel(aReader, aModel, null);
                                            // A false result means the edit did not apply to this
                                            // row. The row advances progress only, is not written,
                                            // and does not count as a success.
                                            if (!URLEditFun(aModel, aData))
                                            {
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                            }
                                            else
                                            {
                                                List<ValidResult> validResults = ToValid(aKey, aModel);
                                                // Left null when there are no validation errors; the
                                                // null checks below treat that the same as an empty
                                                // list.
                                                List<LocalStatusModel> validStatus = null;
                                                if (validResults != null && validResults.Count > 0)
                                                {
                                                    validStatus = new List<LocalStatusModel>();
                                                    foreach (ValidResult validResult in validResults)
                                                    {
                                                        LocalStatusModel statusModel = new LocalStatusModel()
                                                        {
                                                            ColumnName = validResult.ColumnName,
                                                            ErrorCode = validResult.ErrorCode
                                                        };
                                                        validStatus.Add(statusModel);
                                                    }
                                                }
                                                List<LocalStatusModel> statusList = JsonHelper.Deserialize<List<LocalStatusModel>>(aModel.LocalStatus);
                                                if (validStatus != null && validStatus.Count > 0)
                                                {
                                                    if (statusList == null)
                                                    {
                                                        statusList = new List<LocalStatusModel>();
                                                    }
                                                    else
                                                    {
                                                        // The stale-entry predicates here come from
                                                        // ColumnPredicateCache.Instance rather than from a
                                                        // per-row filter object.
                                                        statusList.RemoveAll(ColumnPredicateCache.Instance.MatchColumn3);
                                                    }
                                                    statusList.AddRange(validStatus);
                                                }
                                                else if (statusList != null)
                                                {
                                                    statusList.RemoveAll(ColumnPredicateCache.Instance.MatchColumn4);
                                                }
                                                if (statusList == null || statusList.Count == 0)
                                                {
                                                    // An empty or missing status list is written back as
                                                    // an empty string.
                                                    aModel.LocalStatus = "";
                                                }
                                                else
                                                {
                                                    aModel.LocalStatus = JsonHelper.SerializeObject(statusList);
                                                }
                                                // Only a Default tag is promoted to Update; rows
                                                // that already carry any other tag keep it.
                                                if (aModel.Tag == ETagType.Default)
                                                {
                                                    aModel.Tag = ETagType.Update;
                                                }
                                                aModel.LastUpdateTime = _UpdateTime;
                                                // The key must be bound before the update runs, or
                                                // the command would still target the 0L placeholder
                                                // id.
                                                mobileShortSublinksDal.SetParameter(UpCmd, StringTable.StringTable.dFpVGWpYY4(27442), aModel.UUID);
                                                mobileShortSublinksDal.SetParameter(UpCmd, aModel, _UpdateColumns.ToArray());
                                                mobileShortSublinksDal.ExecuteNonQuery(UpCmd);
                                                // When IgnoreTagCheck is 0, the tag command runs
                                                // after the update for the same UUID; any other
                                                // value skips it.
                                                if (EditorConfig.IgnoreTagCheck == 0)
                                                {
                                                    mobileShortSublinksDal.SetParameter(TagCmd, StringTable.StringTable.dFpVGWpYY4(27442), aModel.UUID);
                                                    mobileShortSublinksDal.ExecuteNonQuery(TagCmd);
                                                }
                                                // Marks the row's group as edited in the tree
                                                // status, keyed by group UUID, so repeated rows of
                                                // one group mark it again.
                                                _TreeStatus.Add(EDataType.MobileShortSublinks, aModel.GroupUUID);
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                                // SuccessCount grows only for rows that were changed
                                                // and written, so it can end lower than
                                                // _TaskCurrentCount.
                                                MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                            }
                                        }
                                    }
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
            }
        }

        /// <summary>
        /// Per-task state for a regex word replacement, filled by the caller. _ParentDic collects
        /// the group UUIDs touched when backup or repeat handling is on.
        /// </summary>
        private sealed class SublinkReplaceWorker
        {
            public TaskCommand aComm;
            public WordReplaceEditModel aData;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;
            public bool _TaskResult;
            public List<string> _UpdateColumns;
            /// <summary>
            /// Applied by ReplaceWordInFields to each row. The same instance serves every batch of
            /// the task.
            /// </summary>
            public Regex _Regex;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            /// <summary>
            /// When true, UpdateRepeat is applied to every changed row, whether or not backup is
            /// on.
            /// </summary>
            public bool _NeedRepeat;
            public DateTime _UpdateTime;
            /// <summary>
            /// A concurrent dictionary, so batches running in parallel can record groups without
            /// extra locking. Writing the same group twice just overwrites the entry.
            /// </summary>
            public ConcurrentDictionary<long, long> _ParentDic;

            /// <summary>
            /// Replaces words in each row of the batch. It writes either a new row (backup) or an
            /// in-place update, depending on aData.NeedBackup.
            /// </summary>
            internal void ReplaceSublinks(List<long> taskUuid)
            {
                try
                {
                    if (_TaskResult == false)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        return;
                    }
                    List<SqlWhere> _SqlWhere = new List<SqlWhere>();
                    SqlWhere _SubWhere = mobileShortSublinksDal.GetWhereContain(ESqlConnectionSign.OR, StringTable.StringTable.dFpVGWpYY4(27442), taskUuid);
                    _SqlWhere.Add(_SubWhere);
                    DbCommand cmdSource;
                    // With NeedBackup, the edited model is written through an insert command, so
                    // the row that was read is not overwritten. Otherwise the listed update
                    // columns are overwritten in place.
                    if (aData.NeedBackup)
                    {
                        cmdSource = mobileShortSublinksDal.GetInsertCommand(_DBHelper.Conn);
                    }
                    else
                    {
                        cmdSource = mobileShortSublinksDal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns.ToArray());
                    }
                    using (DbCommand tempCmd = mobileShortSublinksDal.GetSelectCommand(_DBHelper.Conn, _SqlWhere, null, null, null))
                    {
                        using (DbCommand TagCmd = mobileShortSublinksDal.GetDefaultTagCommand(_DBHelper.Conn, 0L))
                        {
                            using (DbDataReader aReader = mobileShortSublinksDal.ExecuteReader(tempCmd))
                            {
                                if (aReader != null)
                                {
                                    while (aReader.Read())
                                    {
                                        if (_TaskResult == false)
                                        {
                                            return;
                                        }
                                        if (aComm.IsCancel)
                                        {
                                            return;
                                        }
                                        MMobileShortSublinks aModel = new MMobileShortSublinks();
                                        ReaderToModel(aReader, aModel, null);
                                        // A false result means the regex changed nothing in this
                                        // row, so it only advances progress.
                                        if (!ReplaceWordInFields(aModel, _Regex, aData))
                                        {
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                        }
                                        else
                                        {
                                            // Backup path order: insert defaults first, then the
                                            // optional repeat handling, then UpdateBak. All run
                                            // before validation, so ToValid sees the final values.
                                            if (aData.NeedBackup)
                                            {
                                                SetAddDefault(aKey, aModel);
                                                if (_NeedRepeat)
                                                {
                                                    UpdateRepeat(aModel);
                                                }
                                                UpdateBak(aModel);
                                            }
                                            else
                                            {
                                                // The in-place path keeps the row's identity and
                                                // only stamps the shared task time before the
                                                // optional repeat handling.
                                                aModel.LastUpdateTime = _UpdateTime;
                                                if (_NeedRepeat)
                                                {
                                                    UpdateRepeat(aModel);
                                                }
                                            }
                                            List<ValidResult> validResults = ToValid(aKey, aModel);
                                            // Null when validation finds nothing; the merge below
                                            // then clears stale entries through MatchColumn6
                                            // instead of adding new ones.
                                            List<LocalStatusModel> validStatus = null;
                                            if (validResults != null && validResults.Count > 0)
                                            {
                                                validStatus = new List<LocalStatusModel>();
                                                foreach (ValidResult validResult in validResults)
                                                {
                                                    LocalStatusModel statusModel = new LocalStatusModel()
                                                    {
                                                        ColumnName = validResult.ColumnName,
                                                        ErrorCode = validResult.ErrorCode
                                                    };
                                                    validStatus.Add(statusModel);
                                                }
                                            }
                                            List<LocalStatusModel> statusList = JsonHelper.Deserialize<List<LocalStatusModel>>(aModel.LocalStatus);
                                            // Same merge as the other workers: new errors replace
                                            // old entries chosen by the cached predicate, and
                                            // having no errors removes the entries that predicate
                                            // matches.
                                            if (validStatus != null && validStatus.Count > 0)
                                            {
                                                if (statusList == null)
                                                {
                                                    statusList = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    statusList.RemoveAll(ColumnPredicateCache.Instance.MatchColumn5);
                                                }
                                                statusList.AddRange(validStatus);
                                            }
                                            else if (statusList != null)
                                            {
                                                statusList.RemoveAll(ColumnPredicateCache.Instance.MatchColumn6);
                                            }
                                            if (statusList == null || statusList.Count == 0)
                                            {
                                                aModel.LocalStatus = "";
                                            }
                                            else
                                            {
                                                aModel.LocalStatus = JsonHelper.SerializeObject(statusList);
                                            }
                                            // A Default tag becomes Update on both paths before
                                            // the row is written.
                                            if (aModel.Tag == ETagType.Default)
                                            {
                                                aModel.Tag = ETagType.Update;
                                            }
                                            // Records the group UUID, as both key and value, only
                                            // when backup or repeat handling could affect other
                                            // rows of that group.
                                            if (_NeedRepeat || aData.NeedBackup)
                                            {
                                                _ParentDic[aModel.GroupUUID] = aModel.GroupUUID;
                                            }
                                            if (aData.NeedBackup)
                                            {
                                                // The backup row goes through the insert command
                                                // with every parameter of the model bound.
                                                mobileShortSublinksDal.SetParameter(cmdSource, aModel);
                                                mobileShortSublinksDal.ExecuteNonQuery(cmdSource);
                                            }
                                            else
                                            {
                                                // The UUID key is bound first, then the update
                                                // columns, before the update executes for this row.
                                                mobileShortSublinksDal.SetParameter(cmdSource, StringTable.StringTable.dFpVGWpYY4(27442), aModel.UUID);
                                                mobileShortSublinksDal.SetParameter(cmdSource, aModel, _UpdateColumns.ToArray());
                                                mobileShortSublinksDal.ExecuteNonQuery(cmdSource);
                                                // The tag command runs only on the in-place path,
                                                // and only when IgnoreTagCheck is 0; inserted backup
                                                // rows skip it.
                                                if (EditorConfig.IgnoreTagCheck == 0)
                                                {
                                                    mobileShortSublinksDal.SetParameter(TagCmd, StringTable.StringTable.dFpVGWpYY4(27442), aModel.UUID);
                                                    mobileShortSublinksDal.ExecuteNonQuery(TagCmd);
                                                }
                                            }
                                            // Only backup inserts create a new row, so only they
                                            // are added to the grid index.
                                            if (aData.NeedBackup)
                                            {
                                                _GridAgent.Add(EDataType.MobileShortSublinks, aModel.GroupUUID, aModel.UUID);
                                            }
                                            // Every changed row marks its group in the tree
                                            // status, counts toward progress and counts as one
                                            // success.
                                            _TreeStatus.Add(EDataType.MobileShortSublinks, aModel.GroupUUID);
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                            MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logs the failure and clears the shared flag, so other batches of this task
                    // stop at their next check.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        private sealed partial class SublinkInsertWorker
        {
            /// <summary>
            /// Holds the per-task state for a word-insert edit. Its fields mirror
            /// SublinkReplaceWorker's, except that no regex is held and aData is a
            /// WordInsertEditModel.
            /// </summary>
            public TaskCommand aComm;
            public WordInsertEditModel aData;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;
            public bool _TaskResult;
            /// <summary>
            /// Lists the columns an in-place write would set; any column not in this list keeps its
            /// stored value.
            /// </summary>
            public List<string> _UpdateColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public bool _NeedRepeat;
            /// <summary>
            /// Holds a single time for the whole task, so all rows written by the same task share
            /// one LastUpdateTime.
            /// </summary>
            public DateTime _UpdateTime;
            /// <summary>
            /// Collects touched group UUIDs from concurrent batches, with each group UUID stored as
            /// both key and value.
            /// </summary>
            public ConcurrentDictionary<long, long> _ParentDic;
        }
    }
}
