/*
 * Pushes local ad groups and keywords to the online service and turns each reply into an
 * UploadDataResult of per-item successes and failures. Each upload method builds requests through
 * the private Build helpers and sends them with a GroupService or KeywordService made from
 * authHeader. Each success is recorded in the result and also queues a CSV log write and a
 * success-database task. Online ids returned by add calls are paired with local objects by
 * position and written back onto them. The builders share negativeWordCache, and the update
 * builder also appends before and after entries to each group's Modfs; every method logs and
 * swallows exceptions, so upload methods return what the result held so far and builders return
 * null.
 */
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Common.Upload;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Privonex.qh360api.Api;
using Privonex.qh360api.Common;
using Privonex.qh360api.Common.APICommon;
using Privonex.qh360api.Model.MGroupInfo;
using Privonex.qh360api.Model.MKeywordInfo;
using Privonex.qh360api.Model.MTagInfo;
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Editor.BLL.Online.Upload
{
    public partial class UploadServiceData
    {
        /// <summary>
        /// Uploads one edited group. A request is built from the fields that differ from their
        /// stored backups. A successful or partly successful reply records the group as updated and
        /// queues its log and database tasks, and any other status records a failure carrying the
        /// reply's first failure item, if it has one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal UploadDataResult UpdateGroup(MGroup Group)
        {
            UploadDataResult result = new UploadDataResult(EUploadDataType.Group);

            try
            {
                APIResult<groupUpdateRsp> APIResult = new APIResult<groupUpdateRsp>();
                GroupService Api_Group = new GroupService(authHeader);
                MGroup mGroup = Group;

                //准备 检查是否有改动
                groupUpdateReq Req = BuildGroupUpdateRequest(mGroup);
                // Req is null only when the builder got a null group or threw, because otherwise
                // it returns a request carrying at least the id. In that case no call is made and
                // the status becomes noneedupdate, which the next check does not count as success,
                // so the group goes down the failure branch.
                if (Req != null)
                {
                    //发起请求
                    APIResult = Api_Group.update(Req);
                }
                else
                {
                    //状态赋值为 已经同步
                    APIResult.status = ResultStatus.noneedupdate;
                }

                //线上状况 处理成功：0，部分成功 -1
                if (APIResult.status == ResultStatus.successful || APIResult.status == ResultStatus.partsuccessful)
                {
                    // Group and mGroup are the same reference, so mixing them here reads the same
                    // plan fields.
                    AddSuccessResult(ref result, mGroup.UUID, mGroup.ID, Group.PlanUUID, Group.PlanID);

                    csvLogHelper.AddWriteTask<MGroup>(mGroup, EUploadDataType.Group, ETagType.Update);
                    successDbHelper.AddTask(EUploadDataType.Group, ETagType.Update, mGroup.UUID, mGroup.ID, mGroup.PlanUUID, mGroup.PlanID);
                }
                else
                {
                    // Only the first failure item is kept; a reply with an empty failure list
                    // gives a failure entry without detail.
                    FailureItem FailureItemError = null;
                    if (APIResult.failures != null && APIResult.failures.Count > 0)
                        FailureItemError = APIResult.failures[0];
                    AddFailureResult(ref result, mGroup.UUID, mGroup.Name, FailureItemError);
                }

            }
            catch (Exception Ex)
            {
                // A thrown exception leaves the result as it stood, which may hold no entry for
                // this group.
                LogContext.GetLogger().Print.Error(Ex);
            }

            return result;
        }

        /// <summary>
        /// Sends all groups in one batchUpdate call and judges each group by id. Ids in the reply's
        /// failure list fail with their failure item, groups whose request could not be built fail
        /// with no detail, and every other sent group succeeds. Only the reply body is read, not
        /// its status.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal UploadDataResult UpdateGroups(List<MGroup> Groups)
        {
            UploadDataResult result = new UploadDataResult(EUploadDataType.Group);

            try
            {
                APIResult<groupBatchUpdateRsp> APIResult = new APIResult<groupBatchUpdateRsp>();

                GroupService Api_Group = new GroupService(authHeader);

                List<MGroup> mGroups = Groups;


                // Maps online id to group so that failure items, which carry only an id, can be
                // traced back to a name and UUID. With duplicate ids the later group holds the
                // entry.
                ConcurrentDictionary<long, MGroup> diclist = new ConcurrentDictionary<long, MGroup>();
                foreach (var item in mGroups)
                {
                    diclist[item.ID] = item;
                }

                //批量处理
                List<groupUpdateReq> groupUpdateReqs = BuildGroupUpdateRequests(mGroups);

                //接口进行处理，这里检测如果一个合法值都没有，那么就报错
                if (groupUpdateReqs != null && groupUpdateReqs.Count > 0)
                {
                    APIResult<groupBatchUpdateRsp> response = Api_Group.batchUpdate(groupUpdateReqs);
                    // A batch call with no body fails every group with no error detail.
                    groupBatchUpdateRsp update_response = response.body;
                    if (update_response == null)
                    {
                        foreach (var item in mGroups)
                        {
                            AddFailureResult(ref result, item.UUID, item.Name, null);
                        }
                        return result;
                    }

                    // successlist is filled with the ids the reply reports as failed; a sent group
                    // counts as a success only when its id is absent here.
                    ConcurrentDictionary<long, long> successlist = new ConcurrentDictionary<long, long>();

                    if (update_response.failures != null && update_response.failures.Count > 0)
                    {
                        foreach (var item in update_response.failures)
                        {
                            // Every reported id is recorded even when no input group has it, so
                            // such an id only affects the success check and adds no result entry.
                            successlist[item.id] = item.id;
                            if (diclist.ContainsKey(item.id))
                            {
                                MGroup mGroup = diclist[item.id];
                                AddFailureResult(ref result, mGroup.UUID, mGroup.Name, item);
                            }
                        }
                    }


                    // Groups whose update request was never built are failed. The rest are judged
                    // against the failure list.
                    HashSet<long> sentIds = new HashSet<long>(groupUpdateReqs.Select(r => (long)r.id));
                    // Example: groups with ids 5, 6 and 7, where the request for 7 threw while
                    // being built and the reply fails id 6. Group 7 fails without detail, 6 fails
                    // with its failure item, and 5 succeeds and is queued for logging.
                    foreach (var item in mGroups)
                    {
                        if (sentIds.Contains(item.ID) == false)
                        {
                            AddFailureResult(ref result, item.UUID, item.Name, null);
                        }
                        else if (successlist.ContainsKey(item.ID) == false)
                        {
                            AddSuccessResult(ref result, item.UUID, item.ID, item.PlanUUID, item.PlanID);

                            csvLogHelper.AddWriteTask<MGroup>(item, EUploadDataType.Group, ETagType.Update);
                            successDbHelper.AddTask(EUploadDataType.Group, ETagType.Update, item.UUID, item.ID, item.PlanUUID, item.PlanID);
                        }
                    }
                }
                else
                {
                    // Reached when the builder returned null or an empty list, so every group is
                    // failed without detail.
                    foreach (var item in mGroups)
                    {
                        AddFailureResult(ref result, item.UUID, item.Name, null);
                    }
                }


            }
            catch (Exception Ex)
            {
                // As in UpdateGroup, an exception keeps whatever entries were already added.
                LogContext.GetLogger().Print.Error(Ex);
            }

            return result;
        }

        /// <summary>
        /// Creates new groups online in one batchAdd call. Groups whose request cannot be built are
        /// failed first, the rest are sent in order, and the returned ids are written back onto the
        /// sent groups, each of which becomes a success or a failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal UploadDataResult AddGroups(List<MGroup> Groups)
        {
            UploadDataResult result = new UploadDataResult(EUploadDataType.Group);

            try
            {
                APIResult<groupBatchAddRsp> APIResult = new APIResult<groupBatchAddRsp>();

                GroupService Api_Group = new GroupService(authHeader);

                List<MGroup> mGroups = Groups;


                //批量处理
                // Each request is kept beside the group it was built from, so response ids can
                // be paired with the right group.
                List<groupAddReq> groupAddReqs = new List<groupAddReq>();
                List<MGroup> sentGroups = new List<MGroup>();
                List<MGroup> skippedGroups = new List<MGroup>();
                foreach (var item in mGroups)
                {
                    var req = BuildGroupAddRequest(item);
                    // A null request means a null group or a builder exception; null groups are
                    // dropped here and get no entry in skippedGroups.
                    if (req != null)
                    {
                        groupAddReqs.Add(req);
                        sentGroups.Add(item);
                    }
                    else if (item != null)
                    {
                        skippedGroups.Add(item);
                    }
                }

                //接口进行处理，这里检测如果一个合法值都没有，那么就报错
                if (groupAddReqs.Count > 0)
                {
                    // Skipped groups are failed here only when something is sent; when nothing is,
                    // the else branch fails the whole input list instead.
                    foreach (var item in skippedGroups)
                    {
                        AddFailureResult(ref result, item.UUID, item.Name, null);
                    }
                    APIResult<groupBatchAddRsp> response = Api_Group.batchAdd(groupAddReqs);
                    // A null body or a null groupIdList fails every sent group with no error detail.
                    groupBatchAddRsp add_response = response.body;
                    if (add_response == null || add_response.groupIdList == null)
                    {
                        foreach (var item in sentGroups)
                        {
                            AddFailureResult(ref result, item.UUID, item.Name, null);
                        }
                        return result;
                    }

                    // j walks the reply's failure list, giving the n-th rejected group the n-th
                    // failure item. Example: A, B and C are sent and the reply has groupIdList
                    // [101, 0] and one failure f. A gets id 101 and succeeds, B fails with f, and
                    // C, having no id in the list, reads 0 and fails with no detail because the
                    // failure list has no second item.
                    int j = 0;
                    // Response ids are matched to sentGroups by position. Extra ids are ignored,
                    // and a group with no id is treated as rejected.
                    for (int i = 0; i < sentGroups.Count; i++)
                    {
                        long new_id = i < add_response.groupIdList.Count ? add_response.groupIdList[i] : 0;
                        MGroup mGroup = sentGroups[i];
                        if (new_id == 0)
                        {
                            FailureItem FailureItemError = null;
                            if (add_response.failures != null && add_response.failures.Count > j)
                            {
                                FailureItemError = add_response.failures[j];
                            }
                            AddFailureResult(ref result, mGroup.UUID, mGroup.Name, FailureItemError);

                            j++;
                        }
                        else
                        {
                            //在线ID赋值
                            mGroup.ID = new_id;

                            // The online id was just written onto the caller's group object, so
                            // the success entry, the CSV record and the database task all carry
                            // the new id rather than the local one.
                            AddSuccessResult(ref result, mGroup.UUID, mGroup.ID, mGroup.PlanUUID, mGroup.PlanID);

                            // Both queued tasks use ETagType.Add here, while the update paths use
                            // ETagType.Update.
                            csvLogHelper.AddWriteTask<MGroup>(mGroup, EUploadDataType.Group, ETagType.Add);
                            successDbHelper.AddTask(EUploadDataType.Group, ETagType.Add, mGroup.UUID, mGroup.ID, mGroup.PlanUUID, mGroup.PlanID);
                        }

                    }
                }
                else
                {
                    foreach (var item in mGroups)
                    {
                        AddFailureResult(ref result, item.UUID, item.Name, null);
                    }
                }


            }
            catch (Exception Ex)
            {
                // An exception keeps the entries already recorded, and tasks already queued are
                // not undone.
                LogContext.GetLogger().Print.Error(Ex);
            }

            return result;
        }

        /// <summary>
        /// Builds a full add request from status via GetPause, name, plan id as campaignId, price
        /// and both negative-word lists. Returns null for a null group or on any exception, such as
        /// negative-word text that does not deserialize, and callers treat that as a group that
        /// could not be sent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private groupAddReq BuildGroupAddRequest(MGroup Group)
        {
            if (Group == null) return null;

            try
            {
                groupAddReq OnlineGroup = new groupAddReq();

                OnlineGroup.status = GetPause(Group.Pause);
                OnlineGroup.name = Group.Name;
                OnlineGroup.campaignId = Group.PlanID;
                OnlineGroup.price = Group.Price;

                // negativeWords is always set, and an empty or null field yields an empty list
                // rather than a missing one.
                OnlineGroup.negativeWords = new negativeWordsItem();

                if (string.IsNullOrEmpty(Group.ExactNegative))
                {
                    OnlineGroup.negativeWords.exact = new List<string>();
                }
                else
                {
                    // negativeWordCache is keyed by the raw stored string, so groups with the same
                    // text reuse one resolved list, and that same List instance goes into each of
                    // their requests. Exact and phrase lists share the cache, since both are
                    // resolved in the same way.
                    if (negativeWordCache.ContainsKey(Group.ExactNegative))
                    {
                        OnlineGroup.negativeWords.exact = negativeWordCache[Group.ExactNegative];
                    }
                    else
                    {
                        var list = new List<string>();
                        // The stored text is a JSON array of word ids. Each id is looked up
                        // through NegativeWordFactory for CurrentDbKey, and ids that yield an
                        // empty word are dropped, so an array of three ids where one resolves to
                        // nothing gives a two-word list.
                        foreach (var item in JsonHelper.Deserialize<List<long>>(Group.ExactNegative))
                        {
                            var nega = NegativeWordFactory.GetNegativeWord(CurrentDbKey, item);
                            if (!string.IsNullOrEmpty(nega))
                                list.Add(nega);
                        }

                        negativeWordCache[Group.ExactNegative] = list;
                        OnlineGroup.negativeWords.exact = list;
                    }
                }

                // Phrase negatives follow the same steps as exact ones, using the Negative field
                // and the same cache.
                if (string.IsNullOrEmpty(Group.Negative))
                {
                    OnlineGroup.negativeWords.phrase = new List<string>();
                }
                else
                {
                    if (negativeWordCache.ContainsKey(Group.Negative))
                    {
                        OnlineGroup.negativeWords.phrase = negativeWordCache[Group.Negative];
                    }
                    else
                    {
                        var list = new List<string>();
                        foreach (var item in JsonHelper.Deserialize<List<long>>(Group.Negative))
                        {
                            var nega = NegativeWordFactory.GetNegativeWord(CurrentDbKey, item);
                            if (!string.IsNullOrEmpty(nega))
                                list.Add(nega);
                        }

                        negativeWordCache[Group.Negative] = list;
                        OnlineGroup.negativeWords.phrase = list;
                    }
                }

                return OnlineGroup;
            }
            catch (Exception Ex)
            {
                LogContext.GetLogger().Print.Error(Ex);
                return null;
            }
        }

        /// <summary>
        /// Builds an update request that holds the id plus only the fields that differ from their
        /// Bak backups, and appends a ModfColumn with before and after text to Group.Modfs for each
        /// change. Because id is always set, a request comes back even when nothing changed; null
        /// means a null group or an exception. Calling it twice on one group appends the change
        /// entries twice.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private groupUpdateReq BuildGroupUpdateRequest(MGroup Group)
        {
            if (Group == null) return null;

            try
            {
                groupUpdateReq OnlineGroup = new groupUpdateReq();

                OnlineGroup.id = Group.ID;

                // Example: Price 2 with PriceBak 1 sets price and adds one change entry, while
                // equal values leave price unset in the request.
                if (Group.Price != Group.PriceBak)
                {
                    OnlineGroup.price = Group.Price;
                    // The before and after texts are the ToString of each price, and Column holds
                    // a fixed label for the changed column.
                    Group.Modfs.Add(new ModfColumn { ColumnBefore = Group.PriceBak.ToString(), ColumnAfter = Group.Price.ToString(), Column = "出价" });
                }

                if (Group.Pause != Group.PauseBak)
                {
                    // The status sent online comes from GetPause, while the change entry uses
                    // GetPauseDes on both sides.
                    OnlineGroup.status = GetPause(Group.Pause);
                    Group.Modfs.Add(new ModfColumn { ColumnBefore = GetPauseDes(Group.PauseBak), ColumnAfter = GetPauseDes(Group.Pause), Column = "状态" });
                }

                if (Group.Name != Group.NameBak)
                {
                    OnlineGroup.name = Group.Name;
                    Group.Modfs.Add(new ModfColumn { ColumnBefore = Group.NameBak, ColumnAfter = Group.Name, Column = "推广组名" });
                }

                // A change in either negative list resends both lists in full and adds a change
                // entry for each kind, including the kind that did not change.
                if (Group.Negative != Group.NegativeBak || Group.ExactNegative != Group.ExactNegativeBak)
                {
                    OnlineGroup.negativeWords = new negativeWordsItem();

                    // An empty field sends an empty exact list, and the change entry's texts come
                    // from GetNegativeWords on the old and new fields.
                    if (string.IsNullOrEmpty(Group.ExactNegative))
                    {
                        OnlineGroup.negativeWords.exact = new List<string>();
                        Group.Modfs.Add(new ModfColumn { ColumnBefore = GetNegativeWords(CurrentDbKey, Group.ExactNegativeBak), ColumnAfter = GetNegativeWords(CurrentDbKey, Group.ExactNegative), Column = "精确否词" });
                    }
                    else
                    {
                        // On a cache hit the before text comes from GetJsonNegativeWords and the
                        // after text is the cached words joined with "||". On a miss both sides
                        // come from GetNegativeWords.
                        if (negativeWordCache.ContainsKey(Group.ExactNegative))
                        {
                            OnlineGroup.negativeWords.exact = negativeWordCache[Group.ExactNegative];
                            Group.Modfs.Add(new ModfColumn { ColumnBefore = GetJsonNegativeWords(Group.ExactNegativeBak), ColumnAfter = string.Join("||", OnlineGroup.negativeWords.exact), Column = "精确否词" });
                        }
                        else
                        {
                            var list = new List<string>();
                            foreach (var item in JsonHelper.Deserialize<List<long>>(Group.ExactNegative))
                            {
                                var nega = NegativeWordFactory.GetNegativeWord(CurrentDbKey, item);
                                if (!string.IsNullOrEmpty(nega))
                                    list.Add(nega);
                            }

                            negativeWordCache[Group.ExactNegative] = list;
                            OnlineGroup.negativeWords.exact = list;
                            Group.Modfs.Add(new ModfColumn { ColumnBefore = GetNegativeWords(CurrentDbKey, Group.ExactNegativeBak), ColumnAfter = GetNegativeWords(CurrentDbKey, Group.ExactNegative), Column = "精确否词" });
                        }
                    }

                    // Phrase negatives repeat the exact-word steps with the Negative fields and
                    // their own column label.
                    if (string.IsNullOrEmpty(Group.Negative))
                    {
                        OnlineGroup.negativeWords.phrase = new List<string>();
                        Group.Modfs.Add(new ModfColumn { ColumnBefore = GetNegativeWords(CurrentDbKey, Group.NegativeBak), ColumnAfter = GetNegativeWords(CurrentDbKey, Group.Negative), Column = "广泛否词" });
                    }
                    else
                    {
                        if (negativeWordCache.ContainsKey(Group.Negative))
                        {
                            OnlineGroup.negativeWords.phrase = negativeWordCache[Group.Negative];
                            Group.Modfs.Add(new ModfColumn { ColumnBefore = GetJsonNegativeWords(Group.NegativeBak), ColumnAfter = string.Join("||", OnlineGroup.negativeWords.phrase), Column = "广泛否词" });
                        }
                        else
                        {
                            var list = new List<string>();
                            foreach (var item in JsonHelper.Deserialize<List<long>>(Group.Negative))
                            {
                                var nega = NegativeWordFactory.GetNegativeWord(CurrentDbKey, item);
                                if (!string.IsNullOrEmpty(nega))
                                    list.Add(nega);
                            }

                            negativeWordCache[Group.Negative] = list;
                            OnlineGroup.negativeWords.phrase = list;
                            Group.Modfs.Add(new ModfColumn { ColumnBefore = GetNegativeWords(CurrentDbKey, Group.NegativeBak), ColumnAfter = GetNegativeWords(CurrentDbKey, Group.Negative), Column = "广泛否词" });
                        }
                    }
                }

                return OnlineGroup;
            }
            catch (Exception Ex)
            {
                LogContext.GetLogger().Print.Error(Ex);
                return null;
            }
        }

        /// <summary>
        /// Builds update requests for a list, leaving out groups for which BuildGroupUpdateRequest
        /// returned null. A null or empty input returns null, which UpdateGroups handles the same
        /// way as an empty list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<groupUpdateReq> BuildGroupUpdateRequests(List<MGroup> Groups)
        {
            if (Groups == null || Groups.Count == 0) return null;

            try
            {
                List<groupUpdateReq> OnlineGroups = new List<groupUpdateReq>();

                foreach (var item in Groups)
                {
                    // The single-group builder catches its own exceptions, so one bad group only
                    // drops its request and the loop goes on.
                    var len = BuildGroupUpdateRequest(item);
                    if (len != null)
                        OnlineGroups.Add(len);
                }

                return OnlineGroups;
            }
            catch (Exception Ex)
            {
                LogContext.GetLogger().Print.Error(Ex);
                return null;
            }
        }

        /// <summary>
        /// Adds keywords online in one call. A reply with no ids fails every input keyword with the
        /// reply's first failure item. Otherwise ids are paired with keywords by position and
        /// successes get their online id, and keywords carrying OnlineTabs then have their tags
        /// bound in a second call whose reply sets each success's TabsFail flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal UploadDataResult AddKeywords(List<MKeyword> Keywords)
        {
            UploadDataResult result = new UploadDataResult(EUploadDataType.Keyword);

            try
            {
                APIResult<keywordAddRsp> APIResult = new APIResult<keywordAddRsp>();

                KeywordService Api_Keyword = new KeywordService(authHeader);

                List<MKeyword> mKeywords = Keywords;


                //组装所有请求
                var list_OnlineKeyword = BuildKeywordAddRequests(mKeywords);

                if (list_OnlineKeyword != null && list_OnlineKeyword.Count > 0)
                {
                    //开始批量处理
                    APIResult = Api_Keyword.add(list_OnlineKeyword);

                    keywordAddRsp add_response = APIResult.body;
                    // An empty keywordIdList counts as a total failure here, while AddGroups pairs
                    // whatever ids come back.
                    if (add_response == null || add_response.keywordIdList == null || add_response.keywordIdList.Count == 0)
                    {
                        FailureItem FailureItemError = null;
                        if (add_response != null && add_response.failures != null && add_response.failures.Count > 0)
                        {
                            FailureItemError = add_response.failures[0];
                        }
                        // Every input keyword receives the same failure item, not one item per
                        // keyword.
                        foreach (var item in mKeywords)
                        {
                            AddFailureResult(ref result, item.UUID, item.Word, FailureItemError);
                        }

                    }
                    else
                    {

                        //初始化账户。。。。。。
                        AccountManager.GetUserInfo();
                        // CurrentDbKey.Key must convert to a long for the account lookup, or
                        // Convert throws and the call ends in the catch before any entry is
                        // recorded.
                        AccountManager.GetAccountByID(Convert.ToInt64(CurrentDbKey.Key));

                        // As in AddGroups, j hands the n-th failure item to the n-th keyword whose
                        // id is 0.
                        int j = 0;

                        // Collects successful keywords that have OnlineTabs, for the tag-binding
                        // call after the loop.
                        List<MKeyword> keywords_tabs = new List<MKeyword>();

                        // The loop runs over the returned ids, not over the input, so keywords
                        // beyond the end of the id list get no result entry.
                        for (int i = 0; i < add_response.keywordIdList.Count; i++)
                        {
                            long new_id = add_response.keywordIdList[i];
                            // Same positional pairing as for groups: ids map to mKeywords by
                            // index, so any keyword that BuildKeywordAddRequests leaves out
                            // misaligns every keyword after it.
                            var model = mKeywords[i];
                            if (new_id == 0)
                            {
                                FailureItem FailureItemError = null;
                                if (APIResult.body.failures != null && APIResult.body.failures.Count > j)
                                {
                                    FailureItemError = APIResult.body.failures[j];
                                }
                                AddFailureResult(ref result, model.UUID, model.Word, FailureItemError);
                                j++;
                            }
                            else
                            {
                                //在线ID赋值
                                model.ID = new_id;
                                AddSuccessResult(ref result, model.UUID, model.ID, model.PlanUUID, model.PlanID, model.GroupUUID, model.GroupID);
                                {
                                    // Found by online id just after AddSuccessResult recorded
                                    // it. If that call did not add an item with this ID,
                                    // item is null and the next assignment throws, ending the
                                    // whole batch in the catch.
                                    var item = result.SuccessItems.Find(xx =>
                                    {
                                        return xx.ID == new_id;
                                    });
                                    // Keywords with tags start with TabsFail true and are cleared
                                    // only if the tag call confirms them, while keywords without
                                    // tags are false from the start.
                                    if (string.IsNullOrEmpty(model.OnlineTabs) == false)
                                    {
                                        item.TabsFail = true;
                                        keywords_tabs.Add(model);
                                    }
                                    else
                                    {
                                        item.TabsFail = false;
                                    }

                                }

                                csvLogHelper.AddWriteTask<MKeyword>(model, EUploadDataType.Keyword, ETagType.Add);
                                successDbHelper.AddTask(EUploadDataType.Keyword, ETagType.Add, model.UUID, model.ID, model.PlanUUID, model.PlanID, model.GroupUUID, model.GroupID);
                            }

                        }

                        // Example: K1 with tags gets id 11 and K2 without tags gets id 12. If the
                        // tag call's affectedRecords is [11], K1's flag is cleared; if it is
                        // empty, K1 stays marked as a tag failure while still counting as an added
                        // keyword.
                        if (keywords_tabs.Count > 0)
                        {
                            var result_tag = BindKeywordTags(keywords_tabs);
                            // Each affectedRecords entry is matched against success ids, and ids
                            // with no matching success are ignored.
                            if (result_tag.body.affectedRecords != null && result_tag.body.affectedRecords.Count > 0)
                            {
                                foreach (var item in result_tag.body.affectedRecords)
                                {
                                    var resutlItem = result.SuccessItems.Find(xx =>
                                    {
                                        return xx.ID == item;
                                    });
                                    if (resutlItem != null)
                                    {
                                        resutlItem.TabsFail = false;
                                    }
                                }
                            }
                        }

                    }

                }
                else
                {
                    // Reached when the request builder returned null or an empty list, so every
                    // keyword fails without detail.
                    foreach (var item in mKeywords)
                    {
                        AddFailureResult(ref result, item.UUID, item.Word, null);
                    }
                }


            }
            catch (Exception Ex)
            {
                // An exception here, including one from the tag call, keeps the entries already
                // recorded, and their queued log and database tasks are not undone.
                LogContext.GetLogger().Print.Error(Ex);
            }

            return result;
        }
    }
}
