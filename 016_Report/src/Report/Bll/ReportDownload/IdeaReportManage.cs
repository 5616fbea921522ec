/*
 * Downloads idea-level report rows from the remote report API and stores them in a local SQLite
 * database for the task's account. Download(start, end) first asks GetNoDataDateRange which days
 * have no stored rows and groups them into contiguous ranges. Download(dictionary) then takes the
 * database writer lock, opens the shared connection and transaction in m_Conn, and runs
 * DownloadIdea for each range. DownloadIdea fetches a CSV file, ReadCSV parses it row by row
 * through GetMIdeaRpt and writes each row on m_Conn, and the file is deleted afterwards.
 * DownloadIdea and ReadCSV depend on m_Conn, which is set only inside Download(dictionary). Each
 * stage checks the task's cancel and complete flags and returns early when either is set.
 */
namespace Report.Bll.ReportDownload
{
    using CsvHelper;
    using Privonex.MainSDK.V2;
    using Privonex.shenmaapi;
    using Privonex.shenmaapi.V3_Header;
    using Pro.Common;
    using Report.BLL.HealthCheck;
    using Report.BLL.Report;
    using Report.Bll.BLLManager;
    using Report.Bll.IdeaReport;
    using Report.Bll.Log;
    using Report.Bll.ReportDB;
    using Report.DataInterface.Basic;
    using Report.Model;
    using Report.Model.Common;
    using Editor.Domain.Common;
    using Report.Model.ReportDB;
    using Editor.Domain.SQL.Enum;
    using Editor.Domain.SQL.Enum.SQL.Enum.SQLite;
    using Editor.Domain.SQL.Model;
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Threading.Tasks;
    using Privonex.shenmaapi.Model;

    public class IdeaReportManage
    {
        /// <summary>
        /// Task command that supplies the account key, the cancel and complete flags, and the
        /// progress callback.
        /// </summary>
        private TaskCommand m_Tc;
        //数据库连接Key
        private DBKey m_Key;
        //API授权Header
        private ApiHeader m_Header;
        //当前事务控制
        private DbConnection m_Conn;
        /// <summary>
        /// Total passed to ReportValue as the progress maximum.
        /// </summary>
        private int m_IProgress;
        /// <summary>
        /// Count of finished DownloadIdea calls; it is reset to zero at the start of each
        /// Download(dictionary) call.
        /// </summary>
        private int m_CurrentVal;
        /// <summary>
        /// Passed to CSVConfig.GetConfig to choose the CSV reader configuration.
        /// </summary>
        private string m_DefaultUntiType;
        private Encoding m_EncodingType;

        /// <summary>
        /// The database key and the API header both use the task's key. The header lookup can yield
        /// null, and DownloadIdea then returns without calling the API.
        /// </summary>
        public IdeaReportManage(TaskCommand aComm)
        {
            m_DefaultUntiType = EquipmentType.pc.ToString();
            m_EncodingType = Encoding.UTF8;
            m_Tc = aComm;
            m_Header =
                Report.Bll.BLLManager.AuthHeaderFactory.GetAuthHeaderByID(aComm.Key.Key);
            m_Key = new DBKey();
            m_Key.DBType = EDBType.SQLite;
            m_Key.Key = aComm.Key.Key;
        }

