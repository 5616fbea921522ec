/*
 * Downloads the search query word summary report for a date range and stores it in one account's
 * campaign database. The date-range Download moves the end back to yesterday and the start into
 * the last 90 days, stops if rows for the requested dates already exist, splits the range into
 * chunks of at most 30 days and passes them to the dictionary overload. That overload takes the
 * database write lock, opens a transaction on the shared connection, clears the table and runs
 * DownloadQueryword per chunk, which fetches a report file from the API and has DataTreatment
 * parse it row by row through GetModel into a replace command. Any failing step sets mHasError,
 * and the transaction is committed only if no error, cancellation or completion was seen.
 */
using Privonex.shenmaapi;
using Privonex.shenmaapi.Model;
using Privonex.shenmaapi.UService;
using Privonex.Loginapi;
using Pro.Common;
using Report.Bll.BLLManager;
using Report.Bll.Log;
using Report.Bll.QuerywordReport;
using Report.BLL.Report;
using Report.DataInterface.Basic;
using Report.DataInterface.Sql;
using Report.Model;
using Report.Model.CommEnum;
using Editor.Domain.CommEnum;
using Report.Model.ComMethod;
using Report.Model.Common;
using Editor.Domain.Common;
using Report.Model.ReportDB;
using Editor.Domain.SQL.Enum;
using Report.Model.SQL.Join;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using System.Threading.Tasks;

namespace Report.Bll.ReportDownload
{
    public class SumQuerywordReportManage
    {
        /// <summary>
        /// 作业
        /// </summary>
        TaskCommand mTaskWin;

        /// <summary>
        /// 数据库
        /// </summary>
        DBKey mDBKey = null;

        /// <summary>
        /// 报告的头信息
        /// </summary>
        ApiHeader mAuthHeader;

        /// <summary>
        /// 数据库连接
        /// </summary>
        DbConnection conn;

        /// <summary>
        /// 进度条 总
        /// </summary>
        int pProTotal = 0;

        /// <summary>
        /// 进度条 当前
        /// </summary>
        int pProCurrent = 0;

        /// <summary>
        /// Column separator passed to the CSV reader config; the constructor sets it to the Tab
        /// value.
        /// </summary>
        string mSeparator;

        /// <summary>
        /// Encoding used to open each downloaded report file.
        /// </summary>
        Encoding mCEncoding;

        /// <summary>
        /// Set by any chunk, parse or API failure; reset at the start of each batch in the
        /// dictionary Download and read there to choose between commit and rollback.
        /// </summary>
        bool mHasError;

        /// <summary>
        /// The API header and the database key both come from the same task key, so the account
        /// downloaded and the database written are tied to one another.
        /// </summary>
        public SumQuerywordReportManage(TaskCommand aComm)
        {
            mSeparator = CSVSeparatorEnum.Tab.EnumFetch("value");
            mCEncoding = Encoding.UTF8;

            this.mTaskWin = aComm;



            //设置头
            mAuthHeader = AuthHeaderFactory.GetAuthHeaderByID(aComm.Key.Key);

            //获取数据库路径 
            mDBKey = new DBKey();
            // Data goes to the Campaign database of the account, not a report-specific one.
            mDBKey.DBType = EDBType.Campaign;
            mDBKey.Key = aComm.Key.Key;
        }


