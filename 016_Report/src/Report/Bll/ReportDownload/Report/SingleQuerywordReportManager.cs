/*
 * Downloads per-account search-term report rows for PC and mobile from the report API, one day and
 * one page at a time, and stores them in a local database. The constructor resolves the API auth
 * header from the task's key and derives a per-account database key from the header's account ID.
 * StartMission clamps the requested range to the last 90 days, excluding today, and hands it to
 * Download. Download holds the writer lock and one transaction, deletes existing rows for the
 * range, and runs the PC and mobile downloads in parallel. Both downloads share m_Conn and the
 * m_HasError flag. Download then writes a ReportDay marker for each day and commits only if
 * nothing failed and the task was not cancelled.
 */
using log4net;
using Report.Bll.BLLManager;
using Report.Bll.Log;
using Report.Bll.QuerywordReport;
using Report.Bll.ReportDB;
using Report.Model;
using Report.Model.Common;
using Editor.Domain.Common;
using Report.Model.CommEnum;
using Editor.Domain.CommEnum;
using Report.Model.ReportDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Privonex.qh360api.Api;
using Privonex.qh360api.Common;
using Privonex.qh360api.Model.MReportInfo;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ResultStatus = Privonex.qh360api.Common.ResultStatus;

namespace Report.Bll.ReportDownload.Report
{
    /// <summary>
    /// 单词搜索词数据下载类
    /// </summary>
    public class SingleQuerywordReportManager : IReportManager
    {
        #region 公共变量
        /// <summary>
        /// 数据库标识
        /// </summary>
        DBKey m_DBKey;
        /// <summary>
        /// 数据库连接对象
        /// </summary>
        System.Data.Common.DbConnection m_Conn = null;
        /// <summary>
        /// API接口授权使用的类
        /// </summary>
        APIAuthHeader m_AuthHeader;
        /// <summary>
        /// 任务
        /// </summary>
        TaskCommand m_TaskCommand;
        /// <summary>
        /// 本次下载中有请求或入库失败
        /// </summary>
        volatile bool m_HasError;
        #endregion
        #region 自定义事件
        public event Action<APIResult, DeviceType, ReportOrCount> APIFailureCallBack;
        #endregion
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="taskCommand">任务</param>
        public SingleQuerywordReportManager(TaskCommand taskCommand = null)
        {
            // Any exception here is only logged, so the object can be left with m_AuthHeader or
            // m_DBKey unset and later calls will run against that state.
            try
            {
                m_TaskCommand = taskCommand;

                // With no task command or no key, the method logs and returns before the auth
                // header and database key are set.
                DBKey dbkey = taskCommand?.Key;
                if (dbkey == null)
                {
                    BllLog.Bll.Print.Error("没有可用的授权信息");
                    return;
                }
                // The task's key is used only to look up the auth header; the database key built
                // below comes from the header's account ID, so the store is chosen per account
                // with type QuerywordRpt.
                m_AuthHeader = BLLManager.AuthHeaderFactory.GetAuthHeaderByID(dbkey.Key);
                m_DBKey = new DBKey()
                {
                    DBType = EDBType.QuerywordRpt,
                    Key = m_AuthHeader.accountID.ToString()
                };

            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error("SingleQuerywordReportManager()" + ex);
            }
        }
        /// <summary>
        /// 开始下载
        /// </summary>
        public void StartMission(DateTime aStartdate, DateTime aEnddate)
        {
            try
            {
                // Dates are compared through their short date strings, so time of day is ignored;
                // a range that starts today downloads nothing.
                if (aStartdate.ToShortDateString().Equals(DateTime.Now.ToShortDateString())) { return; }//如果起始时间为今天
                // An end date of today is moved to yesterday; AddDays(-1) on Now keeps the current
                // time of day.
                if (aEnddate.ToShortDateString().Equals(DateTime.Now.ToShortDateString())) { aEnddate = DateTime.Now.AddDays(-1); }//如果结束时间为今天
                DateTime _StartDate = aStartdate;
                // Worked case: if the start is 100 days ago, 100 + 1 = 101 > 90. If the end is
                // also 95 days ago, 96 > 90 and nothing is fetched. If the end is 10 days ago, the
                // start becomes Now minus 89 days, which gives 90 calendar days counting today,
                // with the current time of day.
                if (((DateTime.Now.Date) - (aStartdate.Date)).Days + 1 > 90) { if (((DateTime.Now.Date) - (aEnddate.Date)).Days + 1 > 90) { return; } _StartDate = DateTime.Now.AddDays(-89); }//如果起始时间大于最大过滤时间   最大90天
                // Only one range is built here, but Download accepts any number of start-to-end
                // pairs.
                Dictionary<DateTime, DateTime> _DicDate = new Dictionary<DateTime, DateTime>()
                {
                    {_StartDate,aEnddate}
                };

                if (_DicDate != null && _DicDate.Count > 0)
                    Download(_DicDate);
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }
        /// <summary>
        /// 判断任务是否取消
        /// </summary>
        /// <returns></returns>
        private bool _IsCanceled()
        {
            // Cancellation is polled at several points: before the transaction, before each day's
            // request, before each page save and before each row insert.
            if (m_TaskCommand != null && m_TaskCommand.IsCancel) { return true; }
            return false;
        }
        /// <summary>
        /// 开始下载
        /// </summary>
        /// <param name="aDicDate">日期范围集合（开始时间，结束时间）</param>
        public void Download(Dictionary<DateTime, DateTime> aDicDate)
        {
            // A cancelled task or an empty range returns before the lock is taken, so no rows are
            // deleted.
            if (_IsCanceled()) return;
            if (aDicDate == null || aDicDate.Count == 0) return;

            // The writer lock is taken before the try block, and the finally clause releases it on
            // every path after that, including rollback and exceptions.
            BLLFactory.DBManager.DBLock.AcquireWriter(m_DBKey);
            System.Data.Common.DbTransaction transaction = null;
            try
            {
                // The connection is kept in a field because the parallel device downloads build
                // their insert commands from it through _SaveQuerywordList.
                m_Conn = BLLFactory.DBManager.DbCon.GetConn(m_DBKey);
                transaction = m_Conn.BeginTransaction();
                // The flag is reset for each call; it is volatile because both device threads and
                // the save helper set it concurrently.
                m_HasError = false;
                foreach (var item in aDicDate)//情况漏掉的数据日期集合
                {
                    DateTime _StartDate = item.Key;
                    DateTime _EndDate = item.Value;

                    //删除本次请求日期下的数据
                    _DeleteRangeData(_StartDate, _EndDate);
                    //方便吧请求下来的数据入库  多线程处理 一个PC一个Mobile
                    Parallel.Invoke(
                        () => DownloadQueryword_PC(_StartDate, _EndDate),
                        () => DownloadQueryword_Mobile(_StartDate, _EndDate)
                               );

                    // Parallel.Invoke returns only after both device downloads finish, so these
                    // marker rows are written after the data. GetDicDate reads the ReportDay dates
                    // to tell which days already have data.
                    System.Data.Common.DbCommand command = BLLFactory.ReportDay.GetReplaceCommand(m_Conn);
                    // The loop runs over dates only, so a range from the 3rd to the 5th writes
                    // three markers whatever the times of day. Each marker has RType 2 and is
                    // written through one replace command.
                    for (DateTime i = _StartDate.Date; i <= _EndDate.Date; i = i.AddDays(1))//循环入库
                    {
                        MReportDay[] arr = new MReportDay[] { new MReportDay { 
                            RDateTime = i,
                            RType = 2
                        } };
                        foreach (MReportDay m in arr)
                        {
                            BLLFactory.ReportDay.SetParameter(command, m);
                            command.ExecuteNonQuery();
                        }
                    }
                }

                // A single failed page or save in either device, or a cancellation, rolls back
                // everything for all ranges, including the earlier delete. The old rows are
                // therefore kept rather than replaced by partial data.
                if (_IsCanceled() || m_HasError)
                {
                    transaction.Rollback();
                    return;
                }
                transaction.Commit();
                return;
            }
            catch (Exception ex)
            {
                // The transaction is still null if GetConn or BeginTransaction threw, so only a
                // started transaction is rolled back.
                if (transaction != null)
                    transaction.Rollback();
                BllLog.Bll.Print.Error(ex);
            }
            finally { BLLFactory.DBManager.DBLock.ReleaseWriter(m_DBKey); }
        }
        /// <summary>
        /// 下载PC数据词数据 单词搜索词对象
        /// </summary>
        /// <param name="aStartDate">开始时间</param>
        /// <param name="aEndDate">结束时间</param>
        public void DownloadQueryword_PC(DateTime aStartDate, DateTime aEndDate)
        {
            // The outer catch marks the whole run as failed if anything outside the per-page
            // handler throws, for example a failed count request.
            try
            {
                // Each device thread creates its own ReportService from the shared auth header.
                ReportService service = new ReportService(m_AuthHeader);
                // Requests are made per single day: start and end are both set to the same date,
                // so a three-day range makes three count requests.
                for (DateTime date = aStartDate; date <= aEndDate; date = date.AddDays(1))
                {
                    // Returning on cancel does not set m_HasError, but Download checks
                    // cancellation again before committing and rolls back.
                    if (_IsCanceled())
                        return;

                    reportQuerywordCountReq data_countinfo = new reportQuerywordCountReq();
                    data_countinfo.startDate = date.ToString(MyTools.dateFormat);
                    data_countinfo.endDate = date.ToString(MyTools.dateFormat);
                    data_countinfo.type = ReportDeviceType.pc.ToString();
                    // The count request returns the number of result pages for this day and
                    // device, and that number drives the page loop below.
                    APIResult<reportReportCountRsp> apiResult = service.querywordCount(data_countinfo);

                    reportReportCountRsp data_count_result = apiResult.body;
                    // A successful count with zero pages means the day has no data; it is skipped
                    // without marking an error.
                    if (apiResult.status == ResultStatus.success && data_count_result.totalPage > 0)
                    {
                        // Pages are numbered from 1 to totalPage inclusive; for totalPage 3 the
                        // list is 1, 2, 3.
                        List<int> list_page = new List<int>();
                        for (int j = 1; j <= data_count_result.totalPage; j++)
                        {
                            list_page.Add(j);
                        }
                        foreach (var item in list_page)//循环下载PC词数据 单词搜索词对象
                        {
                            // Each page has its own try block, so a failed page flags the error
                            // but the remaining pages and days are still fetched.
                            try
                            {
                                reportQuerywordReq data_searchinfo = new reportQuerywordReq();
                                data_searchinfo.startDate = date.ToString(MyTools.dateFormat);
                                data_searchinfo.endDate = date.ToString(MyTools.dateFormat);
                                data_searchinfo.type = ReportDeviceType.pc.ToString();
                                data_searchinfo.page = item;

                                APIResult<reportQuerywordRsp> _apiResult = service.queryword(data_searchinfo);
                                reportQuerywordRsp _data_result = _apiResult.body;
                                // A successful response with an empty or missing list is treated
                                // as no data, not as a failure.
                                if (_apiResult.status == ResultStatus.success && _data_result != null && _data_result.querywordList != null && _data_result.querywordList.Count > 0)
                                {
                                    //方便入库
                                    _SaveQuerywordList(DeviceType.computer, _data_result.querywordList, date);
                                }
                                else if (_apiResult.status != ResultStatus.success)
                                {
                                    // A non-success page status flags the run so Download rolls
                                    // back instead of committing an incomplete day.
                                    m_HasError = true;
                                }
                            }
                            catch (Exception ex)
                            {
                                m_HasError = true;
                                BllLog.Bll.Print.Error(ex);
                            }
                        }
                    }
                    else if (apiResult.status != ResultStatus.success)
                    {
                        // A non-success count status flags the error and moves on to the next day.
                        m_HasError = true;
                    }
                }
            }
            catch (Exception ex)
            {
                m_HasError = true;
                BllLog.Bll.Print.Error(ex);
            }
        }
        /// <summary>
        /// 下载Mobile数据词数据 单词搜索词对象
        /// </summary>
        /// <param name="aStartDate">开始时间</param>
        /// <param name="aEndDate">结束时间</param>
        public void DownloadQueryword_Mobile(DateTime aStartDate, DateTime aEndDate)
        {
            // Same flow as the PC download, except the requests use the mobile report type and
            // rows are saved as DeviceType.mobile. Failures set the same shared flag.
            try
            {
                // Each device thread creates its own service instance from the shared auth header.
                ReportService service = new ReportService(m_AuthHeader);
                // One count request and its pages are made per day, from aStartDate up to and
                // including aEndDate.
                for (DateTime date = aStartDate; date <= aEndDate; date = date.AddDays(1))
                {
                    // Cancellation is checked before each day's request; Download then rolls back
                    // on its final check.
                    if (_IsCanceled())
                        return;

                    reportQuerywordCountReq data_countinfo = new reportQuerywordCountReq();
                    data_countinfo.startDate = date.ToString(MyTools.dateFormat);
                    data_countinfo.endDate = date.ToString(MyTools.dateFormat);
                    data_countinfo.type = ReportDeviceType.mobile.ToString();
                    APIResult<reportReportCountRsp> apiResult = service.querywordCount(data_countinfo);

                    reportReportCountRsp data_count_result = apiResult.body;
                    // A successful count with zero pages skips the day without marking an error.
                    if (apiResult.status == ResultStatus.success && data_count_result.totalPage > 0)
                    {
                        List<int> list_page = new List<int>();
                        for (int j = 1; j <= data_count_result.totalPage; j++)
                        {
                            list_page.Add(j);
                        }
                        // Pages 1 to totalPage are requested one at a time for this day.
                        foreach (var item in list_page)//循环下载Mobile词数据 单词搜索词对象
                        {
                            try
                            {
                                reportQuerywordReq data_searchinfo = new reportQuerywordReq();
                                data_searchinfo.startDate = date.ToString(MyTools.dateFormat);
                                data_searchinfo.endDate = date.ToString(MyTools.dateFormat);
                                data_searchinfo.type = ReportDeviceType.mobile.ToString();
                                data_searchinfo.page = item;

                                APIResult<reportQuerywordRsp> _apiResult = service.queryword(data_searchinfo);
                                reportQuerywordRsp _data_result = _apiResult.body;
                                // An empty successful page is skipped; only a non-success status
                                // counts as a failure.
                                if (_apiResult.status == ResultStatus.success && _data_result != null && _data_result.querywordList != null && _data_result.querywordList.Count > 0)
                                {
                                    //方便入库
                                    _SaveQuerywordList(DeviceType.mobile, _data_result.querywordList, date);
                                }
                                else if (_apiResult.status != ResultStatus.success)
                                {
                                    // The failure is recorded for Download's final commit
                                    // decision.
                                    m_HasError = true;
                                }
                            }
                            catch (Exception ex)
                            {
                                m_HasError = true;
                                BllLog.Bll.Print.Error(ex);
                            }
                        }
                    }
                    else if (apiResult.status != ResultStatus.success)
                    {
                        // A non-success count status flags the error and continues with the next
                        // day.
                        m_HasError = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception outside the page loop also flags the run as failed.
                m_HasError = true;
                BllLog.Bll.Print.Error(ex);
            }
        }
        /// <summary>
        /// 高效入库
        /// </summary>
        /// <param name="aDeviceType">设备类型</param>
        /// <param name="aDataList">搜索词数据</param>
        /// <param name="aDate">数据日期</param>
        private void _SaveQuerywordList(DeviceType aDeviceType, List<reportQuerywordItem> aDataList, DateTime aDate)
        {
            try
            {
                // Called concurrently from both device threads; a cancelled task returns before
                // any insert.
                if (_IsCanceled()) { return; }
                // A new replace command is built from the shared connection for each page, and its
                // parameters are reset for each row below.
                System.Data.Common.DbCommand command = BLLFactory.SingleQueryword.GetReplaceCommand(m_Conn);
                var List = aDataList.Where(d1 => aDataList.Count(d2 => d2.creativeId == d1.creativeId && d2.keyword.Equals(d1.keyword) && d2.queryword.Equals(d1.queryword) && d2.keyword == d1.keyword && d2.triggerType == d1.triggerType && d2.campaignId == d1.campaignId && d2.groupId == d1.groupId) > 1).ToList();//重复的数据
                List<reportQuerywordItem> dataModels = new List<reportQuerywordItem>();
                // Rows are grouped by the concatenation of creative ID, keyword, query word,
                // campaign ID, group ID and trigger type. Only the first row of each group is
                // kept, so two rows that differ only in clicks produce one insert with the first
                // row's numbers.
                foreach (var subList in aDataList.GroupBy(p => (p.creativeId.ToString() + p.keyword.ToString() + p.queryword.ToString() + p.campaignId.ToString() + p.groupId.ToString() + p.triggerType)).ToList())
                {
                    //每组只取第一条
                    var list_string = subList.ToList();

                    dataModels.Add(list_string[0]);
                }

                foreach (var item in dataModels)
                {
                    // Cancellation is checked per row, so a cancelled page stops part way, and the
                    // rollback in Download discards what was written.
                    if (_IsCanceled()) { return; }
                    // A null result (conversion failed) skips the row without setting the error
                    // flag.
                    MSingleQueryword _SingleQueryword = _GetMSingleQueryword(aDeviceType, item, aDate);

                    if (_SingleQueryword != null)
                    {
                        // The same command is reused: SetParameter overwrites the values for each
                        // row before it is executed.
                        BLLFactory.SingleQueryword.SetParameter(command, _SingleQueryword);
                        BLLFactory.SingleQueryword.ExecuteNonQuery(command);
                    }
                }
            }
            catch (Exception ex)//出现异常进行记录
            {
                // Any insert failure flags the run so the whole transaction is rolled back.
                m_HasError = true;
                BllLog.Bll.Print.Error(ex);
            }
        }
        /// <summary>
        /// 获取单词搜索词对象
        /// </summary>
        private MSingleQueryword _GetMSingleQueryword(DeviceType aDeviceType, reportQuerywordItem aItem, DateTime aDate)
        {
            try
            {
                // A null item yields null, which the caller skips.
                if (aItem == null) return null;
                // Each row gets a new long ID and UUID. AccountID is parsed back from the database
                // key, which holds the account ID string set in the constructor.
                return new MSingleQueryword()
                {
                    ID = MyTools.GuidToLongID(),
                    ReportUuid = MyTools.NewGuid(),
                    RDate = aDate,
                    AccountID = MyConvert.ToLong(m_DBKey.Key),

                    PlanID = aItem.campaignId,
                    PlanName = aItem.campaignName,
                    GroupID = aItem.groupId,
                    GroupName = aItem.groupName,
                    IdeaID = aItem.creativeId,
                    IdeaName = aItem.creativeName,

                    Keyword = aItem.keyword,
                    Queryword = aItem.queryword,

                    TriggerType = aItem.triggerType,

                    RType = (short)aDeviceType,
                    RCost = aItem.totalCost,
                    RImpression = aItem.views,
                    RClick = aItem.clicks,
                    RCpc = aItem.clicks == 0 ? 0 : aItem.totalCost / aItem.clicks,
                    RCtr = aItem.views == 0 ? 0 : (long)((Decimal)aItem.clicks / (Decimal)aItem.views * (Decimal)MyTools.CtrMultiples)
                };
            }
            catch (Exception ex)
            {
                // Errors are logged and null is returned, so one bad item does not stop the page.
                BllLog.Bll.Print.Error(ex);
                return null;
            }
        }
        /// <summary>
        /// 清空之前数据
        /// </summary>
        private void _ClearData()
        {
            try
            {
                System.Data.Common.DbCommand command1 = BLLFactory.Queryword.GetDeleteCommand(m_Conn, null);
                BLLFactory.Queryword.ExecuteNonQuery(command1);
                System.Data.Common.DbCommand command2 = BLLFactory.ReportDay.GetDeleteCommand(m_Conn, null);
                BLLFactory.Queryword.ExecuteNonQuery(command2);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 删除本次请求时间段下的数据
        /// </summary>
        private void _DeleteRangeData(DateTime aStartDate, DateTime aEndDate)
        {
            try
            {
                // The condition is a between-and on RDate for the requested range, built by the
                // factory helper.
                List<SqlWhere> _Where = new List<SqlWhere>();
                SqlWhere _Where1 = BLLFactory.SingleQueryword.GetWhereBetweenAnd(ESqlConnectionSign.And, MSingleQueryword._Column.RDate, aStartDate, aEndDate);
                _Where.Add(_Where1);

                // The delete runs on the shared connection inside Download, so it is undone if the
                // transaction rolls back.
                System.Data.Common.DbCommand command = BLLFactory.SingleQueryword.GetDeleteCommand(m_Conn, _Where);
                BLLFactory.SingleQueryword.ExecuteNonQuery(command);
            }
            catch (Exception ex)
            {
                // A failed delete is only logged and does not set m_HasError, so the download
                // still proceeds and can commit.
                BllLog.Bll.Print.Error(ex);
            }
        }
        /// <summary>
        /// 删除请求指定账户下指定日期范围的数据
        /// </summary>
        private bool _DeleteAccountData(DateTime aStartDate, DateTime aEndDate, DeviceType aDeviceType)
        {
            List<SqlWhere> _Where = new List<SqlWhere>();

            SqlWhere _WhereAccountID = new SqlWhere();//账户ID
            _WhereAccountID.ColumnName = MSingleQueryword._Column.AccountID;
            _WhereAccountID.Connection = ESqlConnectionSign.And;
            _WhereAccountID.Search = ESqlSearchSign.Equal;
            _WhereAccountID.Value = m_DBKey.Key;
            _Where.Add(_WhereAccountID);

            SqlWhere _WhereRDateStart = new SqlWhere();//开始时间
            _WhereRDateStart.ColumnName = MSingleQueryword._Column.RDate;
            _WhereRDateStart.Connection = ESqlConnectionSign.And;
            _WhereRDateStart.Search = ESqlSearchSign.Equal;
            _WhereRDateStart.Value = aStartDate;
            _Where.Add(_WhereRDateStart);

            SqlWhere _WhereRDateEnd = new SqlWhere();//结束时间
            _WhereRDateEnd.ColumnName = MSingleQueryword._Column.RDate;
            _WhereRDateEnd.Connection = ESqlConnectionSign.And;
            _WhereRDateEnd.Search = ESqlSearchSign.Equal;
            _WhereRDateEnd.Value = aEndDate;
            _Where.Add(_WhereRDateEnd);

            // The method reports success unless the delete call returns -1, in which case it logs
            // and returns false.
            if (BQueryword.Delete(m_DBKey, null) != -1)
                return true;
            else
            {
                BllLog.Bll.Print.Error("删除数据失败");
                return false;
            }
        }
        /// <summary>
        /// 格式化时间
        /// </summary>
        /// <param name="aDate"></param>
        /// <returns></returns>
        private string _FormatDate(DateTime aDate)
        {
            // The same date format is used for API request dates.
            return aDate.ToString(MyTools.dateFormat);
        }
        /// <summary>
        /// 获取没有的数据日期字段
        /// </summary>
        private Dictionary<DateTime, DateTime> GetDicDate(DBKey aDBKey, DateTime aStartDate, DateTime aEndDate, int aDays, DeviceType aDeviceType = DeviceType.computer)
        {
    
            try
            {
                // Builds the ranges of dates that still need downloading, keyed by range start
                // with the range end as the value.
                Dictionary<DateTime, DateTime> _Dic = new Dictionary<DateTime, DateTime>();
                List<DateTime> _List = new List<DateTime>();
                // Both bounds are rebuilt from year, month and day so the later date comparisons
                // ignore time of day.
                DateTime _aStartDate = new DateTime(aStartDate.Date.Year, aStartDate.Date.Month, aStartDate.Date.Day);
                DateTime _aEndDate = new DateTime(aEndDate.Date.Year, aEndDate.Date.Month, aEndDate.Date.Day);
                // With aDays at 0 the re-download cutoff is the start date and is not used.
                // Otherwise it is today minus aDays, and later dates are always re-listed even if
                // they have markers.
                DateTime _aQuerywordEndDate = _aStartDate;
                if (aDays != 0)
                {
                    _aQuerywordEndDate = DateTime.Now.Date.AddDays(-1 * aDays);
                    _aQuerywordEndDate = new DateTime(_aQuerywordEndDate.Date.Year, _aQuerywordEndDate.Date.Month, _aQuerywordEndDate.Date.Day);
                }
                Dictionary<DateTime, DateTime> _Querywordg = new Dictionary<DateTime, DateTime>();
                Dictionary<DateTime, DateTime> _ExitReportDay = new Dictionary<DateTime, DateTime>();
                List<SqlWhere> _ReportDayWhere = new List<SqlWhere>();

                // Reads the ReportDay marker dates between the bounds from the store for aDBKey,
                // selecting only the RDateTime column.
                SqlWhere _Where = BLLFactory.ReportDay.GetWhereBetweenAnd(ESqlConnectionSign.And, MReportDay._Column.RDateTime, aStartDate, aEndDate);
                _ReportDayWhere.Add(_Where);
                List<MReportDay> _List_ReportDay = BReportDay.GetList(aDBKey, _ReportDayWhere, null,
                    null, new SqlColumn[] { new SqlColumn { ColumnName = MReportDay._Column.RDateTime } });//获取时间范围内的有数据的日期
                if (_List_ReportDay != null && _List_ReportDay.Count > 0)
                {
                    foreach (var item in _List_ReportDay)
                    {
                        // The dictionary is used as a set of dates that already have data; a
                        // duplicate marker simply overwrites its own entry.
                        _ExitReportDay[item.RDateTime] = item.RDateTime;
                    }
                }
                for (DateTime date = _aStartDate; date <= _aEndDate; date = date.AddDays(1))
                {
                    DateTime _Time;
                    if (!_Querywordg.TryGetValue(date.Date, out _Time))
                    {
                        // For example, with aDays 3, every date later than today minus 3 days is
                        // listed for download regardless of markers.
                        if (aDays != 0 && date > _aQuerywordEndDate)
                        {
                            _List.Add(date);
                        }
                        else if (!_ExitReportDay.TryGetValue(date.Date, out _Time))
                        {
                            // Older dates are listed only when no marker exists for them.
                            _List.Add(date);
                        }
                    }
                }
                _Dic.Clear();
                if (_List.Count > 0)
                {
                    // Runs of consecutive dates are merged: a gap of at most one day extends the
                    // current run. For example, days 1, 2, 3, 5 and 6 give the pairs 1 to 3 and 5
                    // to 6.
                    DateTime _StartDate = _List[0];
                    DateTime _EndDate = _List[0];
                    for (int i = 1; i < _List.Count; i++)
                    {
                        var _Date = _List[i];
                        if ((_Date - _EndDate).Days <= 1)
                        {
                            _EndDate = _List[i];
                        }
                        else
                        {
                            // A gap closes the current run, stores it, and starts a new run at
                            // this date.
                            _Dic[_StartDate] = _EndDate;

                            _StartDate = _Date;
                            _EndDate = _Date;
                        }
                    }
                    // The last open run is stored here because the loop only stores a run when a
                    // gap follows it.
                    if (_EndDate >= _StartDate)
                    {
                        _Dic[_StartDate] = _EndDate;
                    }
                }
                // If no date is missing, the dictionary is empty, and Download returns at once for
                // an empty dictionary.
                return _Dic;
            }
            catch (Exception ex)
            {
                // On failure the method logs through a different logger and returns null, which
                // Download also treats as nothing to do.
                Model.Log.MyLog.Log.Print.Error(ex);
                return null;
            }
        }
    }
}
