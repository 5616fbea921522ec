// Stand-in for Privonex.qh360api.Model.MCampaignInfo.campaignDeleteByIdRsp (360 search-ads API client): the ids of the deleted campaigns.
using System.Collections.Generic;

namespace Privonex.qh360api.Model.MCampaignInfo
{
    public class campaignDeleteByIdRsp
    {
        public List<long> affectedRecords { get; set; }
    }
}
