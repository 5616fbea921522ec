using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.Domain.Config;
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.DalInterface.Basic;
using Editor.DalSQLite.EditorDB;
using Editor.Domain;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorIosDetail
    {
        #region 删除埋点参数
#if BSENIORIOSDETAIL_NAME
        // Written for another iOS-detail table: its tracking removal reads a Name column (PROP_NAME) that no
        // iOS-detail table holds, through DBHelper.BeginWrite, RepeatCheckByGroup and HostUrlSwitch, which no part
        // holds; the written DelTrackPara in BSeniorIosDetail.TrackPara.cs answers BatchTrackPara.
        /// <summary>
        /// 删除埋点参数
        /// </summary>
        /// <param name="aCommand"></param>
        /// <param name="aKey"></param>
        /// <param name="aUUIDs"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool DelTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            // The outer helper owns the single transaction that is committed or rolled back at the
            // end. Each parallel batch also opens its own helper, whose writer it releases when
            // the batch ends.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                if (aCommand.IsCancel) { return false; }

                //只处理是否有埋点的标签
                SqlColumn[] _SelectColumn = new SqlColumn[]
                {
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.TargetUrl,TableName = JW_SeniorIosDetail.TableName},
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.UUID,TableName = JW_SeniorIosDetail.TableName},
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.GroupUUID,TableName = JW_SeniorIosDetail.TableName},
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.Tag,TableName = JW_SeniorIosDetail.TableName},
                    new SqlColumn(){ColumnName = JW_SeniorIosDetail.PROP_NAME,TableName = JW_SeniorIosDetail.TableName}
                };
                
                // The update touches the link, status, name and update time. _ValidColumns limits
                // the legality check to the target link only.
                string[] _UpdateColumn = new[] {
                    Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.TargetUrl, Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.Tag, JW_SeniorIosDetail.PROP_NAME,
                    Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.LastUpdateTime
                };
       
                List<string> _ValidColumns = new List<string>
                {
                   Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.TargetUrl 
                };
                
                // 批量更新时间
                DateTime _UpdateTime = DateTime.Now;
                // 设置组参数
                int _TaskTotalCount = aUUIDs.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                // 并行删除数据
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount),
                    new ParallelOptions() { MaxDegreeOfParallelism = 8 },
                    delegate (List<long> aSelectUuids)
                    {
                        DBHelper _DBHelperTemp = new DBHelper(aKey);
                        
                        List<SqlWhere> wheres = new List<SqlWhere>();
                        SqlWhere where = s_ISeniorIosDetail.GetWhereIn(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.UUID, aSelectUuids.Cast<object>().ToList());
                        wheres.Add(where);
                        // The write lock is taken before the try block, so the finally block
                        // always releases it, even when the batch throws an exception.
                        _DBHelperTemp.BeginWrite();
                        try
                        {
                            using (DbCommand _UpdateComm = s_ISeniorIosDetail.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumn))
                            {
                                using (DbCommand _SelCmd =
                                       s_ISeniorIosDetail.GetSelectCommand(_DBHelper.Conn, wheres, null, null, _SelectColumn))
                                {
                                    ConcurrentDictionary<long, long> dic = new ConcurrentDictionary<long, long>();
                                    
                                    // A false result from the check marks the whole job as failed.
                                    // The batch returns before adding its count to the progress,
                                    // so the reported progress stops short of the total.
                                    if (!RepeatCheckByGroup(_SelectColumn, dic, _DBHelperTemp, _UpdateColumn, null, _TreeStatus, _ValidColumns, 
                                        _DBHelperTemp.Conn, _UpdateTime, aCommand))
                                    {
                                        _TaskResult = false;
                                        return;
                                    }
                                }
                            }
                        }
                        catch(Exception ex)
                        {
                            _TaskResult = false;
                            App.Logging.LogContext.GetLogger().Print.Error(ex);
                        }
                        finally
                        {
                            _DBHelperTemp.ReleaseWriter(); 
                        }
                        
                        // 任务退出
                        lock (_LockInstance)
                        {
                            _TaskCurrentCount += aSelectUuids.Count;
                            if (aCommand != null)
                            {
                                aCommand.ProcessEventArgs(_TaskTotalCount, _TaskCurrentCount);
                            }
                        }
                    });

                // 任务是否取消
                if (aCommand.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                // The database commit comes before the tree status commit, so the tree status is
                // recorded only for changes that actually reached the database.
                _DBHelper.Commit();
                _TreeStatus.Commit();
                
                return true;
            }
            catch (Exception ex)
            {
                // An exception outside the batches rolls back the whole transaction. The finally
                // block then releases the writer.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error("删除埋点参数失败！", ex);
                return false;
            }
            finally
            {
                // The writer is always released here, whether the job was committed, rolled back
                // or cancelled.
                _DBHelper.ReleaseWriter();
            }
        }
        
        /// <summary>
        /// 检查数据合法性
        /// </summary>
        /// <param name="aData">目标数据</param>
        /// <param name="aCols">检查列</param>
        /// <returns>True:合法;False:不合法</returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool CheckLegal(MSeniorIosDetail aData, List<string> aCols)
        {
            try
            {
                //修改链接数据
                bool result = false;

                // A null record is reported as "not changed" rather than raising an error.
                if (aData == null)
                {
                    return false;
                }

                // result becomes true as soon as any checked column is rewritten. Columns that
                // have no case in the switch are ignored.
                foreach (string dic in aCols)
                {
                    switch (dic)
                    {
                        //跳转链接修改，替换host或者域名
                        case Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.TargetUrl:
                        {
                            // The link is replaced only when the switch reports a match. Otherwise
                            // TargetUrl is left exactly as it was.
                            URLEditResult checkResult = HostUrlSwitch.Default.CheckToSwtich(aData.TargetUrl);
                            if (checkResult.Result)
                            {
                                aData.TargetUrl = checkResult.NewValue;
                                result = true;
                            }

                            break;
                        }
                    }
                }
                
                return result;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error("数据错误！", ex);
                return false;
            }
        }
