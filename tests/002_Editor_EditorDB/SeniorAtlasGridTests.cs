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
    /// The atlas grid's page load (BSeniorAtlas.GridLoadData, the grid's GridLoadData entry) on a
    /// real SQLite file: rows in the order the grid asks, with their plan and unit names; and a region move
    /// (BSeniorAtlas.TaskMove) on the same fixture.
    /// </summary>
    public class SeniorAtlasGridTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;
        private readonly long mPlan;
        private readonly long mGroup;

        public SeniorAtlasGridTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-atlas-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30021", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
            var helper = new DBHelper(mKey);
            var plan = new MPlan { Name = "Spring", PriceRatio = 1.0 };
            BPlan.SetAddDefault(mKey, plan);
            mPlan = plan.UUID;
            Assert.Equal(1, BPlan.Insert(helper.Conn, new List<MPlan> { plan }));
            mGroup = GuidFactory.GetGuid(mKey);
            Assert.Equal(1, BGroup.Insert(helper.Conn, new List<MGroup> { new MGroup { UUID = mGroup, PlanUUID = mPlan, Name = "Roses", Price = 2.0, Tag = ETagType.Add } }));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        private long Atlas(string aTitle)
        {
            var model = new MSeniorAtlas { Title = aTitle, PlanUUID = mPlan, GroupUUID = mGroup, UUID = GuidFactory.GetGuid(mKey), Tag = ETagType.Add };
            Assert.Equal(1, BSeniorAtlas.Insert(new DBHelper(mKey).Conn, new List<MSeniorAtlas> { model }));
            return model.UUID;
        }

        [Fact]
        public void APageLoadsInTheGridsOrderWithPlanAndUnitNames()
        {
            long first = Atlas("First");
            long second = Atlas("Second");

            List<object> page = BSeniorAtlas.GridLoadData(mKey, new List<long> { second, first }, new GridReportFilter { IsShowReport = false }, null);

            var rows = page.Cast<MSeniorAtlas>().ToList();
            Assert.Equal(new[] { second, first }, rows.Select(r => r.UUID));
            Assert.Equal("Second", rows[0].Title);
            Assert.All(rows, r => { Assert.Equal("Spring", r.PName); Assert.Equal("Roses", r.GName); });
        }

        [Fact]
        public void WithReportFiguresShownRowsWithoutReportsStillLoadAndAnEmptyPageLoadsNothing()
        {
            long only = Atlas("Only");
            var filter = new GridReportFilter { IsShowReport = true, StartDate = DateTime.Today.AddDays(-7), EndDate = DateTime.Today };

            List<object> page = BSeniorAtlas.GridLoadData(mKey, new List<long> { only }, filter, null);

            MSeniorAtlas row = Assert.IsType<MSeniorAtlas>(Assert.Single(page));
            Assert.Equal("Spring", row.PName);
            Assert.Equal(0, row.RClick);
            Assert.Empty(BSeniorAtlas.GridLoadData(mKey, new List<long>(), filter, null));
        }

        [Fact]
        public void MovingARegion_KeepsAPublishedSourceRowsPlanAndGroupKeys()
        {
            var source = new MSeniorAtlas { Title = "Published", PlanUUID = mPlan, PlanID = 11, GroupUUID = mGroup, GroupID = 22, UUID = GuidFactory.GetGuid(mKey), Tag = ETagType.Default };
            Assert.Equal(1, BSeniorAtlas.Insert(new DBHelper(mKey).Conn, new List<MSeniorAtlas> { source }));
            var target = new MGroup { UUID = GuidFactory.GetGuid(mKey), ID = 33, PlanUUID = mPlan, PlanID = 11, Name = "Tulips" };

            Assert.True(BSeniorAtlas.TaskMove(new TaskCommand(), mKey, false, mPlan, mGroup, target));

            MSeniorAtlas left = BSeniorAtlas.GetByIndex(new DBHelper(mKey).Conn, source.UUID);
            Assert.Equal(new[] { mPlan, 11L, mGroup, 22L }, new[] { left.PlanUUID, left.PlanID, left.GroupUUID, left.GroupID });
        }
    }
}
