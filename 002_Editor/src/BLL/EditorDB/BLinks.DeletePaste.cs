using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using App.Logging;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System.Runtime.CompilerServices;
using Editor.Domain.Config;
using Editor.Domain.CommEnum;
using CLinks = Editor.Domain.EditorDB.TableColumn.CLinks;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 链路数据
    /// </summary>
    public partial class BLinks
    {
        #region 恢复

        /// <summary>
        /// 批量恢复 遥感链路数据(多线程分批事务处理)
        /// </summary>
        /// <param name="aComm">任务command</param>
        /// <param name="aKey">查询系统一级链路参</param>
        /// <param name="aSelectUuids">要恢复的数据对应的查询系统一级链路的UUID列表</param>
        /// <returns>成功失败结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Restore(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            // One transaction is opened here and every batch writes through its connection, so all
            // groups in the call are committed or rolled back together.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                if (aComm.IsCancel) return false;

                #region 准备基础数据

                //基本读取字段
                SqlColumn[] _SelectColumns = new SqlColumn[]{
                                             new SqlColumn { ColumnName = CLinks.UUID , TableName = JW_Links.TableName},
                                             new SqlColumn { ColumnName = CLinks.GroupUUID , TableName = JW_Links.TableName},
                                             new SqlColumn { ColumnName = CLinks.LastUpdateTime , TableName = JW_Links.TableName},
                                           };

                //父节点信息的同组开始时间集合
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                //任务工作量
                int _TaskTotalCount = aSelectUuids.Count;
                //任务工作进度.当前进度
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                #endregion


                // The UUID list is split into batches of EditorConfig.TaskCount, and each batch
                // runs on its own worker. All workers share the one connection and transaction.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount), (_CurrentUUIDs) =>
                {
                    foreach (var _UUID in _CurrentUUIDs)
                    {
                        // _TaskResult is shared by all workers. Once any group fails, the others
                        // stop at their next item instead of writing more rows that will be rolled
                        // back.
                        if (aComm.IsCancel || !_TaskResult) return;

                        // The group UUID selects all link rows in that group. A false result means
                        // the restore was cancelled or threw.
                        if (!ParentRestore(aComm, _DBHelper.Conn, aKey, _GridAgent, _TreeStatus, _UUID))
                        {
                            // This only records the failure. The rollback happens after
                            // Parallel.ForEach returns, once every worker has stopped.
                            _TaskResult = false;
                            return;
                        }

                        if (aComm.IsCancel) return;

                        // The counter is shared across workers, so it is incremented atomically.
                        // Only groups that finished without error or cancel are counted.
                        Interlocked.Increment(ref _TaskCurrentCount);

                        // Progress is reported on a separate task so a slow handler does not hold
                        // up the batch. The count is read when that task runs, so reports may
                        // arrive out of order or repeat a value.
                        Task.Factory.StartNew(() =>
                        {
                            // The percentage is current / total × 100. For example, 30 of 120
                            // groups gives 25.
                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, string.Format("花移写入处理进度{0}/{1}", _TaskCurrentCount, _TaskTotalCount));
                        });
                    }
                });

                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                }

                // A cancel or any failed group rolls back the whole transaction, including groups
                // that already finished, so the caller never sees a partial restore.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                else
                {
                    // The database commit comes first. The thumbnail index and tree status are
                    // committed only after it succeeds, so they never record changes the database
                    // rolled back.
                    _DBHelper.Commit();

                    _GridAgent.Commit();
                    _TreeStatus.Commit();
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Any exception rolls back the shared transaction, and the grid and tree changes
                // are not committed.
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                // This runs on every exit path, including the early cancel return before the try
                // body starts work, so the writer is always released.
                _DBHelper.ReleaseWriter();
            }
        }


        /// <summary>
        /// 父节点方法 恢复 遥感链路单条数据(单线程分批事务处理)
        /// </summary>
        /// <param name="aComm">任务command</param>
        /// <param name="aConn">父方法传出的Conn</param>
        /// <param name="aKey">查询DBkey</param>
        /// <param name="aGridAgent">操作缩小图集合</param>
        /// <param name="aTreeStatus">操作树状态</param>
        /// <param name="aUUID">要恢复的数据对应的 组UUID</param>
        /// <returns>false:中止或异常;true:正常结束</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParentRestore(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aUUID)
        {
            try
            {
                // Cancellation is checked before any rows are read, and again for each row, so a
                // cancel stops mid-group. The caller then rolls back the rows already written.
                if (aComm.IsCancel) return false;

                #region 准备基础数据

                //基本读取字段
                SqlColumn[] _SelectColumns = new SqlColumn[]{
                                             new SqlColumn { ColumnName = CLinks.UUID , TableName = JW_Links.TableName},
                                             new SqlColumn { ColumnName = CLinks.GroupUUID , TableName = JW_Links.TableName},
                                             new SqlColumn { ColumnName = CLinks.LastUpdateTime , TableName = JW_Links.TableName},
                                           };


                //父节点信息的同组开始时间集合
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                #endregion

                #region 获取对应的集合项数据(数据库表)
                List<SqlWhere> _Where = new List<SqlWhere>();
                SqlWhere w = linkDal.GetWhereEqual(ESqlConnectionSign.And, CLinks.GroupUUID, aUUID);
                _Where.Add(w);
                // The update and delete commands are built once with a placeholder UUID of 0. Each
                // row then sets its own UUID, so the prepared commands are reused for the whole
                // group.
                using (DbCommand _SelectComm = linkDal.GetSelectCommand(aConn, _Where, null, null, _SelectColumns))
                {
                    //使用单事务对一批数据进行处理，
                    using (DbCommand _UpdateComm = linkDal.GetRestoreCommand(aConn, 0L))
                    using (DbCommand _DeleteComm = linkDal.GetDeleteCommand(aConn, 0L))
                    {

                        using (DbDataReader _Reader = linkDal.ExecuteReader(_SelectComm))
                        {
                            // A null reader is treated as a group with no rows, and the method
                            // still returns true.
                            if (_Reader != null)
                            {
                                while (_Reader.Read())
                                {
                                    if (aComm.IsCancel) return false;
                                    MLinks _Model = new MLinks();

                                    ReaderToModel(_Reader, _Model, _SelectColumns);

                                    // A row tagged Add exists only because of this edit, so
                                    // restoring it removes it from the database and from the
                                    // thumbnail index. Any other row is passed to the restore
                                    // command instead.
                                    if (_Model.Tag == ETagType.Add)
                                    {
                                        aGridAgent.Delete(EDataType.Links, _Model.UUID);

                                        linkDal.SetParameter(_DeleteComm, CLinks.UUID, _Model.UUID);
                                        linkDal.ExecuteNonQuery(_DeleteComm);
                                    }
                                    else
                                    {
                                        linkDal.SetParameter(_UpdateComm, CLinks.UUID, _Model.UUID);
                                        linkDal.ExecuteNonQuery(_UpdateComm);
                                    }
                                    // Each group is recorded only once, even when it has many
                                    // rows, so the duplicate check below runs once per group.
                                    _ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
                                    // The group is marked in tree status whether the row was
                                    // deleted or restored, so the tree refreshes after either
                                    // change.
                                    aTreeStatus.Add(EDataType.Links, _Model.GroupUUID);
                                }
                            }
                        }
                    }
                }
                #endregion

                // The duplicate check runs only when IgnoreRepeatCheck is 0 and at least one row
                // was read. An empty group skips it.
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(aConn, _ParentDic.Keys.ToList());
                }


                return true;
            }
            catch (Exception ex)
            {
                // Errors are logged and turned into false, so the batch loop in the caller can
                // stop and roll back rather than see an exception.
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
        #endregion

        #region 删除

        /// <summary>
        /// 批量删除 遥感链路数据(多线程分批事务处理)
        /// </summary>
        /// <param name="aComm">任务command</param>
        /// <param name="aKey">查询系统一级链路参</param>
        /// <param name="aSelectUuids">要删除的数据对应的查询系统一级链路的UUID列表</param>
        /// <returns>成功失败结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Delete(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            // Delete follows the same pattern as Restore: one transaction for every group, with
            // rollback on cancel, failure or exception.
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                if (aComm.IsCancel) return false;

                #region 准备基础数据

                //基本读取字段
                SqlColumn[] _SelectColumns = new SqlColumn[]{
                                             new SqlColumn { ColumnName = CLinks.UUID , TableName = JW_Links.TableName},
                                             new SqlColumn { ColumnName = CLinks.GroupUUID , TableName = JW_Links.TableName},
                                             new SqlColumn { ColumnName = CLinks.LastUpdateTime , TableName = JW_Links.TableName},
                                           };

                //基本写入字段
                string[] _UpdateColumns = new string[]{
                                            CLinks.LastUpdateTime,
                                            CLinks.Tag,
                                          };

                //父节点信息的同组开始时间集合
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();

                //任务工作量
                int _TaskTotalCount = aSelectUuids.Count;
                //任务工作进度.当前进度
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                #endregion


                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount), (_CurrentUUIDs) =>
                {
                    foreach (var _UUID in _CurrentUUIDs)
                    {
                        if (aComm.IsCancel || !_TaskResult) return;

                        // If one group fails, _TaskResult is cleared and the whole delete is
                        // rolled back after all workers stop.
                        if (!DeleteWithRepeatCheck(aComm, _DBHelper.Conn, aKey, _GridAgent, _TreeStatus, _UUID))
                        {
                            _TaskResult = false;
                            return;
                        }

                        if (aComm.IsCancel) return;

                        Interlocked.Increment(ref _TaskCurrentCount);

                        Task.Factory.StartNew(() =>
                        {
                            // The percentage is current / total × 100. For example, 45 of 90
                            // groups gives 50.
                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, string.Format("遥感链路删除写入处理进度{0}/{1}", _TaskCurrentCount, _TaskTotalCount));
                        });
                    }
                });

                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                }

                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                else
                {
                    // The database commit comes before the grid and tree commits, so those two
                    // only ever reflect data that was stored.
                    _DBHelper.Commit();

                    _GridAgent.Commit();
                    _TreeStatus.Commit();
                    return true;
                }
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 父节点方法 删除 遥感链路单条数据(单线程分批事务处理)
        /// </summary>
        /// <param name="aComm">任务command</param>
        /// <param name="aConn">父方法传出的Conn</param>
        /// <param name="aKey">查询DBkey</param>
        /// <param name="aGridAgent">操作缩小图集合</param>
        /// <param name="aTreeStatus">操作树状态</param>
        /// <param name="aUUID">要删除的数据对应的 组UUID</param>
        /// <returns>false:中止或异常;true:正常结束</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DeleteWithRepeatCheck(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aUUID)
        {
            try
            {
                if (aComm.IsCancel) return false;

                #region 准备基础数据

                //基本读取字段
                SqlColumn[] _SelectColumns = new SqlColumn[]{
                                             new SqlColumn { ColumnName = CLinks.UUID , TableName = JW_Links.TableName},
                                             new SqlColumn { ColumnName = CLinks.GroupUUID , TableName = JW_Links.TableName},
                                             new SqlColumn { ColumnName = CLinks.LastUpdateTime , TableName = JW_Links.TableName},
                                           };

                //基本写入字段
                string[] _UpdateColumns = new string[]{
                                            CLinks.LastUpdateTime,
                                            CLinks.Tag,
                                          };


                //父节点信息的同组开始时间集合
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                #endregion

                #region 获取对应的集合项数据(数据库表)
                List<SqlWhere> _Where = new List<SqlWhere>();
                SqlWhere w = linkDal.GetWhereEqual(ESqlConnectionSign.And, CLinks.GroupUUID, aUUID);
                _Where.Add(w);
                // All rows of the group named by aUUID are read, and each one is either removed or
                // marked as deleted.
                using (DbCommand _SelectComm = linkDal.GetSelectCommand(aConn, _Where, null, null, _SelectColumns))
                {
                    //使用单事务对一批数据进行处理，
                    using (DbCommand _UpdateComm = linkDal.GetUpdateCommand(aConn, 0L, _UpdateColumns))
                    using (DbCommand _DeleteComm = linkDal.GetDeleteCommand(aConn, 0L))
                    {

                        using (DbDataReader _Reader = linkDal.ExecuteReader(_SelectComm))
                        {
                            if (_Reader != null)
                            {
                                while (_Reader.Read())
                                {
                                    if (aComm.IsCancel) return false;
                                    MLinks _Model = new MLinks();

                                    ReaderToModel(_Reader, _Model, _SelectColumns);

                                    // Rows tagged Add were never part of the base data, so they
                                    // are removed outright along with their thumbnail entry. Other
                                    // rows are kept and marked Delete, so the deletion can still
                                    // be restored later.
                                    if (_Model.Tag == ETagType.Add)
                                    {
                                        aGridAgent.Delete(EDataType.Links, _Model.UUID);

                                        linkDal.SetParameter(_DeleteComm, CLinks.UUID, _Model.UUID);
                                        linkDal.ExecuteNonQuery(_DeleteComm);
                                    }
                                    else
                                    {
                                        _Model.Tag = ETagType.Delete;
                                        // LastUpdateTime and Tag are the only columns written.
                                        // They must match _UpdateColumns, which was used to build
                                        // _UpdateComm.
                                        _Model.LastUpdateTime = DateTime.Now;
                                        linkDal.SetParameter(_UpdateComm, CLinks.UUID, _Model.UUID);
                                        linkDal.SetParameter(_UpdateComm, _Model, _UpdateColumns);
                                        linkDal.ExecuteNonQuery(_UpdateComm);
                                    }
                                    // The group key is stored once per group, and the tree node
                                    // for it is flagged as edited.
                                    _ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
                                    aTreeStatus.Add(EDataType.Links, _Model.GroupUUID);
                                }
                            }
                        }
                    }
                }
                #endregion

               if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(aConn, _ParentDic.Keys.ToList());
                }

                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(aConn, _ParentDic.Keys.ToList());
                }

                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }


        // DeleteReAdd is written for another product's remote-sensing links (StartTime, SateName columns) and calls
        // ParentDeleteReAdd with a link's UUID as its only group argument: nothing in the first commit calls it.
