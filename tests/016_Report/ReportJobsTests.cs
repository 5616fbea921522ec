using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Linq;
using CsvHelper;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Privonex.MainSDK.V2.MyModels.User;
using Privonex.qh360api.Common;
using Privonex.qh360api.Model.MReportInfo;
using Pro.Common;
using Report.Bll.BLLManager;
using Report.Bll.Export;
using Report.Bll.PlanReport;
using Report.Bll.QuerywordReport;
using Report.Bll.ReportDB;
using Report.Bll.ReportDownload.Report;
using Report.MainReport.Model;
using Report.Model;
using Report.Model.Common;
using Report.Model.Config;
using Report.Model.ReportDB;
using Xunit;

namespace Tests.ReportBll
{
    /// <summary>
    /// The report jobs of one account: a download from the platform (its stand-in's local store)
    /// into the report database, a plan report over that database, and an export of it.
    /// </summary>
    [Collection("ReportBll")]
    public class ReportJobsTests : IDisposable
    {
        private readonly string mDir;
        private readonly List<DBKey> mKeys = new List<DBKey>();

        public ReportJobsTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "rptbll-" + Guid.NewGuid().ToString("N"));
            ReportConfig.DefaultDBFilePath = Path.Combine(mDir, "db");
            ApiSettings.StoreFolder = Path.Combine(mDir, "platform");
        }

        public void Dispose()
        {
            foreach (var key in mKeys) BLLFactory.DBManager.DbCon.CloseConn(key);
            AccountManager.GetAccountList = null;
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        private DBKey Key(EDBType aType, long aAccount)
        {
            var key = new DBKey { DBType = aType, Key = aAccount.ToString() };
            mKeys.Add(key);
            return key;
        }

        private static reportAccountDailyItem Day(DateTime aDate, long aViews, long aClicks, double aCost)
        {
            return new reportAccountDailyItem { date = aDate, views = aViews, clicks = aClicks, totalCost = aCost };
        }

        private static void SignIn(long aAccount)
        {
            AccountManager.GetAccountList = () => new List<ResAccList> { new ResAccList { Aid = aAccount, AName = "acc", AToken = "token" } };
        }

        private static void Download(long aAccount, DateTime aStart, DateTime aEnd)
        {
            var command = new TaskCommand(new DBKey { DBType = EDBType.AccountRpt, Key = aAccount.ToString() }, "download", null);
            new AccountReportManager(command).StartMission(aStart, aEnd);
        }

        [Fact]
        public void AccountDownload_TwoDays_FillsTheReportDatabaseFromThePlatform()
        {
            const long account = 36001;
            DateTime day1 = DateTime.Now.Date.AddDays(-5), day2 = day1.AddDays(1);
            LocalStore.Put(account, "accountDaily.pc", new[] { Day(day1, 100, 5, 12.5), Day(day2, 200, 8, 20.0), Day(day2.AddDays(1), 999, 99, 99.0) });
            LocalStore.Put(account, "accountDaily.mobile", new[] { Day(day1, 50, 2, 3.0) });
            SignIn(account);

            Download(account, day1, day2);

            var key = Key(EDBType.AccountRpt, account);
            List<MAccountRpt> rows = BAccountRpt.GetList(key, null).OrderBy(r => r.RDate).ThenBy(r => r.RType).ToList();
            Assert.Equal(3, rows.Count);   // the day after the range stays on the platform
            Assert.Equal(new[] { day1, day1, day2 }, rows.Select(r => r.RDate));
            Assert.Equal(new[] { DeviceType.mobile, DeviceType.computer, DeviceType.computer }, rows.Select(r => r.RType));
            MAccountRpt pc1 = rows[1];
            Assert.Equal(account, pc1.AccountID);
            Assert.Equal(100L, pc1.RImpression);
            Assert.Equal(5L, pc1.RClick);
            Assert.Equal(12.5, pc1.RCost);
            Assert.Equal(2.5, pc1.RCpc);
            Assert.Equal(5.0 / 100 * MyTools.CtrMultiples, pc1.RCtr);
            // every day of the range is logged for both devices
            var conn = BLLFactory.DBManager.DbCon.GetConn(key);
            Assert.Equal(4L, BLLFactory.ReportDay.ExecuteScalar(conn, "SELECT COUNT(*) FROM [" + MReportDay.TableName + "]"));
        }

        [Fact]
        public void AccountDownload_AgainOrForUnknownAccount_NeverDuplicatesRows()
        {
            const long account = 36002;
            DateTime day1 = DateTime.Now.Date.AddDays(-3);
            LocalStore.Put(account, "accountDaily.pc", new[] { Day(day1, 10, 1, 1.0) });
            SignIn(account);
            Download(account, day1, day1);
            // the platform now has that day's mobile figures too; the day is downloaded again
            LocalStore.Put(account, "accountDaily.mobile", new[] { Day(day1, 30, 3, 2.0) });
            Download(account, day1, day1);
            // an account that is not signed in has no auth header: nothing is fetched or stored
            Download(36999, day1, day1);

            var rows = BAccountRpt.GetList(Key(EDBType.AccountRpt, account), null).OrderBy(r => r.RType).ToList();
            Assert.Equal(new[] { DeviceType.mobile, DeviceType.computer }, rows.Select(r => r.RType));
            Assert.Equal(new[] { 30L, 10L }, rows.Select(r => r.RImpression));
            Assert.False(File.Exists(Path.Combine(ReportConfig.SaveDBPath, "36999", "AccountRpt.db")));
        }

        [Fact]
        public void AccountDownload_EndingToday_StoresTodayUnderTheOpenDate_AndReplacesIt()
        {
            const long account = 36003;
            DateTime today = DateTime.Now.Date, yesterday = today.AddDays(-1);
            LocalStore.Put(account, "accountDaily.pc", new[] { Day(yesterday, 10, 1, 1.0), Day(today, 5, 1, 0.5) });
            SignIn(account);
            Download(account, yesterday, today);
            // today's figures go on changing: the next download of the range replaces today's rows
            LocalStore.Put(account, "accountDaily.mobile", new[] { Day(today, 7, 2, 0.8) });
            Download(account, yesterday, today);

            var rows = BAccountRpt.GetList(Key(EDBType.AccountRpt, account), null).OrderBy(r => r.RDate).ThenBy(r => r.RType).ToList();
            DateTime open = new DateTime(9999, 12, 31);
            Assert.Equal(new[] { yesterday, open, open }, rows.Select(r => r.RDate));
            Assert.Equal(new[] { 10L, 7L, 5L }, rows.Select(r => r.RImpression));
        }

        private static MPlan Plan(long aPlanID, string aName, DateTime aDay, short aType, double aCost, long aImpression, long aClick)
        {
            return new MPlan { PlanID = aPlanID, PlanName = aName, RDate = aDay, RType = aType, RCost = aCost, RImpression = aImpression, RClick = aClick };
        }

        private List<VPlan> PlanReport(long aAccount, DateTime aStart, DateTime aEnd)
        {
            var filter = new BaseReportFileFilter { StartDate = aStart, EndDate = aEnd, IsSingleDay = false, DeviceType = DeviceType.all, AccountName = "acc" };
            return BPlan.GetListData(Key(EDBType.PlanRpt, aAccount), filter, new List<long> { 1, 2 });
        }

        private static readonly DateTime D1 = new DateTime(2026, 3, 1);

        private void StorePlans(long aAccount)
        {
            Assert.Equal(5, BPlan.Insert(Key(EDBType.PlanRpt, aAccount), new List<MPlan>
            {
                Plan(1, "p1", D1, 0, 10.0, 100, 5),
                Plan(1, "p1", D1.AddDays(1), 0, 30.0, 300, 10),
                Plan(1, "p1", D1.AddDays(1), 1, 6.0, 50, 3),
                Plan(2, "p2", D1, 0, 8.0, 400, 4),
                Plan(2, "p2", D1.AddDays(9), 0, 70.0, 700, 7),   // after the range
            }));
        }

        [Fact]
        public void PlanReport_OverARange_GivesTheSumsPerPlan()
        {
            StorePlans(37001);

            List<VPlan> rows = PlanReport(37001, D1, D1.AddDays(1)).OrderBy(r => r.PlanID).ToList();

            Assert.Equal(new[] { 1L, 2L }, rows.Select(r => r.PlanID));
            Assert.Equal(new[] { 46.0, 8.0 }, rows.Select(r => r.RCost));
            Assert.Equal(new[] { 450L, 400L }, rows.Select(r => r.RImpression));
            Assert.Equal(new[] { 18L, 4L }, rows.Select(r => r.RClick));
            Assert.All(rows, r => Assert.Equal("acc", r.VAccountName));
            // no plans asked for: the code's own empty answer, without a query
            Assert.Empty(BPlan.GetListData(Key(EDBType.PlanRpt, 37001), new BaseReportFileFilter(), new List<long>()));
        }

        [Fact]
        public void Export_WritesOneCsvRowPerPlanOfTheReport()
        {
            StorePlans(37002);
            List<VPlan> rows = PlanReport(37002, D1, D1.AddDays(1)).OrderBy(r => r.PlanID).ToList();
            string file = Path.Combine(mDir, "plan.csv");

            using (var writer = new StreamWriter(file))
            using (var csv = new CsvWriter(writer, CultureInfo.InvariantCulture))
            {
                foreach (VPlan row in rows)
                {
                    Assert.True(ExportReport.SaveDataToCSV(new List<string> { row.PlanName, row.RImpression.ToString(), row.RClick.ToString(), row.RCost.ToString(CultureInfo.InvariantCulture) }, csv));
                    csv.NextRecord();
                }
                // no content: nothing written, and false
                Assert.False(ExportReport.SaveDataToCSV(null, csv));
            }

            Assert.Equal(new[] { "p1,450,18,46", "p2,400,4,8" }, File.ReadAllLines(file));
        }

        private static reportQuerywordItem Word(DateTime aDate, string aQueryword, long aViews, long aClicks, double aCost)
        {
            return new reportQuerywordItem { date = aDate, campaignId = 1, campaignName = "p1", groupId = 11, groupName = "g1", creativeId = 111, creativeName = "c1", keyword = "kw", queryword = aQueryword, triggerType = "exact", views = aViews, clicks = aClicks, totalCost = aCost };
        }

        [Fact]
        public void SingleQuerywordDownload_TwoDays_StoresEachDaysTermsOnce()
        {
            const long account = 36004;
            DateTime day1 = DateTime.Now.Date.AddDays(-5), day2 = day1.AddDays(1);
            // the platform lists one term of day 1 twice: it is stored once
            LocalStore.Put(account, "queryword.pc", new[] { Word(day1, "shoes", 100, 4, 10.0), Word(day1, "shoes", 100, 4, 10.0), Word(day2, "boots", 50, 0, 0), Word(day2.AddDays(1), "later", 9, 9, 9) });
            LocalStore.Put(account, "queryword.mobile", new[] { Word(day1, "shoes", 20, 1, 1.5) });
            SignIn(account);

            var command = new TaskCommand(new DBKey { DBType = EDBType.QuerywordRpt, Key = account.ToString() }, "download", null);
            new SingleQuerywordReportManager(command).StartMission(day1, day2);

            var conn = BLLFactory.DBManager.DbCon.GetConn(Key(EDBType.QuerywordRpt, account));
            var rows = new List<(string, DateTime, short, long, double, long)>();
            using (var reader = BLLFactory.SingleQueryword.ExecuteReader(conn, "SELECT Queryword, RDate, RType, RClick, RCpc, RCtr FROM [" + MSingleQueryword.TableName + "] ORDER BY RDate, RType"))
            {
                while (reader.Read())
                    rows.Add((reader.GetString(0), reader.GetDateTime(1).Date, (short)reader.GetInt32(2), reader.GetInt64(3), reader.GetDouble(4), reader.GetInt64(5)));
            }
            Assert.Equal(new[] { ("shoes", day1, (short)DeviceType.mobile), ("shoes", day1, (short)DeviceType.computer), ("boots", day2, (short)DeviceType.computer) },
                rows.Select(r => (r.Item1, r.Item2, r.Item3)));
            Assert.Equal((4L, 2.5, (long)(4.0 / 100 * MyTools.CtrMultiples)), (rows[1].Item4, rows[1].Item5, rows[1].Item6));
            // no clicks: the cost per click is 0, not a division by zero
            Assert.Equal((0.0, 0L), (rows[2].Item5, rows[2].Item6));
            Assert.Equal(2L, BLLFactory.ReportDay.ExecuteScalar(conn, "SELECT COUNT(*) FROM [" + MReportDay.TableName + "]"));
        }

        [Fact]
        public void QuerywordUpdate_ByAnEmptyIdList_ChangesNoRow()
        {
            var key = Key(EDBType.QuerywordRpt, 36005);
            Assert.Equal(2, BQueryword.Insert(key, new List<MQueryword>
            {
                new MQueryword { ReportUuid = "u1", Queryword = "shoes", PlanName = "p1", RStartDate = D1, REndDate = D1 },
                new MQueryword { ReportUuid = "u2", Queryword = "boots", PlanName = "p1", RStartDate = D1, REndDate = D1 },
            }));

            Assert.Equal(0, BQueryword.Update(key, new List<string>(), "changed", "PlanName"));

            var conn = BLLFactory.DBManager.DbCon.GetConn(key);
            Assert.Equal(2L, BLLFactory.ReportDay.ExecuteScalar(conn, "SELECT COUNT(*) FROM [" + MQueryword.TableName + "] WHERE PlanName = 'p1'"));
        }
    }

    /// <summary>
    /// The report database folder (ReportConfig) and the platform store folder are settings of the
    /// whole process, so these tests run on their own, after the tests that run side by side.
    /// </summary>
    [CollectionDefinition("ReportBll", DisableParallelization = true)]
    public class ReportBllCollection
    {
    }
}
