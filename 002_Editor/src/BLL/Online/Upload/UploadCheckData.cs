/*
 * Checks Lists, Links and PCShortSublinks rows for stored error states and reports each failing
 * row. Each Check…Data method streams rows from an EditorDB reader, filtered by conditions the
 * caller supplies. It passes each row to a Validate…Row method, which picks one error in a fixed
 * order: conflict status first, then repeat status, then the first locally stored error. Failing
 * rows go to ReportErrorItem. The id-list paths split the ids into batches, gather distinct parent
 * plan and group ids for them, hand those ids to RunBatchesParallel or RunGroupBatchesParallel,
 * and then check the ids themselves batch by batch in parallel. Every method catches and logs its
 * own exceptions, so a failure ends that method's work without reaching its caller.
 */
#region

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using App.Logging;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Common.Upload;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.Error;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using Pro.Common;

#endregion

namespace Editor.BLL.Online.Upload
{
    /// <summary>
    /// 上传校验数据
    /// </summary>
    public partial class UploadCheckData
    {
        #region Plan

        /// <summary>
        /// 计划
        /// </summary>
        private void CheckListData( List<SqlWhere> sqlWheres)
        {
            // Any exception from the reader or from reporting is logged here and ends the scan;
            // rows reported before the failure stay reported.
            try
            {
                bool hasPermission = this.Permission_AdvancedCreative();
                // The same value tags the error item's DataType and is the category passed to
                // ReportErrorItem.
                var type = EUploadDataType.Lists;
                // Only the id columns, the three status columns and Tag are read. ValidateListRow
                // looks only at ConflictsStatus, RepeatStatus and LocalStatus, so a new check on
                // any other field needs its column added to this list as well.
                var sqlColumns = new SqlColumn[]
                {
                    new SqlColumn { ColumnName = nameof(JW_Lists.UUID) },
                    new SqlColumn { ColumnName = nameof(JW_Lists.PlanUUID) },
                    new SqlColumn { ColumnName = nameof(JW_Lists.GroupUUID) },
                    new SqlColumn { ColumnName = nameof(JW_Lists.LocalStatus) },
                    new SqlColumn { ColumnName = nameof(JW_Lists.RepeatStatus) },
                    new SqlColumn { ColumnName = nameof(JW_Lists.Tag) },
                    new SqlColumn { ColumnName = nameof(JW_Lists.ConflictsStatus) },
                };

                // Rows for taskCommand.Key are streamed through this callback. Each failing row is
                // reported as soon as it is read, not after the whole set is loaded.
                EditorDB.BLists.GetDataReader(this.taskCommand.Key, sqlWheres, null, null, reader =>
                {
                    while (reader.Read())
                    {
                        // A row that maps to null is skipped, not counted as an error.
                        var mLists = reader.GetSource< MLists>();
                        if (mLists == null)
                            continue;

                        // A true result means the row has no error, or that validation is switched
                        // off; only failing rows reach ReportErrorItem.
                        if (ValidateListRow(type, mLists, out UploadCheckErrorItem item))
                            continue;

                        // The validator also returns false when it throws, so this call then gets
                        // whatever item held at that moment: null if the throw came before the
                        // item was built.
                        this.ReportErrorItem(type, item);

                    }
                }, sqlColumns);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 校验单行数据
        /// </summary>
        /// <returns><c>true</c> 无错误, <c>false</c> 有错误.</returns>
        /// <param name="dataType">Data type.</param>
        /// <param name="mLists">M lists.</param>
        /// <param name="item">Item.</param>
        private bool ValidateListRow(EUploadDataType dataType, MLists mLists, out UploadCheckErrorItem item)
        {
            // The out parameter must be assigned on every path, including the early IgnoreValidate
            // return and the catch, so it starts as null.
            item = null;
            try
            {
                //debug下忽略校验
                if (EditorConfig.IgnoreValidate == 1)
                    return true;

                // flag records that an error has been found. Each later check tests it, so only
                // the first matching source fills the item.
                bool flag = false;
                // The item is built before any error is known. On a clean row it is discarded,
                // because the method returns true and callers skip the report. Name always comes
                // from the Lists binder data, whatever dataType is passed.
                item = new UploadCheckErrorItem()
                {
                    DataType = stringReference.GetReference(dataType.GetAttachBinderData()),
                    Name = stringReference.GetReference(EUploadDataType.Lists.GetAttachBinderData()),
                };
                //计划计算冲突时有数据
                if (flag == false && mLists.ConflictsStatus != 0)
                {
                    // Conflict status wins. If ConflictsStatus is 5 and RepeatStatus is 3, Code
                    // becomes 5 with 5's message, and RepeatStatus is never looked at.
                    item.Code = (long)mLists.ConflictsStatus;
                    // The description is the message ErrorManager returns for the same code,
                    // passed through stringReference.GetReference like the other text fields.
                    item.Desc = stringReference.GetReference(ErrorManager.GetValidationResult(mLists.ConflictsStatus).Message);
                    flag = true;
                }
                //重复数据
                if (flag == false && mLists.RepeatStatus != 0)
                {
                    // Reached only when ConflictsStatus is 0.
                    item.Code = (long)mLists.RepeatStatus;
                    item.Desc = stringReference.GetReference(ErrorManager.GetValidationResult(mLists.RepeatStatus).Message);
                    flag = true;
                }
                //本地检测有报错
                if (flag == false && !string.IsNullOrEmpty(mLists.LocalStatus))
                {
                    // LocalStatus holds a JSON list of LocalStatusModel entries. If deserializing
                    // throws, the catch below returns false, so the row counts as failing.
                    var localStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(mLists.LocalStatus);
                    // A null result or an empty list leaves flag false, so such a row passes.
                    if (localStatus != null && localStatus.Count > 0)
                    {
                        // Only the first entry counts. For entries with ErrorCode 12 and then 40,
                        // Code is 12.
                        item.Code = localStatus[0].ErrorCode;
                        item.Desc = stringReference.GetReference(ErrorManager.GetValidationResult(localStatus[0].ErrorCode).Message);
                        flag = true;
                    }
                }

                // The return value is inverted from flag: true means no error was found.
                if (flag)
                    return false;

                return true;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                // A row whose validation threw is treated as failing, not passing.
                return false;
            }
        }

        /// <summary>
        /// 修复父项目和父计划(Id), 检查表最后而不是这里
        /// </summary>
        private void ProcessListIds(List<long> listsItemIds)
        {
            try
            {
                // Parent ids are resolved first. ResolveListParents returns only after its own
                // parallel scan and its handoff calls have finished, so no CheckListsByUuid batch
                // starts before then.
                this.ResolveListParents(listsItemIds);

                // Parallel.ForEach blocks until every batch finishes. An exception in one batch
                // surfaces here as an AggregateException and is logged; other batches may already
                // have run.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(listsItemIds, EditorConfig.TaskCount), (_IdList) =>
                  {
                      this.CheckListsByUuid(_IdList);
                  });
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 修复父项目和父计划Id, 最后统一检查表(不然对多消耗表联表查询会非常耗费性能)
        /// </summary>
        private void ResolveListParents(List<long> listsItemIds)
        {
            try
            {
                // Batches run concurrently, so these dictionaries serve as thread-safe sets. Key
                // and value are the same id, and TryAdd ignores repeats, so each parent id is kept
                // once.
                ConcurrentDictionary<long, long> _DicParentGroup = new ConcurrentDictionary<long, long>();
                ConcurrentDictionary<long, long> _DicParentPlan = new ConcurrentDictionary<long, long>();

                // Each batch is used for two queries: one matching on PlanUUID and one matching on
                // GroupUUID.
                var splitData = TaskSplitHelper<long>.SplitCollectionsByPer(listsItemIds, EditorConfig.TaskCount);

                // Only the three id columns are read; no status columns are needed to find
                // parents.
                var sqlColumns = new SqlColumn[3]
                {
                    new SqlColumn { ColumnName = nameof(JW_PCShortSublinks.PlanUUID) },
                    new SqlColumn { ColumnName = nameof(JW_PCShortSublinks.UUID) },
                    new SqlColumn { ColumnName = nameof(JW_PCShortSublinks.GroupUUID) },
                };
                // The two blocks inside each batch are independent queries against BLists, run one
                // after the other.
                Parallel.ForEach(splitData, (itemIdList) =>
                {
                    {
                        // This query matches rows whose PlanUUID is one of the batch ids.
                        var sqlWheres = new List<SqlWhere>()
                        {
                                new SqlWhere
                                {
                                    Connection = ESqlConnectionSign.OR,
                                    ColumnName = nameof(JW_PCShortSublinks.PlanUUID),
                                    Search = ESqlSearchSign.In,
                                    Value = itemIdList.ToArray()
                                }
                        };
                        EditorDB.BLists.GetDataReader(taskCommand.Key, sqlWheres, null, null, reader =>
                        {
                            while (reader.Read())
                            {
                                var mLists = reader.GetSource<MLists>();
                                // Rows with UUID 0, and rows whose UUID equals their own PlanUUID,
                                // are skipped. For a batch [7], row {UUID 7, PlanUUID 7} is
                                // skipped and row {UUID 10, PlanUUID 7} adds 7. A batch id is
                                // therefore kept only when some other row names it as its plan.
                                if (mLists.UUID == 0 || mLists.UUID == mLists.PlanUUID)
                                    continue;

                                _DicParentPlan.TryAdd(mLists.PlanUUID, mLists.PlanUUID);
                            }
                        }, sqlColumns);
                    }
                    {
                        // This query does the same on GroupUUID: it matches rows whose GroupUUID
                        // is one of the batch ids.
                        var sqlWheres = new List<SqlWhere>()
                        {
                                new SqlWhere
                                {
                                    Connection = ESqlConnectionSign.OR,
                                    ColumnName = nameof(JW_PCShortSublinks.GroupUUID),
                                    Search = ESqlSearchSign.In,
                                    Value = itemIdList.ToArray()
                                }
                        };

                        EditorDB.BLists.GetDataReader(taskCommand.Key, sqlWheres, null, null, reader =>
                        {
                            while (reader.Read())
                            {
                                var mLists = reader.GetSource<MLists>();
                                // The same skip rule applies to groups. An id is collected only
                                // when a different row names it as its group.
                                if (mLists.UUID == 0 || mLists.UUID == mLists.GroupUUID)
                                    continue;

                                _DicParentGroup.TryAdd(mLists.GroupUUID, mLists.GroupUUID);
                            }
                        }, sqlColumns);
                    }
                });

                // The handoff runs after all batches have finished, and only for a non-empty set.
                // ToList takes a snapshot of the keys.
                if (_DicParentPlan != null && _DicParentPlan.Count > 0)
                {
                    this.RunBatchesParallel(_DicParentPlan.Keys.ToList());
                }
                if (_DicParentGroup != null && _DicParentGroup.Count > 0)
                {
                    this.RunGroupBatchesParallel(_DicParentGroup.Keys.ToList());
                }
            }
            catch (Exception ex)
            {
              
                // An exception from any batch arrives as an AggregateException. Neither handoff
                // then runs, and ProcessListIds still goes on to check the ids.
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 分批处理计划
        /// </summary>
        private void CheckListsByGroupInParallel(List<long> listsItemIds)
        {
            try
            {
                // Unlike ProcessListIds, this only batches the ids and checks them by group; no
                // parent ids are gathered first. Each batch blocks until done, and failures
                // surface as one logged AggregateException.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(listsItemIds, EditorConfig.TaskCount), (_IdList) =>
                {
                    this.CheckListsByGroup(_IdList);
                });
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 分批处理计划
        /// </summary>
        private void CheckListsByPlanInParallel(List<long> listsItemIds)
        {
            try
            {
                // This is the same batching as above, with each batch checked by plan.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(listsItemIds, EditorConfig.TaskCount), (_IdList) =>
                {
                    this.CheckListsByPlan(_IdList);
                });
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion

        #region Creative

        /// <summary>
        /// 创意
        /// </summary>
        private void CheckLinkData( List<SqlWhere> sqlWheres)
        {
            // This follows the same flow as CheckListData, for Links rows read through
            // EditorDB.BLinks.
            try
            {
                bool hasPermission = Permission_AdvancedCreative();
                var type = EUploadDataType.Links;
                // The seven columns read here match the fields ValidateLinkRow inspects, plus the
                // ids and Tag.
                var sqlColumns = new SqlColumn[]
                {
                    new SqlColumn { ColumnName = nameof(JW_Links.UUID) },
                    new SqlColumn { ColumnName = nameof(JW_Links.PlanUUID) },
                    new SqlColumn { ColumnName = nameof(JW_Links.GroupUUID) },
                    new SqlColumn { ColumnName = nameof(JW_Links.LocalStatus) },
                    new SqlColumn { ColumnName = nameof(JW_Links.RepeatStatus) },
                    new SqlColumn { ColumnName = nameof(JW_Links.Tag) },
                    new SqlColumn { ColumnName = nameof(JW_Links.ConflictsStatus) },
                };

                // Rows are streamed through the callback under taskCommand.Key and filtered by the
                // caller's conditions.
                EditorDB.BLinks.GetDataReader(taskCommand.Key, sqlWheres, null, null, reader =>
                {
                    while (reader.Read())
                    {

                        var mLinks = reader.GetSource<MLinks>();
                        // A row that maps to null is skipped, not treated as an error.
                        if (mLinks == null)
                            continue;

                        if (ValidateLinkRow(type, mLinks, out UploadCheckErrorItem item))
                            continue;

                        // The validator also returns false when it throws, in which case item may
                        // be null or only partly filled.
                        this.ReportErrorItem(type, item);
                    }
                }, sqlColumns);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 校验单行数据
        /// </summary>
        /// <returns><c>true</c> 无错误, <c>false</c> 有错误.</returns>
        /// <param name="dataType">Data type.</param>
        /// <param name="mLinks">M links.</param>
        /// <param name="item">Item.</param>
        private bool ValidateLinkRow(EUploadDataType dataType, MLinks mLinks, out UploadCheckErrorItem item)
        {
            // The out parameter is set first because the early return and the catch must both
            // assign it.
            item = null;
            try
            {
                if (EditorConfig.IgnoreValidate == 1)
                    return true;

                var flag = false;
                // Name is always taken from the Links binder data; DataType comes from the
                // parameter.
                item = new UploadCheckErrorItem()
                {
                    DataType = stringReference.GetReference(dataType.GetAttachBinderData()),
                    Name = stringReference.GetReference(EUploadDataType.Links.GetAttachBinderData()),
                };
                //创意计算冲突有数据
                if (flag == false && mLinks.ConflictsStatus != 0)
                {
                    // Conflict status wins over repeat and local status. If ConflictsStatus is 4
                    // and LocalStatus also holds entries, only 4 is reported.
                    item.Code = (long)mLinks.ConflictsStatus;
                    item.Desc = stringReference.GetReference(ErrorManager.GetValidationResult(mLinks.ConflictsStatus).Message);
                    flag = true;
                }
                //重复数据
                if (flag == false && mLinks.RepeatStatus != 0)
                {
                    item.Code = (long)mLinks.RepeatStatus;
                    item.Desc = stringReference.GetReference(ErrorManager.GetValidationResult(mLinks.RepeatStatus).Message);
                    flag = true;
                }
                //本地检测有报错
                if (flag == false && !string.IsNullOrEmpty(mLinks.LocalStatus))
                {
                    // JSON that fails to deserialize ends in the catch below, which returns false.
                    var localStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(mLinks.LocalStatus);
                    if (localStatus != null && localStatus.Count > 0)
                    {
                        // Only the first local entry's ErrorCode and its message are used.
                        item.Code = localStatus[0].ErrorCode;
                        item.Desc = stringReference.GetReference(ErrorManager.GetValidationResult(localStatus[0].ErrorCode).Message);
                        flag = true;
                    }
                }
                if (flag)
                    return false;

                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                // A row whose validation threw counts as failing.
                return false;
            }
        }

        /// <summary>
        /// 修复父计划Id, 检查表最后而不是这里
        /// </summary>
        private void _RepairParentId(List<long> listsItemIds)
        {
            try
            {
                // Parent ids are gathered and handed off before the ids themselves are checked in
                // parallel batches.
                this.ResolveLinkParents(listsItemIds);
                // This call blocks until all batches finish; an exception in any batch is logged
                // below as an AggregateException.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(listsItemIds, EditorConfig.TaskCount), (_IdList) =>
                  {
                      this.CheckLinksByUuid(_IdList);
                  });
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// 修复父项目和父计划Id, 最后统一检查表(不然对多消耗表联表查询会非常耗费性能)
        /// </summary>
        private void ResolveLinkParents(List<long> listsItemIds)
        {
            try
            {
                // Only _DicParentPlan is filled in the loop below. _DicParentGroup stays empty, so
                // the group handoff at the end does not run for this path.
                ConcurrentDictionary<long, long> _DicParentGroup = new ConcurrentDictionary<long, long>();
                ConcurrentDictionary<long, long> _DicParentPlan = new ConcurrentDictionary<long, long>();

                var splitData = TaskSplitHelper<long>.SplitCollectionsByPer(listsItemIds, EditorConfig.TaskCount);
                var sqlColumns = new SqlColumn[]
                {
                    new SqlColumn { ColumnName = nameof(JW_PCShortSublinks.PlanUUID) },
                    new SqlColumn { ColumnName = nameof(JW_PCShortSublinks.UUID) },
                    new SqlColumn { ColumnName = nameof(JW_PCShortSublinks.GroupUUID) },
                };
                Parallel.ForEach(splitData, (itemIdList) =>
                {
                    // This matches PCShortSublinks rows whose own UUID is in the batch. The ids
                    // collected are those rows' PlanUUID values, not the batch ids.
                    var sqlWheres = new List<SqlWhere>()
                    {
                        new SqlWhere
                        {
                            Connection = ESqlConnectionSign.OR,
                            ColumnName = nameof(JW_PCShortSublinks.UUID),
                            Search = ESqlSearchSign.In,
                            Value = itemIdList.ToArray()
                        }
                    };
                    EditorDB.BPCShortSublinks.GetDataReader(taskCommand.Key, sqlWheres, null, null, reader =>
                    {
                        while (reader.Read())
                        {
                            var mPCShortSublinks = reader.GetSource<MPCShortSublinks>();
                            // For a batch [10], row {UUID 10, PlanUUID 7} adds 7, while row {UUID
                            // 7, PlanUUID 7} is skipped as naming only itself. Rows with UUID 0
                            // are skipped too.
                            if (mPCShortSublinks.UUID == 0 || mPCShortSublinks.UUID == mPCShortSublinks.PlanUUID)
                                continue;

                            // TryAdd keeps one entry per plan id however many rows or batches name
                            // it.
                            _DicParentPlan.TryAdd(mPCShortSublinks.PlanUUID, mPCShortSublinks.PlanUUID);
                        }
                    }, sqlColumns);
                });

                // This runs only after every batch query has finished; the keys are copied into a
                // list before the handoff.
                if (_DicParentPlan != null && _DicParentPlan.Count > 0)
                {
                    this.RunBatchesParallel(_DicParentPlan.Keys.ToList());
                }
                if (_DicParentGroup != null && _DicParentGroup.Count > 0)
                {
                    this.RunGroupBatchesParallel(_DicParentGroup.Keys.ToList());
                }
            }
            catch (Exception ex)
            {
                // If any batch throws, the handoff is skipped, but _RepairParentId still checks
                // the ids afterwards.
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 分批处理创意
        /// </summary>
        private void CheckLinksByGroupInParallel(List<long> listsItemIds)
        {
            try
            {
                // The ids are checked by group in parallel batches, with no parent step. This call
                // blocks until all batches are done.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(listsItemIds, EditorConfig.TaskCount), (_IdList) =>
                {
                    this.CheckLinksByGroup(_IdList);
                });
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 分批处理创意
        /// </summary>
        private void CheckLinksByPlanInParallel(List<long> listsItemIds)
        {
            try
            {
                // This is the same batching, with each batch checked by plan.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(listsItemIds, EditorConfig.TaskCount), (_IdList) =>
                {
                    this.CheckLinksByPlan(_IdList);
                });
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        #endregion

        #region 短链
        /// <summary>
        /// 短链
        /// </summary>
        private void CheckPCShortSublinkData( List<SqlWhere> sqlWheres)
        {
            // This follows the same flow as CheckListData, for PCShortSublinks rows read through
            // EditorDB.BPCShortSublinks.
            try
            {
                bool hasPermission = Permission_AdvancedCreative();
                // This value tags both the error item and the ReportErrorItem category.
                var type = EUploadDataType.PCShortSublinks;
                // The seven columns match what ValidatePCShortSublinkRow inspects, plus the ids
                // and Tag.
                var sqlColumns = new SqlColumn[]
                {
                    new SqlColumn { ColumnName = nameof(JW_Lists.UUID) },
                    new SqlColumn { ColumnName = nameof(JW_Lists.PlanUUID) },
                    new SqlColumn { ColumnName = nameof(JW_Lists.GroupUUID) },
                    new SqlColumn { ColumnName = nameof(JW_Lists.LocalStatus) },
                    new SqlColumn { ColumnName = nameof(JW_Lists.RepeatStatus) },
                    new SqlColumn { ColumnName = nameof(JW_Lists.Tag) },
                    new SqlColumn { ColumnName = nameof(JW_Lists.ConflictsStatus) },
                };

                EditorDB.BPCShortSublinks.GetDataReader(taskCommand.Key, sqlWheres, null, null, reader =>
                {
                    while (reader.Read())
                    {
                        // Each row maps to MPCShortSublinks; null rows are skipped.
                        var mLists = reader.GetSource<MPCShortSublinks>();
                        if (mLists == null)
                            continue;

                        if (ValidatePCShortSublinkRow(type, mLists, out UploadCheckErrorItem item))
                            continue;

                        // A row whose validation threw also reaches this call, with item null or
                        // partly filled.
                        this.ReportErrorItem(type, item);


                    }
                }, sqlColumns);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 校验单行数据
        /// </summary>
        /// <returns><c>true</c> 无错误, <c>false</c> 有错误.</returns>
        /// <param name="dataType">Data type.</param>
        /// <param name="mLists">M PC short sublinks.</param>
        /// <param name="item">Item.</param>
        private bool ValidatePCShortSublinkRow(EUploadDataType dataType, MPCShortSublinks mLists, out UploadCheckErrorItem item)
        {
            // The out parameter must be assigned on every path, including the early IgnoreValidate
            // return and the catch.
            item = null;
            try
            {
                //debug下忽略校验
                if (EditorConfig.IgnoreValidate == 1)
                    return true;

                // The first error source that matches fills the item. The order is
                // ConflictsStatus, then RepeatStatus, then LocalStatus.
                bool flag = false;
                // Name always comes from the PCShortSublinks binder data.
                item = new UploadCheckErrorItem()
                {
                    DataType = stringReference.GetReference(dataType.GetAttachBinderData()),
                    Name = stringReference.GetReference(EUploadDataType.PCShortSublinks.GetAttachBinderData()),
                };
                //计算冲突时有数据
                if (flag == false && mLists.ConflictsStatus != 0)
                {
                    item.Code = (long)mLists.ConflictsStatus;
                    item.Desc = stringReference.GetReference(ErrorManager.GetValidationResult(mLists.ConflictsStatus).Message);
                    flag = true;
                }
                //重复数据
                if (flag == false && mLists.RepeatStatus != 0)
                {
                    // Reached only when ConflictsStatus is 0. For RepeatStatus 3, Code is 3.
                    item.Code = (long)mLists.RepeatStatus;
                    item.Desc = stringReference.GetReference(ErrorManager.GetValidationResult(mLists.RepeatStatus).Message);
                    flag = true;
                }
                //本地检测有报错
                if (flag == false && !string.IsNullOrEmpty(mLists.LocalStatus))
                {
                    // A null or empty list leaves the row passing. A deserialization exception
                    // falls to the catch, which returns false.
                    var localStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(mLists.LocalStatus);
                    if (localStatus != null && localStatus.Count > 0)
                    {
                        // Only the first entry's code is reported; any later entries are ignored.
                        item.Code = localStatus[0].ErrorCode;
                        item.Desc = stringReference.GetReference(ErrorManager.GetValidationResult(localStatus[0].ErrorCode).Message);
                        flag = true;
                    }
                }

                if (flag)
                    return false;

                return true;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                // A validation failure is reported as an error row, not as a pass.
                return false;
            }
        }

        /// <summary>
        /// 修复父项目和父计划(Id), 检查表最后而不是这里
        /// </summary>
        private void ProcessPCShortSublinkIds(List<long> listsItemIds)
        {
            try
            {
                // Parents are resolved to completion before the ids themselves are checked, the
                // same ordering as ProcessListIds.
                this.ResolvePCShortSublinkParents(listsItemIds);

                // This blocks until all batches finish; an exception in any batch is logged below.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(listsItemIds, EditorConfig.TaskCount), (_IdList) =>
                {
                    this.CheckPCShortSublinksByUuid(_IdList);
                });
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// 修复父项目和父计划Id, 最后统一检查表(不然对多消耗表联表查询会非常耗费性能)
        /// </summary>
        private void ResolvePCShortSublinkParents(List<long> listsItemIds)
        {
            try
            {
                // Only _DicParentPlan receives ids in the loop below, so the group handoff at the
                // end is skipped here.
                ConcurrentDictionary<long, long> _DicParentGroup = new ConcurrentDictionary<long, long>();
                ConcurrentDictionary<long, long> _DicParentPlan = new ConcurrentDictionary<long, long>();

                var splitData = TaskSplitHelper<long>.SplitCollectionsByPer(listsItemIds, EditorConfig.TaskCount);
                // Only the three id columns are read.
                var sqlColumns = new SqlColumn[3]
                {
                    new SqlColumn { ColumnName = nameof(JW_PCShortSublinks.PlanUUID) },
                    new SqlColumn { ColumnName = nameof(JW_PCShortSublinks.UUID) },
                    new SqlColumn { ColumnName = nameof(JW_PCShortSublinks.GroupUUID) },
                };
                Parallel.ForEach(splitData, (itemIdList) =>
                  {
                      // This matches rows whose own UUID is in the batch, so the values collected
                      // are their PlanUUIDs.
                      var sqlWheres = new List<SqlWhere>()
                        {
                            new SqlWhere
                            {
                                Connection = ESqlConnectionSign.OR,
                                ColumnName = nameof(JW_PCShortSublinks.UUID),
                                Search = ESqlSearchSign.In,
                                Value = itemIdList.ToArray()
                            }
                        };
                      EditorDB.BPCShortSublinks.GetDataReader(taskCommand.Key, sqlWheres, null, null, reader =>
                      {
                          while (reader.Read())
                          {
                              var mPCShortSublinks = reader.GetSource<MPCShortSublinks>();
                              // For a batch [10], row {UUID 10, PlanUUID 7} adds 7. Rows with UUID
                              // 0, or with UUID equal to PlanUUID, add nothing.
                              if (mPCShortSublinks.UUID == 0 || mPCShortSublinks.UUID == mPCShortSublinks.PlanUUID)
                                  continue;

                              _DicParentPlan.TryAdd(mPCShortSublinks.PlanUUID, mPCShortSublinks.PlanUUID);
                          }
                      }, sqlColumns);
                  });

                // The handoff happens once, after all batches have finished, using a snapshot of
                // the distinct plan ids.
                if (_DicParentPlan != null && _DicParentPlan.Count > 0)
                {
                    this.RunBatchesParallel(_DicParentPlan.Keys.ToList());
                }
                if (_DicParentGroup != null && _DicParentGroup.Count > 0)
                {
                    this.RunGroupBatchesParallel(_DicParentGroup.Keys.ToList());
                }
        
            }
            catch (Exception ex)
            {
                // An exception from any batch arrives as an AggregateException and stops the
                // handoff; the caller still goes on to check the ids.
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 分批处理短链
        /// </summary>
        private void CheckPCShortSublinksByGroupInParallel(List<long> listsItemIds)
        {
            try
            {
                // Each batch is checked by group. Parallel.ForEach blocks until all batches
                // finish.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(listsItemIds, EditorConfig.TaskCount), (_IdList) =>
                {
                    this.CheckPCShortSublinksByGroup(_IdList);
                });
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 分批处理短链
        /// </summary>
        private void CheckPCShortSublinksByPlanInParallel(List<long> listsItemIds)
        {
            try
            {
                // Each batch is checked by plan; failures in any batch are logged together below.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(listsItemIds, EditorConfig.TaskCount), (_IdList) =>
                {
                    this.CheckPCShortSublinksByPlan(_IdList);
                });
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion
    }
}
