// Stand-in for Pro.QH360API.Services.AccountService (360 platform API client): an account's info,
// answered from the platform store (PlatformStore) when the header's token is the account's;
// else the platform's expired-token code 80101.
using System.Collections.Generic;
using Pro.QH360API.Common;
using Pro.QH360API.Model.Response;

namespace Pro.QH360API.Services
{
    public class AccountService
    {
        private readonly APIAuthHeader header;

        public AccountService(APIAuthHeader aHeader)
        {
            header = aHeader;
        }

        public APIResult getInfo(out AccountResponse.GetInfoType aInfo)
        {
            aInfo = null;
            long uid;
            PlatformStore.Account acc = header != null && long.TryParse(header.accountID, out uid) ? PlatformStore.GetAccount(uid) : null;
            if (acc == null || string.IsNullOrEmpty(acc.accessToken) || acc.accessToken != header.accessToken)
            {
                return APICommon.Raise(new APIResult { Status = ResultStatus.Fail, ResultCode = 80101, Auth = header, Failures = new List<FailureItem> { new FailureItem { code = 80101, message = "access token expired" } } });
            }
            aInfo = new AccountResponse.GetInfoType { uid = acc.uid, userName = acc.userName };
            return APICommon.Raise(new APIResult { Status = ResultStatus.OK, Auth = header, Data = aInfo });
        }

        public APIResult getInfoForTest(ref AccountResponse.GetInfoType aInfo)
        {
            return getInfo(out aInfo);
        }
    }
}
