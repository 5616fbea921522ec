/*
 * Downloads daily account report figures for PC and mobile from the report API and stores them in
 * a per-account AccountRpt table. The constructor gets the auth header and the account's database
 * key from the task command. StartMission clips the requested range to the last 365 days, splits
 * today off, and passes the ranges to Download. Download takes the writer lock, opens a
 * transaction and deletes the rows the ranges will replace. It then runs day-log writes and both
 * device downloads in parallel on the shared connection. A shared failure flag or a cancel decides
 * between commit and rollback.
 */
using Privonex.qh360api.Api;
using Privonex.qh360api.Common;
using Privonex.qh360api.Model.MReportInfo;
using Pro.Common;
using Report.Bll.BLLManager;
using Report.Bll.Log;
using Report.Bll.ReportDB;
using Report.DataInterface.Basic;
using Report.Model;
using Report.Model.Common;
using Editor.Domain.Common;
using Report.Model.CommEnum;
using Editor.Domain.CommEnum;
using Report.Model.ReportDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading.Tasks;
using fi = Report.Model.ReportDB.TableColumn.EAccountRpt;
using ResultStatus = Privonex.qh360api.Common.ResultStatus;

namespace Report.Bll.ReportDownload.Report
{
    /// <summary>
    /// Each instance serves one account. The constructor must succeed before Download is used,
    /// because the lock key, connection key and auth header all come from it.
    /// </summary>
    public class AccountReportManager : IReportManager
    {
        #region 私有变量
        /// <summary>
        /// 汇总表专用DBKey
        /// </summary>
        private DBKey aDbKeyForRpt;

        /// <summary>
        /// 任务令
        /// </summary>
        private TaskCommand aTaskCommand = null;

        /// <summary>
        /// 授权验证头
        /// </summary>
        private Privonex.qh360api.Common.APIAuthHeader aApiAuthHeader = null;

        /// <summary>
        /// 数据库连接
        /// </summary>
        private DbConnection aDbcon = null;

        /// <summary>
        /// 本次下载中有请求或入库失败
        /// </summary>
        private volatile bool aHasError = false;
        #endregion
        #region 事件

        public event Action<Privonex.qh360api.Common.APIResult, DeviceType, ReportOrCount> APIFailureCallBack;

        #endregion
        #region public


        /// <summary>
        /// 初始化账户报告批量下载
        /// </summary>
        /// <param name="taskCommand">任务令</param>
        public AccountReportManager(TaskCommand taskCommand = null)
        {
            try
            {
                // Reading Key here throws when no task command was given; the catch below logs it
                // and leaves every field null.
                DBKey key = taskCommand.Key;
                if (key == null)
                {
                    BllLog.Bll.Print.Error("初始化账户报告批量下载,没有找到数字密钥");
                    return;
                }

                aTaskCommand = taskCommand;
                // The auth header is looked up by the task's key. Its accountID then names the
                // per-account report table key built on the next line.
                aApiAuthHeader = AuthHeaderFactory.GetAuthHeaderByID(key.Key);
                this.aDbKeyForRpt = new DBKey() { DBType = EDBType.AccountRpt, Key = this.aApiAuthHeader.accountID.ToString() };
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error("初始化账户报告批量下载出错," + ex);
            }
        }


