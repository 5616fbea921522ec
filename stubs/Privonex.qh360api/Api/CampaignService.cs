// Stand-in for Privonex.qh360api.Api.CampaignService (360 search-ads API client): the account's
// campaigns in the local store (StoreRows), kind "campaign"; an add keeps the request under a new id.
using Privonex.qh360api.Common;
using Privonex.qh360api.Model.MCampaignInfo;

namespace Privonex.qh360api.Api
{
    public class CampaignService
    {
        private const string Kind = "campaign";

        private readonly APIAuthHeader header;

        public CampaignService(APIAuthHeader aHeader)
        {
            header = aHeader;
        }

        public APIResult<campaignAddRsp> add(campaignAddReq aReq)
        {
            return StoreRows.NoAccount<campaignAddRsp>(header) ?? StoreRows.Ok(new campaignAddRsp { id = StoreRows.Add(header.accountID, Kind, aReq) });
        }
    }
}
