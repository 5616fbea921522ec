// Stand-in for Privonex.qh360api.Model.MCampaignInfo.campaignAddRsp (360 search-ads API client): the added campaign's id.
namespace Privonex.qh360api.Model.MCampaignInfo
{
    public class campaignAddRsp
    {
        public long id { get; set; }
    }
}
