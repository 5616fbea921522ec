/*
 * Uploads PC short sublink records to a remote service through three internal entry points: adding
 * records one at a time, pausing a batch by id, and pushing edits found by comparing each record's
 * text, URL and pause fields with their Bak copies. Each entry point builds requests with one of
 * the private builders and sends them through a FengwuService created from the shared authHeader.
 * It collects the outcome for each record into an UploadDataResult. Successes are also queued to
 * the shared csvLogHelper and successDbHelper. Exceptions are logged, and the partly filled result
 * is returned.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.BLL.EditorDB;
using Editor.Domain.Common.Upload;
using Privonex.qh360api;
using Privonex.qh360api.Common;
using Privonex.qh360api.Api;
using Privonex.qh360api.Model.MFenwuInfo;
using Pro.Common;
using App.Logging;

namespace Editor.BLL.Online.Upload
{
    public partial class UploadServiceData
    {
        /// <summary>
        /// Sends one add request per record, so earlier outcomes are already recorded if a later
        /// record throws. The catch then logs the exception, and the remaining records get no entry
        /// in the result at all.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal UploadDataResult UploadAddSublinks(List<MPCShortSublinks> datas)
        {
            var result = new UploadDataResult(EUploadDataType.PCShortSublinks);
            try
            {
                APIResult<fengwuAddRsp> prbtres = new APIResult<fengwuAddRsp>();
                FengwuService fenwu = new FengwuService(authHeader);
                foreach (var p in datas)
                {
                    // A null request means the builder rejected or failed on this record; the else
                    // branch below then records it as failed with no failure item.
                    var mbObj = BuildAddRequest(p);
                    if (mbObj != null)
                    {
                        prbtres = fenwu.add(mbObj, 0);                        
                        var prbtObj = prbtres.body;
                        // No success entry in the body counts as failure of this record, whatever
                        // the status; the first service failure, if any, is attached so the caller
                        // sees its code and message.
                        if (prbtObj == null || prbtObj.success == null || prbtObj.success.Count == 0)
                        {
                            FailureItem failureItem = null;
                            if (prbtres.failures != null && prbtres.failures.Count > 0)
                            {
                                failureItem = prbtres.failures[0];
                            }
                            AddFailureResult(ref result, p.UUID, GetFWType(EUploadDataType.PCShortSublinks), failureItem);
                        }
                        else 
                        {
                            // When the body reports a success and the service also returned
                            // failures, a copy of the first failure is recorded and the success
                            // below is still recorded, so one UUID can appear in both lists.
                            if (prbtres.failures != null && prbtres.failures.Count > 0)
                            {
                                FailureItem failureItem = new FailureItem();
                                failureItem.id = prbtres.failures[0].id;
                                failureItem.code = prbtres.failures[0].code;
                                failureItem.desc = prbtres.failures[0].desc;
                                failureItem.message = prbtres.failures[0].message;

                                AddFailureResult(ref result, p.UUID, GetFWType(EUploadDataType.PCShortSublinks), failureItem);
                            }
                            if (prbtObj != null && prbtObj.success != null && prbtObj.success.Count > 0)
                            {
                                // The id assigned by the service is written back into the record,
                                // so the success entry, the CSV log task and the success-DB task
                                // below all carry the new id.
                                p.ID = prbtObj.success[0].id;

                                AddSuccessResult(ref result, p.UUID, p.ID, p.PlanUUID, p.PlanID, p.GroupUUID, p.GroupID);
                                // Tagged as Add here, while the pause and update entry points
                                // queue the same helpers with the Update tag.
                                csvLogHelper.AddWriteTask(p, EUploadDataType.PCShortSublinks, ETagType.Add);
                                successDbHelper.AddTask(EUploadDataType.PCShortSublinks, ETagType.Add, p.UUID, p.ID, p.PlanUUID, p.PlanID, p.GroupUUID, p.GroupID);
                            }
                        }
                    }
                    else
                    {
                        AddFailureResult(ref result, p.UUID, GetFWType(EUploadDataType.PCShortSublinks), null);
                    }

                }
            }catch(Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
            return result;
        }

        /// <summary>
        /// Pauses a whole batch with a single status request. existsIDs collects the ids that
        /// failed, and every record whose id is not in it is reported as a successful update at the
        /// end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal UploadDataResult UploadPauseStatus(List<MPCShortSublinks> datas)
        {
            var result = new UploadDataResult(EUploadDataType.PCShortSublinks);
            try
            {
                APIResult<fengwuUpdateStatusByIdListRsp> prbtres = new APIResult<fengwuUpdateStatusByIdListRsp>();
                FengwuService fenwu = new FengwuService(authHeader);
                var pcSubLinkInfos = datas;
                ConcurrentDictionary<long, long> existsIDs = new ConcurrentDictionary<long, long>();
                // The builder returns null for an empty list or when it throws. It also appends a
                // change entry to Modfs for each record whose Pause differs from PauseBak, and it
                // does so before the request is sent.
                var mbObj = BuildStatusRequest3(pcSubLinkInfos);
                if (mbObj != null)
                {
                    // Overrides the status the builder took from the last record, so this request
                    // always asks to pause regardless of each record's own Pause value.
                    mbObj.status = "pause";
                    LogUploadRequest("子链-设置状态", mbObj);
                    prbtres = fenwu.updateStatusByIdList(mbObj);
                    // Failure is all-or-nothing here: a null body or a Failed status marks every
                    // record in the batch as failed with the same first failure item.
                    if(prbtres.body == null || prbtres.status == ResultStatus.Failed)
                    {
                        FailureItem failureItem = null;
                        if (prbtres.failures != null && prbtres.failures.Count > 0)
                        {
                            failureItem = prbtres.failures[0];
                        }
                        foreach (var p in pcSubLinkInfos)
                        {
                            existsIDs[p.ID] = p.ID;
                        }
                        foreach (var p in pcSubLinkInfos)
                        {
                            AddFailureResult(ref result, p.UUID, GetFWType(EUploadDataType.PCShortSublinks), failureItem);
                        }
                    }                    
                }
                else
                {
                    // With no request built, each record fails with no failure item, and its id is
                    // added to existsIDs so the success loop below skips it.
                    foreach (var p in datas)
                    {
                        existsIDs[p.ID] = p.ID;
                        AddFailureResult(ref result, p.UUID, GetFWType(EUploadDataType.PCShortSublinks), null);
                    }
                }
                // Records are matched by ID, so records sharing an ID share one outcome; for
                // example, if the request fails, all of them are skipped here.
                foreach (var p in datas)
                {
                    if (!existsIDs.ContainsKey(p.ID))
                    {
                        AddSuccessResult(ref result, p.UUID, p.ID, p.PlanUUID, p.PlanID, p.GroupUUID, p.GroupID);
                        csvLogHelper.AddWriteTask(p, EUploadDataType.PCShortSublinks, ETagType.Update);
                        successDbHelper.AddTask(EUploadDataType.PCShortSublinks, ETagType.Update, p.UUID, p.ID, p.PlanUUID, p.PlanID, p.GroupUUID, p.GroupID);
                    }
                }
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
            return result;
        }

        /// <summary>
        /// Runs two phases over the same records: first a content update for records whose text or
        /// URL fields changed, then status requests for records whose pause flag changed. A record
        /// that fails the first phase has its id in existsIDs, so it is left out of the second
        /// phase and of the final success list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal UploadDataResult UploadSublinkUpdates(List<MPCShortSublinks> datas)
        {
            var result = new UploadDataResult(EUploadDataType.PCShortSublinks);
            try
            {
                APIResult<fengwuUpdateRsp> prbtres = new APIResult<fengwuUpdateRsp>();
                FengwuService fenwu = new FengwuService(authHeader);
                // Holds the ids of records that failed in either phase. It starts empty, so the
                // membership check in the first loop passes for every record.
                ConcurrentDictionary<long, long> existsIDs = new ConcurrentDictionary<long, long>();
                #region 撤词
                List<MPCShortSublinks> needSendDatas = new List<MPCShortSublinks>();
                // A record is sent if any of Text1..Text10 or Url1..Url10 differs from its Bak
                // copy, and the chain stops at the first difference, so a record is added at most
                // once. For example, a record whose only change is Url3 passes every Text check
                // and is added at the Url3 branch.
                foreach (var p in datas)
                {
                    if (!existsIDs.ContainsKey(p.ID))
                    {
                        if (p.Text1 != p.Text1Bak)
                        {
                            needSendDatas.Add(p);
                            continue;
                        }
                        else if (p.Text2 != p.Text2Bak)
                        {
                            needSendDatas.Add(p);
                            continue;
                        }
                        else if (p.Text3 != p.Text3Bak)
                        {
                            needSendDatas.Add(p);
                            continue;
                        }
                        else if (p.Text4 != p.Text4Bak)
                        {
                            needSendDatas.Add(p);
                            continue;
                        }
                        else if (p.Text5 != p.Text5Bak)
                        {
                            needSendDatas.Add(p);
                            continue;
                        }
                        else if (p.Text6 != p.Text6Bak)
                        {
                            needSendDatas.Add(p);
                            continue;
                        }
                        else if (p.Text7 != p.Text7Bak)
                        {
                            needSendDatas.Add(p);
                            continue;
                        }
                        else if (p.Text8 != p.Text8Bak)
                        {
                            needSendDatas.Add(p);
                            continue;
                        }
                        else if (p.Text9 != p.Text9Bak)
                        {
                            needSendDatas.Add(p);
                            continue;
                        }
                        else if (p.Text10 != p.Text10Bak)
                        {
                            needSendDatas.Add(p);
                            continue;
                        }
                        else if (p.Url1 != p.Url1Bak)
                        {
                            needSendDatas.Add(p);
                            continue;
                        }
                        else if (p.Url2 != p.Url2Bak)
                        {
                            needSendDatas.Add(p);
                            continue;
                        }
                        else if (p.Url3 != p.Url3Bak)
                        {
                            needSendDatas.Add(p);
                            continue;
                        }
                        else if (p.Url4 != p.Url4Bak)
                        {
                            needSendDatas.Add(p);
                            continue;
                        }
                        else if (p.Url5 != p.Url5Bak)
                        {
                            needSendDatas.Add(p);
                            continue;
                        }
                        else if (p.Url6 != p.Url6Bak)
                        {
                            needSendDatas.Add(p);
                            continue;
                        }
                        else if (p.Url7 != p.Url7Bak)
                        {
                            needSendDatas.Add(p);
                            continue;
                        }
                        else if (p.Url8 != p.Url8Bak)
                        {
                            needSendDatas.Add(p);
                            continue;
                        }
                        else if (p.Url9 != p.Url9Bak)
                        {
                            needSendDatas.Add(p);
                            continue;
                        }
                        else if (p.Url10 != p.Url10Bak)
                        {
                            needSendDatas.Add(p);
                            continue;
                        }
                    }
                }

                // When no text or URL changed, no update request is made and every record goes
                // straight to the pause phase.
                if (needSendDatas.Count > 0)
                {
                    var mbObj = BuildUpdateItems4(needSendDatas);
                    if (mbObj != null && mbObj.Count > 0)
                    {                        
                        prbtres = fenwu.update(mbObj);
                        var prbtObj = prbtres.body;
                        // A missing body or an empty success list fails every sent record. Their
                        // ids are taken from the built items, which carry the same IDs as
                        // needSendDatas.
                        if (prbtres.body == null || prbtObj.success == null || prbtObj.success.Count == 0)
                        {
                            FailureItem failureItem = null;
                            if (prbtres.failures != null && prbtres.failures.Count > 0)
                            {
                                failureItem = prbtres.failures[0];
                            }
                            foreach (var p in mbObj)
                            {
                                existsIDs[p.id] = p.id;
                            }
                            foreach (var p in needSendDatas)
                            {
                                AddFailureResult(ref result, p.UUID, GetFWType(EUploadDataType.PCShortSublinks), failureItem);
                            }
                        }
                        else if (prbtObj.failures != null && prbtObj.failures.Count > 0)
                        {
                            // Partial failure: the body lists successes and per-id failures. Sent
                            // records are indexed by ID so each failure id maps back to its
                            // record's UUID, and only those records are marked failed. A failure
                            // id not among the sent records makes this lookup throw, which ends
                            // the method through the catch.
                            var tdc = new ConcurrentDictionary<long, MPCShortSublinks>();
                            foreach (var p in needSendDatas)
                            {
                                tdc[p.ID] = p;
                            }
                            for (int pbi = 0; pbi < prbtObj.failures.Count; pbi++)
                            {
                                var fi = prbtObj.failures[pbi];
                                var pcid = fi.id;
                                var subLinkInfo = tdc[pcid];

                                FailureItem failureItem = new FailureItem();
                                failureItem.id = fi.id;
                                failureItem.code = fi.code;
                                failureItem.desc = fi.desc;
                                failureItem.message = fi.message;
                                existsIDs[subLinkInfo.ID] = subLinkInfo.ID;
                                AddFailureResult(ref result, subLinkInfo.UUID, GetFWType(EUploadDataType.PCShortSublinks), failureItem);
                            }
                        }
                    }
                    else
                    {
                        // Reached when the builder returned null or an empty list, for example
                        // after an exception while converting a record; the whole changed set is
                        // then failed with no failure item.
                        foreach (var p in needSendDatas)
                        {
                            existsIDs[p.ID] = p.ID;
                            AddFailureResult(ref result, p.UUID, GetFWType(EUploadDataType.PCShortSublinks), null);
                        }
                    }
                }
                #endregion


                #region 重新设置暂停状态
                // Only records that got through the content phase and whose Pause differs from
                // PauseBak get a status request.
                List<MPCShortSublinks> needSendDatas2 = new List<MPCShortSublinks>();
                foreach (var p in datas)
                {                    
                    if (!existsIDs.ContainsKey(p.ID))
                    {
                        if (p.Pause != p.PauseBak)
                        {
                            needSendDatas2.Add(p);
                            continue;
                        }
                    }
                }
                // A status request carries one status value, taken by the builder from its items,
                // so records are grouped by Pause and each group is sent separately. For example,
                // A and C paused and B not paused produce two requests, [A, C] and [B].
                foreach (var sendGroup in needSendDatas2.GroupBy(x => x.Pause).Select(g => g.ToList()))
                {
                    var mbObj = BuildStatusRequest3(sendGroup);
                    APIResult<fengwuUpdateStatusByIdListRsp> prbtres2 = new APIResult<fengwuUpdateStatusByIdListRsp>();
                    if (mbObj != null)
                    {                        
                        prbtres2 = fenwu.updateStatusByIdList(mbObj);
                        // A missing body or zero affected records fails the whole group; any
                        // non-zero count is treated as success for every record in it.
                        if ((prbtres2.body == null ||  prbtres2.body.affectedRecords == 0))
                        {
                            FailureItem failureItem = null;
                            if (prbtres2.failures != null && prbtres2.failures.Count > 0)
                            {
                                failureItem = prbtres2.failures[0];
                            }
                            foreach (var p in sendGroup)
                            {
                                existsIDs[p.ID] = p.ID;
                            }

                            foreach (var p in sendGroup)
                            {
                                AddFailureResult(ref result, p.UUID, GetFWType(EUploadDataType.PCShortSublinks), failureItem);
                            }
                        }
                    }
                }
                #endregion

                // Everything not marked failed in either phase is reported as an update success.
                // This includes records with no changed field at all, since they never enter
                // existsIDs.
                foreach (var p in datas)
                {
                    if (!existsIDs.ContainsKey(p.ID))
                    {
                        AddSuccessResult(ref result, p.UUID, p.ID, p.PlanUUID, p.PlanID, p.GroupUUID, p.GroupID);
                        csvLogHelper.AddWriteTask(p, EUploadDataType.PCShortSublinks, ETagType.Update);
                        successDbHelper.AddTask(EUploadDataType.PCShortSublinks, ETagType.Update, p.UUID, p.ID, p.PlanUUID, p.PlanID, p.GroupUUID, p.GroupID);
                    }
                }
            }catch(Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
            return result;
        }

        /// <summary>
        /// Wraps one record into an add request for that record's own group. It returns null for a
        /// null record or on any exception, and the caller then records a failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private fengwuAddReq BuildAddRequest(MPCShortSublinks info)
        {
            if(info == null)
            {
                return null;
            }
            try
            {
                fengwuAddReq item = new fengwuAddReq();
                item.groupIdList = new List<long>() { info.GroupID };
                // The converted sublinks are sent as a JSON string. When conversion yields
                // nothing, a serialized empty list is sent rather than leaving the field unset.
                var listAdk = BPCShortSublinks.ConvertToAPIModel(info);
                if (listAdk != null && listAdk.Count > 0)
                {
                    item.sublinks = MyJson.SerializeObject(listAdk);
                }
                else
                {
                    item.sublinks = MyJson.SerializeObject(new List<fengwuSublinksItem>());
                }
                // The record's pause flag is mapped through GetPause and sent in the same add
                // request.
                item.status = GetPause(info.Pause);
                return item;
            }
            catch(Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return null;
            }
        }


        /// <summary>
        /// 更新子链列表
        /// </summary>
        /// <param name="ins"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<fengwuUpdateItem> BuildUpdateItems4(List<MPCShortSublinks> ins)
        {
            // Returns null for a null or empty list, which the caller treats the same as a build
            // failure. An exception while converting any record also returns null, so the whole
            // batch is dropped rather than sent in part.
            if (ins == null || ins.Count == 0)
            {
                return null;
            }
            try
            {
                List<fengwuUpdateItem> items = new List<fengwuUpdateItem>();
                foreach (var p in ins)
                {
                    fengwuUpdateItem x = new fengwuUpdateItem();
                    x.id = p.ID;
                    // Unlike the add request, the converted model is assigned directly instead of
                    // being serialized to a JSON string.
                    var s = BPCShortSublinks.ConvertToAPIModel(p);                    
                    x.data = s;
                    items.Add(x);
                }
                return items;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return null;
            }
        }

        /// <summary>
        /// 通过发送Id来设置状态
        /// </summary>
        /// <param name="ins"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private fengwuUpdateStatusByIdListReq BuildStatusRequest3(List<MPCShortSublinks> ins)
        {
            // Null or empty input yields null, which both callers treat as failure for every
            // record in the batch.
            if (ins == null || ins.Count == 0)
            {
                return null;
            }
            try
            {
                fengwuUpdateStatusByIdListReq items = new fengwuUpdateStatusByIdListReq();
                items.idList = new List<long>();
                foreach (var p in ins)
                {
                    items.idList.Add(p.ID);
                    // Assigned on every iteration, so the request ends up with the status of the
                    // last record. Callers either group records by Pause first or override this
                    // value afterwards.
                    items.status = GetPause(p.Pause);
                    // The change log is appended while the request is being built, before it is
                    // sent, so the entry exists whether or not the service later accepts the
                    // change.
                    if (p.Pause != p.PauseBak)
                    {
                        p.Modfs.Add(new ModfColumn()
                        {
                            ColumnBefore = GetPauseDes(p.PauseBak),
                            ColumnAfter = GetPauseDes(p.Pause),
                            Column = "子链-设置状态"                            
                        });
                    }
                }
                return items;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return null;
            }
        }
    }
}
