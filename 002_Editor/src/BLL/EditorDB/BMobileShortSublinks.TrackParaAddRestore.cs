/*
 * Adds a tracking parameter to, or removes one from, the ten Url columns of a mobile short sublink
 * record, and runs three transactional batch jobs over id lists: deleting tracking parameters,
 * adding rows under parent groups, and restoring rows. Each batch method builds a task or state
 * object that holds a DBHelper with an open transaction plus tree status and, for Add and Restore,
 * grid index factories, then fills in the columns and counters its workers use. It hands batches
 * of ids to Parallel.ForEach, calling a method on that shared object. Afterwards it rolls back if
 * the command was cancelled or the shared result flag is false, otherwise commits the database
 * first and the factories after it, releasing the writer in finally.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using UrlParameterEditing;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 业务类JW_MobileShortSublinks 的摘要说明
    /// </summary>
    public partial class BMobileShortSublinks
    {
        /// <summary>
        /// 添加追踪参数
        /// </summary>
        /// <param name="c">待添加数据</param>
        /// <returns>是否发生修改</returns>
        private static bool AddTrackPara(MMobileShortSublinks c, List<string> d, string e, string dt)
        {
            try
            {
                var bUpdate = false;
                // A null record yields false without touching the list; a null column list instead
                // throws inside the loop, is logged below and also yields false.
                if (c == null) return false;
                // Names are matched exactly and case-sensitively, and names other than Url1 to
                // Url10 fall through the switch untouched. For example d = ["Url2", "Url9",
                // "Title"] edits only Url2 and Url9 and ignores Title.
                foreach (var s in d)
                {
                    switch (s)
                    {
                        case "Url1":
                            // Only when the editor's Result is true is NewValue written back and
                            // the record marked as changed; otherwise the column keeps its
                            // original string.
                            var actionresult = UrlParameterEditor.AddUrlParameter(c.Url1, e);
                            if (actionresult.Result)
                            {
                                c.Url1 = actionresult.NewValue;
                                bUpdate = true;
                            }
                            break;
                        // Url2 to Url10 repeat the Url1 pattern, each on its own property and its
                        // own result variable.
                        case "Url2":
                            var actionresult1 = UrlParameterEditor.AddUrlParameter(c.Url2, e);
                            if (actionresult1.Result)
                            {
                                c.Url2 = actionresult1.NewValue;
                                bUpdate = true;
                            }
                            break;
                        case "Url3":
                            var actionresult2 = UrlParameterEditor.AddUrlParameter(c.Url3, e);
                            if (actionresult2.Result)
                            {
                                c.Url3 = actionresult2.NewValue;
                                bUpdate = true;
                            }
                            break;
                        case "Url4":
                            var actionresult3 = UrlParameterEditor.AddUrlParameter(c.Url4, e);
                            if (actionresult3.Result)
                            {
                                c.Url4 = actionresult3.NewValue;
                                bUpdate = true;
                            }
                            break;
                        case "Url5":
                            var actionresult4 = UrlParameterEditor.AddUrlParameter(c.Url5, e);
                            if (actionresult4.Result)
                            {
                                c.Url5 = actionresult4.NewValue;
                                bUpdate = true;
                            }
                            break;
                        case "Url6":
                            var actionresult5 = UrlParameterEditor.AddUrlParameter(c.Url6, e);
                            if (actionresult5.Result)
                            {
                                c.Url6 = actionresult5.NewValue;
                                bUpdate = true;
                            }
                            break;
                        case "Url7":
                            var actionresult6 = UrlParameterEditor.AddUrlParameter(c.Url7, e);
                            if (actionresult6.Result)
                            {
                                c.Url7 = actionresult6.NewValue;
                                bUpdate = true;
                            }
                            break;
                        case "Url8":
                            var actionresult7 = UrlParameterEditor.AddUrlParameter(c.Url8, e);
                            if (actionresult7.Result)
                            {
                                c.Url8 = actionresult7.NewValue;
                                bUpdate = true;
                            }
                            break;
                        case "Url9":
                            var actionresult8 = UrlParameterEditor.AddUrlParameter(c.Url9, e);
                            if (actionresult8.Result)
                            {
                                c.Url9 = actionresult8.NewValue;
                                bUpdate = true;
                            }
                            break;
                        case "Url10":
                            var actionresult9 = UrlParameterEditor.AddUrlParameter(c.Url10, e);
                            if (actionresult9.Result)
                            {
                                c.Url10 = actionresult9.NewValue;
                                bUpdate = true;
                            }
                            break;
                    }
                }
                // True as soon as any single column was rewritten, even if every other listed
                // column was left as it was.
                return bUpdate;
            }
            catch (Exception ex)
            {
                // If an editor call throws, columns rewritten earlier in the loop stay rewritten
                // on c, yet the method reports false.
                LogContext.GetLogger().Print.Error(@"替换追踪参数发生错误", ex);
            }
            return false;
        }

        /// <summary>
        /// 删除追踪参数
        /// </summary>
        /// <returns>是否发生修改</returns>
        private static bool ClearUrls(MMobileShortSublinks c, List<string> d)
        {
            try
            {
                var bUpdate = false;
                // Same null handling as AddTrackPara: a null record returns false, a null list
                // throws inside try and is logged.
                if (c == null) return false;
                // Unknown names are skipped by the switch, exactly as in AddTrackPara.
                foreach (var s in d)
                {
                    switch (s)
                    {
                        case "Url1":
                            // RemoveUrlParameter takes only the URL, so which parameter is
                            // stripped is decided inside the editor; there is no counterpart to
                            // the value e passed to AddTrackPara.
                            var actionresult = UrlParameterEditor.RemoveUrlParameter(c.Url1);
                            if (actionresult.Result)
                            {
                                c.Url1 = actionresult.NewValue;
                                bUpdate = true;
                            }
                            break;
                        case "Url2":
                            var actionresult1 = UrlParameterEditor.RemoveUrlParameter(c.Url2);
                            if (actionresult1.Result)
                            {
                                c.Url2 = actionresult1.NewValue;
                                bUpdate = true;
                            }
                            break;
                        case "Url3":
                            var actionresult2 = UrlParameterEditor.RemoveUrlParameter(c.Url3);
                            if (actionresult2.Result)
                            {
                                c.Url3 = actionresult2.NewValue;
                                bUpdate = true;
                            }
                            break;
                        case "Url4":
                            var actionresult3 = UrlParameterEditor.RemoveUrlParameter(c.Url4);
                            if (actionresult3.Result)
                            {
                                c.Url4 = actionresult3.NewValue;
                                bUpdate = true;
                            }
                            break;
                        case "Url5":
                            var actionresult4 = UrlParameterEditor.RemoveUrlParameter(c.Url5);
                            if (actionresult4.Result)
                            {
                                c.Url5 = actionresult4.NewValue;
                                bUpdate = true;
                            }
                            break;
                        case "Url6":
                            var actionresult5 = UrlParameterEditor.RemoveUrlParameter(c.Url6);
                            if (actionresult5.Result)
                            {
                                c.Url6 = actionresult5.NewValue;
                                bUpdate = true;
                            }
                            break;
                        case "Url7":
                            var actionresult6 = UrlParameterEditor.RemoveUrlParameter(c.Url7);
                            if (actionresult6.Result)
                            {
                                c.Url7 = actionresult6.NewValue;
                                bUpdate = true;
                            }
                            break;
                        case "Url8":
                            var actionresult7 = UrlParameterEditor.RemoveUrlParameter(c.Url8);
                            if (actionresult7.Result)
                            {
                                c.Url8 = actionresult7.NewValue;
                                bUpdate = true;
                            }
                            break;
                        case "Url9":
                            var actionresult8 = UrlParameterEditor.RemoveUrlParameter(c.Url9);
                            if (actionresult8.Result)
                            {
                                c.Url9 = actionresult8.NewValue;
                                bUpdate = true;
                            }
                            break;
                        case "Url10":
                            var actionresult9 = UrlParameterEditor.RemoveUrlParameter(c.Url10);
                            if (actionresult9.Result)
                            {
                                c.Url10 = actionresult9.NewValue;
                                bUpdate = true;
                            }
                            break;
                    }
                }
                // True if at least one listed column was rewritten by the editor.
                return bUpdate;
            }
            catch (Exception ex)
            {
                // As in AddTrackPara, columns already cleared before an exception stay cleared on
                // c while false is returned.
                LogContext.GetLogger().Print.Error(@"删除追踪参数发生错误", ex);
            }
            return false;
        }

        /// <summary>
        /// 删除选中编辑项的追踪参数
        /// </summary>
        /// <param name="aCommand">任务标记位</param>
        /// <param name="aKey">数据库标记位</param>
        /// <param name="aUUIDs">编辑项数据标识集合</param>
        /// <returns>是否成功</returns>
        public static bool DelTrackPara(TaskCommand aCommand,
            DBKey aKey,
            List<Int64> aUUIDs)
        {
            // The task object carries the state shared by every parallel worker: the command, key,
            // helper with its transaction, tree status factory, column lists, timestamp and
            // counters.
            var task = new ColumnValidationStatusTask();
            task.aCommand = aCommand;
            task.aKey = aKey;
            task._DBHelper = new DBHelper(task.aKey);
            // One transaction spans every batch the workers process, so a failure or cancel rolls
            // back all rows together rather than only the batch that failed.
            task._DBHelper.BeginTransaction();
            task._TreeStatus = new TreeEditStatusFactory(task.aKey);
            try
            {
                // A cancel seen before any work returns false at once; the finally block still
                // releases the writer.
                if (task.aCommand.IsCancel)
                    return false;
                // Every URL column is written back, together with LastUpdateTime, Tag and
                // LocalStatus, as AddTrackPara writes them.
                task._UpdateColumn = new String[]
                {
                    @"Url1",
                    @"Url2",
                    @"Url3",
                    @"Url4",
                    @"Url5",
                    @"Url6",
                    @"Url7",
                    @"Url8",
                    @"Url9",
                    @"Url10",
                    @"LastUpdateTime",
                    @"Tag",
                    @"LocalStatus"
                };
                // _ValidColumns holds only the ten URL columns, the part of _UpdateColumn without
                // LastUpdateTime, Tag and LocalStatus.
                task._ValidColumns = new List<string>
                {
                    @"Url1",
                    @"Url2",
                    @"Url3",
                    @"Url4",
                    @"Url5",
                    @"Url6",
                    @"Url7",
                    @"Url8",
                    @"Url9",
                    @"Url10"
                };
                // Taken once, so every row updated in this run gets the same timestamp.
                task._UpdateTime = DateTime.Now;
                // A null id list throws here, inside try, so it is rolled back, logged and
                // reported as false; an empty list runs no batches and commits an empty
                // transaction.
                task._TaskTotalCount = aUUIDs.Count;
                task._TaskCurrentCount = 0;
                task._TaskResult = true;
                // Caps concurrent batch workers at 8; Add and Restore below pass no options and so
                // use the default limit.
                var options = new ParallelOptions
                {
                    MaxDegreeOfParallelism = 8
                };
                // Ids are grouped into batches by EditorConfig.TaskCount, and each batch goes to
                // ProcessSublinkRowsFiltered on the same task object.
                Parallel.ForEach(
                    TaskSplitHelper<Int64>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount),
                    options,
                    task.ProcessSublinkRowsFiltered
                );
                // _TaskResult started out true, so false here means something during the loop set
                // it; a cancel raised while the loop ran is also caught here.
                if (task.aCommand.IsCancel || task._TaskResult == false)
                {
                    task._DBHelper.Rollback();
                    return false;
                }
                // The database commits first, then the tree status; if the database commit throws,
                // the catch rolls back and the tree status is never committed.
                task._DBHelper.Commit();
                task._TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including one raised inside a worker and surfaced by
                // Parallel.ForEach, ends here with rollback, a log entry and false.
                task._DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(@"删除追踪参数时发生错误", ex);
                return false;
            }
            finally
            {
                // Runs after success, rollback, early return and exception alike.
                task._DBHelper.ReleaseWriter();
            }
        }

        #region Add

        /// <summary>
        /// 添加编辑项数据（修改父节点）
        /// </summary>
        /// <param name="aComm">任务标记位</param>
        /// <param name="aKey">数据库标记位</param>
        /// <param name="aParents">父节点编号</param>
        /// <param name="aData">添加语句块数据</param>
        /// <returns>是否成功</returns>
        public static Boolean Add(
            TaskCommand aComm,
            DBKey aKey,
            List<Int64> aParents,
            MMobileShortSublinks aData
            )
        {
            // AddState is the shared object for all parallel workers; it holds the command, the
            // data block aData, the key, the helper, both factories and the counters.
            var state = new AddState();
            state.aComm = aComm;
            state.aData = aData;
            state.aKey = aKey;
            state._DBHelper = new DBHelper(state.aKey);
            // The transaction spans every parent batch, so all parents are added or none are.
            state._DBHelper.BeginTransaction();
            state._GridAgent = new GridIndexFactory(state.aKey);
            state._TreeStatus = new TreeEditStatusFactory(state.aKey);
            try
            {
                // A cancel before any work returns false; finally still releases the writer.
                if (state.aComm.IsCancel)
                    return false;
                // 查询父节点信息
                state._ParentSelectColumns = new SqlColumn[]
                {
                    new SqlColumn { ColumnName = "UUID", TableName = JW_Group.TableName },
                    new SqlColumn { ColumnName = "ID", TableName = JW_Group.TableName },
                    new SqlColumn { ColumnName = "PlanUUID", TableName = JW_Group.TableName },
                    new SqlColumn { ColumnName = "PlanID", TableName = JW_Group.TableName }
                };
                // Progress totals count parent ids, not the rows written for them.
                state._TaskTotalCount = aParents.Count;
                state._TaskCurrentCount = 0;
                state._TaskResult = true;
                // Each batch of parent ids goes to CopyRowsToGroup on the shared state, which
                // holds aData and the JW_Group column list set above; no ParallelOptions are
                // passed, so the default degree of parallelism applies.
                Parallel.ForEach(
                    TaskSplitHelper<Int64>.SplitCollectionsByPer(aParents, EditorConfig.TaskCount),
                    state.CopyRowsToGroup
                );
                // Same rule as DelTrackPara: a cancel or a false result flag after the loop
                // discards the whole transaction.
                if (state.aComm.IsCancel || state._TaskResult == false)
                {
                    state._DBHelper.Rollback();
                    return false;
                }
                // Commit order is database, grid index, then tree status; each later commit runs
                // only if the earlier ones returned without throwing.
                state._DBHelper.Commit();
                state._GridAgent.Commit();
                state._TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                state._DBHelper.Rollback();
                // Unlike DelTrackPara, the error is logged without a message text.
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                state._DBHelper.ReleaseWriter();
            }
        }

        #endregion Add

        #region Restore

        /// <summary>
        /// 还原编辑项数据
        /// </summary>
        /// <param name="aComm">任务标记位</param>
        /// <param name="aSelectUuids">待还原编辑项标识集合</param>
        /// <returns>是否成功</returns>
        public static Boolean Restore(
            TaskCommand aComm,
            DBKey aKey,
            List<Int64> aSelectUuids
            )
        {
            // Unlike the other two methods, aKey is not stored on the task; only the helper and
            // the factories built from it receive it.
            var task = new DeleteRestoreTask();
            task.aComm = aComm;
            task._DBHelper = new DBHelper(aKey);
            // One transaction covers all selected rows and the RepeatValid call below.
            task._DBHelper.BeginTransaction();
            task._GridAgent = new GridIndexFactory(aKey);
            task._TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                // A cancel before any work returns false; the writer is still released in finally.
                if (task.aComm.IsCancel)
                    return false;
                // The workers are given the UUID, GroupUUID and Tag columns of
                // JW_MobileShortSublinks to select for each row.
                task._SelectColumns = new SqlColumn[]
                {
                    new SqlColumn { ColumnName = @"UUID", TableName =JW_MobileShortSublinks.TableName },
                    new SqlColumn { ColumnName = @"GroupUUID", TableName = JW_MobileShortSublinks.TableName },
                    new SqlColumn { ColumnName = @"Tag", TableName = JW_MobileShortSublinks.TableName }
                };
                // Concurrent because every batch worker in the parallel loop shares this one task
                // object; after the loop only its keys are used.
                task._ParentDic = new ConcurrentDictionary<Int64, Int64>();
                // Progress totals count the selected ids; a null list throws here and is rolled
                // back by the catch.
                task._TaskTotalCount = aSelectUuids.Count;
                task._TaskCurrentCount = 0;
                task._TaskResult = true;
                // Each batch of selected ids goes to DeleteOrRestoreRows on the shared task.
                Parallel.ForEach(
                    TaskSplitHelper<Int64>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount),
                    task.DeleteOrRestoreRows
                );
                // RepeatValid runs only when EditorConfig.IgnoreRepeatCheck is 0 and at least one
                // key was collected, on the helper's connection and before the commit decision;
                // its return value is not used, and if it throws the catch rolls back.
                if (EditorConfig.IgnoreRepeatCheck == 0 && task._ParentDic.Count > 0)
                    RepeatValid(task._DBHelper.Conn, task._ParentDic.Keys.ToList());
                // Checked after RepeatValid, so a cancel arriving during that call still rolls
                // everything back.
                if (task.aComm.IsCancel || task._TaskResult == false)
                {
                    task._DBHelper.Rollback();
                    return false;
                }
                // Database, grid index and tree status commit in the same order as in Add.
                task._DBHelper.Commit();
                task._GridAgent.Commit();
                task._TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                task._DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                task._DBHelper.ReleaseWriter();
            }
        }

        #endregion Restore
    }
}
