/*
 * Fetches picture data from a remote picture service for one task key and writes it to the editor
 * database. DownloadGroupImages asks the group service for the pictures of the stored group ids in
 * parallel batches. It keeps only pictures already known locally, updates each matching group row,
 * then writes each picture's list of groups to its image row. DownloadPictures walks the picture
 * library page by page and saves each page through BImage.SavePictureInfo. Both methods check the
 * task command's cancel flag between steps, report progress through the callback given to the
 * constructor, and use the one database connection.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Media;
using App.Logging;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Common.Download;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Privonex.qh360api.Api;
using Privonex.qh360api.Common;
using Privonex.qh360api.Model.MGroupInfo;
using Privonex.qh360api.Model.MPicHouseInfo;

namespace App.ImageDownload
{
    internal class ImageDownloader
    {
        private TaskCommand _command;
        private DownloadSelectInfo _selectInfo;
        /// <summary>
        /// One connection for every write in this class; inside the parallel loop each use of it is
        /// wrapped in lock(_connection), so batches never run commands on it at the same time.
        /// </summary>
        private DbConnection _connection;
        private List<long> _groupIds;
        private GroupService _groupService;
        private string _reportTitle = StringTable.StringTable.dFpVGWpYY4(56482);
        private object _syncToken = Pro.Common.MyTools.NewGuid();
        private int _groupTotal;
        /// <summary>
        /// Running counts handed to the progress callback; workers of the parallel loop bump
        /// _processedGroupCount by reference through CountIncrement.
        /// </summary>
        private int _processedGroupCount;
        private int _processedPictureCount;
        private int _pictureTotal;
        /// <summary>
        /// Optional callback taking a message and the current processed count; when null, no
        /// progress is reported.
        /// </summary>
        private Action<string, int> _progress;

        internal ImageDownloader(TaskCommand command, DbConnection connection, DownloadSelectInfo selectInfo, List<long> groupIds, Action<string, int> progress)
        {
            // Only stores the arguments without checking them; a null command later makes both
            // download methods fall into their catch blocks and return false.
            try
            {
                _command = command;
                _connection = connection;
                _selectInfo = selectInfo;
                _groupIds = groupIds;
                _progress = progress;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Loads the pictures of every group and stores the group/picture relations.
        /// </summary>
        public bool DownloadGroupImages()
        {
            try
            {
                // Returns false on cancel, a missing auth header, a failed batch or any exception;
                // an empty group list, or no locally known images, counts as success with nothing
                // written.
                if (_command.IsCancel)
                {
                    return false;
                }
                if (_groupIds == null || _groupIds.Count == 0)
                {
                    return true;
                }

                APIAuthHeader header = AuthHeaderFactory.GetAuthHeaderByID(_command.Key.Key);
                if (header == null)
                {
                    return false;
                }

                _groupService = new GroupService(header);
                bool downloadResult = true;
                var _ImageAndGroup = new ConcurrentDictionary<long, List<long>>();
                // Each batch from the split (size argument 1000) becomes one
                // getPictureListByGroupId request.
                List<List<long>> batches = TaskSplitHelper<long>.SplitCollectionsByPer(_groupIds, 1000);
                _groupTotal = _groupIds.Count;

                // Pictures missing from this local id list are ignored below, so with an empty
                // list no group could match and the method stops early.
                List<long> _AllImageIDs = ImageFactory.GetAllImageIDs(_command.Key);
                if (_AllImageIDs == null || _AllImageIDs.Count == 0)
                {
                    return true;
                }

                // The group-row columns to write; the same array feeds both the update command and
                // the parameter binding, so both use the same column set.
                string[] _UpdateColumns = new string[]
                {
                    StringTable.StringTable.dFpVGWpYY4(65440),
                    StringTable.StringTable.dFpVGWpYY4(65460),
                    StringTable.StringTable.dFpVGWpYY4(65486),
                    StringTable.StringTable.dFpVGWpYY4(65514)
                };
                var _RelationDic = new ConcurrentDictionary<string, MGroup>();

                // At most eight batches run at once. All workers share downloadResult and only
                // ever set it to false, so one failed or cancelled batch makes the whole call
                // return false while the other batches go on.
                Parallel.ForEach(batches, new ParallelOptions { MaxDegreeOfParallelism = 8 }, groupList =>
                {
                    try
                    {
                        if (_command.IsCancel)
                        {
                            downloadResult = false;
                            return;
                        }

                        APIResult<groupGetPictureListByGroupIdRsp> response = _groupService.getPictureListByGroupId(groupList);
                        groupGetPictureListByGroupIdRsp body = response.body;
                        // A failure status counts as an error only when it carries failure
                        // entries; then the first message is logged and this batch is abandoned. A
                        // failure without entries skips the picture handling and only counts the
                        // groups below.
                        if (response.status == ResultStatus.Failure && response.failures != null && response.failures.Count > 0)
                        {
                            downloadResult = false;
                            LogContext.GetLogger().Print.Error(response.failures[0].message);
                            return;
                        }

                        if (_command.IsCancel)
                        {
                            downloadResult = false;
                            return;
                        }

                        // Starts as every group of the batch; each group whose row gets updated is
                        // removed, and the rest are counted for progress after the picture loop.
                        var remainingGroups = new List<long>();
                        remainingGroups.AddRange(groupList);

                        if (response.status == ResultStatus.Success && body != null && body.pictureList != null && body.pictureList.Count > 0)
                        {
                            // Rows from the service are grouped by group id, so all pictures of
                            // one group are handled together.
                            foreach (var group in body.pictureList.GroupBy(r => r.groupId))
                            {
                                List<groupGetPictureListByGroupIdItem> items = group.ToList();
                                if (items == null || items.Count == 0)
                                {
                                    continue;
                                }

                                // Example: a group holding pictures 5, 7 and 9 where only 5 and 9
                                // exist locally keeps items 5 and 9; a group with none of them
                                // stays in remainingGroups and its row is not touched.
                                List<groupGetPictureListByGroupIdItem> knownItems = items.FindAll(r => _AllImageIDs.Contains(Pro.Common.MyConvert.ToLong(r.picId)));
                                if (knownItems == null || knownItems.Count == 0)
                                {
                                    continue;
                                }

                                remainingGroups.Remove(group.Key);
                                var imageIds = new List<long>();
                                foreach (var item in knownItems)
                                {
                                    long picId = Pro.Common.MyConvert.ToLong(item.picId);
                                    // TryAdd succeeds only for the first worker to meet a picture
                                    // id, so UpdateStatusAndType runs once per picture even when
                                    // it shows up in several groups or batches.
                                    if (_ImageAndGroup.TryAdd(picId, new List<long>()))
                                    {
                                        lock (_connection)
                                        {
                                            BImage.UpdateStatusAndType(_command, item);
                                        }
                                    }
                                    // Each picture's group list can be reached by several workers,
                                    // so it is locked while this group id is added, and repeats
                                    // are skipped.
                                    List<long> picGroups = _ImageAndGroup[picId];
                                    lock (picGroups)
                                    {
                                        if (!picGroups.Contains(group.Key))
                                        {
                                            picGroups.Add(group.Key);
                                        }
                                    }
                                    imageIds.Add(picId);
                                }
                                // Sorting makes the JSON key independent of the order the service
                                // returned the pictures: ids 9 then 5 serialize the same as 5 then
                                // 9.
                                imageIds.Sort();

                                string idsJson = JsonHelper.SerializeObject(imageIds);
                                MGroup groupModel = null;
                                // A model found under the same id JSON is reused as is; otherwise
                                // a new one is built from this group's known pictures.
                                if (!_RelationDic.ContainsKey(idsJson))
                                {
                                    groupModel = new MGroup();
                                    groupModel.ImageIDs = idsJson;
                                    groupModel.ImageCounts = imageIds.Count.ToString();
                                    // Known items whose type equals one fixed string count as PC
                                    // images and the rest as mobile; e.g. 4 known pictures with 1
                                    // match give ImagePCCount 1 and ImageMobileCount 3.
                                    List<groupGetPictureListByGroupIdItem> pcItems = knownItems.FindAll(r => r.type.Equals(StringTable.StringTable.dFpVGWpYY4(161468)));
                                    groupModel.ImagePCCount = pcItems.Count;
                                    groupModel.ImageMobileCount = imageIds.Count - groupModel.ImagePCCount;
                                }
                                else
                                {
                                    groupModel = _RelationDic[idsJson];
                                }

                                // Cancelling here leaves the whole batch, so this group's row and
                                // every later group in the batch are neither written nor counted.
                                if (_command.IsCancel)
                                {
                                    downloadResult = false;
                                    return;
                                }

                                // Only the row for this group id is updated, and only the four
                                // columns in _UpdateColumns are written. The batches share the one
                                // connection, so the update runs under a lock.
                                var wheres = new List<SqlWhere>();
                                SqlWhere where = DalFactory.EditorDB.Group.GetWhereEqual(ESqlConnectionSign.And, StringTable.StringTable.dFpVGWpYY4(51908), group.Key);
                                wheres.Add(where);
                                lock (_connection)
                                {
                                    DbCommand command = DalFactory.EditorDB.Group.GetUpdateCommand(_connection, wheres, _UpdateColumns);
                                    DalFactory.EditorDB.Group.SetParameter(command, groupModel, _UpdateColumns);
                                    DalFactory.EditorDB.Group.ExecuteNonQuery(command);
                                }

                                // Progress counts groups, not pictures.
                                Pro.Common.MyTools.CountIncrement(ref _processedGroupCount);
                                if (_progress != null)
                                {
                                    _progress(StringTable.StringTable.dFpVGWpYY4(171834), _processedGroupCount);
                                }
                            }
                        }

                        if (_command.IsCancel)
                        {
                            downloadResult = false;
                            return;
                        }

                        // Groups skipped above, with no locally known pictures or no rows in the
                        // response, still advance the progress count.
                        foreach (long groupId in remainingGroups)
                        {
                            Pro.Common.MyTools.CountIncrement(ref _processedGroupCount);
                            if (_progress != null)
                            {
                                _progress(StringTable.StringTable.dFpVGWpYY4(171834), _processedGroupCount);
                            }
                        }

                        Thread.Sleep(10);
                    }
                    catch (Exception ex)
                    {
                        // An exception in one batch is logged and marks the result false without
                        // stopping the other batches.
                        downloadResult = false;
                        LogContext.GetLogger().Print.Error(ex);
                    }
                });

                // Runs after every batch has finished, so the connection is used without a lock.
                // It also runs after a failure or cancel, so the relations gathered so far are
                // still saved: e.g. picture 5 seen in groups 11 and 12 gets both ids, in the order
                // the workers added them.
                if (_ImageAndGroup.Keys != null && _ImageAndGroup.Keys.Count > 0)
                {
                    string json = string.Empty;
                    foreach (KeyValuePair<long, List<long>> pair in _ImageAndGroup)
                    {
                        var wheres = new List<SqlWhere>();
                        SqlWhere where = DalFactory.EditorDB.Image.GetWhereEqual(ESqlConnectionSign.And, StringTable.StringTable.dFpVGWpYY4(51908), pair.Key);
                        wheres.Add(where);
                        json = JsonHelper.SerializeObject(pair.Value);
                        BImage.Update(_connection, wheres, json, StringTable.StringTable.dFpVGWpYY4(65550));
                    }
                }

                return downloadResult;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Loads the picture library page by page and saves the picture details.
        /// </summary>
        public bool DownloadPictures()
        {
            bool result = true;
            try
            {
                APIAuthHeader header = AuthHeaderFactory.GetAuthHeaderByID(_command.Key.Key);
                if (header == null)
                {
                    return false;
                }

                ReportMessage(_reportTitle, StringTable.StringTable.dFpVGWpYY4(56498), "", null);
                var service = new PicHouseService(header);
                // pageCount starts at 1 so the first page is always requested, then it is
                // recomputed from the total the service reports.
                int pageCount = 1;
                int page = 1;
                int pageSize = 200;
                int lastCount = 0;

                for (; page <= pageCount; page++)
                {
                    if (_command.IsCancel)
                    {
                        result = false;
                        break;
                    }
                    // result holds the outcome of the latest page's save, so a failed save stops
                    // the loop before the next request.
                    if (!result)
                    {
                        break;
                    }

                    picHouseGetPictureListRsp body = null;
                    var request = new picHouseGetPictureListReq();
                    request.page = page;
                    APIResult<picHouseGetPictureListRsp> response = service.getPictureList(request);
                    body = response.body;
                    if (response.status != ResultStatus.Success || body == null)
                    {
                        result = false;
                        break;
                    }

                    // The page count is recomputed only when the reported total changes. Example:
                    // a total of 450 gives 450 / 200 = 2 plus one page for the remainder 50, so
                    // three pages; a total below 200 gives one page. A total of 0 equals the
                    // initial lastCount, so the loop ends after page 1.
                    if (lastCount != body.count)
                    {
                        _pictureTotal = body.count;
                        lastCount = body.count;
                        if (body.count < pageSize)
                        {
                            pageCount = 1;
                        }
                        else
                        {
                            int pages = body.count / pageSize;
                            if (body.count % pageSize != 0)
                            {
                                pages++;
                            }
                            pageCount = pages;
                        }
                    }

                    if (body.pictureList != null && body.pictureList.Count > 0)
                    {
                        result = BImage.SavePictureInfo(_command.Key, body.pictureList);
                        // Every item on the page advances the progress count, whether or not the
                        // save succeeded.
                        foreach (picHousePictureItem item in body.pictureList)
                        {
                            Pro.Common.MyTools.CountIncrement(ref _processedPictureCount);
                            if (_progress != null)
                            {
                                _progress(_reportTitle, _processedPictureCount);
                            }
                        }
                    }
                }

                // The closing report message is chosen by the final result; an exception skips it
                // and only logs.
                if (result)
                {
                    ReportMessage(_reportTitle, StringTable.StringTable.dFpVGWpYY4(56620), "", null);
                }
                else
                {
                    ReportMessage(_reportTitle, StringTable.StringTable.dFpVGWpYY4(56782), "", null);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                result = false;
            }
            return result;
        }

        private void ReportMessage(string title, string content = "", string desc = "", SolidColorBrush color = null)
        {
            // Any error while building or sending the report is logged and swallowed, so reporting
            // never stops a download.
            try
            {
                var model = new DownloadReportDetailItemModel();
                model.Content = content;
                model.Title = title;
                model.Desc = desc;
                model.TextColor = color;
                _command.ReportMessage(model);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        public class GroupBuckets
        {
            public List<long> ImageIds;
            public List<long> GroupIds;
            public List<long> OtherIds;

            /// <summary>
            /// Starts with three empty lists, so callers can add ids without null checks.
            /// </summary>
            public GroupBuckets()
            {
                ImageIds = new List<long>();
                GroupIds = new List<long>();
                OtherIds = new List<long>();
            }
        }
    }
}
