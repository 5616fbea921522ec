using Editor.BLL.Factory;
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
using System.Linq;
using System.Threading.Tasks;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 业务层
    /// </summary>
    public partial class BSeniorGoodsCardSubChain
    {
        #region 4.数据操作

        #region 删除

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="aComm">任务取消标识</param>
        /// <param name="aKey">主键</param>
        /// <param name="aSelectUuids">选择主键集</param>
        /// <returns>成功标识</returns>
        public static bool Delete(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            //创建
            DBHelper _DBHelper = new DBHelper(aKey);
            // The transaction opens before the try, so the finally that releases the writer covers
            // every step after it.
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                //任务取消
                if (aComm.IsCancel)
                {
                    return false;
                }

                //查询字段
                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn() { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.UUID, TableName = JW_SeniorGoodsCardSubChain.TableName },
                    new SqlColumn() { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.GroupUUID, TableName =JW_SeniorGoodsCardSubChain.TableName },
                    new SqlColumn() { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.Tag, TableName = JW_SeniorGoodsCardSubChain.TableName }
                };

                //修改字段
                string[] _UpdateColumns = new string[] { Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.Tag, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.LastUpdateTime };

                //结果集
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();

                //任务数量赋值
                int _TaskTotalCount = aSelectUuids.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                // The selected UUIDs are split into chunks by EditorConfig.TaskCount and handled
                // in parallel. All chunks share the one connection and transaction of _DBHelper.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount), aCurrentUuids =>
                {
                    // A chunk that starts after cancellation, or after _TaskResult has gone false,
                    // does no work.
                    if (aComm.IsCancel || !_TaskResult)
                    {
                        return;
                    }

                    //组合查询条件
                    //location筛选
                    List<SqlWhere> _SelectWheres = new List<SqlWhere>();

                    SqlWhere _SelectWhere = iDal.GetWhereIn(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.UUID, aCurrentUuids);

                    _SelectWheres.Add(_SelectWhere);

                    // Select, delete and update commands are built once per chunk and reused for
                    // every row with fresh parameter values.
                    using (DbCommand _SelectCommand = iDal.GetSelectCommand(_DBHelper.Conn, _SelectWheres, null, null, _SelectColumns))
                    {
                        //根据查询条件去查询数据。再进行重数据添加到gridindex中
                        using (DbCommand _DeleteCommand = iDal.GetDeleteCommand(_DBHelper.Conn, 0))
                        {
                            //赋值IDbCommand参数
                            using (DbCommand _UpdateCommand = iDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                            {
                                //赋值IDbCommand参数
                                using (DbDataReader _Reader = iDal.ExecuteReader(_SelectCommand))
                                {
                                    // A null reader is skipped, leaving this chunk's rows
                                    // untouched.
                                    if (_Reader != null)
                                    {
                                        //循环读取结果集
                                        while (_Reader.Read())
                                        {
                                            if (aComm.IsCancel || !_TaskResult)
                                            {
                                                // This return leaves only the current chunk's
                                                // lambda. Other chunks stop when they reach their
                                                // own check of the same flags.
                                                return;
                                            }

                                            //转换为Model
                                            MSeniorGoodsCardSubChain _Model = new MSeniorGoodsCardSubChain();
                                            ReaderToModel(_Reader, _Model, _SelectColumns);

                                            // Rows still tagged Added are removed outright,
                                            // together with their grid index entry. Every other
                                            // row stays in the table, re-tagged Deleted with a new
                                            // update time, so the removal remains recorded for
                                            // later sync.
                                            if (_Model.Tag == ETagType.Add)
                                            {
                                                //物理删除
                                                _GridAgent.Delete(EDataType.SeniorGoodsCardSubChain, _Model.UUID);
                                                iDal.SetParameter(_DeleteCommand, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.UUID, _Model.UUID);
                                                iDal.ExecuteNonQuery(_DeleteCommand);
                                            }
                                            else
                                            {
                                                //逻辑删除
                                                _Model.Tag = ETagType.Delete;
                                                // Local clock time is written as the update time of
                                                // each tagged row.
                                                _Model.LastUpdateTime = DateTime.Now;
                                                iDal.SetParameter(_UpdateCommand, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.UUID, _Model.UUID);
                                                iDal.SetParameter(_UpdateCommand, _Model, _UpdateColumns);
                                                iDal.ExecuteNonQuery(_UpdateCommand);
                                            }

                                            // The dictionary serves as a concurrent set with key
                                            // equal to value. A group touched by many rows across
                                            // parallel chunks is therefore passed to the duplicate
                                            // check only once.
                                            _ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
                                            _TreeStatus.Add(EDataType.SeniorGoodsCardSubChain, _Model.GroupUUID);
                                        }
                                    }
                                }
                            }
                        }
                    }
                });

                //是否检查重复
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    // The check runs on the same connection before the commit, so its work belongs
                    // to this transaction and is undone with it on cancellation or error.
                    RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                }

                //任务取消
                if (aComm.IsCancel || !_TaskResult)
                {
                    // Cancellation seen after the loop discards every row change and the duplicate
                    // check together. The grid index and tree status are not committed.
                    _DBHelper.Rollback();
                    return false;
                }

                //事务提交
                _DBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // Parallel.ForEach wraps an exception from any chunk in an AggregateException, so
                // one failing chunk lands here and rolls back the work of every chunk.
                _DBHelper.Rollback();
                //记录错误日志
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                // Runs on every path after the try starts, including the early cancel return and
                // after commit or rollback.
                _DBHelper.ReleaseWriter();
            }
        }

        #region 批量父级数据添加和删除

        /// <summary>
        /// 父级数据删除
        /// </summary>
        /// <param name="aComm">任务取消标识</param>
        /// <param name="aConn">数据连接</param>
        /// <param name="aKey">主键</param>
        /// <param name="aGridAgent">Grid中间表明细</param>
        /// <param name="aTreeStatus">Tree中间表</param>
        /// <param name="aGroupUUID">分组底层UUID</param>
        /// <returns>成功标识</returns>
        internal static bool ParentDelete(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aGroupUUID)
        {
            // No transaction is opened here. Every write goes through the caller's connection, and
            // the caller commits aGridAgent and aTreeStatus. A false return leaves any undoing to
            // the caller.
            try
            {
                //任务取消
                if (aComm.IsCancel)
                {
                    return false;
                }

                //查询字段
                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn() { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.UUID, TableName = JW_SeniorGoodsCardSubChain.TableName },
                    new SqlColumn() { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.GroupUUID, TableName = JW_SeniorGoodsCardSubChain.TableName },
                    new SqlColumn() { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.Tag, TableName = JW_SeniorGoodsCardSubChain.TableName }
                };

                //修改字段
                string[] _UpdateColumns = new string[] { Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.Tag, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.LastUpdateTime };

                //结果集
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();

                //按分组筛选
                List<SqlWhere> _SelectWheres = new List<SqlWhere>();
                // Every row of the given group is selected, not a chosen subset.
                SqlWhere _SelectWhere = iDal.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.GroupUUID, aGroupUUID);
                _SelectWheres.Add(_SelectWhere);

                using (DbCommand _SelectCommand = iDal.GetSelectCommand(aConn, _SelectWheres, null, null, _SelectColumns))
                {
                    using (DbCommand _UpdateCommand = iDal.GetUpdateCommand(aConn, 0, _UpdateColumns))
                    {
                        using (DbCommand _DeleteCommand = iDal.GetDeleteCommand(aConn, 0))
                        {
                            using (DbDataReader _Reader = iDal.ExecuteReader(_SelectCommand))
                            {
                                if (_Reader != null)
                                {
                                    //循环读取结果集
                                    while (_Reader.Read())
                                    {
                                        if (aComm.IsCancel)
                                        {
                                            // Rows already handled in this loop stay changed on
                                            // the connection when this returns.
                                            return false;
                                        }

                                        //转换为Model
                                        MSeniorGoodsCardSubChain _Model = new MSeniorGoodsCardSubChain();
                                        ReaderToModel(_Reader, _Model, _SelectColumns);

                                        // Same rule as Delete: Added rows are removed outright,
                                        // and all others are tagged Deleted so the removal is kept
                                        // for sync.
                                        if (_Model.Tag == ETagType.Add)
                                        {
                                            //物理删除
                                            aGridAgent.Delete(EDataType.SeniorGoodsCardSubChain, _Model.UUID);
                                            iDal.SetParameter(_DeleteCommand, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.UUID, _Model.UUID);
                                            iDal.ExecuteNonQuery(_DeleteCommand);
                                        }
                                        else
                                        {
                                            //逻辑删除
                                            _Model.Tag = ETagType.Delete;
                                            _Model.LastUpdateTime = DateTime.Now;

                                            iDal.SetParameter(_UpdateCommand, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.UUID, _Model.UUID);
                                            iDal.SetParameter(_UpdateCommand, _Model, _UpdateColumns);
                                            iDal.ExecuteNonQuery(_UpdateCommand);
                                        }

                                        _ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
                                        // Tree status is marked for the group the rows were
                                        // removed from.
                                        aTreeStatus.Add(EDataType.SeniorGoodsCardSubChain, _Model.GroupUUID);
                                    }
                                }
                            }
                        }
                    }
                }

                //是否检查重复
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
                //记录错误日志
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 父级数据删除并添加
        /// </summary>
        /// <param name="aComm">任务取消标识</param>
        /// <param name="aConn">数据连接</param>
        /// <param name="aKey">主键</param>
        /// <param name="aGridAgent">Grid中间表明细</param>
        /// <param name="aTreeStatus">Tree中间表</param>
        /// <param name="aOldGroupUUID">原分组底层UUID</param>
        /// <param name="aNewPlanUUID">新方案底层UUID</param>
        /// <param name="aNewGroupUUID">新分组底层UUID</param>
        /// <returns>成功标识</returns>
        public static bool ParentDeleteReAdd(TaskCommand aComm, DbConnection aConn, DBKey aKey, Editor.BLL.Factory.GridIndexFactory aGridAgent, Editor.BLL.Factory.TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewGroupUUID)
        {
            // Runs on the caller's connection without a transaction of its own. The caller commits
            // the grid and tree changes, and a false return leaves rows already handled changed on
            // that connection.
            try
            {
                //任务取消
                if (aComm.IsCancel)
                {
                    return false;
                }

                //查询字段
                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn() { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.UUID, TableName = JW_SeniorGoodsCardSubChain.TableName },
                    new SqlColumn() { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.GroupUUID, TableName = JW_SeniorGoodsCardSubChain.TableName },
                    new SqlColumn() { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.Tag, TableName = JW_SeniorGoodsCardSubChain.TableName }
                };

                //修改字段
                string[] _UpdateColumns = new string[] { Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.Tag, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.LastUpdateTime };

                //结果集
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();

                //组合查询条件
                //location筛选
                List<SqlWhere> _SelectWheres = new List<SqlWhere>();
                // All rows of the old group are moved, not a chosen subset.
                SqlWhere _SelectWhere = iDal.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.GroupUUID, aOldGroupUUID);
                _SelectWheres.Add(_SelectWhere);

                using (DbCommand _SelectCommand = iDal.GetSelectCommand(aConn, _SelectWheres, null, null, _SelectColumns))
                {
                    //根据查询条件去查询数据。再进行重数据添加到gridindex中
                    using (DbCommand _UpdateCommand = iDal.GetUpdateCommand(aConn, 0, _UpdateColumns))
                    {
                        //赋值IDbCommand参数
                        using (DbCommand _DeleteCommand = iDal.GetDeleteCommand(aConn, 0))
                        {
                            //赋值IDbCommand参数
                            using (DbDataReader _Reader = iDal.ExecuteReader(_SelectCommand))
                            {
                                if (_Reader != null)
                                {
                                    //循环读取结果集
                                    while (_Reader.Read())
                                    {
                                        if (aComm.IsCancel)
                                        {
                                            return false;
                                        }

                                        //转换为Model
                                        MSeniorGoodsCardSubChain _Model = new MSeniorGoodsCardSubChain();
                                        ReaderToModel(_Reader, _Model, _SelectColumns);

                                        //重新添加
                                        long _NewUUID = GuidFactory.GetGuid(aKey);
                                        // The copy is placed under the new plan and group, with
                                        // level and index passed as 0. A paste instead derives
                                        // them from the target group. A new UUID is taken for each
                                        // row.
                                        DbCommand _DeleteReAddCommand = iDal.GetDeleteReAddCommand(aConn, _Model.UUID, aNewPlanUUID, 0, aNewGroupUUID, 0, _NewUUID);
                                        iDal.ExecuteNonQuery(_DeleteReAddCommand);

                                        // The grid index gains the new UUID under the new group
                                        // before the old row is removed below. Both changes stay
                                        // pending until whoever owns aGridAgent commits it.
                                        aGridAgent.Add(EDataType.SeniorGoodsCardSubChain, aNewGroupUUID, _NewUUID);

                                        // Removal of the source row follows the same Added versus
                                        // Deleted rule as Delete.
                                        if (_Model.Tag == ETagType.Add)
                                        {
                                            //物理删除
                                            aGridAgent.Delete(EDataType.SeniorGoodsCardSubChain, _Model.UUID);
                                            iDal.SetParameter(_DeleteCommand, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.UUID, _Model.UUID);
                                            iDal.ExecuteNonQuery(_DeleteCommand);
                                        }
                                        else
                                        {
                                            //逻辑删除
                                            _Model.Tag = ETagType.Delete;
                                            _Model.LastUpdateTime = DateTime.Now;

                                            iDal.SetParameter(_UpdateCommand, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.UUID, _Model.UUID);
                                            iDal.SetParameter(_UpdateCommand, _Model, _UpdateColumns);
                                            iDal.ExecuteNonQuery(_UpdateCommand);
                                        }

                                        // The old group is recorded here, so the duplicate check
                                        // and tree status refer to the group the rows left, not
                                        // the new one.
                                        _ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
                                        aTreeStatus.Add(EDataType.SeniorGoodsCardSubChain, _Model.GroupUUID);
                                    }
                                }
                            }
                        }
                    }
                }

                //是否检查重复
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(aConn, _ParentDic.Keys.ToList());
                }

                return true;
            }
            catch (Exception ex)
            {
                //记录错误日志
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        #endregion

#if BSENIORGOODSCARDSUBCHAIN_GROUPLEVEL
        // DeleteReAdd selects the sub-chain's GroupLevel/GroupIndex columns (FNGroupLevel/FNGroupIndex),
        // which no table holds, and deletes through a parent/child model layer (GetModels, DeleteModel,
        // DeleteModelForTag, SonListGroupDelete) written for them.
        /// <summary>
        /// 逻辑多层删除并添加
        /// </summary>
        /// <param name="aComm">任务取消标识</param>
        /// <param name="aKey">主键</param>
        /// <param name="aSelectUuids">选择主键集</param>
        /// <returns>成功标识</returns>
        public static bool DeleteReAdd(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            //创建
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                //任务取消
                if (aComm.IsCancel)
                {
                    return false;
                }

                //查询字段
                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn() { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.UUID, TableName = JW_SeniorGoodsCardSubChain.TableName },
                    new SqlColumn() { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.PlanUUID, TableName = JW_SeniorGoodsCardSubChain.TableName },
                    new SqlColumn() { ColumnName = JW_SeniorGoodsCardSubChain.FNGroupLevel, TableName = JW_SeniorGoodsCardSubChain.TableName },
                    new SqlColumn() { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.GroupUUID, TableName = JW_SeniorGoodsCardSubChain.TableName },
                    new SqlColumn() { ColumnName = JW_SeniorGoodsCardSubChain.FNGroupIndex, TableName = JW_SeniorGoodsCardSubChain.TableName },
                    new SqlColumn() { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.Tag, TableName = JW_SeniorGoodsCardSubChain.TableName }
                };

                //修改字段
                string[] _UpdateColumns = new string[] { Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.Tag, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.LastUpdateTime };

                //任务数量赋值
                int _TaskTotalCount = aSelectUuids.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount), aCurrentUuids =>
                {
                    if (aComm.IsCancel || !_TaskResult)
                    {
                        return;
                    }

                    //组合查询条件
                    //location筛选
                    List<SqlWhere> _SelectWheres = new List<SqlWhere>();
                    SqlWhere _SelectWhere = iDal.GetWhereIn(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.UUID, aCurrentUuids);

                    _SelectWheres.Add(_SelectWhere);

                    using (DbCommand _SelectCommand = iDal.GetSelectCommand(_DBHelper.Conn, _SelectWheres, null, null, _SelectColumns))
                    {
                        //根据查询条件去查询数据。再进行重数据添加到gridindex中
                        using (DbCommand _UpdateCommand = iDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                        {
                            //赋值IDbCommand参数
                            using (DbDataReader _Reader = iDal.ExecuteReader(_SelectCommand))
                            {
                                if (_Reader != null)
                                {
                                    //循环读取结果集
                                    while (_Reader.Read())
                                    {
                                        if (aComm.IsCancel || !_TaskResult)
                                        {
                                            return;
                                        }

                                        //转换为Model
                                        MSeniorGoodsCardSubChain _Model = new MSeniorGoodsCardSubChain();
                                        ReaderToModel(_Reader, _Model, _SelectColumns);

                                        //查找子集
                                        List<MSeniorGoodsCardSubChain> _SonModels = iDal.GetModels(_Model.UUID);

                                        if (_Model.Tag == ETagType.Add)
                                        {
                                            // A parent still tagged Added has its children removed
                                            // as a group first. The parent itself is then removed
                                            // outright along with its grid entry.
                                            if (_SonModels.Count > 0)
                                            {
                                                //SonModels分组删除
                                                SonListGroupDelete(_DBHelper.Conn, _SonModels, _GridAgent, _TreeStatus);
                                            }

                                            //父级分组物理删除
                                            _GridAgent.Delete(EDataType.SeniorGoodsCardSubChain, _Model.UUID);
                                            iDal.DeleteModel(_DBHelper.Conn, _Model.UUID);

                                            //更新父分组UUID集合
                                            _TreeStatus.Add(EDataType.SeniorGoodsCardSubChain, _Model.GroupUUID);
                                        }
                                        else
                                        {
                                            //SonModels逻辑删除
                                            foreach (MSeniorGoodsCardSubChain _SonModel in _SonModels)
                                            {
                                                iDal.DeleteModelForTag(_UpdateCommand, _DBHelper.Conn, aKey, _SonModel, _UpdateColumns, _GridAgent, _TreeStatus);
                                            }
                                            //父级分组逻辑删除
                                            iDal.DeleteModelForTag(_UpdateCommand, _DBHelper.Conn, aKey, _Model, _UpdateColumns, _GridAgent, _TreeStatus);
                                        }
                                    }
                                }
                            }
                        }
                    }
                });

                //任务取消
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                //事务提交
                _DBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                //记录错误日志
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

        #endregion

