/*
 * Sends sublink updates and phone adds, updates and deletes to a remote API, and turns each reply
 * into a per-item UploadDataResult. Each upload method builds request items from the editor models
 * with a Build helper. It then calls the matching SublinkService or MobileService method with the
 * shared authHeader and sorts the models into failures or successes. Each success is also queued
 * on csvLogHelper and successDbHelper, tagged Add, Update or Delete. Exceptions are logged, and
 * the partly filled result is still returned to the caller.
 */
namespace Editor.BLL.Online.Upload
{
    using App.Logging;
    using Editor.BLL.Factory;
    using Editor.Domain.CommEnum;
    using Editor.Domain.Common;
    using Editor.Domain.Common.Upload;
    using Editor.Domain.EditorDB;
    using Privonex.qh360api;
    using Privonex.qh360api.Api;
    using Privonex.qh360api.Common;
    using Privonex.qh360api.Model;
    using Privonex.qh360api.Model.MMobileInfo;
    using Privonex.qh360api.Model.MSublinkInfo;
    using Pro.Common;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;

    public partial class UploadServiceData
    {
        /// <summary>
        /// Maps each sublink to an add item carrying its status, group ID, link and text. Returns
        /// null, without building anything, for a null or empty list; it also returns null after
        /// logging if mapping throws, so callers must treat null as "nothing to send".
        /// </summary>
        private List<sublinkAddItem> BuildSublinkAddItems(List<MSublink> models)
        {
            if ((models != null) && (models.Count != 0))
            {
                try
                {
                    List<sublinkAddItem> list = new List<sublinkAddItem>();
                    foreach (MSublink sl in models)
                    {
                        // GetPause turns the model's Pause value into the request's status field;
                        // the same helper is used by every builder here.
                        sublinkAddItem item = new sublinkAddItem
                        {
                            status = GetPause(sl.Pause),
                            groupId = sl.GroupID,
                            link = sl.DescUrl,
                            text = sl.Desc
                        };
                        list.Add(item);
                    }
                    return list;
                }
                catch (Exception exception)
                {
                    LogContext.GetLogger().Print.Error(exception);
                }
            }
            return null;
        }

        /// <summary>
        /// Builds one update item per sublink, holding its ID plus only the fields that differ from
        /// their Bak copies; unchanged fields stay at their defaults. Each change also appends a
        /// before/after ModfColumn to the model's Modfs. The change log is therefore written at
        /// build time, whether or not the upload later succeeds, and building the same models twice
        /// appends the entries twice. Returns null for null or empty input or after a logged
        /// exception.
        /// </summary>
        private List<sublinkUpdateItem> BuildSublinkUpdateItems(List<MSublink> models)
        {
            if ((models != null) && (models.Count != 0))
            {
                try
                {
                    List<sublinkUpdateItem> list = new List<sublinkUpdateItem>();
                    foreach (MSublink sl in models)
                    {
                        sublinkUpdateItem item = new sublinkUpdateItem {
                            id = sl.ID
                        };
                        // The request gets the API status from GetPause, while the change log
                        // stores the readable form from GetPauseDes for both the old and new
                        // values.
                        if (sl.Pause != sl.PauseBak)
                        {
                            item.status = GetPause(sl.Pause);
                            sl.Modfs.Add(new ModfColumn { ColumnBefore = GetPauseDes(sl.PauseBak), ColumnAfter = GetPauseDes(sl.Pause), Column = "暂停" });
                        }
                        if (sl.DescUrl != sl.DescUrlBak)
                        {
                            item.link = sl.DescUrl;
                            sl.Modfs.Add(new ModfColumn { ColumnBefore = sl.DescUrlBak, ColumnAfter = sl.DescUrl, Column = "链接URL" });
                        }
                        if (sl.Desc != sl.DescBak)
                        {
                            item.text = sl.Desc;
                            sl.Modfs.Add(new ModfColumn { ColumnBefore = sl.DescBak, ColumnAfter = sl.Desc, Column = "描述" });
                        }
                        // The item is added even when no field changed, so it then carries only
                        // the ID.
                        list.Add(item);
                    }
                    return list;
                }
                catch (Exception exception)
                {
                    LogContext.GetLogger().Print.Error(exception);
                }
            }
            return null;
        }

