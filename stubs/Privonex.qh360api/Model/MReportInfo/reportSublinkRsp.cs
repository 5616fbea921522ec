// Stand-in for the response of Privonex.qh360api.Api.ReportService.sublink (360 search-ads API
// client): one page of the sublink report.
using System.Collections.Generic;

namespace Privonex.qh360api.Model.MReportInfo
{
    public class reportSublinkRsp
    {
        public List<reportSublinkItem> sublinkList { get; set; }
    }
}
