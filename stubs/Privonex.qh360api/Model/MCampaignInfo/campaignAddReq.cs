// Stand-in for Privonex.qh360api.Model.MCampaignInfo.campaignAddReq (360 search-ads API client): a campaign to add (fields left null are not sent).
using System.Collections.Generic;
using Privonex.qh360api.Common;
using Privonex.qh360api.Common.APICommon;

namespace Privonex.qh360api.Model.MCampaignInfo
{
    public class campaignAddReq
    {
        public string status { get; set; }

        public double? budget { get; set; }

        public string name { get; set; }

        public double? mobilePriceRate { get; set; }

        public string searchIntention { get; set; }

        public string startDate { get; set; }

        public string endDate { get; set; }

        public string region { get; set; }

        public int? device { get; set; }

        public List<scheduleItem> schedule { get; set; }

        public negativeWordsItem negativeWords { get; set; }
    }
}
