// Stand-in for Privonex.qh360api.Model.MReportInfo.reportReportCountRsp (360 search-ads API
// client): the number of rows and pages of a report.
namespace Privonex.qh360api.Model.MReportInfo
{
    public class reportReportCountRsp
    {
        public int totalNumber { get; set; }

        public int totalPage { get; set; }
    }
}
