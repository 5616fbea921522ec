/*
 * Fetches one account's daily report for a date range from the remote report service and turns
 * each returned day into an MAccountRpt row. The account's id and token build an auth header that
 * configures a ReportService. The dates and device filter form the request. Each item in the
 * response's daily list is mapped with a derived click-through rate and cost per click. A failed
 * call, a non-success status or an empty list all return null rather than an empty list, and
 * exceptions are logged.
 */
using log4net;
using Pro.Common;
using Report.DataInterface;
using Report.DataSqlite;
using Report.Model;
using Report.Model.ReportDB;
using Privonex.MainSDK.V2.MyModels.User;
using Privonex.qh360api.Api;
using Privonex.qh360api.Common;
using Privonex.qh360api.Model.MReportInfo;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Net.Mail;
using System.Reflection.Emit;
using System.CodeDom;
using System.Linq.Expressions;
using Prilarix.Common;
using ResultStatus = Privonex.qh360api.Common.ResultStatus;

namespace Report.Bll.ReportDownload
{
    public class DownloadAccsReport
    {
        #region 下载API账号日报数据
        /// <summary>
        /// 下载API账号日报数据
        /// </summary>
        public static List<MAccountRpt> GetAccountReport(ResAccList aAccount, DateTime aStartDate, DateTime aEndDate, DeviceType aDeviceType = DeviceType.all)
        {
            try
            {
                //创建API账号授权头文件
                APIResult aRes = new APIResult();
                APIAuthHeader aAPIAuthHeader = new APIAuthHeader(aAccount.Aid, aAccount.AToken, "");
                if (aAPIAuthHeader == null)
                {
                    return null;
                }

                ReportService aService = new ReportService(aAPIAuthHeader);//创建API账户报表接口实例

                reportAccountDailyReq aReq = new reportAccountDailyReq();
                // Only the calendar date is sent in yyyy-MM-dd form, so any time of day on the
                // inputs is dropped.
                aReq.startDate = aStartDate.ToString("yyyy-MM-dd");
                aReq.endDate = aEndDate.ToString("yyyy-MM-dd");
                // Any unrecognised device value falls back to ALL, the same as DeviceType.all.
                switch (aDeviceType)
                {
                    case DeviceType.computer:
                        aReq.type = ReportDeviceType.PC.ToString();
                        break;
                    case DeviceType.mobile:
                        aReq.type = ReportDeviceType.MOBILE.ToString();
                        break;
                    case DeviceType.all:
                        aReq.type = ReportDeviceType.ALL.ToString();
                        break;
                    default:
                        aReq.type = ReportDeviceType.ALL.ToString();
                        break;
                }

                APIResult<reportAccountDailyRsp> aReport = aService.accountDaily(aReq);

                reportAccountDailyRsp aReportRsp = aReport.body;
                // Null is returned both for "no data" and for a failed call, so callers cannot
                // tell the two apart.
                if (aReport.status == ResultStatus.success && aReportRsp != null && aReportRsp.dailyList != null && aReportRsp.dailyList.Count > 0)
                {
                    List<MAccountRpt> result = new List<MAccountRpt>();
                    foreach (reportAccountDailyItem aItem in aReportRsp.dailyList)
                    {
                        MAccountRpt aMAccountRpt = new MAccountRpt();
                        aMAccountRpt.RDate = aItem.date;
                        aMAccountRpt.RImpression = aItem.views;
                        aMAccountRpt.RClick = aItem.clicks;
                        aMAccountRpt.RCost = aItem.totalCost;
                        // CTR example: 5 clicks over 200 views gives 0.025, which is scaled by
                        // MyTools.CtrMultiples and truncated toward zero by the long cast.
                        if (aItem.clicks == 0 || aItem.views == 0)//除零错误
                        {
                            aMAccountRpt.RCtr = 0;
                        }
                        else
                        {
                            // The double cast keeps the fraction, which integer division would
                            // lose.
                            aMAccountRpt.RCtr = (long)((double)aItem.clicks / aItem.views * MyTools.CtrMultiples);
                        }
                        // CPC example: a total cost of 12.5 over 5 clicks gives 2.5. The
                        // zero-click guard avoids dividing by zero.
                        if (aItem.clicks == 0 || aItem.totalCost == 0)
                        {
                            aMAccountRpt.RCpc = 0;
                        }
                        else
                        {
                            aMAccountRpt.RCpc = aItem.totalCost / (double)aItem.clicks;
                        }
                        result.Add(aMAccountRpt);
                    }

                    return result;
                }
                return null;
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so callers see the same null as for an
                // empty result.
                global::Report.Model.Log.MyLog.Log.Print.Error(ex);
                return null;
            }
        }
        #endregion
    }
}
