// Stand-in for Privonex.qh360api.Model.MReportInfo.reportQuerywordItem (360 search-ads API
// client): one search term of a day, with the plan, group, creative and keyword it came through.
using System;

namespace Privonex.qh360api.Model.MReportInfo
{
    public class reportQuerywordItem
    {
        public DateTime date { get; set; }

        public long campaignId { get; set; }

        public string campaignName { get; set; }

        public long groupId { get; set; }

        public string groupName { get; set; }

        public long creativeId { get; set; }

        public string creativeName { get; set; }

        public string keyword { get; set; }

        public string queryword { get; set; }

        public string triggerType { get; set; }

        public long views { get; set; }

        public long clicks { get; set; }

        public double totalCost { get; set; }
    }
}
