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
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Model;
using Pro.Common;


namespace Editor.BLL.Online.Upload
{
    public partial class UploadCheckData
    {
#if UPLOADCHECKDATA_ACCOUNTID // written for the AccountId/CreativeId columns and the account, plan and group id lists (UploadCheckDataPlanGroupAccount) that no part holds; the rows are checked by the state classes of .ListAndLinkCheckers/.PhoneAndIdeaCheckers (UploadCheckData.Main.cs)
        private void LoadMobileShortSublinkRows(List<SqlWhere> lstWhere)
        {
            try
            {
                var hasPermission = Permission_AdvancedCreative();
                var dataType = EUploadDataType.MobileShortSublinks;
                // These are the only columns read. The validator uses just the status columns and
                // the ids, so any new check needs its column added here.
                var sqlCol = new SqlColumn[]{ new SqlColumn(){ ColumnName = this.AccountId, },new SqlColumn(){ ColumnName = this.PlanId, },new SqlColumn(){ ColumnName = this.CreativeId, },new SqlColumn(){ ColumnName = this.GroupId, },new SqlColumn(){ ColumnName = this.RepeatStatus, },new SqlColumn(){ ColumnName = this.ConflictsStatus, },new SqlColumn(){ ColumnName = this.LocalStatus, }};
                // The reader callback runs on the caller's thread, while other loads may run in
                // parallel. The shared lists are therefore guarded by locks, and errors go into a
                // concurrent queue.
                BMobileShortSublinks.GetDataReader(taskCommand.Key, lstWhere, null, null, (idr) =>
                {
                    while (idr.Read())
                    {
                        var item = idr.GetSource<MMobileShortSublinks>();
                        UploadCheckErrorItem modelError = null;
                        // When the filter allows it, the conflict status is cleared before
                        // validation. The record then passes, or fails only on repeat or local
                        // status.
                        if (Permission_FilterConflictsCheck(hasPermission, item.ConflictsStatus))
                        {
                            item.ConflictsStatus = 0;
                        }
                        if (ValidateShortSublink(dataType, item, out modelError) == false)
                        {
                            _ErrorList.Enqueue(modelError);
                        }
                        else
                        {
                            // Each shared list is locked on its own object. A lock is held only
                            // for one list update, so no two locks are ever nested and lock order
                            // cannot deadlock.
                            lock (_AccountList)
                            {
                                if (!_AccountList.Contains(item.AccountId)) _AccountList.Add(item.AccountId);
                            }
                            lock (_PlanList)
                            {
                                // A PlanId of zero or less means the record has no plan. Such a
                                // record adds only its account.
                                if (item.PlanId > 0)
                                {
                                    // The parent entry is written under the _PlanList lock.
                                    // _PlanParentList therefore shares that lock with every other
                                    // writer here.
                                    _PlanParentList.AddNotExist(item.AccountId, new UploadCheckDataPlanGroupAccount() { PlanId = item.PlanId, AccountId = item.AccountId });
                                    if (!_PlanList.Contains(item.PlanId)) _PlanList.Add(item.PlanId);
                                }
                            }
                            lock (_GroupList)
                            {
                                // A GroupId of zero or less means no group. The parent map is
                                // keyed by account, and AddNotExist keeps repeated pairs out.
                                if (item.GroupId > 0)
                                {
                                    // The parent entry is written under the _GroupList lock. Any
                                    // other writer of _GroupParentList must take the same lock.
                                    _GroupParentList.AddNotExist(item.AccountId, new UploadCheckDataPlanGroupAccount() { GroupId = item.GroupId, AccountId = item.AccountId });
                                    if (!_GroupList.Contains(item.GroupId)) _GroupList.Add(item.GroupId);
                                }
                            }
                        }
                    }
                    // The callback returns false after the reader is drained. What that flag means
                    // is decided by GetDataReader.
                    return false;
                }, sqlCol);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
#endif
        private bool ValidateShortSublink(EUploadDataType dataType, MMobileShortSublinks item, out UploadCheckErrorItem model)
        {
            model = null;
            try
            {
                // When IgnoreValidate is 1, every record passes and the out model stays null. The
                // caller then never enqueues a null error item.
                if (EditorConfig.IgnoreValidate == 1) return true;
                bool hasErr = false;
                model = new UploadCheckErrorItem();
                model.DataType = this.stringReference.GetReference(dataType.GetAttachBinderData());
                model.Name = this.stringReference.GetReference(EUploadDataType.MobileShortSublinks.GetAttachBinderData());
                // The checks run in a fixed order: conflict, then repeat, then local status. Only
                // the first failing check sets Code and Desc, so a record with both a conflict and
                // a repeat reports only the conflict code.
                if (!hasErr && item.ConflictsStatus != 0)
                {
                    model.Code = item.ConflictsStatus;
                    model.Desc = this.stringReference.GetReference(ErrorManager.GetValidationResult(item.ConflictsStatus).Message);
                    hasErr = true;
                }
                if (!hasErr && item.RepeatStatus != 0)
                {
                    model.Code = item.RepeatStatus;
                    model.Desc = this.stringReference.GetReference(ErrorManager.GetValidationResult(item.RepeatStatus).Message);
                    hasErr = true;
                }
                // A stored local status is read only when there is no conflict or repeat code.
                // Only the first entry of the JSON list is reported. A null or empty list leaves
                // the record valid.
                if (!hasErr && !string.IsNullOrEmpty(item.LocalStatus))
                {
                    var lstStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(item.LocalStatus);
                    if (lstStatus != null && lstStatus.Count > 0)
                    {
                        model.Code = lstStatus[0].ErrorCode;
                        model.Desc = this.stringReference.GetReference(ErrorManager.GetValidationResult(lstStatus[0].ErrorCode).Message);
                        hasErr = true;
                    }
                }
                if (hasErr)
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
        private void ProcessIdsInParallel(List<long> lstAccountId)
        {
            try
            {
                // Parent plans and groups are collected first, and the per-account check runs only
                // after that call returns. The check may rely on those parents being loaded.
                CollectShortSublinkParents(lstAccountId);
                // Parallel.ForEach wraps worker exceptions in an AggregateException. The catch
                // logs it and stops, so chunks that were not processed are dropped without any
                // error being raised.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(lstAccountId, EditorConfig.TaskCount), CheckMobileShortSublinksByUuid);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        private void CollectShortSublinkParents(List<long> lstAccountId)
        {
            try
            {
                // The dictionaries are filled concurrently by the loader. Only their keys are used
                // afterwards, as distinct plan and group ids.
                var dicParentGroup = new ConcurrentDictionary<long, long>();
                var dicParentPlan = new ConcurrentDictionary<long, long>();
                // The account ids are split into chunks, with the size set by
                // EditorConfig.TaskCount, and each chunk is loaded in parallel. For example, 10
                // ids in chunks of 4 give 3 chunks.
                List<List<long>> lstPer = TaskSplitHelper<long>.SplitCollectionsByPer(lstAccountId, EditorConfig.TaskCount);
                var sqlCol = new SqlColumn[]{new SqlColumn() { ColumnName = nameof(JW_Phone.PlanUUID) },new SqlColumn() { ColumnName = nameof(JW_Phone.UUID) },new SqlColumn() { ColumnName = nameof(JW_Phone.GroupUUID) }};
                Parallel.ForEach(lstPer, (lstId) => LoadShortGuideParents(lstId, sqlCol, dicParentPlan, dicParentGroup));
                // The plan batches finish before the group batches start, because each
                // Parallel.ForEach blocks until it is done. An empty map skips its step.
                if (dicParentPlan != null && dicParentPlan.Count > 0)
                {
                    RunBatchesParallel(dicParentPlan.Keys.ToList());
                }
                if (dicParentGroup != null && dicParentGroup.Count > 0)
                {
                    RunGroupBatchesParallel(dicParentGroup.Keys.ToList());
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        private void CheckMobileShortSublinksByGroupInParallel(List<long> lstCheckData)
        {
            try
            {
                // The ids are split by EditorConfig.TaskCount, and each chunk goes to
                // CheckMobileShortSublinksByGroup on the thread pool.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(lstCheckData, EditorConfig.TaskCount), CheckMobileShortSublinksByGroup);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        private void CheckMobileShortSublinksByPlanInParallel(List<long> lstCheckData)
        {
            try
            {
                // The ids are split by EditorConfig.TaskCount, and each chunk goes to
                // CheckMobileShortSublinksByPlan.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(lstCheckData, EditorConfig.TaskCount), CheckMobileShortSublinksByPlan);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
#if UPLOADCHECKDATA_ACCOUNTID // written for the AccountId/CreativeId columns and the account, plan and group id lists (UploadCheckDataPlanGroupAccount) that no part holds; the rows are checked by the state classes of UploadCheckData.ListAndLinkCheckers/UploadCheckData.PhoneAndIdeaCheckers (UploadCheckData.Main.cs)
        private void LoadShortGuideRows(List<SqlWhere> lstWhere)
        {
            try
            {
                var hasPermission = Permission_AdvancedCreative();
                // The data type is ShortGuides; ValidateShortGuide sets the error Name from the same
                // member, so the two must change together.
                var dataType = EUploadDataType.ShortGuides;
                var sqlCol = new SqlColumn[]{ new SqlColumn(){ ColumnName = this.AccountId, },new SqlColumn(){ ColumnName = this.PlanId, },new SqlColumn(){ ColumnName = this.CreativeId, },new SqlColumn(){ ColumnName = this.GroupId, },new SqlColumn(){ ColumnName = this.RepeatStatus, },new SqlColumn(){ ColumnName = this.ConflictsStatus, },new SqlColumn(){ ColumnName = this.LocalStatus, }};
                BShortGuides.GetDataReader(taskCommand.Key, lstWhere, null, null, (idr) =>
                {
                    while (idr.Read())
                    {
                        var item = idr.GetSource<MShortGuides>();
                        UploadCheckErrorItem modelError = null;
                        // The conflict status is cleared before validation, just as for sublinks.
                        // Phone rows skip this step entirely.
                        if (Permission_FilterConflictsCheck(hasPermission, item.ConflictsStatus))
                        {
                            item.ConflictsStatus = 0;
                        }
                        if (ValidateShortGuide(dataType, item, out modelError) == false)
                        {
                            _ErrorList.Enqueue(modelError);
                        }
                        else
                        {
                            lock (_AccountList)
                            {
                                if (!_AccountList.Contains(item.AccountId)) _AccountList.Add(item.AccountId);
                            }
                            lock (_PlanList)
                            {
                                if (item.PlanId > 0)
                                {
                                    _PlanParentList.AddNotExist(item.AccountId, new UploadCheckDataPlanGroupAccount() { PlanId = item.PlanId, AccountId = item.AccountId });
                                    if (!_PlanList.Contains(item.PlanId)) _PlanList.Add(item.PlanId);
                                }
                            }
                            lock (_GroupList)
                            {
                                if (item.GroupId > 0)
                                {
                                    _GroupParentList.AddNotExist(item.AccountId, new UploadCheckDataPlanGroupAccount() { GroupId = item.GroupId, AccountId = item.AccountId });
                                    if (!_GroupList.Contains(item.GroupId)) _GroupList.Add(item.GroupId);
                                }
                            }
                        }
                    }
                    return false;
                }, sqlCol);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
#endif
        private bool ValidateShortGuide(EUploadDataType dataType, MShortGuides item, out UploadCheckErrorItem model)
        {
            model = null;
            try
            {
                // When IgnoreValidate is 1, every record passes and model stays null.
                if (EditorConfig.IgnoreValidate == 1) return true;
                bool hasErr = false;
                model = new UploadCheckErrorItem();
                model.DataType = this.stringReference.GetReference(dataType.GetAttachBinderData());
                model.Name = this.stringReference.GetReference((EUploadDataType.ShortGuides).GetAttachBinderData());
                if (!hasErr && item.ConflictsStatus != 0)
                {
                    model.Code = item.ConflictsStatus;
                    model.Desc = this.stringReference.GetReference(ErrorManager.GetValidationResult(item.ConflictsStatus).Message);
                    hasErr = true;
                }
                if (!hasErr && item.RepeatStatus != 0)
                {
                    model.Code = item.RepeatStatus;
                    model.Desc = this.stringReference.GetReference(ErrorManager.GetValidationResult(item.RepeatStatus).Message);
                    hasErr = true;
                }
                if (!hasErr && !string.IsNullOrEmpty(item.LocalStatus))
                {
                    var lstStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(item.LocalStatus);
                    if (lstStatus != null && lstStatus.Count > 0)
                    {
                        model.Code = lstStatus[0].ErrorCode;
                        model.Desc = this.stringReference.GetReference(ErrorManager.GetValidationResult(lstStatus[0].ErrorCode).Message);
                        hasErr = true;
                    }
                }
                if (hasErr)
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
        private void ProcessShortGuideIds(List<long> lstAccountId)
        {
            try
            {
                // Parents are collected first, and then the short guide check runs per account
                // chunk.
                CollectShortGuideParents(lstAccountId);
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(lstAccountId, EditorConfig.TaskCount), CheckShortGuidesByUuid);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        private void CollectShortGuideParents(List<long> lstAccountId)
        {
            try
            {
                var dicParentGroup = new ConcurrentDictionary<long, long>();
                var dicParentPlan = new ConcurrentDictionary<long, long>();
                List<List<long>> lstPer = TaskSplitHelper<long>.SplitCollectionsByPer(lstAccountId, EditorConfig.TaskCount);
                var sqlCol = new SqlColumn[]{new SqlColumn() { ColumnName = nameof(JW_Phone.PlanUUID) },new SqlColumn() { ColumnName = nameof(JW_Phone.UUID) },new SqlColumn() { ColumnName = nameof(JW_Phone.GroupUUID) }};
                // Each account chunk is loaded in parallel into the shared plan and group maps,
                // and then their keys are processed.
                Parallel.ForEach(lstPer, (lstId) => LoadPhones(lstId, sqlCol, dicParentPlan, dicParentGroup));
                if (dicParentPlan != null && dicParentPlan.Count > 0)
                {
                    RunBatchesParallel(dicParentPlan.Keys.ToList());
                }
                if (dicParentGroup != null && dicParentGroup.Count > 0)
                {
                    RunGroupBatchesParallel(dicParentGroup.Keys.ToList());
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        private void CheckShortGuidesByGroupInParallel(List<long> lstCheckData)
        {
            try
            {
                // The ids are split by EditorConfig.TaskCount, and each chunk goes to
                // CheckShortGuidesByGroup.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(lstCheckData, EditorConfig.TaskCount), CheckShortGuidesByGroup);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        private void CheckShortGuidesByPlanInParallel(List<long> lstCheckData)
        {
            try
            {
                // Each chunk goes to CheckShortGuidesByPlan. This call blocks until every chunk is
                // done.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(lstCheckData, EditorConfig.TaskCount), CheckShortGuidesByPlan);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
#if UPLOADCHECKDATA_ACCOUNTID // written for the AccountId/CreativeId columns and the account, plan and group id lists (UploadCheckDataPlanGroupAccount) that no part holds; the rows are checked by the state classes of UploadCheckData.ListAndLinkCheckers/UploadCheckData.PhoneAndIdeaCheckers (UploadCheckData.Main.cs)
        private void LoadPhoneRows(List<SqlWhere> lstWhere)
        {
            try
            {
                var dataType = EUploadDataType.Phone;
                // Phone rows also read Num, because ValidatePhone uses the number as the error
                // Name.
                var sqlCol = new SqlColumn[]{ new SqlColumn(){ ColumnName = this.AccountId, },new SqlColumn(){ ColumnName = this.PlanId, },new SqlColumn(){ ColumnName = this.CreativeId, },new SqlColumn(){ ColumnName = this.GroupId, },new SqlColumn(){ ColumnName = this.Num, },new SqlColumn(){ ColumnName = this.RepeatStatus, },new SqlColumn(){ ColumnName = this.ConflictsStatus, },new SqlColumn(){ ColumnName = this.LocalStatus, }};
                BPhone.GetDataReader(new DBHelper(taskCommand.Key).Conn, lstWhere, null, null, (idr) =>
                {
                    while (idr.Read())
                    {
                        var item = idr.GetSource<MPhone>();
                        UploadCheckErrorItem modelError = null;
                        if (ValidatePhone(dataType, item, out modelError) == false)
                        {
                            _ErrorList.Enqueue(modelError);
                        }
                        else
                        {
                            lock (_AccountList)
                            {
                                if (!_AccountList.Contains(item.AccountId)) _AccountList.Add(item.AccountId);
                            }
                            lock (_PlanList)
                            {
                                if (item.PlanId > 0)
                                {
                                    _PlanParentList.AddNotExist(item.AccountId, new UploadCheckDataPlanGroupAccount() { PlanId = item.PlanId, AccountId = item.AccountId });
                                    if (!_PlanList.Contains(item.PlanId)) _PlanList.Add(item.PlanId);
                                }
                            }
                            lock (_GroupList)
                            {
                                if (item.GroupId > 0)
                                {
                                    _GroupParentList.AddNotExist(item.AccountId, new UploadCheckDataPlanGroupAccount() { GroupId = item.GroupId, AccountId = item.AccountId });
                                    if (!_GroupList.Contains(item.GroupId)) _GroupList.Add(item.GroupId);
                                }
                            }
                        }
                    }
                    return false;
                }, sqlCol);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
#endif
        private bool ValidatePhone(EUploadDataType dataType, MPhone item, out UploadCheckErrorItem model)
        {
            model = null;
            try
            {
                // When IgnoreValidate is 1, every record passes and model stays null.
                if (EditorConfig.IgnoreValidate == 1) return true;
                bool hasErr = false;
                model = new UploadCheckErrorItem();
                model.DataType = this.stringReference.GetReference(dataType.GetAttachBinderData());
                // Unlike the other types, a phone error is named by its own number, not by the
                // data type label.
                model.Name = this.stringReference.GetReference(item.Num);
                if (!hasErr && item.ConflictsStatus != 0)
                {
                    model.Code = item.ConflictsStatus;
                    model.Desc = this.stringReference.GetReference(ErrorManager.GetValidationResult(item.ConflictsStatus).Message);
                    hasErr = true;
                }
                if (!hasErr && item.RepeatStatus != 0)
                {
                    model.Code = item.RepeatStatus;
                    model.Desc = this.stringReference.GetReference(ErrorManager.GetValidationResult(item.RepeatStatus).Message);
                    hasErr = true;
                }
                if (!hasErr && !string.IsNullOrEmpty(item.LocalStatus))
                {
                    var lstStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(item.LocalStatus);
                    if (lstStatus != null && lstStatus.Count > 0)
                    {
                        model.Code = lstStatus[0].ErrorCode;
                        model.Desc = this.stringReference.GetReference(ErrorManager.GetValidationResult(lstStatus[0].ErrorCode).Message);
                        hasErr = true;
                    }
                }
                if (hasErr)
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
        private void ProcessPhoneIds(List<long> lstAccountId)
        {
            try
            {
                // Parents are collected first, and then the phone check runs per account chunk.
                CollectPhoneParents(lstAccountId);
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(lstAccountId, EditorConfig.TaskCount), CheckPhonesByUuid);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        private void CollectPhoneParents(List<long> lstAccountId)
        {
            try
            {
                var dicParentGroup = new ConcurrentDictionary<long, long>();
                var dicParentPlan = new ConcurrentDictionary<long, long>();
                List<List<long>> lstPer = TaskSplitHelper<long>.SplitCollectionsByPer(lstAccountId, EditorConfig.TaskCount);
                var sqlCol = new SqlColumn[]{new SqlColumn() { ColumnName = nameof(JW_Phone.PlanUUID) },new SqlColumn() { ColumnName = nameof(JW_Phone.UUID) },new SqlColumn() { ColumnName = nameof(JW_Phone.GroupUUID) }};
                // Each account chunk is loaded in parallel into the shared plan and group maps,
                // and then their keys are processed.
                Parallel.ForEach(lstPer, (lstId) => LoadSublinks(lstId, sqlCol, dicParentPlan, dicParentGroup));
                if (dicParentPlan != null && dicParentPlan.Count > 0)
                {
                    RunBatchesParallel(dicParentPlan.Keys.ToList());
                }
                if (dicParentGroup != null && dicParentGroup.Count > 0)
                {
                    RunGroupBatchesParallel(dicParentGroup.Keys.ToList());
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        private void CheckPhonesByGroupInParallel(List<long> lstCheckData)
        {
            try
            {
                // Each chunk goes to CheckPhonesByGroup. Any failure is logged and not rethrown.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(lstCheckData, EditorConfig.TaskCount), CheckPhonesByGroup);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        private void CheckPhonesByPlanInParallel(List<long> lstCheckData)
        {
            try
            {
                // Each chunk goes to CheckPhonesByPlan. Any failure is logged and not rethrown.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(lstCheckData, EditorConfig.TaskCount), CheckPhonesByPlan);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
    }
}
