// Stand-in for Pro.QH360API.Model.Request.ReportRequest (360 platform API client): the request of
// an account's daily figures (dates yyyy-MM-dd, device type).
namespace Pro.QH360API.Model.Request
{
    public class ReportRequest
    {
        public class AccountDailyType
        {
            public string startDate { get; set; }
            public string endDate { get; set; }
            public string type { get; set; }
        }
    }
}
