// Stand-in for Privonex.qh360api.Model.MCampaignInfo.campaignUpdateRsp (360 search-ads API client): the id of the updated campaign.
namespace Privonex.qh360api.Model.MCampaignInfo
{
    public class campaignUpdateRsp
    {
        public long id { get; set; }
    }
}
