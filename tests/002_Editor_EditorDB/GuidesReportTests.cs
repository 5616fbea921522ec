using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Report;
using Editor.DalSQLite.Manager;
using Editor.Domain.EditorDB;
using Xunit;

namespace Tests.EditorDB
{
    /// <summary>
    /// The guides and sublink report rows in an account database made by DBFileManager, as the report
    /// download writes them (BGuidesRpt.Replace) and the grid reads one back (GetByIndex).
    /// </summary>
    public class GuidesReportTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public GuidesReportTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-gr-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30003", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        [Fact]
        public void OneItemOnTwoDaysIsReadBackByItsDay()
        {
            var helper = new DBHelper(mKey);
            var first = new DateTime(2020, 7, 27);
            var second = new DateTime(2020, 7, 28);

            Assert.Equal(2, BGuidesRpt.Replace(helper.Conn, new List<MGuidesRpt>
            {
                new MGuidesRpt { ID = 5, ReportDate = first, DeviceType = EDeviceType.PC, Click = 3, LastUpdateTime = second },
                new MGuidesRpt { ID = 5, ReportDate = second, DeviceType = EDeviceType.PC, Click = 8, LastUpdateTime = second },
            }));
            MGuidesRpt read = BGuidesRpt.GetByIndex(helper.Conn, 5, second, EDeviceType.PC);
            Assert.Equal(8, read.Click);
            Assert.Equal(second, read.LastUpdateTime);
            Assert.Equal(3, BGuidesRpt.GetByIndex(helper.Conn, 5, first, EDeviceType.PC).Click);
            Assert.Null(BGuidesRpt.GetByIndex(helper.Conn, 5, second, EDeviceType.Mobile));

            Assert.Equal(2, BSublinkRpt.Replace(helper.Conn, new List<MSublinkRpt>
            {
                new MSublinkRpt { ID = 7, ReportDate = first, DeviceType = EDeviceType.PC, Click = 2, LastUpdateTime = second },
                new MSublinkRpt { ID = 7, ReportDate = second, DeviceType = EDeviceType.PC, Click = 6, LastUpdateTime = second },
            }));
            Assert.Equal(6, BSublinkRpt.GetByIndex(helper.Conn, 7, second, EDeviceType.PC).Click);
        }

        [Fact]
        public void TheGuidesGridShowsAGuideWithItsPlanAndItsReportSums()
        {
            var helper = new DBHelper(mKey);
            var plan = new MPlan { Name = "Plan" };
            BPlan.SetAddDefault(mKey, plan);
            Assert.Equal(1, BPlan.Insert(helper.Conn, new List<MPlan> { plan }));
            long group = GuidFactory.GetGuid(mKey);
            Assert.Equal(1, BGroup.Insert(helper.Conn, new List<MGroup> { new MGroup { UUID = group, PlanUUID = plan.UUID, Name = "Group", Tag = ETagType.Add } }));
            var guide = new MGuides { Title1 = "Title" };
            BGuides.SetAddDefault(mKey, guide);
            guide.ID = 9;
            guide.PlanUUID = plan.UUID;
            guide.GroupUUID = group;
            Assert.Equal(1, BGuides.Replace(helper.Conn, new List<MGuides> { guide }));
            var day = new DateTime(2020, 7, 27);
            Assert.Equal(3, BGuidesRpt.Replace(helper.Conn, new List<MGuidesRpt>
            {
                new MGuidesRpt { ID = 9, ReportDate = day, DeviceType = EDeviceType.PC, Click = 3, Impression = 100, Cost = 6, LastUpdateTime = day },
                new MGuidesRpt { ID = 9, ReportDate = day.AddDays(1), DeviceType = EDeviceType.PC, Click = 1, Impression = 100, Cost = 2, LastUpdateTime = day },
                new MGuidesRpt { ID = 9, ReportDate = day.AddDays(5), DeviceType = EDeviceType.PC, Click = 50, Impression = 100, Cost = 50, LastUpdateTime = day },
            }));

            var filter = new GridReportFilter { StartDate = day, EndDate = day.AddDays(1), DeviceType = EDeviceType.All, IsShowReport = true };
            var rows = BGuides.GridLoadData(mKey, new List<long> { guide.UUID }, filter, null);

            MGuides row = Assert.IsType<MGuides>(Assert.Single(rows));
            Assert.Equal("Plan", row.PName);
            Assert.Equal("Group", row.GName);
            Assert.Equal(4, row.RClick);
            Assert.Equal(200, row.RImpression);
            Assert.Equal(2.0, row.RCpc);
        }
    }
}
