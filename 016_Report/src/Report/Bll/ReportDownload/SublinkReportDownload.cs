/*
 * Downloads sublink report rows for PC and Mobile from the report API and writes them, with daily
 * summary rows, into the account's MySql4 database. StartMission trims the requested range to the
 * last 90 days and splits off today when it ends a longer range. It then deletes rows whose subkey
 * is "VSystem" and hands the date ranges to Download. Download takes the account's writer lock and
 * opens one connection, kept in _Conn, with a transaction. For each range it deletes the stored
 * rows and runs the PC and Mobile downloads in parallel; each fetches a page count, then fetches
 * pages in parallel and saves them through SaveSublinkData on the shared connection. Worker
 * threads report failure only through the volatile _SaveFailed flag, which Download reads after
 * every download returns to choose between commit and rollback.
 */
using Privonex.qh360api.Api;
using Privonex.qh360api.Common;
using Privonex.qh360api.Model.MReportInfo;
using Pro.Common;
using Report.Bll.BLLManager;
using Report.Bll.Log;
using Report.Bll.ReportDB;
using Report.Bll.ReportDownload.Report;
using Report.Model;
using Report.Model.CommEnum;
using Editor.Domain.CommEnum;
using Report.Model.Common;
using Editor.Domain.Common;
using Report.Model.Log;
using Report.Model.ReportDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;

namespace Report.Bll.ReportDownload
{
    /// <summary>
    /// Must be built with a TaskCommand that carries a Key. StartMission is the usual entry point,
    /// and Download is public, so it can also be called with ready-made ranges.
    /// </summary>
    public class SublinkReportDownload : IReportManager
    {
        #region  私有字段
        /// <summary>
        /// 數據庫的標識
        /// </summary>
        private DBKey _DBKey;
        /// <summary>
        /// 帐户头
        /// </summary>
        private APIAuthHeader _APIAuth;
        /// <summary>
        /// 数据库连接
        /// </summary>        
        private DbConnection _Conn;
        /// <summary>
        /// 任务命令
        /// </summary>        
        private TaskCommand _TaskCommand;
        /// <summary>
        /// The user identifier
        /// </summary>
        private string _UserId = "VSystem";
        /// <summary>
        /// Set when a page fails to download or save during the current download
        /// </summary>
        private volatile bool _SaveFailed;
        #endregion

        #region  构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="aCommand">任务命令</param>
        public SublinkReportDownload(TaskCommand aCommand)
        {
            // When the command has no Key, every field stays unset: _TaskCommand is null, so
            // IsCancel reports false, and _APIAuth and _DBKey stay null for later calls.
            try
            {
                if (aCommand.Key == null)
                {
                    BllLog.Bll.Print.Error("系统不存在此账户Key");
                    return;
                }

                _TaskCommand = aCommand;
                // One Key picks both the API auth header and the database, so every download and
                // write here goes to the same account.
                _APIAuth = AuthHeaderFactory.GetAuthHeaderByID(aCommand.Key.Key);
                _DBKey = new DBKey
                {
                    DBType = EDBType.MySql4,
                    Key = aCommand.Key.Key
                };
            }
            catch (Exception ex)
            {
                // Errors from the factory are logged and swallowed; a field assigned before the
                // failure keeps its value.
                MyLog.Log.Print.Error("错误in SublinkReportDownload(TaskCommand aCommand)", ex);
            }
        }

        #endregion

        #region  自有方法