        /// <summary>
        /// 页面发起账户报告下载
        /// </summary>
        /// <param name="aStartdate">起始时间</param>
        /// <param name="aEnddate">终止时间</param>
        public void StartMission(DateTime aStartdate, DateTime aEnddate)
        {
            try
            {
                // Later code never changes this copy, so the caller's start date is kept only when
                // it lies within the 365-day window.
                DateTime aRealStart = aStartdate;
                //起始时间与开始时间差距天数(连两天)
                if ((DateTime.Now.Date - aStartdate.Date).Days + 1 > 365)
                {
                    //如果时间范围起始时间与开始时间差距天数(连两天) 大于365天
                    //判断日期范围是否存在365天情况
                    if ((DateTime.Now.Date - aEnddate.Date).Days + 1 > 365)
                    {
                        //说明不包含365天，直接退出
                        return;
                    }

                    //按365下载
                    aRealStart = DateTime.Now.AddDays(-364);
                }

                // Only the date part is compared below. The time part of aRealStart set from
                // DateTime.Now is later dropped by .Date and by the yyyy-MM-dd formatting.
                DateTime DateTimeNowDate = DateTime.Now;
                if (aEnddate.Date != DateTimeNowDate.Date)
                {
                    Dictionary<DateTime, DateTime> downDates = new Dictionary<DateTime, DateTime>();
                    downDates[aRealStart] = aEnddate;
                    Download(downDates);
                }
                else
                {
                    //包含了今日
                    if (aRealStart.Date != DateTimeNowDate.Date)
                    {
                        // With an earlier start and an end of today, this yields two ranges: start
                        // up to yesterday, and today alone. Each range becomes its own API request
                        // per device.
                        Dictionary<DateTime, DateTime> downDates = new Dictionary<DateTime, DateTime>() { { aRealStart, aEnddate.AddDays(-1) }, { aEnddate, aEnddate } };
                        Download(downDates);
                    }
                    else
                    {
                        // Start and end are both today, so a single one-day range is enough.
                        Dictionary<DateTime, DateTime> downDates = new Dictionary<DateTime, DateTime>();
                        downDates[aRealStart] = aEnddate;
                        Download(downDates);
                    }

                }
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }




        /// <summary>
        /// 下载账户报告方法
        /// </summary>
        /// <param name="aDicDate">起始时间段</param>
        public void Download(Dictionary<DateTime, DateTime> aDicDate)
        {
            // A cancel before any work returns before the lock is taken, so nothing is deleted.
            if (IsCancel())
            {
                return;//取消
            }

            if (aDicDate == null || aDicDate.Count == 0)
            {
                return;
            }

            // Taken outside the try so that the finally block only releases a lock that was
            // actually acquired.
            BLLFactory.DBManager.DBLock.AcquireWriter(this.aDbKeyForRpt);
            DbTransaction transaction = null;
            try
            {
                this.aDbcon = BLLFactory.DBManager.DbCon.GetConn(this.aDbKeyForRpt);
                //开启事务
                transaction = this.aDbcon.BeginTransaction();
                // Reset per run so a failure from an earlier call on this instance does not force
                // a rollback now.
                aHasError = false;
                //删除表数据 后面有日期范围下载 采用覆盖
                DelOldData();

                // Every range is cleared inside the transaction before any insert. The replace
                // inserts then land on empty dates, and days the API no longer returns do not keep
                // stale figures.
                foreach (KeyValuePair<DateTime, DateTime> item in aDicDate)
                {
                    DateTime startTime = item.Key.Date;
                    DateTime endTime = item.Value.Date;
                    //删除指定日期数据
                    DelOldReportDayData(startTime, endTime);
                }

                // One command is reused for every day-log row; only its parameters change between
                // executions.
                DbCommand cmdReportDay = BLLFactory.ReportDay.GetReplaceCommand(this.aDbcon);

                // The three branches share one connection and one open transaction: the day log
                // writer, the PC download and the mobile download. PC and mobile each build their
                // own insert command. Any failure inside a branch is logged there and marks the
                // run as failed, so the transaction is rolled back rather than committed with only
                // part of the data.
                Parallel.Invoke(
                    //整理
                    () =>
                    {
                        foreach (KeyValuePair<DateTime, DateTime> item in aDicDate)
                        {
                            DateTime startTime = item.Key.Date;
                            DateTime endTime = item.Value.Date;
                            // Two log rows are written per calendar day, one per device type. A
                            // three-day range therefore runs the command six times.
                            for (DateTime i = startTime; i <= endTime; i = i.AddDays(1))
                            {
                                //增加日志时间区间
                                MReportDay[] mReportDays = new MReportDay[]{
                                    new MReportDay() { RDateTime = i, RType = (int)DeviceType.computer },
                                    new MReportDay() { RDateTime = i, RType = (int)DeviceType.mobile },
                                };
                                foreach (var item2 in mReportDays)
                                {
                                    BLLFactory.ReportDay.SetParameter(cmdReportDay, item2);
                                    cmdReportDay.ExecuteNonQuery();
                                }
                            }
                        }
                    },
                    //下载PC
                    () => DownloadAccountDaily_PC(aDicDate),
                    //下载移动
                    () => DownloadAccountDaily_Mobile(aDicDate)
               );

                // A cancel or a failure during the downloads undoes everything, including the
                // deletes, so the previously stored figures stay in place.
                if (IsCancel() || aHasError)
                {
                    transaction.Rollback();
                    return;//取消
                }
                // Reached only when nothing was cancelled and no branch set aHasError, so deletes
                // and inserts are kept together.
                transaction.Commit();
            }
            catch (Exception ex)
            {
                // The transaction is null when the exception came from opening the connection or
                // starting the transaction. In that case there is nothing to roll back.
                if (transaction != null)
                {
                    transaction.Rollback();
                }
                BllLog.Bll.Print.Error(ex);
            }
            finally
            {
                // Runs on every path, including the early cancel return, so the writer lock never
                // stays held.
                BLLFactory.DBManager.DBLock.ReleaseWriter(this.aDbKeyForRpt);
            }
        }
        #region 下载账户日()


        /// <summary>
        /// 下载账户日_PC
        /// </summary>
        /// <param name="downDate"></param>
        public void DownloadAccountDaily_PC(Dictionary<DateTime, DateTime> downDate)
        {
            try
            {
                // One request is sent per dictionary entry, so two ranges mean two API calls per
                // device.
                ReportService reportService = new ReportService(aApiAuthHeader);
                foreach (KeyValuePair<DateTime, DateTime> item in downDate)
                {
                    if (IsCancel())
                    {
                        return;//取消
                    }
                    reportAccountDailyReq paramObj = new reportAccountDailyReq();
                    // Only the date part is sent, so a time of day in the range bounds has no
                    // effect on the request.
                    paramObj.startDate = item.Key.ToString("yyyy-MM-dd");
                    paramObj.endDate = item.Value.ToString("yyyy-MM-dd");
                    paramObj.type = ReportDeviceType.comp.ToString();
                    var requestResult = reportService.accountDaily(paramObj);
                    reportAccountDailyRsp repData = requestResult.body;
                    // An empty body or an empty list writes nothing for that range. A failed call
                    // marks the run as failed, so Download rolls back the earlier deletes.
                    if (requestResult.status == ResultStatus.success && repData != null && repData.dailyList != null && repData.dailyList.Count > 0)
                    {
                        // Items are stored under the computer device type; the mobile method below
                        // uses the same flow with the mobile type.
                        ProtectedBatch_Insert(DeviceType.computer, repData.dailyList);
                    }
                    else if (requestResult.status != ResultStatus.success)
                    {
                        aHasError = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception here, for example from the request, fails the whole run in the same
                // way as an unsuccessful status.
                aHasError = true;
                BllLog.Bll.Print.Error(ex);
            }
        }


        /// <summary>
        /// 下载账户日_Mobile
        /// </summary>
        /// <param name="downDate"></param>
        public void DownloadAccountDaily_Mobile(Dictionary<DateTime, DateTime> downDate)
        {
            try
            {
                ReportService reportService = new ReportService(aApiAuthHeader);
                foreach (KeyValuePair<DateTime, DateTime> item in downDate)
                {
                    if (IsCancel())
                    {
                        return;//取消
                    }
                    reportAccountDailyReq paramObj = new reportAccountDailyReq();
                    paramObj.startDate = item.Key.ToString("yyyy-MM-dd");
                    paramObj.endDate = item.Value.ToString("yyyy-MM-dd");
                    // Differs from the PC method only in the requested device type and the
                    // DeviceType given to the insert. A failed status likewise marks the run as
                    // failed.
                    paramObj.type = ReportDeviceType.mobile.ToString();
                    var requestResult = reportService.accountDaily(paramObj);
                    reportAccountDailyRsp repData = requestResult.body;
                    if (requestResult.status == ResultStatus.success && repData != null && repData.dailyList != null && repData.dailyList.Count > 0)
                    {
                        ProtectedBatch_Insert(DeviceType.mobile, repData.dailyList);
                    }
                    else if (requestResult.status != ResultStatus.success)
                    {
                        aHasError = true;
                    }
                }
            }
            catch (Exception ex)
            {
                aHasError = true;
                BllLog.Bll.Print.Error(ex);
            }

        }
        #endregion
        #endregion


        #region 私有方法
        /// <summary>
        /// 是否取消
        /// </summary>
        /// <returns></returns>
        private bool IsCancel()
        {
            // With no task command there is nothing to cancel, so this returns false.
            return aTaskCommand != null && aTaskCommand.IsCancel;
        }

        /// <summary>
        /// 删除旧数据-账户汇总
        /// </summary>
        private void DelOldData()
        {
            try
            {
                List<SqlWhere> whereList = new List<SqlWhere>();

                // Matches exactly the marker RDate that GetModel gives today's rows, for both
                // device types.
                SqlWhere whereRDate = BLLFactory.AccountRpt.GetWhereEqual(ESqlConnectionSign.And, fi.RDate, Pro.Common.MyConvert.ToDateTime("9999-12-31"));
                whereList.Add(whereRDate);

                DbCommand deleteCommand = BLLFactory.AccountRpt.GetDeleteCommand(this.aDbcon, whereList);
                BLLFactory.AccountRpt.ExecuteNonQuery(deleteCommand);
            }
            catch (Exception ex)
            {
                // Errors here are only logged and do not set aHasError.
                BllLog.Bll.Print.Error(ex);
            }
        }



        /// <summary>
        /// 删除旧数据
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        private void DelOldReportDayData(DateTime startTime, DateTime endTime)
        {
            try
            {
                List<SqlWhere> whereList = new List<SqlWhere>();

                // The range comes from the dictionary with time parts removed in Download. All
                // device types are removed for those dates, because PC and mobile both reload
                // them.
                SqlWhere whereDate = BLLFactory.AccountRpt.GetWhereBetweenAnd(ESqlConnectionSign.And, fi.RDate, startTime, endTime);
                whereList.Add(whereDate);

                DbCommand deleteCommand = BLLFactory.AccountRpt.GetDeleteCommand(this.aDbcon, whereList);
                BLLFactory.AccountRpt.ExecuteNonQuery(deleteCommand);
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }


        /// <summary>
        /// 批量增加-账户基础方法
        /// </summary>
        /// <param name="type">设备类型</param>
        /// <param name="items">账户数据</param>
        private void ProtectedBatch_Insert(DeviceType type, List<reportAccountDailyItem> items)
        {
            try
            {
                // A cancel returns without setting aHasError; Download still rolls back because it
                // checks IsCancel itself.
                if (IsCancel())
                {
                    return;//取消
                }
                // One replace command per batch, built on the shared connection that Download
                // opened within its transaction.
                DbCommand command = BLLFactory.AccountRpt.GetReplaceCommand(this.aDbcon);
                foreach (var item in items)
                {
                    if (IsCancel())
                    {
                        return;//取消
                    }
                    MAccountRpt mAccountRpt = GetModel(type, item);
                    // Items GetModel cannot map come back as null and are skipped without failing
                    // the run.
                    if (mAccountRpt != null)
                    {
                        BLLFactory.AccountRpt.SetParameter(command, mAccountRpt);
                        BLLFactory.AccountRpt.ExecuteNonQuery(command);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any insert error fails the whole download, so Download rolls back the deletes
                // instead of committing a partial table.
                aHasError = true;
                BllLog.Bll.Print.Error(ex);
            }
        }

        /// <summary>
        /// 组装账户报告数据
        /// </summary>
        /// <param name="type"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        private MAccountRpt GetModel(DeviceType type, reportAccountDailyItem item)
        {
            try
            {
                if (item == null)
                {
                    return null;
                }
                MAccountRpt mAccountRpt = new MAccountRpt();
                // The account ID is taken back from the report key string, which the constructor
                // built from the auth header's accountID.
                mAccountRpt.AccountID = MyConvert.ToLong(this.aDbKeyForRpt.Key);
                mAccountRpt.RDate = item.date;
                // Rows for today are stored under the fixed end-of-calendar date rather than
                // today's date. DelOldData removes that one date on every run, so today's figures
                // are always rewritten. The comparison uses short date strings in the current
                // culture.
                if (mAccountRpt.RDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
                {
                    mAccountRpt.RDate = Pro.Common.MyConvert.ToDateTime("9999-12-31");
                }
                mAccountRpt.RType = type;
                mAccountRpt.RCost = item.totalCost;
                mAccountRpt.RImpression = item.views;
                mAccountRpt.RClick = item.clicks;
                // Cost per click, set to zero when there were no clicks so the division is never
                // by zero.
                mAccountRpt.RCpc = item.clicks == 0 ? 0 : item.totalCost / item.clicks;
                // Click rate scaled by MyTools.CtrMultiples and truncated to a long. For example,
                // 3 clicks over 200 views gives 0.015 times the multiplier, with the fraction
                // dropped. Zero views give zero.
                mAccountRpt.RCtr = item.views == 0 ? 0 : (long)((decimal)item.clicks / item.views * (decimal)MyTools.CtrMultiples);
                return mAccountRpt;
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return null;
            }
        }


        /// <summary>
        /// 时间取并集方法
        /// </summary>
        /// <param name="key"></param>
        /// <param name="STime"></param>
        /// <param name="ETime"></param>
        /// <param name="iDays"></param>
        /// <param name="aDType"></param>
        /// <returns></returns>
        private Dictionary<DateTime, DateTime> ProtectedUnionDate(DBKey key, DateTime STime, DateTime ETime, int iDays, DeviceType aDType)
        {
            // Finds the days between STime and ETime that still need downloading for one device
            // type and merges them into consecutive ranges keyed by their start day.
            try
            {
                Dictionary<DateTime, DateTime> result = new Dictionary<DateTime, DateTime>();

                List<DateTime> allTimes = new List<DateTime>();

                DateTime dateTime = new DateTime(STime.Date.Year, STime.Date.Month, STime.Date.Day);
                DateTime MaxDateTime = new DateTime(ETime.Date.Year, ETime.Date.Month, ETime.Date.Day);
                DateTime currentDateTime = dateTime;
                // A nonzero iDays sets a cutoff iDays before today. Days after the cutoff are
                // always listed, even when rows for them already exist.
                if (iDays != 0)
                {
                    currentDateTime = DateTime.Now.Date.AddDays(0 - iDays);
                    currentDateTime = new DateTime(currentDateTime.Date.Year, currentDateTime.Date.Month, currentDateTime.Date.Day);
                }

                Dictionary<DateTime, DateTime> accRptDic = new Dictionary<DateTime, DateTime>();
                //1.账户日志表
                Dictionary<DateTime, DateTime> reaccRptDic = new Dictionary<DateTime, DateTime>();
                List<SqlWhere> wheres = new List<SqlWhere>();
                SqlWhere accWhere = BLLFactory.AccountRpt.GetWhereBetweenAnd(ESqlConnectionSign.And, fi.RDate, STime, ETime);
                wheres.Add(accWhere);
                SqlWhere aDTypeWhere = BLLFactory.AccountRpt.GetWhereEqual(ESqlConnectionSign.And, fi.RType, (short)aDType);
                wheres.Add(aDTypeWhere);

                // Only the RDate column is read. The dates found fill reaccRptDic, which marks
                // days already stored for this device type.
                IList<MAccountRpt> accReports = BAccountRpt.GetList(key, wheres, null, null,
                    new SqlColumn[] { new SqlColumn { ColumnName = fi.RDate } });
                if (accReports != null && accReports.Count > 0)
                {
                    foreach (MAccountRpt items in accReports)
                    {
                        reaccRptDic[items.RDate] = items.RDate;
                    }
                }
                // Each day in the range is listed unless it is already stored and not after the
                // cutoff.
                for (DateTime i = dateTime; i <= MaxDateTime; i = i.AddDays(1))
                {
                    DateTime value;
                    if (accRptDic.TryGetValue(i.Date, out value))
                    {

                    }
                    else
                    {
                        if (iDays != 0 && i > currentDateTime)
                        {
                            allTimes.Add(i);
                        }
                        else if (reaccRptDic.TryGetValue(i.Date, out value))
                        {

                        }
                        else
                        {
                            allTimes.Add(i);
                        }
                    }
                }
                //整理日期
                result.Clear();
                if (allTimes.Count > 0)
                {
                    // Merges sorted days into runs. Days 1, 2, 3 and 5 give two entries: 1 to 3,
                    // and 5 to 5, because the gap from 3 to 5 is two days.
                    DateTime StartTime = allTimes[0];
                    DateTime EndTime = allTimes[0];
                    for (int i = 1; i < allTimes.Count; i++)
                    {
                        DateTime item = allTimes[i];
                        TimeSpan timeSpan = item - EndTime; ;
                        if (timeSpan.Days <= 1)
                        {
                            EndTime = allTimes[i];
                        }
                        else
                        {
                            result[StartTime] = EndTime;
                            StartTime = item;
                            EndTime = item;
                        }
                    }
                    // Stores the last open run, which the loop only closes when it meets a gap.
                    if (EndTime >= StartTime)
                    {
                        result[StartTime] = EndTime;
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                global::Report.Model.Log.MyLog.Log.Print.Error(ex);
                // Returns null rather than an empty dictionary on error, so a caller must handle
                // both.
                return null;
            }
        }
        #endregion
    }
}
