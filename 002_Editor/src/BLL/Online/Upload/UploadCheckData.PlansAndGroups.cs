/*
 * Runs the checks before an upload for an account, for plans and for groups, and reports progress
 * and per-item validation errors. Plan and group rows come from the database through a reader
 * callback on a small state object, and ValidatePlan or ValidateGroup judges each row by conflict
 * status, then repeat status, then the first stored local status error. UUID lists are cut into
 * chunks with EditorConfig.TaskCount and handed to a callback through Parallel.ForEach, which
 * returns only after every chunk has finished. CollectUuidsAndDispatch finds the parent plans and
 * groups of child items and runs the plan and group batches again for them. Each method catches
 * and logs its own exceptions, so one failed stage does not stop the stages its caller runs next.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using App.Logging;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.Common.Upload;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using Editor.Domain.Common.StringCache;


namespace Editor.BLL.Online.Upload
{
    /// <summary>
    /// 上传数据前置检查逻辑 不是公开方法里面的实现逻辑
    ///
    /// </summary>
    public partial class UploadCheckData
    {

		#region 

        /// <summary>
        /// 账户数据检查
        /// </summary>
        /// <param name="aKey"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckAccount(DBKey aKey)
        {

            // Any exception here is logged and swallowed, so the account then gets neither a tag
            // nor an error report.
            try
            {

                EUploadDataType SType = EUploadDataType.Account;

                var aAccount = BAccount.GetByAccountID(aKey);

                // The counter moves before the result is known, so a found account and a missing
                // account each add exactly one step.
                MyTools.CountIncrement(ref progressCount);

                taskCommand.ReportValue(progressCount, totalCount, null);

                // A found account is reported as an update, with aKey.Key converted to long and
                // zero for both of the other ids. A missing account is reported as an error with
                // "-1" and -1.
                if (aAccount != null)
                {
                    //账户ID不带$
                    ReportTagProgress(SType, ETagType.Update, MyConvert.ToLong(aKey.Key), 0L, 0L);
                }

                else { ReportErrorProgress(SType, "-1", -1, "账户ID不存在"); }


            }
            catch (Exception ex)
            {

                LogContext.GetLogger().Print.Error(ex);

            }
        }

        #endregion


        #region 方案

        /// <summary>
        /// Streams plan rows that match whereList into state.ProcessPlanRows. The state object
        /// carries the data type and the column list to the callback, and Owner gives it a way back
        /// to this instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadPlanRows(List<SqlWhere> whereList)
        {
            PlanCheckState state = new PlanCheckState();
            state.Owner = this;
            try
            {
                state._DataType = EUploadDataType.Plan;
                // Six columns are requested here. LoadGroupRows asks for these same six plus one
                // more in front of them.
                state._SqlColumn = new SqlColumn[]
                {
                    new SqlColumn { ColumnName = StringTable.StringTable.GetString(27442) },
                    new SqlColumn { ColumnName = StringTable.StringTable.GetString(52808) },
                    new SqlColumn { ColumnName = StringTable.StringTable.GetString(52966) },
                    new SqlColumn { ColumnName = StringTable.StringTable.GetString(52818) },
                    new SqlColumn { ColumnName = StringTable.StringTable.GetString(52844) },
                    new SqlColumn { ColumnName = StringTable.StringTable.GetString(52872) }
                };
                // A new DBHelper is built from taskCommand.Key on every call, and the reader hands
                // its rows to the state's callback.
                BPlan.GetDataReader(new DBHelper(taskCommand.Key).Conn, whereList, null, null, state.ProcessPlanRows, state._SqlColumn);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Returns true when the plan passes. When IgnoreValidate is 1, errorItem stays null.
        /// Otherwise errorItem is created even for a valid plan, so callers must use the return
        /// value and not test errorItem for null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ValidatePlan(EUploadDataType dataType, MPlan plan, out UploadCheckErrorItem errorItem)
        {
            errorItem = null;
            try
            {
                // This switch skips every check, so even plans that have conflicts are accepted.
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return true;
                }

                bool hasError = false;
                errorItem = new UploadCheckErrorItem();
                // The type label and the name go through stringReference.GetReference before they
                // are stored on the error item.
                errorItem.DataType = stringReference.GetReference(EnumExtensions.GetAttachBinderData(dataType));
                errorItem.Name = stringReference.GetReference(plan.Name);

                // The first failing check wins, in this order: conflicts, repeat, local status.
                // For example, ConflictsStatus 3 with RepeatStatus 5 gives Code 3, and the repeat
                // status is never looked at.
                if (plan.ConflictsStatus != 0)
                {
                    errorItem.Code = plan.ConflictsStatus;
                    errorItem.Desc = stringReference.GetReference(ErrorManager.GetValidationResult(plan.ConflictsStatus).Message);
                    hasError = true;
                }

                if (!hasError && plan.RepeatStatus != 0)
                {
                    errorItem.Code = plan.RepeatStatus;
                    errorItem.Desc = stringReference.GetReference(ErrorManager.GetValidationResult(plan.RepeatStatus).Message);
                    hasError = true;
                }

                // LocalStatus holds a JSON list, and only its first entry is used. A null or empty
                // list leaves the plan valid.
                if (!hasError && !string.IsNullOrEmpty(plan.LocalStatus))
                {
                    List<LocalStatusModel> statusList = JsonHelper.Deserialize<List<LocalStatusModel>>(plan.LocalStatus);
                    if (statusList != null && statusList.Count > 0)
                    {
                        errorItem.Code = statusList[0].ErrorCode;
                        errorItem.Desc = stringReference.GetReference(ErrorManager.GetValidationResult(statusList[0].ErrorCode).Message);
                        hasError = true;
                    }
                }

                return !hasError;
            }
            catch (Exception ex)
            {
                // An exception counts as a failure. errorItem may be null or only partly filled at
                // that point.
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// The plan-type batches for all plans finish first. Only then, and only when runTasks is
        /// set, are the child checks started.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessPlans(List<long> planUuids, bool runTasks)
        {
            try
            {
                ProcessPlanBatchesByType(planUuids, EDataType.Plan);
                if (runTasks)
                {
                    RunPlanBatch(planUuids);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(StringTable.StringTable.GetString(53006), ex);
            }
        }

        /// <summary>
        /// Wraps RunPlanTasks so that its failures are logged under their own message and go no
        /// further.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RunPlanBatch(List<long> planUuids)
        {
            try
            {
                RunPlanTasks(planUuids);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(StringTable.StringTable.GetString(53038), ex);
            }
        }

        /// <summary>
        /// First runs group-type batches over the plan UUIDs and adds one progress step, then
        /// starts eleven child-type checks. All eleven share one runner and therefore the same UUID
        /// list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RunPlanTasks(List<long> planUuids)
        {
            PlanDataTypeRunner runner = new PlanDataTypeRunner();
            runner.Owner = this;
            runner.aPlanUuids = planUuids;
            try
            {
                ProcessPlanBatchesByType(runner.aPlanUuids, EDataType.Group);
                // This is a single step for the whole group pass, however many plans it covered.
                MyTools.CountIncrement(ref progressCount);
                taskCommand.ReportValue(progressCount, totalCount, null);
                // The actions share runner.aPlanUuids, so nothing may change that list while they
                // run.
                Pro.Common.Helper.NewParallel.Invoke(new Action[]
                {
                    runner.RunPlanKeywords,
                    runner.RunPlanIdeas,
                    runner.RunPlanSublinks,
                    runner.RunPlanPhones,
                    runner.RunPlanShortGuides,
                    runner.RunPlanMobileShortSublinks,
                    runner.RunPlanNegativeWords,
                    runner.RunPlanAdviceNoWords,
                    runner.RunPlanNegativeIdeas,
                    runner.RunPlanRegions,
                    runner.RunPlanPCShortSublinks
                });
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(StringTable.StringTable.GetString(53082), ex);
            }
        }

        /// <summary>
        /// Feeds each chunk to state.SyncTasks, with state.aType telling it which kind of data it
        /// is handling. Chunks can run at the same time on separate threads. A failure in any chunk
        /// comes back from Parallel.ForEach as one AggregateException, which is logged here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessPlanBatchesByType(List<long> planUuids, EDataType dataType)
        {
            PlanBatchState state = new PlanBatchState();
            state.Owner = this;
            state.aType = dataType;
            try
            {
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(planUuids, EditorConfig.TaskCount), state.SyncTasks);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(StringTable.StringTable.GetString(53160), ex);
            }
        }

        #endregion


        #region 分组

        /// <summary>
        /// Hands each chunk to CheckGroupsByUuid on this instance. Failures in the chunks are
        /// gathered into one AggregateException and logged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RunGroupBatchesParallel(List<long> groupUuids)
        {
            try
            {
                // Same chunking by EditorConfig.TaskCount; CheckGroupsByUuid runs concurrently on
                // separate chunks.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(groupUuids, EditorConfig.TaskCount), CheckGroupsByUuid);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Works like LoadPlanRows but reads through BGroup and hands the rows to
        /// state.ProcessGroupRows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadGroupRows(List<SqlWhere> whereList)
        {
            GroupCheckState state = new GroupCheckState();
            state.Owner = this;
            try
            {
                state._DataType = EUploadDataType.Group;
                state._SqlColumn = new SqlColumn[]
                {
                    new SqlColumn { ColumnName = StringTable.StringTable.GetString(52788) },
                    new SqlColumn { ColumnName = StringTable.StringTable.GetString(27442) },
                    new SqlColumn { ColumnName = StringTable.StringTable.GetString(52808) },
                    new SqlColumn { ColumnName = StringTable.StringTable.GetString(52966) },
                    new SqlColumn { ColumnName = StringTable.StringTable.GetString(52818) },
                    new SqlColumn { ColumnName = StringTable.StringTable.GetString(52844) },
                    new SqlColumn { ColumnName = StringTable.StringTable.GetString(52872) }
                };
                BGroup.GetDataReader(new DBHelper(taskCommand.Key).Conn, whereList, null, null, state.ProcessGroupRows, state._SqlColumn);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Uses the same rules as ValidatePlan, applied to an MGroup: the ignore switch, then
        /// conflicts, then repeat status, then the first local status entry. A change to one of the
        /// two methods should be made to the other as well.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ValidateGroup(EUploadDataType dataType, MGroup group, out UploadCheckErrorItem errorItem)
        {
            errorItem = null;
            try
            {
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return true;
                }

                bool hasError = false;
                errorItem = new UploadCheckErrorItem();
                errorItem.DataType = stringReference.GetReference(EnumExtensions.GetAttachBinderData(dataType));
                // The group's own name labels the error. The error item does not name the plan the
                // group belongs to.
                errorItem.Name = stringReference.GetReference(group.Name);

                if (group.ConflictsStatus != 0)
                {
                    errorItem.Code = group.ConflictsStatus;
                    errorItem.Desc = stringReference.GetReference(ErrorManager.GetValidationResult(group.ConflictsStatus).Message);
                    hasError = true;
                }

                if (!hasError && group.RepeatStatus != 0)
                {
                    errorItem.Code = group.RepeatStatus;
                    errorItem.Desc = stringReference.GetReference(ErrorManager.GetValidationResult(group.RepeatStatus).Message);
                    hasError = true;
                }

                if (!hasError && !string.IsNullOrEmpty(group.LocalStatus))
                {
                    List<LocalStatusModel> statusList = JsonHelper.Deserialize<List<LocalStatusModel>>(group.LocalStatus);
                    if (statusList != null && statusList.Count > 0)
                    {
                        // Only the first local status entry is reported, even if the list holds
                        // more.
                        errorItem.Code = statusList[0].ErrorCode;
                        errorItem.Desc = stringReference.GetReference(ErrorManager.GetValidationResult(statusList[0].ErrorCode).Message);
                        hasError = true;
                    }
                }

                return !hasError;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Checks every chunk first. Only after all chunks are done, and only when reload is set,
        /// does it go on to the group details.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RunGroupBatchesAndReload(List<long> groupUuids, bool reload)
        {
            try
            {
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(groupUuids, EditorConfig.TaskCount), CheckGroupsByUuid);
                if (reload)
                {
                    // Passes the full UUID list, not the chunks, to the detail step.
                    RunGroupBatch(groupUuids);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Keeps failures in ProcessGroupDetails inside this wrapper, so the caller's try block
        /// never sees them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RunGroupBatch(List<long> groupUuids)
        {
            try
            {
                ProcessGroupDetails(groupUuids);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Order matters here: parent plans are found and processed first, then the group batches
        /// run, then the optional child checks.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessGroupsAndPlans(List<long> groupUuids, bool runTasks)
        {
            try
            {
                // Because the type passed is Group, the test at the end of CollectUuidsAndDispatch
                // skips the group pass, so only the parent plans found are processed again.
                CollectUuidsAndDispatch(groupUuids, EDataType.Group);
                ProcessGroupBatchesByType(groupUuids, EDataType.Group);
                if (runTasks)
                {
                    RunGroupTasks(groupUuids);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Starts eleven group child-type checks that share runner.aGroupUuid. Unlike RunPlanTasks,
        /// it adds no progress step.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RunGroupTasks(List<long> groupUuids)
        {
            CheckTypeRunner runner = new CheckTypeRunner();
            runner.Owner = this;
            runner.aGroupUuid = groupUuids;
            try
            {
                // The Run methods are listed as they stand. Their order in this array is not
                // numeric.
                Pro.Common.Helper.NewParallel.Invoke(new Action[]
                {
                    runner.RunGroupKeywords,
                    runner.RunGroupIdeas,
                    runner.RunType6,
                    runner.RunType7,
                    runner.RunType10,
                    runner.RunType12,
                    runner.RunType13,
                    runner.RunType15,
                    runner.RunType14,
                    runner.RunType16,
                    runner.RunType11
                });
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(StringTable.StringTable.GetString(53082), ex);
            }
        }

        /// <summary>
        /// Hands each chunk to state.PurgeTasks for the given data type. Failures in the chunks are
        /// gathered by Parallel.ForEach and logged together.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessGroupBatchesByType(List<long> groupUuids, EDataType dataType)
        {
            GroupBatchState state = new GroupBatchState();
            state.Owner = this;
            state.aType = dataType;
            try
            {
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(groupUuids, EditorConfig.TaskCount), state.PurgeTasks);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(StringTable.StringTable.GetString(53160), ex);
            }
        }

        #endregion


        /// <summary>
        /// Hands each chunk of UUIDs to CheckPlansByUuid on this instance, with the same chunking
        /// and error gathering as the other batch runners.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RunBatchesParallel(List<long> uuids)
        {
            try
            {
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(uuids, EditorConfig.TaskCount), CheckPlansByUuid);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Parent plans and groups are processed first, and only then are the items of the given
        /// type refreshed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessByDataType(List<long> uuids, EDataType dataType)
        {
            try
            {
                CollectUuidsAndDispatch(uuids, dataType);
                ProcessTagBatchesByType(uuids, dataType);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(StringTable.StringTable.GetString(53136), ex);
            }
        }

        /// <summary>
        /// Hands each chunk to state.RefreshTasks, with aType set to the type the caller asked for.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessTagBatchesByType(List<long> uuids, EDataType dataType)
        {
            TagBatchState state = new TagBatchState();
            state.Owner = this;
            state.aType = dataType;
            try
            {
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(uuids, EditorConfig.TaskCount), state.RefreshTasks);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(StringTable.StringTable.GetString(53160), ex);
            }
        }

        /// <summary>
        /// Each call builds its own collector, so separate calls never share UUID sets.
        /// LoadTagsByTask fills the two dictionaries from parallel chunks, and the dictionaries are
        /// used as sets keyed by UUID.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CollectUuidsAndDispatch(List<long> uuids, EDataType dataType)
        {
            TagPlanCollector collector = new TagPlanCollector();
            collector.aType = dataType;
            try
            {
                // Concurrent dictionaries are needed because several chunks write into them at the
                // same time. A UUID that is found twice is stored only once.
                collector._PlanUUID = new ConcurrentDictionary<long, long>();
                collector._GroupUUID = new ConcurrentDictionary<long, long>();
                List<List<long>> batches = TaskSplitHelper<long>.SplitCollectionsByPer(uuids, EditorConfig.TaskCount);
                collector._SqlColumn = new SqlColumn[]
                {
                    new SqlColumn { ColumnName = StringTable.StringTable.GetString(52788) },
                    new SqlColumn { ColumnName = StringTable.StringTable.GetString(52766) },
                    new SqlColumn { ColumnName = StringTable.StringTable.GetString(52808) }
                };
                // One DBHelper is shared by the chunk callbacks of this call.
                collector._Helper = new DBHelper(taskCommand.Key);
                Parallel.ForEach(batches, collector.LoadTagsByTask);

                // This compares positions in the EDataType declaration, so only types declared
                // after Group cause the group pass. Group and Plan never cause it.
                if (collector.aType > EDataType.Group && collector._GroupUUID != null && collector._GroupUUID.Count > 0)
                {
                    ProcessGroupBatchesByType(collector._GroupUUID.Keys.ToList(), EDataType.Group);
                }

                // The plan pass starts only after the group pass has finished. An exception during
                // the group pass means the plan pass is skipped, because both are in the same try
                // block.
                if (collector._PlanUUID != null && collector._PlanUUID.Count > 0)
                {
                    ProcessPlanBatchesByType(collector._PlanUUID.Keys.ToList(), EDataType.Plan);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(StringTable.StringTable.GetString(53204), ex);
            }
        }

    }
}
