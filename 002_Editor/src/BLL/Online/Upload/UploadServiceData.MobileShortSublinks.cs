/*
 * Pushes locally edited mobile short sublinks to FengwuService in three ways: adding items one
 * request at a time, changing only their pause status in one batch, or sending changed text and
 * URL fields followed by pause changes. The three upload methods build their requests through the
 * private helpers at the bottom and record per-item outcomes in an UploadDataResult through
 * AddFailureResult and AddSuccessResult. For each success they also queue a CSV log write and an
 * in-memory data update through the shared csvLogHelper and successDbHelper. The two update
 * methods keep failed item IDs in a failedIds set and report every item not in it as succeeded at
 * the end. Any exception is logged, and the partly filled result is still returned.
 */
using App.Logging;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.Common.Upload;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Privonex.MainSDK.V2;
using Privonex.qh360api.Api;
using Privonex.qh360api.Common;
using Privonex.qh360api.Model.MFenwuInfo;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Editor.BLL.Online.Upload
{
    public partial class UploadServiceData
    {
        /// <summary>
        /// Sends one add request per item, in list order, and returns a result with a failure
        /// entry, a success entry or both for each item. On success the server-assigned id is
        /// written into item.ID before the success entry and follow-up tasks are queued, so those
        /// carry the remote ID.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal UploadDataResult AddShortSublinks(List<MMobileShortSublinks> datas)
        {
            UploadDataResult result = new UploadDataResult(EUploadDataType.MobileShortSublinks);
            // An exception ends the loop: items already processed keep their entries, and later
            // items get none.
            try
            {
                APIResult<fengwuAddRsp> aPIResult = new APIResult<fengwuAddRsp>();
                FengwuService fengwuService = new FengwuService(authHeader);
                foreach (var item in datas)
                {
                    // A null request, from a null item or an exception in BuildAddRequest, sends
                    // nothing and is reported as a failure with no server detail.
                    fengwuAddReq add = BuildAddRequest(item);
                    if (add != null)
                    {
                        // The second argument is always 0 here.
                        aPIResult = fengwuService.add(add, 0);
                        fengwuAddRsp body = aPIResult.body;
                        // With no success entry the item counts as failed and carries the first
                        // reported failure if there is one, otherwise null.
                        if (body == null || body.success == null || body.success.Count == 0) //服务器异常
                        {
                            FailureItem failureItem = null;
                            if (aPIResult.failures != null && aPIResult.failures.Count > 0)
                            {
                                failureItem = aPIResult.failures[0];
                            }
                            AddFailureResult(ref result, item.UUID, GetFWType(EUploadDataType.MobileShortSublinks), failureItem);
                        }
                        else
                        {
                            // Failures can come back alongside a success. The item then gets a
                            // failure entry built from a copy of the first failure and, below, a
                            // success entry as well.
                            if (aPIResult.failures != null && aPIResult.failures.Count > 0) //将错误记录下来
                            {
                                FailureItem failureItem = new FailureItem();
                                failureItem.id = aPIResult.failures[0].id;
                                failureItem.code = aPIResult.failures[0].code;
                                failureItem.desc = aPIResult.failures[0].desc;
                                failureItem.message = aPIResult.failures[0].message;
                                AddFailureResult(ref result, item.UUID, GetFWType(EUploadDataType.MobileShortSublinks), failureItem);
                            }

                            // The branch above already guarantees this. Only the first success id
                            // is used, because each request is built from a single item.
                            if (body != null && body.success != null && body.success.Count > 0)
                            {
                                item.ID = body.success[0].id;
                                AddSuccessResult(ref result, item.UUID, item.ID, item.PlanUUID, item.PlanID, item.GroupUUID, item.GroupID);

                                //记录至CsvLog文件
                                csvLogHelper.AddWriteTask(item, EUploadDataType.MobileShortSublinks, ETagType.Add);

                                //内存数据变更
                                successDbHelper.AddTask(EUploadDataType.MobileShortSublinks, ETagType.Add, item.UUID, item.ID, item.PlanUUID, item.PlanID, item.GroupUUID, item.GroupID);
                            }
                        }
                    }
                    else
                    {
                        AddFailureResult(ref result, item.UUID, GetFWType(EUploadDataType.MobileShortSublinks), null);//数据格式不对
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
        /// Sends the IDs of all given items in one status request, so the batch succeeds or fails
        /// as a whole.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal UploadDataResult UpdateShortSublinkStatus(List<MMobileShortSublinks> datas)
        {
            UploadDataResult result = new UploadDataResult(EUploadDataType.MobileShortSublinks);
            try
            {
                APIResult<fengwuUpdateStatusByIdListRsp> aPIResult = new APIResult<fengwuUpdateStatusByIdListRsp>();
                FengwuService fengwuService = new FengwuService(authHeader);

                List<MMobileShortSublinks> list = datas;
                // Used as a set of IDs whose values repeat their keys. Items that share an ID are
                // therefore treated alike.
                ConcurrentDictionary<long, long> failedIds = new ConcurrentDictionary<long, long>();
                // BuildStatusRequest also appends a pause-change record to the Modfs of each item
                // whose Pause differs from PauseBak. This happens before the call is sent, so the
                // records stay even if the call fails.
                fengwuUpdateStatusByIdListReq req = BuildStatusRequest(list);
                if (req != null)
                {
                    // This overwrites the status that BuildStatusRequest took from the last item's
                    // Pause with a fixed localized value, so no item's Pause decides what is sent.
                    req.status = IBoxDBi.IBoxDBi_Offline_Temp.ReplaceElseConvertString(IBoxDBi.IBoxDBi_Offline_Temp.Language_en, Language.Language_fanyi_23e1a860);
                    // The request is logged before it is sent.
                    LogUploadRequest(IBoxDBi.IBoxDBi_Offline_Temp.ReplaceElseConvertString(IBoxDBi.IBoxDBi_Offline_Temp.Language_en, Language.Language_fanyi_b9vthzm23k), req);

                    aPIResult = fengwuService.updateStatusByIdList(req);
                    // A missing body or a FAIL status fails every item with the first reported
                    // failure. A returned body is not checked item by item.
                    if (aPIResult.body == null || aPIResult.status == ResultStatus.FAIL)
                    {
                        FailureItem failureItem = null;
                        if (aPIResult.failures != null && aPIResult.failures.Count > 0)
                        {
                            failureItem = aPIResult.failures[0];
                        }
                        foreach (var item in list)
                        {
                            failedIds[item.ID] = item.ID;
                        }
                        foreach (var item in list)
                        {
                            AddFailureResult(ref result, item.UUID, GetFWType(EUploadDataType.MobileShortSublinks), failureItem);
                        }
                    }
                }
                else
                {
                    // A null request means the list was empty or building the request threw. Every
                    // item is failed with no detail.
                    foreach (var item in datas)
                    {
                        failedIds[item.ID] = item.ID;

                        AddFailureResult(ref result, item.UUID, GetFWType(EUploadDataType.MobileShortSublinks), null);//数据格式不对
                    }
                }

                //除了请求状态异常，那么这里记统一记录成功
                foreach (var item in datas)
                {
                    // Items not in failedIds are reported as updated, which after a successful
                    // call is every item. Example: three items and a call that returns a body with
                    // a non-FAIL status give three success entries, three CSV tasks and three
                    // memory tasks.
                    if (!failedIds.ContainsKey(item.ID))
                    {
                        AddSuccessResult(ref result, item.UUID, item.ID, item.PlanUUID, 
                            item.PlanID, item.GroupUUID, item.GroupID);

                        //记录至CsvLog文件
                        csvLogHelper.AddWriteTask(item, EUploadDataType.MobileShortSublinks, ETagType.Update);

                        //内存数据变更
                        successDbHelper.AddTask(EUploadDataType.MobileShortSublinks, 
                            ETagType.Update, item.UUID, item.ID, item.PlanUUID, 
                            item.PlanID, item.GroupUUID, item.GroupID);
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
        /// Works in two phases. It first sends text and URL edits for changed items in one update
        /// call, then sends pause changes for items that did not fail, grouped by Pause value.
        /// Every item not marked failed is then reported as updated, including items with no change
        /// at all.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal UploadDataResult UpdateShortSublinks(List<MMobileShortSublinks> datas)
        {
            UploadDataResult result = new UploadDataResult(EUploadDataType.MobileShortSublinks);
            try
            {
                APIResult<fengwuUpdateRsp> aPIResult = new APIResult<fengwuUpdateRsp>();
                FengwuService fengwuService = new FengwuService(authHeader);

                ConcurrentDictionary<long, long> failedIds = new ConcurrentDictionary<long, long>();

                List<MMobileShortSublinks> lst_mod = new List<MMobileShortSublinks>(); //需要修改的数据

                foreach (var item in datas)
                {
                    // failedIds is still empty at this point, so every item is checked.
                    if (!failedIds.ContainsKey(item.ID))
                    {
                        // Compares each of the ten Text fields and ten Url fields with its Bak
                        // copy. The else-if chain stops at the first difference, so an item is
                        // added only once. Example: if only Url3 changed, Text1 to Text10, Url1
                        // and Url2 all match, Url3 differs, and the item is added.
                        if (item.Text1 != item.Text1Bak) lst_mod.Add(item);
                        else if (item.Text2 != item.Text2Bak) lst_mod.Add(item);
                        else if (item.Text3 != item.Text3Bak) lst_mod.Add(item);
                        else if (item.Text4 != item.Text4Bak) lst_mod.Add(item);
                        else if (item.Text5 != item.Text5Bak) lst_mod.Add(item);
                        else if (item.Text6 != item.Text6Bak) lst_mod.Add(item);
                        else if (item.Text7 != item.Text7Bak) lst_mod.Add(item);
                        else if (item.Text8 != item.Text8Bak) lst_mod.Add(item);
                        else if (item.Text9 != item.Text9Bak) lst_mod.Add(item);
                        else if (item.Text10 != item.Text10Bak) lst_mod.Add(item);

                        else if (item.Url1 != item.Url1Bak) lst_mod.Add(item);
                        else if (item.Url2 != item.Url2Bak) lst_mod.Add(item);
                        else if (item.Url3 != item.Url3Bak) lst_mod.Add(item);
                        else if (item.Url4 != item.Url4Bak) lst_mod.Add(item);
                        else if (item.Url5 != item.Url5Bak) lst_mod.Add(item);
                        else if (item.Url6 != item.Url6Bak) lst_mod.Add(item);
                        else if (item.Url7 != item.Url7Bak) lst_mod.Add(item);
                        else if (item.Url8 != item.Url8Bak) lst_mod.Add(item);
                        else if (item.Url9 != item.Url9Bak) lst_mod.Add(item);
                        else if (item.Url10 != item.Url10Bak) lst_mod.Add(item);
                    }
                }

                {//修改数据
                    // With no field edits the update call is skipped, and only the status phase
                    // can fail items.
                    if (lst_mod.Count > 0)
                    {
                        // Each item is sent with all its converted sublink data, not just the
                        // fields that changed.
                        List<fengwuUpdateItem> req = BuildUpdateItems6(lst_mod);
                        if (req != null && req.Count > 0)
                        {
                            aPIResult = fengwuService.update(req);
                            fengwuUpdateRsp body = aPIResult.body;
                            // A missing body or an empty success list fails the whole batch. Every
                            // sent id goes into failedIds, so the status phase skips those items.
                            if (body == null || body.success == null || body.success.Count == 0) //服务器异常
                            {
                                FailureItem failureItem = null;
                                if (aPIResult.failures != null && aPIResult.failures.Count > 0)
                                {
                                    failureItem = aPIResult.failures[0];
                                }
                                foreach (var item in req)
                                {
                                    failedIds[item.id] = item.id;
                                }
                                foreach (var item in lst_mod)
                                {
                                    AddFailureResult(ref result, item.UUID, GetFWType(EUploadDataType.MobileShortSublinks), failureItem);
                                }
                            }
                            else
                            {
                                // On a partial failure, the body's failures are matched back to
                                // items by id through a dictionary built from lst_mod. Every
                                // failure id must belong to this batch, because the indexer throws
                                // otherwise and the outer catch then ends the method.
                                if (body.failures != null && body.failures.Count > 0) //将错误记录下来
                                {
                                    ConcurrentDictionary<long, MMobileShortSublinks> cttr_tf = new ConcurrentDictionary<long, MMobileShortSublinks>();
                                    foreach (var item in lst_mod)
                                    {
                                        cttr_tf[item.ID] = item;
                                    }

                                    for (int i = 0; i < body.failures.Count; i++)
                                    {
                                        FailureItem atmp = body.failures[i];
                                        long key = (long)atmp.id;
                                        MMobileShortSublinks tmp = cttr_tf[key];
                                        FailureItem failureItem = new FailureItem();
                                        failureItem.id = atmp.id;
                                        failureItem.code = atmp.code;
                                        failureItem.desc = atmp.desc;
                                        failureItem.message = atmp.message;

                                        // Marking the item failed keeps it out of the status phase
                                        // and out of the final success loop.
                                        failedIds[tmp.ID] = tmp.ID;
                                        AddFailureResult(ref result, tmp.UUID, GetFWType(EUploadDataType.MobileShortSublinks), failureItem);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // lst_mod is non-empty here, so a null list can only come from an
                            // exception inside BuildUpdateItems6. All changed items fail with no
                            // detail.
                            foreach (var item in lst_mod)
                            {
                                failedIds[item.ID] = item.ID;
                                AddFailureResult(ref result, item.UUID, GetFWType(EUploadDataType.MobileShortSublinks), null);
                            }
                        }
                    }
                }

                {//状态数据
                    // Only items that survived the field update and whose Pause differs from
                    // PauseBak get a status call.
                    List<MMobileShortSublinks> lst_status = new List<MMobileShortSublinks>();
                    foreach (var item in datas)
                    {
                        if (!failedIds.ContainsKey(item.ID))
                        {
                            if (item.Pause != item.PauseBak)
                            {
                                lst_status.Add(item);
                            }
                        }
                    }
                    // Grouping by Pause lets each request carry a single status, because
                    // BuildStatusRequest keeps the status of the last item it sees. Example: if
                    // items A and C have Pause = x and B has Pause = y, two requests are sent, one
                    // for {A, C} and one for {B}.
                    foreach (List<MMobileShortSublinks> pauseGroup in lst_status.GroupBy(x => x.Pause).Select(g => g.ToList()))
                    {
                        fengwuUpdateStatusByIdListReq req = BuildStatusRequest(pauseGroup);
                        APIResult<fengwuUpdateStatusByIdListRsp> aPIResult2 = new APIResult<fengwuUpdateStatusByIdListRsp>();
                        // A null request marks nothing as failed, so those items still reach the
                        // success loop.
                        if (req != null)
                        {
                            aPIResult2 = fengwuService.updateStatusByIdList(req);
                            // A missing body or zero affected records fails the whole group.
                            if (aPIResult2.body == null || aPIResult2.body.affectedRecords == 0)
                            {
                                FailureItem failureItem = null;
                                // This reads aPIResult from the field-update phase, not
                                // aPIResult2. If that phase sent nothing, aPIResult is still the
                                // freshly constructed result.
                                if (aPIResult.failures != null && aPIResult.failures.Count > 0)
                                {
                                    failureItem = aPIResult.failures[0]; //需要和更新同一致，方便处理update服务端引用计数
                                }

                                foreach (var item2 in pauseGroup)
                                {
                                    failedIds[item2.ID] = item2.ID;
                                }

                                foreach (var item2 in pauseGroup)
                                {
                                    AddFailureResult(ref result, item2.UUID, GetFWType(EUploadDataType.MobileShortSublinks), failureItem);
                                }
                            }
                        }
                    }
                }

                //除了请求状态异常，那么这里记统一记录成功
                foreach (var item in datas)
                {
                    // Items with no field or Pause changes also reach this point and are reported
                    // as updated, with CSV and memory tasks queued for them.
                    if (!failedIds.ContainsKey(item.ID))
                    {
                        AddSuccessResult(ref result, item.UUID, item.ID, item.PlanUUID, 
                            item.PlanID, item.GroupUUID, item.GroupID);

                        //记录至CsvLog文件
                        csvLogHelper.AddWriteTask(item, EUploadDataType.MobileShortSublinks, ETagType.Update);

                        //内存数据变更
                        successDbHelper.AddTask(EUploadDataType.MobileShortSublinks, 
                            ETagType.Update, item.UUID, item.ID, item.PlanUUID, 
                            item.PlanID, item.GroupUUID, item.GroupID);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            return result;
        }

        

        #region 辅助方法

        /// <summary>
        /// Builds an add request for one item, targeting only its GroupID. It returns null for a
        /// null item or on any exception, and AddShortSublinks reports that as a failure with no
        /// detail.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private fengwuAddReq BuildAddRequest(MMobileShortSublinks c)
        {
            if (c == null)
            {
                return null;
            }
            try
            {

                fengwuAddReq fengwuAddReq = new fengwuAddReq();
                fengwuAddReq.groupIdList = new List<long>() { c.GroupID };
                List<fengwuSublinksItem> lst_s = BMobileShortSublinks.ConvertToAPIModel(c);
                // An item with no converted sublinks still gets a serialized empty list rather
                // than an unset field.
                if (lst_s != null && lst_s.Count > 0)
                {
                    fengwuAddReq.sublinks = MyJson.SerializeObject(lst_s);
                }
                else
                {
                    fengwuAddReq.sublinks = MyJson.SerializeObject(new List<fengwuSublinksItem>());
                }
                // The initial status comes from the item's own Pause through GetPause.
                fengwuAddReq.status = GetPause(c.Pause);
                return fengwuAddReq;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Maps each item to an update entry holding its ID and its full converted sublink list. It
        /// returns null for a null or empty input or on any exception, so a single bad item drops
        /// the whole batch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<fengwuUpdateItem> BuildUpdateItems6(List<MMobileShortSublinks> c)
        {
            if (c == null || c.Count == 0)
            {
                return null;
            }
            try
            {

                List<fengwuUpdateItem> lst = new List<fengwuUpdateItem>();
                foreach (var item in c)
                {
                    fengwuUpdateItem item2 = new fengwuUpdateItem();
                    item2.id = item.ID;
                    List<fengwuSublinksItem> lst_data = BMobileShortSublinks.ConvertToAPIModel(item);
                    item2.data = lst_data;
                    lst.Add(item2);
                }
                return lst;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Collects all item IDs into one request. The status is overwritten on each iteration, so
        /// the last item's Pause wins; callers either group items by Pause or overwrite the status
        /// afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private fengwuUpdateStatusByIdListReq BuildStatusRequest(List<MMobileShortSublinks> c)
        {
            if (c == null || c.Count == 0)
            {
                return null;
            }
            try
            {
                fengwuUpdateStatusByIdListReq fengwuUpdateStatusByIdListReq = new fengwuUpdateStatusByIdListReq();
                fengwuUpdateStatusByIdListReq.idList = new List<long>();
                foreach (var item in c)
                {
                    fengwuUpdateStatusByIdListReq.idList.Add(item.ID);
                    fengwuUpdateStatusByIdListReq.status = GetPause(item.Pause);
                    // Each call appends a change record to item.Modfs, so calling it twice for the
                    // same item records the change twice.
                    if (item.Pause != item.PauseBak)
                    {
                        item.Modfs.Add(new Domain.Common.ModfColumn
                        {
                            ColumnBefore = GetPauseDes(item.PauseBak),
                            ColumnAfter = GetPauseDes(item.Pause),
                            Column = IBoxDBi.IBoxDBi_Offline_Temp.ReplaceElseConvertString(IBoxDBi.IBoxDBi_Offline_Temp.Language_en, Language.Language_fanyi_09y71b9j7h21td4),
                        });
                    }
                }
                return fengwuUpdateStatusByIdListReq;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        #endregion

    }
}
