/*
 * Sends new creatives, keyword deletions and keyword field and tag updates through
 * CreativeService, KeywordService and TagService, and turns each response into a per-item
 * UploadDataResult. Each public method builds requests, calls the service with the shared
 * authHeader and matches the response back to its input items, by position for creatives and by ID
 * for keywords. Successful items go into the result and are also handed to csvLogHelper and
 * successDbHelper. Failed items carry a FailureItem from the response where one can be matched.
 * UpdateKeywords runs the field update first and then BindKeywordTags, and uses a set of failed
 * IDs so that each keyword is reported once. Exceptions are logged and whatever the result already
 * holds is returned.
 */
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.Common.Upload;
using Privonex.qh360api.Common;
using Privonex.qh360api.Api;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Pro.Common;
using Privonex.qh360api.Model.MKeywordInfo;
using Privonex.qh360api.Model.MCreativeInfo;
using Privonex.qh360api.Model.MTagInfo;
using App.Logging;

namespace Editor.BLL.Online.Upload
{
    /// <summary>
    /// 平台数据通用上传业务处理器(除了推广计划有些差异处理外，其他的基本上处理都基本一致)
    /// </summary>
    public partial class UploadServiceData
    {
        /// <summary>
        /// 批量上传创意
        /// </summary>
        /// <param name="ideaList">上传创意的列表</param>
        /// <returns>上传结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal UploadDataResult UploadIdeas(List<MIdea> ideaList)
        {
            // The result is created outside the try, so any entries added before an exception are
            // still returned to the caller.
            UploadDataResult result = new UploadDataResult(EUploadDataType.Idea);
            try
            {
                APIResult<creativeAddRsp> apiResult = new APIResult<creativeAddRsp>();
                CreativeService creativeService = new CreativeService(authHeader);
                List<MIdea> ideas = ideaList;
                // If the builder returns null or an empty list, nothing is sent and every idea is
                // failed with no failure detail in the outer else branch.
                List<creativeAddItem> addItems = BuildIdeaAddItems(ideas);
                if (addItems != null && addItems.Count > 0)
                {
                    apiResult = creativeService.add(addItems);
                    creativeAddRsp response = apiResult.body;
                    // A missing body or an empty ID list counts as a whole-batch failure, and
                    // every idea is given the first reported failure, or null if there is none.
                    if (response == null || response.creativeIdList == null || response.creativeIdList.Count == 0)
                    {
                        FailureItem failure = null;
                        if (apiResult.failures != null && apiResult.failures.Count > 0)
                        {
                            failure = apiResult.failures[0];
                        }
                        foreach (MIdea idea in ideas)
                        {
                            AddFailureResult(ref result, idea.UUID, idea.Title, failure);
                        }
                    }
                    else
                    {
                        // Failures are matched in order to the ideas whose returned ID is 0. For
                        // example, IDs [11, 0, 12, 0] with failures [f0, f1] give the second idea
                        // f0 and the fourth idea f1. A missing failure leaves null.
                        int failIndex = 0;
                        for (int i = 0; i < response.creativeIdList.Count; i++)
                        {
                            long creativeId = response.creativeIdList[i];
                            // Returned IDs are paired with the input ideas by position, so the
                            // response order must follow the order of ideaList.
                            MIdea idea = ideas[i];
                            if (creativeId == 0)
                            {
                                FailureItem failure = null;
                                if (apiResult.failures != null && apiResult.failures.Count > failIndex)
                                {
                                    failure = apiResult.failures[failIndex];
                                }
                                AddFailureResult(ref result, idea.UUID, idea.Title, failure);
                                failIndex++;
                            }
                            else
                            {
                                // The new platform ID is written back into the MIdea object
                                // itself, so the caller's list sees it after the call.
                                idea.ID = creativeId;
                                AddSuccessResult(ref result, idea.UUID, idea.ID, idea.PlanUUID, idea.PlanID, idea.GroupUUID, idea.GroupID);
                                csvLogHelper.AddWriteTask(idea, EUploadDataType.Idea, ETagType.Add);
                                successDbHelper.AddTask(EUploadDataType.Idea, ETagType.Add, idea.UUID, idea.ID, idea.PlanUUID, idea.PlanID, idea.GroupUUID, idea.GroupID);
                            }
                        }
                    }
                }
                else
                {
                    // No add items were built, so every idea is failed with a null failure.
                    foreach (MIdea idea in ideas)
                    {
                        AddFailureResult(ref result, idea.UUID, idea.Title, null);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so the caller cannot tell a crash from a
                // partial result except by the missing entries.
                LogContext.GetLogger().Print.Error(ex);
            }
            return result;
        }
        /// <summary>
        /// Deletes keywords by their platform ID in one call and reports the outcome for every
        /// keyword as a whole. Success is recorded with ETagType.Delete.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal UploadDataResult DeleteKeywords(List<MKeyword> keywords)
        {
            UploadDataResult result = new UploadDataResult(EUploadDataType.Keyword);
            try
            {
                APIResult<keywordDeleteByIdListRsp> apiResult = new APIResult<keywordDeleteByIdListRsp>();
                KeywordService keywordService = new KeywordService(authHeader);
                List<MKeyword> keywordList = keywords;
                // ToList never returns null, so only the count matters below. A null keywords list
                // throws here instead, which the catch logs, and an empty result is returned.
                List<long> ids = keywordList.Select(item => item.ID).ToList();
                if (ids != null && ids.Count > 0)
                {
                    LogUploadRequest(StringTable.StringTable.GetString(55018), ids);
                    apiResult = keywordService.deleteByIdList(ids);
                    // On SUCCESS every keyword in the batch is reported as deleted. The response
                    // holds no per-item result.
                    if (apiResult.status == ResultStatus.SUCCESS)
                    {
                        foreach (MKeyword keyword in keywordList)
                        {
                            AddSuccessResult(ref result, keyword.UUID, keyword.ID, keyword.PlanUUID, keyword.PlanID, keyword.GroupUUID, keyword.GroupID);
                            csvLogHelper.AddWriteTask(keyword, EUploadDataType.Keyword, ETagType.Delete);
                            successDbHelper.AddTask(EUploadDataType.Keyword, ETagType.Delete, keyword.UUID, keyword.ID, keyword.PlanUUID, keyword.PlanID, keyword.GroupUUID, keyword.GroupID);
                        }
                    }
                    else
                    {
                        FailureItem failure = null;
                        if (apiResult.failures != null && apiResult.failures.Count > 0)
                        {
                            failure = apiResult.failures[0];
                        }
                        // A first failure whose code is 10000 is handled exactly like success:
                        // every keyword is recorded as deleted and queued the same way.
                        if (failure != null && failure.code == 10000L)
                        {
                            foreach (MKeyword keyword in keywordList)
                            {
                                AddSuccessResult(ref result, keyword.UUID, keyword.ID, keyword.PlanUUID, keyword.PlanID, keyword.GroupUUID, keyword.GroupID);
                                csvLogHelper.AddWriteTask(keyword, EUploadDataType.Keyword, ETagType.Delete);
                                successDbHelper.AddTask(EUploadDataType.Keyword, ETagType.Delete, keyword.UUID, keyword.ID, keyword.PlanUUID, keyword.PlanID, keyword.GroupUUID, keyword.GroupID);
                            }
                        }
                        else
                        {
                            // For any other failure, every keyword gets the same first failure. A
                            // partial delete is never reported.
                            foreach (MKeyword keyword in keywordList)
                            {
                                AddFailureResult(ref result, keyword.UUID, keyword.Word, failure);
                            }
                        }
                    }
                }
                else
                {
                    foreach (MKeyword keyword in keywordList)
                    {
                        AddFailureResult(ref result, keyword.UUID, keyword.Word, null);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            return result;
        }
        /// <summary>
        /// Sends the changed fields of each keyword, then binds changed tags, and reports each
        /// keyword once. A keyword counts as a success only if it never entered failedIds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal UploadDataResult UpdateKeywords(List<MKeyword> keywords)
        {
            UploadDataResult result = new UploadDataResult(EUploadDataType.Keyword);
            try
            {
                APIResult<keywordUpdateRsp> apiResult = new APIResult<keywordUpdateRsp>();
                KeywordService keywordService = new KeywordService(authHeader);
                List<MKeyword> keywordList = keywords;
                // Used as a set of keyword IDs that have failed at any stage. Both key and value
                // are the ID, and only ContainsKey is read.
                ConcurrentDictionary<long, long> failedIds = new ConcurrentDictionary<long, long>();
                List<MKeyword> pending = new List<MKeyword>();
                foreach (MKeyword keyword in keywordList)
                {
                    // failedIds is still empty at this point, so every keyword goes into pending.
                    if (false == failedIds.ContainsKey(keyword.ID))
                    {
                        pending.Add(keyword);
                    }
                }
                if (pending.Count > 0)
                {
                    List<keywordUpdateReq> requests;
                    List<MKeyword> tagChanged;
                    // tagChanged receives the keywords whose OnlineTabs differ from OnlineTabsBak.
                    // Tags are not part of the update request and are bound separately below.
                    requests = BuildKeywordUpdateRequests(pending, out tagChanged);
                    if (requests != null && requests.Count > 0)
                    {
                        apiResult = keywordService.update(requests);
                        keywordUpdateRsp response = apiResult.body;
                        // Zero affected records is treated as a whole-batch failure. Every
                        // requested ID is marked failed, and every pending keyword gets the first
                        // failure.
                        if (response == null || response.affectedRecords == 0)
                        {
                            FailureItem failure = null;
                            if (apiResult.failures != null && apiResult.failures.Count > 0)
                            {
                                failure = apiResult.failures[0];
                            }
                            foreach (keywordUpdateReq request in requests)
                            {
                                failedIds[request.id] = request.id;
                            }
                            foreach (MKeyword keyword in pending)
                            {
                                AddFailureResult(ref result, keyword.UUID, keyword.Word, failure);
                            }
                        }
                        else
                        {
                            // failKeywordIds arrives as a JSON string of IDs. If it is null or
                            // empty after parsing, no keyword is failed here and all of them can
                            // succeed below.
                            List<long> failKeywordIds = MyJson.Deserialize<List<long>>(response.failKeywordIds);
                            if (failKeywordIds != null && failKeywordIds.Count > 0)
                            {
                                // Maps each pending keyword by ID so that returned failure IDs can
                                // be turned back into keywords. A duplicate ID keeps the last
                                // keyword.
                                ConcurrentDictionary<long, MKeyword> keywordById = new ConcurrentDictionary<long, MKeyword>();
                                foreach (MKeyword keyword in pending)
                                {
                                    keywordById[keyword.ID] = keyword;
                                }
                                for (int i = 0; i < failKeywordIds.Count; i++)
                                {
                                    long failId = failKeywordIds[i];
                                    MKeyword failedKeyword = keywordById[failId];
                                    FailureItem failure = null;
                                    // Failures are paired with failed IDs by index. For example,
                                    // failed IDs [7, 9] with failures [fa] give keyword 7 fa and
                                    // keyword 9 null.
                                    if (apiResult.failures != null && i < apiResult.failures.Count)
                                    {
                                        failure = apiResult.failures[i];
                                    }
                                    failedIds[failedKeyword.ID] = failedKeyword.ID;
                                    AddFailureResult(ref result, failedKeyword.UUID, failedKeyword.Word, failure);
                                }
                            }
                        }
                    }
                    else
                    {
                        // No requests were built, so every keyword is failed with a null failure.
                        // keywordList and pending hold the same items here.
                        foreach (MKeyword keyword in keywordList)
                        {
                            failedIds[keyword.ID] = keyword.ID;
                            AddFailureResult(ref result, keyword.UUID, keyword.Word, null);
                        }
                    }
                    // Tags are still sent for keywords whose field update failed. The checks below
                    // only keep them from being reported a second time.
                    if (tagChanged != null && tagChanged.Count > 0)
                    {
                        APIResult<BindTagRsp> tagResult = BindKeywordTags(tagChanged);
                        // BindKeywordTags returns either null after an exception or a result whose
                        // body and affectedRecords are both non-null. So this branch handles a
                        // real response.
                        if (tagResult != null && tagResult.body != null && tagResult.body.affectedRecords != null)
                        {
                            foreach (MKeyword keyword in tagChanged)
                            {
                                // A tag-changed keyword missing from affectedRecords fails with
                                // the first tag failure, unless it already failed in the field
                                // update.
                                if (false == tagResult.body.affectedRecords.Contains(keyword.ID) && false == failedIds.ContainsKey(keyword.ID))
                                {
                                    failedIds[keyword.ID] = keyword.ID;
                                    FailureItem failure = null;
                                    if (tagResult.failures != null && tagResult.failures.Count > 0)
                                    {
                                        failure = tagResult.failures[0];
                                    }
                                    AddFailureResult(ref result, keyword.UUID, keyword.Word, failure);
                                }
                            }
                        }
                        else
                        {
                            // Reached only when tagResult is null, so failure stays null for every
                            // keyword not already failed.
                            foreach (MKeyword keyword in tagChanged)
                            {
                                if (false == failedIds.ContainsKey(keyword.ID))
                                {
                                    failedIds[keyword.ID] = keyword.ID;
                                    FailureItem failure = null;
                                    if (tagResult != null && tagResult.failures != null && tagResult.failures.Count > 0)
                                    {
                                        failure = tagResult.failures[0];
                                    }
                                    AddFailureResult(ref result, keyword.UUID, keyword.Word, failure);
                                }
                            }
                        }
                    }
                }
                // Walks the original list, so a keyword with no field or tag change still counts
                // as updated, and it is logged with its Modfs list.
                foreach (MKeyword keyword in keywordList)
                {
                    if (false == failedIds.ContainsKey(keyword.ID))
                    {
                        AddSuccessResult(ref result, keyword.UUID, keyword.ID, keyword.PlanUUID, keyword.PlanID, keyword.GroupUUID, keyword.GroupID);
                        csvLogHelper.AddWriteTask(keyword, EUploadDataType.Keyword, ETagType.Update);
                        successDbHelper.AddTask(EUploadDataType.Keyword, ETagType.Update, keyword.UUID, keyword.ID, keyword.PlanUUID, keyword.PlanID, keyword.GroupUUID, keyword.GroupID);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            return result;
        }
        /// <summary>
        /// Maps each keyword to a keywordAddReq with all fields set. Returns null for null or empty
        /// input, or when an exception is thrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<keywordAddReq> BuildKeywordAddRequests(List<MKeyword> keywords)
        {
            if (keywords == null || keywords.Count == 0)
            {
                return null;
            }
            try
            {
                List<keywordAddReq> requests = new List<keywordAddReq>();
                foreach (MKeyword keyword in keywords)
                {
                    keywordAddReq request = new keywordAddReq();
                    request.status = GetPause(keyword.Pause);
                    request.groupId = keyword.GroupID;
                    request.matchType = GetMatchType(keyword.MatchType);
                    request.mobileUrl = keyword.MobileVisitUrl;
                    request.price = keyword.Price;
                    // The desktop URL is only sent when the plan's device type is All. Otherwise
                    // url is null and only mobileUrl is sent.
                    request.url = (keyword.PDeviceType == EPlanDeviceType.All ? keyword.VisitUrl : null);
                    request.word = keyword.Word;
                    requests.Add(request);
                }
                return requests;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        /// <summary>
        /// Builds one update request per keyword and sets only the fields that differ from their
        /// backup values. Each change is also appended to keyword.Modfs as a before-and-after
        /// entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<keywordUpdateReq> BuildKeywordUpdateRequests(List<MKeyword> keywords, out List<MKeyword> tagChanged)
        {
            // Assigned before the guard, so the out list is never null, even when the method
            // returns null.
            tagChanged = new List<MKeyword>();
            if (keywords == null || keywords.Count == 0)
            {
                return null;
            }
            try
            {
                List<keywordUpdateReq> requests = new List<keywordUpdateReq>();
                foreach (MKeyword keyword in keywords)
                {
                    keywordUpdateReq request = new keywordUpdateReq();
                    request.id = keyword.ID;
                    // Each field is compared with its *Bak copy. Unchanged fields stay at their
                    // defaults on the request, and every keyword still gets a request even if
                    // nothing changed.
                    if (keyword.Pause != keyword.PauseBak)
                    {
                        request.status = GetPause(keyword.Pause);
                        // Modfs is appended to on each call, so building requests twice for the
                        // same keyword records every change twice.
                        keyword.Modfs.Add(new ModfColumn { ColumnBefore = GetPauseDes(keyword.PauseBak), ColumnAfter = GetPauseDes(keyword.Pause), Column = StringTable.StringTable.GetString(54878) });
                    }
                    if (keyword.MatchType != keyword.MatchTypeBak)
                    {
                        request.matchType = GetMatchType(keyword.MatchType);
                        keyword.Modfs.Add(new ModfColumn { ColumnBefore = GetMatchTypeDes(keyword.MatchTypeBak), ColumnAfter = GetMatchTypeDes(keyword.MatchType), Column = StringTable.StringTable.GetString(55032) });
                    }
                    if (keyword.MobileVisitUrl != keyword.MobileVisitUrlBak)
                    {
                        request.mobileUrl = keyword.MobileVisitUrl;
                        keyword.Modfs.Add(new ModfColumn { ColumnBefore = keyword.MobileVisitUrlBak, ColumnAfter = request.mobileUrl, Column = StringTable.StringTable.GetString(55044) });
                    }
                    if (keyword.Price != keyword.PriceBak)
                    {
                        request.price = keyword.Price;
                        keyword.Modfs.Add(new ModfColumn { ColumnBefore = keyword.PriceBak.ToString(), ColumnAfter = keyword.Price.ToString(), Column = StringTable.StringTable.GetString(55060) });
                    }
                    // A VisitUrl change is sent and recorded only for device type All, which
                    // matches the add path.
                    if (keyword.VisitUrl != keyword.VisitUrlBak && keyword.PDeviceType == EPlanDeviceType.All)
                    {
                        request.url = keyword.VisitUrl;
                        keyword.Modfs.Add(new ModfColumn { ColumnBefore = keyword.VisitUrlBak, ColumnAfter = keyword.VisitUrl, Column = StringTable.StringTable.GetString(55068) });
                    }
                    // A tag change is not put on the request. The keyword goes into tagChanged,
                    // and UpdateKeywords hands that list to BindKeywordTags.
                    if (keyword.OnlineTabs != keyword.OnlineTabsBak)
                    {
                        tagChanged.Add(keyword);
                        keyword.Modfs.Add(new ModfColumn { ColumnBefore = keyword.OnlineTabsBak, ColumnAfter = keyword.OnlineTabs, Column = StringTable.StringTable.GetString(55080) });
                    }
                    requests.Add(request);
                }
                return requests;
            }
            catch (Exception ex)
            {
                // On an exception the method returns null, but tagChanged and the Modfs entries
                // already added for earlier keywords remain.
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        /// <summary>
        /// Replaces keyword tags, with up to two TagService calls: one bind for keywords with a tag
        /// list and one unbind for the rest. The two responses are merged into a single result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal APIResult<BindTagRsp> BindKeywordTags(List<MKeyword> keywords)
        {
            try
            {
                // The merged result starts with an empty body list and an empty failures list, so
                // callers only get null when an exception is thrown.
                APIResult<BindTagRsp> result = new APIResult<BindTagRsp>();
                result.body = new BindTagRsp();
                result.body.affectedRecords = new List<long>();
                result.failures = new List<FailureItem>();
                TagService tagService = new TagService(authHeader);
                bindTagReq request = new bindTagReq();
                // The replace pattern is kept for both calls, while action and kwData are swapped
                // on the same request object between them.
                request.pattern = bindKeywordPattern.replace;
                request.action = bindKeywordAction.bind;
                Dictionary<string, List<string>> bindData = new Dictionary<string, List<string>>();
                Dictionary<string, List<string>> unbindData = new Dictionary<string, List<string>>();
                foreach (MKeyword keyword in keywords)
                {
                    // OnlineTabs is parsed as a JSON string list. A null result goes to unbind
                    // with an empty list, and any parsed list, even an empty one, goes to bind.
                    // For example, keyword 5 with a list of two tags and keyword 6 with null give
                    // a bind of 5 and an unbind of 6.
                    List<string> tags = MyJson.Deserialize<List<string>>(keyword.OnlineTabs);
                    if (tags == null)
                    {
                        tags = new List<string>();
                        unbindData[keyword.ID.ToString()] = tags;
                    }
                    else
                    {
                        bindData[keyword.ID.ToString()] = tags;
                    }
                }
                // Keys are keyword IDs as strings, so a duplicate ID keeps only its last tag list.
                if (bindData.Count > 0)
                {
                    request.action = bindKeywordAction.bind;
                    request.kwData = bindData;
                    APIResult<BindTagRsp> bindResult = tagService.bindtag(request);
                    // status is overwritten by each call. When both calls run, it reflects only
                    // the unbind.
                    result.status = bindResult.status;
                    if (bindResult.body != null)
                    {
                        if (bindResult.body.affectedRecords != null && bindResult.body.affectedRecords.Count > 0)
                        {
                            result.body.affectedRecords.AddRange(bindResult.body.affectedRecords);
                        }
                        // Failures are read from the response body's failures list, not from the
                        // APIResult's own failures list.
                        if (bindResult.body.failures != null && bindResult.body.failures.Count > 0)
                        {
                            result.failures.AddRange(bindResult.body.failures);
                        }
                    }
                }
                if (unbindData.Count > 0)
                {
                    // Reuses the same request object. bind's data has already been sent, so
                    // replacing kwData here does not affect it.
                    request.action = bindKeywordAction.unbind;
                    request.kwData = unbindData;
                    APIResult<BindTagRsp> unbindResult = tagService.bindtag(request);
                    result.status = unbindResult.status;
                    if (unbindResult.body != null)
                    {
                        if (unbindResult.body.affectedRecords != null && unbindResult.body.affectedRecords.Count > 0)
                        {
                            result.body.affectedRecords.AddRange(unbindResult.body.affectedRecords);
                        }
                        if (unbindResult.body.failures != null && unbindResult.body.failures.Count > 0)
                        {
                            result.failures.AddRange(unbindResult.body.failures);
                        }
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(StringTable.StringTable.GetString(54984), ex);
                // Returning null makes UpdateKeywords fail every tag-changed keyword that has not
                // already failed, with no failure detail.
                return null;
            }
        }
    }
}
