using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Common.Upload;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Editor.BLL.Online.Upload
{
    /// <summary>
    /// 上传数据
    /// </summary>
    public partial class UploadWorkHelper
    {
        /// <summary>
        /// 将成功数据更新成已上传
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aItem"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool SaveItemsWithChildIds(DbConnection aConn, UploadSaveItem aItem)
        {
            try
            {
                // The cancel and complete flags are read only once, here at the start. After that
                // the whole item list is written even if the task is cancelled during the loop.
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return false;
                }

                var aEnumUploadDataType = EUploadDataType.Plan;

                DbCommand aCommand = null;
                // Commands are cached per data type in a field dictionary and reused on later
                // calls. A cached command stays bound to the aConn it was first built with, even
                // if a different connection is passed later.
                if (addCommands.ContainsKey(aEnumUploadDataType))
                {
                    aCommand = addCommands[aEnumUploadDataType];
                }
                else
                {
                    // The 0L arguments only build the command. The real values are bound for each
                    // item through @UUID and @ID in the loop below.
                    aCommand = DalFactory.EditorDB.Plan.GetUploadAddCommand(aConn, 0L, 0L);
                    addCommands[aEnumUploadDataType] = aCommand;
                }


                // The child ID update has its own cache, separate from the add commands, so both
                // commands can stay prepared for Plan at the same time.
                DbCommand aCommand2 = null;
                if (updateChildCommands.ContainsKey(aEnumUploadDataType))
                {
                    aCommand2 = updateChildCommands[aEnumUploadDataType];
                }
                else
                {
                    aCommand2 = DalFactory.EditorDB.Plan.GetUploadUpdateChildIDCommand(aConn, 0L, 0L);
                    updateChildCommands[aEnumUploadDataType] = aCommand2;
                }

                // 将所有数据批量提交
                foreach (var item2 in aItem.Items)
                {
                    // Each item runs two statements, first the add and then the child ID update,
                    // both keyed by the same UUID and ID.
                    DalFactory.EditorDB.Plan.SetParameter(aCommand, "@UUID", item2.UUID);
                    DalFactory.EditorDB.Plan.SetParameter(aCommand, "@ID", item2.ID);
                    DalFactory.EditorDB.Plan.ExecuteNonQuery(aCommand);


                    DalFactory.EditorDB.Plan.SetParameter(aCommand2, "@UUID", item2.UUID);
                    DalFactory.EditorDB.Plan.SetParameter(aCommand2, "@ID", item2.ID);
                    DalFactory.EditorDB.Plan.ExecuteNonQuery(aCommand2);
                }

                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

         [MethodImpl(MethodImplOptions.NoInlining)]

        bool DeleteUploadedItems(DbConnection aConn, UploadSaveItem aItem)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return false;
                }

                var aEnumUploadDataType = EUploadDataType.Plan;

                DbCommand aCommand = null;
                // This uses the delete command cache, which is separate from the add and update
                // caches, so the same data type can have one cached command of each kind.
                if (deleteCommands.ContainsKey(aEnumUploadDataType))
                {
                    aCommand = deleteCommands[aEnumUploadDataType];
                }
                else
                {
                    aCommand = DalFactory.EditorDB.Plan.GetDeleteCommand(aConn, 0L);
                    deleteCommands[aEnumUploadDataType] = aCommand;
                }

                // A null Items list throws here before the null check below is reached, and the
                // catch turns that into a false return.
                foreach (var item in aItem.Items)
                {
                    DalFactory.EditorDB.Plan.SetParameter(aCommand, "@UUID", item.UUID);
                    DalFactory.EditorDB.Plan.ExecuteNonQuery(aCommand);
                }
                // 优化后流程
                if (aItem.Items != null && aItem.Items.Count > 0)
                {
                    // 计划ID是所有的
                    List<long> _PlanIDs = aItem.Items.Select(c => c.ID).ToList();

                    // All twelve clean-ups run in parallel on the shared connection. Each one
                    // catches and logs its own errors, so one failing table does not stop the
                    // others, and this method still returns true.
#if UPLOADWORKHELPER_PLANREFS
                    Parallel.Invoke(new Action[] { () =>
                    {
                        // 独立采集
                        RunPlanBatchesPhaseThree(aConn, _PlanIDs);
                    }, () =>
                    {

                        // 采集
                        RunPlanBatchesPhaseFour(aConn, _PlanIDs);
                    }, () =>
                    {

                        // 网址
                        RunPlanBatchesPhaseFive(aConn, _PlanIDs);
                    }, () =>
                    {

                        // 创意
                        RunPlanBatchesPhaseSix(aConn, _PlanIDs);
                    }, () =>
                    {

                        // 计划随机方案
                        RunPlanBatchesPhaseSeven(aConn, _PlanIDs);
                    }, () =>
                    {
                        // 创意方案
                        RunPlanBatchesPhaseEight(aConn, _PlanIDs);
                    }, () =>
                    {
                        // 受众方案
                        RunPlanBatchesPhaseNine(aConn, _PlanIDs);
                    }, () =>
                    {
                        // 计划后链接
                        RunPlanBatchesPhaseTen(aConn, _PlanIDs);
                    }, () =>
                    {
                        // 创意后链接
                        RunPlanBatchesPhaseEleven(aConn, _PlanIDs);
                    }, () =>
                    {
                        // 创意后代码
                        RunPlanBatchesPhaseTwelve(aConn, _PlanIDs);
                    }, () =>
                    {
                        // 创意方案中的计划后链接
                        RunPlanBatchesPhaseThirteen(aConn, _PlanIDs);
                    }, () =>
                    {
                        // 素材中变量
                        RunPlanBatchesPhaseFourteen(aConn, _PlanIDs);
                    } });
#endif
                }
                // This returns true once the deletes are done, whatever the parallel clean-ups
                // above reported.
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 将上传过的数据更新成未上传
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aItem"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool UpdatePlanStatuses(DbConnection aConn, UploadSaveItem aItem)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return false;
                }

                var aEnumUploadDataType = EUploadDataType.Plan;

                DbCommand aCommand = null;
                // The update cache is keyed only by data type. Plan and Account use different
                // keys, so the Plan command and the Account command do not collide.
                if (updateCommands.ContainsKey(aEnumUploadDataType))
                {
                    aCommand = updateCommands[aEnumUploadDataType];
                }
                else
                {
                    aCommand = DalFactory.EditorDB.Plan.GetUploadUpdateCommand(aConn, 0L);
                    updateCommands[aEnumUploadDataType] = aCommand;
                }

                // 将所有数据批量提交
                foreach (var item in aItem.Items)
                {
                    DalFactory.EditorDB.Plan.SetParameter(aCommand, "@UUID", item.UUID);
                    DalFactory.EditorDB.Plan.ExecuteNonQuery(aCommand);
                }
                // 优化后流程

                if (aItem.Items != null && aItem.Items.Count > 0)
                {
                    // 计划ID是所有的
                    List<long> _PlanIDs = aItem.Items.Select(c => c.ID).ToList();

                    // The IDs of every item are passed on, so the child tables are updated in the
                    // same call that reset the plans.
                    // Written for another product's tables (Collect, LandingPage, Creative, RuleRandom, RuleCreative, RuleAudience, LinkPlan, LinkCreative, CodeCreative, RuleCreativeAfter, MaterialVariate: plan re-links) that no part holds; kept under #if.
#if UPLOADWORKHELPER_PLANREFS
                    RunPlanIdBatches(aConn, _PlanIDs);
#endif
                }



                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        // Written for another product's tables (Collect, LandingPage, Creative, RuleRandom, RuleCreative, RuleAudience, LinkPlan, LinkCreative, CodeCreative, RuleCreativeAfter, MaterialVariate: plan re-links) that no part holds; kept under #if.
#if UPLOADWORKHELPER_PLANREFS
        [MethodImpl(MethodImplOptions.NoInlining)]
        void RunPlanIdBatches(DbConnection aConn,List<long> _PlanIDs)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }
                // The ID list is split into batches that run in parallel. Each batch is split
                // again in RunPlanBatchesPhaseTwo, so there are two levels of parallel loops.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(_PlanIDs, EditorConfig.TaskCount), (item) =>
                        {
                            // 独立采集
                            RunPlanBatchesPhaseTwo(aConn, item);
                        });
            }
            catch (Exception ex)
            {
                // Parallel.ForEach wraps batch failures in an AggregateException. By the time it
                // is logged, other batches may already have written their changes, so a partial
                // update is possible.
                LogContext.GetLogger().Print.Error("修改成未上传的异常信息.", ex);
            }
        }