        /// <summary>
        /// Sends all given sublinks in one update call and reports each one as failed or succeeded.
        /// Outcomes are keyed by sublink ID through failModels.
        /// </summary>
        internal UploadDataResult UploadSublinks(List<MSublink> models)
        {
            UploadDataResult result = new UploadDataResult(EUploadDataType.Sublink);
            try
            {
                APIResult<sublinkUpdateRsp> apiResult = new APIResult<sublinkUpdateRsp>();
                SublinkService subService = new SublinkService(this.authHeader);
                List<MSublink> uploadModels = models;
                // Holds the IDs of sublinks judged failed. A sublink counts as a success only by
                // being absent from this map in the final loop.
                ConcurrentDictionary<long, long> failModels = new ConcurrentDictionary<long, long>();
                List<MSublink> successTags = new List<MSublink>();
                // failModels is still empty at this point, so every model, including any with a
                // repeated ID, is copied into successTags.
                foreach (MSublink sl in uploadModels)
                {
                    if (!failModels.ContainsKey(sl.ID))
                    {
                        successTags.Add(sl);
                    }
                }
                if (successTags.Count > 0)
                {
                    List<sublinkUpdateItem> items = BuildSublinkUpdateItems(successTags);
                    if ((items != null) && (items.Count > 0))
                    {
                        // A single batched request carries every changed sublink, so one reply
                        // decides the outcome of the whole list.
                        apiResult = subService.update(items);
                        sublinkUpdateRsp body = apiResult.body;
                        // A body with nonzero affectedRecords means the call went through at least
                        // in part: only IDs listed in failKeywordIds become failures, and every
                        // other sublink later counts as a success. A null body or zero affected
                        // records sends control to the else branch, which fails the whole batch.
                        if ((body != null) && (body.affectedRecords != 0))
                        {
                            // failKeywordIds arrives as a JSON string holding an array of IDs, so
                            // it is deserialized before use.
                            List<long> _failKeywordIds = MyJson.Deserialize<List<long>>(body.failKeywordIds);
                            if ((_failKeywordIds != null) && (_failKeywordIds.Count > 0))
                            {
                                // Maps sublink ID to model so each failed ID can be traced back to
                                // its UUID and Desc; with duplicate IDs the last model wins.
                                ConcurrentDictionary<long, MSublink> tmpDic = new ConcurrentDictionary<long, MSublink>();
                                foreach (MSublink sl2 in successTags)
                                {
                                    tmpDic[sl2.ID] = sl2;
                                }
                                int ideaor = 0;
                                while (true)
                                {
                                    if (ideaor >= _failKeywordIds.Count)
                                    {
                                        break;
                                    }
                                    // Failed IDs and FailureItems are paired by position: the n-th
                                    // failed ID takes failures[n] when that exists. For example,
                                    // failed IDs [7, 9] with one failure entry give 7 the entry
                                    // failures[0] and 9 a null item.
                                    long failId = _failKeywordIds[ideaor];
                                    // An ID not present in tmpDic makes the indexer throw
                                    // KeyNotFoundException. The outer catch then logs it, and the
                                    // result is returned without the remaining failures or any
                                    // success entries.
                                    MSublink failModel = tmpDic[failId];
                                    FailureItem one = null;
                                    if ((apiResult.failures != null) && (ideaor < apiResult.failures.Count))
                                    {
                                        one = apiResult.failures[ideaor];
                                    }
                                    failModels[failModel.ID] = failModel.ID;
                                    AddFailureResult(ref result, failModel.UUID, failModel.Desc, one);
                                    ideaor++;
                                }
                            }
                        }
                        else
                        {
                            // The whole batch counts as failed, and the first FailureItem, if any,
                            // is attached to every sublink.
                            FailureItem nullable = null;
                            if ((apiResult.failures != null) && (apiResult.failures.Count > 0))
                            {
                                nullable = apiResult.failures[0];
                            }
                            foreach (sublinkUpdateItem item2 in items)
                            {
                                // Marking every sent ID keeps the final loop from reporting any of
                                // them as a success.
                                failModels[item2.id] = item2.id;
                            }
                            foreach (MSublink sl in successTags)
                            {
                                // Desc is what names a sublink in its failure entry.
                                AddFailureResult(ref result, sl.UUID, sl.Desc, nullable);
                            }
                        }
                    }
                    else
                    {
                        foreach (MSublink sl in successTags)
                        {
                            failModels[sl.ID] = sl.ID;
                            AddFailureResult(ref result, sl.UUID, sl.Desc, null);
                        }
                    }
                }
                // Success is inferred by absence from failModels. When the builder returned null
                // nothing was sent and every item is in failModels.
                foreach (MSublink sl in uploadModels)
                {
                    if (!failModels.ContainsKey(sl.ID))
                    {
                        // The sublink keeps its existing ID. The success is recorded in the result
                        // and queued for the CSV log and the success database with the Update tag.
                        AddSuccessResult(ref result, sl.UUID, sl.ID, sl.PlanUUID, sl.PlanID, sl.GroupUUID, sl.GroupID);
                        this.csvLogHelper.AddWriteTask<MSublink>(sl, EUploadDataType.Sublink, ETagType.Update);
                        this.successDbHelper.AddTask(EUploadDataType.Sublink, ETagType.Update, sl.UUID, sl.ID, sl.PlanUUID, sl.PlanID, sl.GroupUUID, sl.GroupID);
                    }
                }
            }
            catch (Exception exception)
            {
                LogContext.GetLogger().Print.Error(exception);
            }
            return result;
        }