#if BSENIORGOODSCARDSUBCHAIN_GROUPLEVEL
        // Paste, Cut and CopyLocal copy and move rows by the group's and the sub-chain's GroupLevel and
        // GroupIndex columns (JW_SeniorGoodsCardSubChain.FNGroupLevel/FNGroupIndex, MGroup.GroupLevel/GroupIndex),
        // which no table holds under any name; CopyRemote is in no piece.
        #region 5.拷贝粘贴

        /// <summary>
        /// 粘贴
        /// </summary>
        /// <param name="aComm">任务取消标识</param>
        /// <param name="aKey">主键</param>
        /// <param name="aNewGroupUUIDList">复制新分组集合</param>
        /// <param name="aData">粘贴参数</param>
        /// <returns>成功标识</returns>
        public static bool Paste(TaskCommand aComm, DBKey aKey, List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
        {
            // No transaction is opened here. Each branch opens, commits or rolls back its own.
            try
            {
                //任务取消
                if (aComm.IsCancel)
                {
                    return false;
                }

                //根据类型调用粘贴
                switch (aData.EditType)
                {
                    case CopyCutPasteType.Copy:
                        //复制
                        if (aData.Key.Key == aKey.Key)
                        {
                            //系统内粘贴
                            return CopyLocal(aComm, aKey, aNewGroupUUIDList, aData);
                        }
                        else
                        {
                            //跨系统
                            return CopyRemote(aComm, aKey, aNewGroupUUIDList, aData);
                        }
                    case CopyCutPasteType.Cut:
                        //剪切
                        return Cut(aComm, aKey, aNewGroupUUIDList, aData);
                    // Any other edit type changes nothing and reports success.
                    default:
                        return true;
                }
            }
            catch (Exception ex)
            {
                //记录错误日志
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        #region 内部方法

        /// <summary>
        /// 本地粘贴（剪切）
        /// </summary>
        /// <param name="aComm">任务取消标识</param>
        /// <param name="aKey">数据连接</param>
        /// <param name="aNewGroupUUIDList">复制新分组集合</param>
        /// <param name="aData">粘贴对象</param>
        /// <returns>成功标识</returns>
        private static bool Cut(TaskCommand aComm, DBKey aKey, List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
        {
            /****************************定义模型********************/
            //创建
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                //任务取消
                if (aComm.IsCancel)
                {
                    return false;
                }

                //查询字段
                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn() { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.UUID, TableName = JW_SeniorGoodsCardSubChain.TableName },
                    new SqlColumn() { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.PlanUUID, TableName = JW_SeniorGoodsCardSubChain.TableName },
                    new SqlColumn() { ColumnName = JW_SeniorGoodsCardSubChain.FNGroupLevel, TableName = JW_SeniorGoodsCardSubChain.TableName },
                    new SqlColumn() { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.GroupUUID, TableName = JW_SeniorGoodsCardSubChain.TableName },
                    new SqlColumn() { ColumnName = JW_SeniorGoodsCardSubChain.FNGroupIndex, TableName = JW_SeniorGoodsCardSubChain.TableName },
                    new SqlColumn() { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.Tag, TableName = JW_SeniorGoodsCardSubChain.TableName }
                };

                //修改字段
                string[] _UpdateColumns = new string[] { Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.Tag, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.LastUpdateTime };

                //父分组UUID集合
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                /**********************************************************/

                //任务数量赋值
                int _TaskTotalCount = aData.Indexs.Count * aNewGroupUUIDList.Count;
                // Total work is rows times target groups. For example, 40 rows pasted into 3
                // groups gives 120.
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                //循环覆盖组集合
                foreach (long aNewGroupUUID in aNewGroupUUIDList)
                {
                    if (aComm.IsCancel || !_TaskResult)
                    {
                        break;
                    }

                    // The target group is read once per group and shared by every chunk handled
                    // for that group.
                    MGroup _ParentGroup = BGroup.GetByIndex(_DBHelper.Conn, aNewGroupUUID);

                    // At most 8 chunks of one group run at once. The groups themselves are handled
                    // one after another by the outer loop.
                    Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aData.Indexs, EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 8 }, aCurrentIndexs =>
                    {
                        if (aComm.IsCancel || !_TaskResult)
                        {
                            return;
                        }

                        //组合查询条件
                        //location筛选
                        List<SqlWhere> _SelectWheres = new List<SqlWhere>();
                        SqlWhere _SelectWhere = iDal.GetWhereIn(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.UUID, aCurrentIndexs);
                        _SelectWheres.Add(_SelectWhere);

                        using (DbCommand _SelectCommand = iDal.GetSelectCommand(_DBHelper.Conn, _SelectWheres, null, null, _SelectColumns))
                        {
                            //根据查询条件去查询数据。再进行重数据添加到gridindex中
                            using (DbCommand _UpdateCommand = iDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                            {
                                //赋值IDbCommand参数
                                using (DbCommand _DeleteCommand = iDal.GetDeleteCommand(_DBHelper.Conn, 0))
                                {
                                    //赋值IDbCommand参数
                                    using (DbDataReader _Reader = iDal.ExecuteReader(_SelectCommand))
                                    {
                                        if (_Reader != null)
                                        {
                                            //循环读取结果集
                                            while (_Reader.Read())
                                            {
                                                if (aComm.IsCancel || !_TaskResult)
                                                {
                                                    return;
                                                }

                                                //转换为Model
                                                MSeniorGoodsCardSubChain _Model = new MSeniorGoodsCardSubChain();
                                                ReaderToModel(_Reader, _Model, _SelectColumns);

                                                //重新添加
                                                long _NewUUID = GuidFactory.GetGuid(aKey);
                                                // The copy goes one level below the target group and
                                                // takes that group's plan and group index. A group
                                                // at level 2 gives records at level 3. Each row gets
                                                // a fresh UUID from GuidFactory, so cutting into two
                                                // groups yields two distinct new records per source
                                                // row.
                                                DbCommand _ReaddCommand = iDal.GetDeleteReAddCommand(_DBHelper.Conn, _Model.UUID, _ParentGroup.PlanUUID, _ParentGroup.GroupLevel + 1, _ParentGroup.UUID, _ParentGroup.GroupIndex, _NewUUID);
                                                iDal.ExecuteNonQuery(_ReaddCommand);

                                                // The grid index gets the new UUID under the target
                                                // group.
                                                _GridAgent.Add(EDataType.SeniorGoodsCardSubChain, _ParentGroup.UUID, _NewUUID);

                                                // Removal of the cut source follows the Added versus
                                                // Deleted rule. Added rows go outright, and all
                                                // others remain tagged Deleted for sync.
                                                if (_Model.Tag == ETagType.Add)
                                                {
                                                    //物理删除
                                                    _GridAgent.Delete(EDataType.SeniorGoodsCardSubChain, _Model.UUID);
                                                    iDal.SetParameter(_DeleteCommand, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.UUID, _Model.UUID);
                                                    iDal.ExecuteNonQuery(_DeleteCommand);
                                                }
                                                else
                                                {
                                                    //逻辑删除
                                                    _Model.Tag = ETagType.Delete;
                                                    _Model.LastUpdateTime = DateTime.Now;

                                                    iDal.SetParameter(_UpdateCommand, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.UUID, _Model.UUID);
                                                    iDal.SetParameter(_UpdateCommand, _Model, _UpdateColumns);
                                                    iDal.ExecuteNonQuery(_UpdateCommand);
                                                }

                                                // The source group is recorded, so the duplicate
                                                // check and tree status cover the group the rows
                                                // left rather than the target group.
                                                _ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
                                                _TreeStatus.Add(EDataType.SeniorGoodsCardSubChain, _Model.GroupUUID);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    });
                }

                //是否检查重复
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                }

                //任务取消
                if (aComm.IsCancel || !_TaskResult)
                {
                    // A cancelled cut discards both the new rows and the removal of the originals,
                    // so the source is left as it was.
                    _DBHelper.Rollback();
                    return false;
                }

                //事务提交
                _DBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                //记录错误日志
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 本地粘贴复制
        /// </summary>
        /// <param name="aComm">任务取消标识</param>
        /// <param name="aKey">数据连接</param>
        /// <param name="aNewGroupUUIDList">复制新分组集合</param>
        /// <param name="aData">粘贴对象</param>
        /// <returns>成功标识</returns>
        private static bool CopyLocal(TaskCommand aComm, DBKey aKey, List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
        {
            /****************************定义模型********************/
            //创建
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                //任务取消
                if (aComm.IsCancel)
                {
                    return false;
                }

                //查询字段
                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn() { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.UUID, TableName = JW_SeniorGoodsCardSubChain.TableName },
                    new SqlColumn() { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.Tag, TableName = JW_SeniorGoodsCardSubChain.TableName }
                };

                //父分组UUID集合
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                /**********************************************************/

                //任务数量赋值
                int _TaskTotalCount = aData.Indexs.Count * aNewGroupUUIDList.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                //循环覆盖组集合
                foreach (long aNewGroupUUID in aNewGroupUUIDList)
                {
                    if (aComm.IsCancel || !_TaskResult)
                    {
                        break;
                    }

                    MGroup _ParentGroup = BGroup.GetByIndex(_DBHelper.Conn, aNewGroupUUID);

                    // Same limit as a cut: at most 8 chunks at once per target group, with groups
                    // handled in turn.
                    Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aData.Indexs, EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 8 }, aCurrentIndexs =>
                    {
                        if (aComm.IsCancel || !_TaskResult)
                        {
                            return;
                        }

                        //组合查询条件
                        //location筛选
                        List<SqlWhere> _SelectWheres = new List<SqlWhere>();
                        SqlWhere _SelectWhere = iDal.GetWhereIn(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.UUID, aCurrentIndexs);
                        _SelectWheres.Add(_SelectWhere);

                        using (DbCommand _SelectCommand = iDal.GetSelectCommand(_DBHelper.Conn, _SelectWheres, null, null, _SelectColumns))
                        {
                            //根据查询条件去查询数据。再进行重数据添加到gridindex中
                            using (DbCommand _AddCommand = iDal.GetAddCommand(_DBHelper.Conn))
                            {
                                //赋值IDbCommand参数
                                using (DbDataReader _Reader = iDal.ExecuteReader(_SelectCommand))
                                {
                                    if (_Reader != null)
                                    {
                                        //循环读取结果集
                                        while (_Reader.Read())
                                        {
                                            if (aComm.IsCancel || !_TaskResult)
                                            {
                                                return;
                                            }

                                            //转换为Model
                                            MSeniorGoodsCardSubChain _Model = new MSeniorGoodsCardSubChain();
                                            ReaderToModel(_Reader, _Model, _SelectColumns);

                                            //新增
                                            long _NewUUID = GuidFactory.GetGuid(aKey);
                                            // Placement matches a cut: the target group's plan and
                                            // index, its level plus one, and a new UUID per row.
                                            // No delete or tag update is run on the source row
                                            // here, so the original stays where it was.
                                            DbCommand _ReaddCommand = iDal.GetDeleteReAddCommand(_DBHelper.Conn, _Model.UUID, _ParentGroup.PlanUUID, _ParentGroup.GroupLevel + 1, _ParentGroup.UUID, _ParentGroup.GroupIndex, _NewUUID);
                                            iDal.ExecuteNonQuery(_ReaddCommand);

                                            _GridAgent.Add(EDataType.SeniorGoodsCardSubChain, _ParentGroup.UUID, _NewUUID);

                                            // The source group of each copied row is recorded for
                                            // the duplicate check and tree status.
                                            _ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
                                            _TreeStatus.Add(EDataType.SeniorGoodsCardSubChain, _Model.GroupUUID);
                                        }
                                    }
                                }
                            }
                        }
                    });
                }

                //是否检查重复
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                }

                //任务取消
                if (aComm.IsCancel || !_TaskResult)
                {
                    // A cancelled copy discards every new row, across all target groups.
                    _DBHelper.Rollback();
                    return false;
                }

                //事务提交
                _DBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                //记录错误日志
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        #endregion

        #endregion
#endif
    }
}
