/*
 * Applies batches of queued background-task work to SeniorIndustryAdvancedStyle rows: inserting
 * copies under selected groups, restoring, removing and advancing rows chosen by UUID. All four
 * methods follow the same sequence: check the shared success flag and cancellation, read the
 * matching rows, write each row back through iBaseXDao, record the affected keys in the grid index
 * and tree status, then advance the shared progress counter. A failure in any method is logged and
 * cleared into the by-reference flag, so later calls that receive the same variable return at once
 * without touching the database.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Pro.Common;
using Editor.DalInterface.Basic;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.BLL.Factory;
using Editor.DalSQLite.EditorDB;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorIndustryAdvancedStyle
    {
        /// <summary>
        /// 后台任务：［任务分发］复制：插入数据
        /// </summary>
        /// <param name="taskUuid">任务编号集合</param>
        public void TaskInsert(TaskCommand aComm, DBHelper _DBHelper, DBKey aKey, MSeniorIndustryAdvancedStyle aData, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, ref bool _TaskResult, SqlColumn[] _ParentSelectColumns, ref int _TaskCurrentCount, int _TaskTotalCount, List<long> taskUuid)
        {
            // Any exception, whether from the where builder, the reader or a write, is caught
            // below, so callers learn of failure only through _TaskResult.
            try
            {
                // An earlier batch that failed, or a cancelled command, makes this call a no-op
                // before any command is created.
                if (!_TaskResult)
                {
                    return;
                }
                if (aComm.IsCancel)
                {
                    return;
                }

                // For insert, taskUuid holds the UUIDs of target groups, not of style rows; the
                // where clause is applied to the group reader below.
                List<SqlWhere> _Wheres = new List<SqlWhere>
                {
                    // 任务编号匹配
                    DalFactory.EditorDB.Group.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorIndustryAdvancedStyle.UUID), taskUuid)
                };
                // A ref parameter cannot be captured by the lambda passed to BGroup.GetDataReader,
                // so progress is counted in this local and written back in the finally block.
                int _ReadCount = _TaskCurrentCount;
                // One insert command is prepared for the whole read and only its parameters change
                // per row; it is disposed after the reader callback returns.
                using (DbCommand _InsertComm = iBaseXDao.GetInsertCommand(_DBHelper.Conn))
                {
                    try
                    {
                        BGroup.GetDataReader(_DBHelper.Conn, _Wheres, null, null, _Reader =>
                        {
                            if (_Reader != null)
                            {
                                while (_Reader.Read())
                                {
                                    // This return leaves only the lambda; control then passes
                                    // through the finally block, so the rows inserted so far keep
                                    // their progress count.
                                    if (aComm.IsCancel)
                                    {
                                        return;
                                    }
                                    // Each matching group gets its own copy of aData, re-parented
                                    // to that group's ID, UUID and plan keys read from the current
                                    // row.
                                    MSeniorIndustryAdvancedStyle _Data = new MSeniorIndustryAdvancedStyle();
                                    _Data.BaseCopy(aData);
                                    _Data.GroupID = MyConvert.ToLong(_Reader[nameof(JW_Group.ID)]);
                                    _Data.GroupUUID = MyConvert.ToLong(_Reader[nameof(JW_SeniorIndustryAdvancedStyle.UUID)]);
                                    _Data.PlanID = MyConvert.ToLong(_Reader[nameof(JW_Group.PlanID)]);
                                    _Data.PlanUUID = MyConvert.ToLong(_Reader[nameof(JW_Group.PlanUUID)]);
                                    // ID is cleared and a fresh UUID is generated from aKey, so
                                    // the copy is written as a new record rather than overwriting
                                    // the source.
                                    _Data.ID = 0L;
                                    _Data.UUID = GuidFactory.GetGuid(aKey);
                                    iBaseXDao.SetParameter(_InsertComm, _Data);
                                    iBaseXDao.ExecuteNonQuery(_InsertComm);
                                    // The new row is registered in the grid index under its group,
                                    // and the group is marked in the tree status so it shows as
                                    // edited.
                                    _GridAgent.Add(EDataType.SeniorIndustryAdvancedStyle, _Data.GroupUUID, _Data.UUID);
                                    _TreeStatus.Add(EDataType.SeniorIndustryAdvancedStyle, _Data.GroupUUID);
                                    MyTools.CountIncrement(ref _ReadCount);
                                    aComm.ReportValue(_ReadCount, _TaskTotalCount, null);
                                }
                            }
                        }, _ParentSelectColumns.ToArray());
                    }
                    finally
                    {
                        // Runs even when the callback throws, so _TaskCurrentCount reflects every
                        // row that reached the increment before the exception reached the outer
                        // catch.
                        _TaskCurrentCount = _ReadCount;
                    }
                }
            }
            catch (Exception Error)
            {
                // Failure is recorded rather than rethrown, which lets other batches see the flag
                // and stop.
                App.Logging.LogContext.GetLogger().Print.Error(Error);
                _TaskResult = false;
                return;
            }
        }

        /// <summary>
        /// 后台任务：［任务分发］复制：还原数据
        /// </summary>
        /// <param name="taskUuid">任务编号集合</param>
        public void TaskRestore(TaskCommand aComm, DBHelper _DBHelper, DBKey aKey, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, ref bool _TaskResult, SqlColumn[] _SelectColumns, string[] _UpdateColumns, ref int _TaskCurrentCount, int _TaskTotalCount, List<long> taskUuid)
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

                List<SqlWhere> _Wheres = new List<SqlWhere>
                {
                    // 任务编号匹配
                    iBaseXDao.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorIndustryAdvancedStyle.UUID), taskUuid)
                };
                // The select, update and delete commands are built once per call; update and
                // delete are then rebound by UUID for each row. The usings dispose the reader
                // first, then the commands.
                using (DbCommand _ReaderComm = iBaseXDao.GetSelectCommand(_DBHelper.Conn, _Wheres, null, null, _SelectColumns))
                using (DbCommand _UpdateComm = iBaseXDao.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                using (DbCommand _DeleteComm = iBaseXDao.GetDeleteCommand(_DBHelper.Conn, 0))
                using (DbDataReader _Reader = iBaseXDao.ExecuteReader(_ReaderComm))
                {
                    // A null reader is treated as no matching rows, and the method returns with
                    // _TaskResult unchanged.
                    if (_Reader != null)
                    {
                        while (_Reader.Read())
                        {
                            // Because the flag is passed by reference, a change made to the
                            // caller's variable while the loop runs stops processing before the
                            // next row.
                            if (!_TaskResult)
                            {
                                return;
                            }
                            if (aComm.IsCancel)
                            {
                                return;
                            }
                            MSeniorIndustryAdvancedStyle _Data = new MSeniorIndustryAdvancedStyle();
                            // Only the columns in _SelectColumns are filled, so _UpdateColumns
                            // should be among them or the update writes default values.
                            ReaderToModel(_Reader, _Data, _SelectColumns);
                            // A new version UUID is generated per row and passed with the row's
                            // own, plan and group keys to the delete-re-add command, then
                            // registered in the grid under the row's group.
                            long _VersionUUID = GuidFactory.GetGuid(aKey);
                            using (DbCommand _DeleteReAddComm = iBaseXDao.GetDeleteReAddCommand(_DBHelper.Conn, _Data.UUID, _Data.PlanUUID, _Data.PlanID, _Data.GroupUUID, _Data.GroupID, _VersionUUID))
                            {
                                iBaseXDao.ExecuteNonQuery(_DeleteReAddComm);
                            }
                            _GridAgent.Add(EDataType.SeniorIndustryAdvancedStyle, _Data.GroupUUID, _VersionUUID);
                            // 回到创建条件
                            if (_Data.Tag == ETagType.Add)
                            {
                                // A row tagged Add is taken out of the grid index and deleted by
                                // UUID instead of being updated.
                                _GridAgent.Delete(EDataType.SeniorIndustryAdvancedStyle, _Data.UUID);
                                iBaseXDao.SetParameter(_DeleteComm,
                                    nameof(JW_SeniorIndustryAdvancedStyle.UUID), _Data.UUID);
                                iBaseXDao.ExecuteNonQuery(_DeleteComm);
                            }
                            else
                            {
                                // Every other row is written back as an update with a fresh
                                // LastUpdateTime, touching only _UpdateColumns and matched on
                                // UUID.
                                _Data.Tag = ETagType.Update;      // 恢复快照数据为修改
                                _Data.LastUpdateTime = DateTime.Now;    // 修改时间
                                iBaseXDao.SetParameter(_UpdateComm, nameof(JW_SeniorIndustryAdvancedStyle.UUID), _Data.UUID);
                                iBaseXDao.SetParameter(_UpdateComm, _Data, _UpdateColumns);
                                iBaseXDao.ExecuteNonQuery(_UpdateComm);
                            }
                            // The group is marked in the tree status whichever branch ran, then
                            // progress is reported against _TaskTotalCount.
                            _TreeStatus.Add(EDataType.SeniorIndustryAdvancedStyle, _Data.GroupUUID);
                            MyTools.CountIncrement(ref _TaskCurrentCount);
                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                        }
                    }
                }
            }
            catch (Exception Error)
            {
                // Rows processed before the exception are not undone here; only the flag records
                // the failure.
                App.Logging.LogContext.GetLogger().Print.Error(Error);
                _TaskResult = false;
                return;
            }
        }

        /// <summary>
        /// 后台任务：［任务分发］复制：删除数据
        /// </summary>
        /// <param name="taskUuid">任务编号集合</param>
        public void TaskRemove(TaskCommand aComm, DBHelper _DBHelper, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, ref bool _TaskResult, SqlColumn[] _SelectColumns, ConcurrentDictionary<long, long> _ParentDic, ref int _TaskCurrentCount, int _TaskTotalCount, List<long> taskUuid)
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

                List<SqlWhere> _Wheres = new List<SqlWhere>
                {
                    // 任务编号匹配
                    iBaseXDao.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorIndustryAdvancedStyle.UUID), taskUuid)
                };
                // Remove prepares a restore command in place of an update, so non-added rows are
                // reverted through GetRestoreCommand rather than rewritten from the read values.
                using (DbCommand _ReaderComm = iBaseXDao.GetSelectCommand(_DBHelper.Conn, _Wheres, null, null, _SelectColumns))
                using (DbCommand _RestoreComm = iBaseXDao.GetRestoreCommand(_DBHelper.Conn, 0))
                using (DbCommand _DeleteComm = iBaseXDao.GetDeleteCommand(_DBHelper.Conn, 0))
                using (DbDataReader _Reader = iBaseXDao.ExecuteReader(_ReaderComm))
                {
                    if (_Reader != null)
                    {
                        while (_Reader.Read())
                        {
                            if (!_TaskResult)
                            {
                                return;
                            }
                            if (aComm.IsCancel)
                            {
                                return;
                            }
                            MSeniorIndustryAdvancedStyle _Data = new MSeniorIndustryAdvancedStyle();
                            ReaderToModel(_Reader, _Data, _SelectColumns);
                            // Rows tagged Add are removed from the grid and deleted, while any
                            // other tag goes to the restore command keyed on UUID.
                            if (_Data.Tag == ETagType.Add)
                            {
                                // 回到创建条件
                                _GridAgent.Delete(EDataType.SeniorIndustryAdvancedStyle, _Data.UUID);
                                iBaseXDao.SetParameter(_DeleteComm, nameof(JW_SeniorIndustryAdvancedStyle.UUID), _Data.UUID);
                                iBaseXDao.ExecuteNonQuery(_DeleteComm);
                            }
                            else
                            {
                                // The restore command is rebound with this row's UUID before each
                                // execution; no other parameter is set here.
                                iBaseXDao.SetParameter(_RestoreComm, nameof(JW_SeniorIndustryAdvancedStyle.UUID), _Data.UUID);
                                iBaseXDao.ExecuteNonQuery(_RestoreComm);
                            }
                            // The dictionary is used as a set of touched group UUIDs, with each
                            // key mapped to itself. Two rows in group 7 leave one entry, 7 → 7,
                            // and concurrent callers sharing the dictionary do not add duplicates.
                            _ParentDic[_Data.GroupUUID] = _Data.GroupUUID;
                            _TreeStatus.Add(EDataType.SeniorIndustryAdvancedStyle, _Data.GroupUUID);
                            MyTools.CountIncrement(ref _TaskCurrentCount);
                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                        }
                    }
                }
            }
            catch (Exception Error)
            {
                App.Logging.LogContext.GetLogger().Print.Error(Error);
                _TaskResult = false;
                return;
            }
        }

        /// <summary>
        /// Same per-row handling as TaskRestore, but without the delete-re-add step or a new
        /// version UUID, and with each touched group UUID collected in _ParentDic. Rows tagged Add
        /// are deleted; every other row is rewritten as Update with the current time.
        /// </summary>
        public void TaskAdvance(TaskCommand aComm, DBHelper _DBHelper, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, ref bool _TaskResult, SqlColumn[] _SelectColumns, string[] _UpdateColumns, ConcurrentDictionary<long, long> _ParentDic, ref int _TaskCurrentCount, int _TaskTotalCount, List<long> taskUuid)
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

                List<SqlWhere> wheres = new List<SqlWhere>
                {
                    // 任务编号匹配
                    iBaseXDao.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorIndustryAdvancedStyle.UUID), taskUuid)
                };
                // Select, update and delete commands are created once per call; the reader is
                // disposed before them when the using block ends.
                using (DbCommand _ReaderComm = iBaseXDao.GetSelectCommand(_DBHelper.Conn, wheres, null, null, _SelectColumns))
                using (DbCommand _UpdateComm = iBaseXDao.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                using (DbCommand _DeleteComm = iBaseXDao.GetDeleteCommand(_DBHelper.Conn, 0))
                using (DbDataReader _Reader = iBaseXDao.ExecuteReader(_ReaderComm))
                {
                    if (_Reader != null)
                    {
                        while (_Reader.Read())
                        {
                            if (!_TaskResult)
                            {
                                return;
                            }
                            if (aComm.IsCancel)
                            {
                                return;
                            }
                            MSeniorIndustryAdvancedStyle _Data = new MSeniorIndustryAdvancedStyle();
                            ReaderToModel(_Reader, _Data, _SelectColumns);
                            // An Add-tagged row has no earlier state to return to, so it is
                            // dropped from the grid index and deleted.
                            if (_Data.Tag == ETagType.Add)
                            {
                                // 回到创建条件
                                _GridAgent.Delete(EDataType.SeniorIndustryAdvancedStyle, _Data.UUID);
                                iBaseXDao.SetParameter(_DeleteComm, nameof(JW_SeniorIndustryAdvancedStyle.UUID), _Data.UUID);
                                iBaseXDao.ExecuteNonQuery(_DeleteComm);
                            }
                            else
                            {
                                _Data.Tag = ETagType.Update;      // 恢复快照数据为修改
                                _Data.LastUpdateTime = DateTime.Now;    // 修改时间
                                iBaseXDao.SetParameter(_UpdateComm, nameof(JW_SeniorIndustryAdvancedStyle.UUID), _Data.UUID);
                                iBaseXDao.SetParameter(_UpdateComm, _Data, _UpdateColumns);
                                iBaseXDao.ExecuteNonQuery(_UpdateComm);
                            }
                            // The group is recorded in the shared dictionary and the tree status
                            // on both branches before progress is reported.
                            _ParentDic[_Data.GroupUUID] = _Data.GroupUUID;
                            _TreeStatus.Add(EDataType.SeniorIndustryAdvancedStyle, _Data.GroupUUID);
                            MyTools.CountIncrement(ref _TaskCurrentCount);
                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                        }
                    }
                }
            }
            catch (Exception Error)
            {
                // Logged and flagged like the other three methods, so a failure here also stops
                // later calls that receive the same flag.
                App.Logging.LogContext.GetLogger().Print.Error(Error);
                _TaskResult = false;
                return;
            }
        }
    }
}