#endif

        // Written for another product's tables (Collect, LandingPage, Creative, RuleRandom, RuleCreative, RuleAudience, LinkPlan, LinkCreative, CodeCreative, RuleCreativeAfter, MaterialVariate: plan re-links) that no part holds; kept under #if.
#if UPLOADWORKHELPER_PLANREFS
        [MethodImpl(MethodImplOptions.NoInlining)]
        void RunPlanBatchesPhaseTwo(DbConnection aConn,List<long> _PlanIDs)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return ;
                }
                // The same nested parallel loop runs here. Every batch builds its own command, so
                // no command object is shared between threads, but all of them use the same aConn.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(_PlanIDs, EditorConfig.TaskCount), (item) =>
                        {
                            // 独立采集
                            var aCommand2 = DalFactory.EditorDB.Collect.GetUpdateUploadedParentIDCommand(aConn);
                            DalFactory.EditorDB.Collect.SetParameter(aCommand2, "@ParentIDs", item);
                            DalFactory.EditorDB.Collect.ExecuteNonQuery(aCommand2);
                        });
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
#endif

        #region [功能]任务运作

        /// <summary>
        /// 采集更新成账号对应的ID
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="_PlanIDs"></param>
        // Written for another product's tables (Collect, LandingPage, Creative, RuleRandom, RuleCreative, RuleAudience, LinkPlan, LinkCreative, CodeCreative, RuleCreativeAfter, MaterialVariate: plan re-links) that no part holds; kept under #if.
