using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.Domain.CommEnum;
using App.Logging;


namespace Editor.BLL.EditorDB
{
    public partial class BSeniorGoodsWindow
    {
        /// <summary>
        /// Rewrites the tracking id in the named link columns of one window. Names that are not
        /// link columns are ignored. Returns true only if at least one link actually changed, which
        /// tells the caller whether an UPDATE is needed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool UidUrlEdit(MSeniorGoodsWindow aModel, List<string> aColumn, string aUid)
        {
            try
            {
                bool Result = false;
                if (aModel == null) { return false; }

                foreach (string sColumn in aColumn)
                {
                    if (sColumn == nameof(MSeniorGoodsWindow.TargetUrl))
                    {
                        URLEditResult EditResult = EditorHelper.URLUuidEdit(aModel.TargetUrl, aUid);
                        // A link the helper declines is left untouched and does not mark the
                        // window as changed.
                        if (EditResult.Result == false) { continue; }

                        aModel.TargetUrl = EditResult.NewValue;
                        Result = true;
                        continue;
                    }

                    if (sColumn == nameof(MSeniorGoodsWindow.Goods1Url))
                    {
                        URLEditResult EditResult = EditorHelper.URLUuidEdit(aModel.Goods1Url, aUid);
                        if (EditResult.Result == false) { continue; }

                        aModel.Goods1Url = EditResult.NewValue;
                        Result = true;
                        continue;
                    }

                    if (sColumn == nameof(MSeniorGoodsWindow.Goods2Url))
                    {
                        URLEditResult EditResult = EditorHelper.URLUuidEdit(aModel.Goods2Url, aUid);
                        if (EditResult.Result == false) { continue; }

                        aModel.Goods2Url = EditResult.NewValue;
                        Result = true;
                        continue;
                    }

                    if (sColumn == nameof(MSeniorGoodsWindow.Goods3Url))
                    {
                        URLEditResult EditResult = EditorHelper.URLUuidEdit(aModel.Goods3Url, aUid);
                        if (EditResult.Result == false) { continue; }

                        aModel.Goods3Url = EditResult.NewValue;
                        Result = true;
                        continue;
                    }

                    if (sColumn == nameof(MSeniorGoodsWindow.Goods4Url))
                    {
                        URLEditResult EditResult = EditorHelper.URLUuidEdit(aModel.Goods4Url, aUid);
                        if (EditResult.Result == false) { continue; }

                        aModel.Goods4Url = EditResult.NewValue;
                        Result = true;
                        continue;
                    }
                }

                return Result;
            }
            catch (Exception aERROR)
            {
                // An exception here is logged and reported as "unchanged", so one bad row is
                // skipped instead of failing the whole batch.
                LogContext.GetLogger().Print.Error("用户询价下单货抬头数据项批量修改异常", aERROR);
                return false;
            }
        }

#if BSENIORGOODSWINDOW_POSTGRESQL // over another data layer: Factory.DataBaseType.POSTGRESQL, iDal.GetElement, Tuple-returning GetSelectCommand/GetUpdateCommand(conn, columns), positional SetParameter; a window column Opt that no table holds; BatchTrackPara's DelTrackPara is BSeniorGoodsWindow.TrackPara.cs
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool DelTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                // Returning here skips the rollback call, but the finally block still releases the
                // writer.
                if (aCommand.IsCancel) { return false; }

                // 多线程编辑
                SqlColumn[] _SelectColumn = new SqlColumn[]
                {
                    new SqlColumn() { ColumnName = nameof(MSeniorGoodsWindow.TargetUrl)     , TableName = JW_SeniorGoodsWindow.TableName },
                    new SqlColumn() { ColumnName = nameof(MSeniorGoodsWindow.Goods1Url)     , TableName = JW_SeniorGoodsWindow.TableName },
                    new SqlColumn() { ColumnName = nameof(MSeniorGoodsWindow.Goods2Url)     , TableName = JW_SeniorGoodsWindow.TableName },
                    new SqlColumn() { ColumnName = nameof(MSeniorGoodsWindow.Goods3Url)     , TableName = JW_SeniorGoodsWindow.TableName },
                    new SqlColumn() { ColumnName = nameof(MSeniorGoodsWindow.Goods4Url)     , TableName = JW_SeniorGoodsWindow.TableName },
                    new SqlColumn() { ColumnName = nameof(MSeniorGoodsWindow.UUID)          , TableName = JW_SeniorGoodsWindow.TableName },
                    new SqlColumn() { ColumnName = nameof(MSeniorGoodsWindow.GroupUUID)     , TableName = JW_SeniorGoodsWindow.TableName },
                    new SqlColumn() { ColumnName = nameof(MSeniorGoodsWindow.UpdateTime)    , TableName = JW_SeniorGoodsWindow.TableName },
                    new SqlColumn() { ColumnName = nameof(MSeniorGoodsWindow.Opt)           , TableName = JW_SeniorGoodsWindow.TableName },
                };

