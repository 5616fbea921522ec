// Stand-in for Privonex.baiduapi.AccountService (Baidu search-ads API client): answers the
// account's info from the local store of the API stand-ins (Privonex.qh360api.Common.LocalStore,
// under the folder ApiSettings.StoreFolder names), kind "baidu.accountinfo"; the report logic signs
// its calls with the same auth header as its 360 calls.
using System.Collections.Generic;
using Privonex.baiduapi.Model;
using Privonex.qh360api.Common;

namespace Privonex.baiduapi
{
    public class AccountService
    {
        private readonly APIAuthHeader header;

        public AccountService(APIAuthHeader aHeader)
        {
            header = aHeader;
        }

        /// <summary>The account's info rows; a failed call when the header names no account.</summary>
        public ApiResult<AccountInfoType> getAccountInfo(bool aAllFields)
        {
            if (header == null || header.accountID == 0)
            {
                return new ApiResult<AccountInfoType> { status = 1, body = new ApiBody<AccountInfoType> { data = new List<AccountInfoType>() } };
            }
            return new ApiResult<AccountInfoType> { status = 0, body = new ApiBody<AccountInfoType> { data = LocalStore.Get<AccountInfoType>(header.accountID, "baidu.accountinfo") } };
        }
    }
}
