/*
 * Rewrites, copies and imports short-sublink rows in worker objects, where each worker handles one
 * batch of row UUIDs. Every worker selects the batch with an F_UUID "contains" condition and walks
 * the reader row by row, turning each row into an MPCShortSublinks entity. It then runs the
 * data-layer command for its job and records the change in the grid index and, for most jobs, in
 * the tree edit status. The workers of one job share a context object that holds the connection
 * helper, the key, a result flag, a cancel source and progress counters. An exception in any
 * worker is logged and clears the shared result flag, and every worker checks that flag before
 * each row, so one failure stops the rest of the job.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.DalInterface.Basic;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BPCShortSublinks
    {
        #region 删除重建

        private sealed partial class DeleteReAddContext
        {
            /// <summary>
            /// Gives each row in the batch a new group UUID through the delete-and-re-add command,
            /// which receives the row's own plan and group. It then deals with the original row: a
            /// row tagged Add is removed from the grid index and the table, and any other row is
            /// marked Update with the current time. This decision depends only on the row's tag.
            /// </summary>
            internal void DeleteOrUpdateSublinks(List<long> taskUuid)
            {
                try
                {
                    // Skips the whole batch, before any query runs, when another worker has
                    // already failed.
                    if (!_TaskResult)
                        return;

                    if (aComm.IsCancel)
                        return;

                    #region 查询条件

                    // A single condition that limits the select to the UUIDs in this batch.
                    List<SqlWhere> _CommandWheres = new List<SqlWhere>();

                    SqlWhere _Where = pcShortSublinksDal.GetWhereContain(ESqlConnectionSign.And,
                        "F_UUID",
                        taskUuid);

                    _CommandWheres.Add(_Where);

                    #endregion

                    // The update and delete commands are built once per batch and reused for every
                    // row; only their F_UUID parameter changes from row to row.
                    using (DbCommand comm = pcShortSublinksDal.GetSelectCommand(_DBHelper.Conn,
                               _CommandWheres,
                               null,
                               null,
                               _SelectColumns))
                    using (DbCommand commUpdate = pcShortSublinksDal.GetUpdateCommand(_DBHelper.Conn,
                               0,
                               _UpdateColumns))
                    using (DbCommand commDelete = pcShortSublinksDal.GetDeleteCommand(_DBHelper.Conn,
                               0))
                    using (DbDataReader dr = ((IBasic) pcShortSublinksDal).ExecuteReader(comm))
                    {
                        // A null reader is treated as an empty result, so the batch does nothing
                        // and does not fail.
                        if (dr != null)
                        {
                            while (dr.Read())
                            {
                                // Re-checked on each row so that a failure or cancel from another
                                // worker stops this loop partway through. The return leaves the
                                // using blocks, which still dispose the reader and commands.
                                if (!_TaskResult)
                                    return;

                                if (aComm.IsCancel)
                                    return;

                                #region 解析

                                //定义实体
                                MPCShortSublinks mData = new MPCShortSublinks();

                                //读取出来放在实体
                                ReaderToModel(dr,
                                    mData,
                                    _SelectColumns);

                                #endregion

                                #region 删除重建

                                // A fresh id from the key's generator; the re-add command and the
                                // grid index entry both use this same value.
                                long _NewGroupUUID = GuidFactory.GetGuid(aKey);

                                DbCommand comm1 = pcShortSublinksDal.GetDeleteReAddCommand(_DBHelper.Conn,
                                    mData.UUID,
                                    mData.PlanUUID,
                                    mData.PlanID,
                                    mData.GroupUUID,
                                    mData.GroupID,
                                    _NewGroupUUID);

                                ((IBasic) pcShortSublinksDal).ExecuteNonQuery(comm1);

                                // Registers the new id under the row's existing group, since this
                                // path keeps the row in its own group.
                                _GridAgent.Add(EDataType.PCShortSublinks,
                                    mData.GroupUUID,
                                    _NewGroupUUID);

                                // Tag Add removes the original outright. Any other tag keeps the
                                // row but marks it Update, so the change is recorded against a row
                                // that already had a state other than Add.
                                if (mData.Tag == ETagType.Add) //重删除
                                {
                                    _GridAgent.Delete(EDataType.PCShortSublinks,
                                        mData.UUID);

                                    ((IBasic) pcShortSublinksDal).SetParameter(commDelete, "F_UUID", mData.UUID);

                                    ((IBasic) pcShortSublinksDal).ExecuteNonQuery(commDelete);
                                }
                                else // 置更新
                                {
                                    // The tag and timestamp are set on the entity before its
                                    // values are bound to the update command, so the written row
                                    // carries both.
                                    mData.Tag = ETagType.Update;
                                    mData.LastUpdateTime = DateTime.Now;

                                    ((IBasic) pcShortSublinksDal).SetParameter(commUpdate, "F_UUID", mData.UUID);

                                    // Binds only the columns listed in _UpdateColumns; the F_UUID
                                    // set just above picks the target row.
                                    pcShortSublinksDal.SetParameter(commUpdate,
                                        mData,
                                        _UpdateColumns);

                                    ((IBasic) pcShortSublinksDal).ExecuteNonQuery(commUpdate);
                                }

                                #endregion

                                #region 更新树状态

                                // Marks the row's own group as edited in the tree.
                                _TreeStatus.Add(EDataType.PCShortSublinks,
                                    mData.GroupUUID);

                                #endregion

                                #region 报告进度

                                // The counter is passed by ref because all workers of the job
                                // share it in the context; the value reported next is the count
                                // after this increment.
                                MyTools.CountIncrement(ref _TaskCurrentCount);

                                aComm.ReportValue(_TaskCurrentCount,
                                    _TaskTotalCount,
                                    null);

                                #endregion
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Swallows the exception after logging it. The caller learns of the failure
                    // only through the cleared result flag.
                    LogContext.GetLogger().Print.Error(ex);

                    _TaskResult = false;
                }
            }
        }

        #endregion

        #region 粘贴任务

        /// <summary>
        /// Shared state for one paste job. The group workers all point at the same instance, so
        /// flag, counter and dictionary changes from one worker are seen by the others.
        /// </summary>
        private sealed class PasteContext
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// Starts out meaning success. Any worker that catches an exception sets it to false,
            /// and every worker then stops at its next check.
            /// </summary>
            public bool _TaskResult;
            public SqlColumn[] _SelectColumns;
            public string[] _UpdateColumns;
            /// <summary>
            /// Used as a set: key and value are the same group UUID, so writing the same group
            /// twice leaves one entry. It collects every group the paste touched, both target and
            /// source.
            /// </summary>
            public ConcurrentDictionary<long, long> _ParentDic;
            /// <summary>
            /// Rows processed so far in the whole job; it is raised only through
            /// MyTools.CountIncrement by reference.
            /// </summary>
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
        }

        /// <summary>
        /// Pastes one batch of rows into the group held in _ParentGroup, using the shared job state
        /// in State.
        /// </summary>
        private sealed class PasteGroupContext
        {
            public MGroup _ParentGroup;
            public PasteContext State;

            /// <summary>
            /// Copies each row into _ParentGroup under a new UUID and then treats the source row
            /// the way DeleteOrUpdateSublinks does. A source row tagged Add is deleted, and any
            /// other source row is marked Update, so both the target and the source group are
            /// flagged as changed.
            /// </summary>
            internal void CopySublinks(List<long> taskUuid)
            {
                try
                {
                    if (!State._TaskResult)
                        return;

                    if (State.aComm.IsCancel)
                        return;

                    #region 查询条件

                    List<SqlWhere> _CommandWheres = new List<SqlWhere>();

                    // Like the delete-and-re-add worker, this matches only the F_UUID values in
                    // this batch.
                    SqlWhere _Where = pcShortSublinksDal.GetWhereContain(ESqlConnectionSign.And,
                        "F_UUID",
                        taskUuid);

                    _CommandWheres.Add(_Where);

                    #endregion

                    using (DbCommand comm = pcShortSublinksDal.GetSelectCommand(State._DBHelper.Conn,
                               _CommandWheres,
                               null,
                               null,
                               State._SelectColumns))
                    using (DbCommand commUpdate = pcShortSublinksDal.GetUpdateCommand(State._DBHelper.Conn,
                               0,
                               State._UpdateColumns))
                    using (DbCommand commDelete = pcShortSublinksDal.GetDeleteCommand(State._DBHelper.Conn,
                               0))
                    using (DbDataReader dr = ((IBasic) pcShortSublinksDal).ExecuteReader(comm))
                    {
                        if (dr != null)
                        {
                            while (dr.Read())
                            {
                                if (!State._TaskResult)
                                    return;

                                if (State.aComm.IsCancel)
                                    return;

                                #region 解析

                                //定义实体
                                MPCShortSublinks mData = new MPCShortSublinks();

                                //读取出来放在实体
                                ReaderToModel(dr,
                                    mData,
                                    State._SelectColumns);

                                #endregion

                                #region 复制出来

                                // The new id is used for both the copy command and the grid entry
                                // under the target group.
                                long _NewGroupUUID = GuidFactory.GetGuid(State.aKey);

                                // The copy takes its plan and group values from the target group
                                // and not from the source row; only the source row's UUID comes
                                // from mData.
                                DbCommand comm1 = pcShortSublinksDal.GetCopyCommand(State._DBHelper.Conn,
                                    mData.UUID,
                                    _ParentGroup.PlanUUID,
                                    _ParentGroup.PlanID,
                                    _ParentGroup.UUID,
                                    _ParentGroup.ID,
                                    _NewGroupUUID);

                                ((IBasic) pcShortSublinksDal).ExecuteNonQuery(comm1);

                                State._GridAgent.Add(EDataType.PCShortSublinks,
                                    _ParentGroup.UUID,
                                    _NewGroupUUID);

                                // The target group is marked in the tree and recorded in
                                // _ParentDic. Later in the loop the source group (mData.GroupUUID)
                                // is handled the same way, so both sides of the paste are tracked.
                                State._TreeStatus.Add(EDataType.PCShortSublinks,
                                    _ParentGroup.UUID);

                                State._ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;

                                #endregion

                                #region 删除重建

                                // Runs after the copy, so the source row is deleted or marked only
                                // once its copy command has been executed.
                                if (mData.Tag == ETagType.Add) //重删除
                                {
                                    State._GridAgent.Delete(EDataType.PCShortSublinks,
                                        mData.UUID);

                                    ((IBasic) pcShortSublinksDal).SetParameter(commDelete, "F_UUID", mData.UUID);

                                    ((IBasic) pcShortSublinksDal).ExecuteNonQuery(commDelete);
                                }
                                else // 置更新
                                {
                                    mData.Tag = ETagType.Update;
                                    mData.LastUpdateTime = DateTime.Now;

                                    ((IBasic) pcShortSublinksDal).SetParameter(commUpdate, "F_UUID", mData.UUID);

                                    pcShortSublinksDal.SetParameter(commUpdate,
                                        mData,
                                        State._UpdateColumns);

                                    ((IBasic) pcShortSublinksDal).ExecuteNonQuery(commUpdate);
                                }

                                // mData.GroupUUID is still the source group here, because the copy
                                // never changes the entity it read.
                                State._TreeStatus.Add(EDataType.PCShortSublinks,
                                    mData.GroupUUID);

                                State._ParentDic[mData.GroupUUID] = mData.GroupUUID;

                                #endregion

                                #region 报告进度

                                // Shared counter across all paste workers; the total is fixed in
                                // the context.
                                MyTools.CountIncrement(ref State._TaskCurrentCount);

                                State.aComm.ReportValue(State._TaskCurrentCount,
                                    State._TaskTotalCount,
                                    null);

                                #endregion
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);

                    State._TaskResult = false;
                }
            }
        }

        #endregion

        #region 复制到推广组

        /// <summary>
        /// Shared state for copying rows into another group while leaving the source rows as they
        /// are. It has no update column list because this worker never rewrites the source.
        /// </summary>
        private sealed class GroupCopyState
        {
            public DBHelper _DBHelper;
            public TaskCommand aComm;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public SqlColumn[] _SelectColumns;
            public bool _TaskResult;
            /// <summary>
            /// Set of touched target groups, with each key mapped to itself.
            /// </summary>
            public ConcurrentDictionary<long, long> _ParentDic;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
        }

        /// <summary>
        /// Copies one batch of rows into _ParentGroup.
        /// </summary>
        private sealed class GroupCopyWorker
        {
            public MGroup _ParentGroup;
            public GroupCopyState State;

            /// <summary>
            /// Same copy steps as CopySublinks, but no delete or update command is built and the
            /// source rows are not changed. The result flag and cancel are checked only inside the
            /// row loop, so the select is always run once for each batch.
            /// </summary>
            internal void CopyGroupSublinks(List<long> taskUuid)
            {
                try
                {
                    #region 查询条件

                    List<SqlWhere> _CommandWheres = new List<SqlWhere>();

                    SqlWhere _Where = pcShortSublinksDal.GetWhereContain(ESqlConnectionSign.And,
                        "F_UUID",
                        taskUuid);

                    _CommandWheres.Add(_Where);

                    #endregion

                    // Only a select is needed here, because the copy command is built separately
                    // for each row.
                    using (DbCommand comm = pcShortSublinksDal.GetSelectCommand(State._DBHelper.Conn,
                               _CommandWheres,
                               null,
                               null,
                               State._SelectColumns))
                    using (DbDataReader dr = ((IBasic) pcShortSublinksDal).ExecuteReader(comm))
                    {
                        if (dr != null)
                        {
                            while (dr.Read())
                            {
                                if (!State._TaskResult)
                                    return;

                                if (State.aComm.IsCancel)
                                    return;

                                #region 解析

                                //定义实体
                                MPCShortSublinks mData = new MPCShortSublinks();

                                //读取出来放在实体
                                ReaderToModel(dr,
                                    mData,
                                    State._SelectColumns);

                                #endregion

                                #region 复制出来

                                // A new id for the copied row, registered in the grid index under
                                // the target group.
                                long _NewGroupUUID = GuidFactory.GetGuid(State.aKey);

                                DbCommand comm1 = pcShortSublinksDal.GetCopyCommand(State._DBHelper.Conn,
                                    mData.UUID,
                                    _ParentGroup.PlanUUID,
                                    _ParentGroup.PlanID,
                                    _ParentGroup.UUID,
                                    _ParentGroup.ID,
                                    _NewGroupUUID);

                                ((IBasic) pcShortSublinksDal).ExecuteNonQuery(comm1);

                                State._GridAgent.Add(EDataType.PCShortSublinks,
                                    _ParentGroup.UUID,
                                    _NewGroupUUID);

                                // Only the target group is marked in the tree and recorded in the
                                // set, because the source group is left unchanged.
                                State._TreeStatus.Add(EDataType.PCShortSublinks,
                                    _ParentGroup.UUID);

                                State._ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;

                                #endregion

                                #region 报告进度

                                // Same shared progress pattern as the other workers.
                                MyTools.CountIncrement(ref State._TaskCurrentCount);

                                State.aComm.ReportValue(State._TaskCurrentCount,
                                    State._TaskTotalCount,
                                    null);

                                #endregion
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);

                    State._TaskResult = false;
                }
            }
        }

        #endregion

        #region 导入任务

        /// <summary>
        /// Shared state for importing rows from one database into another. Rows are read through
        /// _SourceDBHelper and inserted through _TargetDBHelper.
        /// </summary>
        private sealed class CopyContext
        {
            public TaskCommand aComm;
            public DBHelper _SourceDBHelper;
            public DBHelper _TargetDBHelper;
            public DBKey aKey;
            /// <summary>
            /// Passed to UpdateTrackPara together with the two parameter strings before each
            /// insert.
            /// </summary>
            public List<string> _ValidColumns;
            public string _PCPara;
            public string _MPara;
            public GridIndexFactory _GridAgent;
            public bool _TaskResult;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
        }

        /// <summary>
        /// Imports one batch of rows from the source connection into _ParentGroup on the target
        /// connection.
        /// </summary>
        private sealed class GroupCopyItem
        {
            public MGroup _ParentGroup;
            public CopyContext State;

            /// <summary>
            /// Reads every column of each source row and points the row at the target group and
            /// plan. It applies the add defaults, merges fresh validation errors into the row's
            /// stored local status, updates the tracking parameters and inserts the row into the
            /// target. No tree status or parent set is updated on this path.
            /// </summary>
            internal void ImportSublinks(List<long> taskUuid)
            {
                try
                {
                    if (!State._TaskResult)
                        return;

                    if (State.aComm.IsCancel)
                        return;

                    #region 查询条件

                    List<SqlWhere> _CommandWheres = new List<SqlWhere>();

                    SqlWhere _Where = pcShortSublinksDal.GetWhereContain(ESqlConnectionSign.And,
                        "F_UUID",
                        taskUuid);

                    _CommandWheres.Add(_Where);

                    #endregion

                    // A null column list selects all columns, so the insert that follows has every
                    // source field to write.
                    using (DbCommand comm = pcShortSublinksDal.GetSelectCommand(State._SourceDBHelper.Conn,
                               _CommandWheres,
                               null,
                               null,
                               null))
                    using (DbCommand commInsert = pcShortSublinksDal.GetInsertCommand(State._TargetDBHelper.Conn))
                    using (DbDataReader dr = ((IBasic) pcShortSublinksDal).ExecuteReader(comm))
                    {
                        if (dr != null)
                        {
                            while (dr.Read())
                            {
                                // Built again for each row, although its column list below is the
                                // same every time.
                                LocalStatusFilter _Filter = new LocalStatusFilter();

                                if (!State._TaskResult)
                                    return;

                                if (State.aComm.IsCancel)
                                    return;

                                #region 读取

                                //定义实体
                                MPCShortSublinks mData = new MPCShortSublinks();

                                //读取出来放在实体
                                ReaderToModel(dr,
                                    mData,
                                    null);

                                #endregion

                                #region 重建导入目标

                                //指向父组结构
                                mData.GroupID = _ParentGroup.ID;
                                // Plan and group values are replaced with those of the target
                                // group before the defaults and validation run, so both see the
                                // new parent.
                                mData.GroupUUID = _ParentGroup.UUID;
                                mData.PlanID = _ParentGroup.PlanID;
                                mData.PlanUUID = _ParentGroup.PlanUUID;

                                // This early value is replaced in both branches further down, so
                                // the value stored at the end is always the merged result.
                                string _NewLS = mData.LocalStatus;

                                // Runs before validation, so ToValid checks the row as it will be
                                // inserted.
                                SetAddDefault(State.aKey,
                                    mData);

                                // The columns whose stored local-status entries are replaced or
                                // cleared by this import. Entries for any other column are kept as
                                // they were.
                                _Filter._Cols = new List<string>()
                                {
                                    "F_SHORTLINK",
                                    "F_SHORTLINK_R",
                                    //Extend
                                    "F_SHORTLINK_REFLECT",
                                    "F_METHOD",
                                    "F_STATUS",
                                    "F_MOVE_TO_PC",
                                    "F_TRACKING",
                                    "F_TRACKINGLINK",
                                    "F_ENCODE",
                                };
                                // Turns each validation result into a local-status entry holding
                                // only the column name and the error code.
                                List<ValidResult> _Valids = ToValid(State.aKey,
                                    mData);
                                List<LocalStatusModel> ls1 = new List<LocalStatusModel>();

                                if (_Valids != null
                                    && _Valids.Count > 0)
                                {
                                    foreach (ValidResult r in _Valids)
                                    {
                                        LocalStatusModel aData = new LocalStatusModel();

                                        aData.ColumnName = r.ColumnName;
                                        aData.ErrorCode = r.ErrorCode;

                                        ls1.Add(aData);
                                    }
                                }

                                // Reads the row's current stored status as a list. It is read
                                // after SetAddDefault, so it holds whatever that call left in
                                // LocalStatus.
                                List<LocalStatusModel> ls2 =
                                    JsonHelper.Deserialize<List<LocalStatusModel>>(mData.LocalStatus);

                                // With new errors: the old entries for the listed columns are
                                // dropped and the new ones are appended. Example: stored entries
                                // for F_METHOD and for a column outside the list, plus a new error
                                // on F_SHORTLINK, leave the outside entry and the F_SHORTLINK
                                // error. New errors for columns outside the list are appended next
                                // to any entries already stored for those columns.
                                if (ls1 != null
                                    && ls1.Count > 0)
                                {
                                    if (ls2 == null)
                                    {
                                        ls2 = new List<LocalStatusModel>();
                                    }
                                    else
                                        ls2.RemoveAll(_Filter.MatchesColumnForUpdate);

                                    ls2.AddRange(ls1);
                                }
                                else
                                {
                                    // With no new errors, the entries for the listed columns are
                                    // removed, so status that was stored for those columns is
                                    // cleared on import.
                                    if (ls2 != null)
                                    {
                                        ls2.RemoveAll(_Filter.MatchesColumnForRemoval);
                                    }
                                }

                                // An empty or missing list is stored as an empty string instead of
                                // serialized JSON for an empty array.
                                if (ls2 == null
                                    || ls2.Count == 0)
                                {
                                    _NewLS = "";
                                }
                                else
                                {
                                    _NewLS = JsonHelper.SerializeObject(ls2);
                                }

                                mData.LocalStatus = _NewLS;

                                UpdateTrackPara(State.aKey,
                                    mData,
                                    State._ValidColumns,
                                    State._PCPara,
                                    State._MPara);

                                pcShortSublinksDal.SetParameter(commInsert,
                                    mData);

                                ((IBasic) pcShortSublinksDal).ExecuteNonQuery(commInsert);

                                // Registers the inserted row under its new group with the row's
                                // own UUID, as it stands after SetAddDefault.
                                State._GridAgent.Add(EDataType.PCShortSublinks,
                                    mData.GroupUUID,
                                    mData.UUID);

                                #endregion

                                #region 报告进度

                                // Same shared progress pattern as the other workers.
                                MyTools.CountIncrement(ref State._TaskCurrentCount);

                                State.aComm.ReportValue(State._TaskCurrentCount,
                                    State._TaskTotalCount,
                                    null);

                                #endregion
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);

                    State._TaskResult = false;
                }
            }
        }

        #endregion

        #region 本地状态过滤

        /// <summary>
        /// Predicates over a fixed column list, used as RemoveAll callbacks during the import
        /// merge.
        /// </summary>
        private sealed class LocalStatusFilter
        {
            /// <summary>
            /// Must be set before either predicate runs, because both call Contains on it.
            /// </summary>
            public List<string> _Cols;

            /// <summary>
            /// True when the entry's column is in _Cols; RemoveAll then drops the entry.
            /// </summary>
            internal bool MatchesColumnForUpdate(LocalStatusModel e)
            {
                return _Cols.Contains(e.ColumnName);
            }

            /// <summary>
            /// Same test as MatchesColumnForUpdate, used in the branch where validation found no
            /// errors.
            /// </summary>
            internal bool MatchesColumnForRemoval(LocalStatusModel e)
            {
                return _Cols.Contains(e.ColumnName);
            }
        }

        /// <summary>
        /// Same column-membership test as LocalStatusFilter, over its own list.
        /// </summary>
        private sealed class LocalStatusPurgeFilter
        {
            public List<string> _Cols;

            /// <summary>
            /// True when the entry's column name is in _Cols.
            /// </summary>
            internal bool MatchesColumnForKeep(LocalStatusModel e)
            {
                return _Cols.Contains(e.ColumnName);
            }

            /// <summary>
            /// Same test as MatchesColumnForKeep.
            /// </summary>
            internal bool MatchesColumnForPurge(LocalStatusModel e)
            {
                return _Cols.Contains(e.ColumnName);
            }
        }

        #endregion

        #region 高级编辑

        private sealed partial class AdvEditState
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public URLEditModel aData;
            public DBKey aKey;
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// Holds the result object for the advanced edit run.
            /// </summary>
            public AdvEditResult _EditResult;
            /// <summary>
            /// The same job-wide success flag as the other contexts.
            /// </summary>
            public bool _TaskResult;
            /// <summary>
            /// A list of column names, unlike the array used by the paste context.
            /// </summary>
            public List<string> _UpdateColumns;
            /// <summary>
            /// Progress counter for the advanced edit job.
            /// </summary>
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            /// <summary>
            /// A single timestamp kept in the state, so all rows touched by one run can share it.
            /// </summary>
            public DateTime _UpdateTime;
        }

        #endregion
    }
}
