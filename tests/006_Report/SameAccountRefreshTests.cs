using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Privonex.MainSDK.V2.MyModels.User;
using Privonex.qh360api.Common;
using Privonex.qh360api.Model.MReportInfo;
using Report.Bll;
using Report.Bll.BLLManager;
using Report.Model.ReportDB;
using Xunit;

namespace Tests.ReportMainManager
{
    /// <summary>
    /// The same-account report's refresh (ReportCommand.RefreshSingeReport, what the screen's
    /// account choice runs): today's rows of each chosen account from the platform, by account id.
    /// </summary>
    [Collection("ReportBll")]
    public class SameAccountRefreshTests : IDisposable
    {
        private readonly string mDir;

        public SameAccountRefreshTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "rptsame-" + Guid.NewGuid().ToString("N"));
            ApiSettings.StoreFolder = Path.Combine(mDir, "platform");
        }

        public void Dispose()
        {
            AccountManager.GetAccountList = null;
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        [Fact]
        public void Refresh_HandsTodaysRowsByAccount_UnknownAccountGetsNone_ThenCallsBack()
        {
            const long account = 36101;
            DateTime today = DateTime.Now.Date;
            LocalStore.Put(account, "accountDaily.pc", new[]
            {
                new reportAccountDailyItem { date = today.AddDays(-1), views = 7, clicks = 7, totalCost = 7 },
                new reportAccountDailyItem { date = today, views = 40, clicks = 4, totalCost = 2.5 },
            });
            AccountManager.GetAccountList = () => new List<ResAccList> { new ResAccList { Aid = account, AName = "acc", AToken = "token" } };
            var keys = new List<DBKey>
            {
                new DBKey { DBType = EDBType.XMage, Key = account.ToString() },
                new DBKey { DBType = EDBType.XMage, Key = "36199" },
            };
            ConcurrentDictionary<long, List<MAccountRpt>> handed = null;
            var done = new ManualResetEventSlim();

            ReportCommand.RefreshSingeReport(keys, d => handed = d, () => done.Set());

            Assert.True(done.Wait(TimeSpan.FromSeconds(30)));
            Assert.NotNull(handed);
            Assert.Equal(new[] { account }, handed.Keys);
            MAccountRpt row = Assert.Single(handed[account]);
            Assert.Equal(today, row.RDate);
            Assert.Equal(40L, row.RImpression);
            Assert.Equal(4L, row.RClick);
            Assert.Equal(2.5, row.RCost);
        }
    }
}
