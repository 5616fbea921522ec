// Stand-in for Privonex.qh360api.Model.MReportInfo.reportSublinkReq (360 search-ads API client): asks for the
// account's sublink report of the days from startDate to endDate (yyyy-MM-dd), on one device type
// (pc or mobile) and at one level, one page of it.
namespace Privonex.qh360api.Model.MReportInfo
{
    public class reportSublinkReq
    {
        public string startDate { get; set; }

        public string endDate { get; set; }

        public string type { get; set; }

        public string level { get; set; }

        public int page { get; set; }
    }
}
