using Editor.Domain.Common.Upload;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using Editor.Domain.SQL.Enum;
using Pro.Common;
using Editor.BLL.Factory;
using Editor.BLL.EditorDB;
using App.Logging;

namespace Editor.BLL.Online.Upload
{
    /// <summary>
    /// 上传最终检查数据
    /// </summary>
    public partial class UploadCheckData
    {
        #region 上传数据最终检查-下检查报错日志
        private sealed partial class DataTypeCheckContext
        {
            /// <summary>
            /// 处理关键词
            /// </summary>
            internal void ProcessKeywordRows(DbDataReader _Reader)
            {
                // The reader is read forward once. Each row becomes a new MKeyword, so no state is
                // carried from one row to the next.
                while (_Reader.Read())
                {
                    //统计处理
                    if (Owner.SelectResult.DataType == EDataType.Keyword)
                    {
                        MyTools.CountIncrement(ref Owner.processedCount);
                    }

                    MKeyword _M = new MKeyword();
                    // Only the columns in _SqlColumn are filled. Fields that ValidateKeyword reads
                    // must be among the selected columns.
                    BKeyword.ReaderToModel(_Reader, _M, _SqlColumn);

                    // A keyword is skipped when its group or its plan already failed an Add check.
                    // Only failed Adds write to tagErrorMessages, so children of a failed Edit are
                    // still checked. Progress is still reported for the skipped row so the
                    // per-type totals reach their end.
                    if (Owner.tagErrorMessages.ContainsKey(_M.GroupUUID) || Owner.tagErrorMessages.ContainsKey(_M.PlanUUID))
                    {
                        Owner.ReportDataTypeProgress(_DataType);

                        continue;
                    }

                    // A Tag outside Add, Edit and Del matches no case, so the row is neither
                    // validated nor reported.
                    switch (_M.Tag)
                    {
                        case ETagType.Add:
                            {
                                if (!Owner.ValidateKeyword(_DataType, _M, out UploadCheckErrorItem _Check))
                                {
                                    // Only a failed Add is recorded as a blocking parent, keyed by
                                    // the keyword's own UUID with the type label and the word as
                                    // the message. Keywords have no children here, but the same
                                    // rule is kept for every level.
                                    Owner.tagErrorMessages[_M.UUID] = $"{_DataType.GetAttachBinderData()}-{_M.Word}";

                                    Owner.ReportErrorItem(_DataType, _Check);
                                }
                                else
                                {
                                    Owner.ReportTagProgress(_DataType, ETagType.Add, _M.UUID, _M.GroupUUID, _M.PlanUUID);
                                }
                            }
                            break;
                        case ETagType.Update:
                            {
                                // A failed Edit is reported but not recorded, so it never blocks
                                // child rows.
                                if (!Owner.ValidateKeyword(_DataType, _M, out UploadCheckErrorItem _Check))
                                {
                                    Owner.ReportErrorItem(_DataType, _Check);
                                }
                                else
                                {
                                    Owner.ReportTagProgress(_DataType, ETagType.Update, _M.UUID, _M.GroupUUID, _M.PlanUUID);
                                }
                            }
                            break;
                        // A deletion is reported without validation, because the content of a
                        // removed keyword is not checked.
                        case ETagType.Delete:
                            {
                                Owner.ReportTagProgress(_DataType, ETagType.Delete, _M.UUID, _M.GroupUUID, _M.PlanUUID);

                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Collects the distinct plan ids that own at least one group among the given plans.
        /// </summary>
        private sealed class IdeaPlanCollector
        {
            public UploadCheckData Owner;
            public SqlColumn[] _SqlColumn;
            public ConcurrentDictionary<long, long> _DicParentPlan;

            /// <summary>
            /// 批次ID，查询所有子计划
            /// </summary>
            /// <param name="taskUuid">计划关联UUID</param>
            internal void QueryGroupPlans(List<long> taskUuid)
            {
                List<SqlWhere> _SqlWheres = new List<SqlWhere>();

                // Builds a condition that keeps only the group rows whose plan id is in taskUuid.
                SqlWhere _SqlWhere_ExceptPlan = DalFactory.EditorDB.Group.GetWhereContain(ESqlConnectionSign.And, nameof(JW_Group.PlanUUID), taskUuid);

                _SqlWheres.Add(_SqlWhere_ExceptPlan);

                try
                {
                    // ReadParentPlans runs as the reader callback, so each matching group row
                    // fills _DicParentPlan.
                    BGroup.GetDataReader(new DBHelper(Owner.taskCommand.Key).Conn, _SqlWheres, null, null, ReadParentPlans, _SqlColumn);
                }
                catch (Exception ex)
                {
                    // A query failure is logged and not rethrown. _DicParentPlan then holds only
                    // what was read before the failure, or nothing at all.
                    LogContext.GetLogger().Print.Error(ex);
                }
            }

            /// <summary>
            /// Several batches may fill the same _DicParentPlan, so the concurrent dictionary is
            /// written by key.
            /// </summary>
            internal void ReadParentPlans(DbDataReader _Reader)
            {
                while (_Reader.Read())
                {
                    MGroup _M = new MGroup();
                    BGroup.ReaderToModel(_Reader, _M, _SqlColumn);

                    // The dictionary is used as a set. Many groups under one plan write the same
                    // key, so each plan id appears once.
                    _DicParentPlan[_M.PlanUUID] = _M.PlanUUID;
                }
            }
        }

        /// <summary>
        /// Each CheckPlan* step runs one per-type check over the same plan ids and then adds one
        /// finished step to the shared counter. With eleven steps, a plan batch adds 11 to
        /// processedCount.
        /// </summary>
        private sealed class PlanTaskRunner
        {
            public UploadCheckData Owner;
            public List<long> aPlanUuids;

            /// <summary>
            /// 处理计划，排除的单元ID
            /// </summary>
            /// <param name="taskUuid">计划关联UUID</param>
            internal void FilterPlansByTask(List<long> taskUuid)
            {
                List<SqlWhere> _SqlWheres = new List<SqlWhere>();

                SqlWhere _SqlWhere = DalFactory.EditorDB.Group.GetWhereContain(ESqlConnectionSign.And, nameof(JW_Group.PlanUUID), taskUuid);

                _SqlWheres.Add(_SqlWhere);

                Owner.LoadGroupRows(_SqlWheres);
            }

            internal void CheckPlanKeywords()
            {
                Owner.CheckKeywordsByPlanInParallel(aPlanUuids);

                // processedCount is passed by ref, so the step count goes into the owner's shared
                // field, not into a copy.
                Pro.Common.MyTools.CountIncrement(ref Owner.processedCount);
                // Progress is reported after the step has finished, so the value shown never runs
                // ahead of completed work.
                Owner.taskCommand.ReportValue(Owner.processedCount, Owner.totalCount);
            }

            internal void CheckPlanSublinks()
            {
                Owner.CheckSublinksByPlanInParallel(aPlanUuids);

                Pro.Common.MyTools.CountIncrement(ref Owner.processedCount);
                Owner.taskCommand.ReportValue(Owner.processedCount, Owner.totalCount);
            }

            internal void CheckPlanPhones()
            {
                Owner.CheckPhonesByPlanInParallel(aPlanUuids);

                Pro.Common.MyTools.CountIncrement(ref Owner.processedCount);
                Owner.taskCommand.ReportValue(Owner.processedCount, Owner.totalCount);
            }

            internal void CheckPlanShortGuides()
            {
                Owner.CheckShortGuidesByPlanInParallel(aPlanUuids);

                Pro.Common.MyTools.CountIncrement(ref Owner.processedCount);
                Owner.taskCommand.ReportValue(Owner.processedCount, Owner.totalCount);
            }

#if UPLOADCHECKDATA_REGION // region (area, national, invalid) and audience rows: no part holds such tables (the plan's regions are a column of JW_Plan)
            internal void CheckPlanRegionAreas()
            {
                Owner.ProcessRegionAreaBatches(aPlanUuids);

                Pro.Common.MyTools.CountIncrement(ref Owner.processedCount);
                Owner.taskCommand.ReportValue(Owner.processedCount, Owner.totalCount);
            }

            internal void CheckPlanRegionNationals()
            {
                Owner.ProcessRegionNationalBatches(aPlanUuids);

                Pro.Common.MyTools.CountIncrement(ref Owner.processedCount);
                Owner.taskCommand.ReportValue(Owner.processedCount, Owner.totalCount);
            }

            internal void CheckPlanRegionInvalids()
            {
                Owner.ProcessRegionInvalidBatches(aPlanUuids);

                Pro.Common.MyTools.CountIncrement(ref Owner.processedCount);
                Owner.taskCommand.ReportValue(Owner.processedCount, Owner.totalCount);
            }

#endif
            internal void CheckPlanLists()
            {
                Owner.CheckListsByPlanInParallel(aPlanUuids);

                Pro.Common.MyTools.CountIncrement(ref Owner.processedCount);
                Owner.taskCommand.ReportValue(Owner.processedCount, Owner.totalCount);
            }

            internal void CheckPlanLinks()
            {
                Owner.CheckLinksByPlanInParallel(aPlanUuids);

                Pro.Common.MyTools.CountIncrement(ref Owner.processedCount);
                Owner.taskCommand.ReportValue(Owner.processedCount, Owner.totalCount);
            }

            internal void CheckPlanPCShortSublinks()
            {
                Owner.CheckPCShortSublinksByPlanInParallel(aPlanUuids);

                Pro.Common.MyTools.CountIncrement(ref Owner.processedCount);
                Owner.taskCommand.ReportValue(Owner.processedCount, Owner.totalCount);
            }

            internal void CheckPlanMobileShortSublinks()
            {
                Owner.CheckMobileShortSublinksByPlanInParallel(aPlanUuids);

                Pro.Common.MyTools.CountIncrement(ref Owner.processedCount);
                Owner.taskCommand.ReportValue(Owner.processedCount, Owner.totalCount);
            }
        }

        /// <summary>
        /// Each CheckGroup* step runs one check over the group ids and adds one finished step to the
        /// shared counter. All eleven steps give 11 per group batch.
        /// </summary>
        private sealed class GroupTaskRunner
        {
            public UploadCheckData Owner;
            public List<long> aGroupUuids;

            internal void CheckGroupIdeas()
            {
                Owner.CheckIdeasByGroupInParallel(aGroupUuids);

                // The step is counted only after the check returns. A step that throws leaves
                // processedCount short by one.
                Pro.Common.MyTools.CountIncrement(ref Owner.processedCount);
                Owner.taskCommand.ReportValue(Owner.processedCount, Owner.totalCount);
            }

            internal void CheckGroupSublinks()
            {
                Owner.CheckSublinksByGroupInParallel(aGroupUuids);

                Pro.Common.MyTools.CountIncrement(ref Owner.processedCount);
                Owner.taskCommand.ReportValue(Owner.processedCount, Owner.totalCount);
            }

            internal void CheckGroupPhones()
            {
                Owner.CheckPhonesByGroupInParallel(aGroupUuids);

                Pro.Common.MyTools.CountIncrement(ref Owner.processedCount);
                Owner.taskCommand.ReportValue(Owner.processedCount, Owner.totalCount);
            }

            internal void CheckGroupShortGuides()
            {
                Owner.CheckShortGuidesByGroupInParallel(aGroupUuids);

                Pro.Common.MyTools.CountIncrement(ref Owner.processedCount);
                Owner.taskCommand.ReportValue(Owner.processedCount, Owner.totalCount);
            }

#if UPLOADCHECKDATA_REGION // region (area, national, invalid) and audience rows: no part holds such tables (the plan's regions are a column of JW_Plan)
            internal void CheckGroupRegionAreas()
            {
                Owner.ProcessGroupRegionAreaBatches(aGroupUuids);

                Pro.Common.MyTools.CountIncrement(ref Owner.processedCount);
                Owner.taskCommand.ReportValue(Owner.processedCount, Owner.totalCount);
            }

            internal void CheckGroupRegionInvalids()
            {
                Owner.ProcessGroupRegionInvalidBatches(aGroupUuids);

                Pro.Common.MyTools.CountIncrement(ref Owner.processedCount);
                Owner.taskCommand.ReportValue(Owner.processedCount, Owner.totalCount);
            }

            internal void CheckGroupAudiences()
            {
                Owner.ProcessAudienceBatches(aGroupUuids);

                Pro.Common.MyTools.CountIncrement(ref Owner.processedCount);
                Owner.taskCommand.ReportValue(Owner.processedCount, Owner.totalCount);
            }

#endif
            internal void CheckGroupLists()
            {
                Owner.CheckListsByGroupInParallel(aGroupUuids);

                Pro.Common.MyTools.CountIncrement(ref Owner.processedCount);
                Owner.taskCommand.ReportValue(Owner.processedCount, Owner.totalCount);
            }

            internal void CheckGroupLinks()
            {
                Owner.CheckLinksByGroupInParallel(aGroupUuids);

                Pro.Common.MyTools.CountIncrement(ref Owner.processedCount);
                Owner.taskCommand.ReportValue(Owner.processedCount, Owner.totalCount);
            }

            internal void CheckGroupPCShortSublinks()
            {
                Owner.CheckPCShortSublinksByGroupInParallel(aGroupUuids);

                Pro.Common.MyTools.CountIncrement(ref Owner.processedCount);
                Owner.taskCommand.ReportValue(Owner.processedCount, Owner.totalCount);
            }

            internal void CheckGroupMobileShortSublinks()
            {
                Owner.CheckMobileShortSublinksByGroupInParallel(aGroupUuids);

                Pro.Common.MyTools.CountIncrement(ref Owner.processedCount);
                Owner.taskCommand.ReportValue(Owner.processedCount, Owner.totalCount);
            }
        }

        private sealed class GroupCheckState
        {
            public UploadCheckData Owner;
            public SqlColumn[] _SqlColumn;
            public EUploadDataType _DataType;

            /// <summary>
            /// 处理单元
            /// </summary>
            internal void ProcessGroupRows(DbDataReader _Reader)
            {
                while (_Reader.Read())
                {
                    //统计处理
                    if (Owner.SelectResult.DataType == EDataType.Group)
                    {
                        MyTools.CountIncrement(ref Owner.processedCount);
                    }

                    MGroup _M = new MGroup();
                    // Only the columns in _SqlColumn are filled, so the selection must include
                    // PlanUUID, Tag and Name.
                    BGroup.ReaderToModel(_Reader, _M, _SqlColumn);

                    // A group is skipped only when its plan failed an Add check. Groups have no
                    // parent group, so only PlanUUID is tested.
                    if (Owner.tagErrorMessages.ContainsKey(_M.PlanUUID))
                    {
                        Owner.ReportDataTypeProgress(_DataType);

                        continue;
                    }

                    switch (_M.Tag)
                    {
                        case ETagType.Add:
                            {
                                if (!Owner.ValidateGroup(_DataType, _M, out UploadCheckErrorItem _Check))
                                {
                                    // A failed group Add is recorded so that ProcessKeywordRows
                                    // skips every keyword under this group.
                                    Owner.tagErrorMessages[_M.UUID] = $"{_DataType.GetAttachBinderData()}-{_M.Name}";

                                    Owner.ReportErrorItem(_DataType, _Check);
                                }
                                else
                                {
                                    // Zero is passed as the group id because a group has no parent
                                    // group.
                                    Owner.ReportTagProgress(_DataType, ETagType.Add, _M.UUID, 0, _M.PlanUUID);
                                }
                            }
                            break;
                        case ETagType.Update:
                            {
                                if (!Owner.ValidateGroup(_DataType, _M, out UploadCheckErrorItem _Check))
                                {
                                    Owner.ReportErrorItem(_DataType, _Check);
                                }
                                else
                                {
                                    Owner.ReportTagProgress(_DataType, ETagType.Update, _M.UUID, 0, _M.PlanUUID);
                                }
                            }
                            break;
                        // A group deletion is reported without validation. Its keywords are still
                        // read and checked on their own.
                        case ETagType.Delete:
                            {
                                Owner.ReportTagProgress(_DataType, ETagType.Delete, _M.UUID, 0, _M.PlanUUID);

                            }
                            break;
                    }
                }
            }
        }

        private sealed class PlanCheckState
        {
            public UploadCheckData Owner;
            public SqlColumn[] _SqlColumn;
            public EUploadDataType _DataType;

            /// <summary>
            /// 处理计划
            /// </summary>
            internal void ProcessPlanRows(DbDataReader _Reader)
            {
                while (_Reader.Read())
                {
                    //统计处理
                    if (Owner.SelectResult.DataType == EDataType.Plan)
                    {
                        MyTools.CountIncrement(ref Owner.processedCount);
                    }

                    MPlan _M = new MPlan();
                    // Only the columns in _SqlColumn are filled, so the selection must include Tag
                    // and Name.
                    BPlan.ReaderToModel(_Reader, _M, _SqlColumn);

                    // Plans are the top level, so there is no parent check before the switch.
                    // Every changed plan is validated.
                    switch (_M.Tag)
                    {
                        case ETagType.Add:
                            {
                                if (!Owner.ValidatePlan(_DataType, _M, out UploadCheckErrorItem _Check))
                                {
                                    Owner.ReportErrorItem(_DataType, _Check);

                                    // A failed plan Add is recorded here so that group and keyword
                                    // rows under this plan are skipped. Here the error is reported
                                    // before the record is written, the reverse of the group and
                                    // keyword order. Both still happen for each failure.
                                    Owner.tagErrorMessages[_M.UUID] = $"{_DataType.GetAttachBinderData()}-{_M.Name}";
                                }
                                else
                                {
                                    // Both parent ids are zero because a plan has no parent.
                                    Owner.ReportTagProgress(_DataType, ETagType.Add, _M.UUID, 0, 0);
                                }
                            }
                            break;
                        case ETagType.Update:
                            {
                                // A failed plan Edit is reported only. Groups and keywords under
                                // the plan are still checked.
                                if (!Owner.ValidatePlan(_DataType, _M, out UploadCheckErrorItem _Check))
                                {
                                    Owner.ReportErrorItem(_DataType, _Check);
                                }
                                else
                                {
                                    Owner.ReportTagProgress(_DataType, ETagType.Update, _M.UUID, 0, 0);
                                }
                            }
                            break;
                        case ETagType.Delete:
                            {
                                Owner.ReportTagProgress(_DataType, ETagType.Delete, _M.UUID, 0, 0);

                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Each method checks one child data type over the plan ids and adds one finished step.
        /// </summary>
        private sealed class PlanDataTypeRunner
        {
            public UploadCheckData Owner;
            public List<long> aPlanUuids;

            internal void RunPlanKeywords()
            {
                // The data type passed here selects the child rows that ProcessPlanBatchesByType
                // reads under these plans.
                Owner.ProcessPlanBatchesByType(aPlanUuids, EDataType.Keyword);

                Pro.Common.MyTools.CountIncrement(ref Owner.processedCount);
                Owner.taskCommand.ReportValue(Owner.processedCount, Owner.totalCount);
            }

            internal void RunPlanIdeas()
            {
                Owner.ProcessPlanBatchesByType(aPlanUuids, EDataType.Idea);

                Pro.Common.MyTools.CountIncrement(ref Owner.processedCount);
                Owner.taskCommand.ReportValue(Owner.processedCount, Owner.totalCount);
            }

            internal void RunPlanSublinks()
            {
                Owner.ProcessPlanBatchesByType(aPlanUuids, EDataType.Sublink);

                Pro.Common.MyTools.CountIncrement(ref Owner.processedCount);
                Owner.taskCommand.ReportValue(Owner.processedCount, Owner.totalCount);
            }

            internal void RunPlanPhones()
            {
                Owner.ProcessPlanBatchesByType(aPlanUuids, EDataType.Phone);

                Pro.Common.MyTools.CountIncrement(ref Owner.processedCount);
                Owner.taskCommand.ReportValue(Owner.processedCount, Owner.totalCount);
            }

            internal void RunPlanShortGuides()
            {
                Owner.ProcessPlanBatchesByType(aPlanUuids, EDataType.ShortGuides);

                Pro.Common.MyTools.CountIncrement(ref Owner.processedCount);
                Owner.taskCommand.ReportValue(Owner.processedCount, Owner.totalCount);
            }

            internal void RunPlanMobileShortSublinks()
            {
                Owner.ProcessPlanBatchesByType(aPlanUuids, EDataType.MobileShortSublinks);

                Pro.Common.MyTools.CountIncrement(ref Owner.processedCount);
                Owner.taskCommand.ReportValue(Owner.processedCount, Owner.totalCount);
            }

            internal void RunPlanNegativeWords()
            {
                Owner.ProcessPlanBatchesByType(aPlanUuids, EDataType.NegativeWord);

                Pro.Common.MyTools.CountIncrement(ref Owner.processedCount);
                Owner.taskCommand.ReportValue(Owner.processedCount, Owner.totalCount);
            }

            internal void RunPlanAdviceNoWords()
            {
                Owner.ProcessPlanBatchesByType(aPlanUuids, EDataType.AdviceNoWord);

                Pro.Common.MyTools.CountIncrement(ref Owner.processedCount);
                Owner.taskCommand.ReportValue(Owner.processedCount, Owner.totalCount);
            }

            internal void RunPlanNegativeIdeas()
            {
                Owner.ProcessPlanBatchesByType(aPlanUuids, EDataType.NegativeIdea);

                Pro.Common.MyTools.CountIncrement(ref Owner.processedCount);
                Owner.taskCommand.ReportValue(Owner.processedCount, Owner.totalCount);
            }

            internal void RunPlanRegions()
            {
                Owner.ProcessPlanBatchesByType(aPlanUuids, EDataType.Region);

                Pro.Common.MyTools.CountIncrement(ref Owner.processedCount);
                Owner.taskCommand.ReportValue(Owner.processedCount, Owner.totalCount);
            }

            internal void RunPlanPCShortSublinks()
            {
                Owner.ProcessPlanBatchesByType(aPlanUuids, EDataType.PCShortSublinks);

                Pro.Common.MyTools.CountIncrement(ref Owner.processedCount);
                Owner.taskCommand.ReportValue(Owner.processedCount, Owner.totalCount);
            }
        }

        private sealed partial class CheckTypeRunner
        {
            public UploadCheckData Owner;
            public List<long> aGroupUuid;

            internal void RunGroupKeywords()
            {
                // The data type passed here selects the child rows that ProcessGroupBatchesByType
                // reads under these groups.
                Owner.ProcessGroupBatchesByType(aGroupUuid, EDataType.Keyword);

                Pro.Common.MyTools.CountIncrement(ref Owner.processedCount);
                Owner.taskCommand.ReportValue(Owner.processedCount, Owner.totalCount);
            }

            internal void RunGroupIdeas()
            {
                Owner.ProcessGroupBatchesByType(aGroupUuid, EDataType.Idea);

                Pro.Common.MyTools.CountIncrement(ref Owner.processedCount);
                Owner.taskCommand.ReportValue(Owner.processedCount, Owner.totalCount);
            }
        }

        #endregion
    }
}