                // Tag is written back as read, so rewriting links does not change a window's tag.
                string[] _UpdateColumn = new string[]
                {
                    nameof(MSeniorGoodsWindow.TargetUrl),
                    nameof(MSeniorGoodsWindow.Goods1Url),
                    nameof(MSeniorGoodsWindow.Goods2Url),
                    nameof(MSeniorGoodsWindow.Goods3Url),
                    nameof(MSeniorGoodsWindow.Goods4Url),
                    nameof(MSeniorGoodsWindow.UpdateTime),
                    nameof(MSeniorGoodsWindow.Opt),
                    nameof(MSeniorGoodsWindow.Tag),
                };

                // Only these link columns are passed to the rewrite. UUID, GroupUUID, UpdateTime
                // and Opt are read but never edited.
                List<string> _ValidColumns = new List<string>() 
                {
                    nameof(MSeniorGoodsWindow.TargetUrl),
                    nameof(MSeniorGoodsWindow.Goods1Url),
                    nameof(MSeniorGoodsWindow.Goods2Url),
                    nameof(MSeniorGoodsWindow.Goods3Url),
                    nameof(MSeniorGoodsWindow.Goods4Url),
                };

                // One timestamp is taken up front so every row rewritten in this batch carries the
                // same UpdateTime.
                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aUUIDs.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                List<List<long>> SplitLists = TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount);

                ParallelOptions _Parallel = new ParallelOptions();
                // At most 8 chunks run at once, all on the one connection and transaction held by
                // _DBHelper.
                _Parallel.MaxDegreeOfParallelism = 8;
                System.Threading.Tasks.Parallel.ForEach(SplitLists, _Parallel, delegate (List<long> aUUIDs)
                {
                    // Each chunk builds its own select and update commands, so parameter values
                    // set on one thread never touch another thread's command.
                    using (DbCommand _SelectCommand = iDal.GetSelectCommand(_DBHelper.Conn, _SelectColumn).Item2)
                    {
                        using (DbCommand _UpdateCommand = iDal.GetUpdateCommand(_DBHelper.Conn, _UpdateColumn).Item2)
                        {
                            foreach (long aUUID in aUUIDs)
                            {
                                // This return ends only the current chunk. Other chunks keep
                                // running until they reach their own cancel check, and the shared
                                // flag then makes the whole batch fail.
                                if (aCommand.IsCancel) { _TaskResult = false; return; }
                                iDal.SetParameter(_SelectCommand, nameof(MSeniorGoodsWindow.UUID), aUUID);
                                MSeniorGoodsWindow _Model = (MSeniorGoodsWindow)iDal.GetElement(Factory.DataBaseType.POSTGRESQL, _SelectCommand);

                                if (_Model != null)
                                {
                                    bool Valid = DelUidUrl(_Model, _ValidColumns);
                                    // A window with no link changed still counts toward progress.
                                    // It gets no UPDATE and no tree status entry.
                                    if (Valid == false) { Interlocked.Increment(ref _TaskCurrentCount); continue; }

                                    // The values after UUID follow the order of _UpdateColumn:
                                    // five links, time, Opt, Tag. Reordering either list means
                                    // reordering the other. Tag is stored as a 16-bit integer.
                                    iDal.SetParameter(_UpdateCommand, _Model.UUID, _Model.TargetUrl, _Model.Goods1Url, _Model.Goods2Url, _Model.Goods3Url, _Model.Goods4Url, _UpdateTime, _Model.Opt, (Int16)_Model.Tag);
                                    iDal.ExecuteNonQuery(_UpdateCommand);

                                    _TreeStatus.Add(_Model);
                                }

                                Interlocked.Increment(ref _TaskCurrentCount);
                            }
                        }
                    }
                });

