using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using App.Logging;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.DalInterface;
using Editor.Domain.Common;
using Editor.Domain.Common.Upload;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL;
using Editor.Domain.SQL.Model;
using Pro.Common;
using Pro.Common.Helper;
using Editor.Domain.Common.StringCache;
using CommEnum = Editor.Domain.CommEnum;

namespace Editor.BLL.Online.Upload
{
    /// <summary>
    /// 制作预检
    /// </summary>
    public partial class UploadCheckData
    {
        #region 获取错误数据
        /// <summary>
        /// 获取链接错误数据
        /// </summary>
        /// <param name="aSearchWp"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadSublinkData(List<SqlWhere> aSearchWp)
        {
            // The checker takes this instance as Owner so that the row callback can reach the
            // shared state and the validators of this class while the reader streams rows.
            SublinkChecker _Checker = new SublinkChecker();
            _Checker.Owner = this;
            try
            {
                _Checker._DataType = Domain.CommEnum.EUploadDataType.Sublink;
                // Only these columns are read. The row callback can use only these fields, so a
                // field it needs must be added here or it will be left unset.
                _Checker._SqlColumn = new SqlColumn[]
                {
                    new SqlColumn() { ColumnName = nameof(JW_Sublink.UUID) },
                    new SqlColumn() { ColumnName = nameof(JW_Sublink.PlanUUID) },
                    new SqlColumn() { ColumnName = nameof(JW_Sublink.Desc) },
                    new SqlColumn() { ColumnName = nameof(JW_Sublink.RepeatStatus) },
                    new SqlColumn() { ColumnName = nameof(JW_Sublink.GroupUUID) },
                    new SqlColumn() { ColumnName = nameof(JW_Sublink.DeviceType) },
                    new SqlColumn() { ColumnName = nameof(JW_Sublink.ConflictsStatus) },
                    new SqlColumn() { ColumnName = nameof(JW_Sublink.LocalStatus) },
                    new SqlColumn() { ColumnName = nameof(JW_Sublink.Tag) },
                };
                // The reader calls CheckSublinkRows once per row batch with the same column list.
                // Nothing is returned here; all results come back through the checker.
                BSublink.GetDataReader(this.taskCommand.Key,
                      aSearchWp, null, null,
                      _Checker.CheckSublinkRows,
                      _Checker._SqlColumn);
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed. A failed read leaves sublink results partial
                // and gives the caller no signal.
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// 计算错误变量
        /// </summary>
        /// <param name="aDataType"></param>
        /// <param name="aSublink"></param>
        /// <param name="aError"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ValidateSublink(Domain.CommEnum.EUploadDataType aDataType, MSublink aSublink, out UploadCheckErrorItem aError)
        {
            // aError starts as null so that the IgnoreValidate early return hands back no error
            // item at all.
            aError = null;
            try
            {
                // 开发阶段不用去判断是否有错误
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return true;
                }

                Boolean _Exists = false;
                aError = new UploadCheckErrorItem();
                // The type label and the display name go through stringReference, so rows that
                // carry the same text can share one string instead of each holding its own copy.
                aError.DataType = this.stringReference.GetReference(aDataType.GetAttachBinderData());
                aError.Name = this.stringReference.GetReference(aSublink.Desc);
                //验证冲突
                if (_Exists == false)
                {
                    //有冲突
                    if (aSublink.ConflictsStatus != 0)
                    {
                        aError.Code = aSublink.ConflictsStatus;
                        aError.Desc = this.stringReference.GetReference(ErrorManager.GetValidationResult(aSublink.ConflictsStatus).Message);
                        _Exists = true;
                    }
                }
                //特殊验证重复
                if (_Exists == false)
                {
                    if (aSublink.RepeatStatus != 0)
                    {
                        aError.Code = aSublink.RepeatStatus;
                        aError.Desc = this.stringReference.GetReference(ErrorManager.GetValidationResult(aSublink.RepeatStatus).Message);
                        _Exists = true;
                    }
                }
                //验证本地错误
                if (_Exists == false)
                {
                    if (string.IsNullOrEmpty(aSublink.LocalStatus) == false)
                    {
                        // LocalStatus holds a JSON list of LocalStatusModel entries. Only the
                        // first entry is reported. An empty list or a null result from parsing
                        // counts as no local error.
                        var _Local = JsonHelper.Deserialize<List<LocalStatusModel>>(aSublink.LocalStatus);
                        if (_Local != null && _Local.Count > 0)
                        {
                            aError.Code = _Local[0].ErrorCode;
                            aError.Desc = this.stringReference.GetReference(ErrorManager.GetValidationResult(_Local[0].ErrorCode).Message);
                            _Exists = true;
                        }
                    }
                }

                // Returns false when an error was found, and aError then holds its code and
                // description. When the row passes, aError is still a non-null item with only
                // DataType and Name set, so callers must use the return value to decide, not a
                // null test on aError.
                if (_Exists == true)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // A failure while parsing or looking up a message makes the row count as invalid.
                // aError may then be only partly filled, for example with a Name but no Code.
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// 批量棢验计划和组
        /// </summary>
        /// <param name="aPlanUuids"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessPlanUuids(List<Int64> aPlanUuids)
        {
            try
            {
                //更新上层状态
                this.CollectSublinkParents(aPlanUuids);

                //数据分割
                var _PlanUuidsSplit = TaskSplitHelper<Int64>.SplitCollectionsByPer(aPlanUuids, EditorConfig.TaskCount);
                Parallel.ForEach(_PlanUuidsSplit, this.CheckSublinksByUuid);
            }
            catch (Exception ex)
            {
                // Parallel.ForEach wraps failures from batches in an AggregateException. It is
                // logged here, and batches that already finished keep their effects.
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// 自动更新需要批量到上层数据
        /// </summary>
        /// <param name="aPlanUuids"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CollectSublinkParents(List<Int64> aPlanUuids)
        {
            IdeaParentCollector _Collector = new IdeaParentCollector();
            _Collector.Owner = this;
            try
            {
                // Concurrent dictionaries are needed because LoadIdeas runs on several threads at
                // once. Only the keys matter. Adding the same parent more than once keeps a single
                // entry, so each parent is refreshed once.
                _Collector._DicParentGroup = new ConcurrentDictionary<Int64, Int64>(); //组列表
                _Collector._DicParentPlan = new ConcurrentDictionary<Int64, Int64>(); //计划列表
                var _PlanUuidsSplit = TaskSplitHelper<Int64>.SplitCollectionsByPer(aPlanUuids, EditorConfig.TaskCount);
                // The parent group and plan columns of the rows (GroupUUID, PlanUUID).
                _Collector._SqlColumn = new SqlColumn[]
                {
                   new SqlColumn() { ColumnName = nameof(JW_Sublink.PlanUUID)},
                   new SqlColumn() { ColumnName = nameof(JW_Idea.GroupUUID)},
                   new SqlColumn() { ColumnName = nameof(JW_Idea.PlanUUID) },
                };

                Parallel.ForEach(_PlanUuidsSplit, _Collector.LoadIdeas);

                // Plans are refreshed before groups. An empty set skips the call completely, so
                // the batch runners are never given an empty list from here.
                if (_Collector._DicParentPlan != null && _Collector._DicParentPlan.Count > 0)
                {
                    //更新上层数据
                    RunBatchesParallel(_Collector._DicParentPlan.Keys.ToList());
                }
                if (_Collector._DicParentGroup != null && _Collector._DicParentGroup.Count > 0)
                {
                    //更新上层数据
                    RunGroupBatchesParallel(_Collector._DicParentGroup.Keys.ToList());
                }
            }
            catch (Exception ex)
            {
                // The exception is caught here, so ProcessPlanUuids goes on with its own batches
                // even if collecting parents fails.
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// 分批处理组
        /// </summary>
        /// <param name="aGroupUuids"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckSublinksByGroupInParallel(List<Int64> aGroupUuids)
        {
            try
            {
                //数据分割
                var _GroupUuidsSplit = TaskSplitHelper<Int64>.SplitCollectionsByPer(aGroupUuids, EditorConfig.TaskCount);
                // Each group chunk is handled by CheckSublinksByGroup on its own thread. The order
                // between chunks is not fixed.
                Parallel.ForEach(_GroupUuidsSplit, this.CheckSublinksByGroup);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// 分批处理计划
        /// </summary>
        /// <param name="aPlanUuids"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckSublinksByPlanInParallel(List<Int64> aPlanUuids)
        {
            try
            {
                //数据分割
                var _PlanUuidsSplit = TaskSplitHelper<Int64>.SplitCollectionsByPer(aPlanUuids, EditorConfig.TaskCount);
                // Same chunking as the other batch methods. Chunk size comes from
                // EditorConfig.TaskCount, so changing it changes both chunk size and parallelism.
                Parallel.ForEach(_PlanUuidsSplit, this.CheckSublinksByPlan);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 获取创意错误数据
        /// </summary>
        /// <param name="aSearchWp"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadIdeaData(List<SqlWhere> aSearchWp)
        {
            IdeaChecker _Checker = new IdeaChecker();
            _Checker.Owner = this;
            try
            {
                _Checker._DataType = Domain.CommEnum.EUploadDataType.Idea;
                // This list has no ConflictsRepeatUuid column, unlike the sublink list. Idea rows
                // reach the validator without it.
                _Checker._SqlColumn = new SqlColumn[]
                {
                    new SqlColumn() { ColumnName = nameof(JW_Idea.UUID) },
                    new SqlColumn() { ColumnName = nameof(JW_Idea.PlanUUID) },
                    new SqlColumn() { ColumnName = nameof(JW_Idea.Title) },
                    new SqlColumn() { ColumnName = nameof(JW_Idea.RepeatStatus) },
                    new SqlColumn() { ColumnName = nameof(JW_Idea.GroupUUID) },
                    new SqlColumn() { ColumnName = nameof(JW_Idea.ConflictsStatus) },
                    new SqlColumn() { ColumnName = nameof(JW_Idea.LocalStatus) },
                    new SqlColumn() { ColumnName = nameof(JW_Idea.Tag) },
                };
                // Each row batch goes to CheckIdeaRows, and results are gathered through the
                // checker's Owner.
                BIdea.GetDataReader(new DBHelper(this.taskCommand.Key).Conn,
                      aSearchWp, null, null,
                      _Checker.CheckIdeaRows,
                      _Checker._SqlColumn);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// 计算错误变量
        /// </summary>
        /// <param name="aDataType"></param>
        /// <param name="aData"></param>
        /// <param name="aError"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ValidateIdea(Domain.CommEnum.EUploadDataType aDataType, MIdea aData, out UploadCheckErrorItem aError)
        {
            aError = null;
            try
            {
                // 开发阶段不用去判断是否有错误
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return true;
                }

                Boolean _Exists = false;
                aError = new UploadCheckErrorItem();
                // Same rule as for sublinks: the first failing check among conflict, repeat and
                // local status decides the code.
                aError.DataType = this.stringReference.GetReference(aDataType.GetAttachBinderData()); 
                aError.Name = this.stringReference.GetReference(aData.Title);
                //验证冲突
                if (_Exists == false)
                {
                    //有冲突
                    if (aData.ConflictsStatus != 0)
                    {
                        aError.Code = aData.ConflictsStatus;
                        aError.Desc = this.stringReference.GetReference(ErrorManager.GetValidationResult(aData.ConflictsStatus).Message);
                        _Exists = true;
                    }
                }
                //特殊验证重复
                if (_Exists == false)
                {
                    if (aData.RepeatStatus != 0)
                    {
                        aError.Code = aData.RepeatStatus;
                        aError.Desc = this.stringReference.GetReference(ErrorManager.GetValidationResult(aData.RepeatStatus).Message);
                        _Exists = true;
                    }
                }
                //验证本地错误
                if (_Exists == false)
                {
                    if (string.IsNullOrEmpty(aData.LocalStatus) == false)
                    {
                        var _Local = JsonHelper.Deserialize<List<LocalStatusModel>>(aData.LocalStatus);
                        if (_Local != null && _Local.Count > 0)
                        {
                            aError.Code = _Local[0].ErrorCode;
                            aError.Desc = this.stringReference.GetReference(ErrorManager.GetValidationResult(_Local[0].ErrorCode).Message);
                            _Exists = true;
                        }
                    }
                }

                if (_Exists == true)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// 批量棢验计划和组
        /// </summary>
        /// <param name="aPlanUuids"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessIdeaUuids(List<Int64> aPlanUuids)
        {
            try
            {
                //更新上层状态
                this.CollectIdeaParents(aPlanUuids);

                //数据分割
                var _PlanUuidsSplit = TaskSplitHelper<Int64>.SplitCollectionsByPer(aPlanUuids, EditorConfig.TaskCount);
                Parallel.ForEach(_PlanUuidsSplit, this.CheckIdeasByUuid);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// 自动更新需要批量到上层数据
        /// </summary>
        /// <param name="aPlanUuids"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CollectIdeaParents(List<Int64> aPlanUuids)
        {
            IdeaParentCollector2 _Collector = new IdeaParentCollector2();
            _Collector.Owner = this;
            try
            {
                // Concurrent because LoadKeywords fills these from several threads. The values are
                // ignored and only the distinct keys are used.
                _Collector._DicParentGroup = new ConcurrentDictionary<Int64, Int64>(); //组列表
                _Collector._DicParentPlan = new ConcurrentDictionary<Int64, Int64>(); //计划列表
                var _PlanUuidsSplit = TaskSplitHelper<Int64>.SplitCollectionsByPer(aPlanUuids, EditorConfig.TaskCount);
                _Collector._SqlColumn = new SqlColumn[]
                {
                   new SqlColumn() { ColumnName = nameof(JW_Idea.PlanUUID)},
                   new SqlColumn() { ColumnName = nameof(JW_Idea.GroupUUID)},
                   new SqlColumn() { ColumnName = nameof(JW_Idea.PlanUUID) },
                };

                Parallel.ForEach(_PlanUuidsSplit, _Collector.LoadKeywords);

                // Plans are refreshed before groups, and each refresh is skipped when nothing was
                // collected.
                if (_Collector._DicParentPlan != null && _Collector._DicParentPlan.Count > 0)
                {
                    //更新上层数据
                    RunBatchesParallel(_Collector._DicParentPlan.Keys.ToList());
                }
                if (_Collector._DicParentGroup != null && _Collector._DicParentGroup.Count > 0)
                {
                    //更新上层数据
                    RunGroupBatchesParallel(_Collector._DicParentGroup.Keys.ToList());
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// 分批处理创意
        /// </summary>
        /// <param name="aUuids"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckIdeasByGroupInParallel(List<Int64> aUuids)
        {
            try
            {
                //数据分割
                var _UuidsSplit = TaskSplitHelper<Int64>.SplitCollectionsByPer(aUuids, EditorConfig.TaskCount);
                // Idea ids are split into chunks and each chunk is processed in parallel by
                // CheckIdeasByGroup.
                Parallel.ForEach(_UuidsSplit, this.CheckIdeasByGroup);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// 分批处理关键词
        /// </summary>
        /// <param name="aUuids"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckKeywordsByPlanInParallel(List<Int64> aUuids)
        {
            try
            {
                //数据分割
                var _UuidsSplit = TaskSplitHelper<Int64>.SplitCollectionsByPer(aUuids, EditorConfig.TaskCount);
                // Keyword ids are split into chunks and each chunk is processed in parallel by
                // CheckKeywordsByPlan.
                Parallel.ForEach(_UuidsSplit, this.CheckKeywordsByPlan);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 获取关键词错误数据
        /// </summary>
        /// <param name="aSearchWp"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadKeywordData(List<SqlWhere> aSearchWp)
        {
            DataTypeCheckContext _Checker = new DataTypeCheckContext();
            _Checker.Owner = this;
            try
            {
                _Checker._DataType = Domain.CommEnum.EUploadDataType.Keyword;
                // This is the keyword column set. Word becomes the error Name, and
                // ConflictsRepeatUuid is not read.
                _Checker._SqlColumn = new SqlColumn[]
                {
                    new SqlColumn() { ColumnName = nameof(JW_Keyword.UUID) },
                    new SqlColumn() { ColumnName = nameof(JW_Keyword.PlanUUID) },
                    new SqlColumn() { ColumnName = nameof(JW_Keyword.Word) },
                    new SqlColumn() { ColumnName = nameof(JW_Keyword.RepeatStatus) },
                    new SqlColumn() { ColumnName = nameof(JW_Keyword.GroupUUID) },
                    new SqlColumn() { ColumnName = nameof(JW_Keyword.ConflictsStatus) },
                    new SqlColumn() { ColumnName = nameof(JW_Keyword.LocalStatus) },
                    new SqlColumn() { ColumnName = nameof(JW_Keyword.Tag) },
                };
                // Streams the keyword rows and calls ProcessKeywordRows for each batch that is
                // read.
                BKeyword.GetDataReader(new DBHelper(this.taskCommand.Key).Conn,
                      aSearchWp, null, null,
                      _Checker.ProcessKeywordRows,
                      _Checker._SqlColumn);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// 计算错误变量
        /// </summary>
        /// <param name="aDataType"></param>
        /// <param name="aData"></param>
        /// <param name="aError"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ValidateKeyword(Domain.CommEnum.EUploadDataType aDataType, MKeyword aData, out UploadCheckErrorItem aError)
        {
            aError = null;
            try
            {
                // 开发阶段不用去判断是否有错误
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return true;
                }

                Boolean _Exists = false;
                aError = new UploadCheckErrorItem();
                // Same conflict, then repeat, then local order. Only the first failing check is
                // recorded.
                aError.DataType = this.stringReference.GetReference(aDataType.GetAttachBinderData());
                aError.Name = this.stringReference.GetReference(aData.Word);
                //验证冲突
                if (_Exists == false)
                {
                    //有冲突
                    if (aData.ConflictsStatus != 0)
                    {
                        aError.Code = aData.ConflictsStatus;
                        aError.Desc = this.stringReference.GetReference(ErrorManager.GetValidationResult(aData.ConflictsStatus).Message);
                        _Exists = true;
                    }
                }
                //特殊验证重复
                if (_Exists == false)
                {
                    if (aData.RepeatStatus != 0)
                    {
                        aError.Code = aData.RepeatStatus;
                        aError.Desc = this.stringReference.GetReference(ErrorManager.GetValidationResult(aData.RepeatStatus).Message);
                        _Exists = true;
                    }
                }
                //验证本地错误
                if (_Exists == false)
                {
                    if (string.IsNullOrEmpty(aData.LocalStatus) == false)
                    {
                        var _Local = JsonHelper.Deserialize<List<LocalStatusModel>>(aData.LocalStatus);
                        if (_Local != null && _Local.Count > 0)
                        {
                            aError.Code = _Local[0].ErrorCode;
                            aError.Desc = this.stringReference.GetReference(ErrorManager.GetValidationResult(_Local[0].ErrorCode).Message);
                            _Exists = true;
                        }
                    }
                }

                if (_Exists == true)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
        #endregion
        
        #region 计划 组

        /// <summary>
        /// 批量棢验计划和组
        /// </summary>
        /// <param name="aPlanUuids"></param>
        /// <param name="isGetDataPlan"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessPlansAndGroups(List<Int64> aPlanUuids, Boolean isGetDataPlan)
        {
            try
            {
                //更新上层状态
                this.CollectPlanParents(aPlanUuids);

                //数据分割
                var _PlanUuidsSplit = TaskSplitHelper<Int64>.SplitCollectionsByPer(aPlanUuids, EditorConfig.TaskCount);
                // All chunks finish before the optional group step runs, because ForEach blocks
                // until every chunk is done.
                Parallel.ForEach(_PlanUuidsSplit, this.CheckGroupsByPlan);

                //判断是否需要获取组数据
                if (isGetDataPlan)
                {
                    // This runs only when isGetDataPlan is true. The same id list is passed on
                    // unchanged.
                    this.ProcessGroupDetails(aPlanUuids);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// 自动更新需要批量到上层计划数据
        /// </summary>
        /// <param name="aPlanUuids"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CollectPlanParents(List<Int64> aPlanUuids)
        {
            IdeaPlanCollector _Collector = new IdeaPlanCollector();
            _Collector.Owner = this;
            try
            {
                // Only plans are collected here. This collector has no group dictionary.
                _Collector._DicParentPlan = new ConcurrentDictionary<Int64, Int64>(); //计划列表
                var _PlanUuidsSplit = TaskSplitHelper<Int64>.SplitCollectionsByPer(aPlanUuids, EditorConfig.TaskCount);
                _Collector._SqlColumn = new SqlColumn[]
                {
                   new SqlColumn() { ColumnName = nameof(JW_Group.PlanUUID)},
                   new SqlColumn() { ColumnName = nameof(JW_Group.UUID) },
                };

                // QueryGroupPlans fills _DicParentPlan from several threads at once. Duplicate
                // parents collapse into one key.
                Parallel.ForEach(_PlanUuidsSplit, _Collector.QueryGroupPlans);

                if (_Collector._DicParentPlan != null && _Collector._DicParentPlan.Count > 0)
                {
                    //更新上层数据
                    RunBatchesParallel(_Collector._DicParentPlan.Keys.ToList());
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion

        /// <summary>
        /// 开始棢验数据
        /// </summary>
        /// <param name="aPlanUuids"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessPlanDetails(List<Int64> aPlanUuids)
        {
            PlanTaskRunner _Runner = new PlanTaskRunner();
            _Runner.Owner = this;
            _Runner.aPlanUuids = aPlanUuids;
            try
            {
                //数据分割
                var _PlanUuidsSplit = TaskSplitHelper<Int64>.SplitCollectionsByPer(_Runner.aPlanUuids, EditorConfig.TaskCount);
                Parallel.ForEach(_PlanUuidsSplit, _Runner.FilterPlansByTask);

                // The progress counter is raised once, after filtering, with an atomic increment.
                // The new value is then reported against totalCount.
                MyTools.CountIncrement(ref this.progressCount);
                this.taskCommand.ReportValue(this.progressCount, this.totalCount, null);

                //开启并行
                NewParallel.Invoke(
                new System.Action(_Runner.CheckPlanKeywords),
                new System.Action(_Runner.CheckPlanSublinks),
                new System.Action(_Runner.CheckPlanPhones),
                new System.Action(_Runner.CheckPlanShortGuides),
#if UPLOADCHECKDATA_REGION // region (area, national, invalid) and audience rows: no part holds such tables (the plan's regions are a column of JW_Plan)
                new System.Action(_Runner.CheckPlanRegionAreas),
                new System.Action(_Runner.CheckPlanRegionNationals),
                new System.Action(_Runner.CheckPlanRegionInvalids),
#endif
                new System.Action(_Runner.CheckPlanLists),
                new System.Action(_Runner.CheckPlanLinks),
                new System.Action(_Runner.CheckPlanPCShortSublinks),
                new System.Action(_Runner.CheckPlanMobileShortSublinks)
                );
            }
            catch (Exception ex)
            {
                // Failures from any step are logged here. Steps that already finished keep their
                // effects.
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// 开始棢验数据
        /// </summary>
        /// <param name="aGroupUuids"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessGroupDetails(List<Int64> aGroupUuids)
        {
            GroupTaskRunner _Runner = new GroupTaskRunner();
            _Runner.Owner = this;
            _Runner.aGroupUuids = aGroupUuids;
            try
            {
                //开启并行
                NewParallel.Invoke(
                new System.Action(_Runner.CheckGroupIdeas),
                new System.Action(_Runner.CheckGroupSublinks),
                new System.Action(_Runner.CheckGroupPhones),
                new System.Action(_Runner.CheckGroupShortGuides),
#if UPLOADCHECKDATA_REGION // region (area, national, invalid) and audience rows: no part holds such tables (the plan's regions are a column of JW_Plan)
                new System.Action(_Runner.CheckGroupRegionAreas),
                new System.Action(_Runner.CheckGroupRegionInvalids),
                new System.Action(_Runner.CheckGroupAudiences),
#endif
                new System.Action(_Runner.CheckGroupLists),
                new System.Action(_Runner.CheckGroupLinks),
                new System.Action(_Runner.CheckGroupPCShortSublinks),
                new System.Action(_Runner.CheckGroupMobileShortSublinks)
                );
            }
            catch (Exception ex)
            {
                // Group step failures are logged and not passed back to the caller.
                LogContext.GetLogger().Print.Error(ex);
            }
        }
    }
}
