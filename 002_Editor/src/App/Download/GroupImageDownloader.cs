/*
 * Loads the account's online picture list page by page into local storage, then stamps each
 * requested group's database row with the pictures it holds. Execute runs two phases in order.
 * First it pages through the picture list and saves each page. Then it fetches group-to-picture
 * links in parallel batches and keeps only pictures already known locally. It writes their IDs and
 * count onto the group row and saves the links. Both phases report progress through the supplied
 * callback, and any failure or cancellation turns the shared downloadResult flag false, which
 * Execute returns.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Pro.Common;
using Pro.QH360API.Common;
using Pro.QH360API.Model.Request.PicRequest;
using Pro.QH360API.Model.Response.PicHouseResponse;
using Pro.QH360API.Model.Response.GroupResponse;
using Pro.QH360API.Services;
using Editor.Domain.Common;
using Editor.Domain.Common.Download;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Image = Pro.QH360API.Model.Response.GroupResponse.Image;

namespace App.Download
{
    /// <summary>
    /// 图片业务
    /// </summary>
    internal class GroupImageDownloader
    {

        #region 构造器
        /// <summary>
        /// Only stores the task, connection, selection and callback and creates a token; no service
        /// is contacted until Execute runs.
        /// </summary>
        internal GroupImageDownloader(TaskCommand para, DbConnection dbCon, DownloadSelectInfo selectInfo, 
            List<long> groupIDsList, Action<string, int, int> progressAction)
        {
            _tockenID = MyTools.NewGuid();
            taskCommand = para;
            connection = dbCon;
            downloadSelectInfo = selectInfo;
            _GroupIDsList = groupIDsList;
            _progressAction = progressAction; 
        }
        #endregion
        private TaskCommand taskCommand;
        private DownloadSelectInfo downloadSelectInfo;
        private DbConnection connection;
        private List<long> _GroupIDsList;
        
        /// <summary>
        /// Used both as the report title for detail messages and as the progress label in the group
        /// phase.
        /// </summary>
        private const string tittle = "[下载图片]";


        /// <summary>
        /// Created in Execute only after the picture list phase succeeds, and then used from every
        /// parallel batch.
        /// </summary>
        private GroupService _groupService = null;
        private string optionName = tittle;

        private object _tockenID;
        /// <summary>
        /// The group phase uses TotalGroupCount and CurrentActionCount1, and the picture list phase
        /// uses TotalImgCount and CurrendImgCount; each pair is passed to the progress callback as
        /// (current, total).
        /// </summary>
        private int TotalGroupCount;
        private int CurrentActionCount1;
        private int TotalImgCount;
        private int CurrendImgCount;
        private Action<string, int, int> _progressAction;

        /// <summary>
        /// Wraps the texts and colour in a detail item for the task's report channel; a failure
        /// while reporting is only logged, so it never interrupts a download.
        /// </summary>
        private void ReportDetailMessage(string title, string content = "", string desc = "",
          System.Windows.Media.SolidColorBrush color = null)
        {
            try
            {
                DownloadReportDetailItemModel reportMsg = new DownloadReportDetailItemModel();
                reportMsg.Content = content;
                reportMsg.Title = title;
                reportMsg.Desc = desc;
                reportMsg.TextColor = color;

                taskCommand.ReportMessage(reportMsg);
            }
            catch (Exception ex)
            {
                APILog.Error(ex);
            }

        }

        /// <summary>
        /// Maps API images to MImage records, taking ID, screen type, online status and update time
        /// from each item.
        /// </summary>
        private static List<MImage> SetPictureInfos(DBKey dbKey, List<Image> imgList)
        {
            OnlineStatusHelper statusHelper = new OnlineStatusHelper();
            List<MImage> listMImage = new List<MImage>();
            try
            {
                // Null or empty input yields null, but an exception part-way through yields the
                // records built so far, so callers must handle both outcomes.
                if (imgList == null || imgList.Count == 0) return null;

                foreach (Image item in imgList)
                {
                    MImage mImage = new MImage();
                    BImage.SetAddDefault(dbKey, mImage);
                    // The API fields are copied only when SetAddDefault left the ID at 0;
                    // otherwise the defaulted record is added unchanged.
                    if (mImage.ID == 0)
                    {

                        mImage.ID = item.picId;

                        // Only the exact value "full" maps to FullScreen; every other type value
                        // becomes PhotoSpace.
                        if (item.type.Equals("full"))
                        {
                            mImage.Type = (short)EImageType.FullScreen;
                        }
                        else
                        {
                            mImage.Type = (short)EImageType.PhotoSpace;
                        }

                        EOnlineStatus onlineStatus;
                        statusHelper.GetOnlineStatus(item.status, out onlineStatus);

                        mImage.OnlineStatus = onlineStatus;

                        mImage.UpdateTIme = MyConvert.ToDateTime(item.updateTime, "");

                    }
                    listMImage.Add(mImage);

                }
            }
            catch (Exception ex)
            {
                APILog.Error(ex);

            }

            return listMImage;

        }

        #region 下载本地图库
        /// <summary>
        /// Returns true when both phases finish without failure or cancellation, and also when
        /// there are no group IDs or no local image IDs to match; otherwise it returns false.
        /// </summary>
        public bool Execute()
        {
            try
            {
                if (taskCommand.IsCancel) return false;

                // An empty group list means nothing to update, so this counts as success without
                // any request.
                if (_GroupIDsList == null || _GroupIDsList.Count == 0) return true;

                APIAuthHeader authHeader = AuthHeaderFactory.GetAuthHeaderByID(taskCommand.Key.Key);

                // Without an auth header neither service can be built, so the task fails.
                if (authHeader == null) return false;

                ReportDetailMessage(optionName, "开始获取...", "", null);

                PicHouseService picHouseService = new PicHouseService(authHeader);

                // TotalPages starts at 1 so the first request always runs; the real page count is
                // known only after the first response reports the total.
                int TotalPages = 1;
                int page = 1;

                int PageSize = 200;

                int totalCount = 0;

                bool downloadResult = true;


                while (page <= TotalPages)
                {
                    if (taskCommand.IsCancel)
                    {
                        downloadResult = false;
                        return downloadResult;
                    }

                    if (!downloadResult)
                    {
                        return downloadResult;
                    }

                    getPicListType picRequest = new getPicListType();

                    picRequest.page = page;
                    getPictureList picDetail = null;

                    // The request sets only the page number, so TotalPages below is derived on the
                    // assumption that the server returns PageSize items per page.
                    var qutresult = picHouseService.getPicList(picRequest, out picDetail);

                    if (qutresult.Status != ResultStatus.Succ || picDetail == null)
                    {
                        ReportDetailMessage(optionName, "获取错误...", "", null);
                        downloadResult = false;

                        return downloadResult;
                    }

                    // The page count is recomputed whenever the reported total differs from the
                    // last one seen; for example, a count of 450 gives 450 / 200 = 2 plus 1 for
                    // the remainder of 50, which makes 3 pages, while any count below 200,
                    // including 0, stays at 1 page.
                    if (totalCount != picDetail.count)
                    {
                        TotalImgCount = picDetail.count;

                        totalCount = picDetail.count;

                        if (picDetail.count < PageSize)
                        {
                            TotalPages = 1;

                        }
                        else
                        {
                            int a = picDetail.count / PageSize;

                            if (picDetail.count % PageSize != 0) a += 1;

                            TotalPages = a;

                        }

                    }


                    // If the last page's save fails, downloadResult is false but the loop exits
                    // normally, so it is checked again after the loop.
                    if (picDetail.pictureList != null && picDetail.pictureList.Count > 0)
                    {

                        // Each page's save result replaces downloadResult, so a failed save ends
                        // the loop at the check at the top of the next iteration.
                        downloadResult = BImage.SavePictureInfo(taskCommand.Key, picDetail.pictureList);

                        CurrendImgCount += picDetail.pictureList.Count;

                        if (_progressAction != null)
                            _progressAction.Invoke(optionName, CurrendImgCount, TotalImgCount);

                    }

                    page++;

                }

                if (!downloadResult) return downloadResult;

                ReportDetailMessage(optionName, "获取完成...", "", null);

                _groupService = new GroupService(authHeader);

                // The group IDs are sent in batches of at most 800, so 1,700 IDs become three
                // requests of 800, 800 and 100.
                List<List<long>> SplitGroupIDsList = TaskSplitHelper<long>.SplitCollectionsByPer(_GroupIDsList, 800);

                // Pictures are matched against the image IDs now in local storage, which the first
                // phase has just filled.
                List<long> AllImageIDs = ImageFactory.GetAllImageIDs(taskCommand.Key);

                if(AllImageIDs == null || AllImageIDs.Count == 0)
                    return true;

                List<Image> LImages = new List<Image>();

                TotalGroupCount = _GroupIDsList.Count();


                // Batches run concurrently, and any batch that fails or sees cancellation sets
                // downloadResult to false, which makes the whole call return false.
                Parallel.ForEach(SplitGroupIDsList, GroupList =>
                {
                    try
                    {

                        if (taskCommand.IsCancel)
                        {
                            downloadResult = false;
                            return;
                        }

                        List<Image> SLImages = new List<Image>();

                        if (taskCommand.IsCancel)
                        {
                            downloadResult = false;
                            return;
                        }

                        getPiclistByGroupId picDetailByGroupID = null;

                        var qutresult2 = _groupService.getPicListByGroupId(GroupList, out picDetailByGroupID);

                        // A Fail status with no failure entries does not stop the batch; it falls
                        // through, the update block below is skipped because the status is not
                        // Succ, and the batch's groups are still counted as progress.
                        if (qutresult2.Status == ResultStatus.Fail)
                        {
                            if (qutresult2.Failures != null && qutresult2.Failures.Count > 0)
                            {
                                downloadResult = false;

                                APILog.Error(qutresult2.Failures[0].message);

                                return;
                            }

                        }
                        if (taskCommand.IsCancel)
                        {
                            downloadResult = false;
                            return;
                        }

                        if (qutresult2.Status == ResultStatus.Succ && picDetailByGroupID != null)
                        {

                            if (picDetailByGroupID.pictureList != null &&
                                picDetailByGroupID.pictureList.Count > 0)
                            {

                                // One response can cover up to 800 groups, so its pictures are
                                // split by groupId and each group's row is updated separately.
                                var picGroup = picDetailByGroupID.pictureList.GroupBy(c => c.groupId);


                                foreach (var item in picGroup)
                                {

                                    List<Image> list = item.ToList();

                                    if (list != null && list.Count > 0)
                                    {
                                        // Only pictures present locally are recorded; for example,
                                        // if a group links pictures 1, 2 and 3 and only 1 and 3
                                        // are stored locally, the row gets those two IDs and
                                        // ImgCount 2. A group with none of its pictures stored
                                        // locally is left unchanged.
                                        List<Image> Allimages = list.FindAll(c => AllImageIDs.Contains(c.picId));

                                        if (Allimages != null && Allimages.Count > 0)
                                        {
                                            List<long> IDStrs =
                                                Allimages.Select(c => c.picId).ToList();

                                            string SquareImgIDs = MyJson.SerializeObject(IDStrs);

                                            int ImgCount = IDStrs.Count;

                                            if (taskCommand.IsCancel)
                                            {
                                                downloadResult = false;
                                                return;
                                            }

                                            List<SqlWhere> conditions = new List<SqlWhere>();

                                            // The condition targets the single group row whose
                                            // GroupID equals this group's key.
                                            var con = DalFactory.EditorDB.Group.GetWhereEqual(
                                                ESqlConnectionSign.Last,
                                                DCString.GroupID, item.Key);

                                            conditions.Add(con);

                                            // Both updates and the link save share the one
                                            // connection across parallel batches, so they run
                                            // under a lock.
                                            lock (connection)
                                            {
                                                BGroup.Update(connection, conditions, SquareImgIDs, "SquareImgIDs");

                                                BGroup.Update(connection, conditions, ImgCount, "ImgCount");

                                                BImage.SaveGroupAndPicRelation(taskCommand, Allimages);
                                            }
                                        }

                                    }
                                }
                            }

                        }

                        if (taskCommand.IsCancel)
                        {
                            downloadResult = false;
                            return;
                        }

                        // Progress advances once for each group ID in the batch, whether or not it
                        // had pictures, but a batch that returned early adds nothing.
                        foreach (var item in GroupList)
                        {
                            MyTools.CountIncrement(ref CurrentActionCount1);

                            if (_progressAction != null)
                                _progressAction.Invoke(tittle, CurrentActionCount1, TotalGroupCount);

                        }

                        // Exceptions are logged and set downloadResult to false, so a batch
                        // that throws fails the result.
                        Thread.Sleep(10);
                    }
                    catch (Exception ex)
                    {
                        downloadResult = false;
                        APILog.Error(ex);
                    }
                });


                // Returns after every batch has finished.
                return downloadResult;
            }
            catch (Exception ex)
            {
                APILog.Error(ex);

                return false;
            }
        }

        #endregion
    }
}