                // The transaction is decided only after every chunk has finished. A cancel, or any
                // chunk that stopped early, rolls back all link updates together, so a partial
                // batch is never kept.
                if (aCommand.IsCancel || !_TaskResult) { _DBHelper.Rollback(); return false; }
                // The database commits before the tree status cache so the cache never shows rows
                // that were rolled back.
                _DBHelper.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception aERROR)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error("用户询价下单货抬头数据项批量修改异常", aERROR);
                return false;
            }
            finally
            {
                // Runs on every exit path, including cancel, success and exception, so the writer
                // is always handed back.
                _DBHelper.ReleaseWriter();
            }
        }
#endif

        /// <summary>
        /// Strips the tracking id from the named link columns. It follows the same rule: true only
        /// when at least one link changed, and an exception counts as no change.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool DelUidUrl(MSeniorGoodsWindow aModel, List<string> aColumn)
        {
            try
            {
                bool Result = false;
                if (aModel == null) { return false; }

                foreach (string sColumn in aColumn)
                {
                    if (sColumn == nameof(MSeniorGoodsWindow.TargetUrl))
                    {
                        URLEditResult EditResult = EditorHelper.DelURLUuid(aModel.TargetUrl);
                        // A link with nothing to strip is left as it was.
                        if (EditResult.Result == false) { continue; }

                        aModel.TargetUrl = EditResult.NewValue;
                        Result = true;
                        continue;
                    }

                    if (sColumn == nameof(MSeniorGoodsWindow.Goods1Url))
                    {
                        URLEditResult EditResult = EditorHelper.DelURLUuid(aModel.Goods1Url);
                        if (EditResult.Result == false) { continue; }

                        aModel.Goods1Url = EditResult.NewValue;
                        Result = true;
                        continue;
                    }

                    if (sColumn == nameof(MSeniorGoodsWindow.Goods2Url))
                    {
                        URLEditResult EditResult = EditorHelper.DelURLUuid(aModel.Goods2Url);
                        if (EditResult.Result == false) { continue; }

                        aModel.Goods2Url = EditResult.NewValue;
                        Result = true;
                        continue;
                    }

                    if (sColumn == nameof(MSeniorGoodsWindow.Goods3Url))
                    {
                        URLEditResult EditResult = EditorHelper.DelURLUuid(aModel.Goods3Url);
                        if (EditResult.Result == false) { continue; }

                        aModel.Goods3Url = EditResult.NewValue;
                        Result = true;
                        continue;
                    }

                    if (sColumn == nameof(MSeniorGoodsWindow.Goods4Url))
                    {
                        URLEditResult EditResult = EditorHelper.DelURLUuid(aModel.Goods4Url);
                        if (EditResult.Result == false) { continue; }

                        aModel.Goods4Url = EditResult.NewValue;
                        Result = true;
                        continue;
                    }
                }

                return Result;
            }
            catch (Exception aERROR)
            {
                LogContext.GetLogger().Print.Error("用户询价下单货抬头数据项批量修改异常", aERROR);
                return false;
            }
        }

