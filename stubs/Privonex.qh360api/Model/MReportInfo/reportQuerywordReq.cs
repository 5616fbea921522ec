// Stand-in for Privonex.qh360api.Model.MReportInfo.reportQuerywordReq (360 search-ads API
// client): one page (from 1) of the search-term report of a date range and device.
namespace Privonex.qh360api.Model.MReportInfo
{
    public class reportQuerywordReq
    {
        public string startDate { get; set; }

        public string endDate { get; set; }

        public string type { get; set; }

        public int page { get; set; }
    }
}
