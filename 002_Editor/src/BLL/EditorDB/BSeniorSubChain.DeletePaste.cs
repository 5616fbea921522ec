using CommEnum = Editor.Domain.CommEnum;
using Common = Editor.Domain.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

using Editor.Domain;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;

using Editor.Domain.Config;

using Editor.BLL.Factory;


namespace Editor.BLL.EditorDB
{
    // the alias above is hidden by the namespace Editor.BLL.Common inside Editor.BLL: named again here
    using Common = Editor.Domain.Common;
    /// <summary>
    /// JW_SeniorSubChain业务处理类
    /// </summary>
    public partial class BSeniorSubChain
    {

#if SUBCHAIN_OBFUSCATED_COLUMNS // columns named only by hidden constants (JW_SeniorSubChain.__tt*), SubClassJunctionIndex, JW_Part, an IDalJW_SeniorSubChain data access, BreviaryTableModel: no part holds them; nothing calls these (ParentPaste below stands over .PasteAndEdits's workers)
        #region 删除重录

        /// <summary>
        /// 删除重录
        /// </summary>
        public static bool DeleteReAdd(Common.TaskCommand aComm, Common.DBKey aKey, List<long> aSelectUuids)
        {
            // Each selected row is written again under a new UUID, then the original is deleted or
            // tagged Remove. The outer write transaction is committed only when no batch failed
            // and nothing was cancelled. The rows themselves are written by the per-batch helpers
            // below.
            DBHelper _DBHelper = new DBHelper(aKey);
            //开启写事务
            _DBHelper.BeginTransaction();

            //修改层级格子编辑状态
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            //修改树编辑状态
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                //查询列
                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn{ ColumnName= JW_SeniorSubChain.__ttdKzShAN, TableName=JW_SeniorSubChain.TableName},
                    new SqlColumn{ ColumnName= JW_SeniorSubChain.__ttltShAN, TableName=JW_SeniorSubChain.TableName},
                    new SqlColumn{ ColumnName= JW_SeniorSubChain.__ttQoKokH, TableName=JW_SeniorSubChain.TableName},
                    new SqlColumn{ ColumnName= JW_SeniorSubChain.__ttpMgEWU, TableName=JW_SeniorSubChain.TableName},
                    new SqlColumn{ ColumnName= JW_SeniorSubChain.__ttSigLTj, TableName=JW_SeniorSubChain.TableName},
                    new SqlColumn{ ColumnName= JW_SeniorSubChain.__ttJoyBNH, TableName=JW_SeniorSubChain.TableName}
                };

                //更新列
                string[] _UpdateColumns = new string[]
                {
                    JW_SeniorSubChain.__ttJoyBNH, //Tag
                    JW_SeniorSubChain.__ttGDcUNk, //LastUpdateTime
                };

