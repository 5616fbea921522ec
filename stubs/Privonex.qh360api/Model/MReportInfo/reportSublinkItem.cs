// Stand-in for Privonex.qh360api.Model.MReportInfo.reportSublinkItem (360 search-ads API client):
// one day of one sublink of the account, with its plan, group and numbers.
using System;

namespace Privonex.qh360api.Model.MReportInfo
{
    public class reportSublinkItem
    {
        public DateTime date { get; set; }

        public long sublinkId { get; set; }

        public long campaignId { get; set; }

        public string campaignName { get; set; }

        public long groupId { get; set; }

        public string groupName { get; set; }

        public long views { get; set; }

        public long clicks { get; set; }

        public double totalCost { get; set; }
    }
}
