// Stand-in for Privonex.Loginapi.LoginQH360.Model.MLoginQH360AccountRsp (the 360 sign-in SDK's
// answer to an agent's sign-in: its login name and its children accounts with their tokens).
using System.Collections.Generic;

namespace Privonex.Loginapi.LoginQH360.Model
{
    public class MLoginQH360AccountRsp
    {
        public string LoginName { get; set; }

        public List<ChildrenAccountItem> ChildrenAccounts { get; set; }
    }

    public class ChildrenAccountItem
    {
        public long accountId { get; set; }
        public string accountName { get; set; }
        public string accessToken { get; set; }
    }
}
