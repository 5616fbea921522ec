using System;
using System.Collections.Generic;
using System.IO;
using AccountSync;
using Editor.BLL.Factory;
using Editor.BLL.Online.Download.DownloadQuality;
using Editor.DalSQLite.Manager;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Privonex.MainSDK.V2;
using Privonex.MainSDK.V2.Api;
using Privonex.MainSDK.V2.Common;
using Privonex.MainSDK.V2.MyEnums;
using Privonex.MainSDK.V2.MyModels.User;
using Privonex.qh360api.Common;
using Pro.Common;
using Pro.EditorQH360Enterprise;
using Pro.EditorQH360Enterprise.Config;
using Pro.EditorQH360Enterprise.Manager;
using Xunit;

namespace Tests.QH360Editor
{
    /// <summary>
    /// The 360 editor's start (App, through AppStart): the session and user that a signed-in
    /// workbench hands over as encrypted arguments.
    /// </summary>
    [Collection("MainSDK session")]
    public class AppStartTests
    {
        [Fact]
        public void ASignedInUsersArgumentsGiveTheManagersTheUserAndSession()
        {
            ResSessionDescript session = StandInService.SignIn("13900000911");
            ApiConfigSet.SetSessionId(session.SessionID, session.Accesstoken);
            MUserCache user = new UserService().GetUser().body;
            AppStart.SetProduct();

            bool taken = AppStart.TakeArguments(new[] { MyEncryptor.Local.MyEncryption(MyJson.SerializeObject(session)), MyEncryptor.Local.MyEncryption(MyJson.SerializeObject(user)) });

            Assert.True(taken);
            Assert.Equal(user.Uid, UserManager.CurrrentUser.Uid);
            Assert.Equal(session.SessionID, ProductConfig.PlatResSession.SessionID);
            Assert.Equal(session.SessionID, ApiConfigSet.SessionId);
            Assert.Equal(ELogonWayType.Script, ProductConfig.LogonWayType);
        }

        [Fact]
        public void AnEmptyArgumentIsRefusedAndTheSignInWindowsStay()
        {
            AppStart.SetProduct();

            Assert.False(AppStart.TakeArguments(new[] { "", "" }));

            Assert.Equal(ELogonWayType.Unified, ProductConfig.LogonWayType);
        }
    
        [Fact]
        public void TheStartHandsTheSignedInUsersAccountsToTheEditorsDownloads()
        {
            const long account = 90931;
            string dir = Path.Combine(Path.GetTempPath(), "qh360-start-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = dir;
            ApiSettings.StoreFolder = Path.Combine(dir, "platform");
            var key = new DBKey { Key = account.ToString(), DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(key, false));
            ResSessionDescript session = StandInService.SignIn("13900000931");
            ApiConfigSet.SetSessionId(session.SessionID, session.Accesstoken);
            AppStart.SetProduct();
            AccountSyncHelper.AddAccount(new AccAdd { Aid = account, AName = "qh-c", AccessToken = "tok-90931", Plat = EPlatform.QH360, Proid = EProduct.QH360_ALL });
            UserManager.UserAccounts.Clear();

            Assert.Equal(ResutStatus.Succ, UserManager.InitAccounts().status);
            var helper = new DBHelper(key);
            bool downloaded = new DownloadQualityFengWu(new TaskCommand { Key = key }, helper.Conn, null, new List<long> { 11 }, null).Download();

            DalFactory.DBManager.DBConn.CloseConn(key);
            Assert.True(downloaded);
        }

        [Fact]
        public void ASecondAccountInitialisationListsEachAccountOnce()
        {
            DBFileManager.DBFolder = Path.Combine(Path.GetTempPath(), "qh360-start-" + Guid.NewGuid().ToString("N"));
            ResSessionDescript session = StandInService.SignIn("13900000941");
            ApiConfigSet.SetSessionId(session.SessionID, session.Accesstoken);
            AppStart.SetProduct();
            AccountSyncHelper.AddAccount(new AccAdd { Aid = 90941, AName = "qh-d", Plat = EPlatform.QH360, Proid = EProduct.QH360_ALL });

            Assert.Equal(ResutStatus.Succ, UserManager.InitAccounts().status);
            Assert.Equal(ResutStatus.Succ, UserManager.InitAccounts().status);

            Assert.Single(UserManager.UserAccounts, a => a.Aid == 90941);
        }
    }
}
