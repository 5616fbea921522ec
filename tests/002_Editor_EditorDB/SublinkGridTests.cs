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
    /// The sublinks grid (BSublink.EditBackupList's GridLoadData) on an account database made by DBFileManager:
    /// each row with its plan's and group's names, and in the report view its figures over the
    /// filter's dates.
    /// </summary>
    public class SublinkGridTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public SublinkGridTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-sl-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30025", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        [Fact]
        public void TheGridShowsTwoSublinksInTheAskedOrderAndTheReportViewSumsTheFilterDays()
        {
            var helper = new DBHelper(mKey);
            var plan = new MPlan { Name = "Plan" };
            BPlan.SetAddDefault(mKey, plan);
            Assert.Equal(1, BPlan.Insert(helper.Conn, new List<MPlan> { plan }));
            long group = GuidFactory.GetGuid(mKey);
            Assert.Equal(1, BGroup.Insert(helper.Conn, new List<MGroup> { new MGroup { UUID = group, PlanUUID = plan.UUID, Name = "Group", Tag = ETagType.Add } }));
            var first = new MSublink { UUID = GuidFactory.GetGuid(mKey), ID = 11, PlanUUID = plan.UUID, GroupUUID = group, Desc = "a", DescUrl = "http://a.com/a", LocalStatus = "", Tag = ETagType.Add };
            var second = new MSublink { UUID = GuidFactory.GetGuid(mKey), ID = 12, PlanUUID = plan.UUID, GroupUUID = group, Desc = "b", DescUrl = "http://a.com/b", LocalStatus = "", Tag = ETagType.Add };
            Assert.Equal(2, BSublink.Insert(helper.Conn, new List<MSublink> { first, second }));
            var day = new DateTime(2020, 7, 27);
            using (var comm = new SQLiteCommand("INSERT INTO " + JW_SublinkRpt.TableName + "(ID,Click,Cost,Impression,Cpc,Ctr,ReportDate,DeviceType,LastUpdateTime) VALUES (@ID,@Click,@Cost,@Impression,0,0,@Day,1,@Day)", (SQLiteConnection)helper.Conn))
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

            var plain = BSublink.GridLoadData(mKey, new List<long> { second.UUID, first.UUID }, new GridReportFilter { IsShowReport = false }, null);
            Assert.Equal(new[] { second.UUID, first.UUID }, new[] { ((MSublink)plain[0]).UUID, ((MSublink)plain[1]).UUID });
            Assert.Equal("Plan", ((MSublink)plain[0]).PName);
            Assert.Equal("Group", ((MSublink)plain[0]).GName);

            var filter = new GridReportFilter { StartDate = day, EndDate = day.AddDays(1), DeviceType = EDeviceType.All, IsShowReport = true };
            var rows = BSublink.GridLoadData(mKey, new List<long> { first.UUID, second.UUID }, filter, null);
            Assert.Equal(2, rows.Count);
            MSublink withReport = (MSublink)rows[0];
            Assert.Equal(first.UUID, withReport.UUID);
            Assert.Equal(4, withReport.RClick);
            Assert.Equal(200, withReport.RImpression);
            Assert.Equal(2.0, withReport.RCpc);
            Assert.Equal(0, ((MSublink)rows[1]).RClick);
        }
    }
}