        /// <summary>
        /// 执行任务
        /// </summary>
        /// <param name="aStartdate">开始日期</param>
        /// <param name="aEnddate">结束日期</param>
        public void StartMission(DateTime aStartdate, DateTime aEnddate)
        {
            // Builds a map from range start to range end, deletes earlier rows for the subkey,
            // then downloads. Every failure is logged, and nothing is thrown to the caller.
            try
            {
                //1、先獲取回滾后時間
                DateTime mStartDate = aStartdate;

                //超过90天
                if ((DateTime.Now.Date - aStartdate.Date).Days + 1 > 90)
                {
                    // The start lies more than 89 days back. Counting both ends, an end date that
                    // far back too leaves no day in the window, so nothing is downloaded.
                    if ((DateTime.Now.Date - aEnddate.Date).Days + 1 > 90)
                    {
                        return;
                    }
                    else
                    {
                        // Clamps the start so the range ends at a 90-day window through today.
                        // With today June 30 the start becomes April 2, and (June 30 - April
                        // 2).Days + 1 = 90.
                        mStartDate = DateTime.Now.Date.AddDays(-89);
                    }
                }

                DateTime mNow = DateTime.Now;
                Dictionary<DateTime, DateTime> mdicDate = new Dictionary<DateTime, DateTime>();
                // A range that does not reach today is downloaded as one piece through the dated
                // API.
                if (aEnddate.Date != mNow.Date) //結束日期不等于當天
                {
                    mdicDate[mStartDate] = aEnddate;
                }
                else
                {
                    //开始日期等于当天
                    if (mStartDate.Date == mNow.Date)
                    {
                        // Start and end are both today. Download sees both dates as today and
                        // sends this single entry to the current-day API.
                        mdicDate[mStartDate] = aEnddate;
                    }
                    else
                    {
                        // A longer range ending today is split. With start June 1 and end June 30
                        // (today), the map becomes {June 1 → June 29, June 30 → June 30}, and only
                        // the second entry goes to the current-day API.
                        mdicDate[mStartDate] = aEnddate.AddDays(-1);
                        // The key is aEnddate itself, time of day included. Download compares only
                        // the short date text, so the time part does not change which path it
                        // takes.
                        mdicDate[aEnddate] = aEnddate;
                    }
                }

                //2、刪除當期內已存在的數據
                List<SqlWhere> mlistWhere = new List<SqlWhere>();
                // Matches rows whose subkey column equals _UserId, which holds "VSystem".
                SqlWhere mDeleteDic = BLLFactory.SublinkRpt.GetWhereEqual(ESqlConnectionSign.And, "subkey", _UserId);
                mlistWhere.Add(mDeleteDic);
                // Reads only RDate and subkey, to learn whether any matching row exists before
                // deleting.
                List<MSublinkRpt> lsdf = BSublink.GetList(_DBKey, mlistWhere, null, null, new SqlColumn[] {
                    new SqlColumn(){ColumnName="RDate"},
                    new SqlColumn(){ColumnName="subkey"}
                });
                if (lsdf != null && lsdf.Count > 0)
                {
                    try {
                        // Runs through BSublink with the database key, before Download begins its
                        // transaction. A zero count is only logged, and the download still goes
                        // ahead.
                        if (BSublink.Delete(_DBKey, mlistWhere) == 0)
                        {
                            BllLog.Bll.Print.Error("刪除數據失敗");
                        }
                    }
                    catch (Exception ex)
                    {
                        BllLog.Bll.Print.Error(ex);
                    }
                    
                }

                // Each branch above adds at least one entry, so on this path the map is never
                // empty.
                if (mdicDate != null && mdicDate.Count > 0)
                {
                    Download(mdicDate);
                }
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }         
        }

