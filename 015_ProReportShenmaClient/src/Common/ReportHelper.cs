/*
 * Requests an account-level daily report from the Shenma reporting service and waits for it to
 * finish. It then downloads the report to a dated local CSV file and turns its rows into
 * MAccountDailyRpt records. GetAccountDaily builds the request and DownloadCustom submits it,
 * polls the task state every two seconds, and downloads to a path from GetDownloadFileName.
 * ParseDataFile reads the tab-delimited UTF-8 file through CsvHelper, ConvertLine maps each row,
 * and DeleteFile removes the file afterwards. Errors are logged and come back as a non-success
 * ApiResult or a null list instead of as exceptions.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using Privonex.shenmaapi.Model;
using Privonex.shenmaapi;
using Editor.Domain;
using Privonex.shenmaapi.Api;
using Editor.BLL;
using Pro.Common;
using CsvHelper;
using log4net;
using Editor.Domain.EditorReport;
using System.Threading;
using Editor.Domain.Common;
using Editor.Domain.Config;
using LogHelpers;

namespace Pro.ReportShenmaClient.Common
{
    public class ReportHelper
    {
        /// <summary>
        /// On success the result body holds the local path of the downloaded CSV. On a failed step
        /// it carries that step's status and header. Any exception becomes FAILURE, with a system
        /// failure header built from the exception message.
        /// </summary>
        public ApiResult<object> DownloadCustom(ApiHeader aApiHeader, ReportRequestType aRequestType)
        {
            ApiResult<object> vApiResult = new ApiResult<object>();

            try
            {
                ReportingService vService = new ReportingService(aApiHeader);
                //提交获取推广数据的自定义报告
                ApiResult<GetReportResponseType> vCreateTaskResult = vService.getReport(aRequestType);
                // Without a created task there is no task id to poll, so a failed creation returns
                // straight away.
                if (vCreateTaskResult.status != ResultStatus.SUCCESS)
                {
                    //如果创建报告失败
                    vApiResult.status = vCreateTaskResult.status;
                    vApiResult.header = vCreateTaskResult.header;
                    return vApiResult;
                }

                //报告创建成功了
                //获得对应报告的taskid
                long vTaskId = vCreateTaskResult.body.taskId;

                //通过taskid查询报告的状态
                ApiResult<getTaskStateResponse> vTaskStatusResult = new ApiResult<getTaskStateResponse>();

                // The loop exits only when a state query fails or the task status equals TF_SUCC.
                // Every other status sleeps two seconds and queries again.
                while (true)
                {
                    vTaskStatusResult = vService.getTaskState(vTaskId);

                    if (vTaskStatusResult.status != ResultStatus.SUCCESS)
                    {
                        return new ApiResult<object>
                        {
                            status = vTaskStatusResult.status,
                            header = vTaskStatusResult.header
                        };
                    }

                    if (vTaskStatusResult.body.status == TransferTaskStatus.TF_SUCC)
                    {
                        break;
                    }

                    Thread.Sleep(2000);
                }

                ///////////////////////////////////////////////////////////////////////查询报告状态终止////////////////////////////////////////////////////////////////////

                if (vTaskStatusResult.status != ResultStatus.SUCCESS)
                {
                    vApiResult.status = vTaskStatusResult.status;
                    vApiResult.header = vTaskStatusResult.header;
                    return vApiResult;
                }

                /////////////////////////////////////下载报告文件开始///////////////////////////////////////////////////////////////////
                //拼接文件名称
                string vFileName = GetDownloadFileName(aRequestType);

                // The task id ties the download to the finished report, and the file is written to
                // the path chosen just above.
                ApiResult<object> vDownloaclResult = Privonex.shenmaapi.Api.DownloadFileHelper.Download(null, aApiHeader, vTaskId, vFileName, "", null);

                if (vDownloaclResult.status != ResultStatus.SUCCESS)
                {
                    vApiResult.status = vDownloaclResult.status;
                    vApiResult.header = vDownloaclResult.header;
                    return vApiResult;
                }

                vApiResult.status = ResultStatus.SUCCESS;

                // The body is the file path as a string; GetAccountDaily reads it back with
                // ToString.
                vApiResult.body = vFileName;

                return vApiResult;
            }
            catch (System.Exception e)
            {
                AppLogger.Log.Print.Error("下载自定义报告出错：ERROR", e);

                vApiResult.status = ResultStatus.FAILURE;

                vApiResult.header = APIFailureHelper.GetSystemFailure(e.Message);

                return vApiResult;
            }
        }

        /// <summary>
        /// Returns null for a null header, a failed or empty download, or any exception; otherwise
        /// it returns ParseDataFile's result. An empty list means the file had a header but no data
        /// rows.
        /// </summary>
        public List<MAccountDailyRpt> GetAccountDaily(ApiHeader aApiHeader, DateTime aStartDate, DateTime aEndDate)
        {
            try
            {
                if(aApiHeader==null)
                {
                    return null;
                }

                ReportRequestType aRequestType = new ReportRequestType();
                // Both dates are sent as eight-digit year-month-day strings, so any time of day is
                // dropped.
                aRequestType.startDate = aStartDate.ToString("yyyyMMdd");
                aRequestType.endDate = aEndDate.ToString("yyyyMMdd");
                aRequestType.idOnly = true;
                aRequestType.levelOfDetails = 2;
                aRequestType.reportType = 2;
                aRequestType.unitOfTime = 5;
                aRequestType.statRange = 2;
                ApiResult<object> vDownloadResult = DownloadCustom(aApiHeader, aRequestType);

                List<MAccountDailyRpt> vList = new List<MAccountDailyRpt>();

                if (vDownloadResult.status == ResultStatus.SUCCESS && vDownloadResult.body != null)
                {
                    List<MAccountDailyRpt> vListData = ParseDataFile(vDownloadResult.body.ToString());

                    // The file is deleted after parsing whether or not parsing succeeded, so the
                    // data survives only in the returned list.
                    DeleteFile(vDownloadResult.body.ToString());
                    return vListData;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                AppLogger.Log.Print.Error(ex);

                return null;
            }
        }

        List<MAccountDailyRpt> ParseDataFile(string aFilePath)
        {
            try
            {
                List<MAccountDailyRpt> vList = new List<MAccountDailyRpt>();

                using (StreamReader vStreamReader = new StreamReader(aFilePath, _encoding))
                {
                    // Invariant culture keeps number parsing independent of the machine's locale.
                    // The tab delimiter and UTF-8 encoding come from the fields at the end of the
                    // class.
                    using (CsvReader vReader = new CsvReader(vStreamReader, new CsvHelper.Configuration.CsvConfiguration(System.Globalization.CultureInfo.InvariantCulture) { ReadingExceptionOccurred = vReader_ReadingException, Delimiter = _delimiter }))
                    {
                        // The first row is consumed as the header; without ReadHeader it would be
                        // converted as a data row.
                        vReader.Read();
                        vReader.ReadHeader();

                        string[] vHeaders = vReader.HeaderRecord;

                        if (vHeaders == null || vHeaders.Length == 0)
                        {
                            AppLogger.Log.Print.Error("导入文件错误，读取不到报告的头部");
                            return null;
                        }

                        while (vReader.Read())
                        {
                            // ConvertLine returns null for a row it cannot convert, and that null
                            // is still added, so the list can hold null entries.
                            MAccountDailyRpt vLine = ConvertLine(vReader);
                            vList.Add(vLine);
                        }
                    }
                }
                return vList;

            }
            catch (Exception e)
            {
                AppLogger.Log.Print.Error(e);
                return null;
            }

        }

        /// <summary>
        /// Columns are read by position: 0 date, 2 impressions, 3 clicks, 4 cost and 6 cost per
        /// click; columns 1 and 5 are not read.
        /// </summary>
        MAccountDailyRpt ConvertLine(CsvReader aLine)
        {
            try
            {
                MAccountDailyRpt vModel = new MAccountDailyRpt();

                vModel.ReportDate = MyConvert.ToDateTime(aLine.GetField<string>(0), "");
                vModel.Impression = aLine.GetField<long>(2);
                vModel.Click = aLine.GetField<long>(3);
                vModel.Cost = aLine.GetField<double>(4);
                // For example, 25 clicks over 1000 impressions gives a Ctr of 0.025. A zero in
                // either count gives 0, which also avoids dividing by zero.
                if(vModel.Click==0 || vModel.Impression==0)
                {
                    vModel.Ctr = 0;
                }
                else
                {
                    vModel.Ctr = (double)vModel.Click / (double)vModel.Impression;
                }
                vModel.Cpc =aLine.GetField<double>(6);

                // Stamped with the local time of parsing, not a time from the report.
                vModel.LastUpdateTime = DateTime.Now;

                return vModel;
            }
            catch (Exception e)
            {
                AppLogger.Log.Print.Error("ConvertLine error", e);
                return null;
            }
        }

        /// <summary>
        /// Builds DownloadReportPath, then a folder named by today's yyyyMMdd, then "_" plus the
        /// report type plus a timestamp to milliseconds, ending in ".csv". Report type 2 gives a
        /// name starting "_2" followed by 17 digits. The day folder is created when missing.
        /// </summary>
        public string GetDownloadFileName(ReportRequestType aRequestType)
        {
            string vFile = "";
            string vDateFolder = Path.Combine(EditorConfig.DownloadReportPath, DateTime.Now.ToString("yyyyMMdd"));
            string vFileName = "_" + aRequestType.reportType.ToString() + DateTime.Now.ToString("yyyyMMddHHmmssfff");

            if (!Directory.Exists(vDateFolder))
            {
                Directory.CreateDirectory(vDateFolder);
            }

            vFile = Path.Combine(vDateFolder, vFileName) + ".csv";

            // A file already at that path is removed before the download; if removal fails it is
            // only logged.
            if (File.Exists(vFile))
            {
                try
                {
                    File.Delete(vFile);
                }
                catch (System.Exception e)
                {
                    AppLogger.Log.Print.Error(e);
                }
            }
            return vFile;
        }

        /// <summary>
        /// Returning false tells CsvHelper not to rethrow, so a reading error is logged and reading
        /// carries on.
        /// </summary>
        private bool vReader_ReadingException(ReadingExceptionOccurredArgs args)
        {
            AppLogger.Log.Print.Error(args.Exception);
            return false;
        }

        /// <summary>
        /// A missing file is left alone, and a failed delete is logged instead of thrown.
        /// </summary>
        public void DeleteFile(string aFilePath)
        {
            try
            {
                if(File.Exists(aFilePath))
                {
                    File.Delete(aFilePath);
                }
            }
            catch (Exception e)
            {
                AppLogger.Log.Print.Error("删除报告文件失败：", e);
            }
        }

        /// <summary>
        /// Delimiter and encoding used by ParseDataFile for every report file.
        /// </summary>
        string _delimiter = "\t";

        Encoding _encoding = Encoding.UTF8;
    }
}
