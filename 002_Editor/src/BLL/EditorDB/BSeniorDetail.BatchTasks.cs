/*
 * Runs batch edits on detail records, one chunk of keys per call to a task's Run: adding one
 * record to many groups, restoring, deleting, deleting and re-adding, and moving into another
 * group. The caller fills each task's public fields before calling Run. Each Run checks
 * _TaskResult and aComm.IsCancel before it starts and again before every row, so a cancel or an
 * earlier failure stops work between rows. Rows already written stay written. Records tagged Add
 * are removed outright; other records are restored or marked Delete. The grid index, tree status
 * and progress count are updated after each row.
 */
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using System.Collections.Concurrent;
using Editor.Domain.CommEnum;
using Editor.BLL.Factory;
using static Editor.BLL.Factory.DalFactory;
using System.Data.Common;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorDetail
    {
        /// <summary>
        /// Tells whether a local status entry belongs to one of the columns being updated.
        /// </summary>
        private sealed partial class UpdateColumnFilter
        {
            /// <summary>
            /// Column names compared with List.Contains, which uses default string equality and so
            /// is case-sensitive; while the list is empty, IsUpdateColumn returns false for every
            /// status.
            /// </summary>
            private readonly List<string> _UpdateColumn = new List<string>();
            internal bool IsUpdateColumn(LocalStatusModel status)
            {
                return _UpdateColumn.Contains(status.ColumnName);
            }
        }

        /// <summary>
        /// Adds a copy of one detail record to every group of a chunk.
        /// </summary>
        private sealed class AddToGroupsTask
        {
            /// <summary>
            /// Supplies the cancel flag checked between rows and receives progress through
            /// ReportValue.
            /// </summary>
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public MSeniorDetail aData;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// Run does nothing unless the caller sets this to true; it is set to false only when
            /// an exception is caught, and ReadGroups reads it to stop early.
            /// </summary>
            public bool _TaskResult;
            /// <summary>
            /// Passed by ref to MyTools.CountIncrement from ReadGroups, once for each inserted
            /// record.
            /// </summary>
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            /// <summary>
            /// Columns fetched for each group row; ReadGroups reads four of them by name, so those
            /// must be among them.
            /// </summary>
            public SqlColumn[] _ParentSelectColumns;

            internal void Run(List<long> taskUuid)
            {
                try
                {
                    // Returns without touching the database when an earlier failure or a cancel is
                    // already recorded.
                    if (!_TaskResult || aComm.IsCancel)
                    {
                        return;
                    }

                    // Selects the group rows whose column, read back in ReadGroups as the new
                    // record's GroupUUID, holds one of the chunk's keys.
                    List<SqlWhere> groupWheres = new List<SqlWhere>
                    {
                        DalFactory.EditorDB.Group.GetWhereContain(ESqlConnectionSign.And, StringResource.Get(42344), taskUuid)
                    };

                    // Holds the insert command and a link back to this task, so the ReadGroups
                    // callback can reach both.
                    AddToGroupsReader groupReader = new AddToGroupsReader();
                    groupReader.Owner = this;
                    // The insert command is created once and reused for every group row, and is
                    // disposed as soon as GetDataReader returns.
                    using (groupReader._InsertComm = iSeniorDetail.GetInsertCommand(_DBHelper.Conn))
                    {
                        // ReadGroups is handed over as the callback that consumes the group rows.
                        BGroup.GetDataReader(_DBHelper.Conn, groupWheres, null, null, groupReader.ReadGroups, _ParentSelectColumns.ToArray());
                    }
                }
                catch (Exception ex)
                {
                    // The error is logged and not rethrown, so the caller sees a failure only as
                    // _TaskResult being false.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Inserts one new detail record for each group row that is read.
        /// </summary>
        private sealed class AddToGroupsReader
        {
            /// <summary>
            /// Created and disposed by AddToGroupsTask.Run; each inserted record only gets new
            /// parameter values on it.
            /// </summary>
            public DbCommand _InsertComm;
            public AddToGroupsTask Owner;

            /// <summary>
            /// A null reader inserts nothing and changes no counters.
            /// </summary>
            internal void ReadGroups(DbDataReader _Reader)
            {
                if (_Reader == null)
                {
                    return;
                }

                while (_Reader.Read())
                {
                    // Checked per row, so a cancel keeps the records inserted for earlier groups.
                    if (!Owner._TaskResult || Owner.aComm.IsCancel)
                    {
                        return;
                    }

                    MSeniorDetail detail = new MSeniorDetail();
                    // Every field is first copied from the template aData; the group and plan
                    // fields are then taken from the current group row.
                    detail.BaseCopy(Owner.aData);
                    detail.GroupID = MyConvert.ToLong(_Reader[StringResource.Get(117902)]);
                    detail.GroupUUID = MyConvert.ToLong(_Reader[StringResource.Get(42344)]);
                    detail.PlanID = MyConvert.ToLong(_Reader[StringResource.Get(117928)]);
                    detail.PlanUUID = MyConvert.ToLong(_Reader[StringResource.Get(122762)]);
                    // ID is reset to 0 and a fresh UUID is drawn from aKey, so each group gets its
                    // own record rather than sharing the template's key.
                    detail.ID = 0L;
                    detail.UUID = GuidFactory.GetGuid(Owner.aKey);

                    // Parameters are set on the one command and run at once, so rows are inserted
                    // one at a time in reader order.
                    iSeniorDetail.SetParameter(_InsertComm, detail);
                    iSeniorDetail.ExecuteNonQuery(_InsertComm);

                    // Registers the new record under its group in the grid index and marks that
                    // group in the tree status.
                    Owner._GridAgent.Add(EDataType.SeniorDetail, detail.GroupUUID, detail.UUID);
                    Owner._TreeStatus.Add(EDataType.SeniorDetail, detail.GroupUUID);
                    MyTools.CountIncrement(ref Owner._TaskCurrentCount);
                    // Progress is reported after every row against the caller's total; for
                    // example, with a total of 10 and 4 groups read, it reports 1/10 through 4/10.
                    Owner.aComm.ReportValue(Owner._TaskCurrentCount, Owner._TaskTotalCount, null);
                }
            }
        }

        /// <summary>
        /// Restores the detail records of a chunk; records that were only added are removed.
        /// </summary>
        private sealed class RestoreTask
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public SqlColumn[] _SelectColumns;
            /// <summary>
            /// Used as a set of touched group keys: key and value are the same, and assigning
            /// through the indexer makes a repeated group harmless.
            /// </summary>
            public ConcurrentDictionary<long, long> _ParentDic;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;

            /// <summary>
            /// Commands are built with key 0 and get the real key for each row; the reader is
            /// opened last and disposed first, before the commands.
            /// </summary>
            internal void Run(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult || aComm.IsCancel)
                    {
                        return;
                    }

                    List<SqlWhere> wheres = new List<SqlWhere>
                    {
                        iSeniorDetail.GetWhereContain(ESqlConnectionSign.And, StringResource.Get(42344), taskUuid)
                    };

                    // The select uses only _SelectColumns, and ReaderToModel fills only those, so
                    // Tag, UUID and GroupUUID must be among them for the steps below.
                    using (DbCommand selectComm = iSeniorDetail.GetSelectCommand(_DBHelper.Conn, wheres, null, null, _SelectColumns))
                    using (DbCommand restoreComm = iSeniorDetail.GetRestoreCommand(_DBHelper.Conn, 0L))
                    using (DbCommand deleteComm = iSeniorDetail.GetDeleteCommand(_DBHelper.Conn, 0L))
                    using (DbDataReader reader = iSeniorDetail.ExecuteReader(selectComm))
                    {
                        // A null reader ends the chunk with nothing restored.
                        if (reader == null)
                        {
                            return;
                        }

                        while (reader.Read())
                        {
                            // Stops between rows; rows handled before the stop keep their new
                            // state.
                            if (!_TaskResult || aComm.IsCancel)
                            {
                                return;
                            }

                            MSeniorDetail detail = new MSeniorDetail();
                            ReaderToModel(reader, detail, _SelectColumns);

                            // A record tagged Add is deleted from the table and from the grid
                            // index; any other record goes through the restore command and keeps
                            // its grid entry.
                            if (detail.Tag == ETagType.Add)
                            {
                                _GridAgent.Delete(EDataType.SeniorDetail, detail.UUID);
                                iSeniorDetail.SetParameter(deleteComm, StringResource.Get(42344), detail.UUID);
                                iSeniorDetail.ExecuteNonQuery(deleteComm);
                            }
                            else
                            {
                                iSeniorDetail.SetParameter(restoreComm, StringResource.Get(42344), detail.UUID);
                                iSeniorDetail.ExecuteNonQuery(restoreComm);
                            }

                            // Whichever branch ran, the record's group is recorded in the shared
                            // set and marked in the tree status.
                            _ParentDic[detail.GroupUUID] = detail.GroupUUID;
                            _TreeStatus.Add(EDataType.SeniorDetail, detail.GroupUUID);
                            MyTools.CountIncrement(ref _TaskCurrentCount);
                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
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
        /// Deletes the detail records of a chunk: added records physically, others by marking them.
        /// </summary>
        private sealed class DeleteTask
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public SqlColumn[] _SelectColumns;
            /// <summary>
            /// Passed both when the update command is built and when its values are set, so the
            /// statement and its parameters cover the same columns.
            /// </summary>
            public string[] _UpdateColumns;
            public ConcurrentDictionary<long, long> _ParentDic;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;

            internal void Run(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult || aComm.IsCancel)
                    {
                        return;
                    }

                    List<SqlWhere> wheres = new List<SqlWhere>
                    {
                        iSeniorDetail.GetWhereContain(ESqlConnectionSign.And, StringResource.Get(42344), taskUuid)
                    };

                    // Same layout as RestoreTask: reusable commands with key 0, and a reader over
                    // the chunk's records.
                    using (DbCommand selectComm = iSeniorDetail.GetSelectCommand(_DBHelper.Conn, wheres, null, null, _SelectColumns))
                    using (DbCommand updateComm = iSeniorDetail.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns))
                    using (DbCommand deleteComm = iSeniorDetail.GetDeleteCommand(_DBHelper.Conn, 0L))
                    using (DbDataReader reader = iSeniorDetail.ExecuteReader(selectComm))
                    {
                        if (reader == null)
                        {
                            return;
                        }

                        while (reader.Read())
                        {
                            if (!_TaskResult || aComm.IsCancel)
                            {
                                return;
                            }

                            MSeniorDetail detail = new MSeniorDetail();
                            ReaderToModel(reader, detail, _SelectColumns);

                            // Added records are removed for good; all others stay in the table and
                            // are marked instead.
                            if (detail.Tag == ETagType.Add)
                            {
                                _GridAgent.Delete(EDataType.SeniorDetail, detail.UUID);
                                iSeniorDetail.SetParameter(deleteComm, StringResource.Get(42344), detail.UUID);
                                iSeniorDetail.ExecuteNonQuery(deleteComm);
                            }
                            else
                            {
                                // Tag and LastUpdateTime are changed on the model; LastUpdateTime
                                // uses the local clock.
                                detail.Tag = ETagType.Delete;
                                detail.LastUpdateTime = DateTime.Now;
                                // The row key is set first, then the column values taken from the
                                // changed model.
                                iSeniorDetail.SetParameter(updateComm, StringResource.Get(42344), detail.UUID);
                                iSeniorDetail.SetParameter(updateComm, detail, _UpdateColumns);
                                iSeniorDetail.ExecuteNonQuery(updateComm);
                            }

                            // The group of every handled record goes into the shared set, whether
                            // the record was removed or marked.
                            _ParentDic[detail.GroupUUID] = detail.GroupUUID;
                            _TreeStatus.Add(EDataType.SeniorDetail, detail.GroupUUID);
                            MyTools.CountIncrement(ref _TaskCurrentCount);
                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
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
        /// Re-adds each detail record of a chunk under a new key and deletes the old one.
        /// </summary>
        private sealed class DeleteReAddTask
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public SqlColumn[] _SelectColumns;
            /// <summary>
            /// Columns written when an existing record is marked Delete, used both to build the
            /// update command and to fill it.
            /// </summary>
            public string[] _UpdateColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;

            internal void Run(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult || aComm.IsCancel)
                    {
                        return;
                    }

                    List<SqlWhere> wheres = new List<SqlWhere>
                    {
                        iSeniorDetail.GetWhereContain(ESqlConnectionSign.And, StringResource.Get(42344), taskUuid)
                    };

                    using (DbCommand selectComm = iSeniorDetail.GetSelectCommand(_DBHelper.Conn, wheres, null, null, _SelectColumns))
                    using (DbCommand updateComm = iSeniorDetail.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns))
                    using (DbCommand deleteComm = iSeniorDetail.GetDeleteCommand(_DBHelper.Conn, 0L))
                    using (DbDataReader reader = iSeniorDetail.ExecuteReader(selectComm))
                    {
                        if (reader == null)
                        {
                            return;
                        }

                        while (reader.Read())
                        {
                            if (!_TaskResult || aComm.IsCancel)
                            {
                                return;
                            }

                            MSeniorDetail detail = new MSeniorDetail();
                            ReaderToModel(reader, detail, _SelectColumns);

                            // Every row, whatever its tag, gets a new key, and its re-add command
                            // is built from the old key plus its current plan and group values.
                            long newUuid = GuidFactory.GetGuid(aKey);
                            // This command is built anew for each row, unlike the reused update
                            // and delete commands.
                            DbCommand reAddComm = iSeniorDetail.GetDeleteReAddCommand(_DBHelper.Conn, detail.UUID, detail.PlanUUID, detail.PlanID, detail.GroupUUID, detail.GroupID, newUuid);
                            iSeniorDetail.ExecuteNonQuery(reAddComm);
                            // The new key is indexed under the same group before the old record is
                            // dealt with.
                            _GridAgent.Add(EDataType.SeniorDetail, detail.GroupUUID, newUuid);

                            // The old record is then handled as in DeleteTask: removed if tagged
                            // Add, otherwise marked Delete with the current time.
                            if (detail.Tag == ETagType.Add)
                            {
                                _GridAgent.Delete(EDataType.SeniorDetail, detail.UUID);
                                iSeniorDetail.SetParameter(deleteComm, StringResource.Get(42344), detail.UUID);
                                iSeniorDetail.ExecuteNonQuery(deleteComm);
                            }
                            else
                            {
                                detail.Tag = ETagType.Delete;
                                detail.LastUpdateTime = DateTime.Now;
                                iSeniorDetail.SetParameter(updateComm, StringResource.Get(42344), detail.UUID);
                                iSeniorDetail.SetParameter(updateComm, detail, _UpdateColumns);
                                iSeniorDetail.ExecuteNonQuery(updateComm);
                            }

                            // This task has no parent set, so only the tree status records the
                            // touched group.
                            _TreeStatus.Add(EDataType.SeniorDetail, detail.GroupUUID);
                            MyTools.CountIncrement(ref _TaskCurrentCount);
                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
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
        /// State shared by the moves of detail records into another group.
        /// </summary>
        private sealed class MoveState
        {
            /// <summary>
            /// Shared by MoveTask instances through their Owner field; a false _TaskResult set by
            /// one stops the others at their next check.
            /// </summary>
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public SqlColumn[] _SelectColumns;
            public string[] _UpdateColumns;
            /// <summary>
            /// Collects the keys of both source and target groups touched by a move.
            /// </summary>
            public ConcurrentDictionary<long, long> _ParentDic;
            /// <summary>
            /// Incremented through the shared Owner field by each MoveTask using this state.
            /// </summary>
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
        }

        /// <summary>
        /// Copies each detail record of a chunk into the target group and deletes the original.
        /// </summary>
        private sealed class MoveTask
        {
            /// <summary>
            /// Target group; its plan and group values become the parents of each copied record.
            /// </summary>
            public MGroup _ParentGroup;
            public MoveState Owner;

            internal void Run(List<long> taskUuid)
            {
                try
                {
                    if (!Owner._TaskResult || Owner.aComm.IsCancel)
                    {
                        return;
                    }

                    List<SqlWhere> wheres = new List<SqlWhere>
                    {
                        iSeniorDetail.GetWhereContain(ESqlConnectionSign.And, StringResource.Get(42344), taskUuid)
                    };

                    using (DbCommand selectComm = iSeniorDetail.GetSelectCommand(Owner._DBHelper.Conn, wheres, null, null, Owner._SelectColumns))
                    using (DbCommand updateComm = iSeniorDetail.GetUpdateCommand(Owner._DBHelper.Conn, 0L, Owner._UpdateColumns))
                    using (DbCommand deleteComm = iSeniorDetail.GetDeleteCommand(Owner._DBHelper.Conn, 0L))
                    using (DbDataReader reader = iSeniorDetail.ExecuteReader(selectComm))
                    {
                        if (reader == null)
                        {
                            return;
                        }

                        while (reader.Read())
                        {
                            // Stops between rows; moves already done keep both their copy and the
                            // handled original.
                            if (!Owner._TaskResult || Owner.aComm.IsCancel)
                            {
                                return;
                            }

                            MSeniorDetail detail = new MSeniorDetail();
                            ReaderToModel(reader, detail, Owner._SelectColumns);

                            // The copy always gets a new key; the original's key is only used to
                            // pick the row to copy.
                            long newUuid = GuidFactory.GetGuid(Owner.aKey);
                            // Built per row with the target group's PlanUUID, PlanID, UUID and ID,
                            // so the copy lands under _ParentGroup.
                            DbCommand copyComm = iSeniorDetail.GetCopyCommand(Owner._DBHelper.Conn, detail.UUID, _ParentGroup.PlanUUID, _ParentGroup.PlanID, _ParentGroup.UUID, _ParentGroup.ID, newUuid);
                            iSeniorDetail.ExecuteNonQuery(copyComm);
                            // The copy is indexed and marked under the target group before the
                            // original is removed or marked.
                            Owner._GridAgent.Add(EDataType.SeniorDetail, _ParentGroup.UUID, newUuid);
                            Owner._TreeStatus.Add(EDataType.SeniorDetail, _ParentGroup.UUID);
                            Owner._ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;

                            // The original is treated as in DeleteTask: removed if tagged Add,
                            // otherwise marked Delete with the current time.
                            if (detail.Tag == ETagType.Add)
                            {
                                Owner._GridAgent.Delete(EDataType.SeniorDetail, detail.UUID);
                                iSeniorDetail.SetParameter(deleteComm, StringResource.Get(42344), detail.UUID);
                                iSeniorDetail.ExecuteNonQuery(deleteComm);
                            }
                            else
                            {
                                detail.Tag = ETagType.Delete;
                                detail.LastUpdateTime = DateTime.Now;
                                iSeniorDetail.SetParameter(updateComm, StringResource.Get(42344), detail.UUID);
                                iSeniorDetail.SetParameter(updateComm, detail, Owner._UpdateColumns);
                                iSeniorDetail.ExecuteNonQuery(updateComm);
                            }

                            // The source group is marked too, so moving one record from group 5 to
                            // group 9 leaves both 5 and 9 in the shared set.
                            Owner._TreeStatus.Add(EDataType.SeniorDetail, detail.GroupUUID);
                            Owner._ParentDic[detail.GroupUUID] = detail.GroupUUID;
                            MyTools.CountIncrement(ref Owner._TaskCurrentCount);
                            Owner.aComm.ReportValue(Owner._TaskCurrentCount, Owner._TaskTotalCount, null);
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);
                    // The error is logged and not rethrown; it is recorded on the shared state, so
                    // every MoveTask using it stops at its next check.
                    Owner._TaskResult = false;
                }
            }
        }
    }
}
