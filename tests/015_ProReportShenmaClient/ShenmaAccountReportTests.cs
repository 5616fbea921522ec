using System;
using System.Collections.Generic;
using System.IO;
using Editor.Domain.Config;
using Editor.Domain.EditorReport;
using Privonex.shenmaapi;
using Pro.ReportShenmaClient.Common;
using Xunit;

namespace Tests.ReportShenmaClient
{
    /// <summary>
    /// The Shenma account daily report through ReportHelper.GetAccountDaily: the report is asked
    /// for, waited on and downloaded (the API stand-in serves the rows this test stores for the
    /// account), then the tab-separated file is read into daily rows and removed.
    /// </summary>
    public class ShenmaAccountReportTests : IDisposable
    {
        private readonly string mDir;

        public ShenmaAccountReportTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "shenma-report-" + Guid.NewGuid().ToString("N"));
            ApiConfig.StoreFolder = Path.Combine(mDir, "api");
            EditorConfig.DownloadReportPath = Path.Combine(mDir, "download");
            Directory.CreateDirectory(Path.Combine(ApiConfig.StoreFolder, "7001", "reports"));
            File.WriteAllText(Path.Combine(ApiConfig.StoreFolder, "7001", "account.json"), "{\"token\":\"t-7001\"}");
            File.WriteAllLines(Path.Combine(ApiConfig.StoreFolder, "7001", "reports", "2.csv"), new[]
            {
                "日期\t账户\t展现量\t点击量\t消费\t点击率\t平均点击价格",
                "2026-03-01\tacc\t1000\t25\t50.5\t0.025\t2.02",
                "2026-03-02\tacc\t0\t0\t0\t0\t0",
                "2026-03-05\tacc\t400\t8\t12\t0.02\t1.5",
            });
        }

        public void Dispose()
        {
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        [Fact]
        public void TheDaysOfTheAskedRangeAreRead_WithTheirClickRate_AndTheFileIsRemoved()
        {
            List<MAccountDailyRpt> days = new ReportHelper().GetAccountDaily(new ApiHeader(7001, "t-7001", "key", ""), new DateTime(2026, 3, 1), new DateTime(2026, 3, 2));

            Assert.Equal(2, days.Count);
            Assert.Equal(new DateTime(2026, 3, 1), days[0].ReportDate.Date);
            Assert.Equal(1000, days[0].Impression);
            Assert.Equal(25, days[0].Click);
            Assert.Equal(50.5, days[0].Cost);
            Assert.Equal(0.025, days[0].Ctr, 6);
            Assert.Equal(2.02, days[0].Cpc);
            // no impressions: the click rate is 0, not a division by zero
            Assert.Equal(0, days[1].Ctr);
            Assert.Empty(Directory.GetFiles(EditorConfig.DownloadReportPath, "*", SearchOption.AllDirectories));
        }

        [Fact]
        public void AnAccountWhoseTokenIsRefused_GetsNoReport()
        {
            Assert.Null(new ReportHelper().GetAccountDaily(new ApiHeader(7001, "stale", "key", ""), new DateTime(2026, 3, 1), new DateTime(2026, 3, 2)));
        }
    }
}
