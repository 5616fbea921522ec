// Stand-in for Privonex.qh360api.Api.CreativeService (360 search-ads API client): answers from the
// account's creatives in the local store (LocalStore), kind "creative".
using System.Collections.Generic;
using System.Linq;
using Privonex.qh360api.Common;
using Privonex.qh360api.Model.MCreativeInfo;

namespace Privonex.qh360api.Api
{
    public class CreativeService
    {
        private readonly APIAuthHeader header;

        public CreativeService(APIAuthHeader aHeader)
        {
            header = aHeader;
        }

        /// <summary>The account's creatives whose ids are in aIdList; ids it does not have are left out.</summary>
        public APIResult<creativeGetInfoByIdListRsp> getInfoByIdList(List<long> aIdList)
        {
            if (header == null || header.accountID == 0)
            {
                return new APIResult<creativeGetInfoByIdListRsp>
                {
                    status = ResultStatus.failure,
                    failures = new List<FailureItem> { new FailureItem { code = 1, message = "no account" } }
                };
            }
            var ids = new HashSet<long>(aIdList ?? new List<long>());
            return new APIResult<creativeGetInfoByIdListRsp>
            {
                status = ResultStatus.success,
                failures = new List<FailureItem>(),
                body = new creativeGetInfoByIdListRsp
                {
                    creativeList = LocalStore.Get<creativeInfoItem>(header.accountID, "creative").Where(c => ids.Contains(c.id)).ToList()
                }
            };
        }
    }
}
