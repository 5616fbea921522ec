using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Threading.Tasks;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 数据访问:GoodsWindow
    /// </summary>
    public partial class BSeniorGoodsWindow
    {
        /// <summary>
        /// A single data-access instance is shared by all methods and all parallel chunks.
        /// </summary>
        private static ISeniorGoodsWindow _SeniorGoodsWindow = Editor.BLL.Factory.DalFactory.EditorDB.SeniorGoodsWindow;

        /// <summary>
        /// 删除GoodsWindow
        /// </summary>
        /// <param name="aComm">任务调度</param>
        /// <param name="aConn">数据连接</param>
        /// <param name="aKey">数据库标识</param>
        /// <param name="aGridAgent">网络索引</param>
        /// <param name="aTreeStatus">结构树状态</param>
        /// <param name="aGroupUUID">分组UUID</param>
        internal static bool Delete(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aGroupUUID)
        {
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                //查询列
                SqlColumn[] ColumnList = new SqlColumn[]{
                    new SqlColumn{ ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.UUID, TableName = JW_SeniorGoodsWindow.TableName},
                    new SqlColumn{ ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.GroupUUID, TableName = JW_SeniorGoodsWindow.TableName},
                    new SqlColumn{ ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Tag, TableName = JW_SeniorGoodsWindow.TableName },
                };

                //修改列
                string[] ModifyColumns = { Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Tag, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.LastUpdateTime };

                ConcurrentDictionary<long, long> RepeatGrounpDic = new ConcurrentDictionary<long, long>();
                List<SqlWhere> WhereList = new List<SqlWhere>();
                SqlWhere wuuidwhere = _SeniorGoodsWindow.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.GroupUUID, aGroupUUID);
                WhereList.Add(wuuidwhere);

                //查询
                using (DbCommand Comm = _SeniorGoodsWindow.GetSelectCommand(aConn, WhereList, null, null, ColumnList))
                {
                    //修改
                    using (DbCommand Upcomm = _SeniorGoodsWindow.GetUpdateCommand(aConn, 0, ModifyColumns))
                    {
                        //删除
                        using (DbCommand Delcomm = _SeniorGoodsWindow.GetDeleteCommand(aConn, 0))
                        {
                            using (DbDataReader Reader = _SeniorGoodsWindow.ExecuteReader(Comm))
                            {
                                if (Reader != null)
                                {
                                    while (Reader.Read())
                                    {
                                        // Returning here leaves the rows already changed on the
                                        // caller's connection. Keeping or undoing them is up to
                                        // the caller.
                                        if (aComm.IsCancel)
                                        {
                                            return false;
                                        }

                                        MSeniorGoodsWindow MSeniorGoodsWindow = new MSeniorGoodsWindow();
                                        ReaderToModel(Reader, MSeniorGoodsWindow, ColumnList);
                                        // Rows still tagged New are physically deleted and dropped
                                        // from the grid index. All other rows are soft-deleted by
                                        // setting Tag to Delete and stamping LastUpdateTime.
                                        if (MSeniorGoodsWindow.Tag == ETagType.Add)
                                        {
                                            aGridAgent.Delete(EDataType.SeniorGoodsWindow, MSeniorGoodsWindow.UUID);
                                            _SeniorGoodsWindow.SetParameter(Delcomm, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.UUID, MSeniorGoodsWindow.UUID);
                                            _SeniorGoodsWindow.ExecuteNonQuery(Delcomm);
                                        }
                                        else
                                        {
                                            MSeniorGoodsWindow.Tag = ETagType.Delete;
                                            MSeniorGoodsWindow.LastUpdateTime = DateTime.Now;
                                            //主键
                                            _SeniorGoodsWindow.SetParameter(Upcomm, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.UUID, MSeniorGoodsWindow.UUID);
                                            _SeniorGoodsWindow.SetParameter(Upcomm, MSeniorGoodsWindow, ModifyColumns);
                                            _SeniorGoodsWindow.ExecuteNonQuery(Upcomm);
                                        }
                                        // Keys and values are both the group UUID, so the
                                        // dictionary acts as a set. Each group is checked once
                                        // however many of its rows were touched.
                                        RepeatGrounpDic[MSeniorGoodsWindow.GroupUUID] = MSeniorGoodsWindow.GroupUUID;

                                        // The tree is marked once per row; rows of the same group
                                        // add the same group UUID again.
                                        aTreeStatus.Add(EDataType.SeniorGoodsWindow, MSeniorGoodsWindow.GroupUUID);
                                    }
                                }
                            }
                        }
                    }
                }

                // The duplicate check is skipped when EditorConfig.IgnoreRepeatCheck is non-zero
                // or when no row was read.
                if (EditorConfig.IgnoreRepeatCheck == 0 && RepeatGrounpDic.Count > 0)
                {
                    RepeatValid(aConn, RepeatGrounpDic.Keys.ToList());
                }


                if (EditorConfig.IgnoreRepeatCheck == 0 && RepeatGrounpDic.Count > 0)
                {
                    RepeatValid(aConn, RepeatGrounpDic.Keys.ToList());
                }
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

#if GOODSWINDOW_PROJECT_RANK // DeleteReAdd selects the ProjectUUID and Rank columns, which no window table or model holds
        /// <summary>
        /// 删除GoodsWindow
        /// </summary>
        /// <param name="aComm">任务调度</param>
        /// <param name="aKey">数据库标识</param>
        /// <param name="aSelectUuids">选中uuid</param>
        public static bool DeleteReAdd(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                //查询列
                SqlColumn[] _SelectColumns = new SqlColumn[]{
                    new SqlColumn{ ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.UUID, TableName = JW_SeniorGoodsWindow.TableName},
                    new SqlColumn{ ColumnName = JW_SeniorGoodsWindow.ProjectUUID, TableName = JW_SeniorGoodsWindow.TableName},
                    new SqlColumn{ ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.PlanUUID, TableName = JW_SeniorGoodsWindow.TableName},
                    new SqlColumn{ ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.GroupUUID, TableName = JW_SeniorGoodsWindow.TableName},
                    new SqlColumn{ ColumnName = JW_SeniorGoodsWindow.Rank, TableName = JW_SeniorGoodsWindow.TableName },
                    new SqlColumn{ ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Tag, TableName = JW_SeniorGoodsWindow.TableName },
                };

                //修改列
                string[] _UpdateColumns = { Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Tag, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.LastUpdateTime };

                // Work is split into chunks sized by EditorConfig.TaskCount and processed in
                // parallel.
                int _TaskTotalCount = aSelectUuids.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                //根据CPU核心数拆分 多线程删除
                Parallel.ForEach(
                    TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount),
                    new Action<List<long>>(inc =>
                {
                    // A chunk that starts after the shared flag has gone false does no work.
                    if (!_TaskResult)
                    {
                        return;
                    }
                    // Each chunk uses its own helper and connection, so commands and readers are
                    // never shared between threads.
                    DBHelper _TaskDBHelper = new DBHelper(aKey);

                    ConcurrentDictionary<long, long> RepeatGrounpDic = new ConcurrentDictionary<long, long>();

                    //查询
                    using (DbCommand Comm = _SeniorGoodsWindow.GetSelectCommand(_TaskDBHelper.Conn, _SeniorGoodsWindow.GetWhereIn(ESqlConnectionSign.And, new SqlColumn { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.UUID, TableName = JW_SeniorGoodsWindow.TableName }, (from item in inc select (object)item).ToArray()), null, null, _SelectColumns))
                    {
                        //修改
                        using (DbCommand Upcomm = _SeniorGoodsWindow.GetUpdateCommand(_TaskDBHelper.Conn, 0, _UpdateColumns))
                        {
                            //删除
                            using (DbCommand Delcomm = _SeniorGoodsWindow.GetDeleteCommand(_TaskDBHelper.Conn, 0))
                            {
                                using (DbDataReader Reader = _SeniorGoodsWindow.ExecuteReader(Comm))
                                {
                                    if (Reader != null)
                                    {
                                        while (Reader.Read())
                                        {
                                            // Cancelling only stops this chunk's reader. The check
                                            // after the parallel loop then rolls back.
                                            if (aComm.IsCancel)
                                            {
                                                break;
                                            }

                                            MSeniorGoodsWindow MSeniorGoodsWindow = new MSeniorGoodsWindow();
                                            ReaderToModel(Reader, MSeniorGoodsWindow, _SelectColumns);

                                            {
                                                // The new UUID is taken before the command is built
                                                // because the grid index entry below must use the
                                                // same value.
                                                long NewUUID = GuidFactory.GetGuid(aKey);
                                                // The copy gets the freshly generated UUID and keeps
                                                // the record's own plan and group. The old UUID is
                                                // then removed or soft-deleted below.
                                                DbCommand DRComm = _SeniorGoodsWindow.GetDeleteReAddCommand(_TaskDBHelper.Conn, MSeniorGoodsWindow.UUID, MSeniorGoodsWindow.PlanUUID, 0, MSeniorGoodsWindow.GroupUUID, 0, NewUUID);
                                                _TaskDBHelper.ExecuteNonQuery(DRComm);
                                                // The grid index and tree status factories are
                                                // shared by all parallel chunks. Every call on them
                                                // from inside a chunk is made under a lock on the
                                                // factory itself.
                                                lock (_GridAgent)
                                                {
                                                    _GridAgent.Add(EDataType.SeniorGoodsWindow, MSeniorGoodsWindow.GroupUUID, NewUUID);
                                                }

                                                // Same rule as the plain delete: a New row is
                                                // removed outright, while any other row is kept and
                                                // tagged Delete.
                                                if (MSeniorGoodsWindow.Tag == ETagType.Add)
                                                {
                                                    lock (_GridAgent)
                                                    {
                                                        _GridAgent.Delete(EDataType.SeniorGoodsWindow, MSeniorGoodsWindow.UUID);
                                                    }
                                                    _TaskDBHelper.SetParameter(Delcomm, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.UUID, MSeniorGoodsWindow.UUID);
                                                    _TaskDBHelper.ExecuteNonQuery(Delcomm);
                                                }
                                                else
                                                {
                                                    MSeniorGoodsWindow.Tag = ETagType.Delete;
                                                    // LastUpdateTime is stamped only when
                                                    // EditorConfig.UpdateTime is 0.
                                                    if (EditorConfig.UpdateTime == 0)
                                                    {
                                                        MSeniorGoodsWindow.LastUpdateTime = DateTime.Now;
                                                    }
                                                    //主键
                                                    _TaskDBHelper.SetParameter(Upcomm, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.UUID, MSeniorGoodsWindow.UUID);
                                                    _SeniorGoodsWindow.SetParameter(Upcomm, MSeniorGoodsWindow, _UpdateColumns);
                                                    _TaskDBHelper.ExecuteNonQuery(Upcomm);
                                                }
                                                // This dictionary is local to the chunk, so the
                                                // duplicate check below runs once per chunk on that
                                                // chunk's connection. A group whose records fall
                                                // into several chunks is checked once per such
                                                // chunk.
                                                RepeatGrounpDic[MSeniorGoodsWindow.GroupUUID] = MSeniorGoodsWindow.GroupUUID;

                                                lock (_TreeStatus)
                                                {
                                                    _TreeStatus.Add(EDataType.SeniorGoodsWindow, MSeniorGoodsWindow.GroupUUID);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (EditorConfig.IgnoreRepeatCheck == 0 && RepeatGrounpDic.Count > 0)
                    {
                        RepeatValid(_TaskDBHelper.Conn, RepeatGrounpDic.Keys.ToList());
                    }
                }));

                // Cancellation raised inside any chunk is caught here, after all chunks have
                // finished.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                // The database commits first, and only then are the grid index and tree status
                // committed. On cancel or error neither in-memory structure is committed.
                _DBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // Any exception from a chunk surfaces here from Parallel.ForEach and rolls back
                // the whole transaction.
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                // The writer is released on every exit, including the early return on cancel.
                _DBHelper.ReleaseWriter();
            }
        }

#endif
        /// <summary>
        /// 先根据选中的组删除再全部新增
        /// </summary>
        /// <param name="aComm">任务调度</param>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aKey">数据库标识</param>
        /// <param name="aGridAgent">网络索引</param>
        /// <param name="aTreeStatus">结构树状态</param>
        /// <param name="aOldGroupUUID">原分组UUID</param>
        /// <param name="aNewPlanUUID">新方案UUID</param>
        /// <param name="aNewGroupUUID">新分组UUID</param>
        public static bool ParentDeleteReAdd(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewGroupUUID)
        {
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                //查询列
                SqlColumn[] ColumnList = new SqlColumn[]{
                    new SqlColumn{ ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.UUID, TableName = JW_SeniorGoodsWindow.TableName},
                    new SqlColumn{ ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.GroupUUID, TableName = JW_SeniorGoodsWindow.TableName},
                    new SqlColumn{ ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Tag, TableName = JW_SeniorGoodsWindow.TableName },
                };

                //修改列
                string[] ModifyColumns = { Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Tag, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.LastUpdateTime };

                ConcurrentDictionary<long, long> RepeatGrounpDic = new ConcurrentDictionary<long, long>();
                List<SqlWhere> WhereList = new List<SqlWhere>();
                SqlWhere wl_SeniorGoodsWindow = _SeniorGoodsWindow.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.GroupUUID, aOldGroupUUID);
                WhereList.Add(wl_SeniorGoodsWindow);

                //查询
                using (DbCommand Comm = _SeniorGoodsWindow.GetSelectCommand(aConn, WhereList, null, null, ColumnList))
                {
                    //修改
                    using (DbCommand Upcomm = _SeniorGoodsWindow.GetUpdateCommand(aConn, 0, ModifyColumns))
                    {
                        //删除
                        using (DbCommand Delcomm = _SeniorGoodsWindow.GetDeleteCommand(aConn, 0))
                        {
                            using (DbDataReader Reader = _SeniorGoodsWindow.ExecuteReader(Comm))
                            {
                                if (Reader != null)
                                {
                                    while (Reader.Read())
                                    {
                                        if (aComm.IsCancel)
                                        {
                                            return false;
                                        }

                                        MSeniorGoodsWindow MSeniorGoodsWindow = new MSeniorGoodsWindow();
                                        ReaderToModel(Reader, MSeniorGoodsWindow, ColumnList);

                                        long NewUUID = GuidFactory.GetGuid(aKey);
                                        // The copy is placed under the new plan and group passed
                                        // in, whatever plan the old row had.
                                        DbCommand DRComm = _SeniorGoodsWindow.GetDeleteReAddCommand(aConn, MSeniorGoodsWindow.UUID, aNewPlanUUID, 0, aNewGroupUUID, 0, NewUUID);
                                        _SeniorGoodsWindow.ExecuteNonQuery(DRComm);
                                        aGridAgent.Add(EDataType.SeniorGoodsWindow, aNewGroupUUID, NewUUID);

                                        if (MSeniorGoodsWindow.Tag == ETagType.Add)
                                        {
                                            aGridAgent.Delete(EDataType.SeniorGoodsWindow, MSeniorGoodsWindow.UUID);
                                            _SeniorGoodsWindow.SetParameter(Delcomm, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.UUID, MSeniorGoodsWindow.UUID);
                                            _SeniorGoodsWindow.ExecuteNonQuery(Delcomm);
                                        }
                                        else
                                        {
                                            MSeniorGoodsWindow.Tag = ETagType.Delete;
                                            MSeniorGoodsWindow.LastUpdateTime = DateTime.Now;
                                            //主键
                                            _SeniorGoodsWindow.SetParameter(Upcomm, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.UUID, MSeniorGoodsWindow.UUID);
                                            _SeniorGoodsWindow.SetParameter(Upcomm, MSeniorGoodsWindow, ModifyColumns);
                                            _SeniorGoodsWindow.ExecuteNonQuery(Upcomm);
                                        }
                                        // The group read from each row is the old group, so the
                                        // old group is what gets marked and validated.
                                        RepeatGrounpDic[MSeniorGoodsWindow.GroupUUID] = MSeniorGoodsWindow.GroupUUID;

                                        aTreeStatus.Add(EDataType.SeniorGoodsWindow, MSeniorGoodsWindow.GroupUUID);
                                    }
                                }
                            }
                        }
                    }
                }

                if (EditorConfig.IgnoreRepeatCheck == 0 && RepeatGrounpDic.Count > 0)
                {
                    RepeatValid(aConn, RepeatGrounpDic.Keys.ToList());
                }

                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

#if GOODSWINDOW_PROJECT_RANK // Paste hands on to CutPaste/SamePaste/TranPaste, which read and write the ProjectUUID, Rank and CreateTime columns, the GLSW/GLSY/GLSD/ZYJZ/BG columns and group Rank (BUtils.FindLowRankParentGroup), the GKC raw-JSON DAL (GetRawGKC, GetGKCModel) and _BRoomParameter: no part holds them
        /// <summary>
        /// 粘贴
        /// </summary>
        /// <param name="aComm">任务调度</param>
        /// <param name="aKey">目标数据库标识</param>
        /// <param name="aNewGroupUUIDList">目标分组UUID</param>
        /// <param name="aData">数据</param>
        public static bool Paste(TaskCommand aComm, DBKey aKey, List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
        {
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                switch (aData.EditType)
                {
                    case CopyCutPasteType.CopyPaste:
                        // Copying within the same database key creates new rows from local data.
                        // Copying between different keys reads the source through its own key.
                        if (aData.Key.Key == aKey.Key)
                        {
                            return SamePaste(aComm, aKey, aNewGroupUUIDList, aData);
                        }
                        return TranPaste(aComm, aKey, aNewGroupUUIDList, aData);
                    // A cut is always handled in place, whichever key the data came from.
                    case CopyCutPasteType.CutPaste:
                        return CutPaste(aComm, aKey, aNewGroupUUIDList, aData);
                    // Any other edit type changes nothing and reports success.
                    default:
                        return true;
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 切粘
        /// </summary>
        /// <param name="aComm">任务调度</param>
        /// <param name="aKey">数据库标识</param>
        /// <param name="aData">数据</param>
        private static bool CutPaste(TaskCommand aComm, DBKey aKey, List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
        {
            //数据库帮助类
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                //查询列
                SqlColumn[] _SelectColumns = new SqlColumn[]{
                    new SqlColumn{ ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.UUID, TableName = JW_SeniorGoodsWindow.TableName},
                    new SqlColumn{ ColumnName = JW_SeniorGoodsWindow.ProjectUUID, TableName = JW_SeniorGoodsWindow.TableName},
                    new SqlColumn{ ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.PlanUUID, TableName = JW_SeniorGoodsWindow.TableName},
                    new SqlColumn{ ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.GroupUUID, TableName = JW_SeniorGoodsWindow.TableName},
                    new SqlColumn{ ColumnName = JW_SeniorGoodsWindow.Rank, TableName = JW_SeniorGoodsWindow.TableName },
                    new SqlColumn{ ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Tag, TableName = JW_SeniorGoodsWindow.TableName }
                };
                //修改列
                string[] _UpdateColumns = { Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Tag, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.LastUpdateTime };
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                // Every record is pasted into every target group. For example, 10 records and 3
                // groups give 30 units of work.
                int _TaskTotalCount = aData.Indexs.Count * aNewGroupUUIDList.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                // Every pass updates the same source UUIDs in place. With several target groups,
                // each record therefore ends up in the group of the last pass that reaches it.
                foreach (var item in aNewGroupUUIDList)
                {
                    if (!_TaskResult || aComm.IsCancel)
                    {
                        break;
                    }
                    // The target group is read once per target group, before its chunks start, and
                    // is shared read-only by them.
                    var _ParentGroup = BGroup.GetByIndex(_DBHelper.Conn, item);
                    //根据CPU核心数拆分 多线程粘贴
                    Parallel.ForEach(
                        TaskSplitHelper<long>.SplitCollectionsByPer(aData.Indexs, EditorConfig.TaskCount), new ParallelOptions() { MaxDegreeOfParallelism = 8 },
                        new Action<List<long>>(inc =>
                   {
                       if (!_TaskResult)
                       {
                           return;
                       }

                       DBHelper _TaskDBHelper = new DBHelper(aKey);
                       //查询
                       using (DbCommand Comm = _SeniorGoodsWindow.GetSelectCommand(_TaskDBHelper.Conn,
                           _SeniorGoodsWindow.GetWhereIn(ESqlConnectionSign.And, new SqlColumn
                           {
                               ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.UUID,
                               TableName = JW_SeniorGoodsWindow.TableName
                           }, (from _item in inc select (object)_item).ToArray()), null, null, _SelectColumns))
                       {
                           //修改
                           using (DbCommand Upcomm = _SeniorGoodsWindow.GetUpdateCommand(_TaskDBHelper.Conn, 0, _UpdateColumns))
                           {
                               using (DbDataReader Reader = _SeniorGoodsWindow.ExecuteReader(Comm))
                               {
                                   if (Reader != null)
                                   {
                                       while (Reader.Read())
                                       {
                                           if (aComm.IsCancel)
                                           {
                                               break;
                                           }

                                           MSeniorGoodsWindow MSeniorGoodsWindow = new MSeniorGoodsWindow();
                                           ReaderToModel(Reader, MSeniorGoodsWindow, _SelectColumns);
                                           var MGroup = _ParentGroup;
                                           // When the target group's rank is numerically lower
                                           // than the record's rank, a different group is looked
                                           // up from the target group using the record's rank. For
                                           // example, a target of rank 1 and a record of rank 3
                                           // trigger the lookup, while equal ranks keep the
                                           // selected group. Both ranks go through
                                           // Convert.ToInt32, so they must be convertible to int.
                                           if (Convert.ToInt32(_ParentGroup.Rank) < Convert.ToInt32(MSeniorGoodsWindow.Rank))
                                           {
                                               // The lookup goes through the transaction's
                                               // connection, while the update below uses the
                                               // chunk's own connection.
                                               MGroup = BUtils.FindLowRankParentGroup(_DBHelper.Conn, _ParentGroup, (int)MSeniorGoodsWindow.Rank);
                                           }
                                           // The resolved group, not the selected one, is recorded
                                           // for the duplicate check. This way groups chosen by
                                           // rank are also validated.
                                           _ParentDic[MGroup.UUID] = MGroup.UUID;

                                           // A cut keeps the record's UUID and rewrites its
                                           // project, plan and group in place. It is tagged Update
                                           // rather than New.
                                           MSeniorGoodsWindow.Tag = ETagType.Update;
                                           MSeniorGoodsWindow.ProjectUUID = aKey.ProjectID;
                                           MSeniorGoodsWindow.PlanUUID = MGroup.PlanUUID;
                                           MSeniorGoodsWindow.GroupUUID = MGroup.UUID;
                                           if (EditorConfig.UpdateTime == 0)
                                           {
                                               MSeniorGoodsWindow.LastUpdateTime = DateTime.Now;
                                           }
                                           //主键
                                           _TaskDBHelper.SetParameter(Upcomm, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.UUID, MSeniorGoodsWindow.UUID);
                                           _SeniorGoodsWindow.SetParameter(Upcomm, MSeniorGoodsWindow, _UpdateColumns);
                                           _TaskDBHelper.ExecuteNonQuery(Upcomm);
                                           // This runs after the row is updated and receives the
                                           // shared factories.
                                           _BRoomParameter.EditModelHandle(aKey, _TaskDBHelper.Conn, MSeniorGoodsWindow, _GridAgent, _TreeStatus);
                                           lock (_GridAgent)
                                           {
                                               _GridAgent.Add(EDataType.SeniorGoodsWindow, MGroup.UUID, MSeniorGoodsWindow.UUID);
                                           }
                                           lock (_TreeStatus)
                                           {
                                               _TreeStatus.Add(EDataType.SeniorGoodsWindow, MSeniorGoodsWindow.GroupUUID);
                                           }
                                       }
                                   }
                               }
                           }
                       }
                   }));
                }

                // The duplicate check runs on the transaction's connection before the commit or
                // rollback decision.
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                }

                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                _DBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();
                return true;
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
        /// 同系统复制粘贴
        /// </summary>
        /// <param name="aComm">任务调度</param>
        /// <param name="aKey">数据库标识</param>
        /// <param name="aData">数据</param>
        private static bool SamePaste(TaskCommand aComm, DBKey aKey, List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
        {
            //数据库帮助类
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }


                //查询列
                SqlColumn[] _SelectColumns = new SqlColumn[]{
                    new SqlColumn{ ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.UUID, TableName = JW_SeniorGoodsWindow.TableName},
                    new SqlColumn{ ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Tag, TableName = JW_SeniorGoodsWindow.TableName }
                };

                // The dictionary is shared by all chunks, so concurrent writes of the same group
                // key are fine.
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                int _TaskTotalCount = aData.Indexs.Count * aNewGroupUUIDList.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                foreach (var item in aNewGroupUUIDList)
                {
                    if (!_TaskResult || aComm.IsCancel)
                    {
                        break;
                    }

                    var _ParentGroup = BGroup.GetByIndex(_DBHelper.Conn, item);

                    //根据CPU核心数拆分 多线程粘贴
                    Parallel.ForEach(
                        TaskSplitHelper<long>.SplitCollectionsByPer(aData.Indexs, EditorConfig.TaskCount), new ParallelOptions() { MaxDegreeOfParallelism = 8 },
                        new Action<List<long>>(inc =>
                    {
                        if (!_TaskResult)
                        {
                            return;
                        }
                        DBHelper _TaskDBHelper = new DBHelper(aKey);
                        //查询
                        using (DbCommand Comm = _SeniorGoodsWindow.GetSelectCommand(_TaskDBHelper.Conn, _SeniorGoodsWindow.GetWhereIn(ESqlConnectionSign.And, new SqlColumn
                        {
                            ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.UUID,
                            TableName = JW_SeniorGoodsWindow.TableName
                        }, (from _item in inc select (object)_item).ToArray()), null, null, _SelectColumns))
                        {
                            using (DbDataReader Reader = _SeniorGoodsWindow.ExecuteReader(Comm))
                            {
                                if (Reader != null)
                                {
                                    List<Object[]> modelValuesArray = new List<object[]>();
                                    while (Reader.Read())
                                    {
                                        if (aComm.IsCancel)
                                        {
                                            break;
                                        }

                                        MSeniorGoodsWindow MSeniorGoodsWindow = new MSeniorGoodsWindow();
                                        ReaderToModel(Reader, MSeniorGoodsWindow, _SelectColumns);

                                        var MGroup = _ParentGroup;
                                        if (Convert.ToInt32(_ParentGroup.Rank) < Convert.ToInt32(MSeniorGoodsWindow.Rank))
                                        {
                                            MGroup = BUtils.FindLowRankParentGroup(_DBHelper.Conn, _ParentGroup, (int)MSeniorGoodsWindow.Rank);
                                        }
                                        _ParentDic[MGroup.UUID] = MGroup.UUID;

                                        // A copy always gets a new UUID and is tagged New for both
                                        // Tag and ModelStatus. Creation and update times are
                                        // reset, so the copy is unrelated to its source row.
                                        MSeniorGoodsWindow.UUID = GuidFactory.GetGuid(aKey);
                                        MSeniorGoodsWindow.Tag = ETagType.Add;
                                        MSeniorGoodsWindow.ModelStatus = ETagType.Add;
                                        MSeniorGoodsWindow.ProjectUUID = aKey.ProjectID;
                                        MSeniorGoodsWindow.PlanUUID = MGroup.PlanUUID;
                                        MSeniorGoodsWindow.GroupUUID = MGroup.UUID;
                                        MSeniorGoodsWindow.CreateTime = DateTime.Now;
                                        MSeniorGoodsWindow.LastUpdateTime = DateTime.Now;
                                        // This runs before the parameter values are captured, so
                                        // anything it changes on the model becomes part of the
                                        // inserted row.
                                        _BRoomParameter.AddModelHandle(aKey, _TaskDBHelper.Conn, MSeniorGoodsWindow, _GridAgent, _TreeStatus, false);
                                        // Values are buffered per chunk and written in one Inserts
                                        // call after the read loop finishes.
                                        object[] ModelValues = _SeniorGoodsWindow.GetParameterValue(MSeniorGoodsWindow);
                                        modelValuesArray.Add(ModelValues);
                                        lock (_GridAgent)
                                        {
                                            _GridAgent.Add(EDataType.SeniorGoodsWindow, MGroup.UUID, MSeniorGoodsWindow.UUID);
                                        }
                                        lock (_TreeStatus)
                                        {
                                            _TreeStatus.Add(EDataType.SeniorGoodsWindow, MSeniorGoodsWindow.GroupUUID);
                                        }
                                    }
                                    // A chunk whose rows all failed to match, or that was
                                    // cancelled before its first row, writes nothing.
                                    if (modelValuesArray.Count > 0)
                                    {
                                        _SeniorGoodsWindow.Inserts(_TaskDBHelper.Conn, modelValuesArray);
                                    }
                                }
                            }
                        }
                    }));
                }

                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                }

                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                _DBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();
                return true;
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
        /// 跨系统复制粘贴
        /// </summary>
        /// <param name="aComm">任务调度</param>
        /// <param name="aKey">数据库标识</param>
        /// <param name="aData">数据</param>
        private static bool TranPaste(TaskCommand aComm, DBKey aKey, List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
        {
            //数据库帮助类
            DBHelper _SourceDBHelper = new DBHelper(aData.Key);
            DBHelper _TargetDBHelper = new DBHelper(aKey);
            _TargetDBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                //校验列
                List<string> ValidColumns = new List<string>() { JW_SeniorGoodsWindow.GLSW, JW_SeniorGoodsWindow.GLSY, JW_SeniorGoodsWindow.GLSD, JW_SeniorGoodsWindow.ZYJZ, JW_SeniorGoodsWindow.BG };
                //孔位其他参数
                string Para = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key);
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                int _TaskTotalCount = aData.Indexs.Count * aNewGroupUUIDList.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                foreach (var item in aNewGroupUUIDList)
                {
                    if (!_TaskResult || aComm.IsCancel)
                    {
                        break;
                    }

                    var _ParentGroup = BGroup.GetByIndex(_TargetDBHelper.Conn, item);

                    //根据CPU核心数拆分 多线程粘贴
                    Parallel.ForEach(
                        TaskSplitHelper<long>.SplitCollectionsByPer(aData.Indexs, EditorConfig.TaskCount), new ParallelOptions() { MaxDegreeOfParallelism = 8 },
                        new Action<List<long>>(inc =>
                    {
                        if (!_TaskResult)
                        {
                            return;
                        }

                        DBHelper _TaskDBHelper = new DBHelper(aKey);

                        // The request sent for the source rows carries the formatted parameter
                        // string and each UUID of the chunk serialized on its own.
                        object Cons = new { Para, MetalFrames = (from _item in inc select JsonHelper<long>.Serializer(_item)).ToArray() };
                        var Model = JsonHelper<object>.Serializer(Cons);
                        var Json = _SeniorGoodsWindow.GetRawGKC(Model, Para);
                        var JsonRowGKCList = _SeniorGoodsWindow.GetRawGKCList(Json);
                        var JsonGKCColumns = _SeniorGoodsWindow.GetRawGKCColumns(JsonRowGKCList);
                        foreach (var JsonRowGKC in JsonRowGKCList)
                        {
                            if (aComm.IsCancel)
                            {
                                break;
                            }

                            MSeniorGoodsWindow MSeniorGoodsWindow = _SeniorGoodsWindow.GetGKCModel(aKey, JsonRowGKC, JsonGKCColumns);
                            var MGroup = _ParentGroup;
                            if (Convert.ToInt32(_ParentGroup.Rank) < Convert.ToInt32(MSeniorGoodsWindow.Rank))
                            {
                                MGroup = BUtils.FindLowRankParentGroup(_TargetDBHelper.Conn, _ParentGroup, (int)MSeniorGoodsWindow.Rank);
                            }

                            MSeniorGoodsWindow.ProjectUUID = aKey.ProjectID;
                            MSeniorGoodsWindow.PlanUUID = MGroup.PlanUUID;
                            MSeniorGoodsWindow.GroupUUID = MGroup.UUID;
                            //验证
                            BSeniorGoodsWindow.ModelValid(MSeniorGoodsWindow, ValidColumns);
                            //增加
                            _SeniorGoodsWindow.Add(_TaskDBHelper.Conn, MSeniorGoodsWindow);
                            lock (_GridAgent)
                            {
                                // The grid index entry uses the resolved group, because GroupUUID
                                // was set from MGroup above.
                                _GridAgent.Add(EDataType.SeniorGoodsWindow, MSeniorGoodsWindow.GroupUUID, MSeniorGoodsWindow.UUID);
                            }
                        }
                    }));
                    // Tree status and the duplicate-check set use the selected group here, not any
                    // group resolved by rank. This runs once per target group after its parallel
                    // loop, so no lock is needed.
                    _TreeStatus.Add(EDataType.SeniorGoodsWindow, _ParentGroup.UUID);
                    _ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;
                }

                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(_TargetDBHelper.Conn, _ParentDic.Keys.ToList());
                }

                if (aComm.IsCancel || !_TaskResult)
                {
                    _TargetDBHelper.Rollback();
                    return false;
                }

                _TargetDBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                _TargetDBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _TargetDBHelper.ReleaseWriter();
            }
        }

#endif
    }
}
