/*
 * Imports selected plans and their groups from the source connection into the database named by
 * the import key. ImportPlans reads each source plan, renames it if chosen, remaps negative words,
 * and converts the schedule and regions to the target platform. It then looks the plan up by its
 * repeat key and inserts or updates it according to the import option. It reports progress under a
 * lock, checks for cancellation, and calls ImportGroups for that plan. ImportGroups builds a
 * GroupImportContext holding prepared commands and streams source group rows to its row handler;
 * InsertGroup and UpdateGroup do for groups what InsertPlan and UpdatePlan do for plans, under the
 * target plan.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using Editor.BLL.EditorDB;
using Editor.DalInterface.Basic;
using Editor.Domain.Common;
using System.Data.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Common.Import;
using Editor.Domain.EditorDB;
using Pro.Common;
using Editor.Domain.Config;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.BLL.Factory;
using Editor.Domain.Error;
using Jw.Common;
using System.Runtime.CompilerServices;
using App.Logging;

namespace Editor.BLL.ImportExport.Import
{
    /// <summary>
    /// 批量导入的处理类
    /// </summary>
    public partial class PlatformImport
    {
        #region 计划

        /// <summary>
        /// Returns Result false only when cancelled or when setup outside the loop throws. An
        /// exception for one plan is logged and the loop moves on, so Result stays true even if
        /// every plan fails.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ImportResult ImportPlans(List<long> pFromIDs, DBKey pImportDbKey, GridIndexFactory pGridAgent, TreeNodeFactory pTreeAgent, TreeEditStatusFactory pTreeStatus)
        {
            // Starts as true, so a cancel or outer failure has to set it to false explicitly.
            var result = new ImportResult { Result = true, };
            // Declared outside the loop. When a plan takes neither the insert nor the update
            // branch, the report sent for it is whichever report was assigned last, or this
            // default non-error one.
            var importReport = new ImportReportModel();
            importReport.DataType = EDataType.Plan;
            importReport.isError = false;
            try
            {
                // Its Conn is used only to build the insert, update and tag commands. The source
                // plan is read from this.connection instead.
                var dbHelper = new DBHelper(pImportDbKey);
                foreach (var id in pFromIDs)
                {
                    // The per-plan try keeps one failing plan, or its groups, from stopping the
                    // remaining IDs.
                    try
                    {
                        //插入新增数据的脚本
                        var insertCommand = DalFactory.EditorDB.Plan.GetInsertCommand(dbHelper.Conn);

                        //更新数据的脚本
                        var aUpdateColumns = this.columnNamesByType[EDataType.Plan];
                        // The updatable column list comes from columnNamesByType. The same list
                        // later decides which validation results and LocalStatus entries are
                        // replaced.
                        var updateCommand = DalFactory.EditorDB.Plan.GetUpdateCommand(dbHelper.Conn, 0, aUpdateColumns.ToArray());

                        // Marks the row's tag after an update, unless EditorConfig.IgnoreTagCheck
                        // is non-zero.
                        var tagCommand = DalFactory.EditorDB.Plan.GetDefaultTagCommand(dbHelper.Conn, 0);

                        //判断是否已经被取消。
                        if (this.taskCommand.IsCancel)
                        {
                            // Cancelling before a plan is read returns at once. Plans already
                            // written stay in the target.
                            result.Result = false;
                            return result;
                        }

                        // Reads only the columns configured in columnsByType for plans, so other
                        // fields of model keep their defaults.
                        var model = BPlan.GetByIndex(this.connection, id,
                                      this.columnsByType[EDataType.Plan].ToArray());

                        // 更改计划名
                        if (this.selectResult.PlanSelect != null && this.selectResult.PlanSelect.DicSelectPlans.ContainsKey(model.UUID))
                        {
                            // The rename map is keyed by the source plan's UUID, not by the ID
                            // being iterated.
                            model.Name = this.selectResult.PlanSelect.DicSelectPlans[model.UUID];
                        }

                        // Maps both negative-word lists for the import database before the counts
                        // are recomputed, so each count matches its mapped list.
                        model.Negative = GetNegativeWord(model.Negative, pImportDbKey);
                        model.ExactNegative = GetNegativeWord(model.ExactNegative, pImportDbKey);

                        // Counts come from the mapped lists rather than from the source values.
                        model.NegativeCount = GetNegativeCount(model.Negative);
                        model.ExactNegativeCount = GetNegativeCount(model.ExactNegative);

                        #region 处理重复信息

                        //将重复信息放入备份表
                        BPlan.UpdateRepeat(model);

                        #endregion

                        #region 导入数据平台时处理方式转换

                        // Keeps the source schedule. Only the SM platform type has its schedule
                        // converted; other platforms keep it unchanged.
                        string aSchedule;//来源计划投放时间
                        if (this.selectResult.PlatformType == EPlatformType.SM)
                        {
                            aSchedule = model.Schedule;
                            // The converted schedule replaces the source value on the model that
                            // is inserted or updated.
                            model.Schedule = this.helper.ScheduleConvertFromShenma(aSchedule);
                        }

                        // Region conversion runs for every plan, from OriginPType to CurrentPType,
                        // whatever the platform type.
                        var tFromRegion = model.Regions;
                        // The converted regions replace model.Regions before the duplicate lookup
                        // and the write.
                        model.Regions = this.helper.ConvertRegion(tFromRegion, OriginPType, CurrentPType);

                        #endregion

                        // Looks for a plan in the target whose Repeat value matches the one
                        // UpdateRepeat set above. Only the listed columns are fetched, and the
                        // update and merge below read just these fields.
                        var aExistModel = BPlan.GetByRepeat(this.taskCommand.Key, model.Repeat
                                          , JW_Plan.JW_PlanColumn.UUID, JW_Plan.JW_PlanColumn.ID
                                          , JW_Plan.JW_PlanColumn.Operation, JW_Plan.JW_PlanColumn.Tag
                                          , JW_Plan.JW_PlanColumn.MobileUrl, JW_Plan.JW_PlanColumn.MobileStatus
                                          , JW_Plan.JW_PlanColumn.Status, JW_Plan.JW_PlanColumn.MobileStatus
                                          , JW_Plan.JW_PlanColumn.Negative, JW_Plan.JW_PlanColumn.ExactNegative
                                          , JW_Plan.JW_PlanColumn.NegativeCount, JW_Plan.JW_PlanColumn.ExactNegativeCount
                                          , JW_Plan.JW_PlanColumn.LocalStatus);

                        //没有重复
                        if (aExistModel == null)
                        {
                            // A new plan is written only for Insert or ImportAll. If it is
                            // skipped, ImportGroups below still runs for it with the unsaved
                            // model.
                            if (this.selectResult.Setting.ImportOpt == ImportOperat.Insert || this.selectResult.Setting.ImportOpt == ImportOperat.ImportAll)
                            {
                                // aExistModel is always null on this path.
                                importReport = InsertPlan(insertCommand, pGridAgent, pTreeAgent, pTreeStatus, model, aExistModel);
                            }

                        }
                        else if (this.selectResult.Setting.ImportOpt == ImportOperat.Update || this.selectResult.Setting.ImportOpt == ImportOperat.ImportAll)
                        {
                            //发生重复
                            if (this.selectResult.Setting.NoWord1Opt == NoWordOperat.Replace)
                            {
                                //屏蔽词直接替换
                                model.Negative = aExistModel.Negative;
                                // Replace keeps the target plan's existing negative words and
                                // drops the imported ones.
                                model.ExactNegative = aExistModel.ExactNegative;

                                // Counts are taken from the existing plan too, so they stay paired
                                // with the lists kept above.
                                model.NegativeCount = aExistModel.NegativeCount;
                                model.ExactNegativeCount = aExistModel.ExactNegativeCount;
                            }
                            else if (this.selectResult.Setting.NoWord1Opt == NoWordOperat.Merge)
                            {
                                //屏蔽词合并
                                var aFromlist = Jw.Common.MyJson.Deserialize<List<long>>(aExistModel.Negative);
                                // Both lists are JSON arrays of long IDs. The merged list is
                                // written back as JSON, and its length becomes the count.
                                var aAddlist = Jw.Common.MyJson.Deserialize<List<long>>(model.Negative);
                                var astrNot = this.helper.MergeRegionCodes(aFromlist, aAddlist);
                                model.Negative = Jw.Common.MyJson.SerializeObject(astrNot);
                                model.NegativeCount = astrNot.Count;

                                // Merges the exact-negative list the same way as the broad one.
                                aFromlist = Jw.Common.MyJson.Deserialize<List<long>>(aExistModel.ExactNegative);
                                aAddlist = Jw.Common.MyJson.Deserialize<List<long>>(model.ExactNegative);
                                astrNot = this.helper.MergeRegionCodes(aFromlist, aAddlist);
                                model.ExactNegative = Jw.Common.MyJson.SerializeObject(astrNot);
                                model.ExactNegativeCount = astrNot.Count;
                            }

                            // Reached only for a duplicate under Update or ImportAll. Any other
                            // NoWord1Opt value keeps the imported negatives as mapped above.
                            importReport = UpdatePlan(updateCommand, tagCommand, aUpdateColumns, pTreeStatus, model, aExistModel);
                        }

                        // Locking taskCommand makes the shared batchCount increment and the
                        // progress report happen together. The total reported is groupTotalCount.
                        lock (this.taskCommand)
                        {
                            // Increments the shared counter through a ref, so every caller sees
                            // the same running count.
                            MyTools.CountIncrement(ref batchCount);
                            //有可能被取消
                            this.taskCommand.ReportValue(this.batchCount, groupTotalCount, importReport);
                        }

                        //判断是否已经被取消。
                        if (this.taskCommand.IsCancel)
                        {
                            // A second cancel check after reporting stops the loop before this
                            // plan's groups are imported.
                            result.Result = false;
                            return result;
                        }

                        // Imports the groups of source plan id under model. Passing null for group
                        // IDs means no UUID filter, so all of that plan's groups are read.
                        ImportGroups(id, null, model, pImportDbKey
                                       , pGridAgent, pTreeAgent, pTreeStatus);
                    }
                    catch (Exception ex)
                    {
                        // Only logged. The plan's report has already been sent, or was never built
                        // if the failure came earlier.
                        LogContext.GetLogger().Print.Error(ex);
                    }
                }

                // Reached after every ID has been tried, whether or not individual plans failed.
                result.Result = true;
                return result;

            }
            catch (Exception ex)
            {
                // Catches failures outside the per-plan loop, such as building the DBHelper. The
                // message is copied into the result.
                LogContext.GetLogger().Print.Error(ex);
                result.Result = false;
                result.Message = ex.Message;
                return result;
            }
        }

        /// <summary>
        /// 不存在的计划执行插入方法
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ImportReportModel InsertPlan(DbCommand pAddCmd,
                GridIndexFactory pGridAgent, TreeNodeFactory pTreeAgent, TreeEditStatusFactory pTreeStatus, MPlan fromModel, MPlan aExistModel)
        {
            // Any exception is turned into an error report instead of being thrown, so ImportPlans
            // still counts and reports the plan.
            var importReport = new ImportReportModel();
            importReport.DataType = EDataType.Plan;
            importReport.isError = false;

            try
            {
                //判断是否已经被取消。
                if (this.taskCommand.IsCancel)
                {
                    // A cancelled insert returns a non-error report and writes nothing.
                    return importReport;
                }

                // Applies the target's add defaults first. The repeat and backup values are then
                // recomputed from the final model.
                BPlan.SetAddDefault(this.taskCommand.Key, fromModel);

                // The repeat value is set again after the defaults, so the stored key reflects the
                // values actually inserted.
                BPlan.UpdateRepeat(fromModel);
                BPlan.UpdateBak(fromModel);

                //获取验证结果
                var aValidResults = BPlan.ToValid(this.taskCommand.Key, fromModel);
                // Starts empty so that no validation results produce an empty LocalStatus.
                var aLocalStatus = new List<LocalStatusModel>();
                if (aValidResults != null && aValidResults.Count > 0)
                {
                    // Each validation result becomes one column-and-error-code pair.
                    aLocalStatus = new List<LocalStatusModel>();
                    foreach (var item in aValidResults)
                    {
                        var _status = new LocalStatusModel();
                        _status.ColumnName = item.ColumnName;
                        _status.ErrorCode = item.ErrorCode;
                        aLocalStatus.Add(_status);
                    }
                }
                // A plan with no validation errors is stored with an empty string rather than an
                // empty JSON array.
                if (aLocalStatus == null || aLocalStatus.Count == 0)
                {
                    fromModel.LocalStatus = "";
                }
                else
                {
                    // Otherwise every error found is stored as JSON for the new row.
                    fromModel.LocalStatus = JsonHelper.SerializeObject(aLocalStatus);
                }

                // Binds every field of the model, unlike the update path, which binds only the
                // chosen columns.
                DalFactory.EditorDB.Plan.SetParameter(pAddCmd, fromModel);
                //执行插入或更新
                DalFactory.EditorDB.Plan.ExecuteNonQuery(pAddCmd);

                //刷新内存
                this.uuidsPlanKey[-1] = -1;

                // Plans are registered in the grid and tree with parent -1. The tree entry also
                // gets 0, the name and the pause flag.
                pGridAgent.Add(EDataType.Plan, -1, fromModel.UUID);

                pTreeAgent.Add(EDataType.Plan, -1, fromModel.UUID, 0, fromModel.Name, fromModel.Pause);
                // Records the edit status under the same parent key used for the grid and tree.
                pTreeStatus.Add(EDataType.Plan, -1);

                return importReport;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                importReport.isError = true;
                importReport.ErrorData = CreateErrorModel(ex.Message);
                return importReport;
            }

        }

        /// <summary>
        /// 存在的计划执行更新方法
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ImportReportModel UpdatePlan(DbCommand pUpdateCmd, DbCommand pTagCommand, List<string> aUpdateColumns,
                                     TreeEditStatusFactory pTreeStatus, MPlan fromModel, MPlan aExistModel)
        {
            // Failures are reported as an error report instead of being thrown, like InsertPlan.
            var importReport = new ImportReportModel();
            importReport.DataType = EDataType.Plan;
            importReport.isError = false;

            try
            {
                //判断是否已经被取消。
                if (this.taskCommand.IsCancel)
                {
                    // A cancelled update returns a non-error report and writes nothing.
                    return importReport;
                }

                //获取验证结果
                fromModel.UUID = aExistModel.UUID;
                // Taking UUID, Tag and ID from the target row makes the update hit that row and
                // start from its current tag.
                fromModel.Tag = aExistModel.Tag;
                fromModel.ID = aExistModel.ID;

                // Validates only the columns being updated.
                var aValidResults = BPlan.ToValid(this.taskCommand.Key, fromModel, aUpdateColumns);
                // Fresh errors for the updated columns are collected here before being merged with
                // the stored ones.
                var aLocalStatus = new List<LocalStatusModel>();
                if (aValidResults != null && aValidResults.Count > 0)
                {
                    aLocalStatus = new List<LocalStatusModel>();
                    foreach (var item in aValidResults)
                    {
                        var _status = new LocalStatusModel();
                        _status.ColumnName = item.ColumnName;
                        _status.ErrorCode = item.ErrorCode;
                        aLocalStatus.Add(_status);
                    }
                }
                // Merges old and new status. Say the stored entries are for columns A and B, the
                // update columns are B and C, and validation now fails on C. The entry for B is
                // removed, A is kept and C is added, giving A and C. With no new errors the result
                // would be just A.
                var aLocalStatus2 = JsonHelper.Deserialize<List<LocalStatusModel>>(aExistModel.LocalStatus);
                if (aLocalStatus != null && aLocalStatus.Count > 0)
                {
                    if (aLocalStatus2 == null)
                    {
                        aLocalStatus2 = new List<LocalStatusModel>();
                    }
                    else
                    {
                        // Clears old errors only for columns this update rewrote. Errors on other
                        // columns remain.
                        aLocalStatus2.RemoveAll(x => aUpdateColumns.Contains(x.ColumnName));
                    }
                    // Adds the new errors after the stale ones for the updated columns are
                    // removed, so each updated column appears only once.
                    aLocalStatus2.AddRange(aLocalStatus);

                }
                else if (aLocalStatus2 != null)
                {
                    // With no new errors, the updated columns now count as valid, so their old
                    // entries are dropped.
                    aLocalStatus2.RemoveAll(x => aUpdateColumns.Contains(x.ColumnName));

                }

                // An empty merged list is stored as an empty string.
                if (aLocalStatus2 == null || aLocalStatus2.Count == 0)
                {
                    fromModel.LocalStatus = "";
                }
                else
                {
                    fromModel.LocalStatus = JsonHelper.SerializeObject(aLocalStatus2);
                }

                // Only an untagged row becomes Updated. Any other tag from the target row is kept.
                if (fromModel.Tag == ETagType.None)
                {
                    fromModel.Tag = ETagType.Updated;
                }

                // Records which target plans this import has updated.
                this.planIds.Add(fromModel.UUID);

                // The key parameter is bound separately from the column values, so the update
                // targets the UUID copied from the existing row.
                DalFactory.EditorDB.Plan.SetParameter(pUpdateCmd, "UUID", fromModel.UUID);
                DalFactory.EditorDB.Plan.SetParameter(pUpdateCmd, fromModel, aUpdateColumns.ToArray());

                // Runs the update with only the configured columns bound.
                DalFactory.EditorDB.Plan.ExecuteNonQuery(pUpdateCmd);
                //忽略验证方案(重载对象操作)
                if (EditorConfig.IgnoreTagCheck == 0)
                {
                    // The tag command uses the same UUID and runs only when IgnoreTagCheck is 0.
                    DalFactory.EditorDB.Plan.SetParameter(pTagCommand, "UUID", fromModel.UUID);
                    DalFactory.EditorDB.Plan.ExecuteNonQuery(pTagCommand);
                }

                // An updated plan touches only the edit status, because the grid and tree already
                // hold the existing row.
                pTreeStatus.Add(EDataType.Plan, -1);

                return importReport;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                importReport.isError = true;
                importReport.ErrorData = CreateErrorModel(ex.Message);
                return importReport;
            }
        }
        #endregion

        #region 单元
        /// <summary>
        /// New commands and a new context are built for each call, so ImportPlans creates them once
        /// per plan. Returns false on any exception, and ImportPlans does not check the result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ImportGroups(long pFromPlanID, List<long> pFromGroupIDs, MPlan pToPlanModel, DBKey pImportDbKey, GridIndexFactory pGridAgent, TreeNodeFactory pTreeAgent, TreeEditStatusFactory pTreeStatus)
        {
            // The context carries the arguments and prepared commands to the row handler that
            // receives each source row.
            var context = new GroupImportContext();
            context.ParentImport = this;
            context._ImportKey = pImportDbKey;
            context.aParentModel = pToPlanModel;
            context._GridAgent = pGridAgent;
            context._TreeAgent = pTreeAgent;
            context._TreeStatus = pTreeStatus;
            // One group report object is created per call and kept in the context.
            context._ImportReport = new ImportReportModel();
            context._ImportReport.DataType = EDataType.Group;
            context._ImportReport.isError = false;
            try
            {
                // Builds commands from the import key's connection, while the group rows are read
                // from this.connection.
                var dbHelper = new DBHelper(context._ImportKey);
                context._GroupInsertCommand = DalFactory.EditorDB.Group.GetInsertCommand(dbHelper.Conn);

                //更新数据的脚本
                context._UpdateColumns = this.columnNamesByType[EDataType.Group];
                // The group update command and its column list come from columnNamesByType for
                // groups.
                context._GroupUpdateCommand = DalFactory.EditorDB.Group.GetUpdateCommand(dbHelper.Conn, 0, context._UpdateColumns.ToArray());

                context._GroupTagCommand = DalFactory.EditorDB.Group.GetDefaultTagCommand(dbHelper.Conn, 0);

                //查询数据源
                var dbWheres = new List<SqlWhere>();
                // A plan ID of 0 adds no plan filter. With both filters absent the query has no
                // conditions, so every group is read.
                if (pFromPlanID != 0)
                {
                    var aWhere = DalFactory.EditorDB.Group.GetWhereEqual(ESqlConnectionSign.AndAlso, JW_Group.JW_GroupColumn.PlanUUID, pFromPlanID);
                    dbWheres.Add(aWhere);
                }
                if (pFromGroupIDs != null && pFromGroupIDs.Count > 0)
                {
                    // The UUID filter is joined with AndAlso, so with both filters a group must
                    // belong to the plan and appear in the list.
                    var aWhere = DalFactory.EditorDB.Group.GetWhereContain(ESqlConnectionSign.AndAlso, JW_Group.JW_GroupColumn.UUID, pFromGroupIDs);
                    dbWheres.Add(aWhere);
                }

                // Reads only the configured group columns from the source connection, passing
                // context.ImportGroupRows as the row handler.
                BGroup.GetDataReader(this.connection, dbWheres, null, null,
                             context.ImportGroupRows,
                             columnsByType[EDataType.Group].ToArray());

                // Returns true only after the reader call finishes without throwing.
                return true;

            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }

        }

        /// <summary>
        /// 不存在的单元执行插入方法
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ImportReportModel InsertGroup(DbCommand pAddCmd, MPlan pToPlanModel,
                GridIndexFactory pGridAgent, TreeNodeFactory pTreeAgent, TreeEditStatusFactory pTreeStatus, MGroup fromModel, MGroup aExistModel)
        {
            // Group insertion works like InsertPlan, except that the group is attached to the
            // target plan.
            var importReport = new ImportReportModel();
            importReport.DataType = EDataType.Group;
            importReport.isError = false;

            try
            {
                //判断是否已经被取消。
                if (this.taskCommand.IsCancel)
                {
                    // A cancelled insert returns a non-error report and writes nothing.
                    return importReport;
                }

                // Applies the target's add defaults before the plan link is set.
                BGroup.SetAddDefault(this.taskCommand.Key, fromModel);

                // Links the group to the target plan's UUID and ID before the repeat value is
                // computed, so the duplicate key reflects its new parent.
                fromModel.PlanUUID = pToPlanModel.UUID;
                fromModel.PlanID = pToPlanModel.ID;

                // Recomputes the repeat and backup values after the plan link is set.
                BGroup.UpdateRepeat(fromModel);
                BGroup.UpdateBak(fromModel);

                //获取验证结果
                var aValidResults = BGroup.ToValid(this.taskCommand.Key, fromModel);
                // Starts empty so that no validation results produce an empty LocalStatus.
                var aLocalStatus = new List<LocalStatusModel>();
                if (aValidResults != null && aValidResults.Count > 0)
                {
                    aLocalStatus = new List<LocalStatusModel>();
                    foreach (var item in aValidResults)
                    {
                        var _status = new LocalStatusModel();
                        _status.ColumnName = item.ColumnName;
                        _status.ErrorCode = item.ErrorCode;
                        aLocalStatus.Add(_status);
                    }
                }
                // No errors are stored as an empty string, as for plans.
                if (aLocalStatus == null || aLocalStatus.Count == 0)
                {
                    fromModel.LocalStatus = "";
                }
                else
                {
                    fromModel.LocalStatus = JsonHelper.SerializeObject(aLocalStatus);
                }

                // Binds every field of the model for the insert.
                DalFactory.EditorDB.Group.SetParameter(pAddCmd, fromModel);
                //执行插入或更新
                DalFactory.EditorDB.Group.ExecuteNonQuery(pAddCmd);

                //刷新内存
                this.GroupUuids[fromModel.PlanUUID] = fromModel.PlanUUID;
                // Groups are registered in the grid and tree under their target plan's UUID, not
                // under -1 as plans are.
                pGridAgent.Add(EDataType.Group, pToPlanModel.UUID, fromModel.UUID);

                pTreeAgent.Add(EDataType.Group, pToPlanModel.UUID, fromModel.UUID, 0, fromModel.Name, fromModel.Pause);
                // The edit status uses the same parent key, the target plan's UUID.
                pTreeStatus.Add(EDataType.Group, pToPlanModel.UUID);

                return importReport;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                importReport.isError = true;
                importReport.ErrorData = CreateErrorModel(ex.Message);
                return importReport;
            }
        }

        /// <summary>
        /// 存在的单元执行更新方法
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ImportReportModel UpdateGroup(DbCommand pUpdateCmd, DbCommand pTagCommand, MPlan pToPlanModel, List<string> aUpdateColumns,
                                     TreeEditStatusFactory pTreeStatus, MGroup fromModel, MGroup aExistModel)
        {
            // Group update works like UpdatePlan, except that the group is also linked to the
            // target plan.
            var importReport = new ImportReportModel();
            importReport.DataType = EDataType.Group;
            importReport.isError = false;

            try
            {
                //判断是否已经被取消。
                if (this.taskCommand.IsCancel)
                {
                    // A cancelled update returns a non-error report and writes nothing.
                    return importReport;
                }

                // Takes identity and tag from the target row so the update hits that row.
                fromModel.UUID = aExistModel.UUID;
                fromModel.Tag = aExistModel.Tag;
                fromModel.ID = aExistModel.ID;

                // Re-links the group to the target plan, because the source plan's UUID and ID do
                // not exist in the target.
                fromModel.PlanUUID = pToPlanModel.UUID;
                fromModel.PlanID = pToPlanModel.ID;


                //获取验证结果
                var aValidResults = BGroup.ToValid(this.taskCommand.Key, fromModel, aUpdateColumns);
                // Collects errors only for the columns being updated.
                var aLocalStatus = new List<LocalStatusModel>();
                if (aValidResults != null && aValidResults.Count > 0)
                {
                    aLocalStatus = new List<LocalStatusModel>();
                    foreach (var item in aValidResults)
                    {
                        var _status = new LocalStatusModel();
                        _status.ColumnName = item.ColumnName;
                        _status.ErrorCode = item.ErrorCode;
                        aLocalStatus.Add(_status);
                    }
                }
                // Uses the same merge of stored and new status entries as UpdatePlan.
                var aLocalStatus2 = JsonHelper.Deserialize<List<LocalStatusModel>>(aExistModel.LocalStatus);
                if (aLocalStatus != null && aLocalStatus.Count > 0)
                {
                    if (aLocalStatus2 == null)
                    {
                        aLocalStatus2 = new List<LocalStatusModel>();
                    }
                    else
                    {
                        // Clears stale errors only for the columns rewritten by this update.
                        aLocalStatus2.RemoveAll(x => aUpdateColumns.Contains(x.ColumnName));
                    }
                    aLocalStatus2.AddRange(aLocalStatus);

                }
                else if (aLocalStatus2 != null)
                {
                    // With no new errors, the old entries for the updated columns are dropped.
                    aLocalStatus2.RemoveAll(x => aUpdateColumns.Contains(x.ColumnName));

                }

                // An empty merged list is stored as an empty string.
                if (aLocalStatus2 == null || aLocalStatus2.Count == 0)
                {
                    fromModel.LocalStatus = "";
                }
                else
                {
                    fromModel.LocalStatus = JsonHelper.SerializeObject(aLocalStatus2);
                }


                // Only an untagged group becomes Updated. Other tags are kept.
                if (fromModel.Tag == ETagType.None)
                {
                    fromModel.Tag = ETagType.Updated;
                }

                // Records which target groups this import has updated.
                this.groupIds.Add(fromModel.UUID);

                // Binds the key separately, then only the configured columns.
                DalFactory.EditorDB.Group.SetParameter(pUpdateCmd, "UUID", fromModel.UUID);
                DalFactory.EditorDB.Group.SetParameter(pUpdateCmd, fromModel, aUpdateColumns.ToArray());

                // Runs the group update with only the configured columns bound.
                DalFactory.EditorDB.Group.ExecuteNonQuery(pUpdateCmd);
                //忽略验证方案(重载对象操作)
                if (EditorConfig.IgnoreTagCheck == 0)
                {
                    // Runs only when IgnoreTagCheck is 0, as for plans.
                    DalFactory.EditorDB.Group.SetParameter(pTagCommand, "UUID", fromModel.UUID);
                    DalFactory.EditorDB.Group.ExecuteNonQuery(pTagCommand);
                }

                // Only the edit status is touched, under the target plan's UUID.
                pTreeStatus.Add(EDataType.Group, pToPlanModel.UUID);

                return importReport;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                importReport.isError = true;
                importReport.ErrorData = CreateErrorModel(ex.Message);
                return importReport;
            }
        }

        /// <summary>
        /// 单元导入时读取数据源所用的上下文
        /// </summary>
        private partial class GroupImportContext
        {
            /// <summary>
            /// Lets the row handler reach the importer's members, such as taskCommand and the
            /// counters.
            /// </summary>
            public PlatformImport ParentImport;
            public DBKey _ImportKey;
            /// <summary>
            /// The target plan, already renamed and converted, that new or updated groups are
            /// attached to.
            /// </summary>
            public MPlan aParentModel;
            public GridIndexFactory _GridAgent;
            public TreeNodeFactory _TreeAgent;
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// A single group report object shared by every row handled in one ImportGroups call.
            /// </summary>
            public ImportReportModel _ImportReport;
            /// <summary>
            /// Built on the import key's connection in ImportGroups before any row is read.
            /// </summary>
            public DbCommand _GroupInsertCommand;
            /// <summary>
            /// The same column list is used for both the update command and the status merge.
            /// </summary>
            public List<string> _UpdateColumns;
            /// <summary>
            /// Built with the group column list from ImportGroups before any row is read.
            /// </summary>
            public DbCommand _GroupUpdateCommand;
            /// <summary>
            /// Tag command for groups, built alongside the other commands before any row is read.
            /// </summary>
            public DbCommand _GroupTagCommand;
        }
        #endregion
    }
}
