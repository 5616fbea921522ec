/*
 * Downloads one account's search-term-by-keyword report for PC and mobile, and writes its rows
 * into the account's single-keyword database. Download(start, end) trims the range to a 61-day
 * window ending yesterday and passes it to the dictionary overload. That overload holds a writer
 * lock and one transaction on the shared connection `conn`, clears old rows, and runs both device
 * fetches at once. Each fetch asks the report API for a file and hands it to ReadReportFile, which
 * maps CSV columns by header name and stores each parsed row. The fetches share `conn`,
 * `hasError`, `index` and the column map, so they must run only from inside Download(dictionary).
 * GetDownloadDate separately works out which days still need fetching and groups them into
 * contiguous ranges.
 */
using Privonex.baiduapi;
using Report.Bll.BLLManager;
using Report.Model.Common;
using Editor.Domain.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using Report.Model;
using Report.Model.ReportDB;
using CsvHelper;
using Report.BLL.Report;
using Report.DataInterface;
using Pro.Common;
using Report.Bll.Log;
using Report.Bll.ReportDB;
using Report.Bll.SingleQuerywordReport;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
namespace Report.Bll.ReportDownload
{
    /// <summary>
    /// 关键词报表下载类
    /// </summary>
    public class SingleQuerywordReportManage
    {
        /// <summary>
        /// 任务对象
        /// </summary>
        private TaskCommand task = null;
        /// <summary>
        /// 数据库Key
        /// </summary>
        private DBKey key = null;
        /// <summary>
        /// 账户信息
        /// </summary>
        private ApiHeader header = null;
        /// <summary>
        /// 数据库连接
        /// </summary>
        private DbConnection conn = null;
        /// <summary>
        /// 总进度值
        /// </summary>
        private int allData = 0;
        /// <summary>
        /// 当前进度值
        /// </summary>
        private int index = 0;
        /// <summary>
        /// 分隔符
        /// </summary>
        private string csvContent = "";
        /// <summary>
        /// 编码
        /// </summary>
        private Encoding encoding;
        /// <summary>
        /// CSV索引
        /// </summary>
        private QueryReportIndex singleQuerywordReport = null;
        /// <summary>
        /// 本次下载中有请求或入库失败
        /// </summary>
        private volatile bool hasError = false;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="aComm"></param>
        public SingleQuerywordReportManage(TaskCommand aComm)
        {
            // The separator configured for single-keyword content becomes the CSV delimiter in
            // ReadReportFile, and report files are decoded with Encoding.Default.
            csvContent = Communal.GetCSVSeparator(IContent.SingleKeyword);
            encoding = Encoding.Default;
            task = aComm;
            // The API header is looked up by the task's key; if it is null, both fetch methods
            // return at once, and progress is still counted in their finally blocks.
            header = AuthHeaderFactory.GetAuthHeaderByID(aComm.Key.Key);
            // The SingleKeyword DBKey with the task's key chooses both the database connection and
            // the writer lock used by Download(dictionary).
            key = new DBKey();
            key.DBType = Model.CommEnum.EDBType.SingleKeyword;
            key.Key = aComm.Key.Key;
        }
        /// <summary>
        /// 下载PC账户单个关键词按搜索词报表
        /// </summary>
        /// <param name="aStartdate"></param>
        /// <param name="aEnddate"></param>
        public void Download(DateTime aStartdate, DateTime aEnddate)
        {
            try
            {
                DateTime _UploadStartDate = aStartdate;
                DateTime _EndDate = aEnddate;
                // The window ends yesterday: a start 70 days before yesterday exceeds 61, so
                // either the call is dropped (when the end is also more than 61 days back) or the
                // start moves forward.
                if ((DateTime.Now.AddDays(-1).Date - aStartdate.Date).Days > 61)
                {
                    if ((DateTime.Now.AddDays(-1).Date - aEnddate.Date).Days > 61) return;
                    // The new start is now minus 62 days and keeps the current time of day; only
                    // its date part matters when it is formatted into the request.
                    _UploadStartDate = DateTime.Now.AddDays(-1).AddDays(-61);
                }
                // An end date of today is pulled back to yesterday, so a normal call never asks
                // for the current day.
                if ((DateTime.Now.Date - aEnddate.Date).Days == 0) _EndDate = _EndDate.AddDays(-1);
                Dictionary<DateTime, DateTime> diciD = new Dictionary<DateTime, DateTime>();
                diciD.Add(_UploadStartDate, _EndDate);
                // The single range goes to the dictionary overload, which does the locking,
                // deleting and storing.
                if (diciD != null && diciD.Count > 0) Download(diciD);
            }
            catch (Exception ex)
            {
                // Errors are only logged; the caller gets no failure signal.
                BllLog.Bll.Print.Error(ex);
            }
        }