        /// <summary>
        /// Passing 0 as aIDays means only days that have no stored rows are downloaded. A null
        /// result, which signals an error, and an empty result both skip the download; exceptions
        /// are logged and not rethrown.
        /// </summary>
        public void Download(DateTime aStartdate, DateTime aEnddate)
        {
            try
            {
                var diffDate = GetNoDataDateRange(m_Key, aStartdate, aEnddate, 0);
                if (diffDate != null && diffDate.Count > 0)
                {
                    Download(diffDate);
                }
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }

        /// <summary>
        /// 写创意数据
        /// </summary>
        public void Download(Dictionary<DateTime, DateTime> aDicDate)
        {
            if (m_Tc.IsCancel || m_Tc.IsComplate)
            {
                return;
            }
            if (aDicDate == null || aDicDate.Count == 0)
            {
                return;
            }
            // The writer lock is held for the whole download and released in the finally block,
            // even when an exception occurs.
            BLLFactory.DBManager.DBLock.AcquireWriter(m_Key);
            DbTransaction _Tran = null;
            try
            {
                m_Conn = BLLFactory.DBManager.DbCon.GetConn(m_Key);
                _Tran = m_Conn.BeginTransaction();
                // Progress uses a fixed total of 8, and the counter restarts at zero for this run.
                m_IProgress = 8;
                m_CurrentVal = 0;
                // Each date range gets an action list with a single entry, so Parallel.Invoke
                // returns only after that range finishes. Ranges are therefore processed one after
                // another on the shared connection.
                foreach (var vDate in aDicDate)
                {
                    var _Action = new List<Action>();
                    var _StartDate = vDate.Key;
                    var _EndDate = vDate.Value;
                    _Action.Add(
                        () =>
                        {
                            this.DownloadIdea(_StartDate, _EndDate);
                        }
                    );
                    Parallel.Invoke(_Action.ToArray());
                }
                // Records today's date with device type 1 through BReportDay.Replace once every
                // range has been processed.
                var r = new MReportDay();
                r.RDateTime = DateTime.Now.Date;
                r.DeviceType = 1;
                BReportDay.Replace(m_Key, new List<MReportDay> { r });
                // If the task was cancelled during the download, every row written in this
                // transaction is rolled back.
                if (m_Tc.IsCancel || m_Tc.IsComplate)
                {
                    _Tran.Rollback();
                    return;
                }
                _Tran.Commit();
            }
            catch (Exception ex)
            {
                // An exception thrown before BeginTransaction returns leaves _Tran null, so the
                // rollback is skipped.
                if (_Tran != null)
                {
                    _Tran.Rollback();
                }
                BllLog.Bll.Print.Error(ex);
            }
            finally
            {
                BLLFactory.DBManager.DBLock.ReleaseWriter(m_Key);
            }
        }

        /// <summary>
        /// Builds the delete command on m_Conn with a null second argument. Failures are logged and
        /// not rethrown.
        /// </summary>
        private void DeleteIdeaData()
        {
            try
            {
                var _Command = Report.Bll.BLLManager.BLLFactory.IdeaRpt.GetDeleteCommand(m_Conn, null);
                BLLFactory.IdeaRpt.ExecuteNonQuery(_Command);
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }

        /// <summary>
        /// Requests one report for the given range and loads it into the database. The request
        /// fields are fixed codes, and both dates are sent as eight-digit year, month and day
        /// strings.
        /// </summary>
        public void DownloadIdea(DateTime aStartDate, DateTime aEndDate)
        {
            try
            {
                if (m_Header == null)
                {
                    return;
                }

                if (m_Tc.IsCancel || m_Tc.IsComplate)
                {
                    return;
                }
                var _Body = new ReportRequestType();
                _Body.startDate = aStartDate.ToString("yyyyMMdd");
                _Body.endDate = aEndDate.ToString("yyyyMMdd");
                _Body.idOnly = true;
                _Body.levelOfDetails = 2;
                _Body.reportType = 12;
                _Body.unitOfTime = 5;
                _Body.statRange = 2;
                var _Helper = new BReportHelper();
                // BReportHelper.DownloadCustom returns a result whose body, when the status is OK,
                // is converted to a string and used as a local file path.
                var _Rslt =_Helper.DownloadCustom(m_Tc,m_Header, _Body);
                if (_Rslt.status == ResultStatus.OK)
                {
                    if (_Rslt.body != null)
                    {
                        this.ReadCSV(_Rslt.body.ToString());
                        //删除下载的文件
                        _Helper.DeleteFile(_Rslt.body.ToString());
                    }
                }
                else
                {
                    // A non-OK result is logged with the code and message of its first failure.
                    BllLog.Bll.Print.Error(_Rslt.header.Failures[0].code.ToString() + ":" + _Rslt.header.Failures[0].message);
                }
                return;
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return;
            }
            finally
            {
                // The finally block runs on every exit, including the early returns for a missing
                // header or cancellation. Each call therefore advances the progress counter by
                // one.
                m_CurrentVal++;
                m_Tc.ReportValue(m_CurrentVal, m_IProgress, m_Tc.Data);
            }
        }

        /// <summary>
        /// Parses the downloaded CSV on the open connection and transaction.
        /// </summary>
        private void ReadCSV(string aFilePath)
        {
            try
            {
                if (m_Tc.IsCancel || m_Tc.IsComplate)
                {
                    return;
                }
                using (var _SR = new StreamReader(aFilePath, m_EncodingType))
                {
                    using (var csv = new CsvReader(_SR, CSVConfig.GetConfig(m_DefaultUntiType)))
                    {
                        if (m_Tc.IsCancel || m_Tc.IsComplate)
                        {
                            return;
                        }
                        // The first record is read as the header row; a missing or empty header
                        // stops the import.
                        csv.Read();
                        csv.ReadHeader();
                        string[] _HeaderArr = csv.HeaderRecord;
                        if (_HeaderArr == null || _HeaderArr.Length == 0)
                        {
                            BllLog.Bll.Print.Error("下载日志：创意报表-CSV文件中首行数据为空。");
                            return;
                        }
                        // One replace command is created and reused for every row, with its
                        // parameters reset before each execution.
                        var _Command = Report.Bll.BLLManager.BLLFactory.IdeaRpt.GetReplaceCommand(m_Conn);
                        while (csv.Read())
                        {
                            // Cancelling mid-file keeps the rows already written in the
                            // transaction; Download(dictionary) then rolls them back.
                            if (m_Tc.IsCancel || m_Tc.IsComplate)
                            {
                                return;
                            }
                            // Rows that fail conversion come back as null and are skipped, so a
                            // bad row does not stop the rest of the file.
                            var _Item = GetMIdeaRpt(csv);
                            if (_Item != null)
                            {
                                Report.Bll.BLLManager.BLLFactory.IdeaRpt.SetParameter(_Command, _Item);
                                BLLFactory.IdeaRpt.ExecuteNonQuery(_Command);
                            }
                        }
                    }
                }
                return;
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return;
            }
        }

        /// <summary>
        /// Maps one CSV record by fixed column position, from index 0 (date) to index 12 (CPC). Any
        /// conversion error is logged and the row becomes null.
        /// </summary>
        private MIdeaRpt GetMIdeaRpt(CsvReader aCSVRow)
        {
            try
            {
                var _Item = new MIdeaRpt();
                _Item.RDate = MyConvert.ToDateTime(aCSVRow.GetField<string>(0), "");
                // A row dated on the current day is stored with the fixed date 2000-01-01, not
                // under its real date.
                if (_Item.RDate.ToString("yyyy-MM-dd").Equals(DateTime.Now.ToString("yyyy-MM-dd")))
                {
                    _Item.RDate = Convert.ToDateTime("2000-01-01");
                }
                _Item.AccountID = aCSVRow.GetField<long>(1);
                _Item.AccountName = aCSVRow.GetField<string>(2);
                _Item.PlanID = aCSVRow.GetField<long>(3);
                _Item.PlanName = aCSVRow.GetField<string>(4);
                _Item.GroupID = aCSVRow.GetField<long>(5);
                _Item.GroupName = aCSVRow.GetField<string>(6);
                _Item.IdeaID = aCSVRow.GetField<long>(7);
                _Item.IdeaTitle = aCSVRow.GetField<string>(8);
                _Item.RImpression = aCSVRow.GetField<long>(9);
                _Item.RClick = aCSVRow.GetField<long>(10);
                _Item.RCost = aCSVRow.GetField<double>(11);
                // CTR is zero when either count is zero, which also avoids dividing by zero. For
                // example, 5 clicks over 200 impressions gives 0.025 times MyTools.CtrMultiples,
                // truncated to a long.
                if (_Item.RClick == 0 || _Item.RImpression == 0)
                {
                    _Item.RCtr = 0;
                }
                else
                {
                    _Item.RCtr = (long)(((double)_Item.RClick / (double)_Item.RImpression) * MyTools.CtrMultiples);
                }
                _Item.RCpc = aCSVRow.GetField<double>(12);
                return _Item;
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error("下载日志：创意报表-读取值转换失败。", ex);
                return null;
            }
        }

        /// <summary>
        /// Returns the days between the two dates (inclusive) that need downloading, merged into a
        /// dictionary that maps each range's start to its end. An exception yields null.
        /// </summary>
        private Dictionary<DateTime, DateTime> GetNoDataDateRange(DBKey aKey, DateTime aStartDate, DateTime aEndDate, int aIDays)
        {
            try
            {
                var _Dic = new Dictionary<DateTime, DateTime>();
                var _LisValue = new List<DateTime>();
                var _StartDate = new DateTime(aStartDate.Date.Year, aStartDate.Date.Month, aStartDate.Date.Day);
                var _EndDate = new DateTime(aEndDate.Date.Year, aEndDate.Date.Month, aEndDate.Date.Day);
                var _IDateOld = _StartDate;
                // A non-zero aIDays forces every day later than today minus aIDays to be included,
                // even if rows for it are already stored.
                if (aIDays != 0)
                {
                    _IDateOld = DateTime.Now.Date.AddDays(0- aIDays);
                    _IDateOld = new DateTime(_IDateOld.Date.Year, _IDateOld.Date.Month, _IDateOld.Date.Day);
                }
                var _Dic2 = new Dictionary<DateTime, DateTime>();
                var _Dic3 = new Dictionary<DateTime, DateTime>();
                var _LisWhere = new List<SqlWhere>();
                var _Where = BLLFactory.IdeaRpt.GetWhereBetweenAnd(ESqlConnectionSign.And, "RDate", aStartDate, aEndDate);
                _LisWhere.Add(_Where);
                // Only the RDate column of stored rows in the requested range is fetched. The rows
                // are then indexed by date in _Dic3.
                var _Lis2Data = BIdeaRpt.GetList(aKey, _LisWhere, null, null, new SqlColumn() { ColumnName="RDate" });
                if (_Lis2Data!=null && _Lis2Data.Count>0)
                {
                    foreach (var vDate in _Lis2Data)
                    {
                        _Dic3[vDate.RDate] = vDate.RDate;
                    }
                }
                for (DateTime vTime = _StartDate; vTime <= _EndDate; vTime = vTime.AddDays(1))
                {
                    var _Time = default(DateTime);
                    // _Dic2 is empty, so this lookup never succeeds and every day reaches the
                    // checks below.
                    if (!_Dic2.TryGetValue(vTime.Date, out _Time))
                    {
                        if (aIDays != 0 && vTime > _IDateOld)
                        {
                            _LisValue.Add(vTime);
                        }
                        else
                        {
                            // A day counts as missing when no stored RDate equals it. This match
                            // works only when the stored RDate has no time part.
                            if (!_Dic3.TryGetValue(vTime.Date, out _Time))
                            {
                                _LisValue.Add(vTime);
                            }
                        }
                    }
                }
                _Dic.Clear();
                if (_LisValue.Count > 0)
                {
                    var _StartDate2 = _LisValue[0];
                    var _EndDate2 = _LisValue[0];

                    // Consecutive days extend the current range, and a gap closes it. For example,
                    // missing days 1, 2, 3 and 5 give {1→3, 5→5}.
                    for (int i = 1; i < _LisValue.Count; i++)
                    {
                        DateTime time = _LisValue[i];
                        if ((time - _EndDate2).Days <= 1)
                        {
                            _EndDate2 = _LisValue[i];
                            continue;
                        }
                        _Dic[_StartDate2] = _EndDate2;
                        _StartDate2 = time;
                        _EndDate2 = time;
                    }
                    // Adds the last open range, which the loop never closes.
                    if (_EndDate2 >= _StartDate2)
                    {
                        _Dic[_StartDate2] = _EndDate2;
                    }
                }
                return _Dic;
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return null;
            }

        }
    }
}
