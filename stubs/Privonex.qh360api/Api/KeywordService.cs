// Stand-in for Privonex.qh360api.Api.KeywordService (360 search-ads API client): answers from the
// account's keywords in the local store (LocalStore), kind "keyword".
using System.Collections.Generic;
using System.Linq;
using Privonex.qh360api.Common;
using Privonex.qh360api.Model.MKeywordInfo;

namespace Privonex.qh360api.Api
{
    public class KeywordService
    {
        private readonly APIAuthHeader header;

        public KeywordService(APIAuthHeader aHeader)
        {
            header = aHeader;
        }

        /// <summary>The account's keywords whose ids are in aIdList; ids it does not have are left out.</summary>
        public APIResult<keywordInfoItemRsp> getInfoByIdList(List<long> aIdList)
        {
            if (header == null || header.accountID == 0)
            {
                return new APIResult<keywordInfoItemRsp>
                {
                    status = ResultStatus.failure,
                    failures = new List<FailureItem> { new FailureItem { code = 1, message = "no account" } }
                };
            }
            var ids = new HashSet<long>(aIdList ?? new List<long>());
            return new APIResult<keywordInfoItemRsp>
            {
                status = ResultStatus.success,
                failures = new List<FailureItem>(),
                body = new keywordInfoItemRsp
                {
                    keywordList = LocalStore.Get<keywordInfoItem>(header.accountID, "keyword").Where(k => ids.Contains(k.id)).ToList()
                }
            };
        }
    }
}
