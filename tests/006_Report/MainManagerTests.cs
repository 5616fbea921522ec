using System;
using System.Collections.Generic;
using System.IO;
using Privonex.MainSDK.V2.MyModels.User;
using Report.Bll.BCommons;
using Report.Bll.BLLManager;
using Report.MainReport.Manage;
using Report.Model.Config;
using Xunit;

namespace Tests.ReportMainManager
{
    /// <summary>
    /// The report client's account selection (MainManager.ToSelectAccount): the chosen account
    /// becomes current and is remembered in the report settings file.
    /// </summary>
    [Collection("ReportBll")]
    public class MainManagerTests : IDisposable
    {
        private readonly string mDir;
        private readonly string mOldBase;

        public MainManagerTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "rptmain-" + Guid.NewGuid().ToString("N"));
            mOldBase = ReportConfig.SysBaseFilePath;
            ReportConfig.SysBaseFilePath = mDir;
            AccountManager.GetAccountList = () => new List<ResAccList>
            {
                new ResAccList { Aid = 11, AName = "b" },
                new ResAccList { Aid = 12, AName = "a" },
            };
        }

        public void Dispose()
        {
            AccountManager.GetAccountList = null;
            ReportConfig.SysBaseFilePath = mOldBase;
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        [Fact]
        public void SelectedAccountBecomesCurrentAndIsRemembered_UnknownIdKeepsIt()
        {
            MainManager.ToSelectAccount(12);

            Assert.Equal(12, MainManager.CurrentUser.Aid);
            Assert.Same(MainManager.CurrentUser, BGlobalConfig.CurrentUser);
            Assert.Equal(12, ReportSettingManager.LoadIsSelectSetting());

            MainManager.ToSelectAccount(99);

            Assert.Equal(12, MainManager.CurrentUser.Aid);
            Assert.Equal(12, ReportSettingManager.LoadIsSelectSetting());
        }
    }
}
