/*
 * Uploads window records to a remote service through FengwuService: it adds new records, pushes
 * field and status edits, and forces a paused status, with each path returning an UploadDataResult
 * of per-record successes and failures. The builder methods turn records into request objects and
 * swap local image paths for Base64 text, which is cached in the shared imageBase64Cache under a
 * lock. Every uploader authenticates with the shared authHeader. After a success it queues the
 * record to csvLogHelper and successDbHelper. The batch methods fill a dictionary with failed IDs
 * as calls fail, and any record whose ID is still absent at the end is reported as a success.
 */
using App.Logging;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.DalInterface;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Upload;
using Editor.Domain.EditorDB;
using Privonex.qh360api.Api;
using Privonex.qh360api.Common;
using Privonex.qh360api.Model.MFenwuInfo;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Editor.BLL.Online.Upload
{
    public partial class UploadServiceData
    {
        /// <summary>
        /// Adds each record with its own service call, so one bad record does not block the others.
        /// It writes the server-assigned ID back into each record that succeeds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal UploadDataResult UploadWindows(List<MWindows> ls)
        {
            UploadDataResult result = new UploadDataResult(EUploadDataType.Windows);

            try
            {
                // This placeholder is replaced by the response of every add call, so it only ever
                // holds the latest record's outcome.
                APIResult<fengwuAddRsp> obj = new APIResult<fengwuAddRsp>();
                FengwuService api = new FengwuService(authHeader);

                foreach (var item in ls)
                {
                    // A null body means the record was null or the builder caught an exception;
                    // the record is then reported as failed with no failure detail.
                    fengwuAddReq body = BuildAddRequest(item);
                    if (body != null)
                    {
                        obj = api.add(body, 0);
                        fengwuAddRsp rsp = obj.body;
                        // An add counts as failed when the body or its success list is missing or
                        // empty. Only the first entry of the call-level failures is attached to
                        // the report.
                        if (rsp == null || rsp.success == null || rsp.success.Count == 0)
                        {
                            FailureItem itemFilter = null;
                            if (obj.failures != null && obj.failures.Count > 0)
                            {
                                itemFilter = obj.failures[0];
                            }
                            AddFailureResult(ref result, item.UUID, GetFWType(EUploadDataType.Windows), itemFilter);
                        }
                        else
                        {
                            // A call can return both successes and failures, so the same UUID may
                            // be reported as failed here and as succeeded just below.
                            if (obj.failures != null && obj.failures.Count > 0)
                            {
                                FailureItem itemSt = new FailureItem();

                                itemSt.id = obj.failures[0].id;
                                itemSt.code = obj.failures[0].code;
                                itemSt.desc = obj.failures[0].desc;
                                itemSt.message = obj.failures[0].message;

                                AddFailureResult(ref result, item.UUID, GetFWType(EUploadDataType.Windows), itemSt);
                            }

                            if (rsp != null && rsp.success != null && rsp.success.Count > 0)
                            {
                                // The new server ID is stored on the record before reporting, so
                                // the result, the CSV task and the success-database task all carry
                                // it.
                                item.ID = rsp.success[0].id;
                                AddSuccessResult(ref result, item.UUID, item.ID, item.PlanUUID, item.PlanID, item.GroupUUID, item.GroupID);
                                csvLogHelper.AddWriteTask(item, EUploadDataType.Windows, ETagType.Add);
                                successDbHelper.AddTask(EUploadDataType.Windows, ETagType.Add, item.UUID, item.ID, item.PlanUUID, item.PlanID, item.GroupUUID, item.GroupID);
                            }
                        }
                    }
                    else
                    {
                        AddFailureResult(ref result, item.UUID, GetFWType(EUploadDataType.Windows), null);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception ends the loop. Records handled before it stay in the result, and
                // later ones get no entry at all.
                LogContext.GetLogger().Print.Error(ex);
            }

            return result;
        }

        /// <summary>
        /// Sends one status call that sets every record in ls to paused, whatever each record's own
        /// Pause value is. Every success is tagged Delete in the CSV and success-database queues.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal UploadDataResult UpdateWindowsStatus(List<MWindows> ls)
        {
            UploadDataResult result = new UploadDataResult(EUploadDataType.Windows);

            try
            {
                APIResult<fengwuUpdateStatusByIdListRsp> obj = new APIResult<fengwuUpdateStatusByIdListRsp>();
                FengwuService api = new FengwuService(authHeader);
                // This dictionary collects failed IDs as a set, with key and value equal. The
                // final loop reports as successes exactly the records that are not in it.
                ConcurrentDictionary<long, long> baobao = new ConcurrentDictionary<long, long>();

                fengwuUpdateStatusByIdListReq req = BuildStatusRequest5(ls);
                if (req != null)
                {
                    // This overrides the status the builder copied from the last record, so the
                    // whole batch is paused.
                    req.status = GetPause(EPause.pause);
                    LogUploadRequest("更新设备展现状态", req);
                    obj = api.updateStatusByIdList(req);
                    // Only a whole-call failure is detected, either a null body or an Error
                    // status. Any other response marks every ID in the batch as succeeded, and the
                    // response's affected-ID list is not checked.
                    if (obj.body == null || obj.status == ResultStatus.Error)
                    {
                        FailureItem itemFilter = null;
                        if (obj.failures != null && obj.failures.Count > 0)
                        {
                            itemFilter = obj.failures[0];
                        }

                        foreach (var item in ls)
                        {
                            baobao[item.ID] = item.ID;
                        }
                        foreach (var item in ls)
                        {
                            AddFailureResult(ref result, item.UUID, GetFWType(EUploadDataType.Windows), itemFilter);
                        }
                    }
                }
                else
                {
                    // The builder returns null only for an empty list or on an exception, and in
                    // either case every record is marked failed without detail.
                    foreach (var item in ls)
                    {
                        baobao[item.ID] = item.ID;
                        AddFailureResult(ref result, item.UUID, GetFWType(EUploadDataType.Windows), null);
                    }
                }
                // Example: with IDs 5 and 6 and a successful call, the set stays empty, so both
                // are reported as successes and both are queued with the Delete tag.
                foreach (var item in ls)
                {
                    if (!baobao.ContainsKey(item.ID))
                    {
                        AddSuccessResult(ref result, item.UUID, item.ID, item.PlanUUID, item.PlanID, item.GroupUUID, item.GroupID);
                        csvLogHelper.AddWriteTask(item, EUploadDataType.Windows, ETagType.Delete);
                        successDbHelper.AddTask(EUploadDataType.Windows, ETagType.Delete, item.UUID, item.ID, item.PlanUUID, item.PlanID, item.GroupUUID, item.GroupID);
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
        /// Runs in two stages. First it pushes content edits for records whose title, description,
        /// URL or image fields differ from their backup copies. Then it pushes status changes for
        /// records whose Pause differs from PauseBak. A record that fails either stage is left out
        /// of the successes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal UploadDataResult UpdateWindows(List<MWindows> ls)
        {
            UploadDataResult result = new UploadDataResult(EUploadDataType.Windows);

            try
            {
                APIResult<fengwuUpdateRsp> obj = new APIResult<fengwuUpdateRsp>();
                FengwuService api = new FengwuService(authHeader);
                ConcurrentDictionary<long, long> baobao = new ConcurrentDictionary<long, long>();
                List<MWindows> lsUpdateData = new List<MWindows>();
                // The sixteen field-versus-backup comparisons cover four slots of title,
                // description, URL and image. The first difference found adds the record once, and
                // `continue` prevents a second add.
                foreach (var item in ls)
                {
                    if (!baobao.ContainsKey(item.ID))
                    {
                        if (item.Title1 != item.Title1Bak)
                        {
                            lsUpdateData.Add(item);
                            continue;
                        }
                        if (item.Description1 != item.Description1Bak)
                        {
                            lsUpdateData.Add(item);
                            continue;
                        }
                        if (item.Url1 != item.Url1Bak)
                        {
                            lsUpdateData.Add(item);
                            continue;
                        }
                        if (item.Image1 != item.Image1Bak)
                        {
                            lsUpdateData.Add(item);
                            continue;
                        }
                        if (item.Title2 != item.Title2Bak)
                        {
                            lsUpdateData.Add(item);
                            continue;
                        }
                        if (item.Description2 != item.Description2Bak)
                        {
                            lsUpdateData.Add(item);
                            continue;
                        }
                        if (item.Url2 != item.Url2Bak)
                        {
                            lsUpdateData.Add(item);
                            continue;
                        }
                        if (item.Image2 != item.Image2Bak)
                        {
                            lsUpdateData.Add(item);
                            continue;
                        }
                        if (item.Title3 != item.Title3Bak)
                        {
                            lsUpdateData.Add(item);
                            continue;
                        }
                        if (item.Description3 != item.Description3Bak)
                        {
                            lsUpdateData.Add(item);
                            continue;
                        }
                        if (item.Url3 != item.Url3Bak)
                        {
                            lsUpdateData.Add(item);
                            continue;
                        }
                        if (item.Image3 != item.Image3Bak)
                        {
                            lsUpdateData.Add(item);
                            continue;
                        }
                        if (item.Title4 != item.Title4Bak)
                        {
                            lsUpdateData.Add(item);
                            continue;
                        }
                        if (item.Description4 != item.Description4Bak)
                        {
                            lsUpdateData.Add(item);
                            continue;
                        }
                        if (item.Url4 != item.Url4Bak)
                        {
                            lsUpdateData.Add(item);
                            continue;
                        }
                        if (item.Image4 != item.Image4Bak)
                        {
                            lsUpdateData.Add(item);
                            continue;
                        }
                    }
                }

                // If nothing differs from the backups, the content stage is skipped entirely and
                // no update call is made.
                if (lsUpdateData.Count > 0)
                {
                    List<fengwuUpdateItem> data = BuildUpdateItems5(lsUpdateData);
                    if (data != null && data.Count > 0)
                    {
                        // All changed records go to the service in one update call.
                        obj = api.update(data);
                        fengwuUpdateRsp rsp = obj.body;
                        // When no success comes back, the whole batch counts as failed. The IDs
                        // come from the built items, which carry the same IDs as lsUpdateData.
                        if (rsp == null || rsp.success == null || rsp.success.Count == 0)
                        {
                            FailureItem itemFilter = null;
                            if (obj.failures != null && obj.failures.Count > 0)
                            {
                                itemFilter = obj.failures[0];
                            }

                            foreach (var item in data)
                            {
                                baobao[item.id] = item.id;
                            }
                            foreach (var item in lsUpdateData)
                            {
                                AddFailureResult(ref result, item.UUID, GetFWType(EUploadDataType.Windows), itemFilter);
                            }
                        }
                        else
                        {
                            // A partial success lists per-record failures in the body's own list.
                            // These are matched back to records by ID so that each failure detail
                            // reaches the right UUID.
                            if (rsp.failures != null && rsp.failures.Count > 0)//更新失败的数据
                            {
                                ConcurrentDictionary<long, MWindows> cc_unli = new ConcurrentDictionary<long, MWindows>();

                                foreach (var item in lsUpdateData)
                                {
                                    cc_unli[item.ID] = item;
                                }

                                for (int j = 0; j < rsp.failures.Count; j++)
                                {
                                    FailureItem dd = rsp.failures[j];
                                    long id = dd.id;

                                    MWindows item = cc_unli[id];

                                    FailureItem itemSt = new FailureItem();
                                    itemSt.id = dd.id;
                                    itemSt.code = dd.code;
                                    itemSt.desc = dd.desc;
                                    itemSt.message = dd.message;

                                    // Marking the ID here keeps the record out of both the status
                                    // stage and the final success report.
                                    baobao[item.ID] = item.ID;
                                    AddFailureResult(ref result, item.UUID, GetFWType(EUploadDataType.Windows), itemSt);
                                }
                            }
                        }
                    }
                    else
                    {
                        // A null item list comes only from an exception in the builder, so every
                        // changed record is marked failed.
                        foreach (var item in lsUpdateData)
                        {
                            baobao[item.ID] = item.ID;
                            AddFailureResult(ref result, item.UUID, GetFWType(EUploadDataType.Windows), null);
                        }
                    }
                }

                // A record can enter this stage after a successful content update if its Pause
                // also changed. Records that failed the content stage are excluded.
                List<MWindows> readyUpdate2 = new List<MWindows>();
                foreach (var item in ls)
                {

                    if (baobao.ContainsKey(item.ID) == false)
                    {
                        if (item.Pause != item.PauseBak)//这里不考虑其他列的更新，其他更新通过到批量更新列下，只有状态
                        {
                            readyUpdate2.Add(item);
                            continue;
                        }
                    }
                }

                //只修改状态
                foreach (List<MWindows> pauseGroup in readyUpdate2.GroupBy(x => x.Pause).Select(g => g.ToList()))
                {
                    // Each group shares one Pause value, which matters because the request carries
                    // a single status. For example, three records going to paused and two going to
                    // enabled produce two calls.
                    APIResult<fengwuUpdateStatusByIdListRsp> obj2 = new APIResult<fengwuUpdateStatusByIdListRsp>();
                    fengwuUpdateStatusByIdListReq request = BuildStatusRequest5(pauseGroup);
                    if (request != null)
                    {
                        obj2 = api.updateStatusByIdList(request);
                        fengwuUpdateStatusByIdListRsp rsp = obj2.body;
                        // A group counts as failed when no record was affected or the affected-ID
                        // list is empty. Every ID in that group is then marked, without checking
                        // which ones were actually affected.
                        if (rsp == null || rsp.affectedRecords == 0 || rsp.affectedIdList == null || rsp.affectedIdList.Count == 0)
                        {
                            FailureItem itemFilter = null;
                            if (obj2.failures != null && obj2.failures.Count > 0)
                            {
                                itemFilter = obj2.failures[0];
                            }

                            foreach (var item in pauseGroup)
                            {
                                baobao[item.ID] = item.ID;
                            }
                            foreach (var item in pauseGroup)
                            {
                                AddFailureResult(ref result, item.UUID, GetFWType(EUploadDataType.Windows), itemFilter);
                            }
                        }
                    }
                }

                // Example: with IDs 10, 11 and 12, where 10 has a new title, 11 only a new Pause
                // and 12 no changes, and both calls succeed, all three are reported as successes
                // with the Update tag. That includes 12, which was never sent.
                foreach (var item in ls)
                {
                    if (!baobao.ContainsKey(item.ID))
                    {
                        AddSuccessResult(ref result, item.UUID, item.ID, item.PlanUUID, item.PlanID, item.GroupUUID, item.GroupID);
                        csvLogHelper.AddWriteTask(item, EUploadDataType.Windows, ETagType.Update);
                        successDbHelper.AddTask(EUploadDataType.Windows, ETagType.Update, item.UUID, item.ID, item.PlanUUID, item.PlanID, item.GroupUUID, item.GroupID);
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
        /// Builds the add request for one record and returns null on a null record or on any
        /// exception, which the caller reports as a failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private fengwuAddReq BuildAddRequest(MWindows window)
        {
            if (window == null)
            {
                return null;
            }

            try
            {
                fengwuAddReq req = new fengwuAddReq();
                // The record is placed in exactly one group, the one named by its GroupID.
                req.groupIdList = new List<long>() { window.GroupID };

                // The converter may return several window items, and each one's image field is
                // expected to hold a local file path or to be empty.
                List<fengwuWindowsItem> items = BWindows.ConvertToAPIModel(window);
                if (items != null && items.Count > 0)
                {
                    for (int i = 0; i < items.Count; i++)
                    {
                        // Empty image fields are left unchanged rather than being cleared or
                        // encoded.
                        if (string.IsNullOrEmpty(items[i].image))
                        {
                            continue;
                        }

                        string path = items[i].image;
                        if (File.Exists(path))
                        {
                            // The cache is shared with BuildUpdateItems5 and keyed by path. A file
                            // is read once, and later builds reuse that encoding even if the file
                            // on disk has changed.
                            lock (imageBase64Cache)
                            {
                                if (imageBase64Cache.ContainsKey(path))
                                {
                                    items[i].image = imageBase64Cache[path];
                                }
                                else
                                {
                                    string base64 = Convert.ToBase64String(File.ReadAllBytes(path));
                                    imageBase64Cache[path] = base64;
                                    items[i].image = base64;
                                }
                            }
                        }
                        else
                        {
                            // A path that does not exist is replaced by an empty string, so the
                            // local path itself is never sent.
                            items[i].image = "";
                        }
                    }
                    // The add request carries the windows as a JSON string. The update path
                    // instead passes the item list directly.
                    req.windows = MyJson.SerializeObject(items);
                }
                else
                {
                    // With no converted items, an empty JSON array is sent rather than a null
                    // field.
                    req.windows = MyJson.SerializeObject(new List<fengwuWindowsItem>());
                }

                // The initial status comes from the record's own Pause value.
                req.status = GetPause(window.Pause);
                return req;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Builds one update item per record, keyed by the record ID, with images encoded the same
        /// way as in BuildAddRequest. It returns null for an empty or null list or on any
        /// exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<fengwuUpdateItem> BuildUpdateItems5(List<MWindows> ls)
        {
            if (ls == null || ls.Count == 0)
            {
                return null;
            }

            try
            {
                List<fengwuUpdateItem> list = new List<fengwuUpdateItem>();
                foreach (var item in ls)
                {
                    fengwuUpdateItem updateItem = new fengwuUpdateItem();
                    updateItem.id = item.ID;

                    List<fengwuWindowsItem> windowItems = BWindows.ConvertToAPIModel(item);
                    if (windowItems != null && windowItems.Count > 0)
                    {
                        for (int i = 0; i < windowItems.Count; i++)
                        {
                            if (string.IsNullOrEmpty(windowItems[i].image))
                            {
                                continue;
                            }

                            string path = windowItems[i].image;
                            if (File.Exists(path))
                            {
                                lock (imageBase64Cache)
                                {
                                    if (imageBase64Cache.ContainsKey(path))
                                    {
                                        windowItems[i].image = imageBase64Cache[path];
                                    }
                                    else
                                    {
                                        string base64 = Convert.ToBase64String(File.ReadAllBytes(path));
                                        imageBase64Cache[path] = base64;
                                        windowItems[i].image = base64;
                                    }
                                }
                            }
                            else
                            {
                                windowItems[i].image = "";
                            }
                        }
                    }

                    // The item list may be null or empty if the converter returned nothing, and it
                    // is attached as is.
                    updateItem.data = windowItems;
                    list.Add(updateItem);
                }
                return list;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Builds a single status request holding every record's ID. As a side effect it logs a
        /// Pause change entry on each record whose Pause differs from PauseBak.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private fengwuUpdateStatusByIdListReq BuildStatusRequest5(List<MWindows> ls)
        {
            if (ls == null || ls.Count == 0)
            {
                return null;
            }

            try
            {
                fengwuUpdateStatusByIdListReq req = new fengwuUpdateStatusByIdListReq();
                req.idList = new List<long>();
                foreach (var item in ls)
                {
                    req.idList.Add(item.ID);
                    // This is overwritten on each pass, so the last record decides the status.
                    // Callers either group records by Pause or override the status afterward.
                    req.status = GetPause(item.Pause);
                    if (item.Pause != item.PauseBak)
                    {
                        // An entry is added every time this runs, so building a request twice for
                        // the same records adds duplicate entries.
                        item.Modfs.Add(new ModfColumn()
                        {
                            ColumnBefore = GetPauseDes(item.PauseBak),
                            ColumnAfter = GetPauseDes(item.Pause),
                            Column = "Pause"
                        });
                    }
                }
                return req;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Follows the same per-record add flow as UploadWindows. Results and queue tags are
        /// reported under the Windows data type, and each success's server ID is written back into
        /// the record.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal UploadDataResult UploadGuides(List<MGuides> ls)
        {
            UploadDataResult result = new UploadDataResult(EUploadDataType.Windows);

            try
            {
                APIResult<fengwuAddRsp> obj = new APIResult<fengwuAddRsp>();
                FengwuService api = new FengwuService(authHeader);

                foreach (var item in ls)
                {
                    fengwuAddReq body = BuildAddRequest(item);
                    if (body != null)
                    {

                        // There is one add call per record. A failure leaves the earlier records'
                        // results intact and moves on to the next record.
                        obj = api.add(body,0);
                        fengwuAddRsp rsp = obj.body;
                        if (rsp == null || rsp.success == null || rsp.success.Count == 0)
                        {
                            FailureItem itemFilter = null;
                            if (obj.failures != null && obj.failures.Count > 0)
                            {
                                itemFilter = obj.failures[0];
                            }
                            AddFailureResult(ref result, item.UUID, GetFWType(EUploadDataType.Windows), itemFilter);
                        }
                        else
                        {
                            if (obj.failures != null && obj.failures.Count > 0)
                            {
                                FailureItem itemSt = new FailureItem();

                                itemSt.id = obj.failures[0].id;
                                itemSt.code = obj.failures[0].code;
                                itemSt.desc = obj.failures[0].desc;
                                itemSt.message = obj.failures[0].message;

                                AddFailureResult(ref result, item.UUID, GetFWType(EUploadDataType.Windows), itemSt);
                            }

                            if (rsp != null && rsp.success != null && rsp.success.Count > 0)
                            {
                                item.ID = rsp.success[0].id;
                                AddSuccessResult(ref result, item.UUID, item.ID, item.PlanUUID, item.PlanID, item.GroupUUID, item.GroupID);
                                csvLogHelper.AddWriteTask(item, EUploadDataType.Windows, ETagType.Add);
                                successDbHelper.AddTask(EUploadDataType.Windows, ETagType.Add, item.UUID, item.ID, item.PlanUUID, item.PlanID, item.GroupUUID, item.GroupID);
                            }
                        }
                    }
                    else
                    {
                        AddFailureResult(ref result, item.UUID, GetFWType(EUploadDataType.Windows), null);
                    }
                }
            }
            catch (Exception ex)
            {
               // An exception ends the loop early, and records after the failing one get no entry
               // in the result.
               LogContext.GetLogger().Print.Error(ex);
            }

            return result;
        }
    }
}
