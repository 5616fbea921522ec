using System;
using System.Collections.Generic;
using Privonex.MainSDK;
using Privonex.MainSDK.Models;
using Privonex.MainSDK.V2.Api;
using Privonex.MainSDK.V2.Common;
using Privonex.MainSDK.V2.MyEnums;
using Privonex.MainSDK.V2.MyModels.User;
using Pro.ReportShenmaClient.Config;
using UserAccountServices;
using Xunit;

namespace Tests.ShenmaReportClient
{
    /// <summary>
    /// What the Shenma report client's managers get from the account service after a sign-in
    /// through the stand-in: UserManager keeps these results (its own type needs WPF, so the
    /// tests go through UserServiceFacade, which UserManager calls).
    /// </summary>
    [Collection("MainSDK session")]
    public class ShenmaReportClientTests
    {
        private static long SignIn(string mobile)
        {
            ResSessionDescript session = StandInService.SignIn(mobile);
            ApiConfigSet.SetSessionId(session.SessionID, session.Accesstoken);
            return new UserService().GetUser().body.Uid;
        }

        [Fact]
        public void ASignInGivesTheUserThatTheManagersKeep()
        {
            long uid = SignIn("13900000001");

            Result<ResGetInfo> r = UserServiceFacade.GetUserInfoV1();

            Assert.Equal(EResutStatus.Success, r.Status);
            Assert.Equal(uid, r.Body.Id);
            Assert.Equal("13900000001", r.Body.Mobile);
        }

        [Fact]
        public void WithoutASessionTheUserRequestFailsWithTheServersReason()
        {
            ApiConfigSet.SetSessionId("no-such-session", "");

            Result<ResGetInfo> r = UserServiceFacade.GetUserInfoV1();

            Assert.NotEqual(EResutStatus.Success, r.Status);
            Assert.Null(r.Body);
            Assert.Equal(401, r.Header.Falures[0].Code);
        }

        [Fact]
        public void AnUnpaidAccountMeetsThePurchaseCheck()
        {
            SignIn("13900000002");

            ResPermissions p = UserServiceFacade.GetPermissionListV1(EProduct.神马报表工具).Body.Find(c => c.ProId == (int)EProduct.神马报表工具);

            // The purchase window offers renewal when the server's day is past the end day.
            Assert.True(p.CDate.Date > p.EDate.Date);
            Assert.Equal(EPerType.Deadline, p.PerType);
        }

        [Fact]
        public void TheAccountCountLimitRefusesOneAccountPastTheLimit()
        {
            long uid = SignIn("13900000003");
            StandInService.SetAccountLimit(uid, 2);
            Func<long, AccAdd> acc = id => new AccAdd { Aid = id, AName = "a" + id, LName = "a" + id, Plat = ProductConfig.ProductPlatform, Proid = EProduct.ReportSHENMA };

            Assert.Equal(EResutStatus.Normal, UserServiceFacade.AddAccountV1(acc(1)).Status);
            Assert.Equal(EResutStatus.Normal, UserServiceFacade.AddAccountV1(acc(2)).Status);
            Result<object> third = UserServiceFacade.AddAccountV1(acc(3));

            Assert.NotEqual(EResutStatus.Normal, third.Status);
            Assert.Equal(StandInService.AccountLimitCode, third.Header.Falures[0].Code);
            Assert.Equal(2, UserServiceFacade.GetAccountListV1().Body.Count);
        }
    }
}