        /// <summary>
        /// Determines whether this instance is cancel.
        /// </summary>
        /// <returns><c>true</c> if this instance is cancel; otherwise, <c>false</c>.</returns>
        private bool IsCancel()
        {
            // A null _TaskCommand, left by a constructor that found no Key, counts as not
            // cancelled.
            if (_TaskCommand != null)
            {
                if (_TaskCommand.IsCancel)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// API调用結果
        /// </summary>
        public event Action<APIResult, DeviceType, ReportOrCount> APIFailureCallBack = null;

        /// <summary>
        /// Apis the failure callback.
        /// </summary>
        /// <param name="aResult">The a result.</param>
        /// <param name="aDeviceType">The a device type.</param>
        /// <param name="aCostCount">The a cost count.</param>
        private void APIFailureCallback(APIResult aResult, DeviceType aDeviceType, ReportOrCount aCostCount)
        {
            // Raises the public event only when a handler is attached; with none, the failure is
            // dropped.
            if (APIFailureCallBack != null)
            {

                APIFailureCallBack(aResult, aDeviceType, aCostCount);

            }
        }

        /// <summary>
        /// 写日志
        /// </summary>
        /// <param name="aResult">The a result.</param>
        private void WriteErrorMsg(APIResult aResult)
        {
            string resultMsg = string.Empty;
            if (aResult.failures != null && aResult.failures.Count > 0)
            {
                // Only the first failure entry is logged, as "code : message". With no failures,
                // an empty message is still written to the error log.
                resultMsg = (aResult.failures[0].code) + " : " + aResult.failures[0].message;
            }
            BllLog.Bll.Print.Error(resultMsg);
        }

        #region  執行

        /// <summary>
        /// 獲取计划报告
        /// </summary>
        /// <param name="aDicDate">The a dic date.</param>
        public void Download(Dictionary<DateTime, DateTime> aDicDate)
        {
            // Handles each date range in the map. A cancelled task or an empty map returns before
            // the lock is taken.
            if (IsCancel())
            {
                return;
            }

            if (aDicDate == null || aDicDate.Count == 0)
            {
                return;
            }

            // The writer lock is taken before the try. The finally releases it on every path after
            // that point, including rollback and exceptions.
            BLLFactory.DBManager.DBLock.AcquireWriter(_DBKey);

            DbTransaction mTran = null;
            try
            {
                // Reset on each call. Page workers only ever set the flag to true, so the check
                // after the loop sees only failures from this call.
                _SaveFailed = false;
                // _Conn is a field because the delete helpers and SaveSublinkData, some run on
                // worker threads, all build their commands on this one connection.
                _Conn = BLLFactory.DBManager.DbCon.GetConn(_DBKey);
                mTran = _Conn.BeginTransaction();
                // One command for the daily summary rows is built once; its parameters are reset
                // for each row.
                DbCommand mReplaceCmd = BLLFactory.ReportDay.GetReplaceCommand(_Conn);
                // All ranges in the map share this connection, and one commit or rollback decision
                // at the end applies to all of them.
                foreach (var mdate in aDicDate)
                {
                    DateTime mStartDate = mdate.Key;
                    DateTime mEndDate = mdate.Value;
                    // Only a range whose start and end both fall on today takes the current-day
                    // path. The comparison uses ToShortDateString text, so times of day are
                    // ignored.
                    if (mStartDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
                    {
                        if (mEndDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
                        {
                            //1、先刪除當天已下載的數據
                            DeleteToday();

                            //2、下載当天
                            Parallel.Invoke(DownloadNowPc, DownloadNowMobile);

                            // The current-day path writes no ReportDay summary rows.
                            continue;
                        }
                    }

                    //1、先刪除數據庫內存在的數據保證同期數據唯一
                    DeleteToReport(mStartDate, mEndDate);

                    //2、插入新數據
                    Parallel.Invoke(() => DownloadIdea_PC(mStartDate, mEndDate), () => DownloadIdea_Mobile(mStartDate, mEndDate));

                    //3.先從數據庫中獲取报告统计数据
                    DateTime mTodayDate = mStartDate.Date;
                    // Parallel.Invoke has returned, so both device downloads are finished before
                    // the summary rows are written. One PC row and one Mobile row are set per
                    // calendar day, so June 1 to June 3 writes six rows.
                    while (mTodayDate <= mEndDate.Date)
                    {
                        foreach (MReportDay item in new MReportDay[] {
                                        new MReportDay(){RDateTime=mTodayDate,RType=(int)EReportType.PC},
                                        new MReportDay(){RDateTime=mTodayDate,RType=(int)EReportType.Mobile}})
                        {
                            BLLFactory.ReportDay.SetParameter(mReplaceCmd, item);
                            mReplaceCmd.ExecuteNonQuery();
                        }

                        mTodayDate = mTodayDate.AddDays(1);
                    }
                }

                // On cancellation or a failed page everything is rolled back, deletes
                // included, so a partial download leaves the earlier data in place.
                if (IsCancel() || _SaveFailed)
                {
                    mTran.Rollback();
                }
                else
                {
                    mTran.Commit();
                }
            }
            catch (Exception ex)
            {
                // mTran is null when getting the connection or starting the transaction threw.
                // Otherwise an exception from the loop ends in a rollback and a log entry, and
                // later ranges in the map are not attempted.
                if (mTran != null)
                {
                    mTran.Rollback();
                }
                BllLog.Bll.Print.Error(ex);
            }
            finally
            {
                BLLFactory.DBManager.DBLock.ReleaseWriter(_DBKey);
            }
        }


        /// <summary>
        /// 执行下载计划数据(PC端)
        /// </summary>
        /// <param name="aStartDate">The a start date.</param>
        /// <param name="aEndDate">The a end date.</param>
        public void DownloadIdea_PC(DateTime aStartDate, DateTime aEndDate)
        {
            // Walks the range one day at a time, with each request covering a single day. Each day
            // needs a page count first, then the pages themselves.
            try
            {
                ReportService _ReportService = new ReportService(_APIAuth);
                DateTime date = aStartDate;
                while (date <= aEndDate)
                {
                    // Checked once per day. Pages already started for a day are not stopped here,
                    // but SaveSublinkData stops saving once the task is cancelled.
                    if (IsCancel())
                    {
                        return;
                    }

                    reportSublinkCountReq _reportSublinkCountReq = new reportSublinkCountReq();
                    _reportSublinkCountReq.startDate = date.ToString(MyTools.G_DateString);
                    _reportSublinkCountReq.endDate = date.ToString(MyTools.G_DateString);
                    _reportSublinkCountReq.type = ReportDeviceType.PC.ToString();
                    // Level is the enum value 1 turned into its name, the same for every request
                    // in this class.
                    _reportSublinkCountReq.level = ((ReportLevel)1).ToString();

                    APIResult<reportReportCountRsp> _Result = _ReportService.sublinkCount(_reportSublinkCountReq);
                    reportReportCountRsp Item = _Result.body;

                    // A non-success count skips the day without setting _SaveFailed. An exception
                    // outside the page loop goes to the outer catch, which ends this device's
                    // whole range, logs it and also leaves _SaveFailed unchanged.
                    if ((_Result.status == ResultStatus.success) && Item.totalPage > 0)
                    {
                        List<int> mListIndex = new List<int>();
                        // Pages are numbered from 1, so totalPage 3 gives pages 1, 2 and 3.
                        for (int i = 1; i <= Item.totalPage; i++)
                        {
                            mListIndex.Add(i);
                        }
                        // Pages run in parallel, and each one saves its own rows. A failing page
                        // is logged and does not stop the other pages; the run then rolls back.
                        Parallel.ForEach(mListIndex, _page =>
                        {
                            // The lambda captures date. Parallel.ForEach blocks until every page
                            // finishes, so date does not advance while a page still reads it.
                            try
                            {

                                reportSublinkReq _reportSublinkReq = new reportSublinkReq();
                                _reportSublinkReq.startDate = date.ToString(MyTools.G_DateString);
                                _reportSublinkReq.endDate = date.ToString(MyTools.G_DateString);
                                _reportSublinkReq.type = ReportDeviceType.PC.ToString();
                                _reportSublinkReq.level = ((ReportLevel)1).ToString();
                                _reportSublinkReq.page = _page;
                                APIResult<reportSublinkRsp> _ResultF = _ReportService.sublink(_reportSublinkReq);
                                reportSublinkRsp mdata = _ResultF.body;
                                // A successful but empty page is skipped; only a non-success
                                // status marks the run as failed.
                                if ((_ResultF.status == ResultStatus.success) && mdata != null && mdata.sublinkList != null && mdata.sublinkList.Count > 0)
                                {
                                    // Called at the same time from several pages and from the
                                    // Mobile download, each call building its own command on the
                                    // shared _Conn.
                                    SaveSublinkData(DeviceType.PC, mdata.sublinkList);
                                }
                                else if (_ResultF.status != ResultStatus.success)
                                {
                                    _SaveFailed = true;
                                }

                            }
                            catch (Exception ex)
                            {
                                _SaveFailed = true;
                                BllLog.Bll.Print.Error(ex);
                            };
                        });
                    }

                    date = date.AddDays(1);
                }
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }

        /// <summary>
        /// 执行下载计划数据(Mobile端)
        /// </summary>
        /// <param name="aStartDate">The a start date.</param>
        /// <param name="aEndDate">The a end date.</param>
        public void DownloadIdea_Mobile(DateTime aStartDate, DateTime aEndDate)
        {
            // Same steps as DownloadIdea_PC with the Mobile device type. Its rows are saved with
            // DeviceType.Mobile, so they differ from PC rows only in RType.
            try
            {
                ReportService _ReportService = new ReportService(_APIAuth);
                DateTime date = aStartDate;
                while (date <= aEndDate)
                {
                    if (IsCancel())
                    {
                        return;
                    }

                    reportSublinkCountReq _reportSublinkCountReq = new reportSublinkCountReq();
                    _reportSublinkCountReq.startDate = date.ToString(MyTools.G_DateString);
                    _reportSublinkCountReq.endDate = date.ToString(MyTools.G_DateString);
                    _reportSublinkCountReq.type = ReportDeviceType.Mobile.ToString();
                    _reportSublinkCountReq.level = ((ReportLevel)1).ToString();

                    APIResult<reportReportCountRsp> _Result = _ReportService.sublinkCount(_reportSublinkCountReq);
                    reportReportCountRsp Item = _Result.body;

                    // Same failure rules as the PC version: a non-success count skips the day
                    // without marking the run.
                    if ((_Result.status == ResultStatus.success) && Item.totalPage > 0)
                    {
                        List<int> mListIndex = new List<int>();
                        for (int i = 1; i <= Item.totalPage; i++)
                        {
                            mListIndex.Add(i);
                        }

                        Parallel.ForEach(mListIndex, _page =>
                        {
                            try
                            {
                                reportSublinkReq _reportSublinkReq = new reportSublinkReq();
                                _reportSublinkReq.startDate = date.ToString(MyTools.G_DateString);
                                _reportSublinkReq.endDate = date.ToString(MyTools.G_DateString);
                                _reportSublinkReq.type = ReportDeviceType.Mobile.ToString();
                                _reportSublinkReq.level = ((ReportLevel)1).ToString();
                                _reportSublinkReq.page = _page;
                                APIResult<reportSublinkRsp> _ResultF = _ReportService.sublink(_reportSublinkReq);
                                reportSublinkRsp mdata = _ResultF.body;
                                if ((_ResultF.status == ResultStatus.success) && mdata != null && mdata.sublinkList != null && mdata.sublinkList.Count > 0)
                                {
                                    SaveSublinkData(DeviceType.Mobile, mdata.sublinkList);
                                }
                                else if (_ResultF.status != ResultStatus.success)
                                {
                                    _SaveFailed = true;
                                }

                            }
                            catch (Exception ex)
                            {
                                _SaveFailed = true;
                                BllLog.Bll.Print.Error(ex);
                            };
                        });
                    }

                    date = date.AddDays(1);
                }

            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }

        /// <summary>
        /// 执行下载计划数据
        /// </summary>
        public void DownloadIdeaNow_PC()
        {
            // Fetches today's data from the current-day API, whose requests carry no dates. Each
            // row's own date is mapped to G_Today by GetMReport.
            try
            {
                // Unlike IsCancel, this reads _TaskCommand directly and also stops when the
                // command is marked complete. A null command throws here, and the catch below logs
                // it.
                if (_TaskCommand.IsCancel || _TaskCommand.IsComplate)
                {
                    return;
                }

                ReportService _ReportService = new ReportService(_APIAuth);
                reportSublinkNowCountReq _reportSublinkNowCountReq = new reportSublinkNowCountReq();
                _reportSublinkNowCountReq.type = ReportDeviceType.PC.ToString();
                _reportSublinkNowCountReq.level = ((ReportLevel)1).ToString();

                APIResult<reportReportCountRsp> _Result = _ReportService.sublinkNowCount(_reportSublinkNowCountReq);
                reportReportCountRsp Item = _Result.body;

                if ((_Result.status == ResultStatus.success) && Item.totalPage > 0)
                {
                    List<int> mListIndex = new List<int>();
                    for (int i = 1; i <= Item.totalPage; i++)
                    {
                        mListIndex.Add(i);
                    }
                    // Pages run in parallel. A failed page is logged, the other pages carry on and the run rolls back.
                    Parallel.ForEach(mListIndex, _page =>
                    {
                        try
                        {
                            reportSublinkNowReq _reportSublinkNowReq = new reportSublinkNowReq();
                            _reportSublinkNowReq.level = ((ReportLevel)1).ToString();
                            _reportSublinkNowReq.type = ReportDeviceType.PC.ToString();
                            // The page request carries only level, device type and page number.
                            _reportSublinkNowReq.page = _page;
                            APIResult<reportSublinkRsp> _ResultF = _ReportService.sublinkNow(_reportSublinkNowReq);
                            reportSublinkRsp mdata = _ResultF.body;
                            if ((_ResultF.status == ResultStatus.success) && mdata != null && mdata.sublinkList != null && mdata.sublinkList.Count > 0)
                            {
                                SaveSublinkData(DeviceType.PC, mdata.sublinkList);
                            }
                            else if (_ResultF.status != ResultStatus.success)
                            {
                                _SaveFailed = true;
                            }

                        }
                        catch (Exception ex)
                        {
                            _SaveFailed = true;
                            BllLog.Bll.Print.Error(ex);
                        };
                    });
                }
            }
            catch (Exception ex)
            {
                // Logged through MyLog with a fixed tag, while page errors above go to BllLog.
                MyLog.Log.Print.Error("Now_DownLoad_PC", ex);
            }

        }

        /// <summary>
        /// 执行下载计划数据
        /// </summary>
        public void DownloadIdeaNow_Mobile()
        {
            // Mobile counterpart of DownloadIdeaNow_PC, started beside it by Parallel.Invoke in
            // Download.
            try
            {
                if (_TaskCommand.IsCancel || _TaskCommand.IsComplate)
                {
                    return;
                }

                ReportService _ReportService = new ReportService(_APIAuth);
                reportSublinkNowCountReq _reportSublinkNowCountReq = new reportSublinkNowCountReq();
                _reportSublinkNowCountReq.type = ReportDeviceType.Mobile.ToString();
                _reportSublinkNowCountReq.level = ((ReportLevel)1).ToString();

                APIResult<reportReportCountRsp> _Result = _ReportService.sublinkNowCount(_reportSublinkNowCountReq);
                reportReportCountRsp Item = _Result.body;

                if ((_Result.status == ResultStatus.success) && Item.totalPage > 0)
                {
                    List<int> mListIndex = new List<int>();
                    for (int i = 1; i <= Item.totalPage; i++)
                    {
                        mListIndex.Add(i);
                    }
                    Parallel.ForEach(mListIndex, _page =>
                    {
                        try
                        {
                            reportSublinkNowReq _reportSublinkNowReq = new reportSublinkNowReq();
                            _reportSublinkNowReq.level = ((ReportLevel)1).ToString();
                            _reportSublinkNowReq.type = ReportDeviceType.Mobile.ToString();
                            _reportSublinkNowReq.page = _page;
                            APIResult<reportSublinkRsp> _ResultF = _ReportService.sublinkNow(_reportSublinkNowReq);
                            reportSublinkRsp mdata = _ResultF.body;
                            if ((_ResultF.status == ResultStatus.success) && mdata != null && mdata.sublinkList != null && mdata.sublinkList.Count > 0)
                            {
                                SaveSublinkData(DeviceType.Mobile, mdata.sublinkList);
                            }
                            else if (_ResultF.status != ResultStatus.success)
                            {
                                _SaveFailed = true;
                            }

                        }
                        catch (Exception ex)
                        {
                            _SaveFailed = true;
                            BllLog.Bll.Print.Error(ex);
                        };

                    });

                }
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error("Now_DownLoad_Mobile", ex);
            }

        }

        #endregion

        #region  數據

        /// <summary>
        /// Saves the downloaded data.
        /// </summary>
        /// <param name="aDeviceType">端类型</param>
        /// <param name="aData">数据</param>
        private void SaveSublinkData(DeviceType aDeviceType, List<reportSublinkItem> aData)
        {
            // Writes one API page of rows using a command built for this call on the shared _Conn.
            try
            {
                // A cancelled run saves nothing and leaves _SaveFailed unset; Download's own
                // IsCancel check then picks rollback.
                if (IsCancel())
                {
                    return;
                }

                DbCommand mReplaceCmd = BLLFactory.SublinkRpt.GetReplaceCommand(_Conn);

                //同一个日期重复的数据删除
                List<reportSublinkItem> noRepeatList = new List<reportSublinkItem>();
                // Rows are grouped by sublink, plan, group and date joined into one string.
                // GroupBy keeps groups in order of first appearance and items in source order, so
                // tms[0] is the first such row on this page. Rows on different pages are not
                // compared here.
                var grouoList = aData.GroupBy(d1 => d1.sublinkId.ToString() + d1.campaignId.ToString() + d1.groupId.ToString() + d1.date).ToList();
                foreach (var items in grouoList)
                {
                    var tms = items.ToList();
                    noRepeatList.Add(tms[0]);
                }

                foreach (var item in noRepeatList)
                {
                    // Checked again for each row, so a cancelled page stops part way through.
                    if (IsCancel())
                    {
                        return;
                    }
                    MSublinkRpt mReport = GetMReport(aDeviceType, item);
                    // A null mapping, from a null item or a mapping error, skips the row without
                    // marking the run as failed.
                    if (mReport != null)
                    {
                        BLLFactory.SublinkRpt.SetParameter(mReplaceCmd, mReport);
                        BLLFactory.SublinkRpt.ExecuteNonQuery(mReplaceCmd);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception, even from a single row, abandons the rest of this page and marks
                // the whole run for rollback.
                _SaveFailed = true;
                BllLog.Bll.Print.Error(ex);
            }

        }


        /// <summary>
        /// 获取报告
        /// </summary>
        /// <param name="aDeviceType">端类型</param>
        /// <param name="aitem">item</param>
        private MSublinkRpt GetMReport(DeviceType aDeviceType, reportSublinkItem aitem)
        {
            // Copies ids, names and totals from an API row into the stored model and derives cost
            // per click and click rate.
            try
            {
                if (aitem == null)
                {
                    return null;
                }

                MSublinkRpt mReport = new MSublinkRpt();
                mReport.SublinkID = aitem.sublinkId;
                mReport.PlanID = aitem.campaignId;
                mReport.PlanName = aitem.campaignName;
                mReport.GroupID = aitem.groupId;
                mReport.GroupName = aitem.groupName;

                mReport.RDate = aitem.date.ToDateTime();
                // Rows dated today get RDate from GlobalData.G_Today, the same value DeleteToday
                // filters on, so the next current-day run deletes them.
                if (mReport.RDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
                {
                    mReport.RDate = GlobalData.G_Today.ToDateTime();
                }

                // RType holds the DeviceType value cast to short; GetListDate_Fail filters on
                // RType the same way.
                mReport.RType = ((short)aDeviceType);
                mReport.RCost = aitem.totalCost;

                mReport.RImpression = aitem.views;
                mReport.RClick = aitem.clicks;
                // Cost per click is totalCost / clicks, and zero clicks gives 0 instead of a
                // division error. For example, cost 500 over 4 clicks gives 125.
                mReport.RCpc = aitem.clicks == 0 ? 0 : aitem.totalCost / aitem.clicks;
                // Click rate is divided in decimal, scaled by MyTools.CtrMultiples, then cast to
                // long. For example, 3 clicks over 200 views is 0.015 times CtrMultiples, with any
                // fraction dropped.
                mReport.RCtr = aitem.views == 0 ? 0 : (long)((decimal)aitem.clicks / aitem.views * MyTools.CtrMultiples);
                mReport.Description = string.Empty;
                return mReport;
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                // Returns null after logging, which SaveSublinkData treats as a row to skip.
                return null;
            }
        }

        #endregion        

        #region  日期計算

        /// <summary>
        /// 获得日期列表
        /// </summary>
        /// <param name="aDBKey">数据</param>
        /// <param name="aStartDate">开始日期.</param>
        /// <param name="aEndDate">结束日期.</param>
        /// <param name="aBackDay">回溯天数</param>
        /// <param name="aDevice">设备.</param>
        private Dictionary<DateTime, DateTime> GetListDate_Fail(DBKey aDBKey, DateTime aStartDate, DateTime aEndDate, int aBackDay, DeviceType aDevice)
        {
            // Lists the days from aStartDate to aEndDate that need downloading and merges them
            // into start-to-end ranges shaped like those StartMission builds. A day is kept when
            // it lies after the cutoff of today minus aBackDay, or when the database holds no row
            // of this device type for it. Returns an empty map when no day qualifies and null
            // after an error.
            try
            {
                Dictionary<DateTime, DateTime> mDBWhere = new Dictionary<DateTime, DateTime>();

                List<DateTime> mListDate = new List<DateTime>();
                DateTime mStartDate = new DateTime(aStartDate.Date.Year, aStartDate.Date.Month, aStartDate.Date.Day);
                DateTime mEndDate = new DateTime(aEndDate.Date.Year, aEndDate.Date.Month, aEndDate.Date.Day);
                DateTime mStartDateTo = mStartDate;
                if (aBackDay != 0)
                {
                    // For example, aBackDay 3 with today June 10 sets the cutoff to June 7, so
                    // June 8 onward is always kept, whatever is stored.
                    mStartDateTo = DateTime.Now.Date.AddDays(0 - aBackDay);
                    mStartDateTo = new DateTime(mStartDateTo.Date.Year, mStartDateTo.Date.Month, mStartDateTo.Date.Day);
                }

                Dictionary<DateTime, DateTime> mDicDateExiste = new Dictionary<DateTime, DateTime>();

                //查询日期区间内数据
                List<SqlWhere> mlistSqlWhereReal = new List<SqlWhere>();
                // Reads only RDate, and only to build the set of stored dates for this device
                // type.
                SqlWhere swdate = BLLFactory.SublinkRpt.GetWhereBetweenAnd(ESqlConnectionSign.And, "RDate", aStartDate, aEndDate);
                mlistSqlWhereReal.Add(swdate);
                SqlWhere DeviceSw = BLLFactory.SublinkRpt.GetWhereEqual(ESqlConnectionSign.And, "RType", (short)aDevice);
                mlistSqlWhereReal.Add(DeviceSw);
                List<MSublinkRpt> mListSltrpt = BSublink.GetList(aDBKey, mlistSqlWhereReal, null, null, new SqlColumn[] {
                        new SqlColumn(){ColumnName="RDate"}
                    });

                if (mListSltrpt != null && mListSltrpt.Count > 0)
                {
                    foreach (var item in mListSltrpt)
                    {
                        // Many rows can share a date; the dictionary collapses them into one entry
                        // per RDate value.
                        mDicDateExiste[item.RDate] = item.RDate;
                    }
                }

                //查找缺失的日期
                for (DateTime d = mStartDate; d <= mEndDate; d = d.AddDays(1))
                {
                    DateTime dateExiste = new DateTime();

                    //排除已下載的数据
                    if (!mDBWhere.TryGetValue(d.Date, out dateExiste))
                    {
                        // The test is strictly after the cutoff, so the cutoff day itself is kept
                        // only when it is missing from the database.
                        if (aBackDay != 0 && (d > mStartDateTo))
                        {
                            mListDate.Add(d);
                        }
                        else
                        {
                            if (!mDicDateExiste.TryGetValue(d.Date, out dateExiste))
                            {
                                mListDate.Add(d);
                            }
                        }
                    }
                }

                //合并连续的日期
                mDBWhere.Clear();
                if (mListDate.Count > 0)
                {
                    DateTime mDateTime1 = mListDate[0];
                    DateTime mDateTime2 = mListDate[0];
                    // Merges consecutive days. June 1, 2, 3, 5 and 6 give {June 1 → June 3, June 5
                    // → June 6}, because the two-day gap at June 5 closes the first range.
                    for (int i = 1; i < mListDate.Count; i++)
                    {
                        var itemDate = mListDate[i];
                        int numb = (itemDate - mDateTime2).Days;

                        if (numb <= 1)
                        {
                            mDateTime2 = mListDate[i];
                        }
                        else
                        {
                            mDBWhere[mDateTime1] = mDateTime2;
                            mDateTime1 = itemDate;
                            mDateTime2 = itemDate;
                        }
                    }

                    // Stores the last open range; a single day June 1 yields {June 1 → June 1}.
                    if (mDateTime2 >= mDateTime1)
                    {
                        mDBWhere[mDateTime1] = mDateTime2;
                    }
                }

                return mDBWhere;
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 刪除當天已下載的數據
        /// </summary>
        private void DeleteToday()
        {
            // Deletes today's rows on _Conn with no RType filter, clearing PC and Mobile together
            // before both current-day downloads refill them. Errors are only logged, so a failed
            // delete does not stop the download or the commit.
            try
            {

                //查询日期区间内数据
                List<SqlWhere> mlistSqlWhereReal = new List<SqlWhere>();
                SqlWhere swdate = BLLFactory.SublinkRpt.GetWhereEqual(ESqlConnectionSign.And, "RDate", GlobalData.G_Today.ToDateTime());
                mlistSqlWhereReal.Add(swdate);
                DbCommand DeleteTodayCmd = BLLFactory.SublinkRpt.GetDeleteCommand(_Conn, mlistSqlWhereReal);
                BLLFactory.SublinkRpt.ExecuteNonQuery(DeleteTodayCmd);
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }

        

        /// <summary>
        /// 刪除報告日期同期數據
        /// </summary>
        /// <param name="aStartDate">The a list date.</param>
        /// <param name="aEndDate">The a end date.</param>
        private void DeleteToReport(DateTime aStartDate, DateTime aEndDate)
        {
            // Clears every device type for the range on _Conn before the dated PC and Mobile
            // downloads run. As with DeleteToday, an error is only logged and the run can still
            // commit.
            try
            {
                //查询日期区间内数据
                List<SqlWhere> mlistSqlWhereReal = new List<SqlWhere>();
                SqlWhere swdate = BLLFactory.SublinkRpt.GetWhereBetweenAnd(ESqlConnectionSign.And, "RDate", aStartDate, aEndDate);
                mlistSqlWhereReal.Add(swdate);
                DbCommand DeleteCmd = BLLFactory.SublinkRpt.GetDeleteCommand(_Conn, mlistSqlWhereReal);
                BLLFactory.SublinkRpt.ExecuteNonQuery(DeleteCmd);
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }

        #endregion

        #region  Task

        /// <summary>
        /// Downloads the now pc.
        /// </summary>
        private void DownloadNowPc()
        {
            // A parameterless wrapper, so Download can pass it to Parallel.Invoke beside
            // DownloadNowMobile.
            DownloadIdeaNow_PC();
        }

        /// <summary>
        /// Downloads the now mobile.
        /// </summary>
        private void DownloadNowMobile()
        {
            // Mobile counterpart run in parallel with DownloadNowPc; both share _Conn and
            // _SaveFailed.
            DownloadIdeaNow_Mobile();
        }

        #endregion
        #endregion

    }
}