#if UPLOADWORKHELPER_PLANREFS
        [MethodImpl(MethodImplOptions.NoInlining)]
        void RunPlanBatchesPhaseThree(DbConnection aConn,List<long> _PlanIDs)
        {
            // Each Phase method repeats the cancel check. A cancel that arrives after
            // DeleteUploadedItems started can still skip whole tables.
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return ;
                }
                // This clears the uploaded parent IDs in the collect table for the plans in each
                // batch.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(_PlanIDs, EditorConfig.TaskCount), (item) =>
                        {
                            // 独立采集
                            var aCommand2 = DalFactory.EditorDB.Collect.GetUpdateClearUploadedParentIDCommand(aConn);
                            DalFactory.EditorDB.Collect.SetParameter(aCommand2, "@ParentIDs", item);
                            DalFactory.EditorDB.Collect.ExecuteNonQuery(aCommand2);
                        });
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
#endif

        /// <summary>
        /// 采集更新成账号对应的ID
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="_PlanIDs"></param>
        // Written for another product's tables (Collect, LandingPage, Creative, RuleRandom, RuleCreative, RuleAudience, LinkPlan, LinkCreative, CodeCreative, RuleCreativeAfter, MaterialVariate: plan re-links) that no part holds; kept under #if.
#if UPLOADWORKHELPER_PLANREFS
        [MethodImpl(MethodImplOptions.NoInlining)]
        void RunPlanBatchesPhaseFour(DbConnection aConn, List<long> _PlanIDs)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }
                // The target IDs in the collect table are cleared by plan, through the @PlanIDs
                // parameter rather than @ParentIDs.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(_PlanIDs, EditorConfig.TaskCount), (item) =>
                {
                    // 采集
                    var aCommand2 = DalFactory.EditorDB.Collect.GetUpdateClearUploadedTargetID_BePlanIDCommand(aConn);
                    DalFactory.EditorDB.Collect.SetParameter(aCommand2, "@PlanIDs", item);
                    DalFactory.EditorDB.Collect.ExecuteNonQuery(aCommand2);
                });

                
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
#endif

        /// <summary>
        /// 将网址对应的计划ID为0
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="_PlanIDs"></param>
        // Written for another product's tables (Collect, LandingPage, Creative, RuleRandom, RuleCreative, RuleAudience, LinkPlan, LinkCreative, CodeCreative, RuleCreativeAfter, MaterialVariate: plan re-links) that no part holds; kept under #if.
