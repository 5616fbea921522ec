// Stand-in for Privonex.qh360api.Model.MReportInfo.reportAccountDailyReq (360 search-ads API
// client): the account daily report request (dates as yyyy-MM-dd, type a ReportDeviceType name).
namespace Privonex.qh360api.Model.MReportInfo
{
    public class reportAccountDailyReq
    {
        public string startDate { get; set; }

        public string endDate { get; set; }

        public string type { get; set; }
    }
}
