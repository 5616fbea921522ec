// Stand-in for Pro.PlatformQH360.LoginHelper (the 360 platform SDK's manager sign-in): a manager
// (agent) signs in with the name and password kept in the platform store (PlatformStore), and
// gets its customers' access tokens.
using System.Collections.Generic;
using Pro.QH360API.Common;
using Pro.QH360API.Model.Response;

namespace Pro.PlatformQH360
{
    public static class LoginHelper
    {
        public static APIResult ManagerLogin(string aName, string aPassword, out AccountResponse.ManagerLoginType aLogin)
        {
            aLogin = null;
            PlatformStore.Manager manager = string.IsNullOrEmpty(aName) ? null : PlatformStore.GetManager(aName);
            if (manager == null || manager.password != aPassword)
            {
                return new APIResult { Status = ResultStatus.Fail, Failures = new List<FailureItem> { new FailureItem { code = 80001, message = "wrong name or password" } } };
            }
            aLogin = new AccountResponse.ManagerLoginType { customerList = new List<AccountResponse.CustomerItem>() };
            foreach (long uid in manager.customers)
            {
                PlatformStore.Account acc = PlatformStore.GetAccount(uid);
                if (acc != null)
                {
                    aLogin.customerList.Add(new AccountResponse.CustomerItem { uid = acc.uid, accessToken = acc.accessToken });
                }
            }
            return new APIResult { Status = ResultStatus.OK, Data = aLogin };
        }
    }
}
