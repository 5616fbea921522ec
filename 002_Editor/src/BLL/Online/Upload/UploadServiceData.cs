/*
 * Turns edited plan and group records into requests for the remote ad API and handles the upload
 * results. For plans, GetCampaignAddReq fills every field, while BuildCampaignUpdateRequest sets
 * only the fields that differ from their Bak copies and appends a before/after ModfColumn for each
 * one to c.Modfs. Both plan builders share scheduleCache and negativeWordCache, which are keyed by
 * the raw stored JSON text, so equal text is parsed or resolved once and later reuses the same
 * list. The group methods call GroupService with authHeader and record a success result, a CSV log
 * task and a success DB task when the status is OK, or else the first failure item. Exceptions are
 * logged: the builders then return null, and the group methods return their result object as it
 * stands.
 */
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Common.Upload;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.EditorDB.TableColumn;
using Privonex.qh360api.Api;
using Privonex.qh360api.Model.MCampaignInfo;
using Privonex.qh360api.Model.MGroupInfo;
using Privonex.qh360api.Common.APICommon;
using Privonex.qh360api.Common;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using App.Logging;

namespace Editor.BLL.Online.Upload
{
    public partial class UploadServiceData
    {
        #region ---------------Plan---------------
        /// <summary>
        /// Returns null both for a null plan and for any exception thrown while building, such as
        /// bad schedule or word-ID JSON, so callers can't tell the two apart from the result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private campaignAddReq GetCampaignAddReq(MPlan c)
        {
            if (c == null) { return null; }

            try
            {
                campaignAddReq req = new campaignAddReq();
                req.status = GetPause(c.Pause);
                req.budget = c.Budget;
                req.name = c.Name;
                req.mobilePriceRate = c.PriceRatio;
                req.searchIntention = GetSearchIntention(c.SearchIntention);
                req.startDate = MyConvert.DateTimeToString(c.StartDate);
                req.endDate = MyConvert.DateTimeToStringN(c.EndDate);
                // The JsonHelper.RegionAll value goes out as an empty string. Every other region
                // string is passed through unchanged.
                req.region = c.Regions == JsonHelper.RegionAll ? string.Empty : c.Regions;
                req.device = (int)c.DeviceType;

                // An empty schedule is not left unset: the request gets whatever
                // JsonHelper.ScheduleNull deserializes to.
                if (string.IsNullOrEmpty(c.Schedule))
                {
                    req.schedule = JsonHelper.Deserialize<List<scheduleItem>>(JsonHelper.ScheduleNull);
                }
                else if (scheduleCache.ContainsKey(c.Schedule))
                {
                    // The cached list object itself is assigned, so every request built from the
                    // same schedule text holds one shared list instance.
                    req.schedule = scheduleCache[c.Schedule];
                }
                else
                {
                    List<scheduleItem> list = JsonHelper.Deserialize<List<scheduleItem>>(c.Schedule);
                    // The key is the exact stored text, so two schedules that differ only in
                    // whitespace are parsed and cached separately.
                    scheduleCache[c.Schedule] = list;
                    req.schedule = list;
                }

                // negativeWords is always created here, even when both word lists end up empty.
                req.negativeWords = new negativeWordsItem();
                if (string.IsNullOrEmpty(c.ExactNegative))
                {
                    req.negativeWords.exact = new List<string>();
                }
                else if (negativeWordCache.ContainsKey(c.ExactNegative))
                {
                    req.negativeWords.exact = negativeWordCache[c.ExactNegative];
                }
                else
                {
                    List<string> list1 = new List<string>();
                    // ExactNegative holds a JSON array of word IDs. Each ID is resolved through
                    // NegativeWordFactory for the current CurrentDbKey, and IDs that resolve to
                    // null or empty are dropped. For example, "[5,9]" where 9 resolves to nothing
                    // yields a one-word list.
                    List<long> list2 = JsonHelper.Deserialize<List<long>>(c.ExactNegative);
                    foreach (long l in list2)
                    {
                        string str1 = NegativeWordFactory.GetNegativeWord(CurrentDbKey, l);
                        if (!string.IsNullOrEmpty(str1))
                        {
                            list1.Add(str1);
                        }
                    }
                    // negativeWordCache is shared by exact and phrase lists, so the same ID text
                    // in either field reuses one resolved list.
                    negativeWordCache[c.ExactNegative] = list1;
                    req.negativeWords.exact = list1;
                }

                // The phrase list is built the same way from the Negative ID text and goes through
                // the same cache.
                if (string.IsNullOrEmpty(c.Negative))
                {
                    req.negativeWords.phrase = new List<string>();
                }
                else if (negativeWordCache.ContainsKey(c.Negative))
                {
                    req.negativeWords.phrase = negativeWordCache[c.Negative];
                }
                else
                {
                    List<string> list1 = new List<string>();
                    List<long> list2 = JsonHelper.Deserialize<List<long>>(c.Negative);
                    foreach (long l in list2)
                    {
                        string str1 = NegativeWordFactory.GetNegativeWord(CurrentDbKey, l);
                        if (!string.IsNullOrEmpty(str1))
                        {
                            list1.Add(str1);
                        }
                    }
                    negativeWordCache[c.Negative] = list1;
                    req.negativeWords.phrase = list1;
                }

                return req;
            }
            catch (Exception e)
            {
                // The error is logged and null is returned, so the plan produces no add request.
                LogContext.GetLogger().Print.Error(e);
                return null;
            }
        }
        /// <summary>
        /// Only fields whose current value differs from its Bak copy are set on the request, and
        /// the rest keep their defaults. Each change is also appended to c.Modfs as side effect, so
        /// calling this twice on one plan records each change twice. If an exception occurs
        /// partway, the records already added stay in Modfs although null is returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private campaignUpdateReq BuildCampaignUpdateRequest(MPlan c)
        {
            if (c == null) { return null; }

            try
            {
                campaignUpdateReq req = new campaignUpdateReq();
                // The ID is always set, so even a plan with no changes yields a request that
                // carries only its ID.
                req.id = c.ID;
                if (c.Budget != c.BudgetBak)
                {
                    req.budget = c.Budget;
                    c.Modfs.Add(new ModfColumn()
                    {
                        ColumnBefore = c.BudgetBak.ToString(),
                        ColumnAfter = c.Budget.ToString(),
                        Column = CPlan.Budget
                    });
                }
                if (c.Name != c.NameBak)
                {
                    req.name = c.Name;
                    c.Modfs.Add(new ModfColumn()
                    {
                        ColumnBefore = c.NameBak,
                        ColumnAfter = c.Name,
                        Column = CPlan.Name
                    });
                }
                if (c.PriceRatio != c.PriceRatioBak)
                {
                    req.mobilePriceRate = c.PriceRatio;
                    c.Modfs.Add(new ModfColumn()
                    {
                        ColumnBefore = c.PriceRatioBak.ToString(),
                        ColumnAfter = c.PriceRatio.ToString(),
                        Column = CPlan.PriceRatio
                    });
                }
                // The change record stores readable text from GetSearchIntentionDes rather than
                // the raw values. The Precise, Regions, Pause and Schedule records below follow
                // the same pattern.
                if (c.SearchIntention != c.SearchIntentionBak)
                {
                    req.searchIntention = GetSearchIntention(c.SearchIntention);
                    c.Modfs.Add(new ModfColumn()
                    {
                        ColumnBefore = GetSearchIntentionDes(c.SearchIntentionBak),
                        ColumnAfter = GetSearchIntentionDes(c.SearchIntention),
                        Column = CPlan.SearchIntention
                    });
                }
                // isPrecise is set only on this update path. GetCampaignAddReq never sets it.
                if (c.Precise != c.PreciseBak)
                {
                    req.isPrecise = (int)c.Precise;
                    c.Modfs.Add(new ModfColumn()
                    {
                        ColumnBefore = GetPreciseDes(c.PreciseBak),
                        ColumnAfter = GetPreciseDes(c.Precise),
                        Column = CPlan.Precise
                    });
                }
                // Only the date parts are compared, so moving the start from 09:00 to 18:00 on the
                // same day produces no update and no change record.
                if (c.StartDate.Date != c.StartDateBak.Date)
                {
                    req.startDate = MyConvert.DateTimeToStringN(c.StartDate);
                    c.Modfs.Add(new ModfColumn()
                    {
                        ColumnBefore = MyConvert.DateTimeToStringN(c.StartDateBak),
                        ColumnAfter = req.startDate,
                        Column = CPlan.StartDate
                    });
                }
                if (c.EndDate.Date != c.EndDateBak.Date)
                {
                    req.endDate = MyConvert.DateTimeToStringN(c.EndDate);
                    c.Modfs.Add(new ModfColumn()
                    {
                        ColumnBefore = MyConvert.DateTimeToStringN(c.EndDateBak),
                        ColumnAfter = req.endDate,
                        Column = CPlan.EndDate
                    });
                }
                if (c.Regions != c.RegionsBak)
                {
                    // The raw strings are compared, but both the request and the descriptions map
                    // RegionAll to an empty string, matching the add path.
                    req.region = c.Regions == JsonHelper.RegionAll ? string.Empty : c.Regions;
                    c.Modfs.Add(new ModfColumn()
                    {
                        ColumnBefore = GetRegionsDes(c.RegionsBak == JsonHelper.RegionAll ? string.Empty : c.RegionsBak),
                        ColumnAfter = GetRegionsDes(c.Regions == JsonHelper.RegionAll ? string.Empty : c.Regions),
                        Column = CPlan.Regions
                    });
                }
                if (c.Pause != c.PauseBak)
                {
                    req.status = GetPause(c.Pause);
                    c.Modfs.Add(new ModfColumn()
                    {
                        ColumnBefore = GetPauseDes(c.PauseBak),
                        ColumnAfter = GetPauseDes(c.Pause),
                        Column = CPlan.Pause
                    });
                }
                // The schedule goes through the same empty, cached and parse-and-cache branches as
                // in GetCampaignAddReq.
                if (c.Schedule != c.ScheduleBak)
                {
                    if (string.IsNullOrEmpty(c.Schedule))
                    {
                        req.schedule = JsonHelper.Deserialize<List<scheduleItem>>(JsonHelper.ScheduleNull);
                    }
                    else if (scheduleCache.ContainsKey(c.Schedule))
                    {
                        req.schedule = scheduleCache[c.Schedule];
                    }
                    else
                    {
                        List<scheduleItem> list = JsonHelper.Deserialize<List<scheduleItem>>(c.Schedule);
                        scheduleCache[c.Schedule] = list;
                        req.schedule = list;
                    }
                    c.Modfs.Add(new ModfColumn()
                    {
                        ColumnBefore = GetScheduleDes(c.ScheduleBak),
                        ColumnAfter = GetScheduleDes(c.Schedule),
                        Column = CPlan.Schedule
                    });
                }
                // When either list changed, both lists are rebuilt and sent, and both get a change
                // record. An unchanged list therefore still gets a record whose before and after
                // text match.
                if (c.Negative != c.NegativeBak || c.ExactNegative != c.ExactNegativeBak)
                {
                    req.negativeWords = new negativeWordsItem();
                    // An emptied list is sent as an empty list. The before text is built by
                    // resolving the old IDs directly, and the after text is empty.
                    if (string.IsNullOrEmpty(c.ExactNegative))
                    {
                        req.negativeWords.exact = new List<string>();
                        List<string> list1 = new List<string>();
                        List<long> list2 = JsonHelper.Deserialize<List<long>>(c.ExactNegativeBak);
                        foreach (long l in list2)
                        {
                            string str1 = NegativeWordFactory.GetNegativeWord(CurrentDbKey, l);
                            if (!string.IsNullOrEmpty(str1))
                            {
                                list1.Add(str1);
                            }
                        }
                        // The before text is the resolved words joined with commas, for example
                        // "a,b" for two resolved IDs.
                        c.Modfs.Add(new ModfColumn()
                        {
                            ColumnBefore = string.Join(",", list1),
                            ColumnAfter = string.Empty,
                            Column = CPlan.ExactNegative
                        });
                    }
                    else if (negativeWordCache.ContainsKey(c.ExactNegative))
                    {
                        // On a cache hit, the before text comes from GetNegativeWordRst of the old
                        // ID text instead of being resolved inline.
                        req.negativeWords.exact = negativeWordCache[c.ExactNegative];
                        c.Modfs.Add(new ModfColumn()
                        {
                            ColumnBefore = GetNegativeWordRst(c.ExactNegativeBak),
                            ColumnAfter = string.Join(",", req.negativeWords.exact),
                            Column = CPlan.ExactNegative
                        });
                    }
                    else
                    {
                        List<string> list1 = new List<string>();
                        List<long> list2 = JsonHelper.Deserialize<List<long>>(c.ExactNegative);
                        foreach (long l in list2)
                        {
                            string str1 = NegativeWordFactory.GetNegativeWord(CurrentDbKey, l);
                            if (!string.IsNullOrEmpty(str1))
                            {
                                list1.Add(str1);
                            }
                        }
                        // Only the new list is cached. The old IDs are resolved again below on
                        // every call without touching the cache.
                        negativeWordCache[c.ExactNegative] = list1;
                        req.negativeWords.exact = list1;

                        List<string> list3 = new List<string>();
                        List<long> list4 = JsonHelper.Deserialize<List<long>>(c.ExactNegativeBak);
                        foreach (long l in list4)
                        {
                            string str1 = NegativeWordFactory.GetNegativeWord(CurrentDbKey, l);
                            if (!string.IsNullOrEmpty(str1))
                            {
                                list3.Add(str1);
                            }
                        }
                        c.Modfs.Add(new ModfColumn()
                        {
                            ColumnBefore = string.Join(",", list3),
                            ColumnAfter = string.Join(",", list1),
                            Column = CPlan.ExactNegative
                        });
                    }

                    // The phrase list repeats the exact-word logic and records its change under
                    // CPlan.Negative.
                    if (string.IsNullOrEmpty(c.Negative))
                    {
                        req.negativeWords.phrase = new List<string>();
                        List<string> list1 = new List<string>();
                        List<long> list2 = JsonHelper.Deserialize<List<long>>(c.NegativeBak);
                        foreach (long l in list2)
                        {
                            string str1 = NegativeWordFactory.GetNegativeWord(CurrentDbKey, l);
                            if (!string.IsNullOrEmpty(str1))
                            {
                                list1.Add(str1);
                            }
                        }
                        c.Modfs.Add(new ModfColumn()
                        {
                            ColumnBefore = string.Join(",", list1),
                            ColumnAfter = string.Empty,
                            Column = CPlan.Negative
                        });
                    }
                    else if (negativeWordCache.ContainsKey(c.Negative))
                    {
                        req.negativeWords.phrase = negativeWordCache[c.Negative];
                        c.Modfs.Add(new ModfColumn()
                        {
                            ColumnBefore = GetNegativeWordRst(c.NegativeBak),
                            ColumnAfter = string.Join(",", req.negativeWords.phrase),
                            Column = CPlan.Negative
                        });
                    }
                    else
                    {
                        List<string> list1 = new List<string>();
                        List<long> list2 = JsonHelper.Deserialize<List<long>>(c.Negative);
                        foreach (long l in list2)
                        {
                            string str1 = NegativeWordFactory.GetNegativeWord(CurrentDbKey, l);
                            if (!string.IsNullOrEmpty(str1))
                            {
                                list1.Add(str1);
                            }
                        }
                        // The new phrase list is cached under its ID text, and the old phrase IDs
                        // are resolved afresh for the change record.
                        negativeWordCache[c.Negative] = list1;
                        req.negativeWords.phrase = list1;

                        List<string> list3 = new List<string>();
                        List<long> list4 = JsonHelper.Deserialize<List<long>>(c.NegativeBak);
                        foreach (long l in list4)
                        {
                            string str1 = NegativeWordFactory.GetNegativeWord(CurrentDbKey, l);
                            if (!string.IsNullOrEmpty(str1))
                            {
                                list3.Add(str1);
                            }
                        }
                        c.Modfs.Add(new ModfColumn()
                        {
                            ColumnBefore = string.Join(",", list3),
                            ColumnAfter = string.Join(",", list1),
                            Column = CPlan.Negative
                        });
                    }
                }

                return req;
            }
            catch (Exception e)
            {
                // As in the add builder, the failure is only logged, and the caller sees null.
                LogContext.GetLogger().Print.Error(e);
                return null;
            }
        }
        #endregion

