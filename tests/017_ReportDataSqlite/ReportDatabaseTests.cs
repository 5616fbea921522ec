using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Report.DataSqlite.Manager;
using Report.DataSqlite.ReportDB.Base;
using Report.Model;
using Report.Model.Common;
using Report.Model.CommonEnum;
using Report.Model.Config;
using Report.Model.ReportDB;
using Xunit;

namespace Tests.ReportDataSqlite
{
    /// <summary>
    /// The report database of one account on a real SQLite file: rows stored through the table
    /// classes' own insert/replace commands and read back through their select commands.
    /// </summary>
    public class ReportDatabaseTests : IDisposable
    {
        private readonly string mDir;
        private readonly List<SQLiteConnection> mConns = new List<SQLiteConnection>();

        public ReportDatabaseTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "rptdb-" + Guid.NewGuid().ToString("N"));
            ReportConfig.DefaultDBFilePath = mDir;
        }

        public void Dispose()
        {
            foreach (var c in mConns) c.Dispose();
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        private DbConnection Open(DBKey aKey)
        {
            Assert.True(DBFileManager.InitDatabase(aKey));
            var conn = new SQLiteConnection("Data Source=" + DBFileManager.GetDatabasePath(aKey));
            conn.Open();
            mConns.Add(conn);
            return conn;
        }

        private static MPlan Plan(long aPlanID, string aName, DateTime aDay, double aCost, long aImpression, long aClick)
        {
            var m = new MPlan();
            m.Create();
            m.PlanID = aPlanID; m.PlanName = aName; m.RDate = aDay; m.RType = 0;
            m.RCost = aCost; m.RImpression = aImpression; m.RClick = aClick;
            return m;
        }

        private static MKeyword Keyword(long aPlanID, long aKeywordID, string aName, DateTime aDay, double aCost, long aClick)
        {
            var m = new MKeyword();
            m.PlanID = aPlanID; m.PlanName = "plan" + aPlanID; m.GroupID = 1; m.GroupName = "g";
            m.KeywordID = aKeywordID; m.KeywordName = aName; m.RDate = aDay; m.RType = 0;
            m.RCost = aCost; m.RImpression = aClick * 10; m.RClick = aClick;
            return m;
        }

        private static void StorePlans(DbConnection aConn, params MPlan[] aRows)
        {
            var dao = new DPlan();
            DbCommand comm = dao.GetInsertCommand(aConn);
            foreach (var m in aRows)
            {
                dao.SetParameter(comm, m);
                Assert.Equal(1, dao.ExecuteNonQuery(comm));
            }
        }

        /// <summary>Reads the rows of a select into MPlan the way the report logic does (BPlan.ReaderToModel).</summary>
        private static List<MPlan> ReadPlans(DPlan aDao, DbCommand aComm)
        {
            var list = new List<MPlan>();
            using (DbDataReader reader = aDao.ExecuteReader(aComm))
            {
                while (reader.Read())
                {
                    var m = new MPlan();
                    m.SetID(reader["id"]);
                    m.SetPlanID(reader["PlanID"]);
                    m.SetPlanName(reader["PlanName"]);
                    m.SetRDate(reader["RDate"]);
                    m.SetRType(reader["RType"]);
                    m.SetRCost(reader["RCost"]);
                    m.SetRImpression(reader["RImpression"]);
                    m.SetRClick(reader["RClick"]);
                    m.SetRCtr(reader["RCtr"]);
                    m.SetRCpc(reader["RCpc"]);
                    list.Add(m);
                }
            }
            return list;
        }

        private static readonly DateTime D1 = new DateTime(2026, 3, 1);

        private static BaseReportFileFilter Range(DateTime aStart, DateTime aEnd, bool aSingleDay)
        {
            return new BaseReportFileFilter { StartDate = aStart, EndDate = aEnd, IsSingleDay = aSingleDay, DeviceType = DeviceType.all };
        }

        [Fact]
        public void CreateOrOpen_MakesTheAccountFileOnceAndKeepsItsRows()
        {
            var key = new DBKey { DBType = EDBType.PlanRpt, Key = "1001" };
            DbConnection conn = Open(key);
            Assert.Equal(Path.Combine(mDir, "Report", "1001", "PlanRpt.db"), DBFileManager.GetDatabasePath(key));
            StorePlans(conn, Plan(7, "p7", D1, 1.5, 10, 1));

            // a second open of the same account finds the file and leaves its rows
            Assert.True(DBFileManager.InitDatabase(key));
            Assert.Equal(7L, new DPlan().GetMax(conn, "PlanID"));
            Assert.Equal("0.0.0.54", new DPlan().ExecuteScalar(conn, "SELECT Version FROM TableVersion"));
        }

        [Fact]
        public void PlanRows_OnePlanForARange_SummedByDay_SortedByCost()
        {
            DbConnection conn = Open(new DBKey { DBType = EDBType.PlanRpt, Key = "2001" });
            StorePlans(conn,
                Plan(1, "p1", D1, 10.0, 100, 5),
                Plan(1, "p1", D1.AddDays(1), 30.0, 300, 10),
                Plan(1, "p1", D1.AddDays(2), 20.0, 200, 4),
                Plan(1, "p1", D1.AddDays(3), 99.0, 900, 9),   // after the range
                Plan(2, "p2", D1.AddDays(1), 50.0, 500, 25)); // another plan
            // the same plan and day on the other device type: summed into that day
            var mobile = Plan(1, "p1", D1.AddDays(2), 5.0, 50, 1); mobile.RType = 1;
            StorePlans(conn, mobile);

            var dao = new DPlan();
            var sorts = new List<SqlSort> { new SqlSort { ColumnName = "RCost", Order = ESqlOrder.Desc } };
            DbCommand comm = dao.GetSelectSingleCommand(conn, Range(D1, D1.AddDays(2), true), new List<long> { 1 }, null, sorts, null);
            List<MPlan> rows = ReadPlans(dao, comm);

            Assert.Equal(new[] { D1.AddDays(1), D1.AddDays(2), D1 }, rows.ConvertAll(r => r.RDate));
            Assert.Equal(new[] { 30.0, 25.0, 10.0 }, rows.ConvertAll(r => r.RCost));
            Assert.All(rows, r => Assert.Equal(1L, r.PlanID));
            MPlan day3 = rows[1];
            Assert.Equal(250L, day3.RImpression);
            Assert.Equal(5L, day3.RClick);
            Assert.Equal(200L, day3.RCtr);          // 5 / 250 = 2%, kept times CtrMultiples
            Assert.Equal(5.0, day3.RCpc);
        }

        [Fact]
        public void PlanRows_WholeRange_OneSummedRowPerPlan_SortedByCost()
        {
            DbConnection conn = Open(new DBKey { DBType = EDBType.PlanRpt, Key = "2002" });
            StorePlans(conn,
                Plan(1, "p1", D1, 10.0, 100, 5),
                Plan(1, "p1", D1.AddDays(1), 30.0, 300, 10),
                Plan(2, "p2", D1.AddDays(1), 35.0, 500, 25),
                Plan(3, "p3", D1.AddDays(5), 80.0, 500, 25)); // outside the range

            var dao = new DPlan();
            var sorts = new List<SqlSort> { new SqlSort { ColumnName = "RCost", Order = ESqlOrder.Desc } };
            List<MPlan> rows = ReadPlans(dao, dao.GetSelectSingleCommand(conn, Range(D1, D1.AddDays(1), false), null, null, sorts, null));

            Assert.Equal(new[] { 1L, 2L }, rows.ConvertAll(r => r.PlanID));
            Assert.Equal(new[] { 40.0, 35.0 }, rows.ConvertAll(r => r.RCost));
            Assert.Equal(15L, rows[0].RClick);
        }

        [Fact]
        public void PlanRows_EmptyOrBackwardRange_GiveNoRows()
        {
            DbConnection conn = Open(new DBKey { DBType = EDBType.PlanRpt, Key = "2003" });
            StorePlans(conn, Plan(1, "p1", D1, 10.0, 100, 5));
            var dao = new DPlan();

            Assert.Empty(ReadPlans(dao, dao.GetSelectSingleCommand(conn, Range(D1.AddDays(10), D1.AddDays(12), true), new List<long> { 1 }, null, null, null)));
            // StartDate after EndDate is not swapped: nothing lies between them
            Assert.Empty(ReadPlans(dao, dao.GetSelectSingleCommand(conn, Range(D1.AddDays(1), D1, false), null, null, null, null)));
        }

        [Fact]
        public void PlanRows_ReplaceOverwritesTheSameDay_InsertDoesNot()
        {
            DbConnection conn = Open(new DBKey { DBType = EDBType.PlanRpt, Key = "2004" });
            StorePlans(conn, Plan(1, "p1", D1, 10.0, 100, 5));
            var dao = new DPlan();

            // a second download of the same plan and day replaces the row
            DbCommand replace = dao.GetReplaceCommand(conn);
            dao.SetParameter(replace, Plan(1, "p1 renamed", D1, 12.0, 120, 6));
            Assert.Equal(1, dao.ExecuteNonQuery(replace));
            // a plain insert of that day again breaks the unique day key
            DbCommand insert = dao.GetInsertCommand(conn);
            dao.SetParameter(insert, Plan(1, "p1", D1, 1.0, 1, 1));
            Assert.Throws<SQLiteException>(() => dao.ExecuteNonQuery(insert));

            var where = new List<SqlWhere> { dao.GetWhereEqual(ESqlConnectionSign.And, "PlanID", 1L) };
            List<MPlan> rows = ReadPlans(dao, dao.GetSelectCommand(conn, where, null, null));
            Assert.Single(rows);
            Assert.Equal("p1 renamed", rows[0].PlanName);
            Assert.Equal(12.0, rows[0].RCost);
        }

        [Fact]
        public void PlanRows_TwoDateRangesOnOneColumn_EachKeepsItsOwnDays()
        {
            DbConnection conn = Open(new DBKey { DBType = EDBType.PlanRpt, Key = "2005" });
            StorePlans(conn, Plan(1, "p1", D1, 1.0, 10, 1), Plan(2, "p2", D1.AddDays(3), 2.0, 20, 2), Plan(3, "p3", D1.AddDays(6), 3.0, 30, 3));
            var dao = new DPlan();

            // the first week's first day or its last day
            var where = new List<SqlWhere> {
                dao.GetWhereBetweenAnd(ESqlConnectionSign.And, "RDate", D1, D1),
                dao.GetWhereBetweenAnd(ESqlConnectionSign.OR, "RDate", D1.AddDays(6), D1.AddDays(6)) };
            var sorts = new List<SqlSort> { new SqlSort { ColumnName = "PlanID", Order = ESqlOrder.Asc } };
            List<MPlan> rows = ReadPlans(dao, dao.GetSelectCommand(conn, where, sorts, null));
            Assert.Equal(new[] { 1L, 3L }, rows.ConvertAll(r => r.PlanID));
        }

        [Fact]
        public void KeywordRows_FilteredByPlanAndName_SummedAndSortedByCost()
        {
            DbConnection conn = Open(new DBKey { DBType = EDBType.KeywordRpt, Key = "3001" });
            var dao = new DKeyword();
            DbCommand comm = dao.GetInsertCommand(conn);
            foreach (var m in new[] {
                Keyword(1, 11, "red shoes", D1, 3.0, 3), Keyword(1, 11, "red shoes", D1.AddDays(1), 4.0, 2),
                Keyword(1, 12, "blue shoes", D1, 9.0, 1), Keyword(1, 13, "red hats", D1, 1.0, 1),
                Keyword(2, 21, "red shoes", D1, 50.0, 5) })
            {
                dao.SetParameter(comm, m);
                Assert.Equal(1, dao.ExecuteNonQuery(comm));
            }

            var where = new List<SqlWhere> {
                dao.GetWhereEqual(ESqlConnectionSign.And, "PlanID", 1L),
                dao.GetWhereLike(ESqlConnectionSign.And, "KeywordName", " shoes "),
                dao.GetWhereNotContain(ESqlConnectionSign.And, "KeywordID", new List<long> { 99 }) };
            var sorts = new List<SqlSort> { new SqlSort { ColumnName = "RCost", Order = ESqlOrder.Desc } };
            var rows = new List<(long id, double cost, long click)>();
            using (DbDataReader r = dao.ExecuteReader(dao.GetSelectSingleCommand(conn, Range(D1, D1.AddDays(1), false), null, where, sorts, null)))
            {
                while (r.Read())
                    rows.Add(((long)r["KeywordID"], (double)r["RCost"], (long)r["RClick"]));
            }
            Assert.Equal(new[] { (12L, 9.0, 1L), (11L, 7.0, 5L) }, rows);
        }

        [Fact]
        public void SublinkRows_RangeIncludesItsLastDay_AndReadsTheSums()
        {
            DbConnection conn = Open(new DBKey { DBType = EDBType.SublinkRpt, Key = "5001" });
            var dao = new DSublink();
            DbCommand comm = dao.GetInsertCommand(conn);
            foreach (var day in new[] { 0, 1, 2, 3 })
            {
                var m = new MSublinkRpt { ID = day + 1, SublinkID = 8, Description = "s8", PlanID = 1, GroupID = 2, RDate = D1.AddDays(day), RCost = 1.0 + day, RImpression = 100, RClick = 2 };
                dao.SetParameter(comm, m);
                dao.SetParameter(comm, m, "ID");        // the insert names ID; SetParameter(m) leaves it to the caller
                Assert.Equal(1, dao.ExecuteNonQuery(comm));
            }

            using (DbDataReader r = dao.ExecuteReader(dao.GetSelectSingleCommand(conn, Range(D1.AddDays(1), D1.AddDays(3), false), new List<long> { 8 }, null, null, null)))
            {
                Assert.True(r.Read());
                Assert.Equal(9.0, r["RCost"]);           // days 2, 3 and 4: 2 + 3 + 4
                Assert.Equal(6L, r["RClick"]);
                Assert.Equal(8L, r["SublinkID"]);
                Assert.False(r.Read());
            }
        }

        [Fact]
        public void SublinkRows_GroupedAndSorted_OneRowPerSublinkInSortOrder()
        {
            DbConnection conn = Open(new DBKey { DBType = EDBType.SublinkRpt, Key = "5002" });
            var dao = new DSublink();
            DbCommand comm = dao.GetInsertCommand(conn);
            foreach (var (id, sublink, day) in new[] { (1, 8L, 0), (2, 8L, 1), (3, 9L, 0) })
            {
                var m = new MSublinkRpt { ID = id, SublinkID = sublink, Description = "s", PlanID = 1, GroupID = 2, RDate = D1.AddDays(day), RCost = 1.0 + day, RImpression = 100, RClick = 2 };
                dao.SetParameter(comm, m);
                dao.SetParameter(comm, m, "ID");
                Assert.Equal(1, dao.ExecuteNonQuery(comm));
            }

            var sorts = new List<SqlSort> { dao.GetSort("SublinkID", ESqlOrder.Desc) };
            var groups = new List<SqlGroup> { dao.GetGroup("SublinkID") };
            var rows = new List<(long, double)>();
            using (DbDataReader r = dao.ExecuteReader(dao.GetSelectCommand(conn, null, sorts, groups, new SqlColumn { ColumnName = "SublinkID" }, new SqlColumn { ColumnName = "SUM(RCost) AS RCost" })))
            {
                Assert.NotNull(r);
                while (r.Read())
                    rows.Add(((long)r["SublinkID"], (double)r["RCost"]));
            }
            Assert.Equal(new[] { (9L, 1.0), (8L, 3.0) }, rows);
        }

        [Fact]
        public void InvalidClickRows_SummedPerGroup_WithTheInvalidShare()
        {
            DbConnection conn = Open(new DBKey { DBType = EDBType.InvalidClickRpt, Key = "6001" });
            var dao = new DInvalidClick();
            DbCommand comm = dao.GetInsertCommand(conn);
            foreach (var day in new[] { 0, 1 })
            {
                var m = new MInvalidClick { PlanID = 1, PlanName = "p", GroupID = 3, GroupName = "g", RDate = D1.AddDays(day), Clicks = 40, InvalidClicks = 10 * (day + 1), InvalidCost = 2.5 };
                dao.SetParameter(comm, m);
                Assert.Equal(1, dao.ExecuteNonQuery(comm));
            }

            using (DbDataReader r = dao.ExecuteReader(dao.GetSelectSingleCommand(conn, Range(D1, D1.AddDays(1), false), new List<long> { 3 }, null, null, null)))
            {
                Assert.True(r.Read());
                Assert.Equal(80L, r["Clicks"]);
                Assert.Equal(30L, r["InvalidClicks"]);
                Assert.Equal(5.0, r["InvalidCost"]);
                Assert.Equal(3750L, r["InvalidCtr"]);    // 30 / 80 = 37.5%, kept times CtrMultiples
            }
        }

        [Fact]
        public void QuerywordRows_OneRowPerSearchTerm_SummedOverTheRange()
        {
            DbConnection conn = Open(new DBKey { DBType = EDBType.QuerywordRpt, Key = "8001" });
            var dao = new DSingleQueryword();
            DbCommand comm = dao.GetReplaceCommand(conn);
            foreach (var (uuid, term, day, cost) in new[] { ("u1", "cheap shoes", 0, 2.0), ("u2", "cheap shoes", 1, 3.0), ("u3", "shoe shop", 1, 4.0), ("u2", "cheap shoes", 1, 3.5) })
            {
                var m = new MSingleQueryword { ReportUuid = uuid, Queryword = term, Keyword = "shoes", GroupID = 4, RDate = D1.AddDays(day), RCost = cost, RClick = 1, RImpression = 5 };
                dao.SetParameter(comm, m);
                Assert.Equal(1, dao.ExecuteNonQuery(comm));
            }

            var sorts = new List<SqlSort> { new SqlSort { ColumnName = "RCost", Order = ESqlOrder.Desc } };
            var rows = new List<(string, double, long)>();
            using (DbDataReader r = dao.ExecuteReader(dao.GetSelectSingleCommand(conn, Range(D1, D1.AddDays(1), false), null, null, sorts, null)))
            {
                while (r.Read())
                    rows.Add(((string)r["Queryword"], (double)r["RCost"], (long)r["RClick"]));
            }
            // u2 was downloaded twice: the second copy replaced the first
            Assert.Equal(new[] { ("cheap shoes", 5.5, 2L), ("shoe shop", 4.0, 1L) }, rows);
        }

        [Fact]
        public void FengwuRows_StoredThroughReplace_KeepTheirFengwuId()
        {
            DbConnection conn = Open(new DBKey { DBType = EDBType.FengwuRpt, Key = "9001" });
            var dao = new DFengwuRpt();
            DbCommand replace = dao.GetReplaceCommand(conn);
            dao.SetParameter(replace, new MFengwuRpt { ID = 1, FengwuId = 77, FengwuType = EFengwuType.Windows, PlanID = 1, GroupID = 2, RDate = D1, RCost = 4.0, RClick = 1, RImpression = 10 });
            Assert.Equal(1, dao.ExecuteNonQuery(replace));

            using (DbDataReader r = dao.ExecuteReader(dao.GetSelectCommand(conn, null, null, null)))
            {
                Assert.True(r.Read());
                Assert.Equal(77L, r["FengwuId"]);
                Assert.Equal(4.0, r["RCost"]);
            }
        }

        /// <summary>Each report level's table: a row stored through its class reads back summed.</summary>
        [Fact]
        public void OtherLevels_StoreAndReadBack()
        {
            Assert.Equal(7.0, StoreAndSum(EDBType.AccountRpt, new DAccountRpt(), new MAccountRpt { AccountID = 5, AccountName = "a", RDate = D1, RCost = 7.0, RClick = 1, RImpression = 10 }, 5));
            Assert.Equal(7.0, StoreAndSum(EDBType.GroupRpt, new DGroup(), new MGroup { PlanID = 1, GroupID = 5, GroupName = "g", RDate = D1, RCost = 7.0, RClick = 1, RImpression = 10 }, 5));
            Assert.Equal(7.0, StoreAndSum(EDBType.IdeaRpt, new DIdeaRpt(), new MIdeaRpt { PlanID = 1, GroupID = 2, IdeaID = 5, IdeaTitle = "t", RDate = D1, RCost = 7.0, RClick = 1, RImpression = 10 }, 5));
            Assert.Equal(7.0, StoreAndSum(EDBType.RegionRpt, new DAccountRegion(), new MAccountRegion { RegionID = 5, RegionName = "r", PlanID = 1, GroupID = 2, RDate = D1, RCost = 7.0, RClick = 1, RImpression = 10 }, 5));
        }

        private double StoreAndSum<T>(EDBType aType, Report.DataInterface.ReportDB.Basic.IReportTable<T> aDao, T aRow, long aID)
        {
            DbConnection conn = Open(new DBKey { DBType = aType, Key = "7001" });
            DbCommand comm = aDao.GetInsertCommand(conn);
            aDao.SetParameter(comm, aRow);
            Assert.Equal(1, aDao.ExecuteNonQuery(comm));
            using (DbDataReader r = aDao.ExecuteReader(aDao.GetSelectSingleCommand(conn, Range(D1, D1, true), new List<long> { aID }, null, null, null)))
            {
                Assert.True(r.Read());
                return (double)r["RCost"];
            }
        }

        [Fact]
        public void Basic_ClosedConnection_GivesTheFailureValues()
        {
            var key = new DBKey { DBType = EDBType.PlanRpt, Key = "4001" };
            Assert.True(DBFileManager.InitDatabase(key));
            var closed = new SQLiteConnection("Data Source=" + DBFileManager.GetDatabasePath(key));
            mConns.Add(closed);
            var dao = new DPlan();

            Assert.Equal(-1, dao.ExecuteNonQuery(dao.GetDeleteCommand(closed, 1L)));
            Assert.Null(dao.ExecuteReader(dao.GetSelectCommand(closed, null, null, null)));
            Assert.Equal(-1, dao.ExecuteScalar(closed, "SELECT 1"));
        }
    }
}