#if BSENIORGOODSWINDOW_POSTGRESQL // over another data layer: Factory.DataBaseType.POSTGRESQL, Tuple-returning GetSelectCommand/GetInsertCommand, SetParent; group columns GroupLevel/Status/Opt that no table holds; nothing calls it
        /// <summary>
        /// 新增父节点
        /// </summary>
        /// <param name="aComm">进度指示情况</param>
        /// <param name="aKey">数据库链接</param>
        /// <param name="aParents">添加到的父ID列表</param>
        /// <param name="aData">模型数据</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool Add(TaskCommand aComm, DBKey aKey, List<long> aParents, MSeniorGoodsWindow aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                if (aComm.IsCancel) { return false; }

                // These group columns are read for each target parent while the new row is set up
                // under it.
                SqlColumn[] _ParentSelectColumns = new SqlColumn[]
                {
                    new SqlColumn() { ColumnName = nameof(JW_Group.UUID)        , TableName = JW_Group.TableName },
                    new SqlColumn() { ColumnName = nameof(JW_Group.GroupLevel)  , TableName = JW_Group.TableName },
                    new SqlColumn() { ColumnName = nameof(JW_Group.Status)      , TableName = JW_Group.TableName },
                    new SqlColumn() { ColumnName = nameof(JW_Group.Opt)         , TableName = JW_Group.TableName },
                };

                int _TaskTotalCount = aParents.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                // Parents are split into chunks that run in parallel with the default degree of
                // parallelism. Each parent gets its own inserted copy of aData.
                List<List<long>> SplitLists = TaskSplitHelper<long>.SplitCollectionsByPer(aParents, EditorConfig.TaskCount);
                System.Threading.Tasks.Parallel.ForEach(SplitLists, delegate (List<long> aParents)
                {
                    using (DbCommand _Command = iDal.GetInsertCommand(_DBHelper.Conn, 0).Item2)
                    {
                        using (DbCommand _ParentCommand = iDal.GetSelectCommand(_DBHelper.Conn, _ParentSelectColumns).Item2)
                        {
                            foreach (long aParentUUID in aParents)
                            {
                                if (aComm.IsCancel) { _TaskResult = false; return; }

                                // Binds aData under this parent before the insert. The same model
                                // instance is reused for every parent.
                                iDal.SetParent(_Command, aData, _ParentCommand, aParentUUID);
                                iDal.ExecuteNonQuery(_Command);

                                // The grid cache gets one entry per parent, matching one inserted
                                // row per parent.
                                _GridAgent.Add(aData, aParentUUID);
                                _TreeStatus.Add(aData);
                                Interlocked.Increment(ref _TaskCurrentCount);
                            }
                        }
                    }
                });

                // A cancel or an early-stopped chunk discards every insert, and the grid and tree
                // caches are never committed.
                if (aComm.IsCancel || _TaskResult == false) { _DBHelper.Rollback(); return false; }
                _DBHelper.Commit();
                // Both caches commit only after the database commit succeeds.
                _GridAgent.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception aERROR)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(aERROR);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
#endif

#if BSENIORGOODSWINDOW_POSTGRESQL // its columns stand (UpdateTime is LastUpdateTime, EDataType.高级窗体 SeniorGoodsWindow, as in ParentRestore below), but each row is read through another data layer: Tuple-returning GetSelectCommand(conn, columns) and iDal.GetElement(Factory.DataBaseType.POSTGRESQL, command), which no part holds; nothing calls it
        /// <summary>
        /// 还原子节点
        /// </summary>
        /// <param name="aComm">任务指示器</param>
        /// <param name="aKey">数据源ID</param>
        /// <param name="aSelectUuids">还原UUID</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool Restore(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                if (aComm.IsCancel) { return false; }

                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn() { ColumnName = nameof(MSeniorGoodsWindow.UUID)          , TableName = JW_SeniorGoodsWindow.TableName },
                    new SqlColumn() { ColumnName = nameof(MSeniorGoodsWindow.GroupUUID)     , TableName = JW_SeniorGoodsWindow.TableName },
                    new SqlColumn() { ColumnName = nameof(MSeniorGoodsWindow.UpdateTime)    , TableName = JW_SeniorGoodsWindow.TableName },
                };

                // Used as a thread-safe set of touched group ids. Key and value are the same, so
                // duplicates from many windows in one group collapse to one entry.
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();

                int _TaskTotalCount = aSelectUuids.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                List<List<long>> SplitLists = TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount);
                System.Threading.Tasks.Parallel.ForEach(SplitLists, delegate (List<long> aSelectUuids)
                {
                    using (DbCommand _SelectCommand = iDal.GetSelectCommand(_DBHelper.Conn, _SelectColumns).Item2)
                    using (DbCommand _RestoreCommand = iDal.GetRestoreCommand(_DBHelper.Conn, 0))
                    using (DbCommand _DeleteCommand = iDal.GetDeleteCommand(_DBHelper.Conn, 0))
                    {
                        foreach (long aUUID in aSelectUuids)
                        {
                            if (aComm.IsCancel) { _TaskResult = false; return; }

                            iDal.SetParameter(_SelectCommand, nameof(MSeniorGoodsWindow.UUID), aUUID);
                            MSeniorGoodsWindow _Model = (MSeniorGoodsWindow)iDal.GetElement(Factory.DataBaseType.POSTGRESQL, _SelectCommand);

                            if (_Model != null)
                            {
                                // A window already tagged 窗口已删除 is removed for good, from the grid
                                // cache and the table. Any other tag is restored in place.
                                if (_Model.Tag == ETagType.Delete)
                                {
                                    _GridAgent.Delete(EDataType.高级窗体, _Model.UUID);

                                    iDal.SetParameter(_DeleteCommand, nameof(MSeniorGoodsWindow.UUID), _Model.UUID);
                                    iDal.ExecuteNonQuery(_DeleteCommand);
                                }
                                else
                                {
                                    iDal.SetParameter(_RestoreCommand, nameof(MSeniorGoodsWindow.UUID), _Model.UUID);
                                    iDal.ExecuteNonQuery(_RestoreCommand);
                                }

                                // Each distinct group is recorded once for the repeat check. The
                                // tree status is marked for every window, even when groups repeat.
                                _ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
                                _TreeStatus.Add(EDataType.高级窗体, _Model.GroupUUID);
                            }
                            // Ids with no matching row still count, so progress can reach the
                            // total.
                            Interlocked.Increment(ref _TaskCurrentCount);
                        }
                    }
                });

                // The repeat check runs inside the still-open transaction, before the cancel
                // check, and only when the config allows it and at least one group was touched.
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0) { RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList()); }
                // Rollback also undoes any changes the repeat check made in this transaction.
                if (aComm.IsCancel || _TaskResult == false) { _DBHelper.Rollback(); return false; }
                _DBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception aERROR)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(aERROR);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
