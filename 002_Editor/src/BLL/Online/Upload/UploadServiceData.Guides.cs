/*
 * Sends edited guide records (MGuides) to the remote service through FengwuService and turns each
 * call's outcome into per-item entries in an UploadDataResult. UploadGuidesStatus sends one
 * status-by-ID-list call for a whole batch. UploadGuidesChanges first sends content updates for
 * items whose fields differ from their stored backup copies, then sends status calls for items
 * whose Pause differs from PauseBak, grouped by Pause value. Both methods record each failed ID in
 * a local map, and only items left out of that map are reported as successes and queued for the
 * CSV log and the success database writer. The private Build helpers turn MGuides into request
 * objects and return null on empty input or on any exception, and the callers treat that null as
 * failure of the whole batch.
 */
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.Common.Upload;
using Editor.Domain.EditorDB;
using Privonex.qh360api.Api;
using Privonex.qh360api.Common;
using Privonex.qh360api.Model.MFenwuInfo;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Editor.BLL.Online.Upload
{
    /// <summary>
    /// 上传任务-服务器数据操作类
    /// </summary>
    public partial class UploadServiceData
    {
        #region 上传数据到服务器
        /// <summary>
        /// 新增的数据上传到服务器
        /// </summary>
        /// <param name="upData"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal UploadDataResult UploadGuidesStatus(List<Editor.Domain.EditorDB.MGuides> upData)
        {
            // The result collects one entry per guide, success or failure, and is returned even
            // when an exception is caught below, so the caller gets whatever entries were added
            // before it.
            UploadDataResult data = new UploadDataResult(EUploadDataType.Guides);
            #region
            try
            {
                APIResult<fengwuUpdateStatusByIdListRsp> result = new APIResult<fengwuUpdateStatusByIdListRsp>();
                FengwuService fengwuService = new FengwuService(authHeader);

                // Keys are guide IDs already reported as failed, and the final loop treats every
                // ID missing from this map as a success. Key and value hold the same ID, so the
                // map works as a set.
                ConcurrentDictionary<long, long> uploadedData = new ConcurrentDictionary<long, long>();

                // Returns null only for an empty list or when building throws. In both cases every
                // item goes through the else branch as a failure with no failure detail.
                fengwuUpdateStatusByIdListReq fw3 = BuildStatusRequest6(upData);
                if (fw3 != null)
                {
                    // This overrides the per-item status that BuildStatusRequest6 set, so every ID
                    // in this call is sent as paused.
                    fw3.status = GetPause(EPause.pause);
                    // The request is logged under this label before the call, so the log shows
                    // what was sent even if the call throws.
                    LogUploadRequest("GuidesNewUploadServerData", fw3);
                    result = fengwuService.updateStatusByIdList(fw3);

                    // A missing body or an Error status fails the whole batch. Any other outcome
                    // counts every item as a success, because this response is not checked per ID.
                    if (result.body == null || result.status == ResultStatus.Error)//发生错误或者无返回值
                    {
                        // Only the first failure in the API result is kept and attached to every
                        // item, so all items in the batch share one reason. It stays null when the
                        // result carries none.
                        FailureItem failure = null;
                        if (result.failures != null && result.failures.Count > 0)
                        {
                            failure = result.failures[0];
                        }
                        // Marking the IDs is what keeps these items out of the success loop below.
                        foreach (var item in upData)
                        {
                            uploadedData[item.ID] = item.ID;
                        }
                        foreach (var item in upData)
                        {
                            this.AddFailureResult(ref data, item.UUID, GetFWType(EUploadDataType.Guides), failure);
                        }
                    }
                }
                else
                {
                    // Failures are recorded with a null FailureItem, so these entries carry no
                    // server code or message.
                    foreach (var item in upData)
                    {
                        uploadedData[item.ID] = item.ID;
                        this.AddFailureResult(ref data, item.UUID, GetFWType(EUploadDataType.Guides), null);
                    }
                }

                //还没有被上传的数据,用data更新/新增
                foreach (var item in upData)
                {
                    // Example: for IDs 1, 2 and 3 with no failure, the map is empty and all three
                    // get a success entry, a CSV write task and a success-database task tagged
                    // Update.
                    if (!uploadedData.ContainsKey(item.ID))
                    {
                        AddSuccessResult(ref data, item.UUID, item.ID, item.PlanUUID, item.PlanID, item.GroupUUID, item.GroupID);

                        // Both helpers are fed here, per item and only for successes, so failed
                        // items never reach either one.
                        csvLogHelper.AddWriteTask(item, EUploadDataType.Guides, Editor.Domain.CommEnum.ETagType.Update);

                        successDbHelper.AddTask(EUploadDataType.Guides, ETagType.Update, item.UUID, item.ID,
                            item.PlanUUID, item.PlanID, item.GroupUUID, item.GroupID);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception ends processing early and is only logged. Items not yet reached get
                // no entry at all in the returned result.
                LogContext.GetLogger().Print.Error(ex);
            }
            #endregion
            return data;
        }

        /// <summary>
        /// 修改的数据上传到服务器
        /// </summary>
        /// <param name="upData"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal UploadDataResult UploadGuidesChanges(List<Editor.Domain.EditorDB.MGuides> upData)
        {
            UploadDataResult data = new UploadDataResult(EUploadDataType.Guides);
            #region
            try
            {
                APIResult<fengwuUpdateRsp> result = new APIResult<fengwuUpdateRsp>();
                FengwuService fengwuService = new FengwuService(authHeader);

                ConcurrentDictionary<long, long> uploadedData = new ConcurrentDictionary<long, long>();

                // Collects items whose content changed. The checks below compare each field with
                // its Bak copy and stop at the first difference, so an item is added at most once.
                // An item whose only change is Pause is not added here and is handled in the
                // status stage.
                List<Editor.Domain.EditorDB.MGuides> upData1 = new List<Editor.Domain.EditorDB.MGuides>();
                foreach (var item in upData)
                {
                    if (uploadedData.ContainsKey(item.ID)) { continue; }//已上传
                    // If every field matches its backup, the item falls through without being sent
                    // or marked, so it is reported as a success at the end.
                    if (item.Title1 != item.Title1Bak) { upData1.Add(item); continue; }
                    if (item.Title2 != item.Title2Bak) { upData1.Add(item); continue; }
                    if (item.Title3 != item.Title3Bak) { upData1.Add(item); continue; }
                    if (item.Text11 != item.Text11Bak) { upData1.Add(item); continue; }
                    if (item.Text12 != item.Text12Bak) { upData1.Add(item); continue; }
                    if (item.Text13 != item.Text13Bak) { upData1.Add(item); continue; }
                    if (item.Text14 != item.Text14Bak) { upData1.Add(item); continue; }
                    if (item.Text15 != item.Text15Bak) { upData1.Add(item); continue; }
                    if (item.Text16 != item.Text16Bak) { upData1.Add(item); continue; }
                    if (item.Text17 != item.Text17Bak) { upData1.Add(item); continue; }
                    if (item.Text18 != item.Text18Bak) { upData1.Add(item); continue; }
                    if (item.Text19 != item.Text19Bak) { upData1.Add(item); continue; }
                    if (item.Text110 != item.Text110Bak) { upData1.Add(item); continue; }
                    if (item.Text21 != item.Text21Bak) { upData1.Add(item); continue; }
                    if (item.Text22 != item.Text22Bak) { upData1.Add(item); continue; }
                    if (item.Text23 != item.Text23Bak) { upData1.Add(item); continue; }
                    if (item.Text24 != item.Text24Bak) { upData1.Add(item); continue; }
                    if (item.Text25 != item.Text25Bak) { upData1.Add(item); continue; }
                    if (item.Text26 != item.Text26Bak) { upData1.Add(item); continue; }
                    if (item.Text27 != item.Text27Bak) { upData1.Add(item); continue; }
                    if (item.Text28 != item.Text28Bak) { upData1.Add(item); continue; }
                    if (item.Text29 != item.Text29Bak) { upData1.Add(item); continue; }
                    if (item.Text210 != item.Text210Bak) { upData1.Add(item); continue; }
                    if (item.Text31 != item.Text31Bak) { upData1.Add(item); continue; }
                    if (item.Text32 != item.Text32Bak) { upData1.Add(item); continue; }
                    if (item.Text33 != item.Text33Bak) { upData1.Add(item); continue; }
                    if (item.Text34 != item.Text34Bak) { upData1.Add(item); continue; }
                    if (item.Text35 != item.Text35Bak) { upData1.Add(item); continue; }
                    if (item.Text36 != item.Text36Bak) { upData1.Add(item); continue; }
                    if (item.Text37 != item.Text37Bak) { upData1.Add(item); continue; }
                    if (item.Text38 != item.Text38Bak) { upData1.Add(item); continue; }
                    if (item.Text39 != item.Text39Bak) { upData1.Add(item); continue; }
                    if (item.Text310 != item.Text310Bak) { upData1.Add(item); continue; }
                    if (item.Url11 != item.Url11Bak) { upData1.Add(item); continue; }
                    if (item.Url12 != item.Url12Bak) { upData1.Add(item); continue; }
                    if (item.Url13 != item.Url13Bak) { upData1.Add(item); continue; }
                    if (item.Url14 != item.Url14Bak) { upData1.Add(item); continue; }
                    if (item.Url15 != item.Url15Bak) { upData1.Add(item); continue; }
                    if (item.Url16 != item.Url16Bak) { upData1.Add(item); continue; }
                    if (item.Url17 != item.Url17Bak) { upData1.Add(item); continue; }
                    if (item.Url18 != item.Url18Bak) { upData1.Add(item); continue; }
                    if (item.Url19 != item.Url19Bak) { upData1.Add(item); continue; }
                    if (item.Url110 != item.Url110Bak) { upData1.Add(item); continue; }
                    if (item.Url21 != item.Url21Bak) { upData1.Add(item); continue; }
                    if (item.Url22 != item.Url22Bak) { upData1.Add(item); continue; }
                    if (item.Url23 != item.Url23Bak) { upData1.Add(item); continue; }
                    if (item.Url24 != item.Url24Bak) { upData1.Add(item); continue; }
                    if (item.Url25 != item.Url25Bak) { upData1.Add(item); continue; }
                    if (item.Url26 != item.Url26Bak) { upData1.Add(item); continue; }
                    if (item.Url27 != item.Url27Bak) { upData1.Add(item); continue; }
                    if (item.Url28 != item.Url28Bak) { upData1.Add(item); continue; }
                    if (item.Url29 != item.Url29Bak) { upData1.Add(item); continue; }
                    if (item.Url210 != item.Url210Bak) { upData1.Add(item); continue; }
                    if (item.Url31 != item.Url31Bak) { upData1.Add(item); continue; }
                    if (item.Url32 != item.Url32Bak) { upData1.Add(item); continue; }
                    if (item.Url33 != item.Url33Bak) { upData1.Add(item); continue; }
                    if (item.Url34 != item.Url34Bak) { upData1.Add(item); continue; }
                    if (item.Url35 != item.Url35Bak) { upData1.Add(item); continue; }
                    if (item.Url36 != item.Url36Bak) { upData1.Add(item); continue; }
                    if (item.Url37 != item.Url37Bak) { upData1.Add(item); continue; }
                    if (item.Url38 != item.Url38Bak) { upData1.Add(item); continue; }
                    if (item.Url39 != item.Url39Bak) { upData1.Add(item); continue; }
                    if (item.Url310 != item.Url310Bak) { upData1.Add(item); continue; }
                }

                // When no content changed, no update call is made and the method moves straight to
                // the pause stage.
                if (upData1.Count > 0)
                {
                    // Null means BuildUpdateItems threw or got an empty list. In that case no
                    // content call is made and the items are marked failed.
                    List<fengwuUpdateItem> fw3 = BuildUpdateItems(upData1);
                    if (fw3 != null && fw3.Count > 0)
                    {
                        // A single update call carries every changed item. Its response is checked
                        // below for a success list and a per-ID failure list.
                        result = fengwuService.update(fw3);
                        fengwuUpdateRsp rsp = result.body;
                        // A null body, a null success list or an empty success list fails the
                        // whole batch, whatever the failures list holds.
                        if (rsp == null //发生错误以及没有返回
                            || rsp.success == null || rsp.success.Count == 0)
                        {
                            // As in UploadGuidesStatus, only the first failure is kept and shared
                            // by all items.
                            FailureItem failure = null;
                            if (result.failures != null && result.failures.Count > 0)
                            {
                                failure = result.failures[0];
                            }
                            // BuildUpdateItems builds one entry per guide with id set to the
                            // guide's ID, so marking by request id marks the same IDs as upData1.
                            foreach (var item in fw3)
                            {
                                uploadedData[item.id] = item.id;
                            }
                            foreach (var item in upData1)
                            {
                                this.AddFailureResult(ref data, item.UUID, GetFWType(EUploadDataType.Guides), failure);
                            }
                        }
                        else
                        {
                            // When at least one ID succeeded, only the IDs listed in rsp.failures
                            // are marked failed. Every other changed item stays unmarked and can
                            // go on to the pause stage.
                            if (rsp.failures != null && rsp.failures.Count > 0)
                            {
                                // Maps guide ID to guide so that each failure's id can be turned
                                // back into the guide's UUID. A later item with the same ID
                                // replaces an earlier one.
                                ConcurrentDictionary<long, MGuides> upData1Set = new ConcurrentDictionary<long, MGuides>();
                                foreach (var item in upData1)
                                {
                                    upData1Set[item.ID] = item;
                                }

                                for (int i = 0; i < rsp.failures.Count; i++)
                                {
                                    var curF = rsp.failures[i];
                                    long curFID = curF.id;
                                    MGuides curGuides = upData1Set[curFID];
                                    // Each response failure is copied field by field, so each
                                    // failed guide keeps its own code, desc and message, unlike
                                    // the whole-batch case above.
                                    FailureItem failureItem = new FailureItem();
                                    failureItem.id = curF.id;
                                    failureItem.code = curF.code;
                                    failureItem.desc = curF.desc;
                                    failureItem.message = curF.message;
                                    uploadedData[curGuides.ID] = curGuides.ID;
                                    this.AddFailureResult(ref data, curGuides.UUID, GetFWType(EUploadDataType.Guides), failureItem);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Reached when BuildUpdateItems returned null or an empty list. Each
                        // changed item then fails with no failure detail.
                        foreach (var item in upData1)
                        {
                            uploadedData[item.ID] = item.ID;
                            this.AddFailureResult(ref data, item.UUID, GetFWType(EUploadDataType.Guides), null);
                        }
                    }
                }

                // Pause changes are sent only for items not already failed in the content stage.
                // An item whose content update failed never has its pause state sent by this call.
                List<Editor.Domain.EditorDB.MGuides> upData2 = new List<Editor.Domain.EditorDB.MGuides>();
                foreach (var item in upData)
                {
                    if (!uploadedData.ContainsKey(item.ID) && item.Pause != item.PauseBak)
                    {
                        upData2.Add(item);
                    }
                }
                // Example: if items A and B share one new Pause value and C has another, the
                // groups are [A, B] and [C], giving two status calls.
                foreach (var upData3 in upData2.GroupBy(g => g.Pause).Select(g => g.ToList()))
                {
                    // The status request carries one status for all IDs, so items are sent in
                    // groups that share the same pause state.
                    fengwuUpdateStatusByIdListReq fw3 = BuildStatusRequest6(upData3);
                    APIResult<fengwuUpdateStatusByIdListRsp> result1 = new APIResult<fengwuUpdateStatusByIdListRsp>();
                    if (fw3 != null)
                    {
                        result1 = fengwuService.updateStatusByIdList(fw3);
                        // A group fails when the body is missing or reports zero affected records.
                        // Any nonzero count leaves every item in the group unmarked, so they are
                        // reported as successes.
                        if (result1.body == null || result1.body.affectedRecords == 0)
                        {
                            FailureItem failure = null;
                            if (result1.failures != null && result1.failures.Count > 0)
                            {
                                failure = result1.failures[0];
                            }
                            foreach (var item in upData3)
                            {
                                uploadedData[item.ID] = item.ID;
                            }
                            foreach (var item in upData3)
                            {
                                this.AddFailureResult(ref data, item.UUID, GetFWType(EUploadDataType.Guides), failure);
                            }
                        }
                    }
                }

                //还没有被上传的数据,用data更新/新增
                foreach (var item in upData)
                {
                    // Successes here include items with no detected change at all, as well as
                    // items that got through every stage they entered.
                    if (!uploadedData.ContainsKey(item.ID))
                    {
                        AddSuccessResult(ref data, item.UUID, item.ID, item.PlanUUID, item.PlanID, item.GroupUUID, item.GroupID);

                        csvLogHelper.AddWriteTask(item, EUploadDataType.Guides, ETagType.Update);

                        successDbHelper.AddTask(EUploadDataType.Guides, ETagType.Update, item.UUID, item.ID,
                            item.PlanUUID, item.PlanID, item.GroupUUID, item.GroupID);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            #endregion
            return data;
        }
        #endregion

        #region Editor转服务器
        /// <summary>
        /// 编辑器数据转换成服务器添加数据结构
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private fengwuAddReq BuildAddRequest(Editor.Domain.EditorDB.MGuides data)
        {
            // Null input gives a null request rather than an exception.
            if (data == null) { return null; }

            try
            {
                fengwuAddReq fw1 = new fengwuAddReq();
                // The request targets exactly one group, the guide's own GroupID.
                fw1.groupIdList = new List<long>
                {
                    data.GroupID
                };
                // Converted guide items go into guides as a JSON string, not as a list. When
                // conversion yields null or nothing, an empty list is serialized instead, so the
                // field is always set on success.
                List<fengwuGuidesItem> gxx = Editor.BLL.EditorDB.BGuides.ConvertToAPIModel(data);
                if (gxx != null && gxx.Count > 0)
                {
                    fw1.guides = MyJson.SerializeObject(gxx);
                }
                else
                {
                    fw1.guides = MyJson.SerializeObject(new List<fengwuGuidesItem>());
                }
                // Status comes from the item's current Pause, not its backup.
                fw1.status = GetPause(data.Pause);

                return fw1;
            }
            catch (Exception ex)
            {
                // Exceptions are logged and returned as null, the same value as for null input, so
                // callers cannot tell the two apart.
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 编辑器数据转换成服务器修改数据结构
        /// </summary>
        /// <param name="upData"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private List<fengwuUpdateItem> BuildUpdateItems(List<Editor.Domain.EditorDB.MGuides> upData)
        {
            // Null or empty input returns null, which UploadGuidesChanges handles like a build
            // failure.
            if (upData == null || upData.Count == 0) { return null; }

            try
            {
                List<fengwuUpdateItem> fws = new List<fengwuUpdateItem>();
                // The output keeps input order and has one entry per guide, which lets the caller
                // match request ids back to guides.
                foreach (var item in upData)
                {
                    fengwuUpdateItem fw3 = new fengwuUpdateItem();
                    fw3.id = item.ID;
                    List<fengwuGuidesItem> gxx = Editor.BLL.EditorDB.BGuides.ConvertToAPIModel(item);
                    // data takes whatever ConvertToAPIModel returns, without the empty-list
                    // fallback used in BuildAddRequest.
                    fw3.data = gxx;

                    fws.Add(fw3);
                }
                return fws;
            }
            catch (Exception ex)
            {
                // An exception discards the whole list rather than skipping one item, so a single
                // bad guide fails the entire batch.
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 编辑器数据转换成服务器修改状态数据结构
        /// </summary>
        /// <param name="upData"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private fengwuUpdateStatusByIdListReq BuildStatusRequest6(List<Editor.Domain.EditorDB.MGuides> upData)
        {
            // Null or empty input returns null, and both callers then mark every item failed or
            // make no call.
            if (upData == null || upData.Count == 0) { return null; }

            try
            {
                fengwuUpdateStatusByIdListReq fw3 = new fengwuUpdateStatusByIdListReq();
                fw3.idList = new List<long>();
                foreach (var item in upData)
                {
                    fw3.idList.Add(item.ID);
                    // status is overwritten on each pass, so the request ends up with the last
                    // item's Pause. That matches every item only when the caller passes items that
                    // share one Pause, as the grouped call in UploadGuidesChanges does.
                    fw3.status = GetPause(item.Pause);
                    // Each item whose Pause differs from its backup gets a ModfColumn appended to
                    // Modfs with before and after descriptions. This happens while the request is
                    // built, before it is sent, so the entry is added whether or not the call
                    // later succeeds.
                    if (item.Pause != item.PauseBak)
                    {
                        item.Modfs.Add(new Domain.Common.ModfColumn()
                        {
                            ColumnBefore = GetPauseDes(item.PauseBak),
                            ColumnAfter = GetPauseDes(item.Pause),
                            Column = "Pause"
                        });
                    }
                }
                return fw3;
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
