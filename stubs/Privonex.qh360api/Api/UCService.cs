// Stand-in for Privonex.qh360api.Api.UCService (360 search-ads API client, user centre): a manager
// (agent) signs in with the name and password kept in the 360 platform store (the same store as
// the Pro.QH360API stand-in) and gets its customers with their access tokens.
using System.Collections.Generic;
using Pro.QH360API.Common;
using Privonex.qh360api.Common;
using Privonex.qh360api.Model;
using ResultStatus = Privonex.qh360api.Common.ResultStatus;
using FailureItem = Privonex.qh360api.Common.FailureItem;
using APIAuthHeader = Privonex.qh360api.Common.APIAuthHeader;

namespace Privonex.qh360api.Api
{
    public class UCService
    {
        private readonly APIAuthHeader header;

        public UCService(APIAuthHeader aHeader)
        {
            header = aHeader;
        }

        public APIResult<accountManagerLoginRsp> managerLogin(accountLoginReq aReq)
        {
            PlatformStore.Manager manager = aReq == null || string.IsNullOrEmpty(aReq.username) ? null : PlatformStore.GetManager(aReq.username);
            if (manager == null || manager.password != aReq.passwd)
            {
                return new APIResult<accountManagerLoginRsp> { status = ResultStatus.failure, failures = new List<FailureItem> { new FailureItem { code = 80001, message = "wrong name or password" } } };
            }
            var rsp = new accountManagerLoginRsp { customerList = new List<accountManagerItem>() };
            foreach (long uid in manager.customers)
            {
                PlatformStore.Account acc = PlatformStore.GetAccount(uid);
                if (acc != null)
                {
                    rsp.customerList.Add(new accountManagerItem { uid = acc.uid, userName = acc.userName, accessToken = acc.accessToken });
                }
            }
            return new APIResult<accountManagerLoginRsp> { status = ResultStatus.success, failures = new List<FailureItem>(), body = rsp };
        }
    }
}
