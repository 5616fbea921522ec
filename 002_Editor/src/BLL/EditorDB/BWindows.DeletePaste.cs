/*
 * Rewrites window records in bulk. It can delete and re-add a selection, move the windows of one
 * group under a new plan and group, or paste copied or cut windows into one or more target groups.
 * Each top-level entry point opens a DBHelper with a transaction on the target database and builds
 * a state object shared by all workers, holding the column lists, progress counters and a success
 * flag. It then splits the UUIDs into chunks and runs them through Parallel.ForEach against worker
 * methods on that state. After the parallel passes return, it either commits the database, then
 * the grid index factory, then the tree edit status factory, or rolls back when the task was
 * cancelled or the success flag is false. ParentDeleteReAdd and ParentPaste instead run on a
 * connection and factories supplied by the caller, and they never commit or roll back.
 */
using App.Logging;
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Editor.BLL.EditorDB
{
    public partial class BWindows
    {
        /// <summary>
        /// 窗户/幕墙-批量删除并新建
        /// </summary>
        /// <param name="aComm">任务</param>
        /// <param name="aKey">数据库</param>
        /// <param name="aSelectUuids">构件UUID表</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DeleteReAdd(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            // Every parallel chunk shares this context, so all writes for the selection go through
            // this one DBHelper and its transaction, and the grid and tree factories hold their
            // changes until the final commit. The transaction begins before the try block, so if
            // BeginTransaction itself throws, neither the catch nor the finally below runs.
            DeleteReAddContext tContext = new DeleteReAddContext();
            tContext.aComm = aComm;
            tContext.aKey = aKey;
            tContext._DBHelper = new DBHelper(tContext.aKey);
            tContext._DBHelper.BeginTransaction();
            tContext._GridAgent = new Factory.GridIndexFactory(tContext.aKey);
            tContext._TreeStatus = new Factory.TreeEditStatusFactory(tContext.aKey);

            try
            {
                // Returning here still runs the finally block, whose ReleaseWriter rolls back the
                // transaction opened above.
                if (tContext.aComm.IsCancel) return false;

                #region 筛选列
                // Only these six columns are loaded per selected record, so anything more the
                // worker needs from a row has to be added to this list.
                tContext._SelectColumns = new SqlColumn[]
                {
                    new SqlColumn{ ColumnName = Editor.Domain.EditorDB.TableColumn.CWindows.UUID, TableName = JW_Windows.TableName },
                    new SqlColumn{ ColumnName = Editor.Domain.EditorDB.TableColumn.CWindows.PlanUUID, TableName = JW_Windows.TableName },
                    new SqlColumn{ ColumnName = Editor.Domain.EditorDB.TableColumn.CWindows.PlanID, TableName = JW_Windows.TableName },
                    new SqlColumn{ ColumnName = Editor.Domain.EditorDB.TableColumn.CWindows.GroupUUID, TableName = JW_Windows.TableName },
                    new SqlColumn{ ColumnName = Editor.Domain.EditorDB.TableColumn.CWindows.GroupID, TableName = JW_Windows.TableName },
                    new SqlColumn{ ColumnName = Editor.Domain.EditorDB.TableColumn.CWindows.Tag, TableName = JW_Windows.TableName },
                };
                #endregion

                #region 更新列
                // This list limits writes on existing rows to Tag and LastUpdateTime, the same
                // pair ParentDeleteReAdd writes when it retags a kept record as Delete.
                tContext._UpdateColumns = new string[] { Editor.Domain.EditorDB.TableColumn.CWindows.Tag, Editor.Domain.EditorDB.TableColumn.CWindows.LastUpdateTime };
                #endregion

                #region 进度条
                // Progress counts one step per selected UUID, so a selection of 40 gives 40 steps.
                // _TaskResult starts true and is read after the parallel pass to choose between
                // commit and rollback.
                tContext._TaskTotalCount = aSelectUuids.Count;
                tContext._TaskCurrentCount = 0;
                tContext._TaskResult = true;
                #endregion

                // TaskSplitHelper groups the UUIDs by EditorConfig.TaskCount, and each group goes
                // to DeleteAndReAddWindows on the shared context, with no cap on parallelism here,
                // unlike the paste paths. Parallel.ForEach returns only after every chunk has
                // finished, and an exception from any chunk arrives wrapped in an
                // AggregateException, which the catch below handles.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount), tContext.DeleteAndReAddWindows);

                // Cancellation is checked again because it can be raised while the chunks run.
                // Either cancellation or a false _TaskResult discards the writes of all chunks
                // together.
                if (tContext.aComm.IsCancel || !tContext._TaskResult)
                {
                    tContext._DBHelper.Rollback();
                    return false;
                }
                // The database commit comes first, so the grid index and tree status commits are
                // reached only after it has returned without throwing.
                tContext._DBHelper.Commit();
                tContext._GridAgent.Commit();
                tContext._TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including one from Commit or from a chunk, rolls back the whole
                // transaction and is logged, and the caller only sees false.
                tContext._DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                // Runs on every exit path: the early cancel return, the rollback branch, the
                // commit branch and the catch.
                tContext._DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 窗户/幕墙-批量删除并新建
        /// </summary>
        /// <param name="aComm">任务</param>
        /// <param name="aConn">连接对象</param>
        /// <param name="aKey">数据库</param>
        /// <param name="aGridAgent">网格流水账</param>
        /// <param name="aTreeStatus">树状态</param>
        /// <param name="aOldGroupUUID">旧构件UUID</param>
        /// <param name="aNewPlanUUID">新归属平面UUID</param>
        /// <param name="aNewGroupUUID">新构件UUID</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParentDeleteReAdd(TaskCommand aComm, DbConnection aConn, DBKey aKey, Factory.GridIndexFactory aGridAgent, Factory.TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewGroupUUID)
        {
            // Opens no transaction and commits nothing, so committing or undoing the copies and
            // retirements made here on aConn is the caller's job. A false result, from
            // cancellation or a logged exception, can leave rows already copied on that
            // connection.
            try
            {
                if (aComm.IsCancel) return false;

                #region 创建关联构件
                // UUID, GroupUUID and Tag are enough here, because the copy command takes the old
                // UUID and the Tag alone decides between deleting and retagging the old row.
                SqlColumn[] tColumns = new SqlColumn[]
                {
                    new SqlColumn{ ColumnName = Editor.Domain.EditorDB.TableColumn.CWindows.UUID, TableName = JW_Windows.TableName },
                    new SqlColumn{ ColumnName = Editor.Domain.EditorDB.TableColumn.CWindows.GroupUUID, TableName = JW_Windows.TableName },
                    new SqlColumn{ ColumnName = Editor.Domain.EditorDB.TableColumn.CWindows.Tag, TableName = JW_Windows.TableName },
                };
                // The update and delete commands are built once with 0 as a placeholder UUID and
                // pointed at each row with SetParameter, so one pair of commands serves the whole
                // loop.
                string[] tUpdateColumns = new string[] { Editor.Domain.EditorDB.TableColumn.CWindows.Tag, Editor.Domain.EditorDB.TableColumn.CWindows.LastUpdateTime };
                // Keyed and valued by the same UUID, so it works as a set. Because the select
                // filters on aOldGroupUUID, it ends up holding at most that one group.
                ConcurrentDictionary<long, long> tAllGroup = new ConcurrentDictionary<long, long>();

                List<SqlWhere> tWheres = new List<SqlWhere>();
                SqlWhere tWhere = windowsDal.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CWindows.GroupUUID, aOldGroupUUID);
                tWheres.Add(tWhere);

                using (DbCommand tSelectCmd = windowsDal.GetSelectCommand(aConn, tWheres, null, null, tColumns))
                using (DbCommand tUpdateCmd = windowsDal.GetUpdateCommand(aConn, 0, tUpdateColumns))
                using (DbCommand tDeleteCmd = windowsDal.GetDeleteCommand(aConn, 0))
                using (DbDataReader tReader = windowsDal.ExecuteReader(tSelectCmd))
                {
                    // A null reader counts as no rows: nothing is copied, tAllGroup stays empty,
                    // the duplicate check is skipped and the method returns true.
                    if (tReader != null)
                    {
                        while (tReader.Read())
                        {
                            // Cancellation is checked on each row. Returning here disposes the
                            // reader and commands through the using blocks, but rows already
                            // processed stay written on the caller's connection.
                            if (aComm.IsCancel) return false;
                            MWindows tReAdd = new MWindows();
                            ReaderToModel(tReader, tReAdd, tColumns);

                            // Each copy gets a fresh UUID from GuidFactory for this database. The
                            // copy command gets the old UUID, the new plan UUID and the new group
                            // UUID, with 0 in the two remaining slots.
                            long tNewUUID = GuidFactory.GetGuid(aKey);
                            DbCommand tReAddCmd = windowsDal.GetCopyCommand(aConn, tReAdd.UUID, aNewPlanUUID, 0, aNewGroupUUID, 0, tNewUUID);
                            windowsDal.ExecuteNonQuery(tReAddCmd);

                            // The copy is entered in the grid index under the new group before the
                            // old record is dealt with.
                            aGridAgent.Add(EDataType.Windows, aNewGroupUUID, tNewUUID);
                            if (tReAdd.Tag == ETagType.Add)
                            {
                                aGridAgent.Delete(EDataType.Windows, tReAdd.UUID);
                                windowsDal.SetParameter(tDeleteCmd, Editor.Domain.EditorDB.TableColumn.CWindows.UUID, tReAdd.UUID);
                                // An added record is removed outright and dropped from the grid
                                // index; any other record is kept but tagged Delete so the
                                // deletion can be tracked. Either way the re-added copy already
                                // exists under the new group, so the old row is only retired after
                                // the copy is written.
                                windowsDal.ExecuteNonQuery(tDeleteCmd);
                            }
                            else
                            {
                                // Written through tUpdateCmd, whose column list is only Tag and
                                // LastUpdateTime, so the rest of the kept row is unchanged.
                                tReAdd.Tag = ETagType.Delete;
                                tReAdd.LastUpdateTime = DateTime.Now;
                                windowsDal.SetParameter(tUpdateCmd, Editor.Domain.EditorDB.TableColumn.CWindows.UUID, tReAdd.UUID);
                                windowsDal.SetParameter(tUpdateCmd, tReAdd, tUpdateColumns);
                                windowsDal.ExecuteNonQuery(tUpdateCmd);
                            }
                            // The old group, not the new one, goes into tAllGroup and the tree
                            // status, so the duplicate check and the tree refresh cover the group
                            // the windows left.
                            tAllGroup[tReAdd.GroupUUID] = tReAdd.GroupUUID;
                            aTreeStatus.Add(EDataType.Windows, tReAdd.GroupUUID);
                        }
                    }
                }
                // RepeatValid is skipped when EditorConfig.IgnoreRepeatCheck is nonzero or when no
                // row was read.
                if (EditorConfig.IgnoreRepeatCheck == 0 && tAllGroup.Count() > 0)
                    RepeatValid(aConn, tAllGroup.Keys.ToList());
                #endregion

                return true;
            }
            catch (Exception ex)
            {
                // The exception is logged and reported as false, with no rollback here, since this
                // method began no transaction.
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 窗户/幕墙-复制/剪切
        /// </summary>
        /// <param name="aComm">任务</param>
        /// <param name="aKey">目标数据库</param>
        /// <param name="aNewGroupUUIDList">目标构件UUID表</param>
        /// <param name="aData">Model</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Paste(TaskCommand aComm, DBKey aKey, List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
        {
            // Chooses the paste path from the edit type and from whether the source and target
            // database keys match.
            try
            {
                if (aComm.IsCancel) return false;
                switch (aData.EditType)
                {
                    case CopyCutPasteType.Cut:
                        // For example, a Cut whose source key equals aKey.Key stays in one
                        // database and goes to PasteWithinDatabase. A Cut from another key goes to
                        // PasteCutD2D, which opens the source database alongside the target.
                        if (aData.Key.Key == aKey.Key)
                            return PasteWithinDatabase(aComm, aKey, aNewGroupUUIDList, aData);
                        else return PasteCutD2D(aComm, aKey, aNewGroupUUIDList, aData);
                    // A Copy always takes PasteCopyD2D, whether or not the source key matches the
                    // target.
                    case CopyCutPasteType.Copy:
                        return PasteCopyD2D(aComm, aKey, aNewGroupUUIDList, aData);
                    // Any other edit type does nothing and reports success.
                    default: return true;
                }
            }
            catch (Exception ex)
            {
                // Catches what escapes the chosen path, such as a failure while that path opens
                // its DBHelper or transaction before it enters its own try block.
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// 复制：XL库->XL库
        /// </summary>
        /// <param name="aComm">任务</param>
        /// <param name="aKey">目标数据库</param>
        /// <param name="aData">Model</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool PasteCopyD2D(TaskCommand aComm, DBKey aKey, List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
        {
            // One state object serves every target group: one DBHelper and transaction on the
            // target database, the grid and tree factories, the column lists, the parent
            // dictionary and the progress counters.
            CopyWindowsState tState = new CopyWindowsState();
            tState.aComm = aComm;
            tState.aKey = aKey;
            tState._DBHelper = new DBHelper(tState.aKey);
            tState._DBHelper.BeginTransaction();
            tState._GridAgent = new Factory.GridIndexFactory(tState.aKey);
            tState._TreeStatus = new Factory.TreeEditStatusFactory(tState.aKey);
            try
            {
                if (tState.aComm.IsCancel) return false;

                #region 筛选列
                tState._SelectColumns = new SqlColumn[]
                {
                    new SqlColumn{ ColumnName = Editor.Domain.EditorDB.TableColumn.CWindows.UUID, TableName = JW_Windows.TableName },
                    new SqlColumn{ ColumnName = Editor.Domain.EditorDB.TableColumn.CWindows.PlanUUID, TableName = JW_Windows.TableName },
                    new SqlColumn{ ColumnName = Editor.Domain.EditorDB.TableColumn.CWindows.PlanID, TableName = JW_Windows.TableName },
                    new SqlColumn{ ColumnName = Editor.Domain.EditorDB.TableColumn.CWindows.GroupUUID, TableName = JW_Windows.TableName },
                    new SqlColumn{ ColumnName = Editor.Domain.EditorDB.TableColumn.CWindows.GroupID, TableName = JW_Windows.TableName },
                    new SqlColumn{ ColumnName = Editor.Domain.EditorDB.TableColumn.CWindows.Tag, TableName = JW_Windows.TableName },
                };
                #endregion

                #region 更新列
                tState._UpdateColumns = new string[] { Editor.Domain.EditorDB.TableColumn.CWindows.Tag, Editor.Domain.EditorDB.TableColumn.CWindows.LastUpdateTime };
                #endregion

                // Starts empty for the whole paste. After all groups are processed, its keys feed
                // the duplicate check, which is skipped if it is still empty.
                tState._ParentDic = new ConcurrentDictionary<long, long>();

                #region 进度条
                // Progress counts one step per source record per target group, so pasting 5
                // records into 3 groups gives 15 steps.
                tState._TaskTotalCount = aData.Indexs.Count * aNewGroupUUIDList.Count;
                tState._TaskCurrentCount = 0;
                tState._TaskResult = true;
                #endregion

                // Target groups are handled one after another, and only the chunks within a group
                // run in parallel. Each group gets a new worker that holds that group's parent
                // record and shares the common state.
                foreach (long tGroupUUID in aNewGroupUUIDList)
                {
                    CopyWindowsWorker tWorker = new CopyWindowsWorker();
                    tWorker.State = tState;
                    // A failure or cancellation in an earlier group stops the loop before the next
                    // group starts, and the method then goes on to roll back.
                    if (!tWorker.State._TaskResult || tWorker.State.aComm.IsCancel) break;
                    tWorker._ParentGroup = BGroup.GetByIndex(tWorker.State._DBHelper.Conn, tGroupUUID);
                    #region 多线程
                    // At most eight chunks of the source index list run at once, and
                    // Parallel.ForEach returns only when every chunk for this group is done.
                    Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aData.Indexs, EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 8 }, tWorker.CopyWindows);
                    #endregion
                }
                // The duplicate check runs on the transaction's connection before the commit
                // decision, and it runs even after a cancellation or failure, in which case the
                // rollback below follows it.
                if (EditorConfig.IgnoreRepeatCheck == 0 && tState._ParentDic.Count > 0)
                    RepeatValid(tState._DBHelper.Conn, tState._ParentDic.Keys.ToList());
                if (tState.aComm.IsCancel || !tState._TaskResult)
                {
                    tState._DBHelper.Rollback();
                    return false;
                }
                else
                {
                    // Same order as DeleteReAdd: the database first, then the grid index, then the
                    // tree status.
                    tState._DBHelper.Commit();
                    tState._GridAgent.Commit();
                    tState._TreeStatus.Commit();
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Covers exceptions from the workers, which Parallel.ForEach wraps in an
                // AggregateException, and from the duplicate check and Commit.
                tState._DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                tState._DBHelper.ReleaseWriter();
            }
        }
        /// <summary>
        /// 剪切：当前库->当前库
        /// </summary>
        /// <param name="aComm">任务</param>
        /// <param name="aKey">目标数据库</param>
        /// <param name="aData">Model</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool PasteWithinDatabase(TaskCommand aComm, DBKey aKey, List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
        {
            // Same flow as PasteCopyD2D, but with the group-copy state and worker. Paste sends a
            // cut here when the source and target keys match.
            CopyGroupState tState = new CopyGroupState();
            tState.aComm = aComm;
            tState.aKey = aKey;
            tState._DBHelper = new DBHelper(tState.aKey);
            tState._DBHelper.BeginTransaction();
            tState._GridAgent = new GridIndexFactory(tState.aKey);
            tState._TreeStatus = new TreeEditStatusFactory(tState.aKey);
            try
            {
                if (tState.aComm.IsCancel) return false;

                #region 筛选列
                // Only UUID and Tag are read here, and, unlike the copy path, no update column
                // list is set on the state.
                tState._SelectColumns = new SqlColumn[]
                {
                    new SqlColumn{ ColumnName = Editor.Domain.EditorDB.TableColumn.CWindows.UUID, TableName = JW_Windows.TableName },
                    new SqlColumn{ ColumnName = Editor.Domain.EditorDB.TableColumn.CWindows.Tag, TableName = JW_Windows.TableName },
                };
                #endregion
                tState._ParentDic = new ConcurrentDictionary<long, long>();

                #region 进度条
                // One step per source record per target group, the same count as the copy path.
                tState._TaskTotalCount = aData.Indexs.Count * aNewGroupUUIDList.Count;
                tState._TaskCurrentCount = 0;
                tState._TaskResult = true;
                #endregion

                foreach (long tGroupUUID in aNewGroupUUIDList)
                {
                    CopyGroupWorker tWorker = new CopyGroupWorker();
                    tWorker.State = tState;
                    if (!tWorker.State._TaskResult || tWorker.State.aComm.IsCancel) break;
                    tWorker._ParentGroup = BGroup.GetByIndex(tWorker.State._DBHelper.Conn, tGroupUUID);
                    #region 多线程
                    // Up to eight chunks run at once through CopyGroupWindows, and this call
                    // returns only when all chunks for this group have finished.
                    Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aData.Indexs, EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 8 }, tWorker.CopyGroupWindows);
                    #endregion
                }
                // The duplicate check runs before the commit decision, even when the paste was
                // cancelled or failed.
                if (EditorConfig.IgnoreRepeatCheck == 0 && tState._ParentDic.Count > 0)
                    RepeatValid(tState._DBHelper.Conn, tState._ParentDic.Keys.ToList());
                if (tState.aComm.IsCancel || !tState._TaskResult)
                {
                    tState._DBHelper.Rollback();
                    return false;
                }
                else
                {
                    tState._DBHelper.Commit();
                    tState._GridAgent.Commit();
                    tState._TreeStatus.Commit();
                    return true;
                }
            }
            catch (Exception ex)
            {
                tState._DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                tState._DBHelper.ReleaseWriter();
            }
        }
        /// <summary>
        /// 剪切：XL库->XL库
        /// </summary>
        /// <param name="aComm">任务</param>
        /// <param name="aKey">目标数据库</param>
        /// <param name="aData">Model</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool PasteCutD2D(TaskCommand aComm, DBKey aKey, List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
        {
            // Two helpers are opened: the source database on aData.Key and the target on aKey.
            // Only the target begins a transaction, and only the target is committed, rolled back
            // or released below.
            ImportWindowsState tState = new ImportWindowsState();
            tState.aComm = aComm;
            tState.aKey = aKey;
            tState._SourceDBHelper = new DBHelper(aData.Key);
            tState._TargetDBHelper = new DBHelper(tState.aKey);
            tState._TargetDBHelper.BeginTransaction();
            tState._GridAgent = new GridIndexFactory(tState.aKey);
            // Kept as a local rather than on the shared state, so the import workers cannot reach
            // it. It is filled here, once per target group, after that group's parallel pass.
            TreeEditStatusFactory tTreeStatus = new TreeEditStatusFactory(tState.aKey);
            try
            {
                if (tState.aComm.IsCancel) return false;

                // Two parameter strings are formatted from DafaultValueConfig.DefaultXLPara with
                // the target key and the values 1 and 2, and stored on the state for the import
                // workers.
                tState._PCPara = string.Format(DafaultValueConfig.DefaultXLPara, tState.aKey.Key, 1);
                tState._MPara = string.Format(DafaultValueConfig.DefaultXLPara, tState.aKey.Key, 2);
                // The four Url columns are handed to the import workers as the state's
                // _ValidColumns.
                tState._ValidColumns = new List<string> { Editor.Domain.EditorDB.TableColumn.CWindows.Url1, Editor.Domain.EditorDB.TableColumn.CWindows.Url2, Editor.Domain.EditorDB.TableColumn.CWindows.Url3, Editor.Domain.EditorDB.TableColumn.CWindows.Url4 };
                // Filled here after each group's pass rather than by the workers, and later used
                // as the set of groups for the duplicate check.
                ConcurrentDictionary<long, long> tParentDic = new ConcurrentDictionary<long, long>();

                #region 进度条
                // One step per source record per target group.
                tState._TaskTotalCount = aData.Indexs.Count * aNewGroupUUIDList.Count;
                tState._TaskCurrentCount = 0;
                tState._TaskResult = true;
                #endregion

                foreach (long tGroupUUID in aNewGroupUUIDList)
                {
                    AcrossDatabasesGroupContext tContext = new AcrossDatabasesGroupContext();
                    tContext.State = tState;
                    // A failure or cancellation in an earlier group stops the loop before this
                    // group is looked up or imported.
                    if (!tContext.State._TaskResult || tContext.State.aComm.IsCancel) break;

                    tContext._ParentGroup = BGroup.GetByIndex(tContext.State._TargetDBHelper.Conn, tGroupUUID);
                    #region 多线程
                    // Up to eight chunks of source indexes run at once through ImportWindows, and
                    // this call returns only when all of them are done.
                    Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aData.Indexs, EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 8 }, tContext.ImportWindows);
                    #endregion
                    // Only groups whose pass has run reach this point, so every group processed
                    // before a break is marked in the tree status and checked for duplicates, and
                    // a group skipped by the break is not.
                    tTreeStatus.Add(EDataType.Windows, tContext._ParentGroup.UUID);
                    tParentDic[tContext._ParentGroup.UUID] = tContext._ParentGroup.UUID;
                }
                // The duplicate check runs on the target connection inside the transaction, before
                // the commit decision.
                if (EditorConfig.IgnoreRepeatCheck == 0 && tParentDic.Count > 0)
                    RepeatValid(tState._TargetDBHelper.Conn, tParentDic.Keys.ToList());
                if (tState.aComm.IsCancel || !tState._TaskResult)
                {
                    tState._TargetDBHelper.Rollback();
                    return false;
                }
                else
                {
                    // The target database commits first, so the grid index and tree status commits
                    // are reached only if it returns without throwing.
                    tState._TargetDBHelper.Commit();
                    tState._GridAgent.Commit();
                    tTreeStatus.Commit();
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Only the target transaction is rolled back; the source helper was opened without
                // one.
                tState._TargetDBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                // Releases the target writer on every exit path. The source helper is not released
                // here.
                tState._TargetDBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 复制到父构件
        /// </summary>
        /// <param name="aComm">任务</param>
        /// <param name="aConn">连接对象</param>
        /// <param name="aKey">数据库</param>
        /// <param name="aGridAgent">网格流水账</param>
        /// <param name="aTreeStatus">树状态</param>
        /// <param name="aEditType">粘贴类型</param>
        /// <param name="aOldGroupUUID">旧构件UUID</param>
        /// <param name="aNewPlanUUID">新归属平面UUID</param>
        /// <param name="aNewGroupUUID">新构件UUID</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParentPaste(TaskCommand aComm, DbConnection aConn, DBKey aKey, Factory.GridIndexFactory aGridAgent, Factory.TreeEditStatusFactory aTreeStatus, CopyCutPasteType aEditType, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            try
            {
                // Like ParentDeleteReAdd, this method opens no transaction, so the caller commits
                // or rolls back whatever the chosen helper writes on aConn.
                if (aComm.IsCancel) return false;
                switch (aEditType)
                {
                    case CopyCutPasteType.Cut:
                        // A cut goes through the same-key path, which retires the source records,
                        // while a copy only appends the records; both receive the new plan and
                        // group by UUID and by ID.
                        return ParentPaste_Copy_SameKey(aComm, aConn, aKey, aGridAgent, aTreeStatus, aOldGroupUUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID);
                    case CopyCutPasteType.Copy:
                        return ParentPaste_Copy_Append(aComm, aConn, aKey, aGridAgent, aTreeStatus, aOldGroupUUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID);
                    // Any other edit type does nothing and reports success.
                    default: return true;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and reported as false, with no rollback, since the
                // connection and any transaction on it belong to the caller.
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
    }
}
