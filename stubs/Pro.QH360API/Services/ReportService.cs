// Stand-in for Pro.QH360API.Services.ReportService (360 platform API client): an account's daily
// figures, read from the same local store as the 360 search-ads client stand-in
// (Privonex.qh360api), so a report returns what an upload or a test put there.
using System.Collections.Generic;
using System.Linq;
using Pro.QH360API.Common;
using Pro.QH360API.Model.Request;
using Pro.QH360API.Model.Response;

namespace Pro.QH360API.Services
{
    public class ReportService
    {
        private readonly APIAuthHeader header;

        public ReportService(APIAuthHeader aHeader)
        {
            header = aHeader;
        }

        public APIResult accountDaily(ReportRequest.AccountDailyType aReq, out ReportResponse.AccountDailyType aReport)
        {
            aReport = null;
            long uid;
            if (header == null || !long.TryParse(header.accountID, out uid))
            {
                return APICommon.Raise(new APIResult { Status = ResultStatus.Fail, Auth = header, Failures = new List<FailureItem> { new FailureItem { code = 1, message = "no account" } } });
            }
            string type = aReq.type == ReportDeviceType.DEVICE_PC.ToString() ? "pc" : aReq.type == ReportDeviceType.DEVICE_MOBILE.ToString() ? "mobile" : "all";
            var r = new Privonex.qh360api.Api.ReportService(new Privonex.qh360api.Common.APIAuthHeader(uid, header.accessToken, header.sessionID))
                .accountDaily(new Privonex.qh360api.Model.MReportInfo.reportAccountDailyReq { startDate = aReq.startDate, endDate = aReq.endDate, type = type });
            if (r.status != Privonex.qh360api.Common.ResultStatus.success)
            {
                return APICommon.Raise(new APIResult { Status = ResultStatus.Fail, Auth = header, Failures = r.failures.Select(f => new FailureItem { code = f.code, desc = f.desc, message = f.message }).ToList() });
            }
            aReport = new ReportResponse.AccountDailyType { dailyList = r.body.dailyList.Select(d => new ReportResponse.AccountDailyItem { date = d.date, views = d.views, clicks = d.clicks, totalCost = d.totalCost }).ToList() };
            return APICommon.Raise(new APIResult { Status = ResultStatus.OK, Auth = header, Data = aReport });
        }
    }
}
