/*
 * Checks stored tag rows (keywords, groups, plans and other tag types) before upload. Each of the
 * three check methods filters the tag table by the given uuid list and by tag_type, reads every
 * row into an MTag and sorts it into one of three outcomes: skipped, error or passed. Skipped rows
 * are only counted through AddCheckResultCount. Rows with a nonzero RepeatStatus or a stored local
 * error go to ReportErrorItem, and failed added rows also get a tagErrorMessages entry. The
 * remaining rows go through ReportTagProgress, which reports progress and records the row in
 * checkResult via AddResultItem. All of them share progressCount, totalCount and taskCommand with
 * the rest of the class, and each method catches and logs its own exceptions.
 */
using Editor.Domain.CommEnum;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Editor.BLL.Factory;
using log4net;
using System.Data.SqlClient;
using Editor.Domain.SQL.Enum;
using System.Data.Common;
using Editor.BLL.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.Common;
using Pro.Common;
using Editor.Domain.Common.Upload;
using App.Logging;

namespace Editor.BLL.Online.Upload
{
    public partial class UploadCheckData
    {
        /// <summary>
        /// 检查分组词，关键词
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CheckTagUploads(List<long> tagList, EDataType dataType)
        {
            // Any exception from the query or from a row is caught below and only logged, so a
            // failure ends this check part way through, after whatever progress and results were
            // already reported.
            try
            {
                bool isBindAdvancedCreative = true;
                // Group, Tag, Keyword and Plan always count as permitted; only other data types
                // ask Permission_AdvancedCreative, and a false answer sends every row that passes
                // the account check to the count-only branch below.
                if (dataType == EDataType.Group || dataType == EDataType.Tag || dataType == EDataType.Keyword || dataType == EDataType.Plan || dataType == EDataType.Group)
                {
                    isBindAdvancedCreative = true;
                }
                else
                {
                    isBindAdvancedCreative = Permission_AdvancedCreative();
                }
                // If no EUploadDataType member has the same name, uploadDataType is None and every
                // report below carries None.
                EUploadDataType uploadDataType = ToUploadDataType(dataType);

                var lTagWhere = new System.Collections.Generic.List<Domain.SQL.Model.SqlWhere>();


                // Keywords are matched on their own uuid and every other type on segment_uuid, so
                // tagList is read as keyword uuids for Keyword and as segment uuids otherwise.
                if (dataType == Domain.CommEnum.EDataType.Keyword)
                {
                    var where = DalFactory.EditorDB.Tag.GetWhereContain(ESqlConnectionSign.And, "uuid", tagList);
                    lTagWhere.Add(where);
                }
                else
                {
                    var where = DalFactory.EditorDB.Tag.GetWhereContain(ESqlConnectionSign.And, "segment_uuid", tagList);
                    lTagWhere.Add(where);
                }

                // The tag_type condition is joined with And, so only rows of the requested type
                // come back even when a uuid also matches rows of other types.
                var whereDataType = DalFactory.EditorDB.Tag.GetWhereEqual(ESqlConnectionSign.And, "tag_type", dataType);
                lTagWhere.Add(whereDataType);
                DBHelper dBHelper = new DBHelper(taskCommand.Key);
                // Used as a set of keyword uuids already counted, so a keyword returned by several
                // rows advances progress only once; only the keys matter, the value repeats the
                // uuid.
                Dictionary<long, long> dicKeyIndex = new Dictionary<long, long>();

                using (var comm = DalFactory.EditorDB.Tag.GetSelectCommand(dBHelper.Conn,
                    lTagWhere
                    , null, null))
                {
                    using (var reader = DalFactory.EditorDB.Tag.ExecuteReader(comm))
                    {
                        // A null reader is handled as no rows, and execution goes straight on to
                        // the top-up step after the using blocks.
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                Domain.EditorDB.MTag model = new Domain.EditorDB.MTag();
                                BTag.ReaderToModel(reader, model, null);

                                //重复关键词使用uuid取消循环
                                if (!dicKeyIndex.ContainsKey(model.UUID) && dataType == EDataType.Keyword)
                                {
                                    MyTools.CountIncrement(ref progressCount);
                                    taskCommand.ReportValue(progressCount, totalCount);
                                    dicKeyIndex[model.UUID] = model.UUID;
                                }

                                // This path is only used when the account check fails; the error
                                // branch builds its own name from the same call.
                                string StringReferencePath = stringReference.GetReference(GetGroupKeywordPath(model.UUID, dataType));

                                // The account check comes before the permission check, so a row
                                // failing both is counted with its path rather than by type alone.
                                if (!AccoutHaveQihu360ID(model))
                                {
                                    //未登陆账户 跳过检查
                                    AddCheckResultCount(uploadDataType, StringReferencePath);
                                    continue;
                                }
                                else if (!isBindAdvancedCreative)
                                {
                                    //没有绑定账户权限，跳过检查
                                    AddCheckResultCount(uploadDataType);
                                    continue;
                                }
                                else
                                {
                                    //已经登陆的需要展示错误
                                    Editor.Domain.Common.Upload.UploadCheckErrorItem uploadCheckErrorItem = new Editor.Domain.Common.Upload.UploadCheckErrorItem();
                                    // The item's DataType is the label attached to the upload type
                                    // through GetAttachBinderData, not the enum value itself.
                                    uploadCheckErrorItem.DataType = stringReference.GetReference(uploadDataType.GetAttachBinderData());
                                    uploadCheckErrorItem.Name = stringReference.GetReference(GetGroupKeywordPath(model.UUID, dataType));

                                    // RepeatStatus takes priority: when it is nonzero, LocalStatus
                                    // is not looked at, and the row is reported as an error and
                                    // never reaches ReportTagProgress, so it is not added to
                                    // checkResult.
                                    if (model.RepeatStatus != 0)
                                    {
                                        uploadCheckErrorItem.Code = model.RepeatStatus;
                                        uploadCheckErrorItem.Desc = stringReference.GetReference(Domain.Error.ErrorManager.GetValidationResult(model.RepeatStatus).Message);
                                        ReportErrorItem(uploadDataType, uploadCheckErrorItem);
                                        if (model.Tag == ETagType.Add)
                                        {
                                            // For added rows the uuid is remembered together with
                                            // the type label, so that the rows under it are skipped
                                            // (as the row checks of .ListAndLinkCheckers-.PlanGroupRunners do). Other tags leave no entry.
                                            tagErrorMessages[model.UUID] = uploadDataType.GetAttachBinderData() + "下的";
                                        }
                                        continue;
                                    }
                                    else if (!string.IsNullOrEmpty(model.LocalStatus))
                                    {
                                        // LocalStatus holds a JSON array of LocalStatusModel; only
                                        // the first entry's ErrorCode is reported, however many
                                        // entries there are.
                                        List<Editor.Domain.Common.LocalStatusModel> LocalStatusModellst = Domain.Common.JsonHelper.Deserialize<List<Editor.Domain.Common.LocalStatusModel>>(model.LocalStatus);

                                        // A null or empty array falls through to the passed path
                                        // below, so a LocalStatus of "[]" counts as no error.
                                        if (LocalStatusModellst != null && LocalStatusModellst.Count > 0)
                                        {
                                            uploadCheckErrorItem.Code = LocalStatusModellst[0].ErrorCode;
                                            uploadCheckErrorItem.Desc = stringReference.GetReference(Domain.Error.ErrorManager.GetValidationResult(LocalStatusModellst[0].ErrorCode).Message);
                                            ReportErrorItem(uploadDataType, uploadCheckErrorItem);
                                            if (model.Tag == ETagType.Add)
                                            {
                                                tagErrorMessages[model.UUID] = uploadDataType.GetAttachBinderData() + "下的";
                                            }
                                            continue;
                                        }
                                    }

                                    // The parent ids stored with a passed row depend on the type:
                                    // keywords get 0 for both, groups get 0 for the group and
                                    // their PlanUUID, and other types get both GroupUUID and
                                    // PlanUUID.
                                    if (dataType == EDataType.Keyword)
                                    {
                                        ReportTagProgress(uploadDataType, model.Tag, model.UUID, 0, 0);
                                    }
                                    else if (dataType == EDataType.Group)
                                    {
                                        ReportTagProgress(uploadDataType, model.Tag, model.UUID, 0, model.PlanUUID);
                                    }
                                    else
                                    {
                                        ReportTagProgress(uploadDataType, model.Tag, model.UUID, model.GroupUUID, model.PlanUUID);
                                    }

                                }

                            }
                        }
                    }
                }

