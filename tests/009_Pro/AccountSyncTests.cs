using System.Collections.Generic;
using AccountSync;
using Privonex.MainSDK.V2;
using Privonex.MainSDK.V2.Api;
using Privonex.MainSDK.V2.Common;
using Privonex.MainSDK.V2.MyEnums;
using Privonex.MainSDK.V2.MyModels.Acc;
using Privonex.MainSDK.V2.MyModels.User;
using Privonex.qh360api.Model;
using Pro.EditorQH360Enterprise.Config;
using Xunit;

namespace Tests.QH360Editor
{
    /// <summary>
    /// The 360 editor keeps its accounts with the maker's account service (AccountSyncHelper):
    /// bound accounts are listed for the running product, and a manager's customer tokens are
    /// synced to the service so that later sign-ins find them.
    /// </summary>
    [Collection("MainSDK session")]
    public class AccountSyncTests
    {
        private static void SignIn(string mobile)
        {
            ResSessionDescript session = StandInService.SignIn(mobile);
            ApiConfigSet.SetSessionId(session.SessionID, session.Accesstoken);
            ProductConfig.ExecProductType = EProduct.QH360_ALL;
        }

        [Fact]
        public void ABoundAccountIsListedAndAManagersTokenIsSyncedToIt()
        {
            SignIn("13900000901");

            Result added = AccountSyncHelper.AddAccount(new AccAdd { Aid = 90101, AName = "qh-a", Plat = EPlatform.QH360, Proid = EProduct.QH360_ALL });
            Result<List<ResAccList>> list = AccountSyncHelper.GetAccountList();

            Assert.Equal(ResutStatus.ok, added.status);
            Assert.Contains(list.body, a => a.Aid == 90101 && a.AName == "qh-a");

            var login = new accountManagerLoginRsp { customerList = new List<accountManagerItem> { new accountManagerItem { uid = 90101, userName = "qh-a", accessToken = "tok-90101" } } };
            bool synced = AccountSyncHelper.SyncCustomerTokens("manager-a", login, out string msg);
            Result<AccTokenDJ> token = new AccService().GetTokenDianjing(new GetTokenDJ { accid = 90101 });

            Assert.True(synced);
            Assert.Equal("tok-90101", token.body.at);
        }

        [Fact]
        public void AnAccountOfAnotherProductIsNotListed()
        {
            SignIn("13900000902");
            AccountSyncHelper.AddAccount(new AccAdd { Aid = 90201, AName = "other", Plat = EPlatform.QH360, Proid = EProduct.Editor_Baidu });

            Result<List<ResAccList>> list = AccountSyncHelper.GetAccountList();

            Assert.Equal(ResutStatus.ok, list.status);
            Assert.DoesNotContain(list.body, a => a.Aid == 90201);
        }

        [Fact]
        public void AManagerWithoutCustomersSyncsNothing()
        {
            SignIn("13900000903");

            bool synced = AccountSyncHelper.SyncCustomerTokens("manager-b", new accountManagerLoginRsp { customerList = new List<accountManagerItem>() }, out string msg);

            Assert.False(synced);
            Assert.False(string.IsNullOrEmpty(msg));
        }

        [Fact]
        public void WithoutASessionTheServicesRefusalComesBackAsIs()
        {
            ApiConfigSet.SetSessionId("no-such-session", "");

            Result added = AccountSyncHelper.AddAccount(new AccAdd { Aid = 90401, Plat = EPlatform.QH360, Proid = EProduct.QH360_ALL });

            Assert.Equal(ResutStatus.fail, added.status);
            Assert.Equal(401, added.head.s);
        }
    }
}