                int _TaskTotalCount = aSelectUuids.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                // The selected UUIDs are split into batches by EditorConfig.TaskCount. Each batch
                // runs on its own DBHelper and transaction and commits independently of the
                // others. No degree of parallelism is set here, while the paste methods cap it at
                // 8.
                Parallel.ForEach(Common.TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount), delegate (List<long> item)
                {
                    //多任务检测
                    if (aComm.IsCancel || !_TaskResult)
                    {
                        return;
                    }

                    // Each batch has its own helper and its own grid and tree factories, so a
                    // batch's edit-state entries are committed only with that batch's database
                    // commit.
                    DBHelper _TargetDBHelper = new DBHelper(aKey);
                    _TargetDBHelper.BeginTransaction();
                    //修改层级格子编辑状态
                    GridIndexFactory _TargetGridAgent = new GridIndexFactory(aKey);
                    //修改树编辑状态
                    TreeEditStatusFactory _TargetTreeStatus = new TreeEditStatusFactory(aKey);
                    try
                    {
                        //多任务检测
                        if (aComm.IsCancel || !_TaskResult)
                        {
                            // Checked again after the transaction opens, because another batch may
                            // have failed, or the user cancelled, while this one was starting.
                            return;
                        }

                        // The update and delete commands are built once per batch with the
                        // placeholder UUID CST_LngIntNoValue and reused for every row. The key
                        // parameter is set again before each execution.
                        IDalJW_SeniorSubChain _Dal = DalFactory.Instance.GetJW_SeniorSubChain(aKey.Key);
                        //生成SQL语句
                        DbCommand _SelectCommand = _Dal.GetSelectCommand(_TargetDBHelper.Conn, UUID: item, aColumns: _SelectColumns);
                        //更新删除命令
                        DbCommand _UpdateCommand = _Dal.GetUpdateCommand(_TargetDBHelper.Conn, UUID: BreviaryTableModel.CST_LngIntNoValue, _UpdateColumns);
                        //彻底删除
                        var _DeleteCommand = _Dal.GetDeleteCommand(_TargetDBHelper.Conn, UUID: BreviaryTableModel.CST_LngIntNoValue);
                        //执行SQL语句
                        using (var reader = _Dal.ExecuteReader(_SelectCommand))
                        {
                            // When the reader is null, no row is touched and the batch still
                            // commits.
                            if (reader != null)
                            {
                                while (reader.Read())
                                {
                                    //多任务检测
                                    if (aComm.IsCancel || !_TaskResult)
                                    {
                                        // Breaking out falls through to the check after the loop,
                                        // which rolls back this batch.
                                        break;
                                    }

                                    // The original UUID is still needed after the re-add, to
                                    // delete or tag the old row.
                                    MSeniorSubChain _Model = new MSeniorSubChain();
                                    ReaderToModel(reader, _Model, _SelectColumns);

                                    //生成数据前台主键
                                    long _UUID = Factory.GuidFactory.GetGuid(aKey);
                                    //生成SQL语句
                                    DbCommand _UpdateCopyCommand = _Dal.GetDeleteReAddCommand(
                                        _TargetDBHelper.Conn, _Model.UUID, //原ID
                                        0, 0, _UUID
                                        );
                                    //执行SQL语句
                                    _Dal.ExecuteNonQuery(_UpdateCopyCommand);
                                    _TargetGridAgent.Add(CommEnum.EDataType.SeniorSubChain, _UUID);

                                    // A row still tagged New is deleted outright and its grid
                                    // entry dropped. Any other row stays in the table tagged
                                    // Remove with a fresh LastUpdateTime, so only Tag and
                                    // LastUpdateTime are written.
                                    if (_Model.Tag == CommEnum.ETagType.Add)
                                    {
                                        //层级格子编辑状态
                                        _TargetGridAgent.Delete(CommEnum.EDataType.SeniorSubChain, _Model.UUID);

                                        _Dal.SetParameter(_DeleteCommand, JW_SeniorSubChain.__ttdKzShAN, _Model.UUID);
                                        _Dal.ExecuteNonQuery(_DeleteCommand);
                                    }
                                    else
                                    {
                                        _Model.Tag = CommEnum.ETagType.Delete;
                                        _Model.LastUpdateTime = System.DateTime.Now;

                                        _Dal.SetParameter(_UpdateCommand, JW_SeniorSubChain.__ttdKzShAN, _Model.UUID);
                                        _Dal.SetParameter(_UpdateCommand, _Model, _UpdateColumns);
                                        _Dal.ExecuteNonQuery(_UpdateCommand);
                                    }

                                    //树编辑状态
                                    _TargetTreeStatus.Add(CommEnum.EDataType.SeniorSubChain, _Model.GroupUUID);
                                }
                            }
                        }

                        // Everything written by this batch is discarded once a cancel or another
                        // batch's failure is seen, even if all of its own rows succeeded.
                        if (aComm.IsCancel || !_TaskResult)
                        {
                            _TargetDBHelper.Rollback();
                            return;
                        }

                        // Grid and tree entries are committed only after the database commit, so a
                        // commit that throws leaves them unrecorded.
                        _TargetDBHelper.Commit();

                        _TargetGridAgent.Commit();
                        _TargetTreeStatus.Commit();
                    }
                    catch (Exception ex)
                    {
                        // Setting _TaskResult to false makes batches that have not started yet
                        // skip their work, and running batches roll back at their next check. The
                        // exception is logged and swallowed, so Parallel.ForEach still completes
                        // normally and the outer method decides the result.
                        _TargetDBHelper.Rollback();
                        //不抛异常说明已经回滚了
                        _TaskResult = false;

                        App.Logging.LogContext.GetLogger().Print.Error(ex);
                    }
                    finally
                    {
                        // The write lock is released on every path, including the early returns
                        // above.
                        _TargetDBHelper.ReleaseWriter();
                    }
                });