        /// <summary>
        /// 下载报告
        /// 搜索词汇总表
        /// </summary>
        /// <param name="aStartdate">开始日期</param>
        /// <param name="aEnddate">结束日期</param>
        public void Download(DateTime aStartdate, DateTime aEnddate )
        {
            try
            {
                // 结束时间不能是今天
                DateTime lEndtime = aEnddate;
                // Dates are compared as short-date strings, so only the calendar day matters; an
                // end on today's date moves back one day.
                if (aEnddate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
                {
                    lEndtime = aEnddate.AddDays(-1);
                }

                //检查开始时间小于90天
                DateTime lStartDate = aStartdate;
                // Example: run on day D with start D-120 and end D-10, the start is more than 90
                // days back but the end is not, so the start becomes D-89, keeping the current
                // time of day; with end D-95 nothing is downloaded.
                TimeSpan lTimeSpan = DateTime.Now.Date - aStartdate.Date;
                if (lTimeSpan.Days > 90)
                {//开始时间大于90天
                    TimeSpan lTimeSpan2 = DateTime.Now.Date - lEndtime.Date;
                    if (lTimeSpan2.Days > 90)
                    {
                        return;
                    }

                    lStartDate = DateTime.Now.AddDays(-89);
                }


                Dictionary<DateTime, DateTime> lStartEnd = new Dictionary<DateTime, DateTime>();


                //是否已存在
                List<SqlWhere> lSqlWheres = new List<SqlWhere>();


                // The existence check uses the dates as passed in, before the today and 90-day
                // adjustments above; any matching row ends the download.
                SqlWhere lSqlWhere = BLLFactory.SumQueryword.GetWhereEqual(ESqlConnectionSign.Asterisk, "RStartDate", aStartdate.ToString("yyyy-MM-dd"));
                lSqlWheres.Add(lSqlWhere);

                SqlWhere lSqlWhere2 = BLLFactory.SumQueryword.GetWhereEqual(ESqlConnectionSign.Asterisk, "REndDate", aEnddate.ToString("yyyy-MM-dd"));
                lSqlWheres.Add(lSqlWhere2);

                // Only the ID column is selected, since the result is just tested for being
                // non-empty.
                List<MSumQueryword> lAllData = BQueryword.GetSumList(this.mDBKey, lSqlWheres, null, null, new SqlColumn[] { new SqlColumn { ColumnName = "SumQuerywordID" } });
                if (lAllData != null && lAllData.Count > 0)
                {
                    return;
                }

                lStartEnd[lStartDate] = lEndtime;


                Dictionary<DateTime, DateTime> lNewStartEnd = new Dictionary<DateTime, DateTime>();
                foreach (KeyValuePair<DateTime, DateTime> lKeyValuePair in lStartEnd)
                {
                    // Example: Jan 1 to Mar 15 (73 days) yields Jan 1-Jan 30, Jan 31-Mar 1 and Mar
                    // 2-Mar 15 in a non-leap year; each chunk starts 30 days after the last and
                    // ends 29 days later or at the overall end, whichever is first.
                    if ((lKeyValuePair.Value.Date - lKeyValuePair.Key.Date).Days > 30)
                    {
                        var lNewKey = lKeyValuePair.Key;
                        for (; lNewKey < lKeyValuePair.Value.AddDays(1); lNewKey = lNewKey.AddDays(30))
                        {
                            if (lNewKey.AddDays(29) < lKeyValuePair.Value)
                            {
                                lNewStartEnd[lNewKey] = lNewKey.AddDays(29);
                            }
                            else
                            {
                                lNewStartEnd[lNewKey] = lKeyValuePair.Value;
                            }
                        }
                    }
                    else
                    {
                        lNewStartEnd[lKeyValuePair.Key] = lKeyValuePair.Value;
                    }
                }

                if (lNewStartEnd != null && lNewStartEnd.Count > 0)
                {
                    Download(lNewStartEnd);
                }
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }

        /// <summary>
        /// 下载报告
        /// 搜索词汇总表
        /// </summary>
        /// <param name="aDicDate"></param>
        public void Download(Dictionary<DateTime, DateTime> aDicDate)
        {
            // A cancelled or finished task, or an empty set of ranges, returns before the lock is
            // taken, so no lock release is needed on these paths.
            if (mTaskWin.IsCancel
                || mTaskWin.IsComplate)
            {//取消/完成
                return;
            }

            if (aDicDate == null
                || aDicDate.Count == 0)
            {
                return;
            }


            //获取写锁
            BLLFactory.DBManager.DBLock.AcquireWriter(this.mDBKey);

            DbTransaction lTra = null;
            try
            {
                //获取连接
                conn = BLLFactory.DBManager.DbCon.GetConn(this.mDBKey);

                //创建事务
                lTra = conn.BeginTransaction();

                //删表
                DeleteTable();

                // The progress total is fixed at 8 and each chunk adds one step in
                // DownloadQueryword's finally.
                pProTotal = 8;
                pProCurrent = 0;
                mHasError = false;


                foreach (KeyValuePair<DateTime, DateTime> pair in aDicDate)
                {
                    DateTime lStartDate = pair.Key;
                    DateTime lEndDate = pair.Value;

                    // Each call gets a single action and blocks until it finishes, so chunks run
                    // one after another over the shared connection, counters and error flag.
                    Parallel.Invoke(
                    () =>
                    {
                        DownloadQueryword(lStartDate, lEndDate);

                    }

                    );



                }

                // A cancellation or error in any chunk discards the whole batch, including the
                // delete, rather than committing part of it.
                if (mTaskWin.IsCancel
                    || mTaskWin.IsComplate
                    || mHasError)
                {//取消/完成
                    lTra.Rollback();

                    return;
                }

                lTra.Commit();

            }
            catch (Exception ex)
            {
                // lTra is still null if getting the connection or starting the transaction threw,
                // so rollback is skipped then.
                if (lTra != null)
                    lTra.Rollback();
                BllLog.Bll.Print.Error(ex);

            }
            finally
            {
                BLLFactory.DBManager.DBLock.ReleaseWriter(this.mDBKey);
            }
        }


        /// <summary>
        /// 删除
        /// </summary>
        void DeleteTable()
        {
            try
            {
                // A null where list gives a delete with no condition; a failure here is only
                // logged and does not set mHasError, so the download goes on.
                DbCommand lComm = BLLFactory.SumQueryword.GetDeleteCommand(conn, (List<SqlWhere>)null);

                ((IBasic)BLLFactory.SumQueryword).ExecuteNonQuery(lComm);
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);

            }
        }



        /// <summary>
        /// 下载(搜索词报告)
        /// </summary>
        /// <param name="aStartDate"></param>
        /// <param name="aEndDate"></param>
        public void DownloadQueryword(DateTime aStartDate, DateTime aEndDate)
        {
            try
            {
                // Without an auth header no request can be made, so the chunk counts as an error
                // and the batch will roll back.
                if (mAuthHeader == null)
                {
                    mHasError = true;
                    return;
                }

                //取消
                if (mTaskWin.IsCancel
                    || mTaskWin.IsComplate)
                {
                    return;
                }

                //请求类
                ReportRequestType lReportRequestType = new ReportRequestType();

                lReportRequestType.startDate = aStartDate.ToString("yyyy-MM-dd");
                lReportRequestType.endDate = aEndDate.ToString("yyyy-MM-dd");
                lReportRequestType.idOnly = false;
                lReportRequestType.levelOfDetails = (int)LevelOfDetailEnum.Detail;
                //设置所有的数据均为 搜索词 查询
                lReportRequestType.reportType = (int)PerformanceReportTypeEnum.QUERY_WORD_REPORT;
                // The request covers the chunk's whole date range in detail, for query word data,
                // with monthly time units and all search query sources.
                lReportRequestType.unitOfTime = (int)ReportRequestTimePeriodEnum.Monthly;
                lReportRequestType.statRange = (int)StatusEnumEnum.Success;
                lReportRequestType.searchQuerySource = (int)SearchQuerySourceEnum.All;


                //接口类
                BReportHelper lBReportHelper = new BReportHelper();
                // On success the body holds the path of the downloaded report file, used both for
                // parsing and for deleting it afterwards.
                ApiResult<object> lOApiResult = lBReportHelper.DownloadCustom(this.mTaskWin, mAuthHeader, lReportRequestType);
                if (lOApiResult.status == ResultStatus.Success)
                {
                    if (lOApiResult.body != null)
                    {
                        DataTreatment(lOApiResult.body.ToString(), aStartDate, aEndDate);

                        // DataTreatment catches its own exceptions, so the file is deleted even if
                        // parsing fails.
                        lBReportHelper.DeleteFile(lOApiResult.body.ToString());
                    }


                }
                else
                {
                    mHasError = true;
                    // Only the first failure entry is logged.
                    BllLog.Bll.Print.Error(lOApiResult.header.Failures[0].code.ToString() + "," + lOApiResult.header.Failures[0].message);
                }
            }
            catch (Exception ex)
            {
                mHasError = true;
                BllLog.Bll.Print.Error(ex);
            }
            finally
            {
                // Progress advances for every chunk, even one that returned early, failed or
                // threw.
                pProCurrent++;
                this.mTaskWin.ReportValue(pProCurrent, pProTotal, this.mTaskWin.Data);
            }
        }


        /// <summary>
        /// 数据处理
        /// </summary>
        void DataTreatment(string aFileName, DateTime aStartDate, DateTime aEndDate)
        {
            try
            {

                if (mTaskWin.IsCancel
                    || mTaskWin.IsComplate)
                {
                    return;
                }




                using (System.IO.StreamReader sr = new System.IO.StreamReader(aFileName, mCEncoding))
                {
                    #region 读取文件
                    using (CsvHelper.CsvReader csvReader = new CsvHelper.CsvReader(sr, CSVConfig.GetConfig(this.mSeparator)))
                    {
                        if (mTaskWin.IsCancel
                            || mTaskWin.IsComplate)
                        {
                            return;
                        }

                        // CsvHelper needs a Read call before ReadHeader to load the first line as
                        // the header.
                        csvReader.Read();

                        //行头
                        csvReader.ReadHeader();
                        string[] headerRow = csvReader.HeaderRecord;
                        if (headerRow == null
                            || headerRow.Length == 0)
                        {
                            BllLog.Bll.Print.Error("请求表格中没有返回列名信息");
                            mHasError = true;
                            return;
                        }

                        //更新报告(SQL事务）
                        DbCommand conComm = null;
                        // The replace command is built once per file and reused for each row with
                        // new parameter values, so it writes on the shared connection inside the
                        // batch transaction.
                        conComm = BLLFactory.SumQueryword.GetReplaceCommand(conn);


                        while (csvReader.Read())
                        {
                            if (mTaskWin.IsCancel
                                || mTaskWin.IsComplate)
                            {
                                // Returning here leaves mHasError unset; the batch still rolls
                                // back because Download checks the cancel and complete flags
                                // itself.
                                return;
                            }

                            MSumQueryword lMSumQueryword = GetModel(csvReader, aStartDate, aEndDate);
                            // Rows that fail to parse come back as null and are skipped without
                            // setting the error flag, so the rest of the file still loads.
                            if (lMSumQueryword != null)
                            {

                                BLLFactory.SumQueryword.SetParameter(conComm, lMSumQueryword);
                                ((IBasic)BLLFactory.SumQueryword).ExecuteNonQuery(conComm);
                            }

                        }
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                mHasError = true;
                BllLog.Bll.Print.Error(ex);
            }
        }

        MSumQueryword GetModel(CsvHelper.CsvReader aCsvReader, DateTime aStartDate, DateTime aEndDate)
        {
            try
            {
                MSumQueryword lMSumQueryword = new MSumQueryword();

                // Only the date part of the chunk bounds is stored, so rows match the yyyy-MM-dd
                // values used by the existence check.
                lMSumQueryword.RStartDate = new DateTime(aStartDate.Year, aStartDate.Month, aStartDate.Day);
                lMSumQueryword.REndDate = new DateTime(aEndDate.Year, aEndDate.Month, aEndDate.Day);
                // Fields are read by position: columns 0 and 12 are not read, and any change in
                // the report's column order shifts every field.
                lMSumQueryword.AccountID = aCsvReader.GetField<long>(1);
                lMSumQueryword.AccountName = aCsvReader.GetField<string>(2);
                lMSumQueryword.PlanID = aCsvReader.GetField<long>(3);
                lMSumQueryword.PlanName = aCsvReader.GetField<string>(4);
                lMSumQueryword.GroupID = aCsvReader.GetField<long>(5);
                lMSumQueryword.GroupName = aCsvReader.GetField<string>(6);
                lMSumQueryword.IdeaID = aCsvReader.GetField<long>(7);
                lMSumQueryword.IdeaName = aCsvReader.GetField<string>(8);
                lMSumQueryword.KeywordID = aCsvReader.GetField<long>(9);
                lMSumQueryword.Keyword = aCsvReader.GetField<string>(10);
                lMSumQueryword.Queryword = aCsvReader.GetField<string>(11);

                lMSumQueryword.RImpression = aCsvReader.GetField<long>(13);
                lMSumQueryword.RClick = aCsvReader.GetField<long>(14);
                lMSumQueryword.RCost = aCsvReader.GetField<double>(15);

                // CTR is clicks over impressions scaled by MyTools.CtrMultiples and truncated to a
                // whole number; 5 clicks on 200 impressions gives 0.025 times that factor, and
                // zero clicks or impressions gives 0, avoiding division by zero.
                if (lMSumQueryword.RClick == 0 || lMSumQueryword.RImpression == 0)
                {
                    lMSumQueryword.RCtr = 0;
                }
                else
                {
                    lMSumQueryword.RCtr = (long)(((double)lMSumQueryword.RClick / (double)lMSumQueryword.RImpression) * MyTools.CtrMultiples);
                }

                // CPC is cost per click; a cost of 12.5 over 5 clicks gives 2.5, and zero clicks
                // or zero cost gives 0.0.
                if (lMSumQueryword.RClick == 0 || lMSumQueryword.RCost == 0)
                {
                    lMSumQueryword.RCpc = 0.0;
                }
                else
                {
                    lMSumQueryword.RCpc = ((double)lMSumQueryword.RCost / lMSumQueryword.RClick);
                }


                return lMSumQueryword;
            }
            catch (Exception ex)
            {
                // Any field that cannot be converted fails the whole row, which is logged and
                // returned as null for the caller to skip.
                BllLog.Bll.Print.Error("数据解析失败", ex);
                return null;
            }
        }


    }
}
