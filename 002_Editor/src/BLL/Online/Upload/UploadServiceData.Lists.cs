/*
 * Uploads local list records (each MLists is used as a JW_Lists) to a remote service through
 * FengwuService, in three flows: adding new records one request per record, setting a batch of
 * records to the enabled status, and sending edited content followed by pause changes. Each flow
 * turns records into request objects with the private builders, calls the service, and then writes
 * a failure or success entry per record into an UploadDataResult for the Lists type. Records that
 * end up with a success entry also get an entry queued on csvLogHelper and on successDbHelper.
 * Exceptions are logged and the result gathered so far is returned.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using Privonex.qh360api.Api;
using Privonex.qh360api.Common;
using Privonex.qh360api.Model;
using Privonex.qh360api.Model.MFenwuInfo;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.Common.Upload;
using Editor.Domain.EditorDB;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.DalInterface;
using Editor.DalSQLite;
using Pro.Common;
using Jw.Common;
using Editor.Domain.CommEnum;
using System.Runtime.CompilerServices;
using App.Logging;


using MyJson = Pro.Common.MyJson;

namespace Editor.BLL.Online.Upload
{
    public partial class UploadServiceData
    {
        /// <summary>
        /// 处理列表的增加
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal UploadDataResult AddFengwuLists(List<Editor.Domain.EditorDB.MLists> c)
        {
            // Collects the outcome of every record. The catch below still returns this object, so
            // a thrown exception yields a partial result rather than none.
            UploadDataResult mAllUploadDataResult = new UploadDataResult(Domain.CommEnum.EUploadDataType.Lists);
            try
            {
                APIResult<fengwuAddRsp> retObj = new APIResult<fengwuAddRsp>();
                // One service instance built from authHeader is reused for every record in the
                // loop.
                FengwuService fengwuService = new FengwuService(authHeader);
                // Records are sent one at a time, and a failed record does not stop the loop. A
                // record that fails at any step hits continue, so it gets a failure entry and
                // never a success entry.
                foreach (Editor.Domain.EditorDB.MLists item in c)
                {
                    // BuildAddRequest returns null when the record is null or conversion throws.
                    // That case is reported as a failure with no failure detail.
                    fengwuAddReq reqItem = BuildAddRequest(item);
                    if (reqItem == null)
                    {
                        //添加一个失败
                        AddFailureResult(ref mAllUploadDataResult, ((JW_Lists)item).UUID, GetFWType(Domain.CommEnum.EUploadDataType.Lists), null);
                        continue;
                    }


                    // One record per call; the service's reply is examined below.
                    retObj = fengwuService.add(reqItem, 0);

                    #region 修正ID并保存到数据库
                    //更新成功，修改ID ，并保存到数据库
                    fengwuAddRsp mBody = retObj.body;
                    // A reply with no body or no success entries counts as a failure. The first
                    // failure the service returned, if any, is attached to the entry.
                    if (mBody == null || mBody.success == null || mBody.success.Count == 0)
                    {
                        FailureItem mFailureItem = null;
                        if (retObj.failures != null && retObj.failures.Count > 0)
                        {
                            mFailureItem = retObj.failures[0];
                        }
                        AddFailureResult(ref mAllUploadDataResult, ((JW_Lists)item).UUID, GetFWType(Domain.CommEnum.EUploadDataType.Lists), mFailureItem);
                        continue;
                    }

                    // This point is reached only when success entries exist. If the reply also
                    // lists failures, the record gets a failure entry built from a field-by-field
                    // copy of the first failure, and then also a success entry below. A single
                    // record can therefore appear on both sides of the result.
                    if (retObj.failures != null && retObj.failures.Count > 0)
                    {
                        FailureItem mFailureItem_ = new FailureItem();
                        mFailureItem_.id = retObj.failures[0].id;
                        mFailureItem_.code = retObj.failures[0].code;
                        mFailureItem_.desc = retObj.failures[0].desc;
                        mFailureItem_.message = retObj.failures[0].message;
                        AddFailureResult(ref mAllUploadDataResult, ((JW_Lists)item).UUID, GetFWType(Domain.CommEnum.EUploadDataType.Lists), mFailureItem_);
                    }

                    //有数据返回
                    if (mBody != null && mBody.success != null && mBody.success.Count > 0)
                    {
                        ((JW_Lists)item).ID = mBody.success[0].id;
                        //id变化了，记录一下id变化
                        AddSuccessResult(ref mAllUploadDataResult, ((JW_Lists)item).UUID, ((JW_Lists)item).ID, ((JW_Lists)item).PlanUUID, ((JW_Lists)item).PlanID, ((JW_Lists)item).GroupUUID, ((JW_Lists)item).GroupID);
                        //通知任务进行id的更新
                        csvLogHelper.AddWriteTask<MLists>(item, Domain.CommEnum.EUploadDataType.Lists, ETagType.Add);
                        //将ID保存到IBoxDB
                        successDbHelper.AddTask(Domain.CommEnum.EUploadDataType.Lists, ETagType.Add, ((JW_Lists)item).UUID,
                            ((JW_Lists)item).ID, ((JW_Lists)item).PlanUUID, ((JW_Lists)item).PlanID, ((JW_Lists)item).GroupUUID, ((JW_Lists)item).GroupID);
                    }
                    #endregion

                }


            }
            catch (Exception ex)
            {
                // Records handled before the exception keep their entries. The record being
                // processed and all later records get no entry at all.
                LogContext.GetLogger().Print.Error(ex);
            }


            return mAllUploadDataResult;
        }

        /// <summary>
        /// 处理列表的恢复或删除上传处理
        /// </summary>
        /// <param name="c">上传对象</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal UploadDataResult UpdatePauseStatus(List<Editor.Domain.EditorDB.MLists> c)
        {
            // Result object for the batch; it is returned even when an exception is caught.
            UploadDataResult mAllUploadDataResult = new UploadDataResult(Domain.CommEnum.EUploadDataType.Lists);
            try
            {
                APIResult<fengwuUpdateStatusByIdListRsp> updateObj = new APIResult<fengwuUpdateStatusByIdListRsp>();
                FengwuService fengwuService = new FengwuService(authHeader);
                // Keyed by record ID. It holds the IDs of records already marked failed, so the
                // closing loop can skip them. Records that share an ID share that outcome.
                ConcurrentDictionary<long, long> mUploadCompleteDic = new ConcurrentDictionary<long, long>();

                //状态修改本身就是恢复、删除的，可批量提交 

                List<MLists> mList = c;
                // All records go out in a single request. The builder also adds a Pause entry to
                // Modfs for each record whose Pause differs from PauseBak.
                fengwuUpdateStatusByIdListReq retListNewStatusObj = BuildStatusRequest2(mList);
                // The builder takes its status from the last record, but this line overrides it
                // with the enabled status. Every ID in the batch is therefore sent as enabled,
                // whatever each record's own Pause value is.
                if (retListNewStatusObj != null) retListNewStatusObj.status = GetPause(EPause.enable);
                if (retListNewStatusObj != null)
                {
                    // The request is logged before it is sent.
                    LogUploadRequest("提交修改关键词状态", retListNewStatusObj);
                    updateObj = fengwuService.updateStatusByIdList(retListNewStatusObj);

                    // The call is treated as failed when there is no body or when the status is
                    // Error. In that case every record in the batch fails together, and each gets
                    // the first reported failure, if there is one.
                    if (updateObj.body == null || updateObj.status == ResultStatus.Error)
                    {
                        FailureItem mFailureItem = null;
                        if (updateObj.failures != null && updateObj.failures.Count > 0)
                        {
                            mFailureItem = updateObj.failures[0];
                        }

                        // IDs are marked first so the success loop below skips these records.
                        foreach (var item in mList)
                        {
                            mUploadCompleteDic[((JW_Lists)item).ID] = ((JW_Lists)item).ID;
                        }

                        foreach (var item in mList)
                        {
                            AddFailureResult(ref mAllUploadDataResult, ((JW_Lists)item).UUID, GetFWType(Domain.CommEnum.EUploadDataType.Lists), mFailureItem);
                        }
                    }
                }
                else
                {
                    // A null request means the list was empty or the builder threw. Every record
                    // is then marked failed with no detail.
                    foreach (var item in c)
                    {
                        mUploadCompleteDic[((JW_Lists)item).ID] = ((JW_Lists)item).ID;
                        AddFailureResult(ref mAllUploadDataResult, ((JW_Lists)item).UUID, GetFWType(Domain.CommEnum.EUploadDataType.Lists), null);
                    }

                }

                // Any record not marked failed gets a success entry and queued tasks tagged
                // Update.
                foreach (var item in c)
                {
                    if (mUploadCompleteDic.ContainsKey(((JW_Lists)item).ID) == false)
                    {
                        //id变化了，记录一下id变化
                        AddSuccessResult(ref mAllUploadDataResult, ((JW_Lists)item).UUID, ((JW_Lists)item).ID, ((JW_Lists)item).PlanUUID, ((JW_Lists)item).PlanID, ((JW_Lists)item).GroupUUID, ((JW_Lists)item).GroupID);
                        //通知任务进行id的更新
                        csvLogHelper.AddWriteTask<MLists>(item, Domain.CommEnum.EUploadDataType.Lists, ETagType.Update);
                        //将ID保存到IBoxDB
                        successDbHelper.AddTask(Domain.CommEnum.EUploadDataType.Lists, ETagType.Update, ((JW_Lists)item).UUID,
                            ((JW_Lists)item).ID, ((JW_Lists)item).PlanUUID, ((JW_Lists)item).PlanID, ((JW_Lists)item).GroupUUID, ((JW_Lists)item).GroupID);
                    }
                }

            }
            catch (Exception ex)
            {
                // After an exception, records reached before it keep their entries and the success
                // loop may not have run, so some records can be missing from the result.
                LogContext.GetLogger().Print.Error(ex);
            }



            return mAllUploadDataResult;
        }

        /// <summary>
        /// 处理列表的修改上传处理
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal UploadDataResult UpdateChangedLists(List<Editor.Domain.EditorDB.MLists> c)
        {
            // The result is shared by the content phase and the pause phase, and the final loop
            // adds the successes.
            UploadDataResult mAllUploadDataResult = new UploadDataResult(Domain.CommEnum.EUploadDataType.Lists);
            try
            {
                FengwuService fengwuService = new FengwuService(authHeader);

                // Holds the IDs of records that failed in an earlier phase. Later phases and the
                // final success loop skip those IDs.
                ConcurrentDictionary<long, long> mUploadCompleteDic = new ConcurrentDictionary<long, long>();

                #region 内容修改使用编辑提交API
                APIResult<fengwuUpdateRsp> updateObj = new APIResult<fengwuUpdateRsp>();
                List<MLists> mUpDataList = new List<MLists>();


                // The dictionary is still empty during this loop, so every record reaches the
                // field comparisons.
                foreach (var item in c)
                {
                    if (mUploadCompleteDic.ContainsKey(((JW_Lists)item).ID))
                    {
                        //此ID已经经过上传处理，无需再进行处理
                        continue;
                    }

                    // A record is queued when any of the thirty content fields differs from its
                    // Bak copy: Title, Description, Text, ClickTitle and Url, numbers 1 to 6 each.
                    // The else-if chain stops at the first difference, so a record is added at
                    // most once. Pause is not compared here.
                    if (((JW_Lists)item).Title1 != ((JW_Lists)item).Title1Bak)
                    {
                        mUpDataList.Add(item);
                    }
                    else if (((JW_Lists)item).Title2 != ((JW_Lists)item).Title2Bak)
                    {
                        mUpDataList.Add(item);
                    }
                    else if (((JW_Lists)item).Title3 != ((JW_Lists)item).Title3Bak)
                    {
                        mUpDataList.Add(item);
                    }
                    else if (((JW_Lists)item).Title4 != ((JW_Lists)item).Title4Bak)
                    {
                        mUpDataList.Add(item);
                    }
                    else if (((JW_Lists)item).Title5 != ((JW_Lists)item).Title5Bak)
                    {
                        mUpDataList.Add(item);
                    }
                    else if (((JW_Lists)item).Title6 != ((JW_Lists)item).Title6Bak)
                    {
                        mUpDataList.Add(item);
                    }
                    else if (((JW_Lists)item).Description1 != ((JW_Lists)item).Description1Bak)
                    {
                        mUpDataList.Add(item);
                    }
                    else if (((JW_Lists)item).Description2 != ((JW_Lists)item).Description2Bak)
                    {
                        mUpDataList.Add(item);
                    }
                    else if (((JW_Lists)item).Description3 != ((JW_Lists)item).Description3Bak)
                    {
                        mUpDataList.Add(item);
                    }
                    else if (((JW_Lists)item).Description4 != ((JW_Lists)item).Description4Bak)
                    {
                        mUpDataList.Add(item);
                    }
                    else if (((JW_Lists)item).Description5 != ((JW_Lists)item).Description5Bak)
                    {
                        mUpDataList.Add(item);
                    }
                    else if (((JW_Lists)item).Description6 != ((JW_Lists)item).Description6Bak)
                    {
                        mUpDataList.Add(item);
                    }
                    else if (((JW_Lists)item).Text1 != ((JW_Lists)item).Text1Bak)
                    {
                        mUpDataList.Add(item);
                    }
                    else if (((JW_Lists)item).Text2 != ((JW_Lists)item).Text2Bak)
                    {
                        mUpDataList.Add(item);
                    }
                    else if (((JW_Lists)item).Text3 != ((JW_Lists)item).Text3Bak)
                    {
                        mUpDataList.Add(item);
                    }
                    else if (((JW_Lists)item).Text4 != ((JW_Lists)item).Text4Bak)
                    {
                        mUpDataList.Add(item);
                    }
                    else if (((JW_Lists)item).Text5 != ((JW_Lists)item).Text5Bak)
                    {
                        mUpDataList.Add(item);
                    }
                    else if (((JW_Lists)item).Text6 != ((JW_Lists)item).Text6Bak)
                    {
                        mUpDataList.Add(item);
                    }
                    else if (((JW_Lists)item).ClickTitle1 != ((JW_Lists)item).ClickTitle1Bak)
                    {
                        mUpDataList.Add(item);
                    }
                    else if (((JW_Lists)item).ClickTitle2 != ((JW_Lists)item).ClickTitle2Bak)
                    {
                        mUpDataList.Add(item);
                    }
                    else if (((JW_Lists)item).ClickTitle3 != ((JW_Lists)item).ClickTitle3Bak)
                    {
                        mUpDataList.Add(item);
                    }
                    else if (((JW_Lists)item).ClickTitle4 != ((JW_Lists)item).ClickTitle4Bak)
                    {
                        mUpDataList.Add(item);
                    }
                    else if (((JW_Lists)item).ClickTitle5 != ((JW_Lists)item).ClickTitle5Bak)
                    {
                        mUpDataList.Add(item);
                    }
                    else if (((JW_Lists)item).ClickTitle6 != ((JW_Lists)item).ClickTitle6Bak)
                    {
                        mUpDataList.Add(item);
                    }
                    else if (((JW_Lists)item).Url1 != ((JW_Lists)item).Url1Bak)
                    {
                        mUpDataList.Add(item);
                    }
                    else if (((JW_Lists)item).Url2 != ((JW_Lists)item).Url2Bak)
                    {
                        mUpDataList.Add(item);
                    }
                    else if (((JW_Lists)item).Url3 != ((JW_Lists)item).Url3Bak)
                    {
                        mUpDataList.Add(item);
                    }
                    else if (((JW_Lists)item).Url4 != ((JW_Lists)item).Url4Bak)
                    {
                        mUpDataList.Add(item);
                    }
                    else if (((JW_Lists)item).Url5 != ((JW_Lists)item).Url5Bak)
                    {
                        mUpDataList.Add(item);
                    }
                    else if (((JW_Lists)item).Url6 != ((JW_Lists)item).Url6Bak)
                    {
                        mUpDataList.Add(item);
                    }


                }

                // If no content changed, no update call is made and processing moves on to the
                // pause phase.
                if (mUpDataList.Count > 0)
                {
                    // Produces one update item per queued record, carrying the record ID and the
                    // converted data.
                    List<fengwuUpdateItem> retListStringObj =
              BuildUpdateItems2(mUpDataList);
                    // A null or empty list means the build failed. Those items are then not sent
                    // and are marked failed.
                    if (retListStringObj != null && retListStringObj.Count > 0)
                    {
                        // All changed records are sent in a single update call.
                        updateObj = fengwuService.update(retListStringObj);
                        fengwuUpdateRsp retUpdateObj = updateObj.body;
                        // No body, or a body with no success entries, counts as a failure of the
                        // whole batch. Every queued record is marked failed and given the first
                        // reported failure, if there is one.
                        if (updateObj.body == null || updateObj.body.success == null || updateObj.body.success.Count == 0)
                        {
                            FailureItem mFailureItem = null;
                            if (updateObj.failures != null && updateObj.failures.Count > 0)
                            {
                                mFailureItem = updateObj.failures[0];
                            }

                            foreach (var item in retListStringObj)
                            {
                                // Marks by the request item's id, which BuildUpdateItems2 copied
                                // from the record ID, so it matches the IDs checked later.
                                mUploadCompleteDic[item.id] = item.id;
                            }

                            foreach (var item in mUpDataList)
                            {
                                AddFailureResult(ref mAllUploadDataResult, ((JW_Lists)item).UUID, GetFWType(Domain.CommEnum.EUploadDataType.Lists), mFailureItem);
                            }
                        }
                        //处理错误（这里错误后会直接结束，不会尝试继续更新）
                        else if (retUpdateObj.failures != null && retUpdateObj.failures.Count > 0)
                        {
                            // Maps each ID to its record so that the failure entries, which carry
                            // only an ID, can be traced back to records. If two records share an
                            // ID, the last one wins.
                            ConcurrentDictionary<long, MLists> mUpDataListDic = new ConcurrentDictionary<long, MLists>();
                            foreach (var item in mUpDataList)
                            {
                                mUpDataListDic[((JW_Lists)item).ID] = item;
                            }

                            // Only the IDs listed as failures are marked. Records in the same
                            // batch that are not listed continue on to the pause phase and the
                            // success loop. A failure id that is not among the queued IDs makes
                            // the indexer throw a KeyNotFoundException, which ends the method
                            // through the catch.
                            for (int i = 0; i < retUpdateObj.failures.Count; i++)
                            {
                                FailureItem mFailureItem = retUpdateObj.failures[i];
                                long mID = mFailureItem.id;
                                MLists mUploadItemInfo = mUpDataListDic[mID];
                                FailureItem mFailureItem_ = new FailureItem();
                                mFailureItem_.id = mFailureItem.id;
                                mFailureItem_.code = mFailureItem.code;
                                mFailureItem_.desc = mFailureItem.desc;
                                mFailureItem_.message = mFailureItem.message;
                                mUploadCompleteDic[((JW_Lists)mUploadItemInfo).ID] = ((JW_Lists)mUploadItemInfo).ID;
                                AddFailureResult(ref mAllUploadDataResult, ((JW_Lists)mUploadItemInfo).UUID, GetFWType(Domain.CommEnum.EUploadDataType.Lists), mFailureItem_);
                            }

                        }
                    }
                    else
                    {
                        // The builder returned null or an empty list, so nothing was sent. Every
                        // queued record is marked failed with no detail.
                        foreach (var item in mUpDataList)
                        {
                            mUploadCompleteDic[((JW_Lists)item).ID] = ((JW_Lists)item).ID;
                            AddFailureResult(ref mAllUploadDataResult, ((JW_Lists)item).UUID, GetFWType(Domain.CommEnum.EUploadDataType.Lists), null);
                        }
                    }
                }


                #endregion

                #region  暂停和启用单独使用API进行提交

                // Pause changes go through a separate status call. Only records that did not fail
                // in the content phase are considered, so a record with both content and pause
                // edits gets its pause sent only if its content update went through.
                List<MLists> mUpDataList_PauseChange = new List<MLists>();


                foreach (var item in c)
                {
                    if (mUploadCompleteDic.ContainsKey(((JW_Lists)item).ID))
                    {
                        //此ID已经经过上传处理，无需再进行处理
                        continue;
                    }


                    if (((JW_Lists)item).Pause != ((JW_Lists)item).PauseBak)
                    {
                        mUpDataList_PauseChange.Add(item);
                        continue;
                    }

                }

                // Records are grouped by their new Pause value because each status request carries
                // one status for all its IDs. For example, records A and B set to one value and
                // record C set to another produce two requests, {A,B} and {C}.
                foreach (List<MLists> pauseGroup in mUpDataList_PauseChange.GroupBy(x => ((JW_Lists)x).Pause).Select(g => g.ToList()))
                {
                    // Within a group every record has the same Pause, so the status the builder
                    // takes from the last record fits the whole group.
                    fengwuUpdateStatusByIdListReq retListNewStatusObj =
                                       BuildStatusRequest2(pauseGroup);
                    APIResult<fengwuUpdateStatusByIdListRsp> updateObj1 = new APIResult<fengwuUpdateStatusByIdListRsp>();
                    if (retListNewStatusObj != null)
                    {
                        // One call per group, made on the same service instance.
                        updateObj1 = fengwuService.updateStatusByIdList(retListNewStatusObj);

                        // The group fails as a whole when there is no body or affectedRecords is
                        // 0. Any count above 0 is taken as success for every record in the group,
                        // and the reply status is not checked.
                        if (updateObj1.body == null || updateObj1.body.affectedRecords == 0)
                        {
                            FailureItem mFailureItem = null;
                            if (updateObj1.failures != null && updateObj1.failures.Count > 0)
                            {
                                mFailureItem = updateObj1.failures[0];
                            }

                            foreach (var item in pauseGroup)
                            {
                                mUploadCompleteDic[((JW_Lists)item).ID] = ((JW_Lists)item).ID;
                            }

                            foreach (var item in pauseGroup)
                            {
                                AddFailureResult(ref mAllUploadDataResult, ((JW_Lists)item).UUID, GetFWType(Domain.CommEnum.EUploadDataType.Lists), mFailureItem);
                            }

                        }
                    }
                }

                #endregion

                // Every record not marked failed gets a success entry and queued tasks tagged
                // Update. This includes records that had no content change and no pause change.
                foreach (var item in c)
                {
                    if (mUploadCompleteDic.ContainsKey(((JW_Lists)item).ID) == false)
                    {
                        //id变化了，记录一下id变化（好像没有修改ID，暂无作用，衔接版本保留）
                        AddSuccessResult(ref mAllUploadDataResult, ((JW_Lists)item).UUID, ((JW_Lists)item).ID, ((JW_Lists)item).PlanUUID, ((JW_Lists)item).PlanID, ((JW_Lists)item).GroupUUID, ((JW_Lists)item).GroupID);

                        //通知任务进行修改信息信息的更新
                        csvLogHelper.AddWriteTask<MLists>(item, Domain.CommEnum.EUploadDataType.Lists, ETagType.Update);
                        //将ID保存到IBoxDB
                        successDbHelper.AddTask(Domain.CommEnum.EUploadDataType.Lists, ETagType.Update, ((JW_Lists)item).UUID,
                            ((JW_Lists)item).ID, ((JW_Lists)item).PlanUUID, ((JW_Lists)item).PlanID, ((JW_Lists)item).GroupUUID, ((JW_Lists)item).GroupID);
                    }
                }
            }
            catch (Exception ex)
            {
                // Entries added before the exception stay, but the success loop may not have run,
                // so records without a failure can be missing from the result.
                LogContext.GetLogger().Print.Error(ex);
            }

            return mAllUploadDataResult;
        }



        #region 私有方法

        /// <summary>
        /// 转换成添加实体
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private fengwuAddReq BuildAddRequest(MLists c)
        {
            // A null record yields null, which the caller reports as a failure.
            if (c == null)
            {
                return null;
            }

            try
            {
                fengwuAddReq val = new fengwuAddReq();
                // The request targets only the record's own GroupID.
                val.groupIdList = new List<long>() { ((JW_Lists)c).GroupID };
                // The converted API items are sent as a JSON string. When conversion gives null or
                // an empty list, an empty list is serialized instead, so lists is never null.
                List<fengwuListsItem> items = BLists.ConvertToAPIModel(c);
                if (items != null && items.Count > 0)
                {
                    val.lists = MyJson.SerializeObject(items);
                }
                else
                {
                    val.lists = MyJson.SerializeObject(new List<fengwuListsItem>());
                }

                // The initial status is derived from the record's Pause through GetPause.
                val.status = GetPause(((JW_Lists)c).Pause);

                return val;
            }
            catch (Exception ex)
            {
                // Any exception is logged and yields null, which the caller reports as a failure
                // for this record.
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 转换成修改实体
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<fengwuUpdateItem> BuildUpdateItems2(List<MLists> c)
        {
            // Null or empty input yields null, which UpdateChangedLists treats the same as a
            // failed build.
            if (c == null || c.Count == 0)
            {
                return null;
            }

            try
            {
                List<fengwuUpdateItem> val = new List<fengwuUpdateItem>();
                foreach (MLists item in c)
                {
                    fengwuUpdateItem val_ = new fengwuUpdateItem();
                    // The record ID becomes the update key. It is also the value
                    // UpdateChangedLists stores in its failed-ID dictionary.
                    val_.id = ((JW_Lists)item).ID;
                    List<fengwuListsItem> items = BLists.ConvertToAPIModel(item);
                    // The converted data is attached exactly as BLists returns it; it is not
                    // checked for null or empty here.
                    val_.data = items;

                    val.Add(val_);
                }

                return val;

            }
            catch (Exception ex)
            {
                // An exception for any one record discards the whole list, so none of the records
                // are sent.
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }


        }


        /// <summary>
        /// 转换成修改状态实体
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private fengwuUpdateStatusByIdListReq BuildStatusRequest2(List<MLists> c)
        {
            // Null or empty input yields null. Both callers then mark the affected records failed,
            // or skip the call.
            if (c == null || c.Count == 0)
            {
                return null;
            }

            try
            {
                // A single request carries every ID in the input with one shared status.
                fengwuUpdateStatusByIdListReq val = new fengwuUpdateStatusByIdListReq();
                val.idList = new List<long>();
                foreach (MLists item in c)
                {
                    val.idList.Add(((JW_Lists)item).ID);
                    // The status is overwritten on each pass, so the value sent comes from the
                    // last record. For example, with input [paused, enabled] the request carries
                    // enabled for both IDs. Callers either group records by Pause or set the
                    // status again afterwards.
                    val.status = GetPause(((JW_Lists)item).Pause);

                    //只有暂停状态变化时才记录修改列 (这里不会更新数据库)
                    if (((JW_Lists)item).Pause != ((JW_Lists)item).PauseBak)
                    {
                        item.Modfs.Add(new ModfColumn()
                        {
                            ColumnBefore = GetPauseDes(((JW_Lists)item).PauseBak),
                            ColumnAfter = GetPauseDes(((JW_Lists)item).Pause),
                            Column = "Pause"
                        });
                    }
                }

                return val;

            }
            catch (Exception ex)
            {
                // An exception is logged and yields null. Any Modfs entries already appended to
                // earlier records stay on them.
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        #endregion
    }
}