        /// <summary>
        /// Adds phones in one call and matches the returned ID list to the input by position. A
        /// nonzero ID means the phone was created; a zero means it was rejected.
        /// </summary>
        internal UploadDataResult UploadPhones(List<MPhone> models)
        {
            UploadDataResult result = new UploadDataResult(EUploadDataType.Phone);
            try
            {
                APIResult<mobileAddPhoneRsp> apiResult = new APIResult<mobileAddPhoneRsp>();
                MobileService proService = new MobileService(this.authHeader);
                List<MPhone> uploadModels = models;
                // BuildPhoneAddRequests keeps input order, which the positional matching below
                // relies on.
                List<mobileAddPhoneReq> items = BuildPhoneAddRequests(uploadModels);
                if ((items != null) && (items.Count > 0))
                {
                    apiResult = proService.addPhone(items);
                    mobileAddPhoneRsp body = apiResult.body;
                    // If the reply carries no ID list at all, every phone fails, and the first
                    // FailureItem, if any, is attached to each.
                    if (((body == null) || (body.mobileSublinkPhoneIdList == null)) || (body.mobileSublinkPhoneIdList.Count == 0))
                    {
                        FailureItem nullable3;
                        if ((apiResult.failures == null) || (apiResult.failures.Count <= 0))
                        {
                            nullable3 = null;
                        }
                        else
                        {
                            nullable3 = apiResult.failures[0];
                        }
                        foreach (MPhone pro in uploadModels)
                        {
                            AddFailureResult(ref result, pro.UUID, pro.Num, nullable3);
                        }
                    }
                    else
                    {
                        // iderror counts the rejected phones seen so far, so the k-th rejection
                        // takes failures[k]. For example, IDs [101, 0, 0] make phone 0 a success
                        // with ID 101, phone 1 a failure with failures[0] and phone 2 a failure
                        // with failures[1].
                        int iderror = 0;
                        for (int i = 0; i < body.mobileSublinkPhoneIdList.Count; i++)
                        {
                            long newid = body.mobileSublinkPhoneIdList[i];
                            // Indexing uploadModels with the reply's position means a reply longer
                            // than the input throws and is caught below. A shorter reply leaves
                            // the trailing phones with no entry in the result.
                            MPhone pro = uploadModels[i];
                            if (newid == 0L)
                            {
                                FailureItem nullable = null;
                                if ((apiResult.failures != null) && (apiResult.failures.Count > iderror))
                                {
                                    nullable = apiResult.failures[iderror];
                                }
                                AddFailureResult(ref result, pro.UUID, pro.Num, nullable);
                                iderror++;
                            }
                            else
                            {
                                // The server-assigned ID is written onto the model first, so the
                                // success result and both queued tasks carry it.
                                pro.ID = newid;
                                AddSuccessResult(ref result, pro.UUID, pro.ID, pro.PlanUUID, pro.PlanID, pro.GroupUUID, pro.GroupID);
                                this.csvLogHelper.AddWriteTask<MPhone>(pro, EUploadDataType.Phone, ETagType.Add);
                                this.successDbHelper.AddTask(EUploadDataType.Phone, ETagType.Add, pro.UUID, pro.ID, pro.PlanUUID, pro.PlanID, pro.GroupUUID, pro.GroupID);
                            }
                        }
                    }
                }
                else
                {
                    // The builder returned null or nothing, which happens for an empty or null
                    // list or a mapping error. Each phone in models is failed with no FailureItem;
                    // for a null list the loop itself throws and the catch logs it.
                    foreach (MPhone pro in models)
                    {
                        AddFailureResult(ref result, pro.UUID, pro.Num, null);
                    }
                }
            }
            catch (Exception exception)
            {
                LogContext.GetLogger().Print.Error(exception);
            }
            return result;
        }

