/*
 * Contract for a report job run over a start and end date, where API failures are raised through
 * an event instead of returned.
 */
using Privonex.qh360api.Common;
using System;
using Report.Model;

namespace Report.Bll.ReportDownload.Report
{
    public interface IReportManager
    {
        void StartMission(DateTime aStartdate, DateTime aEnddate);

        /// <summary>
        /// 报告处理异常抛出
        /// </summary>
        event Action<APIResult, DeviceType, ReportOrCount> APIFailureCallBack;
    }
}
