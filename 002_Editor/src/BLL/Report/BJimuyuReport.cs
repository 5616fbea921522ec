/*
 * Downloads a per-day, keyword-level report through TongjiService over a date range and passes
 * each day's detail rows to the static SaveReport callback. DownloadReport builds one request with
 * a fixed metric list, date, campaign, unit and keyword dimensions and a where clause. It then
 * reuses that request for each day from aStartDate to aEndDate inclusive, changing only the dates.
 * Each day's call gets up to three attempts, and the command's cancel and complete flags are
 * checked before every day. Any exception is logged and ends the whole download.
 */
using App.Logging;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Privonex.baiduapi;
using Privonex.baiduapi.Model;
using System;
using System.Collections.Generic;
using System.Threading;

namespace Editor.BLL.Report
{
    public class BJimuyuReport
    {
        /// <summary>
        /// Shared by every call; if nothing is assigned, each day's rows are fetched and then
        /// dropped.
        /// </summary>
        public static Action<JimuyuDetaildata> SaveReport;

        /// <summary>
        /// 下载实效转化数据
        /// </summary>
        /// <param name="aHeader">账户请求头</param>
        /// <param name="aStartDate">开始日期</param>
        /// <param name="aEndDate">结束日期</param>
        public static void DownloadReport(TaskCommand aCommand, ApiHeader aHeader, DateTime aStartDate, DateTime aEndDate, EDeviceType aDeviceType)
        {
            // One catch covers setup and the whole date loop, so an exception on any day stops all
            // remaining days.
            try
            {
                if (aHeader == null)
                {
                    return;
                }
                // Cancellation is checked here and again before each day, but not between retry
                // attempts.
                if (aCommand.IsCancel || aCommand.IsComplate)
                {
                    return;
                }
                var getJimuyuData = new getJimuyuData();
                getJimuyuData.metrics = new List<string>
                {
                    Domain.Constants.ReportKey.NScore,
                    Domain.Constants.ReportKey.NRTAC,
                    Domain.Constants.ReportKey.NBTC,
                    Domain.Constants.ReportKey.NBTR,
                    Domain.Constants.ReportKey.NRSC,
                    Domain.Constants.ReportKey.NRSR,
                    Domain.Constants.ReportKey.NATS,
                    Domain.Constants.ReportKey.NATR,
                    Domain.Constants.ReportKey.DayCost,
                    Domain.Constants.ReportKey.NTTC,
                    Domain.Constants.ReportKey.NJPC,
                    Domain.Constants.ReportKey.NBJPC,
                    Domain.Constants.ReportKey.NBJPR,
                    Domain.Constants.ReportKey.NGJPC,
                    Domain.Constants.ReportKey.NGJPR,
                    Domain.Constants.ReportKey.NPC,
                    Domain.Constants.ReportKey.NPR,
                    Domain.Constants.ReportKey.NCV,
                    Domain.Constants.ReportKey.NCQ,
                    Domain.Constants.ReportKey.NRPC,
                    Domain.Constants.ReportKey.NRCR,
                    Domain.Constants.ReportKey.NRCC,
                    Domain.Constants.ReportKey.NCCost,
                    Domain.Constants.ReportKey.NOC,
                    Domain.Constants.ReportKey.NOCR,
                    Domain.Constants.ReportKey.NCRCC,
                    Domain.Constants.ReportKey.NST,
                    Domain.Constants.ReportKey.NARTAC,
                    Domain.Constants.ReportKey.NWTC,
                    Domain.Constants.ReportKey.NGPrice,
                    Domain.Constants.ReportKey.NCPCC,
                    Domain.Constants.ReportKey.NPRRpc,
                    Domain.Constants.ReportKey.NTUV,
                    Domain.Constants.ReportKey.NTOV,
                    Domain.Constants.ReportKey.NTQ,
                    Domain.Constants.ReportKey.NTIP,
                    Domain.Constants.ReportKey.NVIP,
                    Domain.Constants.ReportKey.NJC,
                    Domain.Constants.ReportKey.NACC,
                    Domain.Constants.ReportKey.NBR,
                    Domain.Constants.ReportKey.NAT,
                    Domain.Constants.ReportKey.NVBR,
                    Domain.Constants.ReportKey.NAV,
                    Domain.Constants.ReportKey.NAQ,
                };

                // Date, campaign, unit and keyword ids are always dimensions; a device dimension
                // is appended below only for Computer or Mobile.
                getJimuyuData.dimensions = new List<string>
                {
                    Domain.Constants.ReportKey.Date,
                    Domain.Constants.ReportKey.CampaignId,
                    Domain.Constants.ReportKey.UnitId,
                    Domain.Constants.ReportKey.KeywordId
                };
                getJimuyuData.gran = Domain.Constants.ReportKey.Day;
                // Each day makes one request capped at 5000 results, and no further pages are
                // requested here.
                getJimuyuData.max_results = 5000;

                var whereList = new List<JimuyuWhereItem>();
                // Any other device type adds neither the SubjectLangType dimension nor its filter.
                if (aDeviceType == EDeviceType.Computer || aDeviceType == EDeviceType.Mobile)
                {
                    getJimuyuData.dimensions.Add(Domain.Constants.ReportKey.SubjectLangType);
                    var deviceTypeItem = new JimuyuWhereItem();
                    deviceTypeItem.key = Domain.Constants.ReportKey.SubjectLangType;
                    deviceTypeItem.op = Domain.Constants.ReportKey.In;
                    switch (aDeviceType)
                    {
                        case EDeviceType.Computer:
                            deviceTypeItem.val = new List<string>() { Domain.Constants.ReportKey.Computer };
                            break;
                        case EDeviceType.Mobile:
                            deviceTypeItem.val = new List<string>() { Domain.Constants.ReportKey.Mobile };
                            break;
                        // Not reachable, because the enclosing condition admits only Computer and
                        // Mobile.
                        default:
                            break;
                    }
                    whereList.Add(deviceTypeItem);
                }
                // This filter is always added, so the where list is never empty even without a
                // device filter.
                var statItem = new JimuyuWhereItem();
                statItem.key = Domain.Constants.ReportKey.Stat;
                statItem.op = Domain.Constants.ReportKey.In;
                statItem.val = new List<string>() { Domain.Constants.ReportKey.UsefulData };
                whereList.Add(statItem);

                // All items are combined with And, so a device filter further narrows the Stat
                // filter.
                getJimuyuData.where = new JimuyuWhereType
                {
                    op = Domain.Constants.ReportKey.And,
                    items = whereList
                };

                var tongjiService = new TongjiService(aHeader);

                var tempDate = aStartDate;
                // Only the date parts are compared, so times of day are ignored; equal dates give
                // one request, and a start after the end gives none.
                while (tempDate.Date <= aEndDate.Date)
                {
                    if (aCommand.IsCancel || aCommand.IsComplate)
                    {
                        return;
                    }

                    // Start and end are the same day, so every request covers exactly one day.
                    getJimuyuData.start_date = tempDate.ToString(Domain.Constants.AreaDateTimeStr.CoNumberDate);
                    getJimuyuData.end_date = tempDate.ToString(Domain.Constants.AreaDateTimeStr.CoNumberDate);
                    tempDate = tempDate.AddDays(1);

                    ApiResult<JimuyuDataType> result = null;
                    // Up to three attempts: ok stops, a failure whose first code is 9101 waits one
                    // second and retries, and any other failure stops; a status that is neither ok
                    // nor failed retries at once.
                    for (int i = 0; i < 3; i++)
                    {
                        result = tongjiService.getJimuyuData(getJimuyuData);
                        if (result.status == ResultStatus.ok)
                        {
                            break;
                        }
                        else if (result.status == ResultStatus.failed)
                        {
                            // If all three attempts end with code 9101, result stays failed and
                            // the day is skipped without saving.
                            if (result.header.failures != null
                                && result.header.failures.Count > 0
                                && result.header.failures[0].code == 9101)
                            {
                                Thread.Sleep(1000);
                                continue;
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                    // Days that did not end ok are skipped silently, and the loop moves on to the
                    // next day.
                    if (result.status == ResultStatus.ok)
                    {
                        if (result.body != null && result.body.data != null)
                        {
                            // Only the first entry in data is read.
                            var dataType = result.body.data[0];
                            if (dataType.result != null && dataType.result.detailData != null)
                            {
                                var detailData = dataType.result.detailData;
                                if (SaveReport != null)
                                {
                                    SaveReport(detailData);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged only; the caller is not told the download stopped early.
                LogContext.GetLogger().Print.Error("下载实效转化数据 ", ex);
            }
        }
    }
}