                // Any cancel or failed batch rolls back the outer transaction and leaves the outer
                // grid and tree factories uncommitted. Batches that already committed did so
                // through their own helpers.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                else
                {
                    _DBHelper.Commit();
                    _GridAgent.Commit();
                    _TreeStatus.Commit();
                }

                return true;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();

                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        #endregion

        #region 父类的删除重录

        /// <summary>
        /// 父类的删除重录
        /// </summary>
        public static bool ParentDeleteReAdd(Common.TaskCommand aComm, DbConnection aConn, Common.DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewGroupUUID)
        {
            // Applies the same delete-and-re-add rule to every row of aOldGroupUUID, placing the
            // copies under aNewPlanUUID and aNewGroupUUID. It runs on the caller's connection and
            // the caller's grid and tree factories, and never begins or commits a transaction, so
            // the caller owns commit and rollback. Exceptions are logged and turned into false, so
            // the caller has to check the result.
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                //查询列
                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn{ ColumnName= JW_SeniorSubChain.__ttdKzShAN, TableName=JW_SeniorSubChain.TableName},
                    new SqlColumn{ ColumnName= JW_SeniorSubChain.__ttpMgEWU, TableName=JW_SeniorSubChain.TableName},
                    new SqlColumn{ ColumnName= JW_SeniorSubChain.__ttJoyBNH, TableName=JW_SeniorSubChain.TableName}
                };

                //更新列
                string[] _UpdateColumns = new string[]
                {
                    JW_SeniorSubChain.__ttJoyBNH, //Tag
                    JW_SeniorSubChain.__ttGDcUNk, //LastUpdateTime
                };