        /// <summary>
        /// Deletes phones by ID in one call. The outcome is all-or-nothing, decided by the reply
        /// status alone.
        /// </summary>
        internal UploadDataResult DeletePhones(List<MPhone> models)
        {
            UploadDataResult result = new UploadDataResult(EUploadDataType.Phone);
            try
            {
                APIResult<mobileDeleteByIdListRsp> apiResult = new APIResult<mobileDeleteByIdListRsp>();
                MobileService proService = new MobileService(this.authHeader);
                List<MPhone> uploadModels = models;
                // Select on a null list throws ArgumentNullException, which the catch below logs.
                // Because ids itself is never null, the check that follows comes down to whether
                // any phones were given.
                List<long> ids = uploadModels.Select<MPhone, long>(x => x.ID).ToList<long>();
                if ((ids != null) && (ids.Count > 0))
                {
                    // Logs the outgoing ID list under a label taken from the string table before
                    // the request is sent.
                    LogUploadRequest(StringTable.StringTable.GetString(55228), ids);
                    apiResult = proService.deletePhoneByIdList(ids);
                    // On success every phone is reported as deleted and queued with the Delete
                    // tag. Any other status fails them all, attaching the first FailureItem if one
                    // exists.
                    if (apiResult.status == Privonex.qh360api.Common.ResultStatus.Success)
                    {
                        foreach (MPhone pro1 in uploadModels)
                        {
                            AddSuccessResult(ref result, pro1.UUID, pro1.ID, pro1.PlanUUID, pro1.PlanID, pro1.GroupUUID, pro1.GroupID);
                            this.csvLogHelper.AddWriteTask<MPhone>(pro1, EUploadDataType.Phone, ETagType.Delete);
                            this.successDbHelper.AddTask(EUploadDataType.Phone, ETagType.Delete, pro1.UUID, pro1.ID, pro1.PlanUUID, pro1.PlanID, pro1.GroupUUID, pro1.GroupID);
                        }
                    }
                    else
                    {
                        FailureItem nullable4;
                        if ((apiResult.failures == null) || (apiResult.failures.Count <= 0))
                        {
                            nullable4 = null;
                        }
                        else
                        {
                            nullable4 = apiResult.failures[0];
                        }
                        foreach (MPhone pro in uploadModels)
                        {
                            AddFailureResult(ref result, pro.UUID, pro.Num, nullable4);
                        }
                    }
                }
                else
                {
                    // Reached only for an empty list, so this loop adds nothing and an empty
                    // result is returned.
                    foreach (MPhone pro in models)
                    {
                        AddFailureResult(ref result, pro.UUID, pro.Num, null);
                    }
                }
            }
            catch (Exception exception)
            {
                LogContext.GetLogger().Print.Error(exception);
            }
            return result;
        }

