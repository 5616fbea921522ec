/*
 * Sends creative (idea) deletes and updates, and sublink adds and deletes, to the platform through
 * CreativeService and SublinkService, and turns each API response into one UploadDataResult per
 * batch. Each public method follows the same path: it builds the request, calls the service with
 * this.authHeader, then records every input item as a failure or a success. A success also queues
 * a CSV log write and a success-database task through the shared csvLogHelper and successDbHelper.
 * Exceptions are logged and swallowed, so callers always get back the result built up to the point
 * of failure.
 */
using App.Logging;
using Privonex.qh360api.Api;
using Privonex.qh360api.Common;
using Privonex.qh360api.Model.MCreativeInfo;
using Privonex.qh360api.Model.MKeywordInfo;
using Privonex.qh360api.Model.MSublinkInfo;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Upload;
using Editor.Domain.EditorDB;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Editor.BLL.Online.Upload
{
    public partial class UploadServiceData
    {
        #region idea

        /// <summary>
        /// Deletes all given ideas in one deleteByIdList call and treats the outcome as
        /// all-or-nothing for the batch.
        /// </summary>
        internal UploadDataResult DeleteIdeas(List<MIdea> Ideas)
        {
            UploadDataResult uploadRst = new UploadDataResult(EUploadDataType.Idea);
            try
            {
                var rsp = new APIResult<creativeDeleteByIdListRsp>();
                var apiService = new CreativeService(this.authHeader);
                var listIdea = Ideas;
                // A null Ideas list makes Select throw ArgumentNullException, which the catch
                // below logs, so an empty result is returned.
                List<long> ListIdeaID = listIdea.Select(t => t.ID).ToList();
                if (ListIdeaID != null && ListIdeaID.Count > 0)
                {

                    // The ID list is logged before the call, so a failed request can be matched to
                    // the IDs it carried.
                    this.LogUploadRequest("IdeaDelete", ListIdeaID);
                    rsp = apiService.deleteByIdList(ListIdeaID);

                    // The call carries no per-item outcome, so an OK status marks every idea as
                    // deleted and any other status marks every idea as failed.
                    if (rsp.status == ResultStatus.OK)
                    {
                        foreach (var item in listIdea)
                        {
                            // Each success writes three records: the result entry, a CSV log task
                            // and a success-DB task, all tagged Delete.
                            this.AddSuccessResult(ref uploadRst, item.UUID, item.ID, item.PlanUUID, item.PlanID, item.GroupUUID, item.GroupID);
                            this.csvLogHelper.AddWriteTask(item, EUploadDataType.Idea, ETagType.Delete);
                            this.successDbHelper.AddTask(EUploadDataType.Idea, ETagType.Delete, item.UUID, item.ID, item.PlanUUID, item.PlanID, item.GroupUUID, item.GroupID);
                        }
                    }
                    else
                    {
                        // Only the first failure item is kept, and that same reason is attached to
                        // every idea in the batch.
                        FailureItem fi = null;
                        if (rsp.failures != null && rsp.failures.Count > 0)
                            fi = rsp.failures[0];
                        foreach (var Idea in listIdea)
                        {
                            this.AddFailureResult(ref uploadRst, Idea.UUID, Idea.Title, fi);
                        }
                    }
                }
                else
                {
                    // ToList never returns null, so this branch runs only for an empty input list,
                    // and the loop then adds nothing.
                    foreach (var Idea in listIdea)
                    {
                        this.AddFailureResult(ref uploadRst, Idea.UUID, Idea.Title, fi: null);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any entries recorded before the exception stay in uploadRst, which is still
                // returned.
                LogContext.GetLogger().Print.Error(ex);
            }
            return uploadRst;
        }
        /// <summary>
        /// Updates ideas in one update call. IDs of failed items are collected in dictIns, and
        /// every item whose ID never lands there is then reported as updated.
        /// </summary>
        internal UploadDataResult UpdateIdeas(List<MIdea> Ideas)
        {
            UploadDataResult uploadRst = new UploadDataResult(EUploadDataType.Idea);
            try
            {
                var rsp = new APIResult<creativeUpdateRsp>();
                var apiService = new CreativeService(this.authHeader);
                var listIdea = Ideas;
                // 筛选不存在ID的对象
                ConcurrentDictionary<long, long> dictIns = new ConcurrentDictionary<long, long>();
                var listRealUpdate = new List<MIdea>();
                // dictIns is still empty at this point, so every item is copied into
                // listRealUpdate.
                foreach (var item in listIdea)
                {
                    if (!dictIns.ContainsKey(item.ID))
                        listRealUpdate.Add(item);
                }
                if (listRealUpdate.Count > 0)
                {
                    // BuildIdeaUpdateItems returns null on an exception. That null or an empty
                    // list falls to the else branch, which fails the whole batch with no reason.
                    var listUpdateItem = this.BuildIdeaUpdateItems(listRealUpdate);
                    if (listUpdateItem != null && listUpdateItem.Count > 0)
                    {
                        rsp = apiService.update(listUpdateItem);
                        var body = rsp.body;
                        // A missing body or zero affected records is treated as a full-batch
                        // failure, and the first failure item becomes the shared reason.
                        if (body == null || body.affectedRecords == 0)
                        {
                            FailureItem fi = null;
                            if (rsp.failures != null && rsp.failures.Count > 0)
                                fi = rsp.failures[0];
                            foreach (var item in listUpdateItem)
                            {
                                // Every sent ID is recorded as failed, so the success loop at the
                                // end skips the whole batch.
                                dictIns[item.id] = item.id;
                            }
                            foreach (var Idea in listRealUpdate)
                            {
                                this.AddFailureResult(ref uploadRst, Idea.UUID, Idea.Title, fi);
                            }
                        }
                        else
                        {
                            // failCreativeIds comes back as a JSON text array of IDs, not a list,
                            // so it is deserialized here. A null or empty result means no item
                            // failed.
                            var rluIds = Pro.Common.MyJson.Deserialize<List<long>>(body.failCreativeIds);
                            if (rluIds != null && rluIds.Count > 0)
                            {
                                // Maps ID to idea so failed IDs can be turned back into ideas.
                                // With duplicate IDs in the input, the last one wins.
                                ConcurrentDictionary<long, MIdea> dictRlu = new ConcurrentDictionary<long, MIdea>();
                                foreach (var item in listRealUpdate)
                                {
                                    dictRlu[item.ID] = item;
                                }
                                for (int i = 0; i < rluIds.Count; i++)
                                {
                                    long rluID = rluIds[i];
                                    // An ID not present in the batch makes the indexer throw
                                    // KeyNotFoundException. The catch logs it and returns before
                                    // any success is recorded.
                                    MIdea Idea = dictRlu[rluID];
                                    FailureItem fi = null;
                                    // Failure reasons are paired with failed IDs by position. For
                                    // failCreativeIds [6, 9] and two failures, idea 6 gets
                                    // failures[0] and idea 9 gets failures[1]. A shorter failures
                                    // list leaves the later ones with a null reason.
                                    if (rsp.failures != null && i < rsp.failures.Count)
                                    {
                                        fi = rsp.failures[i];
                                    }
                                    dictIns[Idea.ID] = Idea.ID;
                                    this.AddFailureResult(ref uploadRst, Idea.UUID, Idea.Title, fi);
                                }
                            }
                        }

                    }
                    else
                    {
                        foreach (var Idea in listRealUpdate)
                        {
                            dictIns[Idea.ID] = Idea.ID;
                            this.AddFailureResult(ref uploadRst, Idea.UUID, Idea.Title, null);
                        }
                    }
                }
                // Success is decided by exclusion: any item whose ID was not recorded as failed
                // counts as updated.
                foreach (var Idea in listIdea)
                {
                    // For input IDs 5, 6 and 7 with failCreativeIds [6], only 6 is in dictIns, so
                    // 5 and 7 are recorded as successes with Update tags.
                    if (!dictIns.ContainsKey(Idea.ID))
                    {
                        this.AddSuccessResult(ref uploadRst, Idea.UUID, Idea.ID, Idea.PlanUUID, Idea.PlanID, Idea.GroupUUID, Idea.GroupID);
                        this.csvLogHelper.AddWriteTask(Idea, EUploadDataType.Idea, ETagType.Update);
                        this.successDbHelper.AddTask(EUploadDataType.Idea, ETagType.Update, Idea.UUID, Idea.ID, Idea.PlanUUID, Idea.PlanID, Idea.GroupUUID, Idea.GroupID);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            return uploadRst;
        }
        /// <summary>
        /// Maps each idea to a full creativeAddItem, copying every field, unlike the update builder
        /// which sends only changed fields. Returns null for null or empty input.
        /// </summary>
        private List<creativeAddItem> BuildIdeaAddItems(List<MIdea> Ideas)
        {
            if (Ideas == null || Ideas.Count == 0) return null;
            try
            {
                List<creativeAddItem> listCreatives = new List<creativeAddItem>();
                foreach (var Idea in Ideas)
                {
                    var ca = new creativeAddItem();
                    ca.status = this.GetPause(Idea.Pause);
                    ca.groupId = Idea.GroupID;
                    // The first desktop description is split by SmartSplit into description1 and
                    // description2. A single piece leaves description2 as an empty string, and
                    // Desc2 goes unchanged into descSecondLine.
                    var arrPcDesc = this.SmartSplit(Idea.Desc1);
                    ca.title = Idea.Title;
                    ca.description1 = arrPcDesc[0];
                    ca.description2 = arrPcDesc.Length > 1 ? arrPcDesc[1] : "";
                    ca.descSecondLine = Idea.Desc2;
                    ca.destinationUrl = Idea.VisitUrl;
                    ca.displayUrl = Idea.ShowUrl;
                    ca.mobileDestinationUrl = Idea.MobileVisitUrl;
                    ca.mobileDisplayUrl = Idea.MobileShowUrl;
                    listCreatives.Add(ca);
                }
                return listCreatives;
            }
            catch (Exception ex)
            {
                // On any exception the whole list is dropped and null is returned, so the caller
                // treats the batch as unbuildable.
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        /// <summary>
        /// Builds update items that carry the ID plus only the fields whose current value differs
        /// from its backup (…Bak) value. Each difference is also appended to the idea's Modfs as a
        /// before/after record.
        /// </summary>
        private List<creativeUpdateItem> BuildIdeaUpdateItems(List<MIdea> Ideas)
        {
            if (Ideas == null || Ideas.Count == 0) return null;
            try
            {
                List<creativeUpdateItem> listCreatives = new List<creativeUpdateItem>();
                foreach (var Idea in Ideas)
                {
                    var ca = new creativeUpdateItem();
                    // The ID is always set, so an idea with no changes still yields an item that
                    // carries only its ID.
                    ca.id = Idea.ID;
                    if (Idea.Pause != Idea.PauseBak)
                    {
                        ca.status = this.GetPause(Idea.Pause);
                        // Modfs is appended to on the caller's own MIdea objects, so calling this
                        // twice for the same ideas records each change twice.
                        Idea.Modfs.Add(new ModfColumn
                        {
                            ColumnBefore = this.GetPauseDes(Idea.PauseBak),
                            ColumnAfter = this.GetPauseDes(Idea.Pause),
                            Column = "市面重复开关"
                        });
                    }
                    if (Idea.IsMedical != Idea.IsMedicalBak)
                    {
                        ca.attribute = Idea.IsMedical;
                        Idea.Modfs.Add(new ModfColumn
                        {
                            ColumnBefore = Idea.IsMedicalBak,
                            ColumnAfter = Idea.IsMedical,
                            Column = "市面重复开关"
                        });
                    }
                    if (Idea.Title != Idea.TitleBak)
                    {
                        ca.title = Idea.Title;
                        Idea.Modfs.Add(new ModfColumn
                        {
                            ColumnBefore = Idea.TitleBak,
                            ColumnAfter = Idea.Title,
                            Column = "市面重复创意标题"
                        });
                    }
                    // A change to either description sends all three description fields together,
                    // so the split pieces of Desc1 and the second line always go as one set. The
                    // before/after records are still kept per field.
                    if (Idea.Desc1 != Idea.Desc1Bak || Idea.Desc2 != Idea.Desc2Bak)
                    {
                        var arrPcDesc = this.SmartSplit(Idea.Desc1);
                        ca.description1 = arrPcDesc[0];
                        ca.description2 = arrPcDesc.Length > 1 ? arrPcDesc[1] : "";
                        ca.descSecondLine = Idea.Desc2;
                        if (Idea.Desc1 != Idea.Desc1Bak)
                        {
                            Idea.Modfs.Add(new ModfColumn
                            {
                                ColumnBefore = Idea.Desc1Bak,
                                ColumnAfter = Idea.Desc1,
                                Column = "市面重复创意描述1"
                            });
                        }
                        if (Idea.Desc2 != Idea.Desc2Bak)
                        {
                            Idea.Modfs.Add(new ModfColumn
                            {
                                ColumnBefore = Idea.Desc2Bak,
                                ColumnAfter = Idea.Desc2,
                                Column = "市面重复创意描述2"
                            });
                        }
                    }
                    if (Idea.VisitUrl != Idea.VisitUrlBak)
                    {
                        ca.destinationUrl = Idea.VisitUrl;
                        Idea.Modfs.Add(new ModfColumn
                        {
                            ColumnBefore = Idea.VisitUrlBak,
                            ColumnAfter = Idea.VisitUrl,
                            Column = "市面重复访问URL"
                        });
                    }
                    if (Idea.ShowUrl != Idea.ShowUrlBak)
                    {
                        ca.displayUrl = Idea.ShowUrl;
                        Idea.Modfs.Add(new ModfColumn
                        {
                            ColumnBefore = Idea.ShowUrlBak,
                            ColumnAfter = Idea.ShowUrl,
                            Column = "市面重复显示URL"
                        });
                    }
                    if (Idea.MobileVisitUrl != Idea.MobileVisitUrlBak)
                    {
                        ca.mobileDestinationUrl = Idea.MobileVisitUrl;
                        Idea.Modfs.Add(new ModfColumn
                        {
                            ColumnBefore = Idea.MobileVisitUrlBak,
                            ColumnAfter = Idea.MobileVisitUrl,
                            Column = "市面重复移动访问URL"
                        });
                    }
                    if (Idea.MobileShowUrl != Idea.MobileShowUrlBak)
                    {
                        ca.mobileDisplayUrl = Idea.MobileShowUrl;
                        Idea.Modfs.Add(new ModfColumn
                        {
                            ColumnBefore = Idea.MobileShowUrlBak,
                            ColumnAfter = Idea.MobileShowUrl,
                            Column = "市面重复移动显示URL"
                        });
                    }
                    // The item is added even when no field changed, so the request has one item
                    // per input idea.
                    listCreatives.Add(ca);
                }
                return listCreatives;
            }
            catch (Exception ex)
            {
                // Returning null here makes UpdateIdeas mark every idea in the batch as failed
                // with no reason.
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        #endregion

        #region 分链

        /// <summary>
        /// 分链上传
        /// </summary>
        internal UploadDataResult AddSublinks(List<MSublink> Sublinks)
        {
            // Response IDs are matched to input sublinks by position, and a returned ID of 0 marks
            // that sublink as failed.
            UploadDataResult uploadRst = new UploadDataResult(EUploadDataType.Sublink);
            try
            {
                var rsp = new APIResult<sublinkAddRsp>();
                var apiService = new SublinkService(this.authHeader);
                var listKw = Sublinks;
                // A null or empty build result goes to the else branch, which fails every sublink
                // with no reason.
                List<sublinkAddItem> addSublinks = this.BuildSublinkAddItems(listKw);
                if (addSublinks != null && addSublinks.Count > 0)
                {
                    rsp = apiService.add(addSublinks);
                    var body = rsp.body;
                    // A missing body or an empty ID list means nothing was created, so all
                    // sublinks share the first failure item as their reason.
                    if (body == null || body.sublinkIdList == null || body.sublinkIdList.Count == 0)
                    {
                        FailureItem fi = null;
                        if (rsp.failures != null && rsp.failures.Count > 0)
                            fi = rsp.failures[0];
                        foreach (var Sublink in listKw)
                        {
                            this.AddFailureResult(ref uploadRst, Sublink.UUID, Sublink.Desc, fi);
                        }
                    }
                    else
                    {
                        // iFail counts failures seen so far, so the n-th zero ID gets failures[n].
                        // For a response [101, 0, 103, 0], sublinks 0 and 2 get IDs 101 and 103,
                        // sublink 1 gets failures[0] and sublink 3 gets failures[1].
                        int iFail = 0;
                        for (int i = 0; i < body.sublinkIdList.Count; i++)
                        {
                            long kwID = body.sublinkIdList[i];
                            // If the response holds more IDs than inputs, this index throws and
                            // the catch returns what was recorded so far. If it holds fewer, the
                            // trailing sublinks get no result at all.
                            MSublink Sublink = listKw[i];
                            if (kwID == 0)
                            {
                                FailureItem fi = null;
                                if (rsp.failures != null && rsp.failures.Count > iFail)
                                {
                                    fi = rsp.failures[iFail];
                                }
                                this.AddFailureResult(ref uploadRst, Sublink.UUID, Sublink.Desc, fi);
                                iFail++;
                            }
                            else
                            {
                                // The new platform ID is written back onto the caller's MSublink
                                // before it is recorded, so the success entries and log tasks
                                // carry it.
                                Sublink.ID = kwID;
                                this.AddSuccessResult(ref uploadRst, Sublink.UUID, Sublink.ID, Sublink.PlanUUID, Sublink.PlanID, Sublink.GroupUUID, Sublink.GroupID);
                                this.csvLogHelper.AddWriteTask(Sublink, EUploadDataType.Sublink, ETagType.Add);
                                this.successDbHelper.AddTask(EUploadDataType.Sublink, ETagType.Add, Sublink.UUID, Sublink.ID, Sublink.PlanUUID, Sublink.PlanID, Sublink.GroupUUID, Sublink.GroupID);
                            }
                        }
                    }
                }
                else
                {
                    // Reached when BuildSublinkAddItems gave nothing to send. Each sublink fails
                    // with a null reason and its Desc as the label.
                    foreach (var Sublink in listKw)
                    {
                        this.AddFailureResult(ref uploadRst, Sublink.UUID, Sublink.Desc, fi: null);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            return uploadRst;
        }
        /// <summary>
        /// Deletes sublinks in one deleteByIdList call with the same all-or-nothing outcome as
        /// DeleteIdeas, labelling failures by Desc instead of title.
        /// </summary>
        internal UploadDataResult DeleteSublinks(List<MSublink> Sublinks)
        {
            UploadDataResult uploadRst = new UploadDataResult(EUploadDataType.Sublink);
            try
            {
                var rsp = new APIResult<sublinkDeleteByIdListRsp>();
                var apiService = new SublinkService(this.authHeader);
                var listKw = Sublinks;
                List<long> listKwID = listKw.Select(t => t.ID).ToList();
                if (listKwID != null && listKwID.Count > 0)
                {
                    this.LogUploadRequest("SublinkDelete", listKwID);
                    rsp = apiService.deleteByIdList(listKwID);

                    // Status alone decides the outcome, so every sublink succeeds on OK, and
                    // otherwise every one fails with the first failure item as its reason.
                    if (rsp.status == ResultStatus.OK)
                    {
                        foreach (var Sublink in listKw)
                        {
                            this.AddSuccessResult(ref uploadRst, Sublink.UUID, Sublink.ID, Sublink.PlanUUID, Sublink.PlanID, Sublink.GroupUUID, Sublink.GroupID);
                            this.csvLogHelper.AddWriteTask(Sublink, EUploadDataType.Sublink, ETagType.Delete);
                            this.successDbHelper.AddTask(EUploadDataType.Sublink, ETagType.Delete, Sublink.UUID, Sublink.ID, Sublink.PlanUUID, Sublink.PlanID, Sublink.GroupUUID, Sublink.GroupID);
                        }
                    }
                    else
                    {
                        FailureItem fi = null;
                        if (rsp.failures != null && rsp.failures.Count > 0)
                            fi = rsp.failures[0];
                        foreach (var Sublink in listKw)
                        {
                            this.AddFailureResult(ref uploadRst, Sublink.UUID, Sublink.Desc, fi);
                        }
                    }
                }
                else
                {
                    // Runs only for an empty input list, since ToList never returns null, so
                    // nothing is added.
                    foreach (var Sublink in listKw)
                    {
                        this.AddFailureResult(ref uploadRst, Sublink.UUID, Sublink.Desc, fi: null);
                    }
                }
            }
            catch (Exception ex)
            {
                // A null Sublinks list ends up here through Select's ArgumentNullException, and an
                // empty result is returned.
                LogContext.GetLogger().Print.Error(ex);
            }
            return uploadRst;
        }

        #endregion
    }
}