#if UPLOADWORKHELPER_PLANREFS
        [MethodImpl(MethodImplOptions.NoInlining)]
        void RunPlanBatchesPhaseFive(DbConnection aConn, List<long> _PlanIDs)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }
                // Each of the following Phase methods follows the same pattern. A fresh command is
                // fetched from the named table's DAL per batch, and the batch's plan ID list is
                // bound to @PlanIDs.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(_PlanIDs, EditorConfig.TaskCount), (item) =>
                {
                   var aCommand2 = DalFactory.EditorDB.LandingPage.GetUploadClearRefID_BePlanIDCommand(aConn);
                    DalFactory.EditorDB.LandingPage.SetParameter(aCommand2, "@PlanIDs", item);
                    DalFactory.EditorDB.LandingPage.ExecuteNonQuery(aCommand2);
                });
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
#endif

        /// <summary>
        /// 将创意对应的计划ID为0
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="_PlanIDs"></param>
        // Written for another product's tables (Collect, LandingPage, Creative, RuleRandom, RuleCreative, RuleAudience, LinkPlan, LinkCreative, CodeCreative, RuleCreativeAfter, MaterialVariate: plan re-links) that no part holds; kept under #if.
#if UPLOADWORKHELPER_PLANREFS
        [MethodImpl(MethodImplOptions.NoInlining)]
        void RunPlanBatchesPhaseSix(DbConnection aConn, List<long> _PlanIDs)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(_PlanIDs, EditorConfig.TaskCount), (item) =>
                {
                    var aCommand2 = DalFactory.EditorDB.Creative.GetUploadClearRefID_BePlanIDCommand(aConn);
                    DalFactory.EditorDB.Creative.SetParameter(aCommand2, "@PlanIDs", item);
                    DalFactory.EditorDB.Creative.ExecuteNonQuery(aCommand2);
                });
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
#endif

        /// <summary>
        /// 将计划随机方案对应的计划ID为0
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="_PlanIDs"></param>
        // Written for another product's tables (Collect, LandingPage, Creative, RuleRandom, RuleCreative, RuleAudience, LinkPlan, LinkCreative, CodeCreative, RuleCreativeAfter, MaterialVariate: plan re-links) that no part holds; kept under #if.
#if UPLOADWORKHELPER_PLANREFS
        [MethodImpl(MethodImplOptions.NoInlining)]
        void RunPlanBatchesPhaseSeven(DbConnection aConn, List<long> _PlanIDs)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(_PlanIDs, EditorConfig.TaskCount), (item) =>
                {
                    var aCommand2 = DalFactory.EditorDB.RuleRandom.GetUploadClearRefID_BePlanIDCommand(aConn);
                    DalFactory.EditorDB.RuleRandom.SetParameter(aCommand2, "@PlanIDs", item);
                    DalFactory.EditorDB.RuleRandom.ExecuteNonQuery(aCommand2);
                });
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
#endif

        /// <summary>
        /// 将创意方案对应的计划ID为0
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="_PlanIDs"></param>
        // Written for another product's tables (Collect, LandingPage, Creative, RuleRandom, RuleCreative, RuleAudience, LinkPlan, LinkCreative, CodeCreative, RuleCreativeAfter, MaterialVariate: plan re-links) that no part holds; kept under #if.
#if UPLOADWORKHELPER_PLANREFS
        [MethodImpl(MethodImplOptions.NoInlining)]
        void RunPlanBatchesPhaseEight(DbConnection aConn, List<long> _PlanIDs)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(_PlanIDs, EditorConfig.TaskCount), (item) =>
                {
                    var aCommand2 = DalFactory.EditorDB.RuleCreative.GetUploadClearRefID_BePlanIDCommand(aConn);
                    DalFactory.EditorDB.RuleCreative.SetParameter(aCommand2, "@PlanIDs", item);
                    DalFactory.EditorDB.RuleCreative.ExecuteNonQuery(aCommand2);
                });
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
#endif

        /// <summary>
        /// 将受众方案对应的计划ID为0
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="_PlanIDs"></param>
        // Written for another product's tables (Collect, LandingPage, Creative, RuleRandom, RuleCreative, RuleAudience, LinkPlan, LinkCreative, CodeCreative, RuleCreativeAfter, MaterialVariate: plan re-links) that no part holds; kept under #if.