#endif

        /// <summary>
        /// 还原父节点到根节点
        /// </summary>
        /// <param name="aComm">进度指示情况</param>
        /// <param name="aKey">数据库链接</param>
        /// <param name="aGridAgent">表格栏缓存工厂</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool ParentRestore(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aUUID)
        {
            // Works on the caller's connection and caches and opens no transaction of its own.
            // Committing or rolling back is left to the caller, including after a false return.
            try
            {
                if (aComm.IsCancel) { return false; }

                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn() { ColumnName = nameof(MSeniorGoodsWindow.UUID)          , TableName = JW_SeniorGoodsWindow.TableName },
                    new SqlColumn() { ColumnName = nameof(MSeniorGoodsWindow.GroupUUID)     , TableName = JW_SeniorGoodsWindow.TableName },
                    new SqlColumn() { ColumnName = nameof(MSeniorGoodsWindow.LastUpdateTime)    , TableName = JW_SeniorGoodsWindow.TableName },
                };

                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();

                List<SqlWhere> _WhereList = new List<SqlWhere>();
                // Picks every window whose group is aUUID, so a whole group's windows are handled
                // in one pass.
                SqlWhere _Where0 = iDal.GetWhereEqual(ESqlConnectionSign.And, nameof(MSeniorGoodsWindow.GroupUUID), aUUID);
                _WhereList.Add(_Where0);

                using (DbCommand _SelectCommand = iDal.GetSelectCommand(aConn, _WhereList, null, null, _SelectColumns))
                using (DbCommand _RestoreCommand = iDal.GetRestoreCommand(aConn, 0))
                using (DbCommand _DeleteCommand = iDal.GetDeleteCommand(aConn, 0))
                {
                    using (DbDataReader _Reader = iDal.ExecuteReader(_SelectCommand))
                    {
                        if (_Reader != null)
                        {
                            while (_Reader.Read())
                            {
                                // Stopping mid-read leaves rows already deleted or restored in the
                                // caller's transaction. The caller must roll back to undo them.
                                if (aComm.IsCancel) { return false; }
                                MSeniorGoodsWindow _Model = new MSeniorGoodsWindow();
                                ReaderToModel(_Reader, _Model, _SelectColumns);

                                // Same rule as Restore: windows tagged 窗口已删除 are purged, others
                                // are restored.
                                if (_Model.Tag == ETagType.Delete)
                                {
                                    aGridAgent.Delete(EDataType.SeniorGoodsWindow, _Model.UUID);

                                    iDal.SetParameter(_DeleteCommand, nameof(MSeniorGoodsWindow.UUID), _Model.UUID);
                                    iDal.ExecuteNonQuery(_DeleteCommand);
                                }
                                else
                                {
                                    iDal.SetParameter(_RestoreCommand, nameof(MSeniorGoodsWindow.UUID), _Model.UUID);
                                    iDal.ExecuteNonQuery(_RestoreCommand);
                                }

                                _ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
                                aTreeStatus.Add(EDataType.SeniorGoodsWindow, _Model.GroupUUID);
                            }
                        }
                    }
                }

                // The repeat check runs on the caller's connection, so its effects share the
                // caller's transaction.
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0) { RepeatValid(aConn, _ParentDic.Keys.ToList()); }
                return true;
            }
            catch (Exception aERROR)
            {
                LogContext.GetLogger().Print.Error(aERROR);
                return false;
            }
        }

