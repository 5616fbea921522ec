/*
 * Copies short guide rows into new places and either removes the originals or tags them as
 * deleted, inside database transactions. Each public entry point that owns its work opens a
 * DBHelper transaction and creates grid-index and tree-status factories. It splits the UUID list
 * into chunks for Parallel.ForEach, and the workers share one state object with the _TaskResult
 * flag, progress counters and parent-group dictionary. After the workers it rolls back on cancel
 * or failure, or commits the database, then the grid index, then the tree status.
 * ParentDeleteReAdd and ParentPaste instead use the caller's connection and factories. RepeatValid
 * checks the touched groups for duplicates unless EditorConfig.IgnoreRepeatCheck is nonzero.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading.Tasks;
using System.Collections.Concurrent;
using System.Linq;
using App.Logging;
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.SQL.Enum;

namespace Editor.BLL.EditorDB
{
    public partial class BShortGuides
    {

        #region 删除再复制方法
           /// <summary>
           /// Runs MoveGuides over the selected UUIDs in parallel chunks inside one transaction,
           /// and returns true only if nothing cancelled or failed and the commits went through.
           /// </summary>
           [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool DeleteReAdd(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {

            // Every MoveGuides worker shares this state object, so the helper, factories and flags
            // must all be set before the parallel loop starts. The transaction begins before the
            // try, so the finally block covers every path after this point.
            DeleteReAddState _State = new DeleteReAddState();
            _State.aComm = aComm;
            _State.aKey = aKey;
            _State._DBHelper = new DBHelper(_State.aKey);
            _State._DBHelper.BeginTransaction();
            _State._GridAgent = new GridIndexFactory(_State.aKey);
            _State._TreeStatus = new TreeEditStatusFactory(_State.aKey);
            try
            {
                // Cancellation checked before any work; nothing has been written yet, so returning
                // false here leaves the database unchanged.
                if (_State.aComm.IsCancel)
                {
                    return false;
                }

                //子表数据，需要搜索此数据集
                _State._SelectColumns = new SqlColumn[]{
                                                    new SqlColumn {ColumnName="UUID", TableName= JW_ShortGuides.TableName},
                                                    new SqlColumn {ColumnName="PlanUUID", TableName= JW_ShortGuides.TableName},
                                                    new SqlColumn {ColumnName="ParentGUID", TableName= JW_ShortGuides.TableName},
                                                    new SqlColumn {ColumnName="GroupUUID", TableName= JW_ShortGuides.TableName},
                                                    new SqlColumn {ColumnName="Text", TableName= JW_ShortGuides.TableName},
                                                    new SqlColumn {ColumnName="Tag", TableName= JW_ShortGuides.TableName}
                };

                //子表数据的更新字段
                _State._UpdateColumns = new string[] { "Tag", "LastUpdateTime" };

                // The total counts one unit per selected UUID, and the current count starts at
                // zero for this run.
                _State._TaskTotalCount = aSelectUuids.Count;
                _State._TaskCurrentCount = 0;

                // Starts true; any worker may clear it, and it is read only after every chunk has
                // finished, to choose between rollback and commit.
                _State._TaskResult = true;

                // Parallel.ForEach returns only after every chunk has run, so the checks below see
                // the final flag. Unlike the paste paths, no MaxDegreeOfParallelism is set here,
                // so the default scheduler limits concurrency.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount), new Action<List<long>>(_State.MoveGuides));

                // Cancel is checked again because it may have been raised while workers ran. Work
                // from chunks that completed is discarded with the rest.
                if (_State.aComm.IsCancel || !_State._TaskResult)
                {
                    _State._DBHelper.Rollback();
                    return false;
                }

                // The database commits first, so the grid-index and tree-status commits run only
                // once the rows are durable. If Commit throws, the catch rolls back and neither
                // factory commits.
                _State._DBHelper.Commit();
                _State._GridAgent.Commit();
                _State._TreeStatus.Commit();
                return true;
            }
            catch (Exception e)
            {
                // Worker exceptions come out of Parallel.ForEach wrapped in an AggregateException
                // and land here, so a failure in any one chunk rolls back the whole batch.
                _State._DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(e);
                return false;
            }
            finally
            {
                // The writer is released on every path, including the early cancel return, which
                // makes no Rollback call; the release rolls its transaction back.
                _State._DBHelper.ReleaseWriter();
            }
        }
        /// <summary>
        /// For every guide in aOldGroupUUID, inserts a copy under aNewPlanUUID and aNewGroupUUID
        /// with a fresh UUID, then deletes or tags the original. It runs on the caller's connection
        /// and factories and never commits or rolls back, so the caller owns the transaction and
        /// any rows already written if this returns false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool ParentDeleteReAdd(TaskCommand aComm, DbConnection aConn, DBKey aKey,
            GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus,
            long aOldGroupUUID, long aNewPlanUUID, long aNewGroupUUID)
        {
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                // Only three columns are read: UUID identifies the source row for the copy
                // command, Tag picks delete or tag, and GroupUUID feeds the duplicate check.
                var _SelectColumns = new SqlColumn[]{
                                                    new SqlColumn {ColumnName="UUID", TableName= JW_ShortGuides.TableName},
                                                    new SqlColumn {ColumnName="GroupUUID", TableName= JW_ShortGuides.TableName},
                                                    new SqlColumn {ColumnName="Tag", TableName= JW_ShortGuides.TableName}
                };
                // The update command writes only these two columns; the row's other fields stay as
                // stored.
                string[] _UpdateColumns = new string[] { "Tag", "LastUpdateTime" };

                //记录修改的，用于重复判断
                //key，group,value,Group
                ConcurrentDictionary<long, long> tGroupUuids = new ConcurrentDictionary<long, long>();

                List<SqlWhere> _SqlWheres = new List<SqlWhere>();
                // The single condition limits the read to rows whose GroupUUID equals
                // aOldGroupUUID.
                SqlWhere _SqlWhere = shortGuidesDal.GetWhereEqual(ESqlConnectionSign.And, "GroupUUID", aOldGroupUUID);
                _SqlWheres.Add(_SqlWhere);

                // The update and delete commands are built once with a placeholder 0 and reused
                // for every row; only their UUID parameter changes per row.
                using (DbCommand tSelectDbCommand = shortGuidesDal.GetSelectCommand(aConn, _SqlWheres, null, null, _SelectColumns))
                {
                    using (DbCommand tUpdateDbCommand = shortGuidesDal.GetUpdateCommand(aConn, 0, _UpdateColumns))
                    {
                        using (DbCommand tDeleteDbCommand = shortGuidesDal.GetDeleteCommand(aConn, 0))
                        {

                            using (DbDataReader tDataReaer = shortGuidesDal.ExecuteReader(tSelectDbCommand))
                            {
                                // A null reader is treated as an empty group, which still skips
                                // the duplicate check and returns true.
                                if (tDataReaer != null)
                                {
                                    while (tDataReaer.Read())
                                    {
                                        // Cancelling mid-read returns false, but copies and
                                        // deletes done for earlier rows stay on the caller's
                                        // connection until the caller rolls back. The using blocks
                                        // still dispose the reader and the commands.
                                        if (aComm.IsCancel)
                                        {
                                            return false;
                                        }
                                        MShortGuides _M = new MShortGuides();
                                        ReaderToModel(tDataReaer, _M, _SelectColumns);

                                        // Each copy gets its own new UUID from GuidFactory for
                                        // this key, so copies never share the source UUID.
                                        long _NewUUID = GuidFactory.GetGuid(aKey);

                                        // The copy command receives only the source UUID and the
                                        // target plan, group and new UUID.
                                        var tInsertCommand = shortGuidesDal.GetCopyCommand(aConn, _M.UUID, aNewPlanUUID, 0, aNewGroupUUID, 0, _NewUUID);
                                        shortGuidesDal.ExecuteNonQuery(tInsertCommand);

                                        // The copy is registered in the grid index under the new
                                        // group before the original is handled, whichever branch
                                        // follows.
                                        aGridAgent.Add(EDataType.ShortGuides, aNewGroupUUID, _NewUUID);

                                        // Rows tagged Add are removed outright from both the grid
                                        // index and the table. Any other row is kept and tagged
                                        // Delete with the current time, so it stays in the table
                                        // with that tag.
                                        if (_M.Tag == ETagType.Add)
                                        {
                                            aGridAgent.Delete(EDataType.ShortGuides, _M.UUID);

                                            shortGuidesDal.SetParameter(tDeleteDbCommand, "UUID", _M.UUID);
                                            shortGuidesDal.ExecuteNonQuery(tDeleteDbCommand);
                                        }
                                        else
                                        {
                                            _M.Tag = ETagType.Delete;
                                            _M.LastUpdateTime = DateTime.Now;
                                            shortGuidesDal.SetParameter(tUpdateDbCommand, "UUID", _M.UUID);
                                            // The UUID parameter set just above selects the row;
                                            // this call fills the Tag and LastUpdateTime values
                                            // from the model.
                                            shortGuidesDal.SetParameter(tUpdateDbCommand, _M, _UpdateColumns);
                                            shortGuidesDal.ExecuteNonQuery(tUpdateDbCommand);

                                        }

                                        // The old group is recorded here, not the new one: the
                                        // duplicate check and the tree status both refer to the
                                        // group the rows left.
                                        tGroupUuids[_M.GroupUUID] = _M.GroupUUID;
                                        aTreeStatus.Add(EDataType.ShortGuides, _M.GroupUUID);
                                    }
                                }
                            }
                        }
                    }
                }

                //校验
                if (EditorConfig.IgnoreRepeatCheck == 0 && tGroupUuids.Count > 0)
                {
                    // Any exception RepeatValid raises is caught below and turns into false, still
                    // without a rollback here.
                    RepeatValid(aConn, tGroupUuids.Keys.ToList());
                }

                // Returns true even when the group had no rows.
                return true;
            }
            catch (Exception e)
            {
                // Only logs and returns false; undoing writes is left to the caller that owns the
                // connection.
                LogContext.GetLogger().Print.Error(e);
                return false;
            }
        }
        #endregion

        #region 粘贴方法
          /// <summary>
          /// Chooses the paste path from aData.EditType. Each branch opens, commits or rolls back
          /// its own transaction.
          /// </summary>
          [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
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
                    case CopyCutPasteType.Copy:
                        // Equal keys mean the copied rows come from the same database as the
                        // target, so no second connection is needed.
                        if (aData.Key.Key == aKey.Key)
                        {
                            return PasteCopyWithinPlan(aComm, aKey, aNewGroupUUIDList, aData);
                        }
                        else
                        {
                            // Different keys mean the rows must be read through a separate source
                            // DBHelper.
                            return PasteCopyFromOtherPlan(aComm, aKey, aNewGroupUUIDList, aData);
                        }

                    case CopyCutPasteType.Cut:
                        return PasteCut(aComm, aKey, aNewGroupUUIDList, aData);

                    default:
                        // Any other edit type does nothing and reports success.
                        return true;

                }
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return false;
            }
        }

        /// <summary>
        /// Pastes cut guides into each target group in turn, using a CopyGuidesToGroupWorker per
        /// group. Groups run one after another; chunks within a group run in parallel, and all of
        /// it sits in one transaction.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool PasteCut(TaskCommand aComm, DBKey aKey, List<long> aTargetGroupUUIDs, CopyCutPasteModel aData)
        {

            // One state object is shared by the workers of every target group, so _TaskResult, the
            // counters and _ParentDic accumulate across groups.
            CopyGuidesState _State = new CopyGuidesState();
            _State.aComm = aComm;
            _State.aKey = aKey;
            _State._DBHelper = new DBHelper(_State.aKey);
            _State._DBHelper.BeginTransaction();
            _State._GridAgent = new GridIndexFactory(_State.aKey);
            _State._TreeStatus = new TreeEditStatusFactory(_State.aKey);
            try
            {
                if (_State.aComm.IsCancel)
                {
                    return false;
                }

                //插入
                _State._SelectColumns = new SqlColumn[]{
                                                    new SqlColumn {ColumnName="UUID", TableName= JW_ShortGuides.TableName},
                                                    new SqlColumn {ColumnName="PlanUUID", TableName= JW_ShortGuides.TableName},
                                                    new SqlColumn {ColumnName="ParentGUID", TableName= JW_ShortGuides.TableName},
                                                    new SqlColumn {ColumnName="GroupUUID", TableName= JW_ShortGuides.TableName},
                                                    new SqlColumn {ColumnName="Text", TableName= JW_ShortGuides.TableName},
                                                    new SqlColumn {ColumnName="Tag", TableName= JW_ShortGuides.TableName}
                };

                // The shared state carries this column list to the workers.
                _State._UpdateColumns = new string[] { "Tag", "LastUpdateTime" };

                //校验 list
                _State._ParentDic = new ConcurrentDictionary<long, long>();

                // One unit per guide per target group. For example, 5 cut guides pasted into 3
                // groups gives a total of 15.
                _State._TaskTotalCount = aData.Indexs.Count * aTargetGroupUUIDs.Count;
                _State._TaskCurrentCount = 0;

                _State._TaskResult = true;

                //遍历目标目录
                foreach (long tTargetGroupUUID in aTargetGroupUUIDs)
                {
                    // A fresh worker per group shares the same state. The flag check stops the
                    // remaining groups once any earlier group failed or was cancelled.
                    CopyGuidesToGroupWorker tWorker = new CopyGuidesToGroupWorker();
                    tWorker.CopyState = _State;
                    if (!tWorker.CopyState._TaskResult || tWorker.CopyState.aComm.IsCancel)
                    {
                        break;
                    }

                    // The target group is read on the transaction's own connection and handed to
                    // the worker as the parent for its copies.
                    tWorker._ParentGroup = BGroup.GetByIndex(tWorker.CopyState._DBHelper.Conn, tTargetGroupUUID);

                    // At most 8 chunks run at once. The call blocks, so the next group starts only
                    // after this one is done.
                    Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aData.Indexs, EditorConfig.TaskCount), new ParallelOptions() { MaxDegreeOfParallelism = 8 }, new Action<List<long>>(tWorker.CopyGuidesToGroup));
                }

                //校验
                if (EditorConfig.IgnoreRepeatCheck == 0 && _State._ParentDic.Count > 0)
                {
                    // _ParentDic is filled only by the workers. The check runs before the cancel
                    // or failure test, so it runs even when the batch is about to be rolled back.
                    RepeatValid(_State._DBHelper.Conn, _State._ParentDic.Keys.ToList());
                }

                // Cancel or any worker failure undoes every group's writes together.
                if (_State.aComm.IsCancel || !_State._TaskResult)
                {
                    _State._DBHelper.Rollback();
                    return false;
                }

                // The commit order matches DeleteReAdd: database first, then grid index, then tree
                // status.
                _State._DBHelper.Commit();
                _State._GridAgent.Commit();
                _State._TreeStatus.Commit();
                return true;
            }
            catch (Exception e)
            {
                _State._DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(e);
                return false;
            }
            finally
            {
                // The writer is released on every path after the transaction began.
                _State._DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// Copies guides from another database (aData.Key) into groups of this one. Reads go
        /// through a source DBHelper that opens no transaction; only the target side is
        /// transactional, rolled back and released.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool PasteCopyFromOtherPlan(TaskCommand aComm, DBKey aKey, List<long> aTargetGroupUUIDs, CopyCutPasteModel aData)
        {
            CopyTaskContext _Context = new CopyTaskContext();
            _Context.aComm = aComm;
            _Context.aKey = aKey;
            // No transaction is begun on the source helper; only the target helper's transaction
            // is committed or rolled back below.
            _Context._SourceDBHelper = new DBHelper(aData.Key);
            _Context._TargetDBHelper = new DBHelper(_Context.aKey);
            _Context._TargetDBHelper.BeginTransaction();
            _Context._GridAgent = new GridIndexFactory(_Context.aKey);
            // Kept outside the shared context and updated only on this thread, after each group's
            // parallel loop.
            var _TreeStatus = new TreeEditStatusFactory(_Context.aKey);
            // Both strings are built from DafaultValueConfig.DefaultXLPara with the target key and
            // the values 1 and 2 respectively, and are handed to the workers through the context.
            _Context._PCPara = string.Format(DafaultValueConfig.DefaultXLPara, _Context.aKey.Key, 1);
            _Context._MPara = string.Format(DafaultValueConfig.DefaultXLPara, _Context.aKey.Key, 2);
            // These string-table entries are placed on the context as _ValidColumns for the
            // workers.
            _Context._ValidColumns = new List<string>() {
                StringTable.StringTable.Get(65992), StringTable.StringTable.Get(66006), StringTable.StringTable.Get(66020), StringTable.StringTable.Get(66034),
                StringTable.StringTable.Get(66134), StringTable.StringTable.Get(66148), StringTable.StringTable.Get(66162), StringTable.StringTable.Get(66176),
                StringTable.StringTable.Get(66276), StringTable.StringTable.Get(66290), StringTable.StringTable.Get(66304), StringTable.StringTable.Get(66318)
            };
            try
            {
                if (_Context.aComm.IsCancel)
                {
                    return false;
                }

                //校验 list
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();

                // One unit per guide per target group, as in PasteCut.
                _Context._TaskTotalCount = aData.Indexs.Count * aTargetGroupUUIDs.Count;
                _Context._TaskCurrentCount = 0;

                _Context._TaskResult = true;
                //遍历目标目录
                foreach (long tTargetGroupUUID in aTargetGroupUUIDs)
                {
                    // A new group state per target shares the single context, so a failure in one
                    // group ends the loop at the next iteration.
                    CopyFromOtherPlanGroupState tGroupState = new CopyFromOtherPlanGroupState();
                    tGroupState.Context = _Context;
                    if (!tGroupState.Context._TaskResult || tGroupState.Context.aComm.IsCancel)
                    {
                        break;
                    }

                    // The parent group is read through the target connection, inside the open
                    // transaction.
                    tGroupState._ParentGroup = BGroup.GetByIndex(tGroupState.Context._TargetDBHelper.Conn, tTargetGroupUUID);

                    // At most 8 chunks at once; returns only after the group's chunks are all
                    // done.
                    Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aData.Indexs, EditorConfig.TaskCount), new ParallelOptions() { MaxDegreeOfParallelism = 8 }, new Action<List<long>>(tGroupState.CopyToTarget));

                    // Runs after the group's chunks finish, even if one of them cleared
                    // _TaskResult. Because the dictionary's key and value are the same UUID, a
                    // target group listed twice is recorded once.
                    _TreeStatus.Add(EDataType.ShortGuides, tGroupState._ParentGroup.UUID);
                    _ParentDic[tGroupState._ParentGroup.UUID] = tGroupState._ParentGroup.UUID;
                }

                //校验
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    // The duplicate check runs against the target database, where the new rows
                    // live.
                    RepeatValid(_Context._TargetDBHelper.Conn, _ParentDic.Keys.ToList());
                }

                // Only the target transaction is rolled back; the source side was only read.
                if (_Context.aComm.IsCancel || !_Context._TaskResult)
                {
                    _Context._TargetDBHelper.Rollback();
                    return false;
                }

                // The database commit comes before the grid-index and tree-status commits,
                // matching the other paths.
                _Context._TargetDBHelper.Commit();
                _Context._GridAgent.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception e)
            {
                // Any exception, including wrapped worker exceptions, undoes the whole paste into
                // every target group.
                _Context._TargetDBHelper.Rollback();
                LogContext.GetLogger().Print.Error(e);
                return false;
            }
            finally
            {
                // Only the target helper's writer is released here.
                _Context._TargetDBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// Copies guides into target groups of the same database. The select list holds just UUID
        /// and Tag, and CopyWithinPlanGroupState workers share this state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool PasteCopyWithinPlan(TaskCommand aComm, DBKey aKey, List<long> aTargetGroupUUIDs, CopyCutPasteModel aData)
        {
            // This state object is the context for every group's workers, so its flags and
            // _ParentDic span all targets.
            GroupMoveGuidesState _State = new GroupMoveGuidesState();
            _State.aComm = aComm;
            _State.aKey = aKey;
            _State._DBHelper = new DBHelper(_State.aKey);
            _State._DBHelper.BeginTransaction();
            _State._GridAgent = new GridIndexFactory(_State.aKey);
            _State._TreeStatus = new TreeEditStatusFactory(_State.aKey);
            try
            {
                if (_State.aComm.IsCancel)
                {
                    return false;
                }


                //insert
                _State._SelectColumns = new SqlColumn[]{
                                                    new SqlColumn {ColumnName="UUID", TableName= JW_ShortGuides.TableName},
                                                    new SqlColumn {ColumnName="Tag", TableName= JW_ShortGuides.TableName}
                };

                //校验 list
                _State._ParentDic = new ConcurrentDictionary<long, long>();

                // One unit per guide per target group; for example, 4 guides into 2 groups gives
                // 8.
                _State._TaskTotalCount = aData.Indexs.Count * aTargetGroupUUIDs.Count;
                _State._TaskCurrentCount = 0;

                _State._TaskResult = true;
                //遍历目标目录
                foreach (long tTargetGroupUUID in aTargetGroupUUIDs)
                {
                    // A fresh group state per target shares the same context; the check stops
                    // further groups after a failure or cancel.
                    CopyWithinPlanGroupState tGroupState = new CopyWithinPlanGroupState();
                    tGroupState.Context = _State;
                    if (!tGroupState.Context._TaskResult || tGroupState.Context.aComm.IsCancel)
                    {
                        break;
                    }

                    // The parent group is looked up on the same connection that holds the
                    // transaction.
                    tGroupState._ParentGroup = BGroup.GetByIndex(tGroupState.Context._DBHelper.Conn, tTargetGroupUUID);

                    // At most 8 chunks of aData.Indexs are copied at once into this group before
                    // the loop moves on.
                    Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aData.Indexs, EditorConfig.TaskCount), new ParallelOptions() { MaxDegreeOfParallelism = 8 }, new Action<List<long>>(tGroupState.CopyGuides));
                }

                //校验
                if (EditorConfig.IgnoreRepeatCheck == 0 && _State._ParentDic.Count > 0)
                {
                    // As in PasteCut, the duplicate check uses groups the workers recorded and
                    // runs before the rollback decision.
                    RepeatValid(_State._DBHelper.Conn, _State._ParentDic.Keys.ToList());
                }

                if (_State.aComm.IsCancel || !_State._TaskResult)
                {
                    _State._DBHelper.Rollback();
                    return false;
                }

                _State._DBHelper.Commit();
                _State._GridAgent.Commit();
                _State._TreeStatus.Commit();
                return true;
            }
            catch (Exception e)
            {
                _State._DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(e);
                return false;
            }
            finally
            {
                _State._DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// Dispatches a paste of one group's guides that runs on the caller's connection and
        /// factories: Copy goes to CopyGuidesOnly, Cut to CopyGuidesWithTagUpdate, and any other
        /// type returns true. No transaction is opened or ended here, and an exception is logged
        /// and turned into false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool ParentPaste(TaskCommand aComm, DbConnection aConn, DBKey aKey,
            GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus,
            CopyCutPasteType aEditType, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {

            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                switch (aEditType)
                {
                    case CopyCutPasteType.Copy:
                        return CopyGuidesOnly(aComm, aConn, aKey, aGridAgent, aTreeStatus, aOldGroupUUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID);

                    case CopyCutPasteType.Cut:
                        return CopyGuidesWithTagUpdate(aComm, aConn, aKey, aGridAgent, aTreeStatus, aOldGroupUUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID);
                    default:
                        return true;
                }
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return false;
            }
        }
        #endregion
    }

}