#if UPLOADWORKHELPER_PLANREFS
        [MethodImpl(MethodImplOptions.NoInlining)]
        void RunPlanBatchesPhaseNine(DbConnection aConn, List<long> _PlanIDs)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(_PlanIDs, EditorConfig.TaskCount), (item) =>
                {
                    var aCommand2 = DalFactory.EditorDB.RuleAudience.GetUploadClearRefID_BePlanIDCommand(aConn);
                    DalFactory.EditorDB.RuleAudience.SetParameter(aCommand2, "@PlanIDs", item);
                    DalFactory.EditorDB.RuleAudience.ExecuteNonQuery(aCommand2);
                });
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
#endif

        /// <summary>
        /// 将计划后链接对应的计划ID为0
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="_PlanIDs"></param>
        // Written for another product's tables (Collect, LandingPage, Creative, RuleRandom, RuleCreative, RuleAudience, LinkPlan, LinkCreative, CodeCreative, RuleCreativeAfter, MaterialVariate: plan re-links) that no part holds; kept under #if.
#if UPLOADWORKHELPER_PLANREFS
        [MethodImpl(MethodImplOptions.NoInlining)]
        void RunPlanBatchesPhaseTen(DbConnection aConn, List<long> _PlanIDs)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(_PlanIDs, EditorConfig.TaskCount), (item) =>
                {
                    var aCommand2 = DalFactory.EditorDB.LinkPlan.GetUploadClearRefID_BePlanIDCommand(aConn);
                    DalFactory.EditorDB.LinkPlan.SetParameter(aCommand2, "@PlanIDs", item);
                    DalFactory.EditorDB.LinkPlan.ExecuteNonQuery(aCommand2);
                });
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
#endif

        /// <summary>
        /// 将创意后链接对应的计划ID为0
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="_PlanIDs"></param>
        // Written for another product's tables (Collect, LandingPage, Creative, RuleRandom, RuleCreative, RuleAudience, LinkPlan, LinkCreative, CodeCreative, RuleCreativeAfter, MaterialVariate: plan re-links) that no part holds; kept under #if.
#if UPLOADWORKHELPER_PLANREFS
        [MethodImpl(MethodImplOptions.NoInlining)]
        void RunPlanBatchesPhaseEleven(DbConnection aConn, List<long> _PlanIDs)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(_PlanIDs, EditorConfig.TaskCount), (item) =>
                {
                    var aCommand2 = DalFactory.EditorDB.LinkCreative.GetUploadClearRefID_BePlanIDCommand(aConn);
                    DalFactory.EditorDB.LinkCreative.SetParameter(aCommand2, "@PlanIDs", item);
                    DalFactory.EditorDB.LinkCreative.ExecuteNonQuery(aCommand2);
                });
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
#endif

        /// <summary>
        /// 将创意后代码对应的计划ID为0
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="_PlanIDs"></param>
        // Written for another product's tables (Collect, LandingPage, Creative, RuleRandom, RuleCreative, RuleAudience, LinkPlan, LinkCreative, CodeCreative, RuleCreativeAfter, MaterialVariate: plan re-links) that no part holds; kept under #if.
#if UPLOADWORKHELPER_PLANREFS
        [MethodImpl(MethodImplOptions.NoInlining)]
        void RunPlanBatchesPhaseTwelve(DbConnection aConn, List<long> _PlanIDs)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(_PlanIDs, EditorConfig.TaskCount), (item) =>
                {
                    var aCommand2 = DalFactory.EditorDB.CodeCreative.GetUploadClearRefID_BePlanIDCommand(aConn);
                    DalFactory.EditorDB.CodeCreative.SetParameter(aCommand2, "@PlanIDs", item);
                    DalFactory.EditorDB.CodeCreative.ExecuteNonQuery(aCommand2);
                });
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
#endif

        /// <summary>
        /// 将创意方案中的计划后链接对应的计划ID为0
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="_PlanIDs"></param>
        // Written for another product's tables (Collect, LandingPage, Creative, RuleRandom, RuleCreative, RuleAudience, LinkPlan, LinkCreative, CodeCreative, RuleCreativeAfter, MaterialVariate: plan re-links) that no part holds; kept under #if.
