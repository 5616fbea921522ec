/*
 * Copies short-guide rows and rewrites their URL fields in batches, with each batch given as a
 * list of row UUIDs. Each worker selects the rows whose UUID is in its list, reads them one at a
 * time and writes each one back with a command it builds or reuses. It then advances a progress
 * counter shared across batches and reports it. Before each row, a worker checks a shared result
 * flag and the task's cancel flag. Any exception is logged and clears the flag, so the current
 * batch and any batch checking afterwards stop early. Context objects hold the connections, key,
 * counters and status trackers that all batches of one task share.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    public partial class BShortGuides
    {
        #region 复制

        private sealed partial class CopyWithinPlanGroupState
        {
            /// <summary>
            /// Copies the listed rows into _ParentGroup within one database, giving each copy a new
            /// UUID. Unlike the other workers, the result and cancel flags are checked only inside
            /// the row loop, so the select always runs first.
            /// </summary>
            internal void CopyGuides(List<long> taskUuid)
            {
                try
                {
                    List<SqlWhere> listWhere = new List<SqlWhere>();
                    // Limits the select to rows whose UUID is in taskUuid.
                    listWhere.Add(shortGuidesDal.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CShortGuides.UUID, taskUuid));
                    // Only Context._SelectColumns are read, because the copy itself is done by a
                    // database command and the model needs little more than the source UUID.
                    using (DbCommand aCommand = shortGuidesDal.GetSelectCommand(Context._DBHelper.Conn, listWhere, null, null, Context._SelectColumns))
                    {
                        using (DbDataReader objTarget = shortGuidesDal.ExecuteReader(aCommand))
                        {
                            // A null reader is treated as no rows, and the method returns without
                            // touching any counter.
                            if (objTarget != null)
                            {
                                while (objTarget.Read())
                                {
                                    // _TaskResult is shared, so a failure in any other batch
                                    // clears it and this loop stops at its next row.
                                    if (!Context._TaskResult)
                                    {
                                        return;
                                    }

                                    if (Context.aComm.IsCancel)
                                    {
                                        return;
                                    }
                                    MShortGuides aNewModel = new MShortGuides();
                                    // This overload fills only the selected columns, so other
                                    // model fields keep their defaults.
                                    ReaderToModel(objTarget, aNewModel, Context._SelectColumns);
                                    long aNewUUID = GuidFactory.GetGuid(Context.aKey);
                                    // The copy command duplicates the source row (aNewModel.UUID)
                                    // under the parent group's plan and group IDs, and stores it
                                    // as aNewUUID; the model is not written back.
                                    DbCommand aCommandTarget = shortGuidesDal.GetCopyCommand(Context._DBHelper.Conn, aNewModel.UUID, _ParentGroup.PlanUUID, _ParentGroup.PlanID, _ParentGroup.UUID, _ParentGroup.ID, aNewUUID);
                                    shortGuidesDal.ExecuteNonQuery(aCommandTarget);
                                    // Records the new row under the parent group so the grid index
                                    // includes the copy.
                                    Context._GridAgent.Add(EDataType.ShortGuides, _ParentGroup.UUID, aNewUUID);
                                    Context._TreeStatus.Add(EDataType.ShortGuides, _ParentGroup.UUID);
                                    // Used as a set of affected parent groups: key and value are
                                    // the same UUID, and indexer assignment overwrites, so
                                    // repeated rows in one group leave one entry.
                                    Context._ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;
                                    // Passed by ref so the helper updates the shared field itself;
                                    // for example, after the 3rd of 10 rows the report is (3, 10).
                                    MyTools.CountIncrement(ref Context._TaskCurrentCount);
                                    Context.aComm.ReportValue(Context._TaskCurrentCount, Context._TaskTotalCount);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);
                    // Clearing the shared flag makes every worker that checks it afterwards return
                    // without doing more work.
                    Context._TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Holds the state shared by every CopyFromOtherPlanGroupState batch of one copy task; rows
        /// are read through _SourceDBHelper and written through _TargetDBHelper.
        /// </summary>
        private sealed class CopyTaskContext
        {
            public Editor.Domain.Common.TaskCommand aComm;
            public DBHelper _SourceDBHelper;
            public DBHelper _TargetDBHelper;
            public DBKey aKey;
            /// <summary>
            /// Passed with _PCPara and _MPara to UpdateTrackPara for each inserted row.
            /// </summary>
            public List<string> _ValidColumns;
            public string _PCPara;
            public string _MPara;
            public GridIndexFactory _GridAgent;
            /// <summary>
            /// Workers return early when this is false, and any worker sets it to false on an
            /// exception.
            /// </summary>
            public bool _TaskResult;
            public int _TaskCurrentCount;
            /// <summary>
            /// Denominator for progress reports; _TaskCurrentCount is raised once per inserted row.
            /// </summary>
            public int _TaskTotalCount;
        }

        /// <summary>
        /// Copies rows from a source database into _ParentGroup in a target database as new
        /// inserts, recomputing each row's validation status on the way.
        /// </summary>
        private sealed class CopyFromOtherPlanGroupState
        {
            /// <summary>
            /// Destination group whose plan and group IDs overwrite those read from the source row.
            /// </summary>
            public MGroup _ParentGroup;
            public CopyTaskContext Context;

            internal void CopyToTarget(List<long> taskUuid)
            {
                try
                {
                    // Checked before any command is built, so a batch that starts after a failure
                    // or cancel runs no query.
                    if (!Context._TaskResult)
                    {
                        return;
                    }

                    if (Context.aComm.IsCancel)
                    {
                        return;
                    }

                    List<SqlWhere> listWhere = new List<SqlWhere>();
                    listWhere.Add(shortGuidesDal.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CShortGuides.UUID, taskUuid));
                    // No column list is passed here, unlike CopyGuides, because the whole model is
                    // needed to build the insert.
                    using (DbCommand aCommand = shortGuidesDal.GetSelectCommand(Context._SourceDBHelper.Conn, listWhere, null, null, null))
                    {
                        // Built once and reused for every row; only its parameter values change
                        // per row at the SetParameter call.
                        using (DbCommand aCommandTarget = shortGuidesDal.GetInsertCommand(Context._TargetDBHelper.Conn))
                        {
                            using (DbDataReader objTarget = shortGuidesDal.ExecuteReader(aCommand))
                            {
                                if (objTarget != null)
                                {
                                    while (objTarget.Read())
                                    {
                                        // Per-row predicate holder for List.RemoveAll; its column
                                        // list is set further down, before any merge uses it.
                                        LocalStatusAddFilter colFilter = new LocalStatusAddFilter();
                                        if (!Context._TaskResult)
                                        {
                                            return;
                                        }

                                        if (Context.aComm.IsCancel)
                                        {
                                            return;
                                        }
                                        MShortGuides aNewModel = new MShortGuides();
                                        ReaderToModel(objTarget, aNewModel);
                                        // Re-parents the row before SetAddDefault and validation,
                                        // so both see the destination IDs.
                                        aNewModel.GroupID = _ParentGroup.ID;
                                        aNewModel.GroupUUID = _ParentGroup.UUID;
                                        aNewModel.PlanID = _ParentGroup.PlanID;
                                        aNewModel.PlanUUID = _ParentGroup.PlanUUID;
                                        SetAddDefault(Context.aKey, aNewModel);
                                        // The sixteen URL columns (Url11 through Url44) whose old
                                        // status entries are dropped from the copied row's
                                        // LocalStatus before current results are applied.
                                        colFilter._Cols = new List<string>(){
                                                Editor.Domain.EditorDB.TableColumn.CShortGuides.Url11,
                                                Editor.Domain.EditorDB.TableColumn.CShortGuides.Url12,
                                                Editor.Domain.EditorDB.TableColumn.CShortGuides.Url13,
                                                Editor.Domain.EditorDB.TableColumn.CShortGuides.Url14,
                                                Editor.Domain.EditorDB.TableColumn.CShortGuides.Url21,
                                                Editor.Domain.EditorDB.TableColumn.CShortGuides.Url22,
                                                Editor.Domain.EditorDB.TableColumn.CShortGuides.Url23,
                                                Editor.Domain.EditorDB.TableColumn.CShortGuides.Url24,
                                                Editor.Domain.EditorDB.TableColumn.CShortGuides.Url31,
                                                Editor.Domain.EditorDB.TableColumn.CShortGuides.Url32,
                                                Editor.Domain.EditorDB.TableColumn.CShortGuides.Url33,
                                                Editor.Domain.EditorDB.TableColumn.CShortGuides.Url34,
                                                Editor.Domain.EditorDB.TableColumn.CShortGuides.Url41,
                                                Editor.Domain.EditorDB.TableColumn.CShortGuides.Url42,
                                                Editor.Domain.EditorDB.TableColumn.CShortGuides.Url43,
                                                Editor.Domain.EditorDB.TableColumn.CShortGuides.Url44
                                            };
                                        // Re-validates the re-parented row; each result becomes a
                                        // LocalStatusModel with its column name and error code.
                                        List<ValidResult> _ValidResults = ToValid(Context.aKey, aNewModel);
                                        List<LocalStatusModel> _LocalStatus = new List<LocalStatusModel>();
                                        if (_ValidResults != null && _ValidResults.Count > 0)
                                        {
                                            foreach (ValidResult one in _ValidResults)
                                            {
                                                LocalStatusModel statusModel = new LocalStatusModel();
                                                statusModel.ColumnName = one.ColumnName;
                                                statusModel.ErrorCode = one.ErrorCode;
                                                _LocalStatus.Add(statusModel);
                                            }
                                        }
                                        // Status entries carried over from the source row, stored
                                        // as JSON.
                                        List<LocalStatusModel> tJson = JsonHelper.Deserialize<List<LocalStatusModel>>(aNewModel.LocalStatus);
                                        // Merge: when validation found errors, entries for URL
                                        // columns are removed and all new entries appended;
                                        // otherwise only the URL-column entries are removed.
                                        // Example: existing [Url11:e1, Title:e2] and new
                                        // [Url12:e3] give [Title:e2, Url12:e3].
                                        if (_LocalStatus != null && _LocalStatus.Count > 0)
                                        {
                                            if (tJson == null)
                                            {
                                                tJson = new List<LocalStatusModel>();
                                            }
                                            else
                                            {
                                                tJson.RemoveAll(colFilter.MatchesColumnForAdd);
                                            }
                                            tJson.AddRange(_LocalStatus);
                                        }
                                        else
                                        {
                                            if (tJson != null)
                                            {
                                                tJson.RemoveAll(colFilter.MatchesColumnForRemove);
                                            }
                                        }
                                        // An empty or missing list is stored as an empty string
                                        // rather than as an empty JSON array.
                                        if (tJson == null || tJson.Count == 0)
                                        {
                                            aNewModel.LocalStatus = "";
                                        }
                                        else
                                        {
                                            aNewModel.LocalStatus = JsonHelper.SerializeObject(tJson);
                                        }
                                        // Runs after all model changes and before SetParameter, so
                                        // the insert binds the final values.
                                        UpdateTrackPara(Context.aKey, aNewModel, Context._ValidColumns, Context._PCPara, Context._MPara);
                                        shortGuidesDal.SetParameter(aCommandTarget, aNewModel);
                                        shortGuidesDal.ExecuteNonQuery(aCommandTarget);
                                        // Registers the inserted row under its destination group
                                        // in the grid index; this worker does not touch tree
                                        // status or a parent dictionary.
                                        Context._GridAgent.Add(EDataType.ShortGuides, aNewModel.GroupUUID, aNewModel.UUID);
                                        MyTools.CountIncrement(ref Context._TaskCurrentCount);
                                        Context.aComm.ReportValue(Context._TaskCurrentCount, Context._TaskTotalCount);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);
                    Context._TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Predicates for List.RemoveAll: each returns true when an entry's column is in _Cols, so
        /// either one removes exactly those entries.
        /// </summary>
        private sealed class LocalStatusAddFilter
        {
            /// <summary>
            /// Must be set before either predicate runs, since both call Contains on it.
            /// </summary>
            public List<string> _Cols;

            internal bool MatchesColumnForAdd(LocalStatusModel e)
            {
                return _Cols.Contains(e.ColumnName);
            }

            internal bool MatchesColumnForRemove(LocalStatusModel e)
            {
                return _Cols.Contains(e.ColumnName);
            }
        }

        /// <summary>
        /// Same shape as LocalStatusAddFilter: both predicates match entries whose ColumnName is in
        /// _Cols.
        /// </summary>
        private sealed class LocalStatusFilter
        {
            public List<string> _Cols;

            internal bool MatchesColumnKeep(LocalStatusModel e)
            {
                return _Cols.Contains(e.ColumnName);
            }

            internal bool MatchesColumnDrop(LocalStatusModel e)
            {
                return _Cols.Contains(e.ColumnName);
            }
        }

        #endregion

        /// <summary>
        /// Holds the shared state of a URL edit task, and its ApplyUrlEdit applies the edit to one
        /// batch of rows.
        /// </summary>
        private sealed class UrlEditContext
        {
            public Editor.Domain.Common.TaskCommand aComm;
            public DBHelper _DBHelper;
            /// <summary>
            /// Edit request handed to URLEditFun for every row.
            /// </summary>
            public URLEditModel aData;
            public DBKey aKey;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;
            public bool _TaskResult;
            /// <summary>
            /// Used both to build the update command and to bind each row's values, so the two stay
            /// in step.
            /// </summary>
            public List<string> _UpdateColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            /// <summary>
            /// One timestamp written as LastUpdateTime on every edited row of the task.
            /// </summary>
            public DateTime _UpdateTime;

            /// <summary>
            /// Applies the URL edit to each listed row in place, re-validates it, updates its tag
            /// and writes it back.
            /// </summary>
            internal void ApplyUrlEdit(List<long> taskUuid)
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

                    List<SqlWhere> listWhere = new List<SqlWhere>();
                    listWhere.Add(shortGuidesDal.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CShortGuides.UUID, taskUuid));
                    using (DbCommand aCommand = shortGuidesDal.GetSelectCommand(_DBHelper.Conn, listWhere, null, null, null))
                    {
                        // Built with a placeholder UUID of 0; the real UUID is bound per row
                        // before each run.
                        using (DbCommand aCommandTarget = shortGuidesDal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns.ToArray()))
                        {
                            // Also built with 0 and rebound to each row's UUID; it runs only when
                            // tag checking is enabled.
                            using (DbCommand aCommandDefaultTag = shortGuidesDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (DbDataReader objTarget = shortGuidesDal.ExecuteReader(aCommand))
                                {
                                    if (objTarget != null)
                                    {
                                        while (objTarget.Read())
                                        {
                                            if (!_TaskResult)
                                            {
                                                return;
                                            }

                                            if (aComm.IsCancel)
                                            {
                                                return;
                                            }
                                            MShortGuides aNewModel = new MShortGuides();
                                            ReaderToModel(objTarget, aNewModel);
                                            // When URLEditFun returns false, the row is not
                                            // written and not counted as a success, but progress
                                            // still advances so the count can reach the total.
                                            if (!URLEditFun(aNewModel, aData))
                                            {
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                continue;
                                            }
                                            List<ValidResult> _ValidResults = ToValid(aKey, aNewModel);
                                            // Stays null when validation finds nothing, which
                                            // sends the merge below into its removal branch.
                                            List<LocalStatusModel> _LocalStatus = null;
                                            if (_ValidResults != null && _ValidResults.Count > 0)
                                            {
                                                _LocalStatus = new List<LocalStatusModel>();
                                                foreach (ValidResult one in _ValidResults)
                                                {
                                                    LocalStatusModel statusModel = new LocalStatusModel();
                                                    statusModel.ColumnName = one.ColumnName;
                                                    statusModel.ErrorCode = one.ErrorCode;
                                                    _LocalStatus.Add(statusModel);
                                                }
                                            }
                                            List<LocalStatusModel> tJson = JsonHelper.Deserialize<List<LocalStatusModel>>(aNewModel.LocalStatus);
                                            if (_LocalStatus != null && _LocalStatus.Count > 0)
                                            {
                                                if (tJson == null)
                                                {
                                                    tJson = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    // Stale entries matched by the cached predicate are
                                                    // removed before the new results are appended.
                                                    tJson.RemoveAll(ColumnFilterCache.Instance.MatchColumnName5);
                                                }
                                                tJson.AddRange(_LocalStatus);
                                            }
                                            else
                                            {
                                                if (tJson != null)
                                                {
                                                    tJson.RemoveAll(ColumnFilterCache.Instance.MatchColumnName6);
                                                }
                                            }

                                            // As in the copy path, no remaining entries means an
                                            // empty string is stored.
                                            if (tJson == null || tJson.Count == 0)
                                            {
                                                aNewModel.LocalStatus = "";
                                            }
                                            else
                                            {
                                                aNewModel.LocalStatus = JsonHelper.SerializeObject(tJson);
                                            }
                                            // Only a Default tag becomes Update; any other tag is
                                            // left as read.
                                            if (aNewModel.Tag == ETagType.Default)
                                            {
                                                aNewModel.Tag = ETagType.Update;
                                            }
                                            aNewModel.LastUpdateTime = _UpdateTime;
                                            // The UUID is bound separately from the update columns
                                            // so the command targets the row just read.
                                            shortGuidesDal.SetParameter(aCommandTarget, Editor.Domain.EditorDB.TableColumn.CShortGuides.UUID, aNewModel.UUID);
                                            shortGuidesDal.SetParameter(aCommandTarget, aNewModel, _UpdateColumns.ToArray());
                                            shortGuidesDal.ExecuteNonQuery(aCommandTarget);
                                            // With IgnoreTagCheck at 0, the default-tag command
                                            // runs for the same row right after its update.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                shortGuidesDal.SetParameter(aCommandDefaultTag, Editor.Domain.EditorDB.TableColumn.CShortGuides.UUID, aNewModel.UUID);
                                                //更改状态之后 
                                                shortGuidesDal.ExecuteNonQuery(aCommandDefaultTag);
                                            }
                                            // Marks the row's group in the tree status so the tree
                                            // reflects the edit.
                                            _TreeStatus.Add(EDataType.ShortGuides, aNewModel.GroupUUID);
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            // Counts only rows that were actually written, unlike
                                            // the progress counter, which also counts rows skipped
                                            // at URLEditFun.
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
                    LogContext.GetLogger().Print.Error(ex);
                    // Stops this batch and, through the shared flag, any batch that checks it
                    // later.
                    _TaskResult = false;
                }
            }
        }

        #region 单词替换

        private sealed partial class WordReplaceContext
        {
            /// <summary>
            /// State shared by one word-replace task, with the same cancel, result and progress
            /// fields as the other contexts.
            /// </summary>
            public Editor.Domain.Common.TaskCommand aComm;
            public WordReplaceEditModel aData;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;
            public bool _TaskResult;
            public List<string> _UpdateColumns;
            /// <summary>
            /// Pattern kept with the task so it can be reused across batches.
            /// </summary>
            public Regex _Regex;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            /// <summary>
            /// Flag kept on the task state; its use is not part of the code here.
            /// </summary>
            public bool _NeedRepeat;
            public DateTime _UpdateTime;
            /// <summary>
            /// ConcurrentDictionary, so batches running at the same time can add entries without
            /// extra locking.
            /// </summary>
            public ConcurrentDictionary<long, long> _ParentDic;
        }

        #endregion

    }

}
