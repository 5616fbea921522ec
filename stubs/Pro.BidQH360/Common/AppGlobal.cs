// Stand-in for Pro.BidQH360.Common.AppGlobal (the 360 bidding library's global state): the editor
// hands it the signed-in user, the bidding accounts and the bidding permission; it keeps them.
using System.Collections.Generic;
using Privonex.MainSDK.V2.MyModels.DetailPermission;
using Privonex.MainSDK.V2.MyModels.User;

namespace Pro.BidQH360.Common
{
    public static class AppGlobal
    {
        public static MUserCache User { get; private set; }

        public static List<ResAccList> Accounts { get; private set; }

        public static ResPers Permission { get; private set; }

        public static PermissionBid PermissionDetail { get; private set; }

        public static bool IsStandalone { get; private set; }

        public static void SetIniEditor(MUserCache aUser, List<ResAccList> aAccounts, ResPers aPermission, PermissionBid aDetail, bool aStandalone)
        {
            User = aUser;
            Accounts = aAccounts;
            Permission = aPermission;
            PermissionDetail = aDetail;
            IsStandalone = aStandalone;
        }
    }
}
