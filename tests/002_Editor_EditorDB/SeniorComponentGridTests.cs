using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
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
    /// Advanced components' grid pages (GridLoadData) on a real SQLite file: a row comes back with its own
    /// tag, local status and texts and its plan and unit names, also with the report figures shown.
    /// </summary>
    public class SeniorComponentGridTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public SeniorComponentGridTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-navigation-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30041", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        private (long Plan, long Group) PlanAndGroup(DBHelper aHelper)
        {
            var plan = new MPlan { Name = "Spring", PriceRatio = 1.0 };
            BPlan.SetAddDefault(mKey, plan);
            Assert.Equal(1, BPlan.Insert(aHelper.Conn, new List<MPlan> { plan }));
            long group = GuidFactory.GetGuid(mKey);
            Assert.Equal(1, BGroup.Insert(aHelper.Conn, new List<MGroup> { new MGroup { UUID = group, PlanUUID = plan.UUID, Name = "Roses", Price = 2.0, Tag = ETagType.Add } }));
            return (plan.UUID, group);
        }

        [Fact]
        public void ANavigationPageRowKeepsItsTagStatusAndTexts()
        {
            var helper = new DBHelper(mKey);
            var (planUuid, group) = PlanAndGroup(helper);
            var row = new MSeniorNavigationSupremacy { UUID = GuidFactory.GetGuid(mKey), PlanUUID = planUuid, GroupUUID = group, Title = "Menu", DescText = "d", TargetUrl1 = "a.com/1", Tag = ETagType.Add, LocalStatus = "[{\"ColumnName\":\"Title\"}]", LastUpdateTime = DateTime.Now };
            Assert.Equal(1, BSeniorNavigationSupremacy.Insert(helper.Conn, new List<MSeniorNavigationSupremacy> { row }));

            List<object> page = BSeniorNavigationSupremacy.GridLoadData(mKey, new List<long> { row.UUID }, new GridReportFilter { IsShowReport = false }, null);

            var read = Assert.IsType<MSeniorNavigationSupremacy>(Assert.Single(page));
            Assert.Equal(ETagType.Add, read.Tag);
            Assert.Equal(row.LocalStatus, read.LocalStatus);
            Assert.Equal("a.com/1", read.TargetUrl1);
            Assert.Equal("Spring", read.PName);
            Assert.Equal("Roses", read.GName);

            var withReport = new GridReportFilter { IsShowReport = true, StartDate = DateTime.Today.AddDays(-7), EndDate = DateTime.Today };
            var reported = Assert.IsType<MSeniorNavigationSupremacy>(Assert.Single(BSeniorNavigationSupremacy.GridLoadData(mKey, new List<long> { row.UUID }, withReport, null)));
            Assert.Equal(ETagType.Add, reported.Tag);
            Assert.Equal("Spring", reported.PName);
            Assert.Equal(0, reported.RClick);
        }

        [Fact]
        public void ASubChainPageWithReportFiguresShownLoadsTheRowAndItsSums()
        {
            var helper = new DBHelper(mKey);
            var (planUuid, group) = PlanAndGroup(helper);
            long uuid = GuidFactory.GetGuid(mKey);
            var row = new MSeniorSubChain { UUID = uuid, PlanUUID = planUuid, GroupUUID = group, Title = "Sub", TargetUrl = "a.com", Tag = ETagType.Add, LocalStatus = "", LastUpdateTime = DateTime.Now };
            Assert.Equal(1, BSeniorSubChain.Insert(helper.Conn, new List<MSeniorSubChain> { row }));

            var filter = new GridReportFilter { IsShowReport = true, StartDate = DateTime.Today.AddDays(-7), EndDate = DateTime.Today };
            var read = Assert.IsType<MSeniorSubChain>(Assert.Single(BSeniorSubChain.GridLoadData(mKey, new List<long> { uuid }, filter, null)));
            Assert.Equal(ETagType.Add, read.Tag);
            Assert.Equal("Roses", read.GName);
            Assert.Equal(0, read.RClick);
        }
    }
}
