/*
 * Runs region-wide batch jobs on senior atlas records: it adds a template record to every group,
 * deletes or restores records, tags them for editing, rebuilds them under new UUIDs and copies
 * them to another parent group. Each public method resolves the groups of a plan region through
 * GetByDepth and feeds their UUIDs in batches to a local _TaskToDo. That function builds its
 * commands on one DBHelper connection and walks the matching rows. In TaskAdd these are group
 * rows; in the other jobs they are atlas rows. Grid index and tree edit-status changes are
 * gathered in two factories shared by all batches and committed once after the last batch. The
 * local function shares a success flag, the cancel state on aComm and a progress counter with its
 * method, and a cancel at any point makes the method return true.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.EditorDB.TableColumn;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 数据操作类:JW_SeniorAtlas
    /// </summary>
    public partial class BSeniorAtlas
    {
        #region  自定义函数

        #region 迁移

        /// <summary>
        /// 指定数据区域批量添加
        /// </summary>
        /// <param name="aComm">异步状态通讯对象</param>
        /// <param name="aKey">数据库操作对象</param>
        /// <param name="aIsDeepth">是否深度查询</param>
        /// <param name="aPlanUuid">计划表的唯一标识</param>
        /// <param name="aGroupUuid">分组表的唯一标识</param>
        /// <param name="aData">待添加的数据对象</param>
        /// <returns></returns>
        public static bool TaskAdd(TaskCommand aComm,DBKey aKey,bool aIsDeepth,long aPlanUuid,long aGroupUuid,MSeniorAtlas aData)
        {
            // A cancel raised before any work returns true at once, just as a successful run does;
            // no query is made and nothing is committed.
            if (aComm.IsCancel)
            {
                return true;
            }

            // This one connection serves every reader and command built in all batches below.
            var _DBHelper = new DBHelper(aKey);
            //columns
            var _ParentSelectColumns = new []
            {
                SqlColumn.UUID,
                SqlColumn.ID,
                SqlColumn.PlanUUID,
                SqlColumn.PlanID,
            };
            // Both factories are shared by every batch and are committed only once, after the
            // batch loop has finished.
            var _GridAgent=new GridIndexFactory(aKey);
            var _TreeStatus=new TreeEditStatusFactory(aKey);
            // _TaskToDo captures this flag. Once any batch sets it false, every later batch and
            // row check returns early, and the method returns false unless it was cancelled.
            var _TaskResult = true;

            //进度统计
            var _TaskTotalCount = 1;
            // Progress is the running count of written rows against a total that stays at 1, for
            // example ReportValue(3, 1) after the third insert; nothing here raises the total.
            var _TaskCurrentCount = 0;
            //写数据库
            void _TaskToDo(List<long> taskUuid)
            {
                // Each batch runs inside its own try. An exception is logged and becomes a false
                // result instead of escaping ForEach, which would skip the Commit calls.
                try
                {
                    // Checked once per batch, so a failure in an earlier batch stops the remaining
                    // ones before they run any query.
                    if (!_TaskResult)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        return;
                    }

                    // The filter selects the group rows whose UUID is in this batch. It is built
                    // through the group DAL rather than _Interface because this job reads groups,
                    // not atlas rows.
                    var _Where=new List<SqlWhere>();
                    var _WhereSpace= DalFactory.EditorDB.Group.GetWhereContain(ESqlConnectionSign.And, CGroup.UUID, taskUuid);
                    _Where.Add(_WhereSpace);

                    // One insert command serves the whole batch; only its parameters change from
                    // row to row.
                    using (var _InsertComm = _Interface.GetInsertCommand(_DBHelper.Conn))
                    {
                        // The reader is handed to the callback. A return inside the callback only
                        // leaves the callback, after which the using block still disposes the
                        // insert command.
                        BGroup.GetDataReader(_DBHelper.Conn, _Where, null, null, _Reader =>
                        {
                            if (_Reader != null)
                            {
                                while (_Reader.Read())
                                {
                                    // These checks run per row, so a cancel or a failure stops a
                                    // batch midway and leaves the rows already inserted in place.
                                    if (!_TaskResult)
                                    {
                                        return;
                                    }

                                    if (aComm.IsCancel)
                                    {
                                        return;
                                    }

                                    // Each group gets its own record built from aData. BaseCopy
                                    // fills the shared fields, then the group and plan keys come
                                    // from the current group row, ID is reset to 0 whatever aData
                                    // held, and a fresh UUID is drawn.
                                    var _Model = new MSeniorAtlas();
                                    _Model.BaseCopy(aData);
                                    _Model.GroupID = MyConvert.ToLong(_Reader[CGroup.ID]);
                                    _Model.GroupUUID = MyConvert.ToLong(_Reader[CGroup.UUID]);
                                    _Model.PlanID = MyConvert.ToLong(_Reader[CGroup.PlanID]);
                                    _Model.PlanUUID = MyConvert.ToLong(_Reader[CGroup.PlanUUID]);
                                    _Model.ID = 0;
                                    _Model.UUID = GuidFactory.GetGuid(aKey);

                                    //添加至每个分组
                                    {
                                        // The insert executes before the new UUID is added to the
                                        // grid index under its group, so an insert that throws
                                        // adds nothing to the index for that row.
                                        _Interface.SetParameter(_InsertComm, _Model);
                                        _Interface.ExecuteNonQuery(_InsertComm);
                                        _GridAgent.Add(EDataType.SeniorAtlas, _Model.GroupUUID, _Model.UUID);
                                    }
                                    // The group is marked as edited for the atlas data type once for
                                    // every record added to it.
                                    _TreeStatus.Add(EDataType.SeniorAtlas, _Model.GroupUUID);

                                    // The counter is passed by ref, so CountIncrement updates the
                                    // captured local itself.
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                }
                            }
                        }, _ParentSelectColumns.ToArray());
                    }
                }
                catch (Exception e)
                {
                    // The exception is not rethrown, so the caller learns of it only through the
                    // false return.
                    App.Logging.LogContext.GetLogger().Print.Error(e);
                    _TaskResult = false;
                }
            }

            // GetByDepth picks the groups of the region, with aIsDeepth choosing the depth.
            // Their UUIDs go to _TaskToDo one batch of 1000 after another; the grid index and tree marks are
            // committed after the last batch, as the jobs write without a transaction.
            var _SearchRegion = DalFactory.EditorDB.Group.GetByDepth(aKey, aIsDeepth, aPlanUuid, aGroupUuid);
            TaskSplitHelper<long>.SplitCollectionsByPer(_SearchRegion, 1000).ForEach(_TaskToDo);
            // Commit runs unconditionally, after a failure or a cancel as well, so index and
            // status changes gathered from rows written before the stop are still handed to
            // Commit.
            _GridAgent.Commit(); _TreeStatus.Commit();

            // This check comes after the commits. A cancelled run therefore commits its partial
            // work and returns true, even if a batch also failed.
            if (aComm.IsCancel)
            {
                return true;
            }

            return _TaskResult;
        }

        /// <summary>
        /// 指定数据区域删除
        /// </summary>
        /// <param name="aComm">异步状态通讯对象</param>
        /// <param name="aKey">数据库操作对象</param>
        /// <param name="aIsDeepth">是否深度查询</param>
        /// <param name="aPlanUuid">计划表的唯一标识</param>
        /// <param name="aGroupUuid">分组表的唯一标识</param>
        /// <returns></returns>
        public static bool TaskDelete(TaskCommand aComm, DBKey aKey, bool aIsDeepth, long aPlanUuid, long aGroupUuid)
        {
            // As in TaskAdd, a cancel seen before starting returns true with no work done.
            if (aComm.IsCancel)
            {
                return true;
            }

            var _DBHelper = new DBHelper(aKey);
            //columns
            var _SelectColumns = new[]
            {
                SqlColumn.UUID,
                SqlColumn.Tag,
                SqlColumn.GroupUUID,
            };
            // Each touched group UUID is stored as both key and value, so several rows from one
            // group overwrite the same entry.
            var _ParentDic = new ConcurrentDictionary<long, long>();
            var _GridAgent = new GridIndexFactory(aKey);
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            var _TaskResult = true;

            //进度统计
            var _TaskTotalCount = 1;
            // Progress counts handled atlas rows against a total fixed at 1.
            var _TaskCurrentCount = 0;
            //写数据库
            void _TaskToDo(List<long> taskUuid)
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

                    // Unlike TaskAdd, this filter is on the atlas table: it picks the atlas rows
                    // whose GroupUUID is in this batch of group UUIDs.
                    var _Where = new List<SqlWhere>();
                    var _WhereSpace = _Interface.GetWhereContain(ESqlConnectionSign.And, CSeniorAtlas.GroupUUID, taskUuid);
                    _Where.Add(_WhereSpace);

                    // The select, restore and delete commands are built once per batch. Restore
                    // and delete are created with 0 and get each row's UUID through SetParameter
                    // before every execution.
                    using (var _SelectComm = _Interface.GetSelectCommand(_DBHelper.Conn, _Where, null, null, _SelectColumns))
                    {
                        using (var _RestoreCommand = _Interface.GetRestoreCommand(_DBHelper.Conn, 0))
                        {
                            using (var _DeleteCommand = _Interface.GetDeleteCommand(_DBHelper.Conn, 0))
                            {
                                // The reader stays open while the restore and delete commands run
                                // on the same connection.
                                using (var _Reader = _Interface.ExecuteReader(_SelectComm))
                                {
                                    if (_Reader != null)
                                    {
                                        while (_Reader.Read())
                                        {
                                            // A return here leaves _TaskToDo itself, so the using
                                            // blocks dispose the reader and all three commands.
                                            if (!_TaskResult)
                                            {
                                                return;
                                            }

                                            if (aComm.IsCancel)
                                            {
                                                return;
                                            }

                                            var _Model = new MSeniorAtlas();
                                            // Only UUID, Tag and GroupUUID are selected, so those
                                            // are the only fields filled from the row; the rest of
                                            // the model keeps its defaults.
                                            ReaderToModel(_Reader, _Model, _SelectColumns);

                                            // Tag picks the path. A row tagged Add is deleted and
                                            // its UUID removed from the grid index. Any other tag
                                            // gets the restore command, and no grid index call is
                                            // made for that row.
                                            if (_Model.Tag == ETagType.Add)
                                            {
                                                //临时编辑数据,直接物理删除
                                                {
                                                    _GridAgent.Delete(EDataType.SeniorAtlas, _Model.UUID);
                                                    _Interface.SetParameter(_DeleteCommand, CSeniorAtlas.UUID, _Model.UUID);
                                                    _Interface.ExecuteNonQuery(_DeleteCommand);
                                                }
                                            }
                                            else
                                            {
                                                //发布数据,还原编辑
                                                {
                                                    _Interface.SetParameter(_RestoreCommand, CSeniorAtlas.UUID, _Model.UUID);
                                                    _Interface.ExecuteNonQuery(_RestoreCommand);
                                                }
                                            }

                                            // Whichever path a row took, its group is recorded and
                                            // marked as edited, once per row.
                                            _ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
                                            _TreeStatus.Add(EDataType.SeniorAtlas, _Model.GroupUUID);

                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // Rows already deleted or restored in this batch or earlier ones stay changed;
                    // only the result flag records the failure.
                    App.Logging.LogContext.GetLogger().Print.Error(e);
                    _TaskResult = false;
                }
            }

            var _SearchRegion = DalFactory.EditorDB.Group.GetByDepth(aKey, aIsDeepth, aPlanUuid, aGroupUuid);
            // Every group of the region is handled batch by batch, then the gathered grid and tree
            // changes are committed whatever the outcome.
            TaskSplitHelper<long>.SplitCollectionsByPer(_SearchRegion, 1000).ForEach(_TaskToDo);
            _GridAgent.Commit(); _TreeStatus.Commit();

            // As in TaskAdd, a cancel seen here takes precedence over a failure and returns true.
            if (aComm.IsCancel)
            {
                return true;
            }

            return _TaskResult;
        }

        /// <summary>
        /// 指定数据区域数据标记
        /// </summary>
        /// <param name="aComm">异步状态通讯对象</param>
        /// <param name="aKey">数据库操作对象</param>
        /// <param name="aIsDeepth">是否深度查询</param>
        /// <param name="aPlanUuid">计划表的唯一标识</param>
        /// <param name="aGroupUuid">分组表的唯一标识</param>
        /// <returns></returns>
        public static bool TaskGenerate(TaskCommand aComm, DBKey aKey, bool aIsDeepth, long aPlanUuid, long aGroupUuid)
        {
            // A run that is already cancelled returns true straight away.
            if (aComm.IsCancel)
            {
                return true;
            }

            var _DBHelper = new DBHelper(aKey);
            //columns
            var _SelectColumns = new[]
            {
                SqlColumn.UUID,
                SqlColumn.Tag,
                SqlColumn.GroupUUID,
            };
            // The update command writes only these two columns, so other values the model holds
            // never reach the table.
            var _UpdateColumns = new[]
            {
                CSeniorAtlas.Tag,
                CSeniorAtlas.LastUpdateTime
            };

            var _ParentDic = new ConcurrentDictionary<long, long>();
            var _GridAgent = new GridIndexFactory(aKey);
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            var _TaskResult = true;

            //进度统计
            var _TaskTotalCount = 1;
            var _TaskCurrentCount = 0;
            //写数据库
            void _TaskToDo(List<long> taskUuid)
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

                    // Selects the atlas rows of this batch's groups, the same way TaskDelete does.
                    var _Where = new List<SqlWhere>();
                    var _WhereSpace = _Interface.GetWhereContain(ESqlConnectionSign.And, CSeniorAtlas.GroupUUID, taskUuid);
                    _Where.Add(_WhereSpace);

                    using (var _SelectComm = _Interface.GetSelectCommand(_DBHelper.Conn, _Where, null, null, _SelectColumns))
                    {
                        // The update command is created with 0 and gets each row's UUID through
                        // SetParameter before it runs.
                        using (var _UpdateComm = _Interface.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                        {
                            using (var _DeleteCommand = _Interface.GetDeleteCommand(_DBHelper.Conn, 0))
                            {
                                using (var _Reader = _Interface.ExecuteReader(_SelectComm))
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

                                            var _Model = new MSeniorAtlas();
                                            ReaderToModel(_Reader, _Model, _SelectColumns);

                                            // Rows tagged Add are deleted outright, as in
                                            // TaskDelete. Every other row is switched to Update
                                            // with the current local time, so running this job
                                            // twice leaves a published row tagged Update with a
                                            // newer time.
                                            if (_Model.Tag == ETagType.Add)
                                            {
                                                //临时编辑数据,直接物理删除
                                                {
                                                    _GridAgent.Delete(EDataType.SeniorAtlas, _Model.UUID);
                                                    _Interface.SetParameter(_DeleteCommand, CSeniorAtlas.UUID, _Model.UUID);
                                                    _Interface.ExecuteNonQuery(_DeleteCommand);
                                                }
                                            }
                                            else
                                            {
                                                //发布数据,添加至临时空间,添加修改标记
                                                {
                                                    // Tag and time are set on the model first because
                                                    // the SetParameter call below reads the values for
                                                    // _UpdateColumns from the model.
                                                    _Model.Tag = ETagType.Update;
                                                    _Model.LastUpdateTime = DateTime.Now;
                                                    _Interface.SetParameter(_UpdateComm, CSeniorAtlas.UUID, _Model.UUID);
                                                    _Interface.SetParameter(_UpdateComm, _Model,_UpdateColumns);
                                                    _Interface.ExecuteNonQuery(_UpdateComm);
                                                }
                                            }

                                            _ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
                                            // Each handled row marks its group as edited, so a
                                            // group gets one Add call per row.
                                            _TreeStatus.Add(EDataType.SeniorAtlas, _Model.GroupUUID);

                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // Rows already deleted or updated stay that way; later batches see the cleared
                    // flag and skip their work.
                    App.Logging.LogContext.GetLogger().Print.Error(e);
                    _TaskResult = false;
                }
            }

            var _SearchRegion = DalFactory.EditorDB.Group.GetByDepth(aKey, aIsDeepth, aPlanUuid, aGroupUuid);
            // All batches run, then the commits run even if the job failed or was cancelled.
            TaskSplitHelper<long>.SplitCollectionsByPer(_SearchRegion, 1000).ForEach(_TaskToDo);
            _GridAgent.Commit(); _TreeStatus.Commit();

            // Cancellation returns true even when a batch also failed.
            if (aComm.IsCancel)
            {
                return true;
            }

            return _TaskResult;
        }

        /// <summary>
        /// 指定数据区域数据重建
        /// </summary>
        /// <param name="aComm">异步状态通讯对象</param>
        /// <param name="aKey">数据库操作对象</param>
        /// <param name="aIsDeepth">是否深度查询</param>
        /// <param name="aPlanUuid">计划表的唯一标识</param>
        /// <param name="aGroupUuid">分组表的唯一标识</param>
        /// <returns></returns>
        public static bool TaskReAdd(TaskCommand aComm, DBKey aKey, bool aIsDeepth, long aPlanUuid, long aGroupUuid)
        {
            // Returns true at once if already cancelled, before any query.
            if (aComm.IsCancel)
            {
                return true;
            }

            var _DBHelper = new DBHelper(aKey);
            //columns
            var _SelectColumns = new[]
            {
                SqlColumn.UUID,
                SqlColumn.Tag,
                SqlColumn.GroupUUID,
                SqlColumn.GroupID,
                SqlColumn.PlanUUID,
                SqlColumn.PlanID,
            };
            // Only Tag is in this list, so the later update writes only the tag. The
            // LastUpdateTime set on the model is not among the columns passed.
            var _UpdateColumns = new[]
            {
                CSeniorAtlas.Tag,
            };

            // Shared by all batches and committed once after the batch loop.
            var _GridAgent = new GridIndexFactory(aKey);
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            var _TaskResult = true;

            //进度统计
            var _TaskTotalCount = 1;
            var _TaskCurrentCount = 0;
            //写数据库
            void _TaskToDo(List<long> taskUuid)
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

                    // Picks the atlas rows whose GroupUUID is in this batch of group UUIDs.
                    var _Where = new List<SqlWhere>();
                    var _WhereSpace = _Interface.GetWhereContain(ESqlConnectionSign.And, CSeniorAtlas.GroupUUID, taskUuid);
                    _Where.Add(_WhereSpace);

                    // The select, update and delete commands are prepared once per batch and
                    // reused for every row.
                    using (var _SelectComm = _Interface.GetSelectCommand(_DBHelper.Conn, _Where, null, null, _SelectColumns))
                    {
                        using (var _UpdateComm = _Interface.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                        {
                            using (var _DeleteCommand = _Interface.GetDeleteCommand(_DBHelper.Conn, 0))
                            {
                                using (var _Reader = _Interface.ExecuteReader(_SelectComm))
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
                                            // The model receives UUID, Tag and the row's group and
                                            // plan keys; the rebuild command below needs those
                                            // keys.
                                            var _Model = new MSeniorAtlas();
                                            ReaderToModel(_Reader, _Model, _SelectColumns);

                                            //添加重建数据
                                            {
                                                // For every row, whatever its tag, a new UUID is
                                                // drawn. GetDeleteReAddCommand is built from the
                                                // row's UUID, its own plan and group keys and that
                                                // new UUID. After it runs, the new UUID is indexed
                                                // under the same group. This command is built fresh
                                                // per row rather than reused.
                                                var _UUID = GuidFactory.GetGuid(aKey);
                                                var _Delete = _Interface.GetDeleteReAddCommand(_DBHelper.Conn,
                                                    _Model.UUID, _Model.PlanUUID, _Model.PlanID, _Model.GroupUUID, _Model.GroupID, _UUID);
                                                _Interface.ExecuteNonQuery(_Delete);
                                                _GridAgent.Add(EDataType.SeniorAtlas, _Model.GroupUUID, _UUID);
                                            }

                                            // The rebuild step runs before this branch. For
                                            // example, a row with UUID 10 tagged Add and a new
                                            // UUID 20 ends with 20 added to the grid index and 10
                                            // removed and deleted. A row with any other tag keeps
                                            // UUID 10 in the table, tagged Update.
                                            if (_Model.Tag == ETagType.Add)
                                            {
                                                //临时编辑数据,直接物理删除
                                                {
                                                    _GridAgent.Delete(EDataType.SeniorAtlas, _Model.UUID);
                                                    _Interface.SetParameter(_DeleteCommand, CSeniorAtlas.UUID, _Model.UUID);
                                                    _Interface.ExecuteNonQuery(_DeleteCommand);
                                                }
                                            }
                                            else
                                            {
                                                //发布数据,添加至临时空间,添加修改标记
                                                {
                                                    // Tag is set before SetParameter reads it from the
                                                    // model.
                                                    _Model.Tag = ETagType.Update;
                                                    _Model.LastUpdateTime = DateTime.Now;
                                                    _Interface.SetParameter(_UpdateComm, CSeniorAtlas.UUID, _Model.UUID);
                                                    _Interface.SetParameter(_UpdateComm, _Model, _UpdateColumns);
                                                    _Interface.ExecuteNonQuery(_UpdateComm);
                                                }
                                            }

                                            // Only the row's own group is marked: the rebuild
                                            // reuses that group's keys, so no other group is
                                            // touched.
                                            _TreeStatus.Add(EDataType.SeniorAtlas, _Model.GroupUUID);

                                            // One progress step per source row, even though each
                                            // row may produce both a rebuild and a delete or
                                            // update.
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // The flag makes every later batch return before querying.
                    App.Logging.LogContext.GetLogger().Print.Error(e);
                    _TaskResult = false;
                }
            }

            // The region is walked batch by batch, then both factories are committed regardless of
            // failure or cancel.
            var _SearchRegion = DalFactory.EditorDB.Group.GetByDepth(aKey, aIsDeepth, aPlanUuid, aGroupUuid);
            TaskSplitHelper<long>.SplitCollectionsByPer(_SearchRegion, 1000).ForEach(_TaskToDo);
            _GridAgent.Commit(); _TreeStatus.Commit();

            // Cancellation is reported as true even after partial work.
            if (aComm.IsCancel)
            {
                return true;
            }
            return _TaskResult;
        }

        /// <summary>
        /// 指定数据区域移动
        /// </summary>
        /// <param name="aComm">异步状态通讯对象</param>
        /// <param name="aKey">数据库操作对象</param>
        /// <param name="aIsDeepth">是否深度查询</param>
        /// <param name="aPlanUuid">计划表的唯一标识</param>
        /// <param name="aGroupUuid">分组表的唯一标识</param>
        /// <param name="aParentGroup">父分组对象</param>
        /// <returns></returns>
        public static bool TaskMove(TaskCommand aComm, DBKey aKey, bool aIsDeepth, long aPlanUuid, long aGroupUuid, MGroup aParentGroup)
        {
            // Returns true at once if already cancelled; aParentGroup is not touched in that case.
            if (aComm.IsCancel)
            {
                return true;
            }

            var _DBHelper = new DBHelper(aKey);
            //columns
            // The row's plan and group keys are read as well, since the update below writes them
            // back to the source row.
            var _SelectColumns = new[]
            {
                SqlColumn.UUID,
                SqlColumn.Tag,
                SqlColumn.GroupUUID,
                SqlColumn.GroupID,
                SqlColumn.PlanUUID,
                SqlColumn.PlanID,
            };

            // The row's plan and group keys and its UUID come straight from the select, so of
            // these columns only Tag and LastUpdateTime change value.
            var _UpdateColumns = new[]
            {
                CSeniorAtlas.PlanUUID,
                CSeniorAtlas.PlanID,
                CSeniorAtlas.GroupUUID,
                CSeniorAtlas.GroupID,
    
                CSeniorAtlas.UUID,
                CSeniorAtlas.Tag,
                CSeniorAtlas.LastUpdateTime
            };

            // Shared state for every batch, as in the other jobs.
            var _ParentDic = new ConcurrentDictionary<long, long>();
            var _GridAgent = new GridIndexFactory(aKey);
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            var _TaskResult = true;

            //进度统计
            var _TaskTotalCount = 1;
            var _TaskCurrentCount = 0;
            //写数据库
            void _TaskToDo(List<long> taskUuid)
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

                    // The filter uses the source groups from GetByDepth, not aParentGroup.
                    var _Where = new List<SqlWhere>();
                    var _WhereSpace = _Interface.GetWhereContain(ESqlConnectionSign.And, CSeniorAtlas.GroupUUID, taskUuid);
                    _Where.Add(_WhereSpace);

                    // All three commands are prepared once per batch and reused for every row.
                    using (var _SelectComm = _Interface.GetSelectCommand(_DBHelper.Conn, _Where, null, null, _SelectColumns))
                    {
                        using (var _UpdateComm = _Interface.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                        {
                            using (var _DeleteCommand = _Interface.GetDeleteCommand(_DBHelper.Conn, 0))
                            {
                                using (var _Reader = _Interface.ExecuteReader(_SelectComm))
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

                                            // Plan and group keys are read along with UUID and Tag
                                            // for the update below.
                                            var _Model = new MSeniorAtlas();
                                            ReaderToModel(_Reader, _Model, _SelectColumns);

                                            //添加重建数据
                                            {
                                                // aParentGroup is first dereferenced here, once a
                                                // row is found. A null parent therefore fails the
                                                // first batch that has rows, which is logged and
                                                // ends as false, while an empty region never touches
                                                // it. Each row is passed to GetCopyCommand with the
                                                // parent's plan and group keys and a fresh UUID. The
                                                // new UUID is indexed under the parent, which is
                                                // marked as edited once per row.
                                                var _UUID = GuidFactory.GetGuid(aKey);
                                                var _Delete = _Interface.GetCopyCommand(_DBHelper.Conn, _Model.UUID,
                                                    aParentGroup.PlanUUID, aParentGroup.PlanID, aParentGroup.UUID,
                                                    aParentGroup.ID, _UUID);
                                                _Interface.ExecuteNonQuery(_Delete);
                                                _GridAgent.Add(EDataType.SeniorAtlas, aParentGroup.UUID, _UUID);
                                                _TreeStatus.Add(EDataType.SeniorAtlas, aParentGroup.UUID);
                                                _ParentDic[_Model.GroupUUID] = aParentGroup.UUID;
                                            }
                                            
                                            // After the copy, the source row follows the same
                                            // split as the other jobs. For example, a published
                                            // row in group A copied to parent P leaves A's row
                                            // tagged Update and a new UUID indexed under P, while
                                            // an Add row in A is deleted.
                                            if (_Model.Tag == ETagType.Add)
                                            {
                                                //临时编辑数据,直接物理删除
                                                {
                                                    _GridAgent.Delete(EDataType.SeniorAtlas, _Model.UUID);
                                                    _Interface.SetParameter(_DeleteCommand, CSeniorAtlas.UUID, _Model.UUID);
                                                    _Interface.ExecuteNonQuery(_DeleteCommand);
                                                }
                                            }
                                            else
                                            {
                                                //发布数据,添加至临时空间,添加修改标记
                                                {
                                                    // Tag and time are set on the model first because
                                                    // SetParameter reads all of _UpdateColumns from it.
                                                    _Model.Tag = ETagType.Update;
                                                    _Model.LastUpdateTime = DateTime.Now;
                                                    _Interface.SetParameter(_UpdateComm, CSeniorAtlas.UUID, _Model.UUID);
                                                    _Interface.SetParameter(_UpdateComm, _Model, _UpdateColumns);
                                                    _Interface.ExecuteNonQuery(_UpdateComm);
                                                }
                                            }

                                            // The source group is marked too, so each row marks
                                            // both the parent group and its own group.
                                            _TreeStatus.Add(EDataType.SeniorAtlas, _Model.GroupUUID);
                                            _ParentDic[_Model.GroupUUID] = _Model.GroupUUID;

                                            // One progress step per source row, covering both the
                                            // copy and the delete or update.
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // Rows already copied, deleted or updated remain; only the returned flag
                    // reflects the failure.
                    App.Logging.LogContext.GetLogger().Print.Error(e);
                    _TaskResult = false;
                }
            }

            // Source groups are handled batch by batch, then the gathered index and status changes
            // are committed whatever the outcome.
            var _SearchRegion = DalFactory.EditorDB.Group.GetByDepth(aKey, aIsDeepth, aPlanUuid, aGroupUuid);
            TaskSplitHelper<long>.SplitCollectionsByPer(_SearchRegion, 1000).ForEach(_TaskToDo);
            _GridAgent.Commit(); _TreeStatus.Commit();

            // A cancel takes precedence over a failure and returns true.
            if (aComm.IsCancel)
            {
                return true;
            }

            return _TaskResult;
        }


        #endregion
        #endregion
    }
}