#if UPLOADWORKHELPER_PLANREFS
        [MethodImpl(MethodImplOptions.NoInlining)]
        void RunPlanBatchesPhaseThirteen(DbConnection aConn, List<long> _PlanIDs)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(_PlanIDs, EditorConfig.TaskCount), (item) =>
                {
                    var aCommand2 = DalFactory.EditorDB.RuleCreativeAfter.GetUploadClearRefID_BePlanIDCommand(aConn);
                    DalFactory.EditorDB.RuleCreativeAfter.SetParameter(aCommand2, "@PlanIDs", item);
                    DalFactory.EditorDB.RuleCreativeAfter.ExecuteNonQuery(aCommand2);
                });
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
#endif


        /// <summary>
        /// 将素材中变量对应的计划ID为0
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="_PlanIDs"></param>
        // Written for another product's tables (Collect, LandingPage, Creative, RuleRandom, RuleCreative, RuleAudience, LinkPlan, LinkCreative, CodeCreative, RuleCreativeAfter, MaterialVariate: plan re-links) that no part holds; kept under #if.
#if UPLOADWORKHELPER_PLANREFS
        [MethodImpl(MethodImplOptions.NoInlining)]
        void RunPlanBatchesPhaseFourteen(DbConnection aConn, List<long> _PlanIDs)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }
                // This is the only clean-up that logs its own message, so failures in the material
                // variable table can be told apart in the log.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(_PlanIDs, EditorConfig.TaskCount), (item) =>
                {
                    var aCommand2 = DalFactory.EditorDB.MaterialVariate.GetUploadClearRefID_BePlanIDCommand(aConn);
                    DalFactory.EditorDB.MaterialVariate.SetParameter(aCommand2, "@PlanIDs", item);
                    DalFactory.EditorDB.MaterialVariate.ExecuteNonQuery(aCommand2);
                });
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("删除是修改素材中变量表出错.", ex);
            }
        }