        /// <summary>
        /// Updates phones in one call, following the same flow as UploadSublinks. Failed IDs come
        /// from failMobileSublinkPhoneIds, and failure entries are labelled with the phone's Num.
        /// </summary>
        internal UploadDataResult UpdatePhones(List<MPhone> models)
        {
            UploadDataResult result = new UploadDataResult(EUploadDataType.Phone);
            try
            {
                APIResult<mobileUpdatePhoneRsp> apiResult = new APIResult<mobileUpdatePhoneRsp>();
                MobileService proService = new MobileService(this.authHeader);
                List<MPhone> uploadModels = models;
                ConcurrentDictionary<long, long> failModels = new ConcurrentDictionary<long, long>();
                List<MPhone> successTags = new List<MPhone>();
                // failModels is empty here, so every phone is copied into successTags.
                foreach (MPhone pro in uploadModels)
                {
                    if (!failModels.ContainsKey(pro.ID))
                    {
                        successTags.Add(pro);
                    }
                }
                if (successTags.Count > 0)
                {
                    List<mobileUpdatePhoneReq> items = BuildPhoneUpdateRequests(successTags);
                    if ((items != null) && (items.Count > 0))
                    {
                        apiResult = proService.updatePhone(items);
                        mobileUpdatePhoneRsp body = apiResult.body;
                        // Nonzero affectedRecords means only the listed IDs failed; a null body or
                        // zero records fails the batch in the else branch.
                        if ((body != null) && (body.affectedRecords != 0))
                        {
                            // The failed IDs arrive as a JSON string holding an array and are
                            // deserialized before use.
                            List<long> _failMobileSublinkPhoneIds = MyJson.Deserialize<List<long>>(body.failMobileSublinkPhoneIds);
                            if ((_failMobileSublinkPhoneIds != null) && (_failMobileSublinkPhoneIds.Count > 0))
                            {
                                ConcurrentDictionary<long, MPhone> tmpDic = new ConcurrentDictionary<long, MPhone>();
                                foreach (MPhone pro in successTags)
                                {
                                    tmpDic[pro.ID] = pro;
                                }
                                int ideaor = 0;
                                while (true)
                                {
                                    if (ideaor >= _failMobileSublinkPhoneIds.Count)
                                    {
                                        break;
                                    }
                                    // Failed IDs and FailureItems are paired by position, as in
                                    // UploadSublinks. A failed ID that is not among the sent
                                    // phones throws in the indexer on the next line and ends the
                                    // method through the catch.
                                    long failId = _failMobileSublinkPhoneIds[ideaor];
                                    MPhone failModel = tmpDic[failId];
                                    FailureItem one = null;
                                    if ((apiResult.failures != null) && (ideaor < apiResult.failures.Count))
                                    {
                                        one = apiResult.failures[ideaor];
                                    }
                                    failModels[failModel.ID] = failModel.ID;
                                    AddFailureResult(ref result, failModel.UUID, failModel.Num, one);
                                    ideaor++;
                                }
                            }
                        }
                        else
                        {
                            // The whole batch failed, so the first FailureItem, if any, is shared
                            // by every phone.
                            FailureItem nullable = null;
                            if ((apiResult.failures != null) && (apiResult.failures.Count > 0))
                            {
                                nullable = apiResult.failures[0];
                            }
                            foreach (mobileUpdatePhoneReq item in items)
                            {
                                // Marking every sent ID keeps the final loop from reporting any of
                                // them as updated.
                                failModels[item.id] = item.id;
                            }
                            foreach (MPhone pro in successTags)
                            {
                                AddFailureResult(ref result, pro.UUID, pro.Num, nullable);
                            }
                        }
                    }
                    else
                    {
                        // Nothing could be built, so each phone is marked failed here and gets no
                        // FailureItem.
                        foreach (MPhone pro in successTags)
                        {
                            failModels[pro.ID] = pro.ID;
                            AddFailureResult(ref result, pro.UUID, pro.Num, null);
                        }
                    }
                }
                // Every phone not marked failed is queued as an edit.
                foreach (MPhone pro in uploadModels)
                {
                    if (!failModels.ContainsKey(pro.ID))
                    {
                        AddSuccessResult(ref result, pro.UUID, pro.ID, pro.PlanUUID, pro.PlanID, pro.GroupUUID, pro.GroupID);
                        this.csvLogHelper.AddWriteTask<MPhone>(pro, EUploadDataType.Phone, ETagType.Update);
                        this.successDbHelper.AddTask(EUploadDataType.Phone, ETagType.Update, pro.UUID, pro.ID, pro.PlanUUID, pro.PlanID, pro.GroupUUID, pro.GroupID);
                    }
                }
            }
            catch (Exception exception)
            {
                LogContext.GetLogger().Print.Error(exception);
            }
            return result;
        }