#endif
        #endregion

        #region 新增删除
#if BSENIORIOSDETAIL_GROUPCOUNT
        // Written for another iOS-detail table: its add reads the group's Group and SeniorIosDetail_Count columns
        // (PROP_GROUP/PROP_SENIORIOSDETAIL_COUNT) and a GetNodeDataType/RepeatCheckForUpdate_Parent framework that
        // no part holds; nothing calls it.
        /// <summary>
        /// 新增埋点参数
        /// </summary>
        /// <param name="aComm">命令</param>
        /// <param name="aKey">数据源</param>
        /// <param name="aParents">组id</param>
        /// <param name="aData">数据</param>
        /// <returns>True:成功;False:失败</returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool Add(TaskCommand aComm, DBKey aKey, List<long> aParents, MSeniorIosDetail aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();

            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                // A job that is already cancelled returns before any batch starts. The finally
                // block still releases the writer, but the transaction is left uncommitted.
                if (aComm.IsCancel) { return false; }
                
                SqlColumn[] _ParentSelectColumns = new[] { 
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.UUID,TableName = JW_Group.TableName}, 
                    new SqlColumn(){ColumnName = JW_SeniorIosDetail.PROP_SENIORIOSDETAIL_COUNT,TableName = JW_Group.TableName}, 
                    new SqlColumn(){ColumnName = JW_SeniorIosDetail.PROP_GROUP,TableName = JW_Group.TableName}, 
                    new SqlColumn(){ColumnName = JW_SeniorIosDetail.PROP_SENIORIOSDETAIL_GROUPUUID,TableName = JW_Group.TableName},
                };
                
                int _TaskTotalCount = aParents.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aParents, EditorConfig.TaskCount),
                    parentUuids =>
                    {
                        DBHelper _DBHelperTemp = new DBHelper(aKey);
                        DbConnection conn=_DBHelperTemp.Conn;
                        
                        List<SqlWhere> _Wheres = new List<SqlWhere>();
                        SqlWhere where = s_ISeniorIosDetail.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.UUID,aParents);
                        _Wheres.Add(where);

                        // The data type of a batch is taken from its first id. Only group ids are
                        // handled, and a batch of any other type returns without adding its count
                        // to the progress.
                        switch (parentUuids[0].GetNodeDataType())
                        {
                            case EDataType.Group:
                            {
                                using (DbCommand _SelCmd =
                                       s_ISeniorIosDetail.GetSelectCommand(_DBHelper.Conn, _Wheres, null, null,
                                           _ParentSelectColumns))
                                {
                                    _GridAgent.RepeatCheckForUpdate_Parent(_SelCmd, _DBHelper, null,
                                        Instance,_TreeStatus, aParents, null, _DBHelperTemp.Conn);
                                }

                                break;
                            }
                            default:
                                return;
                        }

                        lock (_LockInstance)
                        {
                            _TaskCurrentCount += parentUuids.Count;
                            if (aComm != null)
                            {
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                            }
                        }
                    });

                // 任务是否取消
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                // The commit order is database first, then grid index, then tree status. If any
                // batch fails or the job is cancelled, nothing is committed to any of the three.
                _DBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();

                return true;
            }
            catch (Exception ex)
            {
                // Any exception rolls back the transaction. The grid index and tree status are
                // then left uncommitted.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
#endif
        
        /// <summary>
        /// 还原
        /// </summary>
        /// <param name="aComm">命令</param>
        /// <param name="aKey">数据源</param>
        /// <param name="aSelectUuids">埋点参数id</param>
        /// <returns>True:成功;False:失败</returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool Restore(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                // A job that is already cancelled returns before any read, so the database, grid
                // index and tree status stay unchanged.
                if (aComm.IsCancel) { return false; }
                
                SqlColumn[] _SelectColumns = new[]
                {
                    new SqlColumn() { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.UUID, TableName = JW_SeniorIosDetail.TableName },
                    new SqlColumn() { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.GroupUUID, TableName = JW_SeniorIosDetail.TableName },
                    new SqlColumn() { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.Tag, TableName = JW_SeniorIosDetail.TableName }
                };
                
                //并行字典，防止冲突
                var _ParentDic = new ConcurrentDictionary<long, long>(); 
                int _TaskTotalCount = aSelectUuids.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount),
                    new ParallelOptions() { MaxDegreeOfParallelism = 1 },
                    uuids =>
                    {
                        using (DbCommand _Comm = s_ISeniorIosDetail.GetSelectCommand(_DBHelper.Conn, new List<SqlWhere> { s_ISeniorIosDetail.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.UUID, uuids) }, null, null, _SelectColumns))
                        {
                            using (DbCommand _ParentComm = s_ISeniorIosDetail.GetRestoreCommand(_DBHelper.Conn, 0))
                            {
                                using (DbCommand _DeleteComm = s_ISeniorIosDetail.GetDeleteCommand(_DBHelper.Conn, 0))
                                {
                                    using (DbDataReader _Reader = s_ISeniorIosDetail.ExecuteReader(_Comm))
                                    {
                                        try
                                        {
                                            // A null reader is treated as an empty batch: nothing
                                            // is changed, but the batch still adds its count to
                                            // the progress.
                                            if (_Reader != null)
                                            {
                                                while (_Reader.Read())
                                                {
                                                    // Cancelling stops this batch right after the
                                                    // current row. The outer check then rolls back the
                                                    // whole transaction, so a partially processed batch
                                                    // is never committed.
                                                    if (aComm.IsCancel) { return; }

                                                    MSeniorIosDetail dao = new MSeniorIosDetail();
                                                    ReaderToModel(_Reader, dao, _SelectColumns);

                                                    switch (dao.Tag)
                                                    {
                                                        // A record still tagged New has never been
                                                        // synchronised, so undoing it means removing the row
                                                        // and its grid index entry rather than restoring an
                                                        // earlier state.
                                                        case ETagType.Add:
                                                            _GridAgent.Delete(EDataType.SeniorIosDetail, dao.UUID);
                                                            s_ISeniorIosDetail.SetParameter(_DeleteComm, Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.UUID, dao.UUID);
                                                            s_ISeniorIosDetail.ExecuteNonQuery(_DeleteComm);
                                                            break;
                                                        // Any other tag is handed to the restore command,
                                                        // which works on the record's own uuid.
                                                        default:
                                                            s_ISeniorIosDetail.SetParameter(_ParentComm, Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.UUID, dao.UUID);
                                                            s_ISeniorIosDetail.ExecuteNonQuery(_ParentComm);
                                                            break;
                                                    }

                                                    // The dictionary key and value are both the group
                                                    // id, so it acts as a thread-safe set: each group is
                                                    // kept once however many of its records fall in this
                                                    // run, and RepeatValid below then runs once per
                                                    // group.
                                                    _ParentDic[dao.GroupUUID] = dao.GroupUUID;
                                                    // The tree status is marked for the group that owns
                                                    // the record, not for the record itself.
                                                    _TreeStatus.Add(EDataType.SeniorIosDetail, dao.GroupUUID);
                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            _TaskResult = false;
                                            App.Logging.LogContext.GetLogger().Print.Error(ex);
                                        }
                                    }
                                }
                            }
                        }

                        lock (_LockInstance)
                        {
                            _TaskCurrentCount += uuids.Count;
                            if (aComm != null)
                            {
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                            }
                        }
                    });
                
                // This runs after every batch has finished, so the repeat check sees every
                // affected group in its final state. It is skipped when the config flag is
                // non-zero or when no record was read.
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                }

                // 任务是否取消
                if (aComm.IsCancel|| !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                // The grid index and tree status are committed only after the database commit
                // succeeds, so their in-memory changes always stay behind a successful write.
                _DBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();

                return true;
            }
            catch (Exception ex)
            {
                // Any exception rolls back the transaction and leaves the grid index and tree
                // status uncommitted.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 通过父分组还原
        /// </summary>
        /// <param name="aConn">连接DBConnection</param>
        /// <param name="aGridAgent">列表状态</param>
        /// <param name="aTreeStatus"></param>
        /// <param name="aUUID">父分组id</param>
        /// <param name="aKey">源数据</param>
        /// <param name="aComm">命令</param>
        /// <returns>True:成功;False:任务取消/失败</returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool ParentRestore(TaskCommand aComm, DbConnection aConn, DBKey aKey,
            GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aUUID)
        {
            // This method opens no transaction of its own. It runs on the caller's connection, and
            // the caller's grid index and tree status factories commit or roll back with the
            // caller.
            try
            {
                if (aComm.IsCancel) { return false; }

                SqlColumn[] _SelectColumns = new[] {
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.UUID,TableName = JW_SeniorIosDetail.TableName}, 
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.GroupUUID,TableName = JW_SeniorIosDetail.TableName}, 
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.Tag,TableName = JW_SeniorIosDetail.TableName}, 
                }; //设置查询列
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                List<SqlWhere> _Wheres = new List<SqlWhere>();
                // Every record in group aUUID is processed, whatever its current tag.
                SqlWhere where = s_ISeniorIosDetail.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.GroupUUID, aUUID);
                _Wheres.Add(where);
                using (DbCommand _Comm = s_ISeniorIosDetail.GetSelectCommand(aConn, _Wheres, null, null, _SelectColumns))
                {
                    using (DbCommand _ParentComm = s_ISeniorIosDetail.GetRestoreCommand(aConn, 0))
                    {
                        using (DbCommand _DeleteComm = s_ISeniorIosDetail.GetDeleteCommand(aConn, 0))
                        {
                            using (DbDataReader _Reader = s_ISeniorIosDetail.ExecuteReader(_Comm))
                            {
                                if (_Reader != null)
                                {
                                    while (_Reader.Read())
                                    {
                                        // Returning false here leaves any changes already made on
                                        // aConn in place. The caller that owns the connection
                                        // decides whether to roll back.
                                        if (aComm.IsCancel) { return false; }
                                        
                                        MSeniorIosDetail dao = new MSeniorIosDetail();
                                        ReaderToModel(_Reader, dao, _SelectColumns);
                                        
                                        switch (dao.Tag)
                                        {
                                            // This follows the same rule as Restore, applied to
                                            // every record of one group rather than to a selected
                                            // list.
                                            case ETagType.Add:
                                                //还原未同步过来的新建数据，直接删除
                                                aGridAgent.Delete(EDataType.SeniorIosDetail, dao.UUID);
                                                s_ISeniorIosDetail.SetParameter(_DeleteComm, Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.UUID, dao.UUID);
                                                s_ISeniorIosDetail.ExecuteNonQuery(_DeleteComm);
                                                break;
                                            default:
                                                s_ISeniorIosDetail.SetParameter(_ParentComm, Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.UUID, dao.UUID);
                                                s_ISeniorIosDetail.ExecuteNonQuery(_ParentComm);
                                                break;
                                        }

                                        _ParentDic[dao.GroupUUID] = dao.GroupUUID;
                                        aTreeStatus.Add(EDataType.SeniorIosDetail, dao.GroupUUID);
                                    }
                                }
                            }
                        }
                    }
                }
                
                // The repeat check runs once per distinct group after all rows have been handled.
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(aConn, _ParentDic.Keys.ToList());
                }
                
                // This returns true even when the group has no records.
                return true;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 物理删除
        /// </summary>
        /// <param name="aComm">命令</param>
        /// <param name="aKey">数据源</param>
        /// <param name="aSelectUuids">埋点参数id</param>
        /// <returns>True:成功;False:失败</returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool Delete(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            
            try
            {
                // A job that is already cancelled returns before any read or write is done.
                if (aComm.IsCancel) { return false; }
                
                SqlColumn[] _SelectColumns = new[] {
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.UUID,TableName = JW_SeniorIosDetail.TableName}, 
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.GroupUUID,TableName = JW_SeniorIosDetail.TableName}, 
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.Tag,TableName = JW_SeniorIosDetail.TableName}, 
                };
                string[] _UpdateColumns = new[]
                {
                    Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.Tag, Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.LastUpdateTime
                };
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                int _TaskTotalCount = aSelectUuids.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount),
                    new ParallelOptions() { MaxDegreeOfParallelism = 1 },
                    uuids =>
                    {
                        DbConnection conn = _DBHelper.Conn;

                        using (DbCommand _Comm = s_ISeniorIosDetail.GetSelectCommand(conn, new List<SqlWhere> { s_ISeniorIosDetail.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.UUID, uuids) }, null, null, _SelectColumns))
                        {
                            using (DbCommand _DeleteComm = s_ISeniorIosDetail.GetDeleteCommand(conn, 0))
                            {
                                using (DbCommand _RecycleComm = s_ISeniorIosDetail.GetUpdateCommand(conn, 0, _UpdateColumns))
                                {
                                    using (DbDataReader _Reader = s_ISeniorIosDetail.ExecuteReader(_Comm))
                                    {
                                        try
                                        {
                                            if (_Reader != null)
                                            {
                                                while (_Reader.Read())
                                                {
                                                    // Cancelling stops this batch after the current row.
                                                    // The final check then rolls back the whole
                                                    // transaction.
                                                    if (aComm.IsCancel) { return; }

                                                    MSeniorIosDetail _MData = new MSeniorIosDetail();
                                                    ReaderToModel(_Reader, _MData, _SelectColumns);
                                                    
                                                    switch (_MData.Tag)
                                                    {
                                                        // Records tagged New are removed outright, together
                                                        // with their grid index entry, because they exist
                                                        // only locally. All other records are kept and
                                                        // tagged Deleted so the deletion can be synchronised
                                                        // and later restored or undone.
                                                        case ETagType.Add:
                                                            _GridAgent.Delete(EDataType.SeniorIosDetail, _MData.UUID);
                                                            s_ISeniorIosDetail.SetParameter(_DeleteComm, Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.UUID, _MData.UUID);
                                                            s_ISeniorIosDetail.ExecuteNonQuery(_DeleteComm);
                                                            break;
                                                        default:
                                                            // Only the status and update time are written,
                                                            // matching _UpdateColumns. The uuid parameter
                                                            // selects the row and the remaining fields are not
                                                            // touched.
                                                            _MData.Tag = ETagType.Delete;
                                                            _MData.LastUpdateTime = DateTime.Now;
                                                            s_ISeniorIosDetail.SetParameter(_RecycleComm, Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.UUID, _MData.UUID);
                                                            s_ISeniorIosDetail.SetParameter(_RecycleComm, _MData, _UpdateColumns);
                                                            s_ISeniorIosDetail.ExecuteNonQuery(_RecycleComm);
                                                            break;
                                                    }

                                                    // Every group touched by this run is recorded once
                                                    // here and later passed to the repeat check.
                                                    _ParentDic[_MData.GroupUUID] = _MData.GroupUUID;
                                                    _TreeStatus.Add(EDataType.SeniorIosDetail, _MData.GroupUUID);
                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            _TaskResult = false;
                                            App.Logging.LogContext.GetLogger().Print.Error(ex);
                                        }
                                    }
                                }
                            }
                        }

                        lock (_LockInstance)
                        {
                            _TaskCurrentCount += uuids.Count;
                            if (aComm != null)
                            {
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                            }
                        }
                    });

                // The repeat check runs after all deletions are done, so it sees each group's
                // final state. It is skipped when nothing was read.
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                }

                // 任务是否取消
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                // Commit order matches Restore: database first, then grid index, then tree status.
                _DBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();

                return true;
            }
            catch (Exception ex)
            {
                // Any exception rolls back the transaction, leaving every record in the state it
                // had before the job.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 通过父分组删除数据
        /// </summary>
        /// <param name="aComm">命令</param>
        /// <param name="aConn"></param>
        /// <param name="aKey">数据源</param>
        /// <param name="aGridAgent">grid状态</param>
        /// <param name="aTreeStatus"></param>
        /// <param name="aUUID">分组id</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         internal static bool ParentDelete(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent,
             TreeEditStatusFactory aTreeStatus, long aUUID)
        {
            // This works on the caller's connection without opening a transaction, so committing
            // is left to the caller.
            try
            {
                if (aComm.IsCancel) { return false; }

                SqlColumn[] _SelectColumns = new[] {
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.UUID,TableName = JW_SeniorIosDetail.TableName}, 
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.GroupUUID,TableName = JW_SeniorIosDetail.TableName}, 
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.Tag,TableName = JW_SeniorIosDetail.TableName}, 
                }; //设置查询列
                string[] _UpdateColumns = { Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.Tag, Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.LastUpdateTime }; //设置更新列

                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();

                List<SqlWhere> _Wheres = new List<SqlWhere>();
                // All records of group aUUID are selected for deletion.
                SqlWhere where = s_ISeniorIosDetail.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.GroupUUID, aUUID);
                _Wheres.Add(where);
                using (DbCommand _Comm = s_ISeniorIosDetail.GetSelectCommand(aConn, _Wheres, null, null, _SelectColumns))
                {
                    using (DbCommand _DeleteComm = s_ISeniorIosDetail.GetDeleteCommand(aConn, 0))
                    {
                        using (DbCommand _RecycleComm = s_ISeniorIosDetail.GetUpdateCommand(aConn, 0, _UpdateColumns))
                        {
                            using (DbDataReader _Reader = s_ISeniorIosDetail.ExecuteReader(_Comm))
                            {
                                if (_Reader != null)
                                {
                                    while (_Reader.Read())
                                    {
                                        // As in ParentRestore, the rows already handled stay on
                                        // the caller's connection. Committing or rolling back is
                                        // left to the caller.
                                        if (aComm.IsCancel) { return false;}

                                        MSeniorIosDetail _MData = new MSeniorIosDetail();
                                        ReaderToModel(_Reader, _MData, _SelectColumns);
                                        
                                        switch (_MData.Tag)
                                        {
                                            // This follows the same rule as Delete: local-only New
                                            // records are removed physically, and every other
                                            // record is soft-deleted by setting its tag to
                                            // Deleted.
                                            case ETagType.Add:
                                                aGridAgent.Delete(EDataType.SeniorIosDetail, _MData.UUID);
                                                s_ISeniorIosDetail.SetParameter(_DeleteComm, Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.UUID, _MData.UUID);
                                                s_ISeniorIosDetail.ExecuteNonQuery(_DeleteComm);
                                                break;
                                            default:
                                                _MData.Tag = ETagType.Delete;
                                                _MData.LastUpdateTime = DateTime.Now;
                                                s_ISeniorIosDetail.SetParameter(_RecycleComm, Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.UUID, _MData.UUID);
                                                s_ISeniorIosDetail.SetParameter(_RecycleComm, _MData, _UpdateColumns);
                                                s_ISeniorIosDetail.ExecuteNonQuery(_RecycleComm);
                                                break;
                                        }

                                        _ParentDic[_MData.GroupUUID] = _MData.GroupUUID;
                                        aTreeStatus.Add(EDataType.SeniorIosDetail, _MData.GroupUUID);
                                    }
                                }
                            }
                        }
                    }
                }
                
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
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
#if BSENIORIOSDETAIL_SEQUENCE
        // Written for another iOS-detail table: its select and move read Group, SeniorIosDetail_GroupUUID and
        // Sequence columns (JW_SeniorIosDetail.PROP_GROUP/PROP_SENIORIOSDETAIL_GROUPUUID/PROP_SEQUENCE) that no
        // iOS-detail table holds, through GridIndexFactory.DeleteReAdd, which no part holds; nothing calls it.

         /// <summary>
         /// 撤销
         /// </summary>
         /// <param name="aComm">命令</param>
         /// <param name="aKey">数据源</param>
         /// <param name="aSelectUuids">埋点参数id</param>
         /// <returns>True:成功;False:失败</returns>
         [System.Runtime.CompilerServices.MethodImpl(
             System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         public static bool DeleteReAdd(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
         {
             DBHelper _DBHelper = new DBHelper(aKey);
             _DBHelper.BeginTransaction();
             GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
             TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

             try
             {
                 // A job that is already cancelled returns before any batch starts.
                 if (aComm.IsCancel) { return false; }
                
                SqlColumn[] _SelectColumns = new[] {
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.UUID,TableName = JW_SeniorIosDetail.TableName}, 
                    new SqlColumn(){ColumnName = JW_SeniorIosDetail.PROP_GROUP,TableName = JW_SeniorIosDetail.TableName},
                    new SqlColumn(){ColumnName = JW_SeniorIosDetail.PROP_SENIORIOSDETAIL_GROUPUUID,TableName = JW_SeniorIosDetail.TableName},
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.GroupUUID,TableName = JW_SeniorIosDetail.TableName}, 
                    new SqlColumn(){ColumnName = JW_SeniorIosDetail.PROP_SEQUENCE,TableName = JW_SeniorIosDetail.TableName}, 
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.Tag,TableName = JW_SeniorIosDetail.TableName},
                };
                string[] _UpdateColumns = new[]
                {
                    Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.Tag, Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.LastUpdateTime
                };
                int _TaskTotalCount = aSelectUuids.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount),
                    uuids =>
                    {
                        // Each batch uses its own helper and connection, which are passed on to
                        // the grid index undo.
                        DBHelper _DBHelperTemp = new DBHelper(aKey);
                        DbConnection conn=_DBHelperTemp.Conn;
                        
                        using (DbCommand _Comm = s_ISeniorIosDetail.GetSelectCommand(conn, new List<SqlWhere> { s_ISeniorIosDetail.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.UUID, uuids) }, null, null, _SelectColumns))
                        {
                            // A false result marks the whole job as failed. The batch returns
                            // without adding its count to the progress, and the job is rolled
                            // back.
                            if (!_GridAgent.DeleteReAdd(EDataType.SeniorIosDetail, 
                                    _Comm, _DBHelperTemp, _UpdateColumns, _TreeStatus,
                                    conn, aComm.IsCancel))
                            {
                                _TaskResult = false;
                                return;   
                            }
                        }
                        
                        // The progress counter is shared by all batches, so it is updated under
                        // the same lock as the other jobs.
                        lock (_LockInstance)
                        {
                            _TaskCurrentCount += uuids.Count;
                            if (aComm != null)
                            {
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                            }
                        }
                    });
                
                // 任务是否取消
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                // Commit order matches the other jobs: database first, then grid index, then tree
                // status.
                _DBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();

                return true;
             }
             catch (Exception ex)
             {
                 // Any exception rolls back the transaction, and the writer is still released in
                 // the finally block.
                 _DBHelper.Rollback();
                 App.Logging.LogContext.GetLogger().Print.Error(ex);
                 return false;
             }
             finally
             {
                 _DBHelper.ReleaseWriter();
             }
         }
#endif
        #endregion
    }
}
