using System;
using System.Collections.Generic;
using System.Data.Common;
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
    /// The Android multi-link components' grid pages (BSeniorAndroidMulti's and BSeniorAndroidMultiSupremacy's GridLoadData) on a real SQLite file:
    /// rows come back in the caller's order with their plan and unit names, and with the report figures
    /// summed over the chosen days when reports are shown.
    /// </summary>
    public class SeniorAndroidMultiGridTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;
        private readonly long mPlan;
        private readonly long mGroup;

        public SeniorAndroidMultiGridTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-androidmulti-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30071", DBType = EDBType.EditorDB };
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

        private void Insert(string aTable, IEnumerable<KeyValuePair<string, object>> aValues)
        {
            var values = aValues.ToList();
            using (DbCommand insert = new DBHelper(mKey).Conn.CreateCommand())
            {
                insert.CommandText = "INSERT INTO " + aTable + " (" + string.Join(",", values.Select(v => v.Key)) + ") VALUES (" + string.Join(",", values.Select(v => "@" + v.Key)) + ")";
                foreach (var value in values)
                {
                    insert.Parameters.Add(new SQLiteParameter(value.Key, value.Value is Enum ? Convert.ToInt32(value.Value) : value.Value));
                }
                Assert.Equal(1, insert.ExecuteNonQuery());
            }
        }

        private MSeniorAndroidMulti Component(string aTitle, long aID)
        {
            var model = new MSeniorAndroidMulti { Title = aTitle, TargetUrl = "http://a.com/x" };
            BSeniorAndroidMulti.SetAddDefaultBase(mKey, model);
            model.ID = aID;
            model.PlanUUID = mPlan;
            model.GroupUUID = mGroup;
            model.Tag = ETagType.Add;
            var getters = typeof(JW_SeniorAndroidMulti).GetMethods().Where(m => m.Name.StartsWith("SqlGet") && m.GetParameters().Length == 0);
            Insert(JW_SeniorAndroidMulti.TableName, getters.Select(m => new KeyValuePair<string, object>(m.Name.Substring(6), m.Invoke(model, null))));
            return model;
        }

        [Fact]
        public void AGridPageKeepsTheCallersOrderWithPlanAndUnitNamesAndSumsTheShownDaysFigures()
        {
            var first = Component("First", 501);
            var second = Component("Second", 502);
            Insert(JW_SeniorAndroidMultiRpt.TableName, new Dictionary<string, object> { { "ID", 502L }, { "Click", 4L }, { "Cost", 2.0 }, { "Impression", 40L }, { "ReportDate", DateTime.Today } });
            Insert(JW_SeniorAndroidMultiRpt.TableName, new Dictionary<string, object> { { "ID", 502L }, { "Click", 6L }, { "Cost", 3.0 }, { "Impression", 60L }, { "ReportDate", DateTime.Today.AddDays(-1) } });
            Insert(JW_SeniorAndroidMultiRpt.TableName, new Dictionary<string, object> { { "ID", 502L }, { "Click", 90L }, { "Cost", 90.0 }, { "Impression", 900L }, { "ReportDate", DateTime.Today.AddDays(-30) } });
            var order = new List<long> { second.UUID, first.UUID };

            List<object> page = BSeniorAndroidMulti.GridLoadData(mKey, order, new GridReportFilter { IsShowReport = false }, null);

            Assert.Equal(order, page.Cast<MSeniorAndroidMulti>().Select(m => m.UUID).ToList());
            var read = (MSeniorAndroidMulti)page[0];
            Assert.Equal("Second", read.Title);
            Assert.Equal("Spring", read.PName);
            Assert.Equal("Roses", read.GName);

            var withReport = new GridReportFilter { IsShowReport = true, StartDate = DateTime.Today.AddDays(-7), EndDate = DateTime.Today };
            var reported = BSeniorAndroidMulti.GridLoadData(mKey, order, withReport, null).Cast<MSeniorAndroidMulti>().ToList();
            Assert.Equal(order, reported.Select(m => m.UUID).ToList());
            Assert.Equal(10, reported[0].RClick);
            Assert.Equal(100, reported[0].RImpression);
            Assert.Equal(5.0, reported[0].RCost, 3);
            Assert.Equal("Roses", reported[0].GName);
            Assert.Equal(0, reported[1].RClick);
        }
        [Fact]
        public void ASupremacyGridPageHasItsPlanAndUnitNamesAndTheShownDaysSums()
        {
            var row = new MSeniorAndroidMultiSupremacy { UUID = GuidFactory.GetGuid(mKey), ID = 601, PlanUUID = mPlan, GroupUUID = mGroup, Title = "Top", TargetUrl = "http://a.com", Tag = ETagType.Add, LocalStatus = "", LastUpdateTime = DateTime.Now };
            // written through the model's SQL columns: the DAL's own insert names another product's columns
            var getters = typeof(JW_SeniorAndroidMultiSupremacy).GetMethods().Where(m => m.Name.StartsWith("SqlGet") && m.GetParameters().Length == 0);
            Insert(JW_SeniorAndroidMultiSupremacy.TableName, getters.Select(m => new KeyValuePair<string, object>(m.Name.Substring(6), m.Invoke(row, null))));
            Insert(JW_SeniorAndroidMultiSupremacyRpt.TableName, new Dictionary<string, object> { { "ID", 601L }, { "Click", 3L }, { "Cost", 1.5 }, { "Impression", 30L }, { "ReportDate", DateTime.Today } });

            var read = Assert.IsType<MSeniorAndroidMultiSupremacy>(Assert.Single(BSeniorAndroidMultiSupremacy.GridLoadData(mKey, new List<long> { row.UUID }, new GridReportFilter { IsShowReport = false }, null)));
            Assert.Equal("Top", read.Title);
            Assert.Equal("Spring", read.PName);
            Assert.Equal("Roses", read.GName);

            var withReport = new GridReportFilter { IsShowReport = true, StartDate = DateTime.Today.AddDays(-7), EndDate = DateTime.Today };
            var reported = Assert.IsType<MSeniorAndroidMultiSupremacy>(Assert.Single(BSeniorAndroidMultiSupremacy.GridLoadData(mKey, new List<long> { row.UUID }, withReport, null)));
            Assert.Equal("Roses", reported.GName);
            Assert.Equal(3, reported.RClick);
            Assert.Equal(30, reported.RImpression);
        }
        [Fact]
        public void ASingleAppGridPageHasItsPlanAndUnitNamesAndTheShownDaysSums()
        {
            var row = new MSeniorAndroid { Title = "Solo", TargetUrl = "http://a.com" };
            BSeniorAndroid.SetAddDefaultBase(mKey, row);
            row.ID = 701;
            row.PlanUUID = mPlan;
            row.GroupUUID = mGroup;
            row.Tag = ETagType.Add;
            var getters = typeof(JW_SeniorAndroid).GetMethods().Where(m => m.Name.StartsWith("SqlGet") && m.GetParameters().Length == 0);
            Insert(JW_SeniorAndroid.TableName, getters.Select(m => new KeyValuePair<string, object>(m.Name.Substring(6), m.Invoke(row, null))));
            Insert(JW_SeniorAndroidRpt.TableName, new Dictionary<string, object> { { "ID", 701L }, { "Click", 2L }, { "Cost", 1.0 }, { "Impression", 20L }, { "ReportDate", DateTime.Today } });

            var read = Assert.IsType<MSeniorAndroid>(Assert.Single(BSeniorAndroid.GridLoadData(mKey, new List<long> { row.UUID }, new GridReportFilter { IsShowReport = false }, null)));
            Assert.Equal("Solo", read.Title);
            Assert.Equal("Spring", read.PName);
            Assert.Equal("Roses", read.GName);

            var withReport = new GridReportFilter { IsShowReport = true, StartDate = DateTime.Today.AddDays(-7), EndDate = DateTime.Today };
            var reported = Assert.IsType<MSeniorAndroid>(Assert.Single(BSeniorAndroid.GridLoadData(mKey, new List<long> { row.UUID }, withReport, null)));
            Assert.Equal(2, reported.RClick);
            Assert.Equal(20, reported.RImpression);
        }
    }
}
