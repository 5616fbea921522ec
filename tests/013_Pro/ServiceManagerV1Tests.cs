using System.Collections.Generic;
using Privonex.MainSDK;
using Privonex.MainSDK.Models;
using Privonex.MainSDK.V2.Api;
using Privonex.MainSDK.V2.Common;
using Privonex.MainSDK.V2.MyEnums;
using Pro.EditorSogouEnterprise.Manager;
using Xunit;

namespace Tests.SogouEditor
{
    /// <summary>
    /// The Sogou shell's first-version service manager (ServiceManagerV1) binds and lists the
    /// signed-in user's Sogou accounts and reads the product permissions, turning every refusal
    /// into Error with the server's first failure.
    /// </summary>
    [Collection("MainSDK session")]
    public class ServiceManagerV1Tests
    {
        private static void SignIn(string mobile)
        {
            ResSessionDescript session = StandInService.SignIn(mobile);
            ApiConfigSet.SetSessionId(session.SessionID, session.Accesstoken);
        }

        [Fact]
        public void ABoundSogouAccountIsListedForTheUser()
        {
            SignIn("13700001301");

            Result<ResGetAccList> added = ServiceManagerV1.AddAccount(new UserAccAdd { AccID = 130101, AccName = "sg-a", Platform = EPlatform.Sogou, ProType = EProduct.standardtimeedit });
            Result<List<ResGetAccList>> list = ServiceManagerV1.GetAccounts();
            Result<ResGetInfo> user = ServiceManagerV1.GetUserInfo();

            Assert.Equal(EResutStatus.Success, added.Status);
            Assert.Equal(130101, added.Body.AccID);
            Assert.Contains(list.Body, a => a.AccID == 130101 && a.AccName == "sg-a");
            Assert.Equal("13700001301", user.Body.Mobile);
        }

        [Fact]
        public void AnUnpaidProductsPermissionHasExpired()
        {
            SignIn("13700001302");

            Result<List<ResPermissions>> pers = ServiceManagerV1.GetPermissions(EProduct.standardtimeedit);

            Assert.Equal(EResutStatus.Success, pers.Status);
            Assert.Equal(EPerType.Deadline, Assert.Single(pers.Body).PerType);
        }

        [Fact]
        public void ARefusalBecomesErrorWithTheServersCodeAndText()
        {
            SignIn("13700001303");

            Result<object> edit = ServiceManagerV1.EditAccount(new UserAccEdit { AccID = 130399, AccName = "none" });

            Assert.Equal(EResutStatus.Error, edit.Status);
            Assert.Equal(404, edit.Header.Falures[0].Code);
            Assert.Equal("no such account", edit.Header.Falures[0].Mess);
        }

        [Fact]
        public void AnAccountPastTheLimitIsRefusedWithTheServersCode()
        {
            SignIn("13700001304");
            for (int i = 0; i < StandInService.DefaultAccountLimit; i++)
            {
                ServiceManagerV1.AddAccount(new UserAccAdd { AccID = 130400 + i, Platform = EPlatform.Sogou, ProType = EProduct.standardtimeedit });
            }

            Result<ResGetAccList> refused = ServiceManagerV1.AddAccount(new UserAccAdd { AccID = 130499, Platform = EPlatform.Sogou, ProType = EProduct.standardtimeedit });

            Assert.Equal(EResutStatus.Error, refused.Status);
            Assert.Equal(StandInService.AccountLimitCode, refused.Header.Falures[0].Code);
        }
    }
}
