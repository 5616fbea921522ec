using System;
using System.IO;
using System.Linq;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Privonex.MainSDK;
using Privonex.MainSDK.Models;
using Privonex.MainSDK.V2.Api;
using Privonex.MainSDK.V2.Common;
using Privonex.MainSDK.V2.MyEnums;
using Privonex.MainSDK.V2.MyModels.User;
using Privonex.qh360api.Common;
using Privonex.qh360api.Model.MReportInfo;
using Pro.Common;
using Pro.ReportQH360Client;
using Pro.ReportQH360Client.Config;
using Pro.ReportQH360Client.Manager;
using Report.Bll.ReportDB;
using Report.Bll.ReportDownload.Report;
using Report.Model.Config;
using Xunit;

namespace Tests.QH360ReportClient
{
    /// <summary>
    /// The 360 report client's start (App, through AppStart): the session and user that a
    /// signed-in workbench hands over as encrypted arguments.
    /// </summary>
    [Collection("MainSDK session")]
    public class AppStartTests
    {
        [Fact]
        public void ASignedInUsersArgumentsGiveTheManagersTheUserAndSession()
        {
            ResSessionDescript session = StandInService.SignIn("13900000921");
            ApiConfigSet.SetSessionId(session.SessionID, session.Accesstoken);
            ResGetInfo user = new Privonex.MainSDK.Api.UserService().GetInfo().Body;
            AppStart.SetProduct();

            bool taken = AppStart.TakeArguments(new[] { MyEncryptor.Local.MyEncryption(MyJson.SerializeObject(session)), MyEncryptor.Local.MyEncryption(MyJson.SerializeObject(user)) });

            Assert.True(taken);
            Assert.Equal(user.Id, UserManager.CurrrentUser.Id);
            Assert.Equal(session.SessionID, ProductConfig.PlatResSession.SessionID);
            Assert.Equal(session.SessionID, ApiConfigSet.SessionId);
            Assert.Equal(ELogonWayType.EmAccountLogon, ProductConfig.LogonWayType);
        }

        [Fact]
        public void AnEmptyArgumentIsRefusedAndTheManagersSignInStays()
        {
            AppStart.SetProduct();

            Assert.False(AppStart.TakeArguments(new[] { "", "" }));

            Assert.Equal(ELogonWayType.EmIDCardLogon, ProductConfig.LogonWayType);
        }
    
        [Fact]
        public void TheStartHandsTheSignedInUsersAccountsToTheReportDownload()
        {
            const long account = 91401;
            string dir = Path.Combine(Path.GetTempPath(), "qh360-report-start-" + Guid.NewGuid().ToString("N"));
            ReportConfig.DefaultDBFilePath = Path.Combine(dir, "db");
            ApiSettings.StoreFolder = Path.Combine(dir, "platform");
            DateTime day = DateTime.Now.Date.AddDays(-2);
            LocalStore.Put(account, "accountDaily.pc", new[] { new reportAccountDailyItem { date = day, views = 100, clicks = 5, totalCost = 12.5 } });
            ResSessionDescript session = StandInService.SignIn("13900000941");
            ApiConfigSet.SetSessionId(session.SessionID, session.Accesstoken);
            new UserService().AccAdd(new AccAdd { Aid = account, AName = "qh-r", AccessToken = "tok-91401", Plat = EPlatform.QH360, Proid = EProduct.QH360_REPORT });
            AppStart.SetProduct();
            UserManager.UserAccounts.Clear();

            Assert.Equal(EResutStatus.OK, UserManager.InitAccounts().Status);
            new AccountReportManager(new TaskCommand(new DBKey { DBType = EDBType.AccountRpt, Key = account.ToString() }, "download", null)).StartMission(day, day);

            Assert.Equal(100L, BAccountRpt.GetList(new DBKey { DBType = EDBType.AccountRpt, Key = account.ToString() }, null).Single().RImpression);
        }
    }
}