#endif
        #endregion


        /// <summary>
        /// 开始任务
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void RunPrimaryUploadTasks()
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }

                var aEnumUploadDataType = EUploadDataType.Account;

                // Parallel work is started only when the check result has an Account entry. That
                // guard keeps the indexer in QueueAccountUpload from throwing for a missing key.
                if (checkResult.Result.ContainsKey(aEnumUploadDataType))
                {
                    // These three actions run at the same time, and this method returns only after
                    // all of them have finished.
                    Parallel.Invoke(new Action[] { QueueAccountUpload, RunEmptyStageOne, RunEmptyStageTwo });
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]

        void RunEmptyStageOne()
        {
            try
            {

            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        void RunEmptyStageTwo()
        {
            try
            {

            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 将账号修改加入任务队列
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void QueueAccountUpload()
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }
                var aEnumUploadDataType = EUploadDataType.Account;
                var aEnumETagType = ETagType.Update;
                // The dictionary indexer throws if Account was never added to the result. The
                // exception is caught below and logged.
                if (checkResult.Result[aEnumUploadDataType] == null)
                {
                    return ;
                }

                // An account is queued only when there is at least one Update tag entry. An empty
                // or missing list means there is nothing to send.
                if (!checkResult.Result[aEnumUploadDataType].ContainsKey(aEnumETagType) || checkResult.Result[aEnumUploadDataType][aEnumETagType].Count == 0)
                {
                    return;
                }


                // 更新账号信息
                MAccount aAccount = Editor.BLL.EditorDB.BAccount.GetByAccountID(taskCommand.Key);

                // The account is loaded by the task key and handed off to run asynchronously, so
                // this method returns before the upload itself happens.
                taskQueue.AsynAddTask(ProcessAccountUpload, aAccount);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        void ProcessAccountUpload(object aValue)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return;
                }

                var aEnumUploadDataType = EUploadDataType.Account;
                var aEnumETagType = ETagType.Update;

                // A value that is not an MAccount becomes null here and is passed to ModifyAccount
                // as it is.
                MAccount aAccount = aValue as MAccount;

                UploadDataResult aResult = uploadService.ModifyAccount(aAccount);

                // Only successful items are queued for saving. They are tagged Account and Update,
                // which routes them to UpdateAccountStatus through SaveByTagType5.
                if (aResult.SuccessItems != null && aResult.SuccessItems.Count > 0)
                {
                    
                    UploadSaveItem aSaveItem = new UploadSaveItem();
                    aSaveItem.UploadDataType = aEnumUploadDataType;
                    aSaveItem.TagType = aEnumETagType;
                    aSaveItem.Items = aResult.SuccessItems;
                    EnqueueSaveItem(aSaveItem);
                }

                // 修改失败的账号
                if (aResult.ErrorItems != null && aResult.ErrorItems.Count > 0)
                {
                    // Every failed item increments a shared counter through a ref increment and is
                    // reported on its own, so the failure count matches the number of error items.
                    foreach (var item in aResult.ErrorItems)
                    {
                        MyTools.CountIncrement(ref processedCount);
                        ReportErrorProgress(aEnumUploadDataType, item);
                    }
                }
                
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 处理保存项
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aItem"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]

        bool SaveByTagType5(DbConnection aConn, UploadSaveItem aItem)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return false;
                }


                // Each saved account item is sent to a handler according to its tag. Any tag not
                // listed here returns false and is treated as not saved.
                switch (aItem.TagType)
                {
                    // 添加成功 
                    case ETagType.Add:

                        // The handler for the Add tag only returns true, so added accounts count
                        // as saved without a database write.
                        return SaveTagTypeOne(aConn, aItem);


                    // 修改
                    case ETagType.Update:

                        return UpdateAccountStatus(aConn, aItem);


                    // 修改成失败
                    case ETagType.UpdateError:

                        // The handler for the UpdateError tag also just returns true.
                        return SaveTagTypeThree(aConn, aItem);

                    default:
                        return false;
                }

            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool SaveTagTypeOne(DbConnection c, UploadSaveItem d)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool SaveTagTypeThree(DbConnection c, UploadSaveItem d)
        {
            return true;
        }

        /// <summary>
        /// 更新账号的上传状态
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aItem"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool UpdateAccountStatus(DbConnection aConn, UploadSaveItem aItem)
        {
            try
            {
                if (taskCommand.IsCancel || taskCommand.IsComplate)
                {
                    return false;
                }

                var aEnumUploadDataType = EUploadDataType.Account;

                DbCommand aCommand = null;
                // Account uses its own key in the shared update cache, so it never reuses the Plan
                // update command.
                if (updateCommands.ContainsKey(aEnumUploadDataType))
                {
                    aCommand = updateCommands[aEnumUploadDataType];
                }
                else
                {
                    aCommand = DalFactory.EditorDB.Account.GetUploadUpdateCommand(aConn, 0L);
                    updateCommands[aEnumUploadDataType] = aCommand;
                }

                DalFactory.EditorDB.Account.SetParameter(aCommand, "@UUID", aItem.Items[0].UUID);
                DalFactory.EditorDB.Account.ExecuteNonQuery(aCommand);

                return true;
            }
            catch (Exception ex)
            {
                // Any exception ends up here, so the caller sees false and cannot tell a database
                // failure from the cancel check above.
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 加载各类型的待保存项
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ProcessAllUploadTypes()
        {
            try
            {
                // Only the cancel flag is checked here. Loading continues even after the task is
                // marked complete.
                if (taskCommand.IsCancel)
                {
                    return;
                }

                // The three types are loaded one after another in this order, so their items are
                // queued as Plan, then Group, then Keyword.
                LoadSaveItems(EUploadDataType.Plan);
                LoadSaveItems(EUploadDataType.Group);
                LoadSaveItems(EUploadDataType.Keyword);
                // The null item is queued only after all three types have loaded, so it always
                // comes after their save items in the queue.
                EnqueueSaveItem(null);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("加载待保存项出错.", ex);
            }
        }
    }
}