        #region ---------------Group---------------
        /// <summary>
        /// Creates one group online and returns an UploadDataResult of type Group. A thrown
        /// exception is logged, and ret is returned with no success or failure added.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal UploadDataResult UploadGroupAdd(MGroup c)
        {
            UploadDataResult ret = new UploadDataResult(EUploadDataType.Group);
            try
            {
                // The response is created up front so that a null request can be reported through
                // it with status REQ_NULL.
                APIResult<groupAddRsp> rsp = new APIResult<groupAddRsp>();
                GroupService serviceApi = new GroupService(authHeader);

                MGroup master = c;

                //创建线上账户 Start---------
                groupAddReq req = BuildGroupAddRequest(master);
                if (req != null)
                {
                    // The add call is made only when BuildGroupAddRequest produced a request.
                    rsp = serviceApi.add(req);
                }
                else
                {
                    // With REQ_NULL and no failures list, the failure branch below records the
                    // group with a null failure item.
                    rsp.status = ResultStatus.REQ_NULL;
                }
                //创建线上账户 End---------

                //处理返回信息
                if (rsp.status == ResultStatus.OK)
                {
                    //保存ID
                    master.ID = rsp.body.id;
                    // master.ID is assigned from the response before this line because the success
                    // result, the CSV task and the DB task all read it. Moving the assignment
                    // later would record the old ID. The last two arguments are passed as -1.
                    AddSuccessResult(ref ret, master.UUID, master.ID, c.PlanUUID, c.PlanID, -1, -1);
                    // The created group is handed to csvLogHelper tagged as an Add, and its
                    // identifiers go to successDbHelper below.
                    csvLogHelper.AddWriteTask<MGroup>(master, EUploadDataType.Group, ETagType.Add);
                    successDbHelper.AddTask(EUploadDataType.Group, ETagType.Add,
                        master.UUID, master.ID, c.PlanUUID, c.PlanID, -1, -1);
                }
                else
                {
                    // Only the first failure of the response is reported. When the response has no
                    // failures, a null item is passed.
                    FailureItem failureItem = null;
                    if (rsp.failures != null && rsp.failures.Count > 0)
                    {
                        failureItem = rsp.failures[0];
                    }
                    AddFailureResult(ref ret, master.UUID, master.Name, failureItem);
                }
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }

            return ret;
        }
        /// <summary>
        /// Deletes one group online by its ID and reports the result in the same way as
        /// UploadGroupAdd, with entries tagged as Delete.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal UploadDataResult UploadGroupDelete(MGroup c)
        {
            UploadDataResult ret = new UploadDataResult(EUploadDataType.Group);
            try
            {
                APIResult<groupDeleteByIdRsp> rsp = new APIResult<groupDeleteByIdRsp>();
                GroupService serviceApi = new GroupService(authHeader);

                //删除线上账户 Start---------
                MGroup master = c;
                if (master != null)
                {
                    // The request is logged under the "GroupDelete" label before the delete call.
                    LogUploadRequest("GroupDelete", master);
                    // The delete is made by master.ID alone, so the group must already carry its
                    // online ID.
                    rsp = serviceApi.deleteById(master.ID);
                }
                else
                {
                    rsp.status = ResultStatus.REQ_NULL;
                }
                //删除线上账户 End---------

                //处理返回信息
                if (rsp.status == ResultStatus.OK)
                {
                    // A successful delete records the same identifiers as an add, so a later
                    // consumer can tell them apart only by the ETagType.Delete tag.
                    AddSuccessResult(ref ret, master.UUID, master.ID, c.PlanUUID, c.PlanID, -1, -1);
                    csvLogHelper.AddWriteTask<MGroup>(master, EUploadDataType.Group, ETagType.Delete);
                    successDbHelper.AddTask(EUploadDataType.Group, ETagType.Delete,
                        master.UUID, master.ID, c.PlanUUID, c.PlanID, -1, -1);
                }
                else
                {
                    // As in the add path, only the first failure item is kept, and null is passed
                    // when there are none.
                    FailureItem failureItem = null;
                    if (rsp.failures != null && rsp.failures.Count > 0)
                    {
                        failureItem = rsp.failures[0];
                    }
                    AddFailureResult(ref ret, master.UUID, master.Name, failureItem);
                }
            }
            catch (Exception e)
            {
                // The exception is only logged, and ret comes back without a success or failure
                // entry for this group.
                LogContext.GetLogger().Print.Error(e);
            }

            return ret;
        }
        #endregion
    }
}
