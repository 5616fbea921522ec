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
    /// The navigation component's grid page (BSeniorNavigationSupremacy.GridLoadData) on a real SQLite
    /// file: a row comes back with its own tag, local status and texts and its plan and unit names.
    /// </summary>
    public class SeniorNavigationGridTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public SeniorNavigationGridTests()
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

        [Fact]
        public void APageRowKeepsItsTagStatusAndTexts()
        {
            var helper = new DBHelper(mKey);
            var plan = new MPlan { Name = "Spring", PriceRatio = 1.0 };
            BPlan.SetAddDefault(mKey, plan);
            Assert.Equal(1, BPlan.Insert(helper.Conn, new List<MPlan> { plan }));
            long group = GuidFactory.GetGuid(mKey);
            Assert.Equal(1, BGroup.Insert(helper.Conn, new List<MGroup> { new MGroup { UUID = group, PlanUUID = plan.UUID, Name = "Roses", Price = 2.0, Tag = ETagType.Add } }));
            var row = new MSeniorNavigationSupremacy { UUID = GuidFactory.GetGuid(mKey), PlanUUID = plan.UUID, GroupUUID = group, Title = "Menu", DescText = "d", TargetUrl1 = "a.com/1", Tag = ETagType.Add, LocalStatus = "[{\"ColumnName\":\"Title\"}]", LastUpdateTime = DateTime.Now };
            Assert.Equal(1, BSeniorNavigationSupremacy.Insert(helper.Conn, new List<MSeniorNavigationSupremacy> { row }));

            List<object> page = BSeniorNavigationSupremacy.GridLoadData(mKey, new List<long> { row.UUID }, new GridReportFilter { IsShowReport = false }, null);

            var read = Assert.IsType<MSeniorNavigationSupremacy>(Assert.Single(page));
            Assert.Equal(ETagType.Add, read.Tag);
            Assert.Equal(row.LocalStatus, read.LocalStatus);
            Assert.Equal("a.com/1", read.TargetUrl1);
            Assert.Equal("Spring", read.PName);
            Assert.Equal("Roses", read.GName);
        }
    }
}