                // The top-up only runs when this type is the one in SelectResult. The bound is
                // inclusive: with 5 ids in tagList and 3 distinct keyword uuids read, i runs from
                // 0 to 2 and adds 3 steps. For non-keyword types dicKeyIndex stays empty, so it
                // adds tagList.Count + 1 steps.
                if (SelectResult.DataType == dataType)
                {
                    for (var i = 0; i <= (tagList.Count - dicKeyIndex.Keys.Count); i++)
                    {
                        MyTools.CountIncrement(ref progressCount);
                        taskCommand.ReportValue(progressCount, totalCount);
                    }
                }
            }
            catch (Exception ex)
            {
                // Nothing is rethrown, so the caller gets no sign that the check stopped early.
                LogContext.GetLogger().Print.Error("GetGroupKeywordValid，关键词（旧版）方法出错", ex);
            }
        }

        /// <summary>
        /// Runs the same row check as CheckTagUploads, but keywords return at once. Groups are
        /// matched on their own uuid and other types on plan_uuid, and only groups are
        /// de-duplicated for progress.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CheckTagUploadsUnlessExcluded(List<long> tagList, EDataType dataType)
        {
            try
            {
                bool isBindAdvancedCreative = true;
                if (dataType == EDataType.Group || dataType == EDataType.Tag || dataType == EDataType.Keyword || dataType == EDataType.Plan || dataType == EDataType.Group)
                {
                    isBindAdvancedCreative = true;
                }
                else
                {
                    isBindAdvancedCreative = Permission_AdvancedCreative();
                }
                EUploadDataType uploadDataType = ToUploadDataType(dataType);

                var lTagWhere = new System.Collections.Generic.List<Domain.SQL.Model.SqlWhere>();

                // Returns when dataType maps to EUploadDataType.Keyword, before any query,
                // progress step or top-up.
                if (uploadDataType == EUploadDataType.Keyword)
                {
                    return;
                }


                // For non-group types tagList holds plan uuids, and every row of the requested
                // tag_type under those plans is read.
                if (dataType == Domain.CommEnum.EDataType.Group)
                {
                    var where = DalFactory.EditorDB.Tag.GetWhereContain(ESqlConnectionSign.And, "uuid", tagList);
                    lTagWhere.Add(where);
                }
                else
                {
                    var where = DalFactory.EditorDB.Tag.GetWhereContain(ESqlConnectionSign.And, "plan_uuid", tagList);
                    lTagWhere.Add(where);
                }

                var whereDataType = DalFactory.EditorDB.Tag.GetWhereEqual(ESqlConnectionSign.And, "tag_type", dataType);
                lTagWhere.Add(whereDataType);
                DBHelper dBHelper = new DBHelper(taskCommand.Key);
                List<long> unitGroupUnitPlaneIndex = new List<long>();
                // Used as a set of group uuids, so a group returned again advances progress only
                // once; no other type adds to it.
                Dictionary<long, long> dicKeyIndex = new Dictionary<long, long>();

                using (var comm = DalFactory.EditorDB.Tag.GetSelectCommand(dBHelper.Conn,
                    lTagWhere
                    , null, null))
                {
                    using (var reader = DalFactory.EditorDB.Tag.ExecuteReader(comm))
                    {
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                Domain.EditorDB.MTag model = new Domain.EditorDB.MTag();
                                BTag.ReaderToModel(reader, model, null);

                                if (!dicKeyIndex.ContainsKey(model.UUID) && dataType == EDataType.Group)
                                {
                                    MyTools.CountIncrement(ref progressCount);
                                    taskCommand.ReportValue(progressCount, totalCount);
                                    dicKeyIndex[model.UUID] = model.UUID;
                                }

                                string StringReferencePath = stringReference.GetReference(GetGroupKeywordPath(model.UUID, dataType));

                                if (!AccoutHaveQihu360ID(model))
                                {
                                    //未登陆账户 跳过检查
                                    AddCheckResultCount(uploadDataType, StringReferencePath);
                                    continue;
                                }
                                else if (!isBindAdvancedCreative)
                                {
                                    //没有绑定账户权限，跳过检查
                                    AddCheckResultCount(uploadDataType);
                                    continue;
                                }
                                else
                                {
                                    //已经登陆的需要展示错误
                                    Editor.Domain.Common.Upload.UploadCheckErrorItem uploadCheckErrorItem = new Editor.Domain.Common.Upload.UploadCheckErrorItem();
                                    uploadCheckErrorItem.DataType = stringReference.GetReference(uploadDataType.GetAttachBinderData());
                                    uploadCheckErrorItem.Name = stringReference.GetReference(GetGroupKeywordPath(model.UUID, dataType));

                                    // As in CheckTagUploads, RepeatStatus wins over LocalStatus,
                                    // and an error row is not added to checkResult.
                                    if (model.RepeatStatus != 0)
                                    {
                                        uploadCheckErrorItem.Code = model.RepeatStatus;
                                        uploadCheckErrorItem.Desc = stringReference.GetReference(Domain.Error.ErrorManager.GetValidationResult(model.RepeatStatus).Message);
                                        ReportErrorItem(uploadDataType, uploadCheckErrorItem);
                                        if (model.Tag == ETagType.Add)
                                        {
                                            tagErrorMessages[model.UUID] = uploadDataType.GetAttachBinderData() + "下的";
                                        }
                                        continue;
                                    }
                                    else if (!string.IsNullOrEmpty(model.LocalStatus))
                                    {
                                        List<Editor.Domain.Common.LocalStatusModel> LocalStatusModellst = Domain.Common.JsonHelper.Deserialize<List<Editor.Domain.Common.LocalStatusModel>>(model.LocalStatus);

                                        if (LocalStatusModellst != null && LocalStatusModellst.Count > 0)
                                        {
                                            uploadCheckErrorItem.Code = LocalStatusModellst[0].ErrorCode;
                                            uploadCheckErrorItem.Desc = stringReference.GetReference(Domain.Error.ErrorManager.GetValidationResult(LocalStatusModellst[0].ErrorCode).Message);
                                            ReportErrorItem(uploadDataType, uploadCheckErrorItem);
                                            if (model.Tag == ETagType.Add)
                                            {
                                                tagErrorMessages[model.UUID] = uploadDataType.GetAttachBinderData() + "下的";
                                            }
                                            continue;
                                        }
                                    }

                                    if (dataType == EDataType.Keyword)
                                    {
                                        ReportTagProgress(uploadDataType, model.Tag, model.UUID, 0, 0);
                                    }
                                    else if (dataType == EDataType.Group)
                                    {
                                        ReportTagProgress(uploadDataType, model.Tag, model.UUID, 0, model.PlanUUID);
                                    }
                                    else
                                    {
                                        ReportTagProgress(uploadDataType, model.Tag, model.UUID, model.GroupUUID, model.PlanUUID);
                                    }

                                }

                            }
                        }
                    }
                }

                // For non-group types dicKeyIndex stays empty, so the inclusive loop adds
                // tagList.Count + 1 steps; for example, 4 plan uuids give 5.
                if (SelectResult.DataType == dataType)
                {
                    for (var i = 0; i <= (tagList.Count - dicKeyIndex.Keys.Count); i++)
                    {
                        MyTools.CountIncrement(ref progressCount);
                        taskCommand.ReportValue(progressCount, totalCount);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("GetGroupKeywordValid，关键词（旧版）方法出错", ex);
            }
        }
        /// <summary>
        /// 计划
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CheckTagUploadsAfterThreshold(List<long> tagList, EDataType dataType)
        {
            // Failures are caught and logged as in the two checks above.
            try
            {
                bool isBindAdvancedCreative = true;
                if (dataType == EDataType.Group || dataType == EDataType.Tag || dataType == EDataType.Keyword || dataType == EDataType.Plan || dataType == EDataType.Group)
                {
                    isBindAdvancedCreative = true;
                }
                else
                {
                    isBindAdvancedCreative = Permission_AdvancedCreative();
                }

                EUploadDataType uploadDataType = ToUploadDataType(dataType);

                var lTagWhere = new System.Collections.Generic.List<Domain.SQL.Model.SqlWhere>();

                // Relies on the numeric order of EDataType: Group and every member whose value is
                // not above it return at once, before any query or progress step.
                if (dataType <= EDataType.Group)
                {
                    return;
                }

                // Rows are matched on their own uuid whatever the type, unlike the two checks
                // above.
                var where = DalFactory.EditorDB.Tag.GetWhereContain(ESqlConnectionSign.And, "uuid", tagList);
                lTagWhere.Add(where);

                var whereDataType = DalFactory.EditorDB.Tag.GetWhereEqual(ESqlConnectionSign.And, "tag_type", dataType);
                lTagWhere.Add(whereDataType);
                DBHelper dBHelper = new DBHelper(taskCommand.Key);
                List<long> unitGroupUnitPlaneIndex = new List<long>();
                // A plain counter here rather than a set: every row read is counted, so a uuid
                // returned by several rows is counted each time.
                int dicKeyIndex = 0;

                using (var comm = DalFactory.EditorDB.Tag.GetSelectCommand(dBHelper.Conn,
                    lTagWhere
                    , null, null))
                {
                    using (var reader = DalFactory.EditorDB.Tag.ExecuteReader(comm))
                    {
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                Domain.EditorDB.MTag model = new Domain.EditorDB.MTag();
                                BTag.ReaderToModel(reader, model, null);

                                // Progress advances for each row before any skip decision, so
                                // skipped and error rows count as well.
                                MyTools.CountIncrement(ref progressCount);
                                taskCommand.ReportValue(progressCount, totalCount);
                                MyTools.CountIncrement(ref dicKeyIndex);

                                string StringReferencePath = stringReference.GetReference(GetGroupKeywordPath(model.UUID, dataType));

                                if (!AccoutHaveQihu360ID(model))
                                {
                                    //未登陆账户 跳过检查
                                    AddCheckResultCount(uploadDataType, StringReferencePath);
                                    continue;
                                }
                                else if (!isBindAdvancedCreative)
                                {
                                    //没有绑定账户权限，跳过检查
                                    AddCheckResultCount(uploadDataType);
                                    continue;
                                }
                                else
                                {
                                    // Apart from the missing de-duplication, the branches below
                                    // match CheckTagUploads.
                                    Editor.Domain.Common.Upload.UploadCheckErrorItem uploadCheckErrorItem = new Editor.Domain.Common.Upload.UploadCheckErrorItem();
                                    uploadCheckErrorItem.DataType = stringReference.GetReference(uploadDataType.GetAttachBinderData());
                                    uploadCheckErrorItem.Name = stringReference.GetReference(GetGroupKeywordPath(model.UUID, dataType));

                                    if (model.RepeatStatus != 0)
                                    {
                                        uploadCheckErrorItem.Code = model.RepeatStatus;
                                        uploadCheckErrorItem.Desc = stringReference.GetReference(Domain.Error.ErrorManager.GetValidationResult(model.RepeatStatus).Message);
                                        ReportErrorItem(uploadDataType, uploadCheckErrorItem);
                                        if (model.Tag == ETagType.Add)
                                        {
                                            tagErrorMessages[model.UUID] = uploadDataType.GetAttachBinderData() + "下的";
                                        }
                                        continue;
                                    }
                                    else if (!string.IsNullOrEmpty(model.LocalStatus))
                                    {
                                        List<Editor.Domain.Common.LocalStatusModel> LocalStatusModellst = Domain.Common.JsonHelper.Deserialize<List<Editor.Domain.Common.LocalStatusModel>>(model.LocalStatus);

                                        if (LocalStatusModellst != null && LocalStatusModellst.Count > 0)
                                        {
                                            uploadCheckErrorItem.Code = LocalStatusModellst[0].ErrorCode;
                                            uploadCheckErrorItem.Desc = stringReference.GetReference(Domain.Error.ErrorManager.GetValidationResult(LocalStatusModellst[0].ErrorCode).Message);
                                            ReportErrorItem(uploadDataType, uploadCheckErrorItem);
                                            if (model.Tag == ETagType.Add)
                                            {
                                                tagErrorMessages[model.UUID] = uploadDataType.GetAttachBinderData() + "下的";
                                            }
                                            continue;
                                        }
                                    }

                                    if (dataType == EDataType.Keyword)
                                    {
                                        ReportTagProgress(uploadDataType, model.Tag, model.UUID, 0, 0);
                                    }
                                    else if (dataType == EDataType.Group)
                                    {
                                        ReportTagProgress(uploadDataType, model.Tag, model.UUID, 0, model.PlanUUID);
                                    }
                                    else
                                    {
                                        ReportTagProgress(uploadDataType, model.Tag, model.UUID, model.GroupUUID, model.PlanUUID);
                                    }

                                }
                            }
                        }
                    }
                }

                if (SelectResult.DataType == dataType)
                {
                    // Example: 6 uuids requested and 4 rows read give i from 0 to 2, three steps.
                    // Equal counts give one step, and if more rows than ids were read the
                    // difference is negative and the loop adds none.
                    for (var i = 0; i <= (tagList.Count - dicKeyIndex); i++)
                    {
                        MyTools.CountIncrement(ref progressCount);
                        taskCommand.ReportValue(progressCount, totalCount);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("GetGroupKeywordValid，关键词（旧版）方法出错", ex);
            }
        }

        /// <summary>
        /// Reports a passed row: it sends the current counts with a non-error progress item for the
        /// upload type, then records the row in checkResult. It does not advance progressCount,
        /// which the callers do. A failure while reporting is logged and also skips AddResultItem,
        /// because both calls share one try block.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ReportTagProgress(EUploadDataType uploadType, ETagType tagType, long uuid, long groupUuid, long planUuid)
        {
            try
            {

                UploadCheckProgressItem uploadCheckProgressItem = new UploadCheckProgressItem();
                uploadCheckProgressItem.DataType = uploadType;
                uploadCheckProgressItem.isError = false;


                // The item carries only the type and isError false, no row data; the row ids go
                // only into checkResult.
                taskCommand.ReportValue(progressCount, totalCount, uploadCheckProgressItem);


                AddResultItem(uploadType, tagType, uuid, groupUuid, planUuid);

            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Builds a new error item from a separate name, code and description, where
        /// ReportErrorItem takes one already filled. Name and desc pass through
        /// stringReference.GetReference while code is stored as given, and nothing is added to
        /// checkResult.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ReportErrorProgress(EUploadDataType uploadType, string name, int code, string desc)
        {

            try
            {
                UploadCheckProgressItem uploadCheckProgressItem = new UploadCheckProgressItem();
                uploadCheckProgressItem.isError = true;
                uploadCheckProgressItem.DataType = uploadType;

                uploadCheckProgressItem.ErrorData = new UploadCheckErrorItem();
                uploadCheckProgressItem.ErrorData.Name = stringReference.GetReference(name);
                uploadCheckProgressItem.ErrorData.Code = code;
                uploadCheckProgressItem.ErrorData.Desc = stringReference.GetReference(desc);


                taskCommand.ReportValue(progressCount, totalCount, uploadCheckProgressItem);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// Wraps the caller's item unchanged, so the caller must fill DataType, Name, Code and Desc
        /// first, as the check methods do before calling.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ReportErrorItem(EUploadDataType uploadType, UploadCheckErrorItem uploadCheckErrorItem)
        {
            try
            {
                UploadCheckProgressItem uploadCheckProgressItem = new UploadCheckProgressItem();
                uploadCheckProgressItem.isError = true;
                uploadCheckProgressItem.DataType = uploadType;

                uploadCheckProgressItem.ErrorData = uploadCheckErrorItem;

                taskCommand.ReportValue(progressCount, totalCount, uploadCheckProgressItem);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// Sends a progress item marked neither error nor success: isError is null and ErrorData is
        /// null, so only the upload type and the current counts are carried.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ReportDataTypeProgress(EUploadDataType uploadType)
        {
            try
            {
                UploadCheckProgressItem uploadCheckProgressItem = new UploadCheckProgressItem();
                uploadCheckProgressItem.isError = null;
                uploadCheckProgressItem.DataType = uploadType;
                uploadCheckProgressItem.ErrorData = null;
                taskCommand.ReportValue(progressCount, totalCount, uploadCheckProgressItem);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// Appends a passed row to checkResult.Result, grouped first by upload type and then by tag
        /// type, creating each level on first use. Duplicates are not checked, so a uuid passed
        /// twice is stored twice.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddResultItem(EUploadDataType uploadType, ETagType tagType, long uuid, long groupUuid, long planUuid)
        {
            try
            {
                // Within this method the lock makes both check-then-create steps and the Add one
                // unit. List<UploadCheckItem> is not safe for concurrent writers, and without the
                // lock two threads could each create a level, with the second replacing the first
                // one's entries.
                lock (checkResult)
                {
                    //初始化返回的资源
                    if (!checkResult.Result.ContainsKey(uploadType))
                    {
                        checkResult.Result[uploadType] = new System.Collections.Concurrent.ConcurrentDictionary<ETagType, List<UploadCheckItem>>();
                    }

                    if (!checkResult.Result[uploadType].ContainsKey(tagType))
                    {
                        checkResult.Result[uploadType][tagType] = new List<UploadCheckItem>();
                    }


                    // Group and plan ids are stored as passed; the check methods pass 0 for both
                    // on keywords and for the group id on groups.
                    checkResult.Result[uploadType][tagType].Add(new UploadCheckItem()
                    {
                        Uuid = uuid,
                        GroupUuid = groupUuid,
                        PlanUuid = planUuid
                    });
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// Maps by member name, not by numeric value. For example, EDataType.Plan gives "Plan": if
        /// EUploadDataType has a member of that name it is returned, otherwise None. Any exception
        /// is logged and also gives None.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private EUploadDataType ToUploadDataType(EDataType dataType)
        {
            try
            {
                EUploadDataType uploadType = EUploadDataType.None;
                Type type = typeof(EUploadDataType);

                // Enum.IsDefined with a string is case-sensitive, so only an exact name passes; an
                // EDataType value with no name prints as digits, which IsDefined rejects, so it
                // also gives None.
                if (Enum.IsDefined(type, dataType.ToString()))
                {
                    uploadType = (EUploadDataType)Enum.Parse(type, dataType.ToString(), true);
                }

                return uploadType;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("GetUploadDataType方法出错", ex);
                return EUploadDataType.None;
            }
        }
    }
}