#if LINKS_SATELLITE_REPLAN
        /// <summary>
        /// 批量删除再添加 遥感链路数据(多线程分批事务处理)
        /// </summary>
        /// <param name="aComm">任务command</param>
        /// <param name="aKey">查询系统一级链路参</param>
        /// <param name="aSelectUuids">要删除再添加的数据对应的查询系统一级链路的UUID列表</param>
        /// <returns>成功失败结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DeleteReAdd(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            // Re-planning also uses one shared transaction for every group. The success, cancel
            // and exception paths mirror Delete.
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                if (aComm.IsCancel) return false;

                #region 准备基础数据

                //基本读取字段
                SqlColumn[] _SelectColumns = new SqlColumn[]{
                                             new SqlColumn { ColumnName =   CLinks.UUID , TableName = JW_Links.TableName},
                                             new SqlColumn { ColumnName =   JW_Links.StartTime , TableName = JW_Links.TableName},
                                             new SqlColumn { ColumnName =   JW_Links.SateName , TableName = JW_Links.TableName},
                                             new SqlColumn { ColumnName =   CLinks.GroupUUID , TableName = JW_Links.TableName},
                                             new SqlColumn { ColumnName =   CLinks.PlanUUID , TableName = JW_Links.TableName},
                                             new SqlColumn { ColumnName =   CLinks.LastUpdateTime , TableName = JW_Links.TableName},
                                           };

                //基本写入字段
                string[] _UpdateColumns = new string[]{
                                            CLinks.LastUpdateTime,
                                            CLinks.Tag,
                                          };

                //任务工作量
                int _TaskTotalCount = aSelectUuids.Count;
                //任务工作进度.当前进度
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                #endregion


                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount), (_CurrentUUIDs) =>
                {
                    foreach (var _UUID in _CurrentUUIDs)
                    {
                        // Workers stop at their next group once any group has failed or the task
                        // has been cancelled.
                        if (aComm.IsCancel || !_TaskResult) return;

                        if (!ParentDeleteReAdd(aComm, _DBHelper.Conn, aKey, _GridAgent, _TreeStatus, _UUID))
                        {
                            _TaskResult = false;
                            return;
                        }

                        if (aComm.IsCancel) return;

                        Interlocked.Increment(ref _TaskCurrentCount);
                        Task.Factory.StartNew(() =>
                        {
                            // The percentage is current / total × 100. For example, 10 of 40
                            // groups gives 25.
                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, string.Format("遥感链路重新规划写入处理进度{0}/{1}", _TaskCurrentCount, _TaskTotalCount));
                        });
                    }
                });

                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                else
                {
                    // Grid and tree changes are committed only after the database commit succeeds.
                    _DBHelper.Commit();

                    _GridAgent.Commit();
                    _TreeStatus.Commit();
                    return true;
                }
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
#endif


        /// <summary>
        /// 父节点方法 删除再添加 遥感链路单条数据(单线程分批事务处理)
        /// </summary>
        /// <param name="aComm">任务command</param>
        /// <param name="aConn">父方法传出的Conn</param>
        /// <param name="aKey">查询DBkey</param>
        /// <param name="aGridAgent">操作缩小图集合</param>
        /// <param name="aTreeStatus">操作树状态</param>
        /// <param name="aOldGroupUUID">要删除再添加的数据对应的 旧组UUID</param>
        /// <param name="aNewPlanUUID">要删除再添加的数据对应的 新 二级列表项UUID</param>
        /// <param name="aNewGroupUUID">要删除再添加的数据对应的 新 组UUID</param>
        /// <returns>false:中止或异常;true:正常结束</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParentDeleteReAdd(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewGroupUUID)
        {
            try
            {
                if (aComm.IsCancel) return false;

                #region 准备基础数据

                //基本读取字段
                SqlColumn[] _SelectColumns = new SqlColumn[]{
                                             new SqlColumn { ColumnName = CLinks.UUID , TableName = JW_Links.TableName},
                                             new SqlColumn { ColumnName = CLinks.GroupUUID , TableName = JW_Links.TableName},
                                             new SqlColumn { ColumnName = CLinks.LastUpdateTime , TableName = JW_Links.TableName},
                                           };

                //基本写入字段
                string[] _UpdateColumns = new string[]{
                                            CLinks.LastUpdateTime,
                                            CLinks.Tag,
                                          };


                //父节点信息的同组开始时间集合
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                #endregion

                #region 获取对应的集合项数据(数据库表)
                List<SqlWhere> _Where = new List<SqlWhere>();
                SqlWhere w = linkDal.GetWhereEqual(ESqlConnectionSign.And, CLinks.GroupUUID, aOldGroupUUID);
                _Where.Add(w);
                using (DbCommand _SelectComm = linkDal.GetSelectCommand(aConn, _Where, null, null, _SelectColumns))
                {
                    //使用单事务对一批数据进行处理，
                    using (DbCommand _UpdateComm = linkDal.GetUpdateCommand(aConn, 0L, _UpdateColumns))
                    using (DbCommand _DeleteComm = linkDal.GetDeleteCommand(aConn, 0L))
                    {

                        using (DbDataReader _Reader = linkDal.ExecuteReader(_SelectComm))
                        {
                            if (_Reader != null)
                            {
                                while (_Reader.Read())
                                {
                                    if (aComm.IsCancel) return false;
                                    MLinks _Model = new MLinks();

                                    ReaderToModel(_Reader, _Model, _SelectColumns);

                                    // Each copied row gets a new id from GuidFactory for this
                                    // database key, so the copy never takes the old row's UUID.
                                    long _uuid = GuidFactory.GetGuid(aKey);

                                    // The copy is written into the new plan and group before the
                                    // old row is removed or marked. This order means the old row's
                                    // UUID is still present when the copy command runs.
                                    DbCommand _DeleteReAddComm = linkDal.GetDeleteReAddCommand(aConn, _Model.UUID, aNewPlanUUID, 0, aNewGroupUUID, 0, _uuid);
                                    linkDal.ExecuteNonQuery(_DeleteReAddComm);

                                    // The thumbnail index is updated to include the new id under
                                    // the new group.
                                    aGridAgent.Add(EDataType.Links, aNewGroupUUID, _uuid);

                                    // After copying, an old row tagged Add is removed outright,
                                    // and any other old row is marked Delete. This matches the
                                    // rule used in DeleteWithRepeatCheck.
                                    if (_Model.Tag == ETagType.Add)
                                    {
                                        aGridAgent.Delete(EDataType.Links, _Model.UUID);

                                        linkDal.SetParameter(_DeleteComm, CLinks.UUID, _Model.UUID);
                                        linkDal.ExecuteNonQuery(_DeleteComm);
                                    }
                                    else
                                    {
                                        _Model.Tag = ETagType.Delete;
                                        _Model.LastUpdateTime = DateTime.Now;
                                        linkDal.SetParameter(_UpdateComm, CLinks.UUID, _Model.UUID);
                                        linkDal.SetParameter(_UpdateComm, _Model, _UpdateColumns);
                                        linkDal.ExecuteNonQuery(_UpdateComm);
                                    }
                                    // The old group is the one recorded for the duplicate check
                                    // and the tree refresh.
                                    _ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
                                    aTreeStatus.Add(EDataType.Links, _Model.GroupUUID);
                                }
                            }
                        }
                    }
                }
                #endregion

                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(aConn, _ParentDic.Keys.ToList());
                }

                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }

        }
        #endregion

        /// <summary>
        /// 批量粘贴 遥感链路数据(多线程分批事务处理)
        /// </summary>
        /// <param name="aComm">任务command</param>
        /// <param name="aKey">查询系统一级链路参：规划粘贴</param>
        /// <param name="aNewGroupUUIDList">要粘贴到的新组UUID列表</param>
        /// <param name="aData">要粘贴的数据源：复制来的数据、剪切来的数据</param>
        /// <returns>成功失败结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Paste(TaskCommand aComm, DBKey aKey, List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
        {
            try
            {
                if (aComm.IsCancel) return false;

                // Copy and Cut are handled by different routines. Any other edit type does nothing
                // and reports success.
                switch (aData.EditType)
                {
                    case CopyCutPasteType.Copy:
                        // A copy within the same database key goes through the simpler routine,
                        // while a copy from a different key goes through the cross-database
                        // routine.
                        if (aData.Key.Key == aKey.Key)
                            return PasteGroupsWithLinksSimple(aComm, aKey, aNewGroupUUIDList, aData);
                        else
                            return PasteGroupsAcrossDb(aComm, aKey, aNewGroupUUIDList, aData);
                    case CopyCutPasteType.Cut:
                        return PasteGroupsWithLinks(aComm, aKey, aNewGroupUUIDList, aData);
                    default:
                        return true;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the paste routines are logged and returned as false.
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

    }
}
