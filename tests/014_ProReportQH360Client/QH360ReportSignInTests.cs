using Privonex.MainSDK;
using Privonex.MainSDK.V2.Api;
using Privonex.MainSDK.V2.Common;
using Privonex.MainSDK.V2.MyEnums;
using Pro.ReportQH360Client.Manager;
using Xunit;

namespace Tests.QH360ReportClient
{
    /// <summary>
    /// The 360 report client's managers take the signed-in user and the report permission from the
    /// maker's account service (UserManager.InitUserInfo, InitPermissions).
    /// </summary>
    [Collection("MainSDK session")]
    public class QH360ReportSignInTests
    {
        private static void SignIn(string mobile)
        {
            ResSessionDescript session = StandInService.SignIn(mobile);
            ApiConfigSet.SetSessionId(session.SessionID, session.Accesstoken);
        }

        [Fact]
        public void ASignInGivesTheManagersItsUser()
        {
            SignIn("13600001401");

            Result<object> r = UserManager.InitUserInfo();

            Assert.Equal(EResutStatus.OK, r.Status);
            Assert.Equal("13600001401", UserManager.CurrrentUser.Mobile);
        }

        [Fact]
        public void WithoutASessionTheUserIsNotReplaced()
        {
            SignIn("13600001402");
            UserManager.InitUserInfo();
            ApiConfigSet.SetSessionId("no-such-session", "");

            Result<object> r = UserManager.InitUserInfo();

            Assert.NotEqual(EResutStatus.OK, r.Status);
            Assert.Equal("13600001402", UserManager.CurrrentUser.Mobile);
        }

        [Fact]
        public void AnUnpaidAccountsReportPermissionHasExpiredUntilItIsPaid()
        {
            SignIn("13600001403");
            UserManager.InitUserInfo();

            UserManager.InitPermissions();
            Assert.Equal(EPerType.Deadline, UserManager.CurrrentPermission[EProduct.QH360_REPORT].PerType);

            StandInService.SetPaid(UserManager.CurrrentUser.Id, EProduct.QH360_REPORT, System.DateTime.Today.AddDays(30));
            UserManager.InitPermissions();
            Assert.Equal(EPerType.Normal, UserManager.CurrrentPermission[EProduct.QH360_REPORT].PerType);
        }

        [Fact]
        public void AnUnpaidAccountMeetsThePurchaseCheck()
        {
            SignIn("13600001404");
            UserManager.InitUserInfo();
            UserManager.InitPermissions();

            // Only an SSP user is held by the check; the service's users are Normal.
            Assert.True(MianManager.UnPurchasedCheck());
            UserManager.CurrrentUser.User.Role = Privonex.MainSDK.V2.UserRole.SSP;
            Assert.False(MianManager.UnPurchasedCheck());
        }
    }
}
