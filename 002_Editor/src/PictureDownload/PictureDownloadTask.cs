/*
 * Downloads an account's whole picture library page by page and saves each page through BImage. It
 * then fetches group-to-picture membership for the given group IDs in parallel batches and writes
 * each group's filtered picture IDs and count into the group table. The constructor only stores
 * its inputs, and Execute runs both phases in order. Progress goes out two ways: text messages to
 * the task command through ReportMessage, and counts through the callback, first for pictures and
 * then for groups. IsCancel is checked at each stage, and a cancel makes the result false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Privonex.qh360api.Common;
using Privonex.qh360api.Api;
using Privonex.qh360api.Model.MPicHouseInfo;
using Editor.Domain.Common;
using System.Data.Common;
using Privonex.qh360api;
using Editor.Domain.Common.Download;
using Pro.Common;
using App.Logging;
using System.Windows.Media;
using Editor.BLL.Factory;
using Editor.BLL.EditorDB;
using Privonex.qh360api.Model.MGroupInfo;
using Editor.Domain.SQL.Model;

namespace PictureDownload
{ 
    /// <summary>
    /// 逻辑层--每一批次分组下的所有图片下载任务
    /// </summary>
    internal class PictureDownloadTask
    {
        TaskCommand _TaskCommand;
        DownloadSelectInfo _DownloadSelectInfo;
        /// <summary>
        /// The same connection is handed to every BGroup.Update call, including the calls made from
        /// the parallel batches.
        /// </summary>
        DbConnection _jdb;
        List<long> GroupList;
        GroupService GroupService;
        private string MsgTitle = "所有图片";
        private object UID = MyTools.NewGuid();
        /// <summary>
        /// DataCount and CurrentDataCount track the group phase, while _AllDataCount and
        /// _CurrentAllDataCount track the picture phase.
        /// </summary>
        private int DataCount = 0;
        private int CurrentDataCount = 0;
        private int _AllDataCount = 0;
        private int _CurrentAllDataCount = 0;
        /// <summary>
        /// Receives a title, the current count and the total count.
        /// </summary>
        private Action<string, int, int> DownProgressCallback;
        /// <summary>
        /// 构造函数
        /// </summary>
        internal PictureDownloadTask(TaskCommand taskCommand, DbConnection connection, DownloadSelectInfo selectInfo, List<long> groupIds, Action< string, int, int> progressCallback)
        {
            try
            {
                this._TaskCommand = taskCommand;
                this._jdb = connection;
                this._DownloadSelectInfo = selectInfo;
                this.GroupList = groupIds;
                this.DownProgressCallback = progressCallback;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// 下载图片库列表，再获取分组与图片的对应关系
        /// </summary>
        public bool Execute()
        {
            bool result = true;
            try
            {
                if (this._TaskCommand.IsCancel)
                {
                    return false;
                }
                //没有分组所有列表
                if (GroupList == null || GroupList.Count == 0)
                {
                    // With no group IDs, the method returns success before anything is fetched, so
                    // the picture library is not downloaded either.
                    return true;
                }
                APIAuthHeader header = AuthHeaderFactory.GetAuthHeaderByID(this._TaskCommand.Key.Key);
                if (header == null)
                {
                    // Without an auth header for the task key, no request can be built, and the
                    // run fails.
                    return false;
                }
                ReportMessage(MsgTitle, "正在获取[所有图片]信息");
                PicHouseService _PicHouseService = new PicHouseService(header);
                // _totalPage starts at 1 so the loop runs at least once. It is recomputed from the
                // first response's count.
                int _totalPage = 1;
                int page = 1;
                int size = 200;
                int CurrentCount = 0;
                bool flag = true;
                //1.1、下载图片库--列表
                for (; page <= _totalPage; page++)
                {
                    if (this._TaskCommand.IsCancel)
                    {
                        flag = false;
                        return flag;
                    }
                    //当获取出错中断 
                    if (!flag)
                    {
                        return flag;
                    }

                    picHouseGetPictureListReq req = new picHouseGetPictureListReq();
                    // Only the page number is set on the request. The page size of 200 is used
                    // just to work out the page count.
                    req.page = page;
                    APIResult<picHouseGetPictureListRsp> res = _PicHouseService.getPictureList(req);
                    //服务器返回情况
                    if (res.status != ResultStatus.SUCCESS || res.body == null)
                    {
                        ReportMessage(MsgTitle, "获取[所有图片]失败");
                        flag = false;
                        return flag;
                    }
                    //1.2、完整下载一次图片的数量 不等于本次获取数量
                    if (CurrentCount != res.body.count)
                    {
                        _AllDataCount = res.body.count;
                        CurrentCount = res.body.count;
                        if (res.body.count < size)
                        {
                            _totalPage = 1;
                        }
                        else
                        {
                            int _tmppageSize = res.body.count / size;
                            if ((res.body.count) % size != 0)
                            {
                                _tmppageSize++;
                            }
                            _totalPage = _tmppageSize;
                        }
                    }
                    //1.3、保存在数据中
                    if (res.body.pictureList != null && res.body.pictureList.Count > 0)
                    {
                        // flag is overwritten on every page, so it reflects only the most recent
                        // save.
                        flag = BImage.SavePictureInfo(this._TaskCommand.Key, res.body.pictureList);
                        _CurrentAllDataCount += res.body.pictureList.Count;
                        if (DownProgressCallback != null)
                        {
                            DownProgressCallback(MsgTitle, _CurrentAllDataCount, _AllDataCount);
                        }
                    }
                }
                // The loop ends without checking flag again, so a failed save on the last page is
                // caught here.
                if (!flag)
                {
                    return flag;
                }
                ReportMessage(MsgTitle, "已获取[所有图片]的总数：");
                GroupService = new GroupService(header);
                // 获取图片库的所有图片和分组的对应关系 图片库--图片--分组

                bool downloadResult = true;
                // The group IDs are batched with 800 per batch, and each inner list becomes one
                // getPictureListByGroupId request.
                List<List<long>> _ListGroupInfo = TaskSplitHelper<long>.SplitCollectionsByPer(this.GroupList, 800);
                // Membership is later filtered against the locally stored image IDs. When there
                // are none, no group is updated and the run still succeeds.
                List<long> _AllImageIDs = ImageFactory.GetAllImageIDs(this._TaskCommand.Key);
                if (_AllImageIDs == null || _AllImageIDs.Count == 0)
                {
                    return true;
                }
                // The progress total is the number of group IDs, not the number of batches.
                DataCount = GroupList.Count();
                //2、并发请求服务器获取列表----------
                Parallel.ForEach(_ListGroupInfo, (GroupList) =>
                {
                    try
                    {
                        if (this._TaskCommand.IsCancel)
                        {
                            downloadResult = false;
                            return;
                        }
                        if (this._TaskCommand.IsCancel)
                        {
                            downloadResult = false;
                            return;
                        }
                        APIResult<groupGetPictureListByGroupIdRsp> res = GroupService.getPictureListByGroupId(GroupList);
                        //---------出错
                        if (res.status == ResultStatus.FAILURE && res.failures != null && res.failures.Count > 0)
                        {
                            downloadResult = false;
                            LogContext.GetLogger().Print.Error(res.failures[0].message);
                            return;
                        }
                        if (this._TaskCommand.IsCancel)
                        {
                            downloadResult = false;
                            return;
                        }
                        //保存在数据库
                        if (res.status == ResultStatus.SUCCESS && res.body != null && res.body.pictureList != null && res.body.pictureList.Count > 0)
                        {
                            // The response rows are grouped by groupId so that each group row is
                            // updated once with all of its pictures.
                            foreach (var PictureList in res.body.pictureList.GroupBy((x) => x.groupId))
                            {
                                //只留下图片库里有的
                                List<groupGetPictureListByGroupIdItem> _PictureListByGroupID = PictureList.ToList();
                                if (_PictureListByGroupID == null || _PictureListByGroupID.Count == 0)
                                {
                                    continue;
                                }
                                // Keeps only pictures whose picId, converted with ToLong, is in
                                // the local library.
                                List<groupGetPictureListByGroupIdItem> _tmpPicture = _PictureListByGroupID.FindAll(x => _AllImageIDs.Contains(x.picId.ToLong()));
                                if (_tmpPicture == null || _tmpPicture.Count == 0)
                                {
                                    continue;
                                }
                                List<string> _PictureIDList = _tmpPicture.Select(x => x.picId).ToList();
                                // Example: if group 5 lists pictures "11" and "12" and only 11 is
                                // stored locally, PictureID10 gets the JSON array ["11"] and
                                // PictureID10Size gets 1.
                                String _PictureIDListSerializeObject = MyJson.SerializeObject(_PictureIDList);
                                int pictureCount = _PictureIDList.Count;


                                if (this._TaskCommand.IsCancel)
                                {
                                    downloadResult = false;
                                    // This return leaves the whole batch, and groups already
                                    // written earlier in the batch stay updated.
                                    return;
                                }
                                //更新数据库
                                List<SqlWhere> _SqlWhereList = new List<SqlWhere>();
                                // The where clause matches the group row whose ID equals the
                                // current groupId key.
                                SqlWhere _SqlWhere = DalFactory.EditorDB.Group.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.ID, "ID", PictureList.Key);
                                _SqlWhereList.Add(_SqlWhere);
                                //保存图片ID
                                BGroup.Update(this._jdb, _SqlWhereList, _PictureIDListSerializeObject, "PictureID10");
                                //保存数量
                                BGroup.Update(this._jdb, _SqlWhereList, pictureCount, "PictureID10Size");
                                //再更新 图片库和分组的关系
                                BImage.SaveGroupAndPicRelation(this._TaskCommand, _tmpPicture);

                            }
                        }
                        if (this._TaskCommand.IsCancel)
                        {
                            downloadResult = false;
                            return;
                        }
                        foreach (var v in GroupList)
                        {
                            // Progress advances once per group ID in the batch after the writes,
                            // even when the response held no pictures. Batches that return early
                            // are not counted, so CurrentDataCount can end below DataCount.
                            MyTools.CountIncrement(ref this.CurrentDataCount);
                            if (DownProgressCallback != null)
                            {
                                DownProgressCallback("所有分组的图片", CurrentDataCount, DataCount);
                            }
                        }
                        // Pauses briefly after each batch.
                        Thread.Sleep(10);
                    }
                    catch (Exception ex)
                    {
                        // An exception here is logged and sets downloadResult to false; the
                        // other batches continue, but the run reports failure.
                        downloadResult = false;
                        LogContext.GetLogger().Print.Error(ex);
                    }
                }
                    );

                // Parallel.ForEach returns only after every batch has finished, so downloadResult
                // is final here.
                result = downloadResult;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                // Any exception outside the parallel batches is logged and turns the result into
                // failure.
                result = false;
            }
            return result;

        }
        /// <summary>
        /// 报告进度
        /// </summary>
        private void ReportMessage(string title, string content = "", string desc = "", SolidColorBrush textColor = null)
        {
            // Errors while building or sending the message are logged and swallowed, so a
            // reporting failure never stops the download.
            try
            {
                DownloadReportDetailItemModel _DownloadReportDetailItemModel = new DownloadReportDetailItemModel();
                _DownloadReportDetailItemModel.Content = content;
                _DownloadReportDetailItemModel.Title = title;
                _DownloadReportDetailItemModel.Desc = desc;
                // textColor defaults to null when the caller gives none. All calls in Execute pass
                // only a title and content.
                _DownloadReportDetailItemModel.TextColor = textColor;
                this._TaskCommand.ReportMessage(_DownloadReportDetailItemModel);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
    }
}