        /// <summary>
        /// Maps each phone to an add request with its status, group ID and number. The request has
        /// no ID field set, since IDs come back in the reply. Returns null for null or empty input
        /// or after a logged exception.
        /// </summary>
        private List<mobileAddPhoneReq> BuildPhoneAddRequests(List<MPhone> models)
        {
            if ((models != null) && (models.Count != 0))
            {
                try
                {
                    List<mobileAddPhoneReq> list = new List<mobileAddPhoneReq>();
                    foreach (MPhone pro in models)
                    {
                        mobileAddPhoneReq one = new mobileAddPhoneReq
                        {
                            status = GetPause(pro.Pause),
                            groupId = pro.GroupID,
                            phone = pro.Num
                        };
                        list.Add(one);
                    }
                    return list;
                }
                catch (Exception exception)
                {
                    LogContext.GetLogger().Print.Error(exception);
                }
            }
            return null;
        }

        /// <summary>
        /// Builds one update request per phone, holding its ID plus only the changed status or
        /// number, and logs each change to Modfs as it goes. Modfs grows even if the later upload
        /// fails. Returns null for null or empty input or after a logged exception.
        /// </summary>
        private List<mobileUpdatePhoneReq> BuildPhoneUpdateRequests(List<MPhone> models)
        {
            if ((models != null) && (models.Count != 0))
            {
                try
                {
                    List<mobileUpdatePhoneReq> list = new List<mobileUpdatePhoneReq>();
                    foreach (MPhone pro in models)
                    {
                        mobileUpdatePhoneReq item = new mobileUpdatePhoneReq {
                            id = pro.ID
                        };
                        if (pro.Pause != pro.PauseBak)
                        {
                            item.status = GetPause(pro.Pause);
                            pro.Modfs.Add(new ModfColumn { ColumnBefore = GetPauseDes(pro.PauseBak), ColumnAfter = GetPauseDes(pro.Pause), Column = "暂停" });
                        }
                        // The number is compared with NumBak, and the change log keeps both the
                        // old and new values.
                        if (pro.Num != pro.NumBak)
                        {
                            item.phone = pro.Num;
                            pro.Modfs.Add(new ModfColumn { ColumnBefore = pro.NumBak, ColumnAfter = pro.Num, Column = "电话内容" });
                        }
                        list.Add(item);
                    }
                    return list;
                }
                catch (Exception exception)
                {
                    LogContext.GetLogger().Print.Error(exception);
                }
            }
            return null;
        }
    }
}
