// Stand-in for Privonex.qh360api.Model.MReportInfo.reportSublinkCountReq (360 search-ads API client): asks for the
// account's sublink report of the days from startDate to endDate (yyyy-MM-dd), on one device type
// (pc or mobile) and at one level.
namespace Privonex.qh360api.Model.MReportInfo
{
    public class reportSublinkCountReq
    {
        public string startDate { get; set; }

        public string endDate { get; set; }

        public string type { get; set; }

        public string level { get; set; }
    }
}
