/*
 * Sends locally edited link records to the remote service through FengwuService and reports the
 * outcome per link in an UploadDataResult. UploadAddLinks creates links one request at a time.
 * UploadPauseStatuses changes only the status of a whole batch. UploadUpdatedLinks first pushes
 * field changes and then status changes. Each upload method turns the links into API requests with
 * the private Build* helpers, calls the service with a client built from this.authHeader, and
 * records a failure or a success for each link UUID. Successes are also passed to csvLogHelper and
 * successDbHelper. In the two update methods, a dictionary of failed link IDs stops a link that
 * failed one step from being sent or reported as a success later.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections.Concurrent;
using System.Linq;
using System.Data;
using Pro.Common;
using log4net;
using Editor.BLL.Factory;
using Editor.BLL.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Privonex.qh360api.Common;
using Privonex.qh360api.Api;
using Privonex.qh360api.Model.MFenwuInfo;
using Editor.Domain.Common.Upload;
using Editor.Domain.CommEnum;
using App.Logging;

namespace Editor.BLL.Online.Upload
{
    /// <summary>
    /// 上传的数据
    /// </summary>
    public partial class UploadServiceData
    {
        /// <summary>
        /// 上传链接数据
        /// </summary>
        /// <param name="lst">要上传的链接数据列表</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal UploadDataResult UploadAddLinks(List<MLinks> lst)
        {
            // The result is created before the try block. If an exception stops the loop, the
            // method still returns the entries already recorded, and links not yet reached get
            // neither a success nor a failure entry.
            UploadDataResult uploadDataResult = new UploadDataResult(EUploadDataType.Links);

            try
            {
                APIResult<fengwuAddRsp> result = new APIResult<fengwuAddRsp>();
                // The service client is built from the shared authHeader of this partial class, so
                // that header must be set before any upload method is called.
                FengwuService fengwuService = new FengwuService(this.authHeader);
                // Each link is sent in its own add request, so one link's failure does not stop
                // the others in the batch.
                foreach (MLinks item in lst)
                {
                    // A null request means the link was null or its conversion threw. Such a link
                    // is reported as failed with no failure details, in the else branch below.
                    var tmpFengwuAddItem = BuildAddRequest(item);
                    if (tmpFengwuAddItem != null)
                    {
                        result = fengwuService.add(tmpFengwuAddItem, 0);
                        fengwuAddRsp rsp = result.body;
                        // The add counts as failed only when the response body or its success list
                        // is missing or empty. Failures reported alongside a non-empty success
                        // list are handled in the else branch instead.
                        if (rsp == null || rsp.success == null || rsp.success.Count == 0)
                        {
                            // 上传失败
                            FailureItem failureItem = null;
                            // Only the first reported failure is attached to the link, and it may
                            // be null when the service returned no failure list.
                            if (result.failures != null && result.failures.Count > 0)
                            {
                                failureItem = result.failures[0];
                            }
                            // The link type passed here comes from GetFWType for links and goes
                            // with the UUID into the failure record.
                            this.AddFailureResult(ref uploadDataResult, item.UUID, GetFWType(EUploadDataType.Links), failureItem);
                        }
                        else
                        {
                            // 判断是否有失败的数据，有，则添加编辑失败文件
                            if (result.failures != null && result.failures.Count > 0)
                            {
                                // A partial result records a failure with copies of the first
                                // failure's id, code, desc and message. The success block below
                                // can then record a success for the same UUID as well.
                                FailureItem failureItem = new FailureItem();
                                failureItem.id = result.failures[0].id;
                                failureItem.code = result.failures[0].code;
                                failureItem.desc = result.failures[0].desc;
                                failureItem.message = result.failures[0].message;
                                this.AddFailureResult(ref uploadDataResult, item.UUID, GetFWType(EUploadDataType.Links), failureItem);
                            }

                            // 返回该词包在多纬的id，更新本地的数据
                            if (rsp != null && rsp.success != null && rsp.success.Count > 0)
                            {
                                // The link takes the ID that the service assigned to the first
                                // success entry. Later update and status calls address the link by
                                // this ID.
                                item.ID = rsp.success[0].id;
                                // The success entry carries both local UUIDs and remote IDs of the
                                // link, its plan and its group, so callers can map local rows to
                                // remote ones.
                                this.AddSuccessResult(ref uploadDataResult, item.UUID, item.ID, item.PlanUUID, item.PlanID, item.GroupUUID, item.GroupID);
                                // 添加数据的id等
                                this.csvLogHelper.AddWriteTask(item, EUploadDataType.Links, ETagType.Add);
                                // The same link is handed to both the CSV log helper and the
                                // success DB helper, tagged as an add.
                                this.successDbHelper.AddTask(EUploadDataType.Links, ETagType.Add, item.UUID, item.ID, item.PlanUUID, item.PlanID, item.GroupUUID, item.GroupID);
                            }
                        }
                    }
                    else
                    {
                        // This branch is reached only when BuildAddRequest returned null. No
                        // service call was made, so there is no failure item to attach.
                        this.AddFailureResult(ref uploadDataResult, item.UUID, GetFWType(EUploadDataType.Links), null);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the whole batch. It is only logged, and the caller receives
                // the partial result.
                LogContext.GetLogger().Print.Error(ex);
            }

            return uploadDataResult;
        }

        /// <summary>
        /// 更新链接的状态
        /// </summary>
        /// <param name="lst">要更新的链接数据</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal UploadDataResult UploadPauseStatuses(List<MLinks> lst)
        {
            // Unlike UploadUpdatedLinks, this method sends every link in the list, whether or not
            // its Pause value changed, in a single status request.
            UploadDataResult uploadDataResult = new UploadDataResult(EUploadDataType.Links);

            try
            {
                APIResult<fengwuUpdateStatusByIdListRsp> result = new APIResult<fengwuUpdateStatusByIdListRsp>();
                FengwuService fengwuService = new FengwuService(this.authHeader);
                List<MLinks> tmpLst = lst;

                // 记录下已经失败的，不需要再次提交的数据
                ConcurrentDictionary<long, long> dictionaryIds = new ConcurrentDictionary<long, long>();
                // The builder collects every link ID into one request and appends a ModfColumn
                // entry to each link whose Pause differs from PauseBak. It returns null for an
                // empty list or on an exception.
                fengwuUpdateStatusByIdListReq tmpFengwuUpdateStatusItem = this.BuildStatusRequest4(tmpLst);
                if (tmpFengwuUpdateStatusItem != null)
                {
                    // The status that the builder derived from each link's Pause is replaced by
                    // one fixed value taken from the string table. Every link in the batch is
                    // therefore sent with the same status.
                    tmpFengwuUpdateStatusItem.status = StringTable.StringTable.GetString(55252);
                    // The request is logged before it is sent, under a label taken from the string
                    // table.
                    this.LogUploadRequest(StringTable.StringTable.GetString(55304), tmpFengwuUpdateStatusItem);
                    // The whole batch goes in one call, so the outcome is all-or-nothing. Either
                    // every link is marked failed, or every link reaches the success loop below.
                    result = fengwuService.updateStatusByIdList(tmpFengwuUpdateStatusItem);
                    // The call counts as failed when the body is missing or the result status is
                    // Failure. A body that affected fewer records than were sent still counts as
                    // success here.
                    if (result.body == null || result.status == ResultStatus.Failure)
                    {
                        // 上传失败
                        FailureItem failureItem = null;
                        if (result.failures != null && result.failures.Count > 0)
                        {
                            failureItem = result.failures[0];
                        }

                        // Failed IDs are recorded first so that the success loop below skips these
                        // links.
                        foreach (MLinks item in tmpLst)
                        {
                            dictionaryIds[item.ID] = item.ID;
                        }

                        foreach (MLinks item in tmpLst)
                        {
                            this.AddFailureResult(ref uploadDataResult, item.UUID, GetFWType(EUploadDataType.Links), failureItem);
                        }

                    }
                }
                else
                {
                    // A null request also covers an empty input list; the loop then does nothing
                    // and the result stays empty.
                    foreach (MLinks item in lst)
                    {
                        dictionaryIds[item.ID] = item.ID;
                        this.AddFailureResult(ref uploadDataResult, item.UUID, GetFWType(EUploadDataType.Links), null);
                    }
                }

                // 添加提交成功的数据
                foreach (MLinks item in lst)
                {
                    // Only IDs absent from the failure dictionary become successes. Links that
                    // share an ID therefore succeed or fail together.
                    if (!dictionaryIds.ContainsKey(item.ID))
                    {
                        this.AddSuccessResult(ref uploadDataResult, item.UUID, item.ID, item.PlanUUID, item.PlanID, item.GroupUUID, item.GroupID);
                        // 添加数据的id等
                        this.csvLogHelper.AddWriteTask(item, EUploadDataType.Links, ETagType.Update);
                        this.successDbHelper.AddTask(EUploadDataType.Links, ETagType.Update, item.UUID, item.ID, item.PlanUUID, item.PlanID, item.GroupUUID, item.GroupID);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }

            return uploadDataResult;
        }

        /// <summary>
        /// 将Link(四大维度中的词的数据)更新到多纬，只有某个字段不相同的时候才会上传
        /// </summary>
        /// <param name="lst">要更新的链接</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal UploadDataResult UploadUpdatedLinks(List<MLinks> lst)
        {
            // The work has three phases: push field edits for links whose fields changed, then
            // push status changes grouped by target status, then report as successful every link
            // not recorded as failed in either phase.
            UploadDataResult uploadDataResult = new UploadDataResult(EUploadDataType.Links);

            try
            {
                APIResult<fengwuUpdateRsp> result = new APIResult<fengwuUpdateRsp>();
                FengwuService fengwuService = new FengwuService(this.authHeader);

                // 记录下已经失败的不需要再次提交的数据
                ConcurrentDictionary<long, long> dictionaryIds = new ConcurrentDictionary<long, long>();
                // This list holds only the links with at least one changed field. Links with no
                // field change skip the update call but can still reach the status phase.
                List<MLinks> tmpLstData = new List<MLinks>();
                // A link is selected when any of its 30 fields (Dece1–10, Text1–10, Url1–10)
                // differs from its Bak copy. The else-if chain stops at the first difference, so
                // each link is added once. For example, if only Url3 changed, it is added at the
                // Url3 branch. Pause is not checked here.
                foreach (var item in lst)
                {
                    if (!dictionaryIds.ContainsKey(item.ID))
                    {
                        if (item.Dece1 != item.Dece1Bak)
                        {
                            tmpLstData.Add(item);
                        }
                        else if (item.Dece2 != item.Dece2Bak)
                        {
                            tmpLstData.Add(item);
                        }
                        else if (item.Dece3 != item.Dece3Bak)
                        {
                            tmpLstData.Add(item);
                        }
                        else if (item.Dece4 != item.Dece4Bak)
                        {
                            tmpLstData.Add(item);
                        }
                        else if (item.Dece5 != item.Dece5Bak)
                        {
                            tmpLstData.Add(item);
                        }
                        else if (item.Dece6 != item.Dece6Bak)
                        {
                            tmpLstData.Add(item);
                        }
                        else if (item.Dece7 != item.Dece7Bak)
                        {
                            tmpLstData.Add(item);
                        }
                        else if (item.Dece8 != item.Dece8Bak)
                        {
                            tmpLstData.Add(item);
                        }
                        else if (item.Dece9 != item.Dece9Bak)
                        {
                            tmpLstData.Add(item);
                        }
                        else if (item.Dece10 != item.Dece10Bak)
                        {
                            tmpLstData.Add(item);
                        }
                        else if (item.Text1 != item.Text1Bak)
                        {
                            tmpLstData.Add(item);
                        }
                        else if (item.Text2 != item.Text2Bak)
                        {
                            tmpLstData.Add(item);
                        }
                        else if (item.Text3 != item.Text3Bak)
                        {
                            tmpLstData.Add(item);
                        }
                        else if (item.Text4 != item.Text4Bak)
                        {
                            tmpLstData.Add(item);
                        }
                        else if (item.Text5 != item.Text5Bak)
                        {
                            tmpLstData.Add(item);
                        }
                        else if (item.Text6 != item.Text6Bak)
                        {
                            tmpLstData.Add(item);
                        }
                        else if (item.Text7 != item.Text7Bak)
                        {
                            tmpLstData.Add(item);
                        }
                        else if (item.Text8 != item.Text8Bak)
                        {
                            tmpLstData.Add(item);
                        }
                        else if (item.Text9 != item.Text9Bak)
                        {
                            tmpLstData.Add(item);
                        }
                        else if (item.Text10 != item.Text10Bak)
                        {
                            tmpLstData.Add(item);
                        }
                        else if (item.Url1 != item.Url1Bak)
                        {
                            tmpLstData.Add(item);
                        }
                        else if (item.Url2 != item.Url2Bak)
                        {
                            tmpLstData.Add(item);
                        }
                        else if (item.Url3 != item.Url3Bak)
                        {
                            tmpLstData.Add(item);
                        }
                        else if (item.Url4 != item.Url4Bak)
                        {
                            tmpLstData.Add(item);
                        }
                        else if (item.Url5 != item.Url5Bak)
                        {
                            tmpLstData.Add(item);
                        }
                        else if (item.Url6 != item.Url6Bak)
                        {
                            tmpLstData.Add(item);
                        }
                        else if (item.Url7 != item.Url7Bak)
                        {
                            tmpLstData.Add(item);
                        }
                        else if (item.Url8 != item.Url8Bak)
                        {
                            tmpLstData.Add(item);
                        }
                        else if (item.Url9 != item.Url9Bak)
                        {
                            tmpLstData.Add(item);
                        }
                        else if (item.Url10 != item.Url10Bak)
                        {
                            tmpLstData.Add(item);
                        }
                    }
                }
                // When no field changed, the update call is skipped entirely and processing
                // continues with the status phase.
                if (tmpLstData.Count > 0)
                {
                    // 更新某个字段不一样的数据
                    List<fengwuUpdateItem> tmpLstFengwuUpdateItem = BuildUpdateItems3(tmpLstData);
                    // A null list here means the conversion threw. The links then skip the update
                    // call and are marked failed.
                    if (tmpLstFengwuUpdateItem != null && tmpLstFengwuUpdateItem.Count > 0)
                    {
                        // All changed links go in one update call, and each item is identified by
                        // its remote ID.
                        result = fengwuService.update(tmpLstFengwuUpdateItem);
                        fengwuUpdateRsp rsp = result.body;
                        // A missing body or an empty success list fails the whole batch. Every
                        // changed link is then recorded as failed and excluded from the status
                        // phase.
                        if (rsp == null || rsp.success == null || rsp.success.Count == 0)
                        {
                            // 上传失败
                            FailureItem failureItem = null;
                            if (result.failures != null && result.failures.Count > 0)
                            {
                                failureItem = result.failures[0];
                            }

                            // The failed IDs are taken from the request items. Their id values
                            // were copied from each link's ID, so they match the keys checked
                            // later.
                            foreach (var item in tmpLstFengwuUpdateItem)
                            {
                                dictionaryIds[item.id] = item.id;
                            }

                            foreach (var item in tmpLstData)
                            {
                                this.AddFailureResult(ref uploadDataResult, item.UUID, GetFWType(EUploadDataType.Links), failureItem);
                            }
                        }
                        else
                        {
                            // When some items succeeded, only the IDs listed in rsp.failures are
                            // marked failed, and the rest of the batch counts as updated.
                            if (rsp.failures != null && rsp.failures.Count > 0)
                            {
                                // This map from link ID to link lets each reported failure id be
                                // traced back to its local link and UUID.
                                ConcurrentDictionary<long, MLinks> tmpDictWordItem = new ConcurrentDictionary<long, MLinks>();
                                foreach (var item in tmpLstData)
                                {
                                    tmpDictWordItem[item.ID] = item;
                                }

                                for (int i = 0; i < rsp.failures.Count; i++)
                                {
                                    FailureItem fItem = rsp.failures[i];
                                    long tmpId = fItem.id;
                                    // The indexer requires every reported failure id to be one of
                                    // the submitted link IDs. An unknown id throws, and the outer
                                    // catch then returns the partial result.
                                    MLinks tmpMlinks = tmpDictWordItem[tmpId];

                                    FailureItem tmpFItem = new FailureItem();
                                    tmpFItem.id = fItem.id;
                                    tmpFItem.code = fItem.code;
                                    tmpFItem.desc = fItem.desc;
                                    tmpFItem.message = fItem.message;

                                    // Marking the ID here keeps this link out of the status phase
                                    // and out of the final success list.
                                    dictionaryIds[tmpMlinks.ID] = tmpMlinks.ID;

                                    this.AddFailureResult(ref uploadDataResult, tmpMlinks.UUID, GetFWType(EUploadDataType.Links), tmpFItem);
                                }
                            }
                        }
                    }
                    else
                    {
                        // This branch is reached when BuildUpdateItems3 returned null or an empty
                        // list. Every changed link is failed without a service call.
                        foreach (var item in tmpLstData)
                        {
                            dictionaryIds[item.ID] = item.ID;
                            this.AddFailureResult(ref uploadDataResult, item.UUID, GetFWType(EUploadDataType.Links), null);
                        }
                    }
                }

                // 提交状态有变化的数据
                List<MLinks> tmpLstDataBStatusAll = new List<MLinks>();
                // Status candidates are the links that did not fail the field update and whose
                // Pause differs from PauseBak. A link with unchanged fields but a changed Pause
                // qualifies.
                foreach (var item in lst)
                {
                    if (!dictionaryIds.ContainsKey(item.ID) && item.Pause != item.PauseBak)
                    {
                        tmpLstDataBStatusAll.Add(item);
                    }
                }
                // Grouping by the API status value sends one request per distinct target status.
                // For example, two links being paused and one being resumed give two groups and
                // two calls. This also makes the builder's status, taken from the last link it
                // sees, match every link in the group.
                foreach (List<MLinks> tmpLstDataBStatus in tmpLstDataBStatusAll.GroupBy(x => this.GetPause(x.Pause)).Select(g => g.ToList()))
                {
                    // The builder also appends a pause ModfColumn to each link in the group, since
                    // every candidate has a changed Pause.
                    fengwuUpdateStatusByIdListReq tmpFengwuUpdateStatusItem = this.BuildStatusRequest4(tmpLstDataBStatus);
                    if (tmpFengwuUpdateStatusItem != null)
                    {
                        APIResult<fengwuUpdateStatusByIdListRsp> tmpResult = new APIResult<fengwuUpdateStatusByIdListRsp>();
                        tmpResult = fengwuService.updateStatusByIdList(tmpFengwuUpdateStatusItem);
                        // A group fails when the body is missing or zero records were affected.
                        // Any non-zero count counts as success for the whole group, even if it is
                        // smaller than the group.
                        if (tmpResult.body == null || tmpResult.body.affectedRecords == 0)
                        {
                            // 上传失败
                            FailureItem failureItem = null;
                            if (tmpResult.failures != null && tmpResult.failures.Count > 0)
                            {
                                failureItem = tmpResult.failures[0];
                            }

                            // Every link in the failed group is marked, so none of them reaches
                            // the final success loop.
                            foreach (MLinks item in tmpLstDataBStatus)
                            {
                                dictionaryIds[item.ID] = item.ID;
                            }

                            foreach (MLinks item in tmpLstDataBStatus)
                            {
                                this.AddFailureResult(ref uploadDataResult, item.UUID, GetFWType(EUploadDataType.Links), failureItem);
                            }

                        }
                    }
                }

                // 添加更新成功或者状态相同的链接数据
                foreach (var item in lst)
                {
                    // Successes include links whose field update and status update both went
                    // through, and also links with no change at all. For example, with links 10,
                    // 11 and 12 where only 11 failed, 10 and 12 are reported as successes.
                    if (!dictionaryIds.ContainsKey(item.ID))
                    {
                        // 添加成功的列表
                        this.AddSuccessResult(ref uploadDataResult, item.UUID, item.ID, item.PlanUUID, item.PlanID, item.GroupUUID, item.GroupID);
                        // 添加数据的id等
                        this.csvLogHelper.AddWriteTask(item, EUploadDataType.Links, ETagType.Update);
                        // Updated links are tagged Update, not Add, for both the CSV log helper
                        // and the success DB helper.
                        this.successDbHelper.AddTask(EUploadDataType.Links, ETagType.Update, item.UUID, item.ID, item.PlanUUID, item.PlanID, item.GroupUUID, item.GroupID);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }

            return uploadDataResult;
        }

        /// <summary>
        /// 将数据实体转换为API中的提交单个实体
        /// </summary>
        /// <param name="item">一个链接数据实体</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private fengwuAddReq BuildAddRequest(MLinks item)
        {
            // A null link gives a null request, and UploadAddLinks reports a null request as a
            // failure without details.
            if (item == null)
            {
                return null;
            }

            try
            {
                fengwuAddReq tmpFengwuAddItem = new fengwuAddReq();
                // The new link is attached to exactly one group, the link's own GroupID.
                tmpFengwuAddItem.groupIdList = new List<long>() { item.GroupID };

                // For adds, the converted link items are sent as a JSON string in the links field,
                // while BuildUpdateItems3 passes the converted list itself.
                List<fengwuLinksItem> tmpLstLink = BLinks.ConvertToAPIModel(item);
                if (tmpLstLink != null && tmpLstLink.Count > 0)
                {
                    tmpFengwuAddItem.links = MyJson.SerializeObject(tmpLstLink);
                }
                else
                {
                    // When the conversion yields null or nothing, an empty list is serialized
                    // instead, so the links field is never left unset.
                    tmpFengwuAddItem.links = MyJson.SerializeObject(new List<fengwuLinksItem>());
                }
                // The add request carries the link's status, mapped from its local Pause value by
                // GetPause.
                tmpFengwuAddItem.status = this.GetPause(item.Pause);
                return tmpFengwuAddItem;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                // Conversion or serialization errors are logged and turned into a null request, so
                // one bad link does not abort the batch.
                return null;
            }
        }

        /// <summary>
        /// 将一批链接数据转换成API中的更新链接列表
        /// </summary>
        /// <param name="lst">链接数据列表</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private List<fengwuUpdateItem> BuildUpdateItems3(List<MLinks> lst)
        {
            // A null or empty input gives null, and the caller reports every changed link as
            // failed when that happens.
            if (lst == null || lst.Count == 0)
            {
                return null;
            }

            try
            {
                List<fengwuUpdateItem> tmpLstFengwuUpdateItem = new List<fengwuUpdateItem>();
                foreach (var item in lst)
                {
                    fengwuUpdateItem tmpFengwuUpdateItem = new fengwuUpdateItem();
                    tmpFengwuUpdateItem.id = item.ID;

                    // Each update item carries the remote ID and the full converted link data, not
                    // only the fields that changed.
                    List<fengwuLinksItem> tmpLstLink = BLinks.ConvertToAPIModel(item);
                    // If ConvertToAPIModel throws for any link, the whole batch returns null,
                    // including the items already built.
                    tmpFengwuUpdateItem.data = tmpLstLink;
                    tmpLstFengwuUpdateItem.Add(tmpFengwuUpdateItem);
                }

                return tmpLstFengwuUpdateItem;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 将一批链接数据转换成API中的链接的状态更新
        /// </summary>
        /// <param name="lst">链接数据列表</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private fengwuUpdateStatusByIdListReq BuildStatusRequest4(List<MLinks> lst)
        {
            // Callers rely on the null result here. UploadPauseStatuses marks every link failed
            // when it gets null, and UploadUpdatedLinks skips the call for that group.
            if (lst == null || lst.Count == 0)
            {
                return null;
            }

            try
            {
                fengwuUpdateStatusByIdListReq tmpFengwuUpdateStatusItem = new fengwuUpdateStatusByIdListReq();
                // All link IDs share one request, so the service receives a single status for the
                // whole list.
                tmpFengwuUpdateStatusItem.idList = new List<long>();
                foreach (var item in lst)
                {
                    tmpFengwuUpdateStatusItem.idList.Add(item.ID);
                    // The status is overwritten on each pass, so the last link in the list decides
                    // it. Callers either group the links by this value or replace the status
                    // afterwards.
                    tmpFengwuUpdateStatusItem.status = this.GetPause(item.Pause);
                    // A ModfColumn is recorded only when Pause actually changed. It holds the
                    // before and after descriptions from GetPauseDes and a column label from the
                    // string table, and it is appended even if the later service call fails.
                    if (item.Pause != item.PauseBak)
                    {
                        item.Modfs.Add(new ModfColumn()
                        {
                            ColumnBefore = this.GetPauseDes(item.PauseBak),
                            ColumnAfter = this.GetPauseDes(item.Pause),
                            Column = StringTable.StringTable.GetString(54878)
                        });
                    }
                }

                return tmpFengwuUpdateStatusItem;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
    }
}
