using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Report.Bll.BLLManager;
using Report.Bll.RegionReport;
using Report.Model;
using Report.Model.Common;
using Report.Model.Config;
using Report.Model.ReportDB;
using Xunit;

namespace Tests.ReportBll
{
    /// <summary>
    /// The province report of an account: its region rows summed per region (over plans, groups
    /// and devices) for a range, or per region and day for a single-day report.
    /// </summary>
    [Collection("ReportBll")]
    public class RegionReportTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public RegionReportTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "rptregion-" + Guid.NewGuid().ToString("N"));
            ReportConfig.DefaultDBFilePath = Path.Combine(mDir, "db");
            mKey = new DBKey { DBType = EDBType.RegionRpt, Key = "38001" };
        }

        public void Dispose()
        {
            BLLFactory.DBManager.DbCon.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        private static readonly DateTime D1 = new DateTime(2026, 4, 1);

        private static MAccountRegion Row(long aRegion, long aPlan, DateTime aDay, short aType, double aCost, long aImpression, long aClick)
        {
            return new MAccountRegion { RegionID = aRegion, RegionName = "r" + aRegion, PlanID = aPlan, PlanName = "p" + aPlan, GroupID = aPlan * 10, GroupName = "g", RDate = aDay, RType = aType, RCost = aCost, RImpression = aImpression, RClick = aClick };
        }

        [Fact]
        public void RegionReport_SumsPerRegion_OverARange_OrPerDayForASingleDayReport()
        {
            Assert.Equal(5, BAccountRegion.Insert(mKey, new List<MAccountRegion>
            {
                Row(11, 1, D1, 0, 10.0, 100, 5),
                Row(11, 2, D1, 0, 5.0, 50, 5),
                Row(11, 1, D1.AddDays(1), 1, 3.0, 30, 2),
                Row(12, 1, D1, 0, 8.0, 80, 4),
                Row(11, 1, D1.AddDays(5), 0, 99.0, 990, 99),   // after the range
            }));
            var filter = new BaseReportFileFilter { StartDate = D1, EndDate = D1.AddDays(1), IsSingleDay = false, DeviceType = DeviceType.all, AccountName = "acc" };

            List<VRegion> range = BAccountRegion.GetListData(mKey, filter, new List<long> { 11, 12 }).OrderBy(r => r.RegionID).ToList();

            Assert.Equal(new[] { 11L, 12L }, range.Select(r => r.RegionID));
            Assert.Equal(new[] { 18.0, 8.0 }, range.Select(r => r.RCost));
            Assert.Equal(new[] { 180L, 80L }, range.Select(r => r.RImpression));
            Assert.Equal(new[] { 12L, 4L }, range.Select(r => r.RClick));
            Assert.Equal(1.5, range[0].RCpc);
            Assert.All(range, r => Assert.Equal(D1.ToShortDateString() + "--" + D1.AddDays(1).ToShortDateString(), r.VDateRange));
            Assert.All(range, r => Assert.Equal("acc", r.VAccountName));

            filter.IsSingleDay = true;
            List<VRegion> days = BAccountRegion.GetListData(mKey, filter, new List<long> { 11 }).OrderBy(r => r.RDate).ToList();

            Assert.Equal(new[] { (D1, 15.0, 10L), (D1.AddDays(1), 3.0, 2L) }, days.Select(r => (r.RDate, r.RCost, r.RClick)));
            Assert.Equal((long)(10.0 / 150 * 10000), days[0].RCtr);
            Assert.Equal(D1.AddDays(1).ToShortDateString(), days[1].VDateRange);
        }
    }
}
