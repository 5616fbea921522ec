// Stand-in for Privonex.Loginapi.LoginQH360.Model.MLoginQH360AccountRsp (the 360 sign-in SDK's
// answer to a sign-in: the signed-in account, its token and, for an agent, its children accounts).
using System.Collections.Generic;
using System.Windows;

namespace Privonex.Loginapi.LoginQH360.Model
{
    public class MLoginQH360AccountRsp
    {
        public long AccountId { get; set; }

        public string AccountName { get; set; }

        public string LoginName { get; set; }

        public string LoginPassword { get; set; }

        public string Token { get; set; }

        public bool IsReLogin { get; set; }

        /// <summary>The sign-in window, the owner of the windows that follow it.</summary>
        public Window Owner { get; set; }

        public List<ChildrenAccountItem> ChildrenAccounts { get; set; }

        /// <summary>The children accounts that the user chose to use.</summary>
        public List<ChildrenAccountItem> UsedChildrenAccounts { get; set; } = new List<ChildrenAccountItem>();
    }

    public class ChildrenAccountItem
    {
        public long accountId { get; set; }
        public string accountName { get; set; }
        public string accessToken { get; set; }
        public long Parid { get; set; }
        public string ParName { get; set; }
    }
}
