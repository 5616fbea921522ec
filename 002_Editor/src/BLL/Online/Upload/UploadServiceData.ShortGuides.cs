/*
 * Uploads short guide records to a remote service through FengwuService in three ways: adding new
 * records one at a time, pushing one fixed status for a batch, and sending changed fields followed
 * by pause-status changes. Each upload method builds an UploadDataResult and turns every item into
 * failure or success entries through AddFailureResult and AddSuccessResult. Successes also queue a
 * CSV log write and a success-database task. PushPauseStatus and UpdateShortGuides collect failed
 * IDs in a dictionary, and each item whose ID is absent at the end counts as a success. The
 * private builders return null on empty input or on an exception, and callers then mark every
 * affected item as failed without failure details.
 */
using App.Logging;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Common.Upload;
using Editor.Domain.EditorDB;
using Privonex.qh360api.Api;
using Privonex.qh360api.Common;
using Privonex.qh360api.Model.MFenwuInfo;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;


namespace Editor.BLL.Online.Upload
{
    public partial class UploadServiceData
    {
        

        #region 图文指南


        /// <summary>
        /// 上传图文指南
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal UploadDataResult AddShortGuides(List<MShortGuides> c)
        {
            // The result is returned even when the catch block runs, so entries added before an
            // exception stay in it.
            UploadDataResult result = new UploadDataResult(EUploadDataType.ShortGuides);
            try
            {
                APIResult<fengwuAddRsp> res = new APIResult<fengwuAddRsp>();
                // One service instance, built from authHeader, sends the request for every item in
                // the list.
                FengwuService service = new FengwuService(this.authHeader);
                //创建
                foreach (MShortGuides u in c)
                {
                    // BuildAddRequest returns null for a null item or when conversion throws, and
                    // that case goes to the failure branch near the end of the loop with no
                    // FailureItem.
                    fengwuAddReq req = this.BuildAddRequest(u);
                    if (req != null)
                    {
                        // Items are added one request at a time, so one item's failure does not
                        // stop the items after it.
                        res = service.add(req, 0);
                        // An add counts as failed when there is no body or the body lists no
                        // success entries. The first reported failure, if any, is attached as the
                        // detail.
                        if (res.body == null || res.body.success == null || res.body.success.Count == 0)
                        {
                            //失败后才返回，成功后不返回
                            FailureItem fi = null;
                            if (res.failures != null && res.failures.Count > 0)
                            {
                                //保存上传上去的失败结果
                                fi = res.failures[0];
                            }
                            AddFailureResult(ref result, u.UUID, GetFWType(EUploadDataType.ShortGuides), fi);
                        }
                        else
                        {
                            // A response can carry both successes and failures. The first failure
                            // is then copied into a new FailureItem and recorded, and the item
                            // still gets its success entry below, so it can appear in both lists.
                            if (res.failures != null && res.failures.Count > 0)
                            {
                                //保存上传上去的失败结果
                                FailureItem tempV = new FailureItem();
                                tempV.id = res.failures[0].id;
                                tempV.code = res.failures[0].code;
                                tempV.desc = res.failures[0].desc;
                                tempV.message = res.failures[0].message;
                                AddFailureResult(ref result, u.UUID, GetFWType(EUploadDataType.ShortGuides), tempV);
                            }
                            //保存入库成功时候的ID

                            if (res.body != null && res.body.success != null && res.body.success.Count > 0)
                            {
                                // The ID assigned by the server is written back onto the model
                                // before the result, CSV log and success database receive it, so
                                // all three store the new ID.
                                u.ID = res.body.success[0].id;
                                AddSuccessResult(ref result, u.UUID, u.ID, u.PlanUUID, u.PlanID, u.GroupUUID, u.GroupID);
                                this.csvLogHelper.AddWriteTask(u, EUploadDataType.ShortGuides, ETagType.Add);
                                this.successDbHelper.AddTask(EUploadDataType.ShortGuides, ETagType.Add, u.UUID, u.ID, u.PlanUUID, u.PlanID, u.GroupUUID, u.GroupID);
                            }
                        }
                    }
                    else
                    {
                        AddFailureResult(ref result, u.UUID, GetFWType(EUploadDataType.ShortGuides), null);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception stops the loop, so items after the one that threw get neither a
                // success nor a failure entry.
                LogContext.GetLogger().Print.Error(ex);
            }
            return result;
        }

        /// <summary>
        /// 上传图文指南
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal UploadDataResult PushPauseStatus(List<MShortGuides> c)
        {
            UploadDataResult result = new UploadDataResult(EUploadDataType.ShortGuides);
            try
            {

                APIResult<fengwuUpdateStatusByIdListRsp> res = new APIResult<fengwuUpdateStatusByIdListRsp>();
                FengwuService service = new FengwuService(this.authHeader);
                //批量更新状态
                List<MShortGuides> items = c;
                // IDs recorded here mark failed items. The final loop reports as successes only
                // the items whose ID is missing from this dictionary.
                ConcurrentDictionary<long, long> dic = new ConcurrentDictionary<long, long>();
                // Besides building the ID list, the builder appends a pause change record to Modfs
                // for each item whose Pause differs from PauseBak. The status it sets is then
                // replaced by a fixed value from the string table, so every item receives that
                // same status.
                fengwuUpdateStatusByIdListReq req = this.convertToUpdateStatusByIdListReq(items);
                if (req != null)
                {
                    req.status = StringTable.StringTable.Get(55252);
                }

                //更新状态
                if (req != null)
                {
                    // The request is logged under a string-table label before it is sent.
                    this.LogUploadRequest(StringTable.StringTable.Get(55352), req);

                    res = service.updateStatusByIdList(req);

                    // Failure is judged on the whole batch: a missing body or a failure status
                    // marks every item as failed with the same first failure detail. Any other
                    // response marks them all as successes, whatever the number of affected
                    // records.
                    if (res.body == null || res.status == ResultStatus.failure)
                    {
                        FailureItem fi = null;
                        if (res.failures != null && res.failures.Count > 0)
                        {
                            //保存上传上去的失败结果
                            fi = res.failures[0];
                        }
                        // items refers to the same list as c, so this loop and the next one cover
                        // the same models.
                        foreach (MShortGuides u in items)
                        {
                            dic[u.ID] = u.ID;
                        }
                        foreach (MShortGuides u in c)
                        {
                            AddFailureResult(ref result, u.UUID, GetFWType(EUploadDataType.ShortGuides), fi);
                        }
                    }
                }
                else
                {
                    // A null request means the list was empty or conversion threw, and every item
                    // is failed without detail.
                    foreach (MShortGuides u in c)
                    {
                        dic[u.ID] = u.ID;
                        AddFailureResult(ref result, u.UUID, GetFWType(EUploadDataType.ShortGuides), null);
                    }
                }
                // Items share an entry in the dictionary when they share an ID, so one failure
                // under an ID marks every item with that ID as failed.
                foreach (MShortGuides u in c)
                {
                    if (!dic.ContainsKey(u.ID))
                    {
                        AddSuccessResult(ref result, u.UUID, u.ID, u.PlanUUID, u.PlanID, u.GroupUUID, u.GroupID);
                        this.csvLogHelper.AddWriteTask(u, EUploadDataType.ShortGuides, ETagType.Update);
                        this.successDbHelper.AddTask(EUploadDataType.ShortGuides, ETagType.Update, u.UUID, u.ID, u.PlanUUID, u.PlanID, u.GroupUUID, u.GroupID);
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
        /// 更新短图文的特定字段
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal UploadDataResult UpdateShortGuides(List<MShortGuides> c)
        {
            UploadDataResult result = new UploadDataResult(EUploadDataType.ShortGuides);
            try
            {
                APIResult<fengwuUpdateRsp> res = new APIResult<fengwuUpdateRsp>();
                FengwuService service = new FengwuService(this.authHeader);
                // One dictionary of failed IDs serves both phases, so an item whose field update
                // fails is left out of the status phase and never reported as a success.
                ConcurrentDictionary<long, long> dic = new ConcurrentDictionary<long, long>();
                List<MShortGuides> cc = new List<MShortGuides>();
                foreach (MShortGuides u in c)
                {
                    if (dic.ContainsKey(u.ID))
                    {
                        continue;
                    }
                    // An item is queued once if any of its 36 title, text or URL values differs
                    // from its Bak copy. The else-if chain stops at the first difference, so an
                    // item whose only change is Url23 passes every earlier equal pair and is added
                    // once in the Url23 branch.
                    if (u.Title1 != u.Title1Bak)
                    {
                        cc.Add(u);
                    }
                    else if (u.Title2 != u.Title2Bak)
                    {
                        cc.Add(u);
                    }
                    else if (u.Title3 != u.Title3Bak)
                    {
                        cc.Add(u);
                    }
                    else if (u.Title4 != u.Title4Bak)
                    {
                        cc.Add(u);
                    }
                    else if (u.Text11 != u.Text11Bak)
                    {
                        cc.Add(u);
                    }
                    else if (u.Text12 != u.Text12Bak)
                    {
                        cc.Add(u);
                    }
                    else if (u.Text13 != u.Text13Bak)
                    {
                        cc.Add(u);
                    }
                    else if (u.Text14 != u.Text14Bak)
                    {
                        cc.Add(u);
                    }
                    else if (u.Text21 != u.Text21Bak)
                    {
                        cc.Add(u);
                    }
                    else if (u.Text22 != u.Text22Bak)
                    {
                        cc.Add(u);
                    }
                    else if (u.Text23 != u.Text23Bak)
                    {
                        cc.Add(u);
                    }
                    else if (u.Text24 != u.Text24Bak)
                    {
                        cc.Add(u);
                    }
                    else if (u.Text31 != u.Text31Bak)
                    {
                        cc.Add(u);
                    }
                    else if (u.Text32 != u.Text32Bak)
                    {
                        cc.Add(u);
                    }
                    else if (u.Text33 != u.Text33Bak)
                    {
                        cc.Add(u);
                    }
                    else if (u.Text34 != u.Text34Bak)
                    {
                        cc.Add(u);
                    }
                    else if (u.Text41 != u.Text41Bak)
                    {
                        cc.Add(u);
                    }
                    else if (u.Text42 != u.Text42Bak)
                    {
                        cc.Add(u);
                    }
                    else if (u.Text43 != u.Text43Bak)
                    {
                        cc.Add(u);
                    }
                    else if (u.Text44 != u.Text44Bak)
                    {
                        cc.Add(u);
                    }
                    else if (u.Url11 != u.Url11Bak)
                    {
                        cc.Add(u);
                    }
                    else if (u.Url12 != u.Url12Bak)
                    {
                        cc.Add(u);
                    }
                    else if (u.Url13 != u.Url13Bak)
                    {
                        cc.Add(u);
                    }
                    else if (u.Url14 != u.Url14Bak)
                    {
                        cc.Add(u);
                    }
                    else if (u.Url21 != u.Url21Bak)
                    {
                        cc.Add(u);
                    }
                    else if (u.Url22 != u.Url22Bak)
                    {
                        cc.Add(u);
                    }
                    else if (u.Url23 != u.Url23Bak)
                    {
                        cc.Add(u);
                    }
                    else if (u.Url24 != u.Url24Bak)
                    {
                        cc.Add(u);
                    }
                    else if (u.Url31 != u.Url31Bak)
                    {
                        cc.Add(u);
                    }
                    else if (u.Url32 != u.Url32Bak)
                    {
                        cc.Add(u);
                    }
                    else if (u.Url33 != u.Url33Bak)
                    {
                        cc.Add(u);
                    }
                    else if (u.Url34 != u.Url34Bak)
                    {
                        cc.Add(u);
                    }
                    else if (u.Url41 != u.Url41Bak)
                    {
                        cc.Add(u);
                    }
                    else if (u.Url42 != u.Url42Bak)
                    {
                        cc.Add(u);
                    }
                    else if (u.Url43 != u.Url43Bak)
                    {
                        cc.Add(u);
                    }
                    else if (u.Url44 != u.Url44Bak)
                    {
                        cc.Add(u);
                    }
                }
                // When no field changed, the update call is skipped and the method goes straight
                // to the status phase.
                if (cc.Count > 0)
                {
                    List<MShortGuides> changedItems = cc;
                    // A null or empty conversion result goes to the else branch below, which fails
                    // every changed item without detail.
                    List<fengwuUpdateItem> p = this.convertToUpdateReq(changedItems);
                    if (p != null && p.Count > 0)
                    {
                        // All changed items go to the server in a single update request.
                        res = service.update(p);
                        fengwuUpdateRsp body = res.body;
                        // A missing body or an empty success list fails the whole batch. The IDs
                        // from the request items are recorded, and each changed model gets a
                        // failure entry carrying the first reported failure.
                        if (body == null || body.success == null || body.success.Count == 0)
                        {
                            FailureItem fi = null;
                            if (res.failures != null && res.failures.Count > 0)
                            {
                                //保存上传上去的失败结果
                                fi = res.failures[0];
                            }
                            foreach (fengwuUpdateItem u in p)
                            {
                                dic[u.id] = u.id;
                            }
                            foreach (MShortGuides u in cc)
                            {
                                AddFailureResult(ref result, u.UUID, GetFWType(EUploadDataType.ShortGuides), fi);
                            }
                        }
                        else if (body.failures != null && body.failures.Count > 0)
                        {
                            ConcurrentDictionary<long, MShortGuides> failureIdDic = new ConcurrentDictionary<long, MShortGuides>();
                            foreach (MShortGuides u in cc)
                            {
                                failureIdDic[u.ID] = u;
                            }
                            for (int x = 0; x < body.failures.Count; x++)
                            {
                                FailureItem vvv = body.failures[x];
                                long uID = vvv.id;
                                MShortGuides u = failureIdDic[uID];
                                // 保存上传上去的失败结果
                                FailureItem fi = new FailureItem();
                                fi.id = vvv.id;
                                fi.code = vvv.code;
                                fi.desc = vvv.desc;
                                fi.message = vvv.message;
                                dic[u.ID] = u.ID;
                                AddFailureResult(ref result, u.UUID, GetFWType(EUploadDataType.ShortGuides), fi);
                            }
                        }
                    }
                    else
                    {
                        foreach (MShortGuides u in cc)
                        {
                            dic[u.ID] = u.ID;
                            AddFailureResult(ref result, u.UUID, GetFWType(EUploadDataType.ShortGuides), null);
                        }
                    }
                }
                //批量更新状态
                List<MShortGuides> items = new List<MShortGuides>();
                // The status phase takes only items that have not failed so far and whose Pause
                // differs from PauseBak.
                foreach (MShortGuides u in c)
                {
                    if (dic.ContainsKey(u.ID))
                    {
                        continue;
                    }
                    if (u.Pause != u.PauseBak)
                    {
                        items.Add(u);
                    }
                }
                // Grouping by Pause gives each request a single status value, because the builder
                // sets status from the items' Pause. For example, paused A and B with unpaused C
                // become the two requests [A, B] and [C].
                foreach (List<MShortGuides> batch in items.GroupBy(x => x.Pause).Select(g => g.ToList()))
                {
                    fengwuUpdateStatusByIdListReq req = this.convertToUpdateStatusByIdListReq(batch);
                    APIResult<fengwuUpdateStatusByIdListRsp> fw = new APIResult<fengwuUpdateStatusByIdListRsp>();
                    //更新状态
                    if (req != null)
                    {
                        fw = service.updateStatusByIdList(req);
                        // A missing body or zero affected records fails the whole group with the
                        // first failure detail. Any non-zero count counts as success for every
                        // item in the group.
                        if (fw.body == null || fw.body.affectedRecords == 0)
                        {
                            FailureItem fi = null;
                            if (fw.failures != null && fw.failures.Count > 0)
                            {
                                //保存上传上去的失败结果
                                fi = fw.failures[0];
                            }
                            foreach (MShortGuides u in batch)
                            {
                                dic[u.ID] = u.ID;
                            }
                            foreach (MShortGuides u in batch)
                            {
                                AddFailureResult(ref result, u.UUID, GetFWType(EUploadDataType.ShortGuides), fi);
                            }
                        }
                    }
                }
                // Items that changed nothing, in either their fields or Pause, are never added to
                // the dictionary, so they are also reported as update successes here.
                foreach (MShortGuides u in c)
                {
                    if (!dic.ContainsKey(u.ID))
                    {
                        AddSuccessResult(ref result, u.UUID, u.ID, u.PlanUUID, u.PlanID, u.GroupUUID, u.GroupID);
                        this.csvLogHelper.AddWriteTask(u, EUploadDataType.ShortGuides, ETagType.Update);
                        this.successDbHelper.AddTask(EUploadDataType.ShortGuides, ETagType.Update, u.UUID, u.ID, u.PlanUUID, u.PlanID, u.GroupUUID, u.GroupID);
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
        /// 转换申请
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private fengwuAddReq BuildAddRequest(MShortGuides c)
        {
            // A null model yields a null request, which AddShortGuides records as a failure.
            if (c == null)
            {
                return null;
            }
            try
            {
                fengwuAddReq res = new fengwuAddReq();
                
                // The new record is attached to a single group, the model's GroupID.
                res.groupIdList = new List<long>(){ c.GroupID };
                // short_guides is sent as a JSON string. When conversion gives null or an empty
                // list, an empty JSON array is serialized, so the field is always set.
                List<fengwuShortGuidesItem> items = BShortGuides.ConvertToAPIModel(c);
                if (items != null && items.Count > 0)
                {
                    res.short_guides = Pro.Common.MyJson.SerializeObject(items);
                }
                else
                {
                    res.short_guides = Pro.Common.MyJson.SerializeObject(new List<fengwuShortGuidesItem>());
                }
                // The initial status comes from the model's Pause through GetPause.
                res.status = this.GetPause(c.Pause);
                return res;
            }
            catch (Exception ex)
            {
                // A conversion exception is logged and turned into null, so the caller fails that
                // item instead of stopping the whole loop.
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        #region 新的


        /// <summary>
        /// 转换申请2
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private List<fengwuUpdateItem> convertToUpdateReq(List<MShortGuides> c)
        {
            // Null or empty input returns null, which UpdateShortGuides treats as a failure for
            // every changed item.
            if (c == null || c.Count == 0)
            {
                return null;
            }
            try
            {
                List<fengwuUpdateItem> res = new List<fengwuUpdateItem>();
                foreach (MShortGuides u in c)
                {
                    // Each model becomes one update item keyed by its current ID. Unlike the add
                    // request, the converted list is assigned directly rather than serialized to a
                    // string. The output keeps the order of the input.
                    fengwuUpdateItem item = new fengwuUpdateItem();
                    item.id = u.ID;
                    List<fengwuShortGuidesItem> items = BShortGuides.ConvertToAPIModel(u);
                    item.data = items;
                    res.Add(item);
                }
                return res;
            }
            catch (Exception ex)
            {
                // An exception during any item discards the whole list, so no partial request is
                // sent.
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        #endregion

        /// <summary>
        /// 转换更新短图文状态
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private fengwuUpdateStatusByIdListReq convertToUpdateStatusByIdListReq(List<MShortGuides> c)
        {
            if (c == null || c.Count == 0)
            {
                return null;
            }
            try
            {
                // A null return from this builder, for empty input or an exception, makes callers
                // fail the items concerned.
                fengwuUpdateStatusByIdListReq res = new fengwuUpdateStatusByIdListReq();
                res.idList = new List<long>();
                foreach (MShortGuides u in c)
                {
                    res.idList.Add(u.ID);
                    // status is overwritten on each item, so the last item's Pause decides it.
                    // UpdateShortGuides groups items by Pause and PushPauseStatus replaces the
                    // value afterwards, so neither relies on mixed values.
                    res.status = this.GetPause(u.Pause);
                    // The change record stores readable before and after values from GetPauseDes
                    // under a column label from the string table. It is appended each time the
                    // builder runs on a changed item.
                    if (u.Pause != u.PauseBak)
                    {
                        u.Modfs.Add(new ModfColumn { ColumnBefore = this.GetPauseDes(u.PauseBak), ColumnAfter = this.GetPauseDes(u.Pause), Column = StringTable.StringTable.Get(54878) });
                    }
                }
                return res;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 添加上传错误项
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddErrorItem(ref UploadDataResult result, long uuid, string name, long code, string desc)
        {
            try
            {
                // The lock on syncLock keeps concurrent callers from adding to ErrorItems at the
                // same moment.
                lock (this.syncLock)
                {
                    UploadWorkErrorItem item = new UploadWorkErrorItem();
                    item.Code = code;
                    // The data type label comes from the attribute data bound to the result's
                    // UploadDataType. It and the other strings pass through
                    // stringReference.GetReference before they are stored.
                    item.DataType = this.stringReference.GetReference(Editor.Domain.Common.EnumExtensions.GetAttachBinderData(result.UploadDataType));
                    item.Desc = this.stringReference.GetReference(desc);
                    item.Name = this.stringReference.GetReference(name);
                    item.Uuid = uuid;
                    result.ErrorItems.Add(item);
                }
            }
            catch (Exception ex)
            {
                // An exception is logged and swallowed, so the error item is simply not added and
                // the caller continues.
                LogContext.GetLogger().Print.Error(ex);
            }
        }



        #endregion
    }
}
