/*
 * Batch workers for window records: moving them into another group, copying them into a group,
 * importing them from another database, and applying a URL edit. Each worker takes one batch of
 * UUIDs, selects those rows, and handles them one reader row at a time. Per-job data lives in a
 * state object that every batch call for the job shares: the success flag, the cancel command, the
 * progress counters and the grid and tree trackers. Each row is checked against the success flag
 * and cancellation before it is processed. Any exception is logged and clears the flag, and later
 * rows and batches then stop at their next check.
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
    public partial class BWindows
    {
        #region 批量移动

        /// <summary>
        /// Job-wide state for a batch move, shared by every CopyWindowsWorker call of the same job,
        /// so its flag, counters and dictionary add up across batches.
        /// </summary>
        private sealed class CopyWindowsState
        {
            public TaskCommand aComm;
            public Factory.DBHelper _DBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// Cleared by any batch that throws. Every batch reads it before each row, so one
            /// failure stops the rest of the job at the next row check.
            /// </summary>
            public bool _TaskResult;
            /// <summary>
            /// Column list for the select and for ReaderToModel, so each MWindows built here holds
            /// only these columns.
            /// </summary>
            public SqlColumn[] _SelectColumns;
            /// <summary>
            /// Columns written back when a source row is soft-deleted; the same array builds the
            /// update command and fills its parameters.
            /// </summary>
            public string[] _UpdateColumns;
            /// <summary>
            /// Each group touched by the job, keyed and valued by its own UUID. The indexer
            /// assignment overwrites, so a group touched by many rows is stored only once.
            /// </summary>
            public ConcurrentDictionary<long, long> _ParentDic;
            /// <summary>
            /// Rows handled so far across all batches, passed by reference to
            /// MyTools.CountIncrement and reported against _TaskTotalCount.
            /// </summary>
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
        }

        /// <summary>
        /// Moves one batch of windows into _ParentGroup. Each row is copied under a new UUID, then
        /// its source row is removed or tagged Delete.
        /// </summary>
        private sealed class CopyWindowsWorker
        {
            /// <summary>
            /// Target group; its plan and group keys are stamped on every copy this worker makes.
            /// </summary>
            public MGroup _ParentGroup;
            public CopyWindowsState State;

            /// <summary>
            /// Runs one batch. An empty reader or an early return leaves no partial row, because
            /// each row's copy, index update and source change happen in sequence before the
            /// counter moves.
            /// </summary>
            internal void CopyWindows(List<long> taskUuid)
            {
                try
                {
                    // Skips the whole batch when an earlier batch of the same job already failed.
                    if (!State._TaskResult)
                    {
                        return;
                    }

                    if (State.aComm.IsCancel)
                    {
                        return;
                    }

                    #region 组装SQL语句

                    List<SqlWhere> sqlWhere = new List<SqlWhere>();
                    // A single UUID-contains condition selects exactly this batch's rows.
                    SqlWhere where = windowsDal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_Windows.UUID), taskUuid);
                    sqlWhere.Add(where);

                    #endregion 组装SQL语句

                    // All commands are built once per batch and reused for every row by resetting
                    // their parameters. The using blocks dispose them even on an early return.
                    using (DbCommand sourceCmd = windowsDal.GetSelectCommand(State._DBHelper.Conn, sqlWhere, null, null, State._SelectColumns))
                    {
                        using (DbCommand updCmd = windowsDal.GetUpdateCommand(State._DBHelper.Conn, 0, State._UpdateColumns))
                        {
                            using (DbCommand deleteCmd = windowsDal.GetDeleteCommand(State._DBHelper.Conn, 0))
                            {
                                using (DbDataReader aDataReader = windowsDal.ExecuteReader(sourceCmd))
                                {
                                    // A null reader is treated as an empty batch: nothing is
                                    // copied and progress does not move.
                                    if (aDataReader != null)
                                    {
                                        while (aDataReader.Read())
                                        {
                                            // Checked again for every row so a failure or cancel
                                            // in another batch ends this one mid-way. Rows already
                                            // moved stay moved.
                                            if (!State._TaskResult)
                                            {
                                                return;
                                            }

                                            if (State.aComm.IsCancel)
                                            {
                                                return;
                                            }

                                            #region 获取值

                                            MWindows aData = new MWindows();
                                            // Fills only the _SelectColumns fields, so later steps
                                            // may rely only on those columns, such as UUID, Tag
                                            // and GroupUUID.
                                            ReaderToModel(aDataReader, aData, State._SelectColumns);

                                            #endregion 获取值

                                            #region 生成新UUID并修改

                                            // A fresh UUID for the copy, taken from the generator
                                            // for this job's key.
                                            long newUUID = GuidFactory.GetGuid(State.aKey);

                                            // Builds a copy of the source row re-parented to the
                                            // target group's plan and group keys under the new
                                            // UUID. A new command is built per row because the
                                            // source UUID and the new UUID differ on each row.
                                            DbCommand copyCmd = windowsDal.GetCopyCommand(
                                                    State._DBHelper.Conn
                                                    //复制对象UUID
                                                    , aData.UUID
                                                    //新的工程主键
                                                    , _ParentGroup.PlanUUID
                                                    , _ParentGroup.PlanID
                                                    //新的分组数据
                                                    , _ParentGroup.UUID
                                                    , _ParentGroup.ID
                                                    //新的UUID
                                                    , newUUID
                                                );

                                            windowsDal.ExecuteNonQuery(copyCmd);

                                            // Registers the new UUID under the target group in the
                                            // grid index, and marks the target group as edited in
                                            // the tree status.
                                            State._GridAgent.Add(EDataType.Windows, _ParentGroup.UUID, newUUID);
                                            State._TreeStatus.Add(EDataType.Windows, _ParentGroup.UUID);
                                            // Records the target group under its own UUID; the
                                            // source group gets its own entry further below.
                                            State._ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;

                                            #endregion 生成新UUID并修改

                                            #region 源数据处理

                                            // The source row is handled by its tag. A row still
                                            // tagged Add is deleted outright and dropped from the
                                            // grid index. Any other row is kept, tagged Delete and
                                            // timestamped, and only _UpdateColumns are written.
                                            if (aData.Tag == ETagType.Add)
                                            {
                                                State._GridAgent.Delete(EDataType.Windows, aData.UUID);

                                                // Binds the source UUID to the reused delete command
                                                // before it runs; without this it would run with the
                                                // previous row's UUID.
                                                windowsDal.SetParameter(
                                                    deleteCmd,
                                                    nameof(JW_Windows.UUID),
                                                    aData.UUID);

                                                windowsDal.ExecuteNonQuery(deleteCmd);
                                            }
                                            else
                                            {
                                                // Tag and LastUpdateTime must be set on the model
                                                // before the column parameters are bound, since
                                                // SetParameter reads them from aData.
                                                aData.Tag = ETagType.Delete;
                                                aData.LastUpdateTime = DateTime.Now;

                                                // The key parameter is set first, then the column
                                                // values from aData. Both must be rebound on every
                                                // row because updCmd is shared.
                                                windowsDal.SetParameter(
                                                    updCmd,
                                                    nameof(JW_Windows.UUID),
                                                    aData.UUID);

                                                windowsDal.SetParameter(
                                                    updCmd,
                                                    aData,
                                                    State._UpdateColumns);

                                                windowsDal.ExecuteNonQuery(updCmd);
                                            }

                                            // The source group is flagged as well, so both the
                                            // group the window left and the group it entered show
                                            // as edited.
                                            State._TreeStatus.Add(EDataType.Windows, aData.GroupUUID);
                                            State._ParentDic[aData.GroupUUID] = aData.GroupUUID;

                                            #endregion 源数据处理

                                            // Progress counts only rows whose copy and source
                                            // change both finished. For example, with a total of
                                            // 200, the 50th finished row reports 50 of 200.
                                            MyTools.CountIncrement(ref State._TaskCurrentCount);
                                            State.aComm.ReportValue(State._TaskCurrentCount, State._TaskTotalCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception is not rethrown. Callers learn of the failure only through
                    // _TaskResult, and rows done before the failure are not rolled back here.
                    LogContext.GetLogger().Print.Error(ex);
                    State._TaskResult = false;
                }
            }
        }

        #endregion 批量移动

        #region 批量复制

        /// <summary>
        /// Job-wide state for a batch copy. It has no update columns because source rows are never
        /// changed.
        /// </summary>
        private sealed class CopyGroupState
        {
            /// <summary>
            /// Connection used both to read the source rows and to write the copies.
            /// </summary>
            public Factory.DBHelper _DBHelper;
            public TaskCommand aComm;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public SqlColumn[] _SelectColumns;
            /// <summary>
            /// Set false by a failing batch. It is checked per row only, so a batch that starts
            /// after a failure runs its select before stopping at the first row.
            /// </summary>
            public bool _TaskResult;
            public ConcurrentDictionary<long, long> _ParentDic;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
        }

        /// <summary>
        /// Copies one batch of windows into _ParentGroup under new UUIDs and leaves the source rows
        /// untouched.
        /// </summary>
        private sealed class CopyGroupWorker
        {
            public MGroup _ParentGroup;
            public CopyGroupState State;

            /// <summary>
            /// Unlike CopyWindows, there is no check before the select, so cancellation and failure
            /// are seen only once the first row is read.
            /// </summary>
            internal void CopyGroupWindows(List<long> taskUuid)
            {
                try
                {
                    #region 组装SQL语句

                    List<SqlWhere> sqlWhere = new List<SqlWhere>();
                    SqlWhere where = windowsDal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_Windows.UUID), taskUuid);
                    sqlWhere.Add(where);

                    #endregion 组装SQL语句

                    // Selects only _SelectColumns, which is enough here because the copy command
                    // copies the row by its UUID.
                    using (DbCommand sourceCmd = windowsDal.GetSelectCommand(State._DBHelper.Conn, sqlWhere, null, null, State._SelectColumns))
                    {
                        using (DbDataReader sourceDataReader = windowsDal.ExecuteReader(sourceCmd))
                        {
                            if (sourceDataReader != null)
                            {
                                while (sourceDataReader.Read())
                                {
                                    // Rows copied before a failure or cancel stay in the target
                                    // group.
                                    if (!State._TaskResult)
                                    {
                                        return;
                                    }

                                    if (State.aComm.IsCancel)
                                    {
                                        return;
                                    }

                                    #region 获取值

                                    MWindows aData = new MWindows();
                                    ReaderToModel(sourceDataReader, aData, State._SelectColumns);

                                    #endregion 获取值

                                    #region 生成新UUID并修改

                                    long newUUID = GuidFactory.GetGuid(State.aKey);

                                    // A new copy command is built for each row. It carries the
                                    // source UUID, the target plan and group keys, and the new
                                    // UUID.
                                    DbCommand copyCmd = windowsDal.GetCopyCommand(
                                            State._DBHelper.Conn
                                            //复制对象UUID
                                            , aData.UUID
                                            //新的工程主键
                                            , _ParentGroup.PlanUUID
                                            , _ParentGroup.PlanID
                                            //新的分组数据
                                            , _ParentGroup.UUID
                                            , _ParentGroup.ID
                                            //新的UUID
                                            , newUUID
                                        );

                                    windowsDal.ExecuteNonQuery(copyCmd);

                                    // Only the target group is recorded in the grid, the tree
                                    // status and _ParentDic, because the source group does not
                                    // change.
                                    State._GridAgent.Add(EDataType.Windows, _ParentGroup.UUID, newUUID);
                                    State._TreeStatus.Add(EDataType.Windows, _ParentGroup.UUID);
                                    State._ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;

                                    #endregion 生成新UUID并修改

                                    // Each row adds one to the shared counter, so the reported
                                    // value climbs across all batches toward _TaskTotalCount.
                                    MyTools.CountIncrement(ref State._TaskCurrentCount);
                                    State.aComm.ReportValue(State._TaskCurrentCount, State._TaskTotalCount);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logs and clears the shared flag; other batches stop at their next row check.
                    LogContext.GetLogger().Print.Error(ex);
                    State._TaskResult = false;
                }
            }
        }

        #endregion 批量复制

        #region 跨库导入

        /// <summary>
        /// Job-wide state for importing windows from one database into another. Rows are read
        /// through _SourceDBHelper and inserted through _TargetDBHelper.
        /// </summary>
        private sealed class ImportWindowsState
        {
            public TaskCommand aComm;
            public Factory.DBHelper _SourceDBHelper;
            public Factory.DBHelper _TargetDBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public bool _TaskResult;
            /// <summary>
            /// Passed with _PCPara and _MPara to UpdateTrackPara for each imported row.
            /// </summary>
            public List<string> _ValidColumns;
            public string _PCPara;
            public string _MPara;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
        }

        /// <summary>
        /// Imports one batch of windows from the source database into _ParentGroup in the target
        /// database.
        /// </summary>
        private sealed class AcrossDatabasesGroupContext
        {
            public MGroup _ParentGroup;
            public ImportWindowsState State;

            /// <summary>
            /// For each source row it re-parents the model, applies add defaults, merges fresh
            /// validation results into LocalStatus, updates tracking parameters and inserts the
            /// row.
            /// </summary>
            internal void ImportWindows(List<long> taskUuid)
            {
                try
                {
                    if (!State._TaskResult)
                    {
                        return;
                    }

                    if (State.aComm.IsCancel)
                    {
                        return;
                    }

                    #region 组装SQL语句

                    List<SqlWhere> sqlWhere = new List<SqlWhere>();
                    SqlWhere where = windowsDal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_Windows.UUID), taskUuid);
                    sqlWhere.Add(where);

                    #endregion 组装SQL语句

                    // Passes no column list, so the model is filled with whatever columns the
                    // select returns. The insert needs the whole row, not a subset.
                    using (DbCommand sourceCmd = windowsDal.GetSelectCommand(State._SourceDBHelper.Conn, sqlWhere, null, null, null))
                    {
                        // One insert command on the target connection, reused for every row with
                        // fresh parameters.
                        using (DbCommand insCmd = windowsDal.GetInsertCommand(State._TargetDBHelper.Conn))
                        {
                            using (DbDataReader sourceDataReader = windowsDal.ExecuteReader(sourceCmd))
                            {
                                if (sourceDataReader != null)
                                {
                                    while (sourceDataReader.Read())
                                    {
                                        // A new filter is made per row; its column list is
                                        // assigned in the check region before either predicate is
                                        // used.
                                        TrackedColumnFilter filter = new TrackedColumnFilter();

                                        if (!State._TaskResult)
                                        {
                                            return;
                                        }

                                        if (State.aComm.IsCancel)
                                        {
                                            return;
                                        }

                                        #region 获取值

                                        MWindows aData = new MWindows();
                                        // No column list is given, which matches the select above
                                        // it.
                                        ReaderToModel(sourceDataReader, aData, null);

                                        // The imported row takes the target group's plan and group
                                        // keys in place of the source database's keys. This is
                                        // done before defaults and validation see the model.
                                        aData.GroupID = _ParentGroup.ID;
                                        aData.GroupUUID = _ParentGroup.UUID;
                                        aData.PlanID = _ParentGroup.PlanID;
                                        aData.PlanUUID = _ParentGroup.PlanUUID;

                                        #endregion 获取值

                                        string localStatus = aData.LocalStatus;

                                        // Applies the add defaults for this job's key to the model
                                        // before validation runs.
                                        SetAddDefault(State.aKey, aData);

                                        #region  检查

                                        // The four column names whose LocalStatus entries the
                                        // filter manages, read from the string table.
                                        filter._Cols = new List<string>
                                        {
                                            StringTable.StringTable.dFpVGWpYY4(65944),
                                            StringTable.StringTable.dFpVGWpYY4(65956),
                                            StringTable.StringTable.dFpVGWpYY4(65968),
                                            StringTable.StringTable.dFpVGWpYY4(65980),
                                        };

                                        // Validation results become LocalStatusModel entries
                                        // holding the column name and error code. Here locals is
                                        // always a list, possibly empty.
                                        List<ValidResult> res = ToValid(State.aKey, aData);
                                        List<LocalStatusModel> locals = new List<LocalStatusModel>();
                                        List<LocalStatusModel> olds;
                                        if (res != null && res.Count > 0)
                                        {
                                            foreach (ValidResult vr in res)
                                            {
                                                LocalStatusModel temp = new LocalStatusModel();
                                                temp.ColumnName = vr.ColumnName;
                                                temp.ErrorCode = vr.ErrorCode;
                                                locals.Add(temp);
                                            }
                                        }

                                        // Merges the stored LocalStatus with the new results. With
                                        // new errors, old entries for managed columns are dropped
                                        // and the new ones appended. Without errors, the managed
                                        // entries are dropped and others kept. For example, old
                                        // entries for a managed column A and an unmanaged column
                                        // B, plus a new error on A, give old B followed by new A.
                                        olds = JsonHelper.Deserialize<List<LocalStatusModel>>(aData.LocalStatus);
                                        if (locals != null && locals.Count > 0)
                                        {
                                            if (olds == null)
                                            {
                                                olds = new List<LocalStatusModel>();
                                            }
                                            else
                                            {
                                                // Old entries are removed only when new results
                                                // exist. When there are none, the branch below
                                                // strips managed entries without adding any.
                                                olds.RemoveAll(filter.IsTrackedColumn);
                                            }
                                            olds.AddRange(locals);
                                        }
                                        else if (olds != null)
                                        {
                                            olds.RemoveAll(filter.IsOtherTrackedColumn);
                                        }

                                        // An empty or missing list is stored as an empty string,
                                        // never as an empty JSON array.
                                        if (olds == null || olds.Count == 0)
                                        {
                                            localStatus = "";
                                        }
                                        else
                                        {
                                            localStatus = JsonHelper.SerializeObject(olds);
                                        }
                                        aData.LocalStatus = localStatus;

                                        // Runs after LocalStatus is final and before the insert,
                                        // so the inserted row carries both.
                                        UpdateTrackPara(State.aKey, aData, State._ValidColumns, State._PCPara, State._MPara);

                                        #endregion  检查

                                        #region  写入FMDB

                                        // The insert parameters are filled from the whole model,
                                        // including the re-parented keys and the merged status.
                                        windowsDal.SetParameter(insCmd, aData);
                                        windowsDal.ExecuteNonQuery(insCmd);

                                        // Registers the inserted row under its new group in the
                                        // grid index. The tree status and a parent dictionary are
                                        // not updated by this worker.
                                        State._GridAgent.Add(EDataType.Windows, aData.GroupUUID, aData.UUID);

                                        #endregion  写入FMDB

                                        MyTools.CountIncrement(ref State._TaskCurrentCount);
                                        State.aComm.ReportValue(State._TaskCurrentCount, State._TaskTotalCount);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The row being handled when the exception occurred is not inserted. Rows
                    // inserted earlier in the batch remain in the target database.
                    LogContext.GetLogger().Print.Error(ex);
                    State._TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Holds the column list for the LocalStatus merge. Both methods are passed to
        /// List.RemoveAll and return whether an entry's ColumnName is in _Cols.
        /// </summary>
        private sealed class TrackedColumnFilter
        {
            /// <summary>
            /// Must be set before either predicate runs, since both call _Cols.Contains.
            /// </summary>
            public List<string> _Cols;

            internal bool IsTrackedColumn(LocalStatusModel e)
            {
                return _Cols.Contains(e.ColumnName);
            }

            internal bool IsOtherTrackedColumn(LocalStatusModel e)
            {
                return _Cols.Contains(e.ColumnName);
            }
        }

        /// <summary>
        /// Same shape as TrackedColumnFilter: both predicates test whether an entry's ColumnName is
        /// in _Cols.
        /// </summary>
        private sealed class RowStatusFilter
        {
            public List<string> _Cols;

            internal bool IsTrackedColumn(LocalStatusModel e)
            {
                return _Cols.Contains(e.ColumnName);
            }

            internal bool IsOtherTrackedColumn(LocalStatusModel e)
            {
                return _Cols.Contains(e.ColumnName);
            }
        }

        #endregion 跨库导入

        #region 批量编辑－URL

        /// <summary>
        /// Holds both the job state and the worker method for a batch URL edit, so each batch call
        /// runs on the shared object directly.
        /// </summary>
        private sealed class UpdateWindowsState
        {
            public TaskCommand aComm;
            public Factory.DBHelper _DBHelper;
            /// <summary>
            /// The URL edit applied to every selected row through URLEditFun.
            /// </summary>
            public URLEditModel aData;
            public DBKey aKey;
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// SuccessCount counts only rows the edit actually changed and wrote, while
            /// _TaskCurrentCount counts every row read.
            /// </summary>
            public AdvEditResult _EditResult;
            public bool _TaskResult;
            public List<string> _UpdateColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            /// <summary>
            /// One timestamp for the whole job, so every row edited in the run gets the same
            /// LastUpdateTime.
            /// </summary>
            public DateTime _UpdateTime;

            /// <summary>
            /// Applies the URL edit to one batch of windows and writes back only _UpdateColumns for
            /// the rows it changes.
            /// </summary>
            internal void UpdateWindows(List<long> taskUuid)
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

                    #region 组装SQL语句

                    List<SqlWhere> sqlWhere = new List<SqlWhere>();
                    SqlWhere where = windowsDal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_Windows.UUID), taskUuid);
                    sqlWhere.Add(where);

                    #endregion 组装SQL语句

                    using (DbCommand sourceCmd = windowsDal.GetSelectCommand(_DBHelper.Conn, sqlWhere, null, null, null))
                    {
                        // The update column list is turned into an array for the command here and
                        // again for each row's parameters.
                        using (DbCommand updCmd = windowsDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                        {
                            using (DbCommand defaultCmd = windowsDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (DbDataReader sourceDataReader = windowsDal.ExecuteReader(sourceCmd))
                                {
                                    if (sourceDataReader != null)
                                    {
                                        while (sourceDataReader.Read())
                                        {
                                            if (!_TaskResult)
                                            {
                                                return;
                                            }

                                            if (aComm.IsCancel)
                                            {
                                                return;
                                            }

                                            #region 获取值

                                            MWindows aSourceData = new MWindows();
                                            ReaderToModel(sourceDataReader, aSourceData, null);

                                            #endregion 获取值

                                            // When URLEditFun reports no change, the row is
                                            // counted for progress only and is neither validated
                                            // nor written. For example, with 10 rows of which 4
                                            // change, progress reaches 10 and SuccessCount grows
                                            // by 4.
                                            if (!URLEditFun(aSourceData, aData))
                                            {
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            }
                                            else
                                            {
                                                #region  检查

                                                // Revalidates the edited model. locals stays null
                                                // when validation returns nothing, and the null
                                                // check below covers that case.
                                                List<ValidResult> res = ToValid(aKey, aSourceData);
                                                List<LocalStatusModel> locals = null;
                                                List<LocalStatusModel> olds;
                                                if (res != null && res.Count > 0)
                                                {
                                                    locals = new List<LocalStatusModel>();
                                                    foreach (ValidResult vr in res)
                                                    {
                                                        LocalStatusModel temp = new LocalStatusModel();
                                                        temp.ColumnName = vr.ColumnName;
                                                        temp.ErrorCode = vr.ErrorCode;
                                                        locals.Add(temp);
                                                    }
                                                }

                                                olds = JsonHelper.Deserialize<List<LocalStatusModel>>(aSourceData.LocalStatus);
                                                if (locals != null && locals.Count > 0)
                                                {
                                                    if (olds == null)
                                                    {
                                                        olds = new List<LocalStatusModel>();
                                                    }
                                                    else
                                                    {
                                                        // Removes old entries matched by the cached
                                                        // ColumnPredicates predicate, which is created on
                                                        // first use and reused after that. The branch
                                                        // without new errors uses the other cached
                                                        // predicate.
                                                        olds.RemoveAll(ColumnPredicates.ColumnPredicate5 ?? (ColumnPredicates.ColumnPredicate5 = new Predicate<LocalStatusModel>(ColumnPredicates.Instance.MatchColumn5)));
                                                    }
                                                    olds.AddRange(locals);
                                                }
                                                else if (olds != null)
                                                {
                                                    olds.RemoveAll(ColumnPredicates.ColumnPredicate6 ?? (ColumnPredicates.ColumnPredicate6 = new Predicate<LocalStatusModel>(ColumnPredicates.Instance.MatchColumn6)));
                                                }

                                                if (olds == null || olds.Count == 0)
                                                {
                                                    // An empty result is stored as an empty string
                                                    // instead of an empty JSON array.
                                                    aSourceData.LocalStatus = "";
                                                }
                                                else
                                                {
                                                    aSourceData.LocalStatus = JsonHelper.SerializeObject(olds);
                                                }

                                                #endregion  检查

                                                #region 源数据处理

                                                // Only Default rows become Update; rows already
                                                // tagged Add, Update or Delete keep their tag.
                                                if (aSourceData.Tag == ETagType.Default)
                                                {
                                                    aSourceData.Tag = ETagType.Update;
                                                }

                                                aSourceData.LastUpdateTime = _UpdateTime;

                                                // Binds the UUID key and then the column values.
                                                // Both are rebound per row because updCmd is shared
                                                // by the batch.
                                                windowsDal.SetParameter(
                                                    updCmd,
                                                    nameof(JW_Windows.UUID),
                                                    aSourceData.UUID);

                                                windowsDal.SetParameter(
                                                    updCmd,
                                                    aSourceData,
                                                    _UpdateColumns.ToArray());

                                                windowsDal.ExecuteNonQuery(updCmd);

                                                // When EditorConfig.IgnoreTagCheck is 0, the row's
                                                // UUID is also passed to the command built by
                                                // GetDefaultTagCommand, which runs after the update.
                                                if (EditorConfig.IgnoreTagCheck == 0)
                                                {
                                                    windowsDal.SetParameter(
                                                        defaultCmd,
                                                        nameof(JW_Windows.UUID),
                                                        aSourceData.UUID);

                                                    windowsDal.ExecuteNonQuery(defaultCmd);
                                                }

                                                // Marks the row's own group as edited; a URL edit
                                                // does not move rows between groups.
                                                _TreeStatus.Add(EDataType.Windows, aSourceData.GroupUUID);

                                                #endregion 源数据处理

                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                // Counted only after the update has run, so a row
                                                // that throws is not counted as a success.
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
                    // Logs the error and clears the shared flag, so this and other batches stop at
                    // their next row check.
                    _TaskResult = false;
                }
            }
        }

        #endregion 批量编辑－URL

        #region 批量编辑－图片

        private sealed partial class ImageEditContext
        {
            /// <summary>
            /// Job state for the batch image edit, laid out like UpdateWindowsState but holding an
            /// ImageEditModel.
            /// </summary>
            public TaskCommand aComm;
            public Factory.DBHelper _DBHelper;
            public ImageEditModel aData;
            public DBKey aKey;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;
            public bool _TaskResult;
            public List<string> _UpdateColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            /// <summary>
            /// One timestamp shared by every row edited in the run.
            /// </summary>
            public DateTime _UpdateTime;
        }

        #endregion 批量编辑－图片
    }
}
