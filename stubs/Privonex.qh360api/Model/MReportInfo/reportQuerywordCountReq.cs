// Stand-in for Privonex.qh360api.Model.MReportInfo.reportQuerywordCountReq (360 search-ads API
// client): asks how many pages the search-term report of a date range and device has.
namespace Privonex.qh360api.Model.MReportInfo
{
    public class reportQuerywordCountReq
    {
        public string startDate { get; set; }

        public string endDate { get; set; }

        public string type { get; set; }
    }
}
