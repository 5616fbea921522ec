// Stand-in for Privonex.qh360api.Model.MReportInfo.reportAccountDailyItem (360 search-ads API
// client): one day of an account's figures.
using System;

namespace Privonex.qh360api.Model.MReportInfo
{
    public class reportAccountDailyItem
    {
        public DateTime date { get; set; }

        public long views { get; set; }

        public long clicks { get; set; }

        public double totalCost { get; set; }
    }
}
