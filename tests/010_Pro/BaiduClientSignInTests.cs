using System;
using System.Linq;
using App.Accounts;
using Prilarix.Common;
using Prilarix.Common.Encryptor;
using Privonex.MainSDK.V2;
using Privonex.MainSDK.V2.Api;
using Privonex.MainSDK.V2.Common;
using Privonex.MainSDK.V2.MyEnums;
using Privonex.MainSDK.V2.MyModels.User;
using Pro.EditorBaiduEnterprise.Config;
using Pro.EditorBaiduEnterprise.Manager;
using Xunit;

namespace Tests.BaiduClient
{
    /// <summary>
    /// The Baidu editor client takes its session from the workbench's encrypted argument and asks
    /// the account service for the signed-in user and its permissions (AccountOperations).
    /// </summary>
    [Collection("MainSDK session")]
    public class BaiduClientSignInTests
    {
        private static ResSessionDescript StartWithWorkbenchArgument(string mobile)
        {
            ResSessionDescript signedIn = StandInService.SignIn(mobile);
            string arg = MyEncryptor.Local.MyEncryption(MyJson.SerializeObject(signedIn));
            // What the start does with its first argument.
            ResSessionDescript session = MyJson.Deserialize<ResSessionDescript>(MyEncryptor.Local.MyDecryption(arg));
            ProductConfig.PlatResSession = session;
            ApiConfigSet.SetSessionId(session.SessionID, session.Accesstoken);
            return session;
        }

        [Fact]
        public void TheSessionFromTheArgumentGivesTheManagersItsSignedInUser()
        {
            ResSessionDescript session = StartWithWorkbenchArgument("13800000001");

            Result<MUserCache> user = AccountOperations.GetCurrentUser();
            UserManager.CurrrentUser = user.body;

            Assert.Equal(ResutStatus.ok, user.status);
            Assert.Equal("13800000001", UserManager.CurrrentUser.Mobile);
            Assert.Equal(session.SessionID, ProductConfig.PlatResSession.SessionID);
        }

        [Fact]
        public void ASessionTheServiceDoesNotKnowGivesNoUser()
        {
            ApiConfigSet.SetSessionId("no-such-session", "");

            Result<MUserCache> user = AccountOperations.GetCurrentUser();

            Assert.Equal(ResutStatus.fail, user.status);
            Assert.Null(user.body);
        }

        [Fact]
        public void AnUnpaidAccountsPermissionHasExpiredUntilItIsPaid()
        {
            StartWithWorkbenchArgument("13800000002");

            ResPers unpaid = AccountOperations.GetPermissions(EProduct.Editor_Baidu).body.Single();
            Assert.Equal(PerType.Deadline, unpaid.PerType);
            Assert.True(unpaid.EDate.Date < unpaid.CDate.Date);

            StandInService.SetPaid(AccountOperations.GetCurrentUser().body.Uid, EProduct.Editor_Baidu, DateTime.Today.AddDays(30));
            ResPers paid = AccountOperations.GetPermissions(EProduct.Editor_Baidu).body.Single();
            Assert.Equal(PerType.Normal, paid.PerType);
        }

        [Fact]
        public void APermissionRequestThatFailsReturnsNoPermissionsButKeepsTheServersHeader()
        {
            ApiConfigSet.SetSessionId("no-such-session", "");

            Result<System.Collections.Generic.List<ResPers>> r = AccountOperations.GetPermissions(EProduct.Editor_Baidu);

            Assert.Equal(ResutStatus.fail, r.status);
            Assert.Null(r.body);
            Assert.NotNull(r.head);
        }
    }
}