        /// <summary>
        /// 下载PC账户单个关键词按搜索词报表
        /// </summary>
        /// <param name="aDicDate"></param>
        public void Download(Dictionary<DateTime, DateTime> aDicDate)
        {
            // A cancelled or finished task skips the lock and the transaction completely.
            if (task.IsCancel || task.IsComplate) return;
            if (aDicDate == null || aDicDate.Count == 0) return;
            // The writer lock for this DBKey is held across all ranges and is released in the
            // finally block even when an exception escapes.
            BLLFactory.DBManager.DBLock.AcquireWriter(key);
            DbTransaction tr = null;
            try
            {
                // The connection is kept in a field because the delete methods and ReadReportFile,
                // on both parallel threads, build their commands on it.
                conn = BLLFactory.DBManager.DbCon.GetConn(key);
                tr = conn.BeginTransaction();
                hasError = false;
                // Each fetch adds one to index, so one range moves progress to 2 of 8, and every
                // further range adds 2 more.
                allData = 8;
                index = 0;
                foreach (var item in aDicDate)
                {
                    DateTime _StartDate = item.Key;
                    DateTime _EndDate = item.Value;
                    // If either end of a range is today, only rows stored under the 1000-01-01
                    // placeholder date are deleted; otherwise every row whose RDate falls in the
                    // range is deleted.
                    if ((DateTime.Now.Date - _StartDate.Date).Days == 0 || (DateTime.Now.Date - _EndDate.Date).Days == 0) DeleteSingleQueryword();
                    else DeleteSingleQuerywordTime(_StartDate, _EndDate);
                    // Parallel.Invoke blocks until both device fetches finish, which is why index
                    // uses Interlocked and hasError is volatile.
                    Parallel.Invoke(() => DownloadQuerywordPC(_StartDate, _EndDate), () => DownloadQuerywordMobile(_StartDate, _EndDate));
                    // One day record is written per calendar day, always tagged PC; for example, a
                    // three-day range makes three Replace calls with one MReportDay each.
                    for (DateTime i = _StartDate.Date; i <= _EndDate.Date; i = i.AddDays(1))
                    {
                        MReportDay md = new MReportDay();
                        md.RDateTime = i;
                        md.DeviceType = (long)Model.DeviceType.PC;
                        Report.Bll.ReportDB.BReportDay.Replace(key, new List<MReportDay>() { md });
                    }
                }
                // The deletes, inserts and day marks commit together, so a cancel, a completion or
                // a failed fetch or save seen here undoes the whole batch rather than leaving a
                // partly cleared range.
                if (task.IsCancel || task.IsComplate || hasError) tr.Rollback();
                else tr.Commit();
            }
            catch (Exception ex)
            {
                // tr is still null if getting the connection or beginning the transaction threw,
                // so there is nothing to roll back.
                if (tr != null) tr.Rollback();
                BllLog.Bll.Print.Error(ex);
            }
            finally
            {
                // Releasing here keeps the lock from staying held after a failure.
                BLLFactory.DBManager.DBLock.ReleaseWriter(key);
            }
        }
        /// <summary>
        /// 下载PC账户单个关键词按搜索词报表
        /// </summary>
        /// <param name="aStartDate"></param>
        /// <param name="aEndDate"></param>
        public void DownloadQuerywordPC(DateTime aStartDate, DateTime aEndDate)
        {
            try
            {
                // A missing header returns without setting hasError, so this device adds no rows
                // but does not cause a rollback.
                if (header == null) return;
                if (task.IsCancel || task.IsComplate) return;
                // The request fields are API codes used exactly as given; DownloadQuerywordMobile
                // builds the same request and differs only in device.
                Privonex.baiduapi.Model.ReportRequestType rt = new Privonex.baiduapi.Model.ReportRequestType();
                rt.startDate = aStartDate.ToString("yyyy-MM-dd");
                rt.endDate = aEndDate.ToString("yyyy-MM-dd");
                rt.idOnly = false;
                rt.levelOfDetails = 12;
                rt.reportType = 6;
                rt.unitOfTime = 5;
                rt.statRange = 2;
                rt.performanceData = new List<string> { Privonex.baiduapi.Model.report.ReportItemType.ImpressionReportItem,
            Privonex.baiduapi.Model.report.ReportItemType.ClickReportItem,
            Privonex.baiduapi.Model.report.ReportItemType.CostReportItem,
            Privonex.baiduapi.Model.report.ReportItemType.CtrReportItem
            };
                // Device 1 here matches DeviceType.PC on the stored rows.
                rt.device = 1;
                Report.BLL.Report.BReportHelper RHelper = new Report.BLL.Report.BReportHelper();
                ApiResult<object> result = null;
                // 添加重试机制
                for (int i = 0; i < 3; i++)
                {
                    result = RHelper.DownloadCustom(this.task, header, rt, 0L, false);
                    if (result.status != ResultStatus.API_ACCESS_DENIED)
                    {
                        break; // 如果不是 API_ACCESS_DENIED 错误，则退出循环
                    }
                    // Only these two failure codes wait one second before the next call; any other
                    // access-denied code is retried at once.
                    if (result.header.failures[0].code == 9011111 || result.header.failures[0].code == 9011028)
                    {
                        System.Threading.Thread.Sleep(1000); // 等待 1 秒后重试
                    }
                }
                // On success, body.data[0] holds the local path of the downloaded report file; it
                // is parsed and then deleted.
                if (result.status == ResultStatus.SUCCESS)
                {
                    if (result.body != null) ReadReportFile(DeviceType.PC, result.body.data[0].ToString());
                    RHelper.DeleteFile(result.body.data[0].ToString());
                }
                else
                {
                    // Marking the error makes Download(dictionary) roll back the whole batch,
                    // including the other device's rows.
                    hasError = true;
                    BllLog.Bll.Print.Error(result.header.failures[0].code.ToString() + "," + result.header.failures[0].message);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the request or from file handling are treated like a failed
                // request and also force a rollback.
                hasError = true;
                BllLog.Bll.Print.Error(ex);
            }
            finally
            {
                // Progress counts each finished attempt, whether it succeeded or failed, and
                // increments atomically because the two devices finish concurrently.
                System.Threading.Interlocked.Increment(ref index);
                task.ReportValue(index, allData, task.Data);
            }
        }
        /// <summary>
        /// 下载移动账户单个关键词按搜索词报表
        /// </summary>
        /// <param name="aStartDate"></param>
        /// <param name="aEndDate"></param>
        public void DownloadQuerywordMobile(DateTime aStartDate, DateTime aEndDate)
        {
            try
            {
                if (header == null) return;
                if (task.IsCancel || task.IsComplate) return;
                Privonex.baiduapi.Model.ReportRequestType rt = new Privonex.baiduapi.Model.ReportRequestType();
                rt.startDate = aStartDate.ToString("yyyy-MM-dd");
                rt.endDate = aEndDate.ToString("yyyy-MM-dd");
                rt.idOnly = false;
                rt.levelOfDetails = 12;
                rt.reportType = 6;
                rt.unitOfTime = 5;
                rt.statRange = 2;
                rt.performanceData = new List<string> { Privonex.baiduapi.Model.report.ReportItemType.ImpressionReportItem,
            Privonex.baiduapi.Model.report.ReportItemType.ClickReportItem,
            Privonex.baiduapi.Model.report.ReportItemType.CostReportItem,
            Privonex.baiduapi.Model.report.ReportItemType.CtrReportItem
            };
                // Device 2 matches DeviceType.Mobile on the stored rows; the rest mirrors
                // DownloadQuerywordPC.
                rt.device = 2;
                Report.BLL.Report.BReportHelper RHelper = new Report.BLL.Report.BReportHelper();
                ApiResult<object> result = null;
                // 添加重试机制
                for (int i = 0; i < 3; i++)
                {
                    result = RHelper.DownloadCustom(this.task, header, rt, 0L, false);
                    if (result.status != ResultStatus.API_ACCESS_DENIED)
                    {
                        break; // 如果不是 API_ACCESS_DENIED 错误，则退出循环
                    }
                    if (result.header.failures[0].code == 9011111 || result.header.failures[0].code == 9011028)
                    {
                        System.Threading.Thread.Sleep(1000); // 等待 1 秒后重试
                    }
                }
                if (result.status == ResultStatus.SUCCESS)
                {
                    if (result.body != null) ReadReportFile(DeviceType.Mobile, result.body.data[0].ToString());
                    RHelper.DeleteFile(result.body.data[0].ToString());
                }
                else
                {
                    hasError = true;
                    BllLog.Bll.Print.Error(result.header.failures[0].code.ToString() + "," + result.header.failures[0].message);
                }
            }
            catch (Exception ex)
            {
                hasError = true;
                BllLog.Bll.Print.Error(ex);
            }
            finally
            {
                System.Threading.Interlocked.Increment(ref index);
                task.ReportValue(index, allData, task.Data);
            }
        }

        /// <summary>
        ///  逐行解析文件
        /// </summary>
        /// <param name="deviceType"></param>
        /// <param name="fileName"></param>
        private void ReadReportFile(DeviceType deviceType, string fileName)
        {
            try
            {
                // Checking before opening the file avoids reading a report for a task that has
                // already stopped.
                if (task.IsCancel || task.IsComplate) return; 
                using (var sr = new StreamReader(fileName, encoding))
                {
                    using (CsvReader reader = new CsvReader(sr))
                    {
                        if (task.IsCancel || task.IsComplate) return;
                        // Read errors reported by CsvHelper go to OnReadingException, which only
                        // logs them.
                        reader.Configuration.ReadingExceptionCallback = OnReadingException;
                        reader.Configuration.Delimiter = csvContent;
                        // The first CSV line is read as the header, and FieldHeaders exposes its
                        // column names.
                        reader.ReadHeader();
                        var heads = reader.FieldHeaders;
                        // An empty header logs and returns without setting hasError, so the
                        // transaction can still commit with no rows from this file.
                        if (heads == null || heads.Length == 0)
                        {
                            BllLog.Bll.Print.Error("推广单元数据头为空");
                            return;
                        }
       
                        //  1、从CSV表头读取需要的列                        
                        if (singleQuerywordReport == null)
                        {
                            singleQuerywordReport = new QueryReportIndex();
                            for (int i = 0; i < heads.Length; i++)
                            {
                                var colName = heads[i];
                                // Columns are matched by their exact header titles; columns not
                                // listed here are ignored.
                                switch (colName)
                                {
                                    case "日期":
                                        singleQuerywordReport.Date = i;
                                        break;
                                    case "推广计划ID":
                                        singleQuerywordReport.PlanID = i;
                                        break;
                                    case "推广计划":
                                        singleQuerywordReport.PlanName = i;
                                        break;
                                    case "推广组ID":
                                        singleQuerywordReport.GroupID = i;
                                        break;
                                    case "推广组":
                                        singleQuerywordReport.GroupName = i;
                                        break;
                                    case "创意ID":
                                        singleQuerywordReport.IdeaID = i;
                                        break;
                                    case "创意":
                                        singleQuerywordReport.IdeaName = i;
                                        break;
                                    case "关键词":
                                        singleQuerywordReport.Keyword = i;
                                        break;
                                    case "搜索词":
                                        singleQuerywordReport.Queryword = i;
                                        break;
                                    case "展现":
                                        singleQuerywordReport.Impression = i;
                                        break;
                                    case "点击":
                                        singleQuerywordReport.Click = i;
                                        break;
                                    case "花费":
                                        singleQuerywordReport.Cost = i;
                                        break;                                    
                                    default:
                                        break;
                                    }
                            }
                        }
                        MSingleQueryword s = null;
                        // One replace command is created per file and reused for every row, with
                        // its parameters overwritten by SetParameter each time.
                        DbCommand com = BLLFactory.SingleQueryword.GetReplaceCommand(conn);

                        while (reader.Read())
                        {
                            // Cancelling mid-file leaves some rows written; Download(dictionary)
                            // then sees the cancel flag and rolls back.
                            if (task.IsCancel || task.IsComplate) return;                          
                            s = ParseQueryword(deviceType, reader);
                            if (s != null)
                            {
                                // A row dated today is stored under the 1000-01-01 placeholder,
                                // which DeleteSingleQueryword clears on a later run that touches
                                // today.
                                if (s.RDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString())) s.RDate = Pro.Common.MyConvert.ToDateTime("1000-01-01", "");
                                BLLFactory.SingleQueryword.SetParameter(com, s);
                                (BLLFactory.SingleQueryword as Report.DataInterface.Basic.IBasic).ExecuteNonQuery(com);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while opening, reading or saving marks the whole batch for rollback.
                hasError = true;
                BllLog.Bll.Print.Error(ex);
            }
        }
        /// <summary>
        /// 解析关键词对象
        /// </summary>
        /// <param name="deviceType"></param>
        /// <param name="reader"></param>
        /// <returns></returns>
        private MSingleQueryword ParseQueryword(DeviceType deviceType, CsvReader reader)
        {
            try
            {
                MSingleQueryword sQueryword = new MSingleQueryword();
                // Each field is read by the column position found in the header map; a failed
                // conversion throws into the catch block below.
                sQueryword.RDate = Pro.Common.MyConvert.ToDateTime(reader.GetField<string>(singleQuerywordReport.Date), "");
                sQueryword.PlanID = reader.GetField<long>(singleQuerywordReport.PlanID);
                sQueryword.PlanName = reader.GetField<string>(singleQuerywordReport.PlanName);
                sQueryword.GroupID = reader.GetField<long>(singleQuerywordReport.GroupID);
                sQueryword.GroupName = reader.GetField<string>(singleQuerywordReport.GroupName);
                sQueryword.IdeaID = reader.GetField<long>(singleQuerywordReport.IdeaID);
                sQueryword.IdeaName = reader.GetField<string>(singleQuerywordReport.IdeaName);
                sQueryword.Keyword = reader.GetField<string>(singleQuerywordReport.Keyword);
                sQueryword.Queryword = reader.GetField<string>(singleQuerywordReport.Queryword);
                sQueryword.RImpression = reader.GetField<long>(singleQuerywordReport.Impression);
                sQueryword.RClick = reader.GetField<long>(singleQuerywordReport.Click);
                sQueryword.RCost = reader.GetField<double>(singleQuerywordReport.Cost);
                // CTR is clicks divided by impressions, times MyTools.CtrMultiples, truncated to a
                // long. For example, 3 clicks on 200 impressions gives 0.015 times the multiplier,
                // or 150 if the multiplier were 10000.
                if (sQueryword.RImpression == 0) sQueryword.RCtr = 0;
                else sQueryword.RCtr = (long)((double)sQueryword.RClick / (double)sQueryword.RImpression * MyTools.CtrMultiples);
                // CPC is cost per click, so a cost of 4.5 over 3 clicks gives 1.5; zero clicks
                // stores 0 instead of dividing by zero.
                if (sQueryword.RClick == 0) sQueryword.RCpc = 0;
                else sQueryword.RCpc = sQueryword.RCost / sQueryword.RClick;
                sQueryword.RType = deviceType;
                // Today's rows get the same placeholder date that ReadReportFile applies.
                if (sQueryword.RDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString())) sQueryword.RDate = Pro.Common.MyConvert.ToDateTime("1000-01-01", "");
                return sQueryword;
            }
            catch (Exception ex)
            {
                // A row that cannot be parsed is logged and skipped; it does not set hasError, so
                // the batch can still commit.
                BllLog.Bll.Print.Error("解析关键词关系数据错误", ex);
                return null;
            }
        }
        /// <summary>
        /// 异常回调
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="csvReader"></param>
        private void OnReadingException(Exception ex, ICsvReader csvReader)
        {
            // Only logs the exception; the reader's handling of the bad row is left to CsvHelper.
            BllLog.Bll.Print.Error(ex);
        }
        /// <summary>
        /// 获取最后下载日期
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aStartDate"></param>
        /// <param name="aEndDate"></param>
        /// <param name="criticalCount"></param>
        /// <returns></returns>
        public Dictionary<DateTime, DateTime> GetDownloadDate(DBKey aKey, DateTime aStartDate, DateTime aEndDate, int criticalCount)
        {
            try
            {
                Dictionary<DateTime, DateTime> dicD = new Dictionary<DateTime, DateTime>();
                // The start and end are cut to midnight so that the day loop below steps through
                // whole dates.
                DateTime _StartDate = new DateTime(aStartDate.Date.Year, aStartDate.Date.Month, aStartDate.Date.Day);
                DateTime _EndDate = new DateTime(aEndDate.Date.Year, aEndDate.Date.Month, aEndDate.Date.Day);
                DateTime _CriticalDate = _StartDate;
                // When criticalCount is nonzero, the critical date is today minus criticalCount
                // days; with 3, every day from two days ago through today is re-fetched even if
                // rows for it already exist.
                if (criticalCount != 0)
                {
                    DateTime pDate = DateTime.Now.Date.AddDays(0 - criticalCount);
                    _CriticalDate = new DateTime(pDate.Date.Year, pDate.Date.Month, pDate.Date.Day);
                }
                List<DateTime> lDate = new List<DateTime>();
                Dictionary<DateTime, DateTime> dicDQB = new Dictionary<DateTime, DateTime>();//时间区间日期实际数据
                Dictionary<DateTime, DateTime> dicCXD = new Dictionary<DateTime, DateTime>();//持续期内有数据的日期
                List<SqlWhere> listWhere = new List<SqlWhere>();
                // Only the RDate column is read, for rows between the requested start and end,
                // both formatted with IContent.DateTransmit.
                SqlWhere where = BLLFactory.SingleQueryword.GetWhereBetweenAnd(ESqlConnectionSign.And, "RDate", aStartDate.ToString(IContent.DateTransmit), aEndDate.ToString(IContent.DateTransmit));
                listWhere.Add(where);
                List<MSingleQueryword> list = BSingleQueryword.GetList(aKey, listWhere, null, null, new SqlColumn[] { new SqlColumn() { ColumnName = "RDate" } });//持续期内有数据的日期
                if (list != null && list.Count > 0)
                {
                    // Each stored RDate becomes a key, which gives the set of days that already
                    // have data.
                    foreach (MSingleQueryword md in list) dicCXD[MyConvert.ToDateTime(md.RDate, "")] = MyConvert.ToDateTime(md.RDate, "");
                }
                // A day is queued if it falls after the critical date, or if no stored row carries
                // that date.
                for (var i = _StartDate; i <= _EndDate; i = i.AddDays(1))
                {
                    DateTime pDate = new DateTime();
                    if (!dicDQB.TryGetValue(i.Date, out pDate))
                    {                        
                        if (criticalCount != 0 && i > _CriticalDate) lDate.Add(i);//数据有效期内数据必须重新下载
                        else if (!dicCXD.TryGetValue(i.Date, out pDate)) lDate.Add(i);//持续期内不下载存在的数据
                    }
                }
                dicD.Clear();
                if (lDate.Count > 0)
                {
                    // Queued days are merged into runs: days d1, d2, d3, d6 and d7 become the
                    // ranges d1 to d3 and d6 to d7.
                    DateTime aS = lDate[0];
                    DateTime aE = lDate[0];
                    for (int i = 1; i < lDate.Count; i++)
                    {
                        var current = lDate[i];
                        // A difference of at most one day counts as consecutive, which extends the
                        // current run.
                        if ((current - aE).Days <= 1) aE = lDate[i];
                        else
                        {
                            dicD[aS] = aE;
                            aS = current;
                            aE = current;
                        }
                    }
                    // The last open run is stored after the loop, because only a gap closes a run
                    // inside it.
                    if (aE >= aS) dicD[aS] = aE;
                }
                return dicD;
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                // A null return tells the caller the dates could not be worked out;
                // Download(dictionary) returns at once when it gets null.
                return null;
            }
        }
        /// <summary>
        /// 删除当天单个关键词搜索词
        /// </summary>
        private void DeleteSingleQueryword()
        {
            try
            {
                List<SqlWhere> listWhere = new List<SqlWhere>();
                // Only the placeholder-dated rows, which hold today's data, are deleted, through
                // the shared connection.
                SqlWhere where = BLLFactory.SingleQueryword.GetWhereEqual(ESqlConnectionSign.And, "RDate", MyConvert.ToDateTime("1000-01-01", ""));
                listWhere.Add(where);
                DbCommand comm = BLLFactory.SingleQueryword.GetDeleteCommand(conn, listWhere);
                (BLLFactory.SingleQueryword as Report.DataInterface.Basic.IBasic).ExecuteNonQuery(comm);
            }
            catch (Exception ex)
            {
                // A failed delete is only logged and does not set hasError, so the batch can still
                // commit.
                BllLog.Bll.Print.Error(ex);
            }
        }
        /// <summary>
        /// 删除单个关键词搜索词
        /// </summary>
        private void DeleteSingleQuerywordTime(DateTime sTime, DateTime eTime)
        {
            try
            {
                List<SqlWhere> listWhere = new List<SqlWhere>();
                // Every row whose RDate lies between sTime and eTime is removed before that range
                // is fetched again.
                SqlWhere where = BLLFactory.SingleQueryword.GetWhereBetweenAnd(ESqlConnectionSign.And, "RDate", sTime, eTime);
                listWhere.Add(where);
                DbCommand comm = BLLFactory.SingleQueryword.GetDeleteCommand(conn, listWhere);
                (BLLFactory.SingleQueryword as Report.DataInterface.Basic.IBasic).ExecuteNonQuery(comm);
            }
            catch (Exception ex)
            {
                // As with the placeholder delete, a failure here is logged but does not cause a
                // rollback by itself.
                BllLog.Bll.Print.Error(ex);
            }
        }
    }
}
