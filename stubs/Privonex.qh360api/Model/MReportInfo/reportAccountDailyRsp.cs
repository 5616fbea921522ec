// Stand-in for Privonex.qh360api.Model.MReportInfo.reportAccountDailyRsp (360 search-ads API
// client): the account daily report, one item a day.
using System.Collections.Generic;

namespace Privonex.qh360api.Model.MReportInfo
{
    public class reportAccountDailyRsp
    {
        public List<reportAccountDailyItem> dailyList { get; set; }
    }
}