                // Selects every row whose group column equals aOldGroupUUID.
                SqlWhere _WhereGroup = BSeniorSubChain.mData.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, JW_SeniorSubChain.__ttpMgEWU, aOldGroupUUID);

                List<SqlWhere> _Where = new List<SqlWhere>
                {
                    _WhereGroup,
                };

                // Used as a set of group UUIDs. Storing each key as its own value collapses
                // duplicates.
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                //生成SQL语句
                using (DbCommand _SelectCommand = BSeniorSubChain.mData.GetSelectCommand(aConn, _Where, aColumns: _SelectColumns))
                {
                    //更新删除命令
                    using (var _UpdateCommand = BSeniorSubChain.mData.GetUpdateCommand(aConn, UUIDValue: 0, _UpdateColumns))
                    {
                        //彻底删除
                        using (var _DeleteCommand = BSeniorSubChain.mData.GetDeleteCommand(aConn, UUIDValue: 0))
                        {
                            //执行SQL语句
                            using (var reader = BSeniorSubChain.mData.ExecuteReader(_SelectCommand))
                            {
                                if (reader != null)
                                {
                                    while (reader.Read())
                                    {
                                        //多任务检测
                                        if (aComm.IsCancel)
                                        {
                                            // Returns without rolling back, so rows already
                                            // written stay in the caller's transaction.
                                            return false;
                                        }

                                        MSeniorSubChain _Model = new MSeniorSubChain();
                                        ReaderToModel(reader, _Model, _SelectColumns);

                                        //生成数据前台主键
                                        long _UUID = Factory.GuidFactory.GetGuid(aKey);
                                        //生成SQL语句
                                        DbCommand _UpdateCopyCommand = BSeniorSubChain.mData.GetDeleteReAddCommand(
                                            aConn, _Model.UUID, //原ID
                                            aNewPlanUUID, //隶属的计划
                                            0, aNewGroupUUID, 0, //隶属的组
                                            _UUID
                                            );
                                        //执行SQL语句
                                        BSeniorSubChain.mData.ExecuteNonQuery(_UpdateCopyCommand);
                                        // The new row is recorded in the grid under the new group.
                                        aGridAgent.Add(CommEnum.EDataType.SeniorSubChain, aNewGroupUUID, _UUID);

                                        if (_Model.Tag == CommEnum.ETagType.Add)
                                        {
                                            //层级格子编辑状态
                                            aGridAgent.Delete(CommEnum.EDataType.SeniorSubChain, _Model.UUID);

                                            BSeniorSubChain.mData.SetParameter(_DeleteCommand, JW_SeniorSubChain.__ttdKzShAN, _Model.UUID);
                                            BSeniorSubChain.mData.ExecuteNonQuery(_DeleteCommand);
                                        }
                                        else
                                        {
                                            _Model.Tag = CommEnum.ETagType.Delete;
                                            _Model.LastUpdateTime = System.DateTime.Now;

                                            BSeniorSubChain.mData.SetParameter(_UpdateCommand, JW_SeniorSubChain.__ttdKzShAN, _Model.UUID);
                                            BSeniorSubChain.mData.SetParameter(_UpdateCommand, _Model, _UpdateColumns);
                                            BSeniorSubChain.mData.ExecuteNonQuery(_UpdateCommand);
                                        }

                                        //树编辑状态
                                        aTreeStatus.Add(CommEnum.EDataType.SeniorSubChain, _Model.GroupUUID);

                                        _ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
                                    }
                                }
                            }
                        }
                    }
                }

                // The repeat check runs only when IgnoreRepeatCheck is 0 and at least one row was
                // read.
                if (Editor.Domain.Config.EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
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

        #endregion
#endif

        #region 粘贴
#if SUBCHAIN_OBFUSCATED_COLUMNS // columns named only by hidden constants (JW_SeniorSubChain.__tt*), SubClassJunctionIndex, JW_Part, an IDalJW_SeniorSubChain data access, BreviaryTableModel: no part holds them; nothing calls these (ParentPaste below stands over .PasteAndEdits's workers)

        /// <summary>
        /// 粘贴
        /// </summary>
        public static bool Paste(Common.TaskCommand aComm, Common.DBKey aKey, List<long> aNewGroupUUIDList, Common.CopyCutPasteModel aData)
        {
            // A copy within the same account, where Key.Key is equal, goes to ParallelCopyPaste. A
            // copy from another account goes to VerticalCopyPaste. A cut always goes to CutPaste,
            // which reads through aKey.
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                switch (aData.EditType)
                {
                    case Common.CopyCutPasteType.Copy:
                        {
                            //平行粘贴
                            if (aData.Key.Key == aKey.Key)
                            {
                                return ParallelCopyPaste(aComm, aKey, aNewGroupUUIDList, aData);
                            }
                            //垂直粘贴
                            else
                            {
                                return VerticalCopyPaste(aComm, aKey, aNewGroupUUIDList, aData);
                            }
                        }
                    case Common.CopyCutPasteType.Cut:
                        {
                            return CutPaste(aComm, aKey, aNewGroupUUIDList, aData);
                        }
                    default:
                        // Any other edit type does nothing and counts as success.
                        return true;
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 剪切 (平行，垂直)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool CutPaste(Common.TaskCommand aComm, Common.DBKey aKey, List<long> aNewGroupUUIDList, Common.CopyCutPasteModel aData)
        {
            // Moves the selected rows into each group of aNewGroupUUIDList through
            // GetUpdateGroupUUIDCommand, using that group's plan and group UUIDs and a new UUID
            // per row. Every target group runs its own Parallel.ForEach over all selected rows,
            // with up to 8 batches at once, and each batch commits its own transaction.
            DBHelper _DBHelper = new DBHelper(aKey);
            //开启写事务
            _DBHelper.BeginTransaction();

            //修改层级格子编辑状态
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            //修改树编辑状态
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                //查询列
                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn{ ColumnName= JW_SeniorSubChain.__ttdKzShAN, TableName=JW_SeniorSubChain.TableName},
                    new SqlColumn{ ColumnName= JW_SeniorSubChain.__ttltShAN, TableName=JW_SeniorSubChain.TableName},
                    new SqlColumn{ ColumnName= JW_SeniorSubChain.__ttQoKokH, TableName=JW_SeniorSubChain.TableName},
                    new SqlColumn{ ColumnName= JW_SeniorSubChain.__ttpMgEWU, TableName=JW_SeniorSubChain.TableName},
                    new SqlColumn{ ColumnName= JW_SeniorSubChain.__ttSigLTj, TableName=JW_SeniorSubChain.TableName},
                    new SqlColumn{ ColumnName= JW_SeniorSubChain.__ttJoyBNH, TableName=JW_SeniorSubChain.TableName}
                };

                //更新列
                string[] _UpdateColumns = new string[]
                {
                    JW_SeniorSubChain.__ttJoyBNH, //Tag
                    JW_SeniorSubChain.__ttGDcUNk, //LastUpdateTime
                };

                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();

                // For example, 50 selected rows pasted into 3 groups gives 150.
                int _TaskTotalCount = aData.Indexs.Count * aNewGroupUUIDList.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                //多粘贴的组
                foreach (var item in aNewGroupUUIDList)
                {
                    //多任务检测
                    if (!_TaskResult || aComm.IsCancel)
                    {
                        // A failed batch or a cancel stops the loop before the next target group
                        // is read.
                        break;
                    }

                    // The target group is read on the outer connection, once per group, before its
                    // batches start.
                    MGroup _ParentGroup = BGroup.GetByIndex(_DBHelper.Conn, item);

                    // _GridAgent, _TreeStatus and _ParentDic are shared by all batches of all
                    // target groups, and they are committed or used once at the end.
                    Parallel.ForEach(Common.TaskSplitHelper<long>.SplitCollectionsByPer(aData.Indexs, EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 8 }, delegate (List<long> items)
                    {
                        //多任务检测
                        if (!_TaskResult || aComm.IsCancel)
                        {
                            return;
                        }

                        DBHelper _TargetDBHelper = new DBHelper(aKey);
                        _TargetDBHelper.BeginTransaction();

                        try
                        {
                            if (aComm.IsCancel)
                            {
                                return;
                            }

                            IDalJW_SeniorSubChain _Dal = Editor.DalFactory.DalFactory.Instance.GetJW_SeniorSubChain(aKey.Key);
                            //生成SQL语句
                            DbCommand _SelectCommand = _Dal.GetSelectCommand(_TargetDBHelper.Conn, UUID: items, aColumns: _SelectColumns);

                            //执行SQL语句
                            using (var _TargetReader = _Dal.ExecuteReader(_SelectCommand))
                            {
                                while (_TargetReader.Read())
                                {
                                    //多任务检测
                                    if (aComm.IsCancel)
                                    {
                                        return;
                                    }

                                    MSeniorSubChain _Model = new MSeniorSubChain();
                                    ReaderToModel(_TargetReader, _Model, _SelectColumns);

                                    //生成数据前台主键
                                    long _UUID = Factory.GuidFactory.GetGuid(aKey);

                                    //生成SQL语句
                                    DbCommand _InsertCommand = _Dal.GetUpdateGroupUUIDCommand(
                                        _TargetDBHelper.Conn,
                                        _Model.UUID, //原ID
                                        0, _ParentGroup.PlanUUID,
                                        0, _ParentGroup.UUID,
                                        _UUID
                                        );
                                    //执行SQL语句
                                    _Dal.ExecuteNonQuery(_InsertCommand);

                                    //层级格子编辑状态
                                    _GridAgent.Add(CommEnum.EDataType.SeniorSubChain, _UUID);

                                    //树编辑状态
                                    _TreeStatus.Add(CommEnum.EDataType.SeniorSubChain, _Model.GroupUUID);

                                    // GroupUUID was read before the update, so the tree entry and
                                    // the repeat check refer to the group the row came from, not
                                    // the target group.
                                    _ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
                                }
                            }

                            if (aComm.IsCancel || !_TaskResult)
                            {
                                _TargetDBHelper.Rollback();
                                return;
                            }

                            _TargetDBHelper.Commit();
                        }
                        catch (Exception ex)
                        {
                            // Marks the whole paste as failed, so the remaining batches and target
                            // groups are skipped. The exception is not rethrown.
                            _TargetDBHelper.Rollback();
                            //不抛异常说明已经回滚了
                            _TaskResult = false;

                            App.Logging.LogContext.GetLogger().Print.Error(ex);
                        }
                        finally
                        {
                            _TargetDBHelper.ReleaseWriter();
                        }
                    });
                }

                // RepeatValid runs before the cancel check and before the final commit. An
                // exception from it reaches the catch below and rolls the outer transaction back.
                if (Editor.Domain.Config.EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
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
                    _DBHelper.Commit();
                    _GridAgent.Commit();
                    _TreeStatus.Commit();
                }

                return true;
            }
            catch (Exception ex)
            {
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
        /// 平行复制
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ParallelCopyPaste(Common.TaskCommand aComm, Common.DBKey aKey, List<long> aNewGroupUUIDList, Common.CopyCutPasteModel aData)
        {
            // Clones the selected rows into each target group of the same account under new UUIDs
            // and leaves the source rows as they are. Only the UUID and Tag columns are read,
            // because the clone command takes the original id.
            DBHelper _DBHelper = new DBHelper(aKey);
            //开启写事务
            _DBHelper.BeginTransaction();

            //修改层级格子编辑状态
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            //修改树编辑状态
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                //查询列
                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn{ ColumnName= JW_SeniorSubChain.__ttdKzShAN, TableName=JW_SeniorSubChain.TableName},
                    new SqlColumn{ ColumnName= JW_SeniorSubChain.__ttJoyBNH, TableName=JW_SeniorSubChain.TableName}
                };

                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();

                int _TaskTotalCount = aData.Indexs.Count * aNewGroupUUIDList.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                //多粘贴的组
                foreach (var item in aNewGroupUUIDList)
                {
                    //多任务检测
                    if (!_TaskResult || aComm.IsCancel)
                    {
                        break;
                    }

                    MGroup _ParentGroup = BGroup.GetByIndex(_DBHelper.Conn, item);

                    Parallel.ForEach(Common.TaskSplitHelper<long>.SplitCollectionsByPer(aData.Indexs, Editor.Domain.Config.EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 8 }, delegate (List<long> items)
                    {
                        //多任务检测
                        if (!_TaskResult || aComm.IsCancel)
                        {
                            return;
                        }

                        DBHelper _TargetDBHelper = new DBHelper(aKey);
                        _TargetDBHelper.BeginTransaction();

                        try
                        {
                            if (aComm.IsCancel)
                            {
                                return;
                            }

                            IDalJW_SeniorSubChain _Dal = Editor.DalFactory.DalFactory.Instance.GetJW_SeniorSubChain(aKey.Key);
                            //生成SQL语句
                            DbCommand _SelectCommand = _Dal.GetSelectCommand(_TargetDBHelper.Conn, UUID: items, aColumns: _SelectColumns);

                            //执行SQL语句
                            using (var _TargetReader = _Dal.ExecuteReader(_SelectCommand))
                            {
                                while (_TargetReader.Read())
                                {
                                    //多任务检测
                                    if (aComm.IsCancel)
                                    {
                                        return;
                                    }

                                    // GetCloneInsertCommand takes each plan and group UUID before
                                    // its zero argument, the reverse of the order passed to
                                    // GetUpdateGroupUUIDCommand in CutPaste.
                                    MSeniorSubChain _Model = new MSeniorSubChain();
                                    ReaderToModel(_TargetReader, _Model, _SelectColumns);

                                    //生成数据前台主键
                                    long _UUID = Factory.GuidFactory.GetGuid(aKey);

                                    //生成SQL语句
                                    DbCommand _InsertCommand = _Dal.GetCloneInsertCommand(
                                        _TargetDBHelper.Conn, _Model.UUID, //原ID
                                        _ParentGroup.PlanUUID, 0, //隶属的计划
                                        _ParentGroup.UUID, 0, //隶属的组
                                        _UUID
                                        );
                                    //执行SQL语句
                                    _Dal.ExecuteNonQuery(_InsertCommand);

                                    //层级格子编辑状态
                                    _GridAgent.Add(CommEnum.EDataType.SeniorSubChain, _UUID);

                                    //树编辑状态
                                    _TreeStatus.Add(CommEnum.EDataType.SeniorSubChain, _Model.GroupUUID);

                                    _ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
                                }
                            }

                            if (aComm.IsCancel || !_TaskResult)
                            {
                                _TargetDBHelper.Rollback();
                                return;
                            }

                            _TargetDBHelper.Commit();
                        }
                        catch (Exception ex)
                        {
                            _TargetDBHelper.Rollback();
                            //不抛异常说明已经回滚了
                            _TaskResult = false;

                            App.Logging.LogContext.GetLogger().Print.Error(ex);
                        }
                        finally
                        {
                            _TargetDBHelper.ReleaseWriter();
                        }
                    });
                }

                if (Editor.Domain.Config.EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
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
                    _DBHelper.Commit();
                    _GridAgent.Commit();
                    _TreeStatus.Commit();
                }

                return true;
            }
            catch (Exception ex)
            {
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
        /// 垂直复制
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool VerticalCopyPaste(Common.TaskCommand aComm, Common.DBKey aKey, List<long> aNewGroupUUIDList, Common.CopyCutPasteModel aData)
        {
            // Copies rows from the account of aData.Key into groups of the account of aKey. The
            // source helper only reads and opens no transaction. The outer target transaction is
            // committed only if no batch failed.
            DBHelper _SourceDBHelper = new DBHelper(aData.Key);
            DBHelper _TargetDBHelper = new DBHelper(aKey);
            //开启写事务
            _TargetDBHelper.BeginTransaction();

            //修改层级格子编辑状态
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            //修改树编辑状态
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                // These JW_Part column names are handed to GetExchangeInsertCommand with every
                // row.
                List<string> _ValidColumns = new List<String>
                {
                    JW_Part.__ttpMgEWU,
                    JW_Part.__ttGthvqG,
                    JW_Part.__tttErUbx,
                    JW_Part.__ttHstRGP
                };

                // Built once from DefaultXLPara and the target key, then prepended to the
                // SubClassJunctionIndex of every copied row.
                string _Para = string.Format(
                    DafaultValueConfig.DefaultXLPara,
                    aKey.Key);

                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();

                int _TaskTotalCount = aData.Indexs.Count * aNewGroupUUIDList.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                //多粘贴的组
                foreach (var item in aNewGroupUUIDList)
                {
                    //多任务检测
                    if (!_TaskResult || aComm.IsCancel)
                    {
                        break;
                    }

                    MGroup _ParentGroup = BGroup.GetByIndex(_TargetDBHelper.Conn, item);

                    Parallel.ForEach(Common.TaskSplitHelper<long>.SplitCollectionsByPer(aData.Indexs, Editor.Domain.Config.EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 1 }, delegate (List<long> items)
                    {
                        //多任务检测
                        if (!_TaskResult || aComm.IsCancel)
                        {
                            return;
                        }

                        DBHelper _TaskDBHelper = new DBHelper(aKey);
                        _TaskDBHelper.BeginTransaction();

                        try
                        {
                            if (aComm.IsCancel)
                            {
                                return;
                            }

                            // All batches read through the one source connection, so they run one
                            // at a time, while each writes through its own helper on aKey. With
                            // aColumns null, every column is selected and mapped.
                            IDalJW_SeniorSubChain _SourceDal = Editor.DalFactory.DalFactory.Instance.GetJW_SeniorSubChain(aData.Key.Key);
                            //生成SQL语句
                            DbCommand _SelectCommand = _SourceDal.GetSelectCommand(_SourceDBHelper.Conn, UUID: items, aColumns: null);
                            //执行SQL语句
                            using (var _SourceReader = _SourceDal.ExecuteReader(_SelectCommand))
                            {
                                while (_SourceReader.Read())
                                {
                                    //多任务检测
                                    if (aComm.IsCancel)
                                    {
                                        return;
                                    }

                                    IDalJW_SeniorSubChain _TargetDal = Editor.DalFactory.DalFactory.Instance.GetJW_SeniorSubChain(_TargetDBHelper.Key.Key);

                                    // No new UUID is generated here, unlike the same-account copy,
                                    // so the model keeps the UUID read from the source.
                                    MSeniorSubChain _Model = new MSeniorSubChain();
                                    ReaderToModel(_SourceReader, _Model, null);

                                    //处理底层索引值
                                    _Model.SubClassJunctionIndex = _Para + _Model.SubClassJunctionIndex;

                                    //生成SQL语句
                                    DbCommand _InsertCommand = _TargetDal.GetExchangeInsertCommand(_TaskDBHelper.Conn, _Model, _ValidColumns);
                                    //执行SQL语句
                                    _TargetDal.ExecuteNonQuery(_InsertCommand);

                                    //层级格子编辑状态
                                    _GridAgent.Add(CommEnum.EDataType.SeniorSubChain, _Model.GroupUUID);
                                }
                            }

                            if (aComm.IsCancel || !_TaskResult)
                            {
                                _TaskDBHelper.Rollback();
                                return;
                            }

                            _TaskDBHelper.Commit();
                        }
                        catch (Exception ex)
                        {
                            _TaskDBHelper.Rollback();
                            //不抛异常说明已经回滚了
                            _TaskResult = false;

                            App.Logging.LogContext.GetLogger().Print.Error(ex);
                        }
                        finally
                        {
                            _TaskDBHelper.ReleaseWriter();
                        }
                    });

                    //树编辑状态
                    _TreeStatus.Add(CommEnum.EDataType.SeniorSubChain, _ParentGroup.UUID);

                    // The tree entry and the repeat-check set use the target group, added after
                    // that group's batches finish whether or not they succeeded. The tree entry is
                    // committed only if no batch failed.
                    _ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;
                }

                if (Editor.Domain.Config.EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(_TargetDBHelper.Conn, _ParentDic.Keys.ToList());
                }

                if (aComm.IsCancel || !_TaskResult)
                {
                    _TargetDBHelper.Rollback();
                    return false;
                }
                else
                {
                    _TargetDBHelper.Commit();
                    _GridAgent.Commit();
                    _TreeStatus.Commit();
                }

                return true;
            }
            catch (Exception ex)
            {
                _TargetDBHelper.Rollback();

                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _TargetDBHelper.ReleaseWriter();
            }
        }

#endif
        #region 粘贴 - 父类

        /// <summary>
        /// 父类的粘贴
        /// </summary>
        public static bool ParentPaste(Common.TaskCommand aComm, DbConnection aConn, Common.DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, Common.CopyCutPasteType aEditType, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            // Dispatches to the copy or cut variant on the caller's connection and factories,
            // without a transaction of its own. Any other edit type returns true, and exceptions
            // are logged and returned as false.
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                switch (aEditType)
                {
                    case Common.CopyCutPasteType.Copy:
                        return ParentPaste_Copy_SameKey(aComm, aConn, aKey, aGridAgent, aTreeStatus, aOldGroupUUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID);
                    case Common.CopyCutPasteType.Cut:
                        return ParentPaste_Cut_SameKey(aComm, aConn, aKey, aGridAgent, aTreeStatus, aOldGroupUUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID);
                    default:
                        return true;
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        #endregion

        #endregion


    }
}
