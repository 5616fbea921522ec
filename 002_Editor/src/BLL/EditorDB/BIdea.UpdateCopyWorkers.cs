/*
 * Runs the per-batch loops that bulk-edit and copy idea records. Each loop receives a list of idea
 * UUIDs, selects those rows, handles them one by one, writes them back through prepared commands
 * and reports progress through a TaskCommand. The edit loops either update the chosen columns in
 * place or, when a backup is requested, insert a new row, and merge fresh validation results into
 * each row's LocalStatus JSON. The copy loop duplicates each row under a target group and then
 * deletes or soft-deletes the source. State objects carry the connection, key, grid index, tree
 * status, counters, group set and success flag, and any exception clears that flag so the loops
 * stop.
 */
namespace Editor.BLL.EditorDB
{
    using App.Logging;
    using Editor.BLL.Factory;
    using Editor.Domain.Common;
    using Editor.Domain.CommEnum;
    using Editor.DalSQLite.EditorDB;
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
    using System.Linq;

    public static partial class BIdea
    {
        private sealed partial class IdeaUpdateState
        {
            /// <summary>
            /// Handles one batch of idea UUIDs. It reads the rows, skips those that fail
            /// DoCompulsoryCheck, prepares each row for backup or for an in-place update, merges
            /// validation errors into LocalStatus, and saves. Skipped rows still advance the
            /// progress counter so the reported value can reach the total, but only saved rows add
            /// to SuccessCount.
            /// </summary>
            internal void RunUpdate(List<long> taskUuid)
            {
                try
                {
                    // A false _TaskResult means an earlier batch threw, so this batch ends before
                    // it opens any command.
                    if (!_TaskResult)
                        return;
                    if (Context.aComm.IsCancel)
                        return;
                    // The only filter is "uuid in taskUuid", so one SELECT returns exactly this
                    // batch's rows.
                    List<SqlWhere> _Where = new List<SqlWhere>();
                    SqlWhere _WhereUUID = IdeaDal.GetWhereContain(ESqlConnectionSign.And, "uuid", taskUuid);
                    _Where.Add(_WhereUUID);
                    DbCommand _SaveCommand = null;
                    // The save command is chosen once per batch. With a backup the whole row is
                    // inserted. Otherwise only _UpdateColumns are updated, keyed by uuid.
                    if (Context.aData.NeedBackup)
                        _SaveCommand = IdeaDal.GetInsertCommand(Context._DBHelper.Conn);
                    else
                        _SaveCommand = IdeaDal.GetUpdateCommand(Context._DBHelper.Conn, 0, _UpdateColumns.ToArray());
                    using (DbCommand _ReaderCommand = IdeaDal.GetSelectCommand(Context._DBHelper.Conn, _Where, null, null))
                    {
                        // The tag command is created for every batch, but it is executed only on
                        // the in-place update path and only when EditorConfig.IgnoreTagCheck is 0.
                        using (DbCommand _TagCommand = IdeaDal.GetDefaultTagCommand(Context._DBHelper.Conn, 0))
                        {
                            using (DbDataReader _Reader = IdeaDal.ExecuteReader(_ReaderCommand))
                            {
                                // If IdeaDal.ExecuteReader gives null, the batch ends without
                                // touching any counter.
                                if (_Reader != null)
                                {
                                    while (_Reader.Read())
                                    {
                                        // The flag and the cancel state are checked again for each
                                        // row. Rows already written stay written, because nothing
                                        // here rolls them back.
                                        if (!_TaskResult)
                                            return;
                                        if (Context.aComm.IsCancel)
                                            return;
                                        MIdea _IdeaInfo = new MIdea();
                                        ReaderToModel(_Reader, _IdeaInfo);
                                        // The plan type is looked up by the row's PlanUUID. The
                                        // shared dictionary is passed by reference, so whatever
                                        // GetDeviceType stores in it or replaces is seen by the
                                        // rows that follow.
                                        EPlanDeviceType iPlanType = GetDeviceType(Context._DBHelper.Conn, _IdeaInfo.PlanUUID, ref _PlanTypes);
                                        // A row that fails the check is neither changed nor saved,
                                        // but it still counts toward progress.
                                        if (!DoCompulsoryCheck(_IdeaInfo, Context.aData, iPlanType))
                                        {
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            Context.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            continue;
                                        }
                                        // On the backup path the row is first reset through
                                        // SetAddDefault with the key, then through UpdateRepeat if
                                        // needed, then through UpdateBak. That order means
                                        // UpdateBak sees the row after the other two have run.
                                        if (Context.aData.NeedBackup)
                                        {
                                            SetAddDefault(Context.aKey, _IdeaInfo);
                                            if (_NeedRepeat)
                                                UpdateRepeat(_IdeaInfo);
                                            UpdateBak(_IdeaInfo);
                                        }
                                        else
                                        {
                                            // In-place updates all get the single _UpdateTime
                                            // value, not the clock time at each row, so every row
                                            // edited in one run shares one timestamp.
                                            _IdeaInfo.LastUpdateTime = _UpdateTime;
                                            if (_NeedRepeat)
                                                UpdateRepeat(_IdeaInfo);
                                        }
                                        // Validation covers only the edited columns
                                        // (aData.Coloums). Each result becomes a LocalStatusModel
                                        // holding just the column name and error code.
                                        List<ValidResult> _ValidResult = ToValid(Context.aKey, _IdeaInfo, Context.aData.Coloums, true);
                                        List<LocalStatusModel> _UpdateStatus = null;
                                        if (_ValidResult != null && _ValidResult.Count > 0)
                                        {
                                            _UpdateStatus = new List<LocalStatusModel>();
                                            foreach (ValidResult _Valid in _ValidResult)
                                            {
                                                LocalStatusModel _Status = new LocalStatusModel();
                                                _Status.ColumnName = _Valid.ColumnName;
                                                _Status.ErrorCode = _Valid.ErrorCode;
                                                _UpdateStatus.Add(_Status);
                                            }
                                        }
                                        // Example of the merge: the stored status is
                                        // [{price,E1},{title,E2}] and the edited columns are
                                        // [price]. If validation yields {price,E3}, the old price
                                        // entry is removed and the new one added, giving
                                        // [{title,E2},{price,E3}]. If validation yields nothing,
                                        // only the price entry is removed, giving [{title,E2}].
                                        List<LocalStatusModel> _Status1 = JsonHelper.Deserialize<List<LocalStatusModel>>(_IdeaInfo.LocalStatus);
                                        if (_UpdateStatus != null && _UpdateStatus.Count > 0)
                                        {
                                            // The `??` assignment builds the predicate delegate on
                                            // the first use and keeps it on Context, so later rows
                                            // reuse the same delegate.
                                            if (_Status1 == null)
                                                _Status1 = new List<LocalStatusModel>();
                                            else
                                                _Status1.RemoveAll(Context.EditColumnFilter ?? (Context.EditColumnFilter = Context.MatchesEditColumn));
                                            _Status1.AddRange(_UpdateStatus);
                                        }
                                        else if (_Status1 != null)
                                            _Status1.RemoveAll(Context.EditColumnRemoveFilter ?? (Context.EditColumnRemoveFilter = Context.MatchesEditColumnRemove));
                                        // An empty or missing list is stored as an empty string
                                        // rather than as "[]".
                                        if (_Status1 == null || _Status1.Count == 0)
                                            _IdeaInfo.LocalStatus = "";
                                        else
                                            _IdeaInfo.LocalStatus = JsonHelper.SerializeObject(_Status1);
                                        // Only the Default tag is raised to Update. Rows already
                                        // tagged Add, Delete or any other tag keep that tag.
                                        if (_IdeaInfo.Tag == ETagType.Default)
                                            _IdeaInfo.Tag = ETagType.Update;
                                        // _ParentDic maps each group UUID to itself, which works
                                        // as a thread-safe set of the groups touched by repeat or
                                        // backup work.
                                        if (_NeedRepeat || Context.aData.NeedBackup)
                                            _ParentDic[_IdeaInfo.GroupUUID] = _IdeaInfo.GroupUUID;
                                        if (Context.aData.NeedBackup)
                                        {
                                            // On the backup path every parameter comes from the
                                            // model, so the insert carries the new values prepared
                                            // above.
                                            IdeaDal.SetParameter(_SaveCommand, _IdeaInfo);
                                            IdeaDal.ExecuteNonQuery(_SaveCommand);
                                        }
                                        else
                                        {
                                            // The uuid parameter selects the target row, and then
                                            // only the _UpdateColumns values are bound, matching
                                            // how the command was built.
                                            IdeaDal.SetParameter(_SaveCommand, "uuid", _IdeaInfo.UUID);
                                            IdeaDal.SetParameter(_SaveCommand, _IdeaInfo, _UpdateColumns.ToArray());
                                            IdeaDal.ExecuteNonQuery(_SaveCommand);
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                IdeaDal.SetParameter(_TagCommand, "uuid", _IdeaInfo.UUID);
                                                IdeaDal.ExecuteNonQuery(_TagCommand);
                                            }
                                        }
                                        if (Context.aData.NeedBackup)
                                        {
                                            // Only the backup path adds a grid index entry,
                                            // because only that path creates a row the index has
                                            // not yet seen.
                                            Context._GridAgent.Add(EDataType.Idea, _IdeaInfo.GroupUUID, _IdeaInfo.UUID);
                                        }
                                        // The group is marked in the tree status on both paths so
                                        // its display can reflect the change.
                                        Context._TreeStatus.Add(EDataType.Idea, _IdeaInfo.GroupUUID);
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        Context.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        MyTools.CountIncrement(ref Context._EditResult.SuccessCount);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception logs the error and clears _TaskResult. Later batches on this
                    // object then return at their first check, and this batch stops here.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Holds the context shared by update batches: the command used for cancel and progress,
        /// the edit request, the connection, the key, the grid and tree trackers, and the result
        /// counters. It also holds two predicates that are created lazily.
        /// </summary>
        private sealed class IdeaColumnFilter
        {
            public TaskCommand aComm;
            public WordCommonEditModel aData;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;
            /// <summary>
            /// KeepPredicate and ClearPredicate stay null until the first row needs them. RunUpdate
            /// then fills them from the two methods below and reuses them for every later row.
            /// </summary>
            public Predicate<LocalStatusModel> KeepPredicate;
            public Predicate<LocalStatusModel> ClearPredicate;

            /// <summary>
            /// Matches a status entry whose column is among the edited columns. RemoveAll uses it
            /// to drop entries that new validation results replace.
            /// </summary>
            internal bool IsColumnSelected(LocalStatusModel e)
            {
                return aData.Coloums.Contains(e.ColumnName);
            }

            /// <summary>
            /// Applies the same membership test. It is used when validation returns nothing, so
            /// errors on the edited columns are cleared.
            /// </summary>
            internal bool IsColumnSelectedForClear(LocalStatusModel e)
            {
                return aData.Coloums.Contains(e.ColumnName);
            }
        }

        /// <summary>
        /// Runs update batches the same way as above, but its gate is DoCompulsoryCheckForCopy and
        /// all of its context comes from Scope.
        /// </summary>
        private sealed class IdeaUpdateWorker
        {
            /// <summary>
            /// Set to false by any failing batch, which stops every later RunUpdate call on this
            /// worker.
            /// </summary>
            public bool _TaskResult;
            /// <summary>
            /// The column names written on the in-place path. They are converted to an array each
            /// time a command is built or bound.
            /// </summary>
            public List<string> _UpdateColumns;
            /// <summary>
            /// The plan-type dictionary passed by reference to GetDeviceType for each row.
            /// </summary>
            public ConcurrentDictionary<long, EPlanDeviceType> _PlanType;
            /// <summary>
            /// The progress numerator. It is incremented by reference through
            /// MyTools.CountIncrement for both skipped and saved rows.
            /// </summary>
            public int _TaskCurrentCount;
            /// <summary>
            /// The progress denominator, which is only passed to ReportValue.
            /// </summary>
            public int _TaskTotalCount;
            public bool _NeedRepeat;
            public DateTime _UpdateTime;
            /// <summary>
            /// Used as a set of group UUIDs, with each key mapping to itself.
            /// </summary>
            public ConcurrentDictionary<long, long> _ParentDic;
            public IdeaColumnFilter Scope;

            /// <summary>
            /// Handles one UUID batch. It checks the flag and the cancel state before the batch and
            /// again for each row, and it logs any exception and clears _TaskResult.
            /// </summary>
            internal void RunUpdate(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult)
                        return;
                    if (Scope.aComm.IsCancel)
                        return;
                    List<SqlWhere> _Where = new List<SqlWhere>();
                    SqlWhere _WhereUUID = IdeaDal.GetWhereContain(ESqlConnectionSign.And, "uuid", taskUuid);
                    _Where.Add(_WhereUUID);
                    DbCommand _SaveCommand = null;
                    if (Scope.aData.NeedBackup)
                        _SaveCommand = IdeaDal.GetInsertCommand(Scope._DBHelper.Conn);
                    else
                        _SaveCommand = IdeaDal.GetUpdateCommand(Scope._DBHelper.Conn, 0, _UpdateColumns.ToArray());
                    using (DbCommand _ReaderCommand = IdeaDal.GetSelectCommand(Scope._DBHelper.Conn, _Where, null, null))
                    {
                        using (DbCommand _TagCommand = IdeaDal.GetDefaultTagCommand(Scope._DBHelper.Conn, 0))
                        {
                            using (DbDataReader _Reader = IdeaDal.ExecuteReader(_ReaderCommand))
                            {
                                if (_Reader != null)
                                {
                                    while (_Reader.Read())
                                    {
                                        if (!_TaskResult)
                                            return;
                                        if (Scope.aComm.IsCancel)
                                            return;
                                        MIdea _IdeaInfo = new MIdea();
                                        ReaderToModel(_Reader, _IdeaInfo);
                                        EPlanDeviceType iPlanType = GetDeviceType(Scope._DBHelper.Conn, _IdeaInfo.PlanUUID, ref _PlanType);
                                        // Rows that fail this check are counted and reported but
                                        // not saved, and they do not add to SuccessCount.
                                        if (!DoCompulsoryCheckForCopy(_IdeaInfo, Scope.aData, iPlanType))
                                        {
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            Scope.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            continue;
                                        }
                                        if (Scope.aData.NeedBackup)
                                        {
                                            SetAddDefault(Scope.aKey, _IdeaInfo);
                                            if (_NeedRepeat)
                                                UpdateRepeat(_IdeaInfo);
                                            UpdateBak(_IdeaInfo);
                                        }
                                        else
                                        {
                                            _IdeaInfo.LastUpdateTime = _UpdateTime;
                                            if (_NeedRepeat)
                                                UpdateRepeat(_IdeaInfo);
                                        }
                                        List<ValidResult> _ValidResult = ToValid(Scope.aKey, _IdeaInfo, Scope.aData.Coloums, true);
                                        List<LocalStatusModel> _UpdateStatus = null;
                                        if (_ValidResult != null && _ValidResult.Count > 0)
                                        {
                                            _UpdateStatus = new List<LocalStatusModel>();
                                            foreach (ValidResult _Valid in _ValidResult)
                                            {
                                                LocalStatusModel _Status = new LocalStatusModel();
                                                _Status.ColumnName = _Valid.ColumnName;
                                                _Status.ErrorCode = _Valid.ErrorCode;
                                                _UpdateStatus.Add(_Status);
                                            }
                                        }
                                        List<LocalStatusModel> _Status1 = JsonHelper.Deserialize<List<LocalStatusModel>>(_IdeaInfo.LocalStatus);
                                        // When there are new errors, entries for the edited
                                        // columns are replaced. When there are none, those entries
                                        // are only removed, and a list that ends up empty becomes
                                        // an empty string below.
                                        if (_UpdateStatus != null && _UpdateStatus.Count > 0)
                                        {
                                            if (_Status1 == null)
                                                _Status1 = new List<LocalStatusModel>();
                                            else
                                                _Status1.RemoveAll(Scope.KeepPredicate ?? (Scope.KeepPredicate = Scope.IsColumnSelected));
                                            _Status1.AddRange(_UpdateStatus);
                                        }
                                        else if (_Status1 != null)
                                            _Status1.RemoveAll(Scope.ClearPredicate ?? (Scope.ClearPredicate = Scope.IsColumnSelectedForClear));
                                        if (_Status1 == null || _Status1.Count == 0)
                                            _IdeaInfo.LocalStatus = "";
                                        else
                                            _IdeaInfo.LocalStatus = JsonHelper.SerializeObject(_Status1);
                                        if (_IdeaInfo.Tag == ETagType.Default)
                                            _IdeaInfo.Tag = ETagType.Update;
                                        // The group goes into the set only when repeat handling or
                                        // a backup insert took place.
                                        if (_NeedRepeat || Scope.aData.NeedBackup)
                                            _ParentDic[_IdeaInfo.GroupUUID] = _IdeaInfo.GroupUUID;
                                        if (Scope.aData.NeedBackup)
                                        {
                                            IdeaDal.SetParameter(_SaveCommand, _IdeaInfo);
                                            IdeaDal.ExecuteNonQuery(_SaveCommand);
                                        }
                                        else
                                        {
                                            IdeaDal.SetParameter(_SaveCommand, "uuid", _IdeaInfo.UUID);
                                            IdeaDal.SetParameter(_SaveCommand, _IdeaInfo, _UpdateColumns.ToArray());
                                            IdeaDal.ExecuteNonQuery(_SaveCommand);
                                            // A nonzero IgnoreTagCheck skips the tag command, so
                                            // only the edited columns change on that row.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                IdeaDal.SetParameter(_TagCommand, "uuid", _IdeaInfo.UUID);
                                                IdeaDal.ExecuteNonQuery(_TagCommand);
                                            }
                                        }
                                        if (Scope.aData.NeedBackup)
                                        {
                                            Scope._GridAgent.Add(EDataType.Idea, _IdeaInfo.GroupUUID, _IdeaInfo.UUID);
                                        }
                                        Scope._TreeStatus.Add(EDataType.Idea, _IdeaInfo.GroupUUID);
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        Scope.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        MyTools.CountIncrement(ref Scope._EditResult.SuccessCount);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // After the error is logged, the cleared flag stops any remaining rows and
                    // later batches.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Shared state for copy batches. It holds the connection and key, the grid and tree
        /// trackers, the column lists used to read and soft-delete rows, the set of touched groups,
        /// the progress counters and the success flag.
        /// </summary>
        private sealed class IdeaCopyState
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            /// <summary>
            /// Limits both the SELECT and ReaderToModel to these columns, so only they are filled
            /// on each model.
            /// </summary>
            public SqlColumn[] _SelectColumns;
            /// <summary>
            /// The columns written when a source row is soft-deleted. The new Tag and
            /// LastUpdateTime are persisted only if they are listed here.
            /// </summary>
            public string[] _UpdateColumns;
            /// <summary>
            /// Gets both the target group UUID and each source group UUID, each mapped to itself.
            /// </summary>
            public ConcurrentDictionary<long, long> _ParentDic;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
        }

        /// <summary>
        /// Copies ideas into _ParentGroup and then removes the originals.
        /// </summary>
        private sealed class IdeaCopyWorker
        {
            /// <summary>
            /// The target group. Its PlanUUID, PlanID, UUID and ID are passed into every copy
            /// command.
            /// </summary>
            public MGroup _ParentGroup;
            public IdeaCopyState CopyState;

            /// <summary>
            /// For each selected row: make a new UUID from the key, copy the row into the target
            /// group under that UUID, and register the copy in the grid and tree trackers. Then
            /// remove the source row, deleting it outright when it is tagged Add and otherwise
            /// soft-deleting it. Progress counts every row that is handled.
            /// </summary>
            internal void RunCopy(List<long> taskUuid)
            {
                try
                {
                    if (!CopyState._TaskResult)
                        return;
                    if (CopyState.aComm.IsCancel)
                        return;
                    List<SqlWhere> _Where = new List<SqlWhere>();
                    SqlWhere _WhereUUID = IdeaDal.GetWhereContain(ESqlConnectionSign.And, "uuid", taskUuid);
                    _Where.Add(_WhereUUID);
                    // The reader, update and delete commands are created once per batch and
                    // disposed together when the batch ends or returns early.
                    using (DbCommand _ReaderCommand = IdeaDal.GetSelectCommand(CopyState._DBHelper.Conn, _Where, null, null, CopyState._SelectColumns))
                    {
                        using (DbCommand _SaveCommand = IdeaDal.GetUpdateCommand(CopyState._DBHelper.Conn, 0, CopyState._UpdateColumns))
                        {
                            using (DbCommand _DelCommand = IdeaDal.GetDeleteCommand(CopyState._DBHelper.Conn, 0))
                            {
                                using (DbDataReader _Reader = IdeaDal.ExecuteReader(_ReaderCommand))
                                {
                                    if (_Reader != null)
                                    {
                                        while (_Reader.Read())
                                        {
                                            if (!CopyState._TaskResult)
                                                return;
                                            if (CopyState.aComm.IsCancel)
                                                return;
                                            MIdea _IdeaInfo = new MIdea();
                                            // Only _SelectColumns are read, so the model carries
                                            // just the fields used below, such as UUID, Tag and
                                            // GroupUUID.
                                            ReaderToModel(_Reader, _IdeaInfo, CopyState._SelectColumns);
                                            // A new UUID is drawn for each row, so every copy gets
                                            // its own identity even when two rows share a group.
                                            long iUUID = GuidFactory.GetGuid(CopyState.aKey);
                                            // The copy command is built for each row because the
                                            // source UUID and the new UUID are part of its
                                            // construction.
                                            DbCommand _CopyCommand = IdeaDal.GetCopyCommand(CopyState._DBHelper.Conn, _IdeaInfo.UUID, _ParentGroup.PlanUUID, _ParentGroup.PlanID, _ParentGroup.UUID, _ParentGroup.ID, iUUID);
                                            IdeaDal.ExecuteNonQuery(_CopyCommand);
                                            CopyState._GridAgent.Add(EDataType.Idea, _ParentGroup.UUID, iUUID);
                                            CopyState._TreeStatus.Add(EDataType.Idea, _ParentGroup.UUID);
                                            // The target group is recorded under its own UUID;
                                            // the source group gets its entry at the end of the
                                            // same iteration.
                                            CopyState._ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;
                                            // A source tagged Add is removed from the grid index
                                            // and deleted. Every other tag is kept as a
                                            // Delete-tagged row.
                                            if (_IdeaInfo.Tag == ETagType.Add)
                                            {
                                                CopyState._GridAgent.Delete(EDataType.Idea, _IdeaInfo.UUID);
                                                IdeaDal.SetParameter(_DelCommand, "uuid", _IdeaInfo.UUID);
                                                IdeaDal.ExecuteNonQuery(_DelCommand);
                                            }
                                            else
                                            {
                                                // The soft delete stamps the current clock time, so
                                                // rows in one batch can get slightly different
                                                // times.
                                                _IdeaInfo.Tag = ETagType.Delete;
                                                _IdeaInfo.LastUpdateTime = DateTime.Now;
                                                IdeaDal.SetParameter(_SaveCommand, "uuid", _IdeaInfo.UUID);
                                                IdeaDal.SetParameter(_SaveCommand, _IdeaInfo, CopyState._UpdateColumns);
                                                IdeaDal.ExecuteNonQuery(_SaveCommand);
                                            }
                                            // The source group is marked in the tree status as
                                            // well, so both the target and the source groups are
                                            // flagged.
                                            CopyState._TreeStatus.Add(EDataType.Idea, _IdeaInfo.GroupUUID);
                                            CopyState._ParentDic[_IdeaInfo.GroupUUID] = _IdeaInfo.GroupUUID;
                                            // Progress is shared through CopyState, so batches
                                            // that use the same state add to one counter.
                                            MyTools.CountIncrement(ref CopyState._TaskCurrentCount);
                                            CopyState.aComm.ReportValue(CopyState._TaskCurrentCount, CopyState._TaskTotalCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // After the error is logged, clearing the shared flag stops every batch that
                    // uses this CopyState.
                    LogContext.GetLogger().Print.Error(ex);
                    CopyState._TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Shared state for move batches, with the same connection, key, tracker, column, counter
        /// and flag fields as the copy state.
        /// </summary>
        private sealed class IdeaMoveState
        {
            public DBHelper _DBHelper;
            public TaskCommand aComm;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// The column subset used when move rows are read.
            /// </summary>
            public SqlColumn[] _SelectColumns;
            public bool _TaskResult;
            public ConcurrentDictionary<long, long> _ParentDic;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
        }

        private sealed partial class GroupIdeaCopyTask
        {
            /// <summary>
            /// The group that moved ideas are placed under.
            /// </summary>
            public MGroup _ParentGroup;
            /// <summary>
            /// The state shared with the other batches of the same move.
            /// </summary>
            public IdeaMoveState MoveState;
        }
    }
}
