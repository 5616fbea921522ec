// Stand-in for Privonex.qh360api.Api.CampaignService (360 search-ads API client): the account's
// campaigns in the local store (StoreRows), kind "campaign"; an add keeps the request under a new id, an
// update writes the set fields, a delete drops the row.
using System.Collections.Generic;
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

        public APIResult<campaignUpdateRsp> update(campaignUpdateReq aReq)
        {
            APIResult<campaignUpdateRsp> r = StoreRows.NoAccount<campaignUpdateRsp>(header);
            if (r != null)
            {
                return r;
            }
            if (!StoreRows.Update(header.accountID, Kind, aReq.id, aReq))
            {
                return new APIResult<campaignUpdateRsp> { status = ResultStatus.failure, failures = new List<FailureItem> { StoreRows.NotFound(aReq.id) } };
            }
            return StoreRows.Ok(new campaignUpdateRsp { id = aReq.id });
        }

        public APIResult<campaignDeleteByIdRsp> deleteById(long aID)
        {
            APIResult<campaignDeleteByIdRsp> r = StoreRows.NoAccount<campaignDeleteByIdRsp>(header);
            if (r != null)
            {
                return r;
            }
            List<long> gone = StoreRows.Delete(header.accountID, Kind, new[] { aID });
            if (gone.Count == 0)
            {
                return new APIResult<campaignDeleteByIdRsp> { status = ResultStatus.failure, failures = new List<FailureItem> { StoreRows.NotFound(aID) } };
            }
            return StoreRows.Ok(new campaignDeleteByIdRsp { affectedRecords = gone });
        }
    }
}
