/*
 * Cuts or copies senior article detail rows and pastes them into target groups. PasteCut and
 * PasteCopy each open their own DBHelper transaction and resolve each target index to a group.
 * They copy every chosen source row into that group under a new UUID, record the copies in a grid
 * index and a tree edit status tracker, and commit the database before those trackers. A cut also
 * deletes unsaved source rows or marks saved ones Delete. ParentPaste pastes all rows of one group
 * on a connection and trackers the caller supplies, dispatching to ChildCut or ChildCopy, which
 * neither commit nor roll back; every path runs RepeatValid over the touched groups when
 * EditorConfig.IgnoreRepeatCheck is zero.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using App.Logging;

namespace Editor.BLL.EditorDB;

/// <summary>
/// element业务类
/// </summary>
public partial class BSeniorArticleDetail
{
    #region 公用方法

    #region 粘贴——剪切
    /// <summary>
    /// 剪切粘贴
    /// </summary>
    /// <param name="aComm">任务进程</param>
    /// <param name="aKey">当前数据源连接参数</param>
    /// <param name="aIndexs">编辑索引集合</param>
    /// <param name="aCopyCutPasteModel">粘贴model</param>
    /// <returns>粘贴是否成功</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static bool PasteCut(TaskCommand aComm, DBKey aKey, List<long> aIndexs, CopyCutPasteModel aCopyCutPasteModel)
    {
        // The helper holds the connection and the write transaction for the whole paste, and every
        // command below runs on dbHelper.Conn. So all copies, deletes and tag updates for every
        // target commit or roll back together.
        var dbHelper = new DBHelper(aKey);

        // The transaction begins before the try block, and the finally block releases the writer
        // on every exit path.
        dbHelper.BeginTransaction();
        // Both trackers collect their changes and are committed only after the database commit at
        // the end, so a failure or rollback leaves them uncommitted.
        var gridAgent = new GridIndexFactory(aKey);
        var treeStatus = new TreeEditStatusFactory(aKey);

        try
        {
            // Returning here still passes through finally, which releases the writer and so
            // rolls back the transaction begun above.
            if (aComm.IsCancel)
            {
                return false;
            }

            //查询列
            var selectColumns = new SqlColumn[]
            {
                new()
                {
                    // UUID identifies the row for the copy and for the delete or update, Tag
                    // chooses between delete and retag, and GroupUUID names the source group to
                    // record as changed.
                    ColumnName = nameof(JW_SeniorArticleDetail.UUID),
                    TableName = JW_SeniorArticleDetail.TableName
                },
                new()
                {
                    ColumnName = nameof(JW_SeniorArticleDetail.PlanUUID),
                    TableName = JW_SeniorArticleDetail.TableName
                },
                new()
                {
                    ColumnName = nameof(JW_SeniorArticleDetail.PlanID),
                    TableName = JW_SeniorArticleDetail.TableName
                },
                new()
                {
                    ColumnName = nameof(JW_SeniorArticleDetail.GroupUUID),
                    TableName = JW_SeniorArticleDetail.TableName
                },
                new()
                {
                    ColumnName = nameof(JW_SeniorArticleDetail.GroupID),
                    TableName = JW_SeniorArticleDetail.TableName
                },
                new()
                {
                    ColumnName = nameof(JW_SeniorArticleDetail.Tag),
                    TableName = JW_SeniorArticleDetail.TableName
                }
            };

            // Only the tag and the timestamp are written back to a cut source row; the update
            // command's UUID parameter is set again for each row.
            string[] updateColumns = { nameof(JW_SeniorArticleDetail.Tag), nameof(JW_SeniorArticleDetail.LastUpdateTime) }; //更新列

            // Used as a set of group UUIDs, with key equal to value. It gathers both target groups
            // and the groups the cut rows came from, and feeds RepeatValid after the loop.
            var parentDic = new ConcurrentDictionary<long, long>(); //收集变更的大类
            // Progress total is one step per source row per target; for example 3 source rows
            // pasted into 2 targets give 6 steps.
            var taskTotalCount = aCopyCutPasteModel.Indexs.Count * aIndexs.Count;
            var taskCurrentCount = 0;
            // Shared failure flag, read and written inside the batch lambda. Once it is false, the
            // remaining rows and targets are skipped and the transaction is rolled back below.
            var taskResult = true;

            // Each entry of aIndexs is a target group, and every source row is copied into each
            // target in turn.
            foreach (var index in aIndexs)
            {
                //取消
                if (!taskResult || aComm.IsCancel)
                {
                    break;
                }

                // The target group supplies the plan UUID, plan ID, group UUID and group ID
                // stamped on every pasted copy.
                var childPlanGroup = BGroup.GetByIndex(dbHelper.Conn, index);

                // Source rows are split into batches of EditorConfig.TaskCount, and the batches
                // run one at a time. Every batch shares the single dbHelper connection and its
                // open transaction.
                Parallel.ForEach(Editor.Domain.Common.TaskSplitHelper<long>.SplitCollectionsByPer(aCopyCutPasteModel.Indexs, EditorConfig.TaskCount),
                    new ParallelOptions { MaxDegreeOfParallelism = 1 },
                    indexs =>
                    {
                        // The commands are built once per batch and reused for each row by
                        // resetting the UUID parameter. The using declarations dispose them when
                        // the batch ends, including on an early return.
                        using var updateCommand = iObject.GetUpdateCommand(dbHelper.Conn, 0, updateColumns);
                        using var deleteCommand = iObject.GetDeleteCommand(dbHelper.Conn, 0);

                        foreach (var itemIndex in indexs)
                        {
                            //取消
                            if (!taskResult || aComm.IsCancel)
                            {
                                // Returning ends only this batch; each later batch starts, meets
                                // the same check on its first row and returns at once.
                                return;
                            }

                            try
                            {
                                // A null result skips both the copy and the source change, but the
                                // row still counts toward progress.
                                var model = GetByIndex(dbHelper.Conn, itemIndex, selectColumns);
                                if (model != null)
                                {
                                    // Each copy gets a new UUID, so pasting one source into two
                                    // targets yields two distinct rows.
                                    var pasteUUID = GuidFactory.GetGuid(aKey);
                                    // The copy command clones the source row under pasteUUID and
                                    // places the clone in the target plan and group.
                                    var copyCommand = iObject.GetCopyCommand(dbHelper.Conn, model.UUID, childPlanGroup.PlanUUID, childPlanGroup.PlanID, childPlanGroup.UUID, childPlanGroup.ID, pasteUUID);
                                    iObject.ExecuteNonQuery(copyCommand);
                                    // The new row is added to the target group's grid index, and
                                    // the target group is marked as edited in the tree status.
                                    gridAgent.Add(EDataType.SeniorArticleDetail, childPlanGroup.UUID, pasteUUID);
                                    treeStatus.Add(EDataType.SeniorArticleDetail, childPlanGroup.UUID);
                                    parentDic[childPlanGroup.UUID] = childPlanGroup.UUID;

                                    if (model.Tag == ETagType.Add)
                                    {
                                        // The unsaved row's grid entry is removed together with
                                        // the row itself.
                                        gridAgent.Delete(EDataType.SeniorArticleDetail, model.UUID);
                                        iObject.SetParameter(deleteCommand, nameof(JW_SeniorArticleDetail.UUID), model.UUID);
                                        iObject.ExecuteNonQuery(deleteCommand);
                                    }
                                    else
                                    {
                                        // A row that already exists in storage is only marked Delete
                                        // and stays in its old group until the changes are
                                        // committed elsewhere. A row still tagged Add was never
                                        // saved, so it is deleted outright.
                                        model.Tag = ETagType.Delete;
                                        model.LastUpdateTime = DateTime.Now;
                                        iObject.SetParameter(updateCommand, nameof(JW_SeniorArticleDetail.UUID), model.UUID);
                                        iObject.SetParameter(updateCommand, model, updateColumns);
                                        iObject.ExecuteNonQuery(updateCommand);
                                    }

                                    // The source group is recorded as changed as well, so it is
                                    // refreshed in the tree status and included in the duplicate
                                    // check.
                                    treeStatus.Add(EDataType.SeniorArticleDetail, model.GroupUUID);
                                    parentDic[model.GroupUUID] = model.GroupUUID;
                                }
                            }
                            catch (Exception ex)
                            {
                                // The exception is caught here so progress still advances. The
                                // flag alone stops further work and forces the rollback below.
                                taskResult = false;
                                LogContext.GetLogger().Print.Error(ex);
                            }

                            // The counter is incremented atomically. Each call reports the latest
                            // count it saw.
                            Interlocked.Increment(ref taskCurrentCount);
                            aComm.ReportValue(taskCurrentCount, taskTotalCount);
                        }
                    });
            }

            //忽略重复验证
            if (EditorConfig.IgnoreRepeatCheck == 0 && parentDic.Count > 0)
            {
                // Runs inside the open transaction and before the cancel check, over every group
                // touched by a copy or a cut source. It is skipped when nothing was pasted.
                RepeatValid(dbHelper.Conn, parentDic.Keys.ToList());
            }

            //取消
            if (aComm.IsCancel || !taskResult)
            {
                // A cancel or any row failure discards every copy and source change across all
                // targets, and the trackers stay uncommitted.
                dbHelper.Rollback();
                return false;
            }

            // The database commits first; the grid index and tree status are committed only once
            // that has succeeded.
            dbHelper.Commit();
            gridAgent.Commit();
            treeStatus.Commit();

            return true;
        }
        catch (Exception ex)
        {
            // Any exception outside the per-row handler rolls back the whole paste, for example
            // from the group lookup, the duplicate check or the commit.
            dbHelper.Rollback();
            LogContext.GetLogger().Print.Error(ex);
            return false;
        }
        finally
        {
            // Runs on every exit, including both early returns above.
            dbHelper.ReleaseWriter();
        }
    }
    #endregion

    #region 粘贴——复制
    /// <summary>
    /// 复制粘贴
    /// </summary>
    /// <param name="aComm">任务进程</param>
    /// <param name="aKey">当前数据源连接参数</param>
    /// <param name="aIndexs">编辑索引集合</param>
    /// <param name="aCopyCutPasteModel">粘贴model</param>
    /// <returns>粘贴是否成功</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static bool PasteCopy(TaskCommand aComm, DBKey aKey, List<long> aIndexs, CopyCutPasteModel aCopyCutPasteModel)
    {
        // Transaction and tracker setup match PasteCut; the difference is that source rows are
        // never changed.
        var dbHelper = new DBHelper(aKey);

        dbHelper.BeginTransaction();
        var gridAgent = new GridIndexFactory(aKey);
        var treeStatus = new TreeEditStatusFactory(aKey);

        try
        {
            // The early return relies on the finally block below to release the writer.
            if (aComm.IsCancel)
            {
                return false;
            }

            //查询列
            var selectColumns = new SqlColumn[]
            {
                new()
                {
                    // The UUID drives the copy command; nothing is written back to the source row.
                    ColumnName = nameof(JW_SeniorArticleDetail.UUID),
                    TableName = JW_SeniorArticleDetail.TableName
                },
                new()
                {
                    ColumnName = nameof(JW_SeniorArticleDetail.Tag),
                    TableName = JW_SeniorArticleDetail.TableName
                }
            };

            // Holds only target groups, since copying leaves source groups unchanged.
            var parentDic = new ConcurrentDictionary<long, long>(); //收集变更的大类
            // One progress step per source row per target, as in PasteCut.
            var taskTotalCount = aCopyCutPasteModel.Indexs.Count * aIndexs.Count;
            var taskCurrentCount = 0;
            var taskResult = true;

            foreach (var index in aIndexs)
            {
                //取消
                if (!taskResult || aComm.IsCancel)
                {
                    break;
                }

                var childPlanGroup = BGroup.GetByIndex(dbHelper.Conn, index);

                // Batching matches PasteCut: batches of EditorConfig.TaskCount run one after
                // another on the shared connection and transaction. No update or delete commands
                // are prepared, because only copies are made.
                Parallel.ForEach(Editor.Domain.Common.TaskSplitHelper<long>.SplitCollectionsByPer(aCopyCutPasteModel.Indexs, EditorConfig.TaskCount),
                    new ParallelOptions { MaxDegreeOfParallelism = 1 },
                    indexs =>
                    {
                        foreach (var itemIndex in indexs)
                        {
                            //取消
                            if (!taskResult || aComm.IsCancel)
                            {
                                return;
                            }

                            try
                            {
                                var model = GetByIndex(dbHelper.Conn, itemIndex, selectColumns);
                                if (model != null)
                                {
                                    // A new UUID for each copy keeps repeated pastes of the same
                                    // source distinct.
                                    var pasteUUID = GuidFactory.GetGuid(aKey);
                                    var copyCommand = iObject.GetCopyCommand(dbHelper.Conn, model.UUID, childPlanGroup.PlanUUID, childPlanGroup.PlanID, childPlanGroup.UUID, childPlanGroup.ID, pasteUUID);
                                    iObject.ExecuteNonQuery(copyCommand);
                                    gridAgent.Add(EDataType.SeniorArticleDetail, childPlanGroup.UUID, pasteUUID);
                                    treeStatus.Add(EDataType.SeniorArticleDetail, childPlanGroup.UUID);
                                    parentDic[childPlanGroup.UUID] = childPlanGroup.UUID;
                                }
                            }
                            catch (Exception ex)
                            {
                                // Marks the whole paste as failed, so the remaining rows are
                                // skipped and the transaction is rolled back below.
                                taskResult = false;
                                LogContext.GetLogger().Print.Error(ex);
                            }

                            // Progress advances whether the row was copied, was missing or failed.
                            Interlocked.Increment(ref taskCurrentCount);
                            aComm.ReportValue(taskCurrentCount, taskTotalCount);
                        }
                    });
            }

            //忽略重复验证
            if (EditorConfig.IgnoreRepeatCheck == 0 && parentDic.Count > 0)
            {
                // Only target groups are checked, inside the still open transaction.
                RepeatValid(dbHelper.Conn, parentDic.Keys.ToList());
            }

            //取消
            if (aComm.IsCancel || !taskResult)
            {
                // Rolls back every copy made into every target.
                dbHelper.Rollback();
                return false;
            }

            // The trackers are committed only after the database commit succeeds.
            dbHelper.Commit();
            gridAgent.Commit();
            treeStatus.Commit();

            return true;
        }
        catch (Exception ex)
        {
            // Any exception outside the per-row handler rolls back the whole paste.
            dbHelper.Rollback();
            LogContext.GetLogger().Print.Error(ex);
            return false;
        }
        finally
        {
            // Releases the writer on every exit path, including the early cancel return.
            dbHelper.ReleaseWriter();
        }
    }
    #endregion

    #region 递归方式-粘贴
    /// <summary>
    /// 递归方式-粘贴对象
    /// </summary>
    /// <param name="aComm">任务进程</param>
    /// <param name="aConn">数据库连接</param>
    /// <param name="aKey">连接参数</param>
    /// <param name="aGridAgent">编辑索引</param>
    /// <param name="aTreeStatus">状态管理器</param>
    /// <param name="aEditType">编辑方式</param>
    /// <param name="aOldGroupUUID">旧大类UUID</param>
    /// <param name="aNewPlanUUID">新计划UUID</param>
    /// <param name="aNewPlanID">新计划ID</param>
    /// <param name="aNewGroupUUID">新大类UUID</param>
    /// <param name="aNewGroupID">新大类ID</param>
    /// <returns>递归方式-粘贴结果</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ParentPaste(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, CopyCutPasteType aEditType, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
    {
        // This method opens no transaction and commits neither tracker. The caller owns aConn,
        // aGridAgent and aTreeStatus and decides from the returned value whether to commit or roll
        // back.
        try
        {
            if (aComm.IsCancel)
            {
                return false;
            }

            // Cut and Copy move or duplicate every row of the old group into the new group. Any
            // other edit type leaves the switch and returns true with nothing changed.
            switch (aEditType)
            {
                case CopyCutPasteType.Cut:
                    {
                        return ChildCut(aComm, aConn, aKey, aGridAgent, aTreeStatus, aOldGroupUUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID);
                    }

                case CopyCutPasteType.Copy:
                    {
                        return ChildCopy(aComm, aConn, aKey, aGridAgent, aTreeStatus, aOldGroupUUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID);
                    }

                default:
                    {
                        break;
                    }
            }

            return true;
        }
        catch (Exception ex)
        {
            // Exceptions are logged and turned into false, so the caller can roll back.
            LogContext.GetLogger().Print.Error(ex);
            return false;
        }
    }

    #region 剪切
    /// <summary>
    /// 子对象-剪切
    /// </summary>
    /// <param name="aComm">任务进程</param>
    /// <param name="aConn">数据库连接</param>
    /// <param name="aKey">连接参数</param>
    /// <param name="aGridAgent">编辑索引</param>
    /// <param name="aTreeStatus">状态管理器</param>
    /// <param name="aOldGroupUUID">旧大类UUID</param>
    /// <param name="aNewPlanUUID">新计划UUID</param>
    /// <param name="aNewPlanID">新计划ID</param>
    /// <param name="aNewGroupUUID">新大类UUID</param>
    /// <param name="aNewGroupID">新大类ID</param>
    /// <returns>子对象-剪切结果</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static bool ChildCut(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
    {
        // Copies every row whose GroupUUID equals aOldGroupUUID into the new plan and group, then
        // deletes or retags each source row, all on the caller's connection.
        try
        {
            if (aComm.IsCancel)
            {
                return false;
            }

            //查询列
            var selectColumns = new SqlColumn[]
            {
                new()
                {
                    ColumnName = nameof(JW_SeniorArticleDetail.UUID),
                    TableName = JW_SeniorArticleDetail.TableName
                },
                new()
                {
                    ColumnName = nameof(JW_SeniorArticleDetail.PlanUUID),
                    TableName = JW_SeniorArticleDetail.TableName
                },
                new()
                {
                    ColumnName = nameof(JW_SeniorArticleDetail.PlanID),
                    TableName = JW_SeniorArticleDetail.TableName
                },
                new()
                {
                    ColumnName = nameof(JW_SeniorArticleDetail.GroupUUID),
                    TableName = JW_SeniorArticleDetail.TableName
                },
                new()
                {
                    ColumnName = nameof(JW_SeniorArticleDetail.GroupID),
                    TableName = JW_SeniorArticleDetail.TableName
                },
                new()
                {
                    ColumnName = nameof(JW_SeniorArticleDetail.Tag),
                    TableName = JW_SeniorArticleDetail.TableName
                }
            };

            //更新列
            string[] updateColumns =
            {
                nameof(JW_SeniorArticleDetail.Tag),
                nameof(JW_SeniorArticleDetail.LastUpdateTime)
            };

            var parentDic = new ConcurrentDictionary<long, long>(); //收集变更的大类

            // The single equality filter selects every row of the old group.
            var wheres = new List<SqlWhere>();
            var where = iObject.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorArticleDetail.GroupUUID), aOldGroupUUID);
            wheres.Add(where);

            // All four commands are disposed on every exit, including the cancel return inside the
            // read loop.
            using var command = iObject.GetSelectCommand(aConn, wheres, null, null, selectColumns);
            using var updateCommand = iObject.GetUpdateCommand(aConn, 0, updateColumns);
            using var deleteCommand = iObject.GetDeleteCommand(aConn, 0);
            // A null reader means there is nothing to paste: the loop is skipped, parentDic stays
            // empty, the duplicate check is skipped and the method returns true.
            using var result = iObject.ExecuteReader(command);

            if (result != null)
            {
                while (result.Read())
                {
                    //取消
                    if (aComm.IsCancel)
                    {
                        // Returning false leaves the rows already copied in the caller's
                        // transaction, and the caller decides whether they are rolled back.
                        return false;
                    }

                    // Only the selected columns are filled into the model.
                    var model = new MSeniorArticleDetail();
                    ReaderToModel(result, model, selectColumns);

                    // Each copy gets a new UUID, so the new group receives new rows rather than
                    // reused ones.
                    var pasteUUID = GuidFactory.GetGuid(aKey);
                    var copyCommand = iObject.GetCopyCommand(aConn, model.UUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID, pasteUUID);
                    iObject.ExecuteNonQuery(copyCommand);
                    // Changes go into the caller's trackers, which are not committed here.
                    aGridAgent.Add(EDataType.SeniorArticleDetail, aNewGroupUUID, pasteUUID);
                    aTreeStatus.Add(EDataType.SeniorArticleDetail, aNewGroupUUID);
                    parentDic[aNewGroupUUID] = aNewGroupUUID;

                    // The tag rule matches PasteCut: unsaved Add rows are deleted, and saved rows
                    // are marked Delete.
                    if (model.Tag == ETagType.Add)
                    {
                        aGridAgent.Delete(EDataType.SeniorArticleDetail, model.UUID);
                        iObject.SetParameter(deleteCommand, nameof(JW_SeniorArticleDetail.UUID), model.UUID);
                        iObject.ExecuteNonQuery(deleteCommand);
                    }
                    else
                    {
                        model.Tag = ETagType.Delete;
                        model.LastUpdateTime = DateTime.Now;
                        iObject.SetParameter(updateCommand, nameof(JW_SeniorArticleDetail.UUID), model.UUID);
                        iObject.SetParameter(updateCommand, model, updateColumns);
                        iObject.ExecuteNonQuery(updateCommand);
                    }

                    // The old group is recorded as changed, so it is refreshed and included in the
                    // duplicate check.
                    aTreeStatus.Add(EDataType.SeniorArticleDetail, model.GroupUUID);
                    parentDic[model.GroupUUID] = model.GroupUUID;
                }
            }

            //取消
            if (aComm.IsCancel)
            {
                // A cancel after the last row skips the duplicate check and reports failure.
                return false;
            }

            //忽略重复验证
            if (EditorConfig.IgnoreRepeatCheck == 0 && parentDic.Count > 0)
            {
                // Checks both the new group and the old group.
                RepeatValid(aConn, parentDic.Keys.ToList());
            }

            return true;
        }
        catch (Exception ex)
        {
            // Logged and reported as false; no rollback happens here.
            LogContext.GetLogger().Print.Error(ex);
            return false;
        }
    }

    #endregion

    #region 复制

    /// <summary>
    /// 子对象-复制
    /// </summary>
    /// <param name="aComm">任务进程</param>
    /// <param name="aConn">数据库连接</param>
    /// <param name="aKey">连接参数</param>
    /// <param name="aGridAgent">编辑索引</param>
    /// <param name="aTreeStatus">状态管理器</param>
    /// <param name="aOldGroupUUID">旧大类UUID</param>
    /// <param name="aNewPlanUUID">新计划UUID</param>
    /// <param name="aNewPlanID">新计划ID</param>
    /// <param name="aNewGroupUUID">新大类UUID</param>
    /// <param name="aNewGroupID">新大类ID</param>
    /// <returns>子对象-复制结果</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static bool ChildCopy(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
    {
        // Traversal matches ChildCut, except that source rows are only read and never changed.
        try
        {
            if (aComm.IsCancel)
            {
                return false;
            }

            //查询列
            var selectColumns = new SqlColumn[]
            {
                new()
                {
                    // Only the UUID is needed to drive the copy command.
                    ColumnName = nameof(JW_SeniorArticleDetail.UUID),
                    TableName = JW_SeniorArticleDetail.TableName
                }
            };

            // Only the new group can end up here.
            var parentDic = new ConcurrentDictionary<long, long>(); //收集变更的大类

            var wheres = new List<SqlWhere>();
            var where = iObject.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorArticleDetail.GroupUUID), aOldGroupUUID);
            wheres.Add(where);

            using var command = iObject.GetSelectCommand(aConn, wheres, null, null, selectColumns);
            // A null reader leaves parentDic empty, so the method returns true without a duplicate
            // check.
            using var result = iObject.ExecuteReader(command);

            if (result != null)
            {
                while (result.Read())
                {
                    //取消
                    if (aComm.IsCancel)
                    {
                        // Copies already made stay in the caller's transaction, and the caller's
                        // check of the return value decides what becomes of them.
                        return false;
                    }

                    var model = new MSeniorArticleDetail();
                    ReaderToModel(result, model, selectColumns);

                    var pasteUUID = GuidFactory.GetGuid(aKey);
                    var copyCommand = iObject.GetCopyCommand(aConn, model.UUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID, pasteUUID);
                    // Each row is cloned into the new plan and group under a new UUID and then
                    // registered in the caller's trackers.
                    iObject.ExecuteNonQuery(copyCommand);
                    aGridAgent.Add(EDataType.SeniorArticleDetail, aNewGroupUUID, pasteUUID);
                    aTreeStatus.Add(EDataType.SeniorArticleDetail, aNewGroupUUID);
                    parentDic[aNewGroupUUID] = aNewGroupUUID;
                }
            }

            //取消
            if (aComm.IsCancel)
            {
                return false;
            }

            //忽略重复验证
            if (EditorConfig.IgnoreRepeatCheck == 0 && parentDic.Count > 0)
            {
                // Checks only the new group.
                RepeatValid(aConn, parentDic.Keys.ToList());
            }
            return true;
        }
        catch (Exception ex)
        {
            // Logged and reported as false; no rollback happens here.
            LogContext.GetLogger().Print.Error(ex);
            return false;
        }
    }
    #endregion

    #endregion

    #endregion
}
