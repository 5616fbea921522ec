/*
 * Runs batch operations on senior tag abstract rows: delete, delete and re-add in the same group,
 * cut to another group, and copy to another group, plus the shared state for a cross-database
 * copy. Each task receives a list of UUIDs, selects the matching rows with one OR-joined contains
 * condition, turns each row into a model with ReaderToModel, and writes that row before reading
 * the next. Rows tagged Add are removed physically, together with their grid index entry; other
 * rows are marked Delete with a fresh timestamp. Shared context objects let several task instances
 * use one failure flag, progress counter and set of touched groups, and any exception logs and
 * clears the flag.
 */
using System;
using System.Collections.Generic;
using Pro.Common;
using System.Data.SqlClient;
using Editor.Domain.CommEnum;
using System.Data.Common;
using Editor.Domain.EditorDB;
using System.Data;
using Editor.Domain.SQL.Model;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.SQL.Enum;
using Editor.DalInterface.EditorDB;
using System.Collections.Concurrent;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorTagAbstract
    {
        #region 删除考评要点

        /// <summary>
        /// 删除考评要点：新增的直接删除，其余逻辑删除
        /// </summary>
        private sealed partial class DeleteTask
        {
            /// <summary>
            /// Loads every row whose UUID is in taskUuid and deletes each one, then records its
            /// group as changed and advances the shared progress.
            /// </summary>
            internal void Execute(List<long> taskUuid)
            {
                try
                {
                    // A failure or a cancel from an earlier batch ends this batch before any query
                    // runs.
                    if (!_TaskResult) return;

                    if (aComm.IsCancel) return;

                    List<SqlWhere> whereList1 = new List<SqlWhere>();

                    // One contains condition over all the UUIDs lets a single select fetch the
                    // whole batch; an empty list simply yields no rows to process.
                    SqlWhere _Where1 = _access.GetWhereContain(ESqlConnectionSign.OR, nameof(Editor.Domain.EditorDB.MSeniorTagAbstract.UUID), taskUuid);
                    whereList1.Add(_Where1);

                    // The update and delete commands are built once with 0L as a placeholder key
                    // and rebound to each row's UUID inside the loop, so every row reuses the same
                    // two commands.
                    using (DbCommand comm1 = _access.GetSelectCommand(_DBHelper.Conn, whereList1, null, null, _SelectColumns))
                    using (DbCommand comm2 = _access.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns))
                    using (DbCommand comm3 = _access.GetDeleteCommand(_DBHelper.Conn, 0L))
                    {
                        using (DbDataReader reader = _access.ExecuteReader(comm1))
                        {
                            // A null reader is treated as an empty result, so nothing is written
                            // and the progress does not move.
                            if (reader != null)
                            {
                                #region 开始处理

                                while (reader.Read())
                                {
                                    // Checked again for every row so that a failure or cancel
                                    // during the batch stops before the next row is written; rows
                                    // already written stay written.
                                    if (!_TaskResult) return;

                                    if (aComm.IsCancel) return;

                                    Editor.Domain.EditorDB.MSeniorTagAbstract _Model = new Editor.Domain.EditorDB.MSeniorTagAbstract();
                                    ReaderToModel(reader, _Model, _SelectColumns);

                                    // A row still tagged Add has only ever been added in this
                                    // editing session, so it is deleted outright instead of being
                                    // marked.
                                    if (_Model.Tag == ETagType.Add)
                                    {
                                        // The grid index entry is dropped along with the row, so
                                        // the index never keeps a UUID whose row is gone.
                                        _GridAgent.Delete(EDataType.SeniorTagAbstract, _Model.UUID);
                                        _access.SetParameter(comm3, nameof(Editor.Domain.EditorDB.MSeniorTagAbstract.UUID), _Model.UUID);
                                        _access.ExecuteNonQuery(comm3);
                                    }
                                    else
                                    {
                                        // Other rows stay in the table and are flagged Delete;
                                        // only the columns in _UpdateColumns are written from the
                                        // model.
                                        _Model.Tag = ETagType.Delete;
                                        _Model.LastUpdateTime = DateTime.Now;
                                        _access.SetParameter(comm2, nameof(Editor.Domain.EditorDB.MSeniorTagAbstract.UUID), _Model.UUID);
                                        _access.SetParameter(comm2, _Model, _UpdateColumns);
                                        _access.ExecuteNonQuery(comm2);
                                    }

                                    // The dictionary serves as a set of touched groups with key
                                    // equal to value, so deleting three rows from group 10 leaves
                                    // the single entry 10→10.
                                    _ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
                                    _TreeStatus.Add(EDataType.SeniorTagAbstract, _Model.GroupUUID);

                                    // The counter is passed by reference so every task sharing it
                                    // advances one total; with a total of 5, the third processed
                                    // row reports 3 of 5.
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                }

                                #endregion
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure is logged and the shared flag is cleared, which makes this and
                    // every later batch return at its next check.
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        #endregion

        #region 删除后重新新增

        /// <summary>
        /// 重新分配UUID后在原层下新增，原纪录删除
        /// </summary>
        private sealed class DeleteReAddTask
        {
            /// <summary>
            /// These public fields are set by the caller before Execute runs; _TaskResult has to
            /// start true, or Execute returns at once.
            /// </summary>
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public SqlColumn[] _SelectColumns;
            public string[] _UpdateColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;

            /// <summary>
            /// Gives each selected row a new UUID in its own group and then deletes or marks the
            /// original row, so the data reappears under a new identity in the same place.
            /// </summary>
            internal void Execute(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult) return;

                    if (aComm.IsCancel) return;

                    List<SqlWhere> whereList1 = new List<SqlWhere>();

                    SqlWhere _Where1 = _access.GetWhereContain(ESqlConnectionSign.OR, nameof(Editor.Domain.EditorDB.MSeniorTagAbstract.UUID), taskUuid);
                    whereList1.Add(_Where1);

                    using (DbCommand comm1 = _access.GetSelectCommand(_DBHelper.Conn, whereList1, null, null, _SelectColumns))
                    using (DbCommand comm2 = _access.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns))
                    using (DbCommand comm3 = _access.GetDeleteCommand(_DBHelper.Conn, 0L))
                    {
                        using (DbDataReader reader = _access.ExecuteReader(comm1))
                        {
                            if (reader != null)
                            {
                                #region 开始处理

                                while (reader.Read())
                                {
                                    if (!_TaskResult) return;

                                    if (aComm.IsCancel) return;

                                    Editor.Domain.EditorDB.MSeniorTagAbstract _Model = new Editor.Domain.EditorDB.MSeniorTagAbstract();
                                    ReaderToModel(reader, _Model, _SelectColumns);

                                    // The new UUID comes from the key source in aKey, and the
                                    // re-add command receives the row's own plan and group, so the
                                    // copy lands beside the original.
                                    long newuid_new = Editor.BLL.Factory.GuidFactory.GetGuid(aKey);
                                    DbCommand tempComm = _access.GetDeleteReAddCommand(_DBHelper.Conn, _Model.UUID, _Model.PlanUUID, _Model.PlanID, _Model.GroupUUID, _Model.GroupID, newuid_new);
                                    _access.ExecuteNonQuery(tempComm);
                                    // The new UUID is registered in the grid index under the
                                    // original group before the old row is handled.
                                    _GridAgent.Add(EDataType.SeniorTagAbstract, _Model.GroupUUID, newuid_new);

                                    // The original row is then handled exactly as in the plain
                                    // delete: removed outright when tagged Add, flagged Delete
                                    // otherwise.
                                    if (_Model.Tag == ETagType.Add)
                                    {
                                        _GridAgent.Delete(EDataType.SeniorTagAbstract, _Model.UUID);
                                        _access.SetParameter(comm3, nameof(Editor.Domain.EditorDB.MSeniorTagAbstract.UUID), _Model.UUID);
                                        _access.ExecuteNonQuery(comm3);
                                    }
                                    else
                                    {
                                        _Model.Tag = ETagType.Delete;
                                        _Model.LastUpdateTime = DateTime.Now;
                                        _access.SetParameter(comm2, nameof(Editor.Domain.EditorDB.MSeniorTagAbstract.UUID), _Model.UUID);
                                        _access.SetParameter(comm2, _Model, _UpdateColumns);
                                        _access.ExecuteNonQuery(comm2);
                                    }

                                    // Only the tree status records the group here; this task has
                                    // no touched-group dictionary.
                                    _TreeStatus.Add(EDataType.SeniorTagAbstract, _Model.GroupUUID);

                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                }

                                #endregion
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        #endregion

        #region 剪贴

        /// <summary>
        /// 剪贴任务的共享状态
        /// </summary>
        private sealed class CutContext
        {
            /// <summary>
            /// One CutContext is shared by every CutTask of an operation, so the failure flag,
            /// progress counter and touched-group dictionary are common to all of them.
            /// </summary>
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public SqlColumn[] _SelectColumns;
            public string[] _UpdateColumns;
            public ConcurrentDictionary<long, long> _ParentDic;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
        }

        /// <summary>
        /// 复制到目标层，原纪录删除
        /// </summary>
        private sealed class CutTask
        {
            /// <summary>
            /// Target group for the pasted rows; its plan and group identifiers are written into
            /// every copy.
            /// </summary>
            public Editor.Domain.EditorDB.MGroup _ParentGroup;
            public CutContext Context;

            /// <summary>
            /// Copies each selected row under _ParentGroup with a new UUID and then removes the
            /// source row, which moves the row between groups.
            /// </summary>
            internal void Execute(List<long> taskUuid)
            {
                try
                {
                    if (!Context._TaskResult) return;

                    if (Context.aComm.IsCancel) return;

                    List<SqlWhere> whereList1 = new List<SqlWhere>();

                    SqlWhere _Where1 = _access.GetWhereContain(ESqlConnectionSign.OR, nameof(Editor.Domain.EditorDB.MSeniorTagAbstract.UUID), taskUuid);
                    whereList1.Add(_Where1);

                    using (DbCommand comm1 = _access.GetSelectCommand(Context._DBHelper.Conn, whereList1, null, null, Context._SelectColumns))
                    using (DbCommand comm2 = _access.GetUpdateCommand(Context._DBHelper.Conn, 0L, Context._UpdateColumns))
                    using (DbCommand comm3 = _access.GetDeleteCommand(Context._DBHelper.Conn, 0L))
                    {
                        using (DbDataReader reader = _access.ExecuteReader(comm1))
                        {
                            if (reader != null)
                            {
                                #region 开始处理

                                while (reader.Read())
                                {
                                    if (!Context._TaskResult) return;

                                    if (Context.aComm.IsCancel) return;

                                    Editor.Domain.EditorDB.MSeniorTagAbstract _Model = new Editor.Domain.EditorDB.MSeniorTagAbstract();
                                    ReaderToModel(reader, _Model, Context._SelectColumns);

                                    //粘贴
                                    long newuid_new = Editor.BLL.Factory.GuidFactory.GetGuid(Context.aKey);
                                    // The copy command takes the source UUID together with the
                                    // target group's plan UUID, plan ID, group UUID and group ID,
                                    // so the new row belongs to the target group and not to the
                                    // source row's group.
                                    DbCommand tempComm = _access.GetCopyCommand(Context._DBHelper.Conn, _Model.UUID, _ParentGroup.PlanUUID, _ParentGroup.PlanID, _ParentGroup.UUID, _ParentGroup.ID, newuid_new);
                                    _access.ExecuteNonQuery(tempComm);
                                    // The new row is recorded in the grid index, the tree status
                                    // and the touched-group dictionary under the target group.
                                    Context._GridAgent.Add(EDataType.SeniorTagAbstract, _ParentGroup.UUID, newuid_new);
                                    Context._TreeStatus.Add(EDataType.SeniorTagAbstract, _ParentGroup.UUID);
                                    Context._ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;

                                    //剪贴
                                    if (_Model.Tag == ETagType.Add)
                                    {
                                        Context._GridAgent.Delete(EDataType.SeniorTagAbstract, _Model.UUID);
                                        _access.SetParameter(comm3, nameof(Editor.Domain.EditorDB.MSeniorTagAbstract.UUID), _Model.UUID);
                                        _access.ExecuteNonQuery(comm3);
                                    }
                                    else
                                    {
                                        _Model.Tag = ETagType.Delete;
                                        _Model.LastUpdateTime = DateTime.Now;
                                        _access.SetParameter(comm2, nameof(Editor.Domain.EditorDB.MSeniorTagAbstract.UUID), _Model.UUID);
                                        _access.SetParameter(comm2, _Model, Context._UpdateColumns);
                                        _access.ExecuteNonQuery(comm2);
                                    }

                                    // The source group is recorded as well, so moving a row from
                                    // group 10 to group 20 leaves both 10 and 20 marked as
                                    // changed.
                                    Context._TreeStatus.Add(EDataType.SeniorTagAbstract, _Model.GroupUUID);
                                    Context._ParentDic[_Model.GroupUUID] = _Model.GroupUUID;

                                    MyTools.CountIncrement(ref Context._TaskCurrentCount);
                                    Context.aComm.ReportValue(Context._TaskCurrentCount, Context._TaskTotalCount, null);
                                }

                                #endregion
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    Context._TaskResult = false;
                }
            }
        }

        #endregion

        #region 复制

        /// <summary>
        /// 复制任务的共享状态
        /// </summary>
        private sealed class CopyContext
        {
            /// <summary>
            /// Unlike CutContext this has no update columns, because copying never changes or
            /// deletes the source rows.
            /// </summary>
            public DBHelper _DBHelper;
            public TaskCommand aComm;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public SqlColumn[] _SelectColumns;
            public bool _TaskResult;
            public ConcurrentDictionary<long, long> _ParentDic;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
        }

        /// <summary>
        /// 复制到目标层
        /// </summary>
        private sealed class CopyTask
        {
            public Editor.Domain.EditorDB.MGroup _ParentGroup;
            public CopyContext Context;

            /// <summary>
            /// Adds a copy of each selected row to _ParentGroup with a new UUID and leaves the
            /// source rows untouched.
            /// </summary>
            internal void Execute(List<long> taskUuid)
            {
                try
                {
                    List<SqlWhere> whereList1 = new List<SqlWhere>();

                    SqlWhere _Where1 = _access.GetWhereContain(ESqlConnectionSign.OR, nameof(Editor.Domain.EditorDB.MSeniorTagAbstract.UUID), taskUuid);
                    whereList1.Add(_Where1);

                    using (DbCommand comm1 = _access.GetSelectCommand(Context._DBHelper.Conn, whereList1, null, null, Context._SelectColumns))
                    {
                        using (DbDataReader reader = _access.ExecuteReader(comm1))
                        {
                            if (reader != null)
                            {
                                #region 开始处理

                                while (reader.Read())
                                {
                                    // Here the failure and cancel checks run only inside the loop,
                                    // so the select for this batch still runs even if the flag is
                                    // already false.
                                    if (!Context._TaskResult) return;

                                    if (Context.aComm.IsCancel) return;

                                    Editor.Domain.EditorDB.MSeniorTagAbstract _Model = new Editor.Domain.EditorDB.MSeniorTagAbstract();
                                    ReaderToModel(reader, _Model, Context._SelectColumns);

                                    long newuid_new = Editor.BLL.Factory.GuidFactory.GetGuid(Context.aKey);
                                    // Same copy command as in the cut, built with the target
                                    // group's identifiers and the newly generated UUID.
                                    DbCommand tempComm = _access.GetCopyCommand(Context._DBHelper.Conn, _Model.UUID, _ParentGroup.PlanUUID, _ParentGroup.PlanID, _ParentGroup.UUID, _ParentGroup.ID, newuid_new);
                                    _access.ExecuteNonQuery(tempComm);
                                    Context._GridAgent.Add(EDataType.SeniorTagAbstract, _ParentGroup.UUID, newuid_new);
                                    Context._TreeStatus.Add(EDataType.SeniorTagAbstract, _ParentGroup.UUID);
                                    Context._ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;

                                    MyTools.CountIncrement(ref Context._TaskCurrentCount);
                                    Context.aComm.ReportValue(Context._TaskCurrentCount, Context._TaskTotalCount, null);
                                }

                                #endregion
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Clearing the shared flag stops the other CopyTask instances at their next
                    // row.
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    Context._TaskResult = false;
                }
            }
        }

        #endregion

        #region 跨库复制

        /// <summary>
        /// 跨库复制任务的共享状态
        /// </summary>
        private sealed class CrossCopyContext
        {
            /// <summary>
            /// Shared state for copying between two databases; it holds no tree status or
            /// touched-group dictionary, unlike the other contexts.
            /// </summary>
            public TaskCommand aComm;
            /// <summary>
            /// Separate source and target helpers hold two connections, while every other context
            /// here works on a single connection.
            /// </summary>
            public DBHelper _SourceDBHelper;
            public DBHelper _TargetDBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public bool _TaskResult;
            public List<string> _ValidColumns;
            public string _Para;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
        }

        private sealed partial class CrossCopyTask
        {
            /// <summary>
            /// Target group for the cross-database copy, used together with the shared
            /// CrossCopyContext.
            /// </summary>
            public Editor.Domain.EditorDB.MGroup _ParentGroup;
            public CrossCopyContext Context;
        }

        #endregion
    }
}
