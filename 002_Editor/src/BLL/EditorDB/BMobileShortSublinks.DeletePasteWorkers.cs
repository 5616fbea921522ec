/*
 * Worker methods for batch edits on mobile short sublink rows, each run against one list of row
 * UUIDs and reporting through a context object. Every worker selects the listed rows, then works
 * through the reader one row at a time. Depending on the worker, it writes a copy of the row under
 * a fresh UUID, and either deletes the original (when tagged Delete) or stamps it as Update. Grid
 * index, tree-edit status and progress counters are updated row by row. Group workers share one
 * context, so its result flag, cancel state, counters and parent dictionary are common to all of
 * them; any failure clears the shared flag and the other workers stop at their next check.
 */
namespace Editor.BLL.EditorDB
{
    #region 引用

    using App.Logging;
    using Editor.BLL.Factory;
    using Editor.Domain.Common;
    using Editor.Domain.CommEnum;
    using Editor.Domain.EditorDB;
    using Editor.Domain.SQL.Enum;
    using Editor.Domain.SQL.Model;
    using Pro.Common;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Data.Common;

    #endregion

    public partial class BMobileShortSublinks
    {
        private sealed partial class DeleteContext
        {
            /// <summary>
            /// 修改 删除
            /// </summary>
            /// <param name="taskUuid"></param>
            internal void ApplyUpdates( List<Int64> taskUuid )
            {
                try {
                    // Returning here skips the query entirely when an earlier step has already
                    // failed or the task was cancelled.
                    if (!_TaskResult)
                        return;
                    if (aComm.IsCancel)
                        return;

                    List<SqlWhere> aWhere = new List<SqlWhere>();
                    // The rows to process are those whose UUID is in taskUuid, joined with AND
                    // into a single filter.
                    SqlWhere uuidWhere = mobileShortSublinksDal.GetWhereContain(ESqlConnectionSign.And, ConstSql.WHERE_UUID, taskUuid);
                    aWhere.Add(uuidWhere);

                    // The update and delete commands are built once with a placeholder key of 0.
                    // Each row then rebinds the UUID parameter, so one prepared command serves the
                    // whole batch, and all of them are disposed when the using block ends.
                    using (DbCommand _SelectCommand = mobileShortSublinksDal.GetSelectCommand(_DBHelper.Conn, aWhere, null, null, _SelectColumns))
                    using (DbCommand _UpdateCommand = mobileShortSublinksDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                    using (DbCommand _DeleteCommand = mobileShortSublinksDal.GetDeleteCommand(_DBHelper.Conn, 0))
                    using (DbDataReader _Reader = mobileShortSublinksDal.ExecuteReader(_SelectCommand)) {
                        // If the DAL returns no reader, the method ends quietly: nothing is
                        // processed and _TaskResult stays as it was.
                        if (_Reader != null) {
                            while (_Reader.Read()) {
                                // The checks are repeated per row so a cancel or failure stops the
                                // batch between rows. Rows already written stay written; for
                                // example, cancelling after 4 of 10 rows leaves those 4 changed
                                // and the other 6 untouched.
                                if (!_TaskResult)
                                    return;
                                if (aComm.IsCancel)
                                    return;

                                MMobileShortSublinks aModel = new MMobileShortSublinks();
                                // Only the columns in _SelectColumns are filled, so later steps
                                // must read only those properties of aModel.
                                ReaderToModel(_Reader, aModel, _SelectColumns);

                                // A row already tagged Delete is removed for real; any other tag
                                // turns the row into an Update.
                                if (aModel.Tag == ETagType.Delete) {
                                    // The grid index entry is dropped along with the database row,
                                    // so the index does not keep a UUID that no longer exists.
                                    _GridAgent.Delete(EDataType.MobileShortSublinks, aModel.UUID);

                                    mobileShortSublinksDal.SetParameter(_DeleteCommand, ConstSql.WHERE_UUID, aModel.UUID);
                                    mobileShortSublinksDal.ExecuteNonQuery(_DeleteCommand);
                                }
                                else {
                                    // The model is re-tagged and timestamped before its values are
                                    // bound, so the update writes the new tag and time.
                                    aModel.Tag = ETagType.Update;
                                    aModel.LastUpdateTime = DateTime.Now;

                                    mobileShortSublinksDal.SetParameter(_UpdateCommand, ConstSql.WHERE_UUID, aModel.UUID);
                                    // The key is bound first and the row values second, both on
                                    // the same reused command.
                                    mobileShortSublinksDal.SetParameter(_UpdateCommand, aModel, _UpdateColumns);

                                    mobileShortSublinksDal.ExecuteNonQuery(_UpdateCommand);
                                }
                                // The key maps to itself, so the dictionary works as a set of
                                // touched groups: two rows from group 7 leave a single entry, 7.
                                _ParentDic[aModel.GroupUUID] = aModel.GroupUUID;
                                _TreeStatus.Add(EDataType.MobileShortSublinks, aModel.GroupUUID);

                                // The shared running count is bumped once per processed row and
                                // reported against the total, e.g. 3 of 10 after the third row.
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                            }
                        }
                    }
                } catch (Exception err) {
                    // Any exception, from the query or from any row, is logged and turns
                    // _TaskResult false; later calls return at their first check.
                    LogContext.GetLogger().Print.Error(err);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Holds the state for rebuilding rows in place: each row gets a new copy under a new UUID
        /// in its own plan and group, and the original is then deleted or re-tagged.
        /// </summary>
        private sealed class DeleteReAddContext
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// Cleared on any failure; every row checks it before doing any work.
            /// </summary>
            public Boolean _TaskResult;
            public SqlColumn[] _SelectColumns;
            public String[] _UpdateColumns;
            /// <summary>
            /// Running count of processed rows; _TaskTotalCount is the denominator used in progress
            /// reports.
            /// </summary>
            public Int32 _TaskCurrentCount;
            public Int32 _TaskTotalCount;

            /// <summary>
            /// 删除 复制 重新生成
            /// </summary>
            /// <param name="taskUuid"></param>
            internal void ApplyRebuilds( List<Int64> taskUuid )
            {
                try {
                    // The same early exit as the update worker: a failed or cancelled task issues
                    // no query.
                    if (!_TaskResult)
                        return;
                    if (aComm.IsCancel)
                        return;

                    List<SqlWhere> aWhere = new List<SqlWhere>();
                    SqlWhere uuidWhere = mobileShortSublinksDal.GetWhereContain(ESqlConnectionSign.And, ConstSql.WHERE_UUID, taskUuid);
                    aWhere.Add(uuidWhere);

                    using (DbCommand _SelectCommand = mobileShortSublinksDal.GetSelectCommand(_DBHelper.Conn, aWhere, null, null, _SelectColumns))
                    using (DbCommand _UpdateCommand = mobileShortSublinksDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                    using (DbCommand _DeleteCommand = mobileShortSublinksDal.GetDeleteCommand(_DBHelper.Conn, 0))
                    using (DbDataReader _Reader = mobileShortSublinksDal.ExecuteReader(_SelectCommand)) {
                        if (_Reader != null) {
                            while (_Reader.Read()) {
                                if (!_TaskResult)
                                    return;
                                if (aComm.IsCancel)
                                    return;

                                MMobileShortSublinks aModel = new MMobileShortSublinks();
                                ReaderToModel(_Reader, aModel, _SelectColumns);

                                // 新增
                                Int64 targetUUID = GuidFactory.GetGuid(aKey);
                                // The new row keeps the source row's plan and group. Only the UUID
                                // differs, taken from GuidFactory under aKey.
                                DbCommand deleteReAddCommand = mobileShortSublinksDal.GetDeleteReAddCommand(_DBHelper.Conn,
                                    aModel.UUID, aModel.PlanUUID, aModel.PlanID, aModel.GroupUUID, aModel.GroupID, targetUUID
                                    );
                                // The copy is written before the source row is deleted or updated
                                // later in the same iteration.
                                mobileShortSublinksDal.ExecuteNonQuery(deleteReAddCommand);

                                // The new UUID is indexed under the same group as the source, so
                                // the group gains one grid entry per rebuilt row.
                                _GridAgent.Add(EDataType.MobileShortSublinks, aModel.GroupUUID, targetUUID);

                                // The original row is handled just as in ApplyUpdates: deleted if
                                // tagged Delete, otherwise marked Update with the current time.
                                if (aModel.Tag == ETagType.Delete) {
                                    _GridAgent.Delete(EDataType.MobileShortSublinks, aModel.UUID);

                                    mobileShortSublinksDal.SetParameter(_DeleteCommand, ConstSql.WHERE_UUID, aModel.UUID);
                                    mobileShortSublinksDal.ExecuteNonQuery(_DeleteCommand);
                                }
                                else {
                                    aModel.Tag = ETagType.Update;
                                    aModel.LastUpdateTime = DateTime.Now;

                                    mobileShortSublinksDal.SetParameter(_UpdateCommand, ConstSql.WHERE_UUID, aModel.UUID);
                                    mobileShortSublinksDal.SetParameter(_UpdateCommand, aModel, _UpdateColumns);

                                    mobileShortSublinksDal.ExecuteNonQuery(_UpdateCommand);
                                }
                                // This worker records tree status for the group but does not
                                // collect parent groups in a dictionary.
                                _TreeStatus.Add(EDataType.MobileShortSublinks, aModel.GroupUUID);

                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                // Progress is reported once per row, after both the copy and the
                                // delete or update have run.
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                            }
                        }
                    }
                } catch (Exception err) {
                    LogContext.GetLogger().Print.Error(err);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Holds the state for copy-and-rebuild that is shared by every group context of one task,
        /// including the common result flag and counters.
        /// </summary>
        private sealed class CopyRebuildContext
        {
            /// <summary>
            /// Cancel state and progress reporting for the whole task.
            /// </summary>
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public Boolean _TaskResult;
            public SqlColumn[] _SelectColumns;
            public String[] _UpdateColumns;
            /// <summary>
            /// Holds each group whose tree status needs refreshing (target and source), mapped to
            /// itself; concurrent because several group contexts write it.
            /// </summary>
            public ConcurrentDictionary<Int64, Int64> _ParentDic;
            public Int32 _TaskCurrentCount;
            public Int32 _TaskTotalCount;
        }

        private sealed class CopyRebuildGroupContext
        {
            /// <summary>
            /// Target group: its plan and group identifiers become the parent of every copy this
            /// context writes.
            /// </summary>
            public MGroup _ParentGroup;
            /// <summary>
            /// Shared with the other group contexts of the same task, so a failure or cancel in one
            /// group stops the rest.
            /// </summary>
            public CopyRebuildContext SharedContext;

            /// <summary>
            /// 复制 重新生成
            /// </summary>
            /// <param name="taskUuid"></param>
            internal void CopyRebuilds( List<Int64> taskUuid )
            {
                try {
                    // The shared flag is checked here, so a group starting after another group has
                    // failed does no work.
                    if (!SharedContext._TaskResult)
                        return;
                    if (SharedContext.aComm.IsCancel)
                        return;

                    List<SqlWhere> aWhere = new List<SqlWhere>();
                    SqlWhere uuidWhere = mobileShortSublinksDal.GetWhereContain(ESqlConnectionSign.And, ConstSql.WHERE_UUID, taskUuid);
                    aWhere.Add(uuidWhere);

                    using (DbCommand _SelectCommand = mobileShortSublinksDal.GetSelectCommand(SharedContext._DBHelper.Conn, aWhere, null, null, SharedContext._SelectColumns))
                    using (DbCommand _UpdateCommand = mobileShortSublinksDal.GetUpdateCommand(SharedContext._DBHelper.Conn, 0, SharedContext._UpdateColumns))
                    using (DbCommand _DeleteCommand = mobileShortSublinksDal.GetDeleteCommand(SharedContext._DBHelper.Conn, 0))
                    using (DbDataReader _Reader = mobileShortSublinksDal.ExecuteReader(_SelectCommand)) {
                        if (_Reader != null) {
                            while (_Reader.Read()) {
                                if (!SharedContext._TaskResult)
                                    return;
                                if (SharedContext.aComm.IsCancel)
                                    return;

                                MMobileShortSublinks aModel = new MMobileShortSublinks();
                                ReaderToModel(_Reader, aModel, SharedContext._SelectColumns);

                                // 新增
                                Int64 targetUUID = GuidFactory.GetGuid(SharedContext.aKey);
                                // The copy is placed under _ParentGroup, not under the source
                                // row's own group. Plan UUID/ID and group UUID/ID all come from
                                // the target group.
                                DbCommand copyCommand = mobileShortSublinksDal.GetCopyCommand(SharedContext._DBHelper.Conn,
                                    aModel.UUID, _ParentGroup.PlanUUID, _ParentGroup.PlanID, _ParentGroup.UUID, _ParentGroup.ID, targetUUID
                                    );
                                mobileShortSublinksDal.ExecuteNonQuery(copyCommand);

                                // The grid entry is added under the target group, keyed by the new
                                // UUID.
                                SharedContext._GridAgent.Add(EDataType.MobileShortSublinks, _ParentGroup.UUID, targetUUID);
                                SharedContext._TreeStatus.Add(EDataType.MobileShortSublinks, _ParentGroup.UUID);
                                // The target group is recorded mapped to itself; the source group
                                // gets its own entry a few lines below.
                                SharedContext._ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;

                                // After copying, the source row is deleted if it was tagged
                                // Delete, and re-tagged as Update otherwise.
                                if (aModel.Tag == ETagType.Delete) {
                                    SharedContext._GridAgent.Delete(EDataType.MobileShortSublinks, aModel.UUID);

                                    mobileShortSublinksDal.SetParameter(_DeleteCommand, ConstSql.WHERE_UUID, aModel.UUID);
                                    mobileShortSublinksDal.ExecuteNonQuery(_DeleteCommand);
                                }
                                else {
                                    aModel.Tag = ETagType.Update;
                                    aModel.LastUpdateTime = DateTime.Now;

                                    mobileShortSublinksDal.SetParameter(_UpdateCommand, ConstSql.WHERE_UUID, aModel.UUID);
                                    mobileShortSublinksDal.SetParameter(_UpdateCommand, aModel, SharedContext._UpdateColumns);

                                    mobileShortSublinksDal.ExecuteNonQuery(_UpdateCommand);
                                }
                                SharedContext._TreeStatus.Add(EDataType.MobileShortSublinks, aModel.GroupUUID);
                                // With both the target and the source group recorded, copying a
                                // row from group 5 into group 9 leaves keys 9 and 5 in the
                                // dictionary.
                                SharedContext._ParentDic[aModel.GroupUUID] = aModel.GroupUUID;

                                MyTools.CountIncrement(ref SharedContext._TaskCurrentCount);
                                // Progress is reported through the shared command, against the
                                // shared total.
                                SharedContext.aComm.ReportValue(SharedContext._TaskCurrentCount, SharedContext._TaskTotalCount, null);
                            }
                        }
                    }
                } catch (Exception err) {
                    LogContext.GetLogger().Print.Error(err);
                    // Clearing the shared flag makes every other group context return at its next
                    // row check.
                    SharedContext._TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Holds the shared state for a plain copy. It carries no update columns because the source
        /// rows are never changed.
        /// </summary>
        private sealed class CopyContext
        {
            public DBHelper _DBHelper;
            public TaskCommand aComm;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public SqlColumn[] _SelectColumns;
            public Boolean _TaskResult;
            /// <summary>
            /// Collects target groups only, each mapped to itself.
            /// </summary>
            public ConcurrentDictionary<Int64, Int64> _ParentDic;
            public Int32 _TaskCurrentCount;
            public Int32 _TaskTotalCount;
        }

        private sealed class CopyGroupContext
        {
            /// <summary>
            /// Every copied row is placed under this group's plan and group identifiers.
            /// </summary>
            public MGroup _ParentGroup;
            public CopyContext SharedContext;

            /// <summary>
            /// 复制
            /// </summary>
            /// <param name="taskUuid"></param>
            internal void CopyEntries( List<Int64> taskUuid )
            {
                try {
                    // No result or cancel check runs before the query here; the flags are checked
                    // only once rows are being read.
                    List<SqlWhere> aWhere = new List<SqlWhere>();
                    SqlWhere uuidWhere = mobileShortSublinksDal.GetWhereContain(ESqlConnectionSign.And, ConstSql.WHERE_UUID, taskUuid);
                    aWhere.Add(uuidWhere);

                    // Only a select command is needed, since this worker never deletes or updates
                    // source rows.
                    using (DbCommand _SelectCommand = mobileShortSublinksDal.GetSelectCommand(SharedContext._DBHelper.Conn, aWhere, null, null, SharedContext._SelectColumns))
                    using (DbDataReader _Reader = mobileShortSublinksDal.ExecuteReader(_SelectCommand)) {
                        if (_Reader != null) {
                            while (_Reader.Read()) {
                                if (!SharedContext._TaskResult)
                                    return;
                                if (SharedContext.aComm.IsCancel)
                                    return;

                                MMobileShortSublinks aModel = new MMobileShortSublinks();
                                ReaderToModel(_Reader, aModel, SharedContext._SelectColumns);

                                // 新增
                                Int64 targetUUID = GuidFactory.GetGuid(SharedContext.aKey);
                                DbCommand copyCommand = mobileShortSublinksDal.GetCopyCommand(SharedContext._DBHelper.Conn,
                                    aModel.UUID, _ParentGroup.PlanUUID, _ParentGroup.PlanID, _ParentGroup.UUID, _ParentGroup.ID, targetUUID
                                    );
                                mobileShortSublinksDal.ExecuteNonQuery(copyCommand);

                                // Grid and tree status are both updated for the target group,
                                // keyed by the new UUID.
                                SharedContext._GridAgent.Add(EDataType.MobileShortSublinks, _ParentGroup.UUID, targetUUID);
                                SharedContext._TreeStatus.Add(EDataType.MobileShortSublinks, _ParentGroup.UUID);
                                // Within one context every row writes the same key, so the group
                                // is recorded once however many rows are copied.
                                SharedContext._ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;

                                // Progress counts copied rows against the shared task total.
                                MyTools.CountIncrement(ref SharedContext._TaskCurrentCount);
                                SharedContext.aComm.ReportValue(SharedContext._TaskCurrentCount, SharedContext._TaskTotalCount, null);
                            }
                        }
                    }
                } catch (Exception err) {
                    LogContext.GetLogger().Print.Error(err);
                    // The failure is written to the shared flag, which stops sibling group
                    // contexts at their next row.
                    SharedContext._TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Task state with separate source and target database helpers. Rows are read through one
        /// connection and written through another.
        /// </summary>
        private sealed class CopyTaskContext
        {
            public TaskCommand aComm;
            public DBHelper _SourceDBHelper;
            public DBHelper _TargetDBHelper;
            public DBKey aKey;
            /// <summary>
            /// Column names held for the copy; how they are used is not part of the code here.
            /// </summary>
            public List<String> _ValidColumns;
            public String _PCPara;
            public String _MPara;
            public GridIndexFactory _GridAgent;
            /// <summary>
            /// Result flag shared by every group context that holds this object.
            /// </summary>
            public Boolean _TaskResult;
            public Int32 _TaskCurrentCount;
            public Int32 _TaskTotalCount;
        }

        private sealed partial class CrossKeyGroupContext
        {
            /// <summary>
            /// The group that copied rows are placed under.
            /// </summary>
            public MGroup _ParentGroup;
            /// <summary>
            /// Shared task state; several group contexts can point at the same instance.
            /// </summary>
            public CopyTaskContext Context;
        }
    }
}
