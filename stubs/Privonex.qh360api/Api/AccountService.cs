// Stand-in for Privonex.qh360api.Api.AccountService (360 search-ads API client): an account's
// info, answered from the 360 platform store (the same store as the Pro.QH360API stand-in) when
// the header's token is the account's; else the platform's expired-token code 80101. Each
// result goes to APIConfig's hooks. An update writes the set settings over the account's row (kind
// "account", id = the account id) in the local store (StoreRows), kept there on its first update.
using System.Collections.Generic;
using Pro.QH360API.Common;
using Privonex.qh360api.Common;
using Privonex.qh360api.Model;
using Privonex.qh360api.Model.MAccountInfo;
using ResultStatus = Privonex.qh360api.Common.ResultStatus;
using FailureItem = Privonex.qh360api.Common.FailureItem;
using APIAuthHeader = Privonex.qh360api.Common.APIAuthHeader;

namespace Privonex.qh360api.Api
{
    public class AccountService
    {
        private readonly APIAuthHeader header;

        public AccountService(APIAuthHeader aHeader)
        {
            header = aHeader;
        }

        public APIResult<accountGetInfoRsp> getInfo(bool aShowQuota, bool aSync)
        {
            PlatformStore.Account acc = header == null ? null : PlatformStore.GetAccount(header.accountID);
            if (acc == null || string.IsNullOrEmpty(acc.accessToken) || acc.accessToken != header.accessToken)
            {
                return APIConfig.Raise(new APIResult<accountGetInfoRsp> { status = ResultStatus.failure, resultCode = 80101, authheader = header, failures = new List<FailureItem> { new FailureItem { code = 80101, message = "access token expired" } } });
            }
            var info = new accountGetInfoRsp { uid = acc.uid, userName = acc.userName };
            APIConfig.AccountGetInfoCallback?.Invoke(info);
            return APIConfig.Raise(new APIResult<accountGetInfoRsp> { status = ResultStatus.success, authheader = header, failures = new List<FailureItem>(), body = info });
        }

        public APIResult<accountGetInfoRsp> getInfoForTestToken()
        {
            return getInfo(false, false);
        }

        public APIResult<accountUpdateRsp> update(accountUpdateReq aReq)
        {
            APIResult<accountUpdateRsp> r = StoreRows.NoAccount<accountUpdateRsp>(header);
            if (r != null)
            {
                return r;
            }
            if (!StoreRows.Update(header.accountID, "account", header.accountID, aReq))
            {
                // the account itself is on the platform: its settings row is kept on its first update
                LocalStore.Put(header.accountID, "account", new[] { new System.Text.Json.Nodes.JsonObject { ["id"] = header.accountID } });
                StoreRows.Update(header.accountID, "account", header.accountID, aReq);
            }
            return StoreRows.Ok(new accountUpdateRsp { id = header.accountID });
        }
    }
}