#if BSENIORGOODSWINDOW_POSTGRESQL // its columns stand (UpdateTime is LastUpdateTime), but it runs through another data layer: Tuple-returning GetSelectCommand/GetUpdateCommand(conn, columns), iDal.GetElement(Factory.DataBaseType.POSTGRESQL, command), positional SetParameter, ETagType.节点可删除, which no part holds; nothing calls it
        /// <summary>
        /// 删除节点
        /// </summary>
        /// <param name="aComm">进度指示情况</param>
        /// <param name="aKey">数据库链接</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool Delete(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                if (aComm.IsCancel) { return false; }

                // 多线程编辑
                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn() { ColumnName = nameof(MSeniorGoodsWindow.UUID)          , TableName = JW_SeniorGoodsWindow.TableName },
                    new SqlColumn() { ColumnName = nameof(MSeniorGoodsWindow.GroupUUID)     , TableName = JW_SeniorGoodsWindow.TableName },
                    new SqlColumn() { ColumnName = nameof(MSeniorGoodsWindow.UpdateTime)    , TableName = JW_SeniorGoodsWindow.TableName },
                };

                string[] _UpdateColumns = new string[]
                {
                    nameof(MSeniorGoodsWindow.UpdateTime),
                    nameof(MSeniorGoodsWindow.Tag),
                };

                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();

                int _TaskTotalCount = aSelectUuids.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                List<List<long>> SplitLists = TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount);
                System.Threading.Tasks.Parallel.ForEach(SplitLists, delegate (List<long> aSelectUuids)
                {
                    using (DbCommand _SelectCommand = iDal.GetSelectCommand(_DBHelper.Conn, _SelectColumns).Item2)
                    using (DbCommand _UpdateCommand = iDal.GetUpdateCommand(_DBHelper.Conn, _UpdateColumns).Item2)
                    using (DbCommand _DeleteCommand = iDal.GetDeleteCommand(_DBHelper.Conn, 0))
                    {
                        foreach (long aUUID in aSelectUuids)
                        {
                            if (aComm.IsCancel) { _TaskResult = false; return; }

                            iDal.SetParameter(_SelectCommand, nameof(MSeniorGoodsWindow.UUID), aUUID);
                            MSeniorGoodsWindow _Model = (MSeniorGoodsWindow)iDal.GetElement(Factory.DataBaseType.POSTGRESQL, _SelectCommand);

                            if (_Model != null)
                            {
                                // Windows tagged 节点可删除 or 节点已删除 are removed for good. All others
                                // are soft-deleted, so a later Restore can bring them back.
                                if (_Model.Tag == ETagType.节点可删除 || _Model.Tag == ETagType.Delete)
                                {
                                    _GridAgent.Delete(EDataType.高级窗体, _Model.UUID);

                                    iDal.SetParameter(_DeleteCommand, nameof(MSeniorGoodsWindow.UUID), _Model.UUID);
                                    iDal.ExecuteNonQuery(_DeleteCommand);
                                }
                                else
                                {
                                    // Each soft-deleted row gets its own timestamp when it is
                                    // processed, not one shared batch time.
                                    _Model.UpdateTime = DateTime.Now;
                                    _Model.Tag = ETagType.Delete;

                                    // The values follow the order of _UpdateColumns, UpdateTime
                                    // then Tag, with UUID last as the row key.
                                    iDal.SetParameter(_UpdateCommand, _Model.UpdateTime, (Int16)_Model.Tag, _Model.UUID);
                                    iDal.ExecuteNonQuery(_UpdateCommand);
                                }

                                // Hard-deleted and soft-deleted windows both mark their group for
                                // the repeat check and the tree refresh.
                                _ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
                                _TreeStatus.Add(EDataType.高级窗体, _Model.GroupUUID);
                            }

                            Interlocked.Increment(ref _TaskCurrentCount);
                        }
                    }
                });

                // Runs before the cancel check, so a cancelled run has still done the check. The
                // rollback below then discards its effects.
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0) { RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList()); }
                if (aComm.IsCancel || _TaskResult == false) { _DBHelper.Rollback(); return false; }
                _DBHelper.Commit();
                // The grid removals queued above take effect only after the database commit.
                _GridAgent.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception aERROR)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(aERROR);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
#endif
    }
}
