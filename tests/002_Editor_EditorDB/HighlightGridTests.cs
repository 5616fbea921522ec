using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.DalSQLite.Manager;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Report;
using Editor.Domain.EditorDB;
using Xunit;

namespace Tests.EditorDB
{
    /// <summary>
    /// The highlights grid (BHighlight.GridLoadData) on an account database made by DBFileManager:
    /// each row with its plan's and group's names, and in the report view its figures over the
    /// filter's dates.
    /// </summary>
    public class HighlightGridTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public HighlightGridTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-hl-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30005", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        [Fact]
        public void TheGridShowsTwoHighlightsInTheAskedOrderAndTheReportViewSumsTheFilterDays()
        {
            var helper = new DBHelper(mKey);
            var plan = new MPlan { Name = "Plan" };
            BPlan.SetAddDefault(mKey, plan);
            Assert.Equal(1, BPlan.Insert(helper.Conn, new List<MPlan> { plan }));
            long group = GuidFactory.GetGuid(mKey);
            Assert.Equal(1, BGroup.Insert(helper.Conn, new List<MGroup> { new MGroup { UUID = group, PlanUUID = plan.UUID, Name = "Group", Tag = ETagType.Add } }));
            var first = new MHighlight { UUID = GuidFactory.GetGuid(mKey), ID = 11, PlanUUID = plan.UUID, GroupUUID = group, LogoImg = "a.png", LocalStatus = "", Tag = ETagType.Add };
            var second = new MHighlight { UUID = GuidFactory.GetGuid(mKey), ID = 12, PlanUUID = plan.UUID, GroupUUID = group, LogoImg = "b.png", LocalStatus = "", Tag = ETagType.Add };
            Assert.Equal(2, BHighlight.Insert(helper.Conn, new List<MHighlight> { first, second }));
            var day = new DateTime(2020, 7, 27);
            using (var comm = new SQLiteCommand("INSERT INTO " + JW_HighlightRpt.TableName + "(ID,Click,Cost,Impression,Cpc,Ctr,ReportDate,DeviceType,LastUpdateTime) VALUES (@ID,@Click,@Cost,@Impression,0,0,@Day,1,@Day)", (SQLiteConnection)helper.Conn))
            {
                foreach (var row in new[] { (11L, 3L, 6.0, 0), (11L, 1L, 2.0, 1), (11L, 50L, 50.0, 5) })
                {
                    comm.Parameters.Clear();
                    comm.Parameters.AddWithValue("@ID", row.Item1);
                    comm.Parameters.AddWithValue("@Click", row.Item2);
                    comm.Parameters.AddWithValue("@Cost", row.Item3);
                    comm.Parameters.AddWithValue("@Impression", 100);
                    comm.Parameters.AddWithValue("@Day", day.AddDays(row.Item4));
                    comm.ExecuteNonQuery();
                }
            }

            var plain = BHighlight.GridLoadData(mKey, new List<long> { second.UUID, first.UUID }, new GridReportFilter { IsShowReport = false }, null);
            Assert.Equal(new[] { second.UUID, first.UUID }, new[] { ((MHighlight)plain[0]).UUID, ((MHighlight)plain[1]).UUID });
            Assert.Equal("Plan", ((MHighlight)plain[0]).PName);
            Assert.Equal("Group", ((MHighlight)plain[0]).GName);

            var filter = new GridReportFilter { StartDate = day, EndDate = day.AddDays(1), DeviceType = EDeviceType.All, IsShowReport = true };
            var rows = BHighlight.GridLoadData(mKey, new List<long> { first.UUID, second.UUID }, filter, null);
            Assert.Equal(2, rows.Count);
            MHighlight withReport = (MHighlight)rows[0];
            Assert.Equal(first.UUID, withReport.UUID);
            Assert.Equal(4, withReport.RClick);
            Assert.Equal(200, withReport.RImpression);
            Assert.Equal(2.0, withReport.RCpc);
            Assert.Equal(0, ((MHighlight)rows[1]).RClick);
        }
    }
}
