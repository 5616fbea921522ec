using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.EditorDB;
using Editor.DalSQLite.Manager;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Xunit;

namespace Tests.EditorDalSQLite
{
    /// <summary>
    /// An account's EditorDB on a real SQLite file: made by DBFileManager, opened the way the
    /// factory opens it (MiredorSqliteManager), and written and read through the table classes
    /// that the factory hands out (IPlan = DPlan, IGroup = DGroup).
    /// DBFileManager.DBFolder is one setting for the whole process, and other test classes set it
    /// to their own folders: run alone, so that no other class moves the folder between setting it
    /// and making this account's file (two classes then share one database and see each other's rows).
    /// </summary>
    [Collection(EditorDBFolderCollection.Name)]
    public class EditorDBTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;
        private readonly DbConnection mConn;
        private readonly IPlan mPlan = new DPlan();
        private readonly IGroup mGroup = new DGroup();

        public EditorDBTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "10001", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
            mConn = MiredorSqliteManager.GetSQLiteConnection(string.Empty, DBFileManager.GetDatabasePath(mKey));
        }

        public void Dispose()
        {
            mConn.Dispose();
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        private void InsertPlan(long aUuid, string aName, double aBudget, EPause aPause)
        {
            var model = new JW_Plan { UUID = aUuid, Name = aName, Budget = aBudget, Pause = aPause, Tag = ETagType.Add };
            using (DbCommand comm = mPlan.GetInsertCommand(mConn))
            {
                mPlan.SetParameter(comm, model);
                Assert.Equal(1, mPlan.ExecuteNonQuery(comm));
            }
        }

        private List<string> SelectPlanNames(List<SqlWhere> aWhere, List<SqlSort> aSorts)
        {
            var names = new List<string>();
            using (DbCommand comm = mPlan.GetSelectCommand(mConn, aWhere, aSorts, null))
            using (DbDataReader reader = mPlan.ExecuteReader(comm))
            {
                while (reader.Read())
                {
                    names.Add(Convert.ToString(reader["Name"]));
                }
            }
            return names;
        }

        [Fact]
        public void PlansAndAGroup_AreStoredFilteredSortedUpdatedAndDeleted()
        {
            InsertPlan(1, "Plan A", 100, EPause.enable);
            InsertPlan(2, "Plan B", 200, EPause.enable);
            var group = new JW_Group { UUID = 11, PlanUUID = 2, Name = "Group B1", Price = 1.5 };
            using (DbCommand comm = mGroup.GetInsertCommand(mConn))
            {
                mGroup.SetParameter(comm, group);
                Assert.Equal(1, mGroup.ExecuteNonQuery(comm));
            }

            // filter: both plans by UUID, sorted by name from last to first
            var where = new List<SqlWhere> { mPlan.GetWhereContain(ESqlConnectionSign.And, "UUID", new List<long> { 1, 2 }) };
            var sort = new List<SqlSort> { mPlan.GetSort("Name", ESqlOrder.Desc) };
            Assert.Equal(new List<string> { "Plan B", "Plan A" }, SelectPlanNames(where, sort));

            // the group is found under its plan, and under no other
            var groups = new List<string>();
            var underB = new List<SqlWhere> { mGroup.GetWhereEqual(ESqlConnectionSign.And, "PlanUUID", 2L) };
            using (DbCommand comm = mGroup.GetSelectCommand(mConn, underB, null, null))
            using (DbDataReader reader = mGroup.ExecuteReader(comm))
            {
                while (reader.Read())
                {
                    groups.Add(Convert.ToString(reader["Name"]));
                }
            }
            Assert.Equal(new List<string> { "Group B1" }, groups);
            var underA = new List<SqlWhere> { mGroup.GetWhereEqual(ESqlConnectionSign.And, "PlanUUID", 1L) };
            using (DbCommand comm = mGroup.GetSelectCommand(mConn, underA, null, null))
            {
                Assert.Equal(0L, mGroup.GetSQLCount(comm));
            }

            // update one plan's name by its UUID
            var renamed = new JW_Plan { UUID = 1, Name = "Plan A2" };
            using (DbCommand comm = mPlan.GetUpdateCommand(mConn, 1, "Name"))
            {
                mPlan.SetParameter(comm, renamed, "Name");
                Assert.Equal(1, mPlan.ExecuteNonQuery(comm));
            }
            var one = new List<SqlWhere> { mPlan.GetWhereEqual(ESqlConnectionSign.And, "UUID", 1L) };
            Assert.Equal(new List<string> { "Plan A2" }, SelectPlanNames(one, null));

            // delete the other one
            using (DbCommand comm = mPlan.GetDeleteCommand(mConn, 2))
            {
                Assert.Equal(1, mPlan.ExecuteNonQuery(comm));
            }
            Assert.Equal(new List<string> { "Plan A2" }, SelectPlanNames(null, null));
        }

        [Fact]
        public void Filters_CombineWithAndOr_AndBetweenBoundsAreInclusive()
        {
            InsertPlan(1, "Plan A", 100, EPause.enable);
            InsertPlan(2, "Plan B", 200, EPause.pause);
            InsertPlan(3, "Plan C", 300, EPause.enable);

            var between = new List<SqlWhere> { mPlan.GetWhere(JW_Plan.TableName, "Budget", ESqlConnectionSign.And, ESqlSearchSign.BetweenAnd, new double[] { 100, 200 }) };
            Assert.Equal(new List<string> { "Plan A", "Plan B" }, SelectPlanNames(between, new List<SqlSort> { mPlan.GetSort("Name", ESqlOrder.Asc) }));

            // Pause = enable AND (UUID = 3): one row; an OR instead of AND widens it
            var and = new List<SqlWhere>
            {
                mPlan.GetWhereEqual(ESqlConnectionSign.And, "Pause", (int)EPause.enable),
                mPlan.GetWhereEqual(ESqlConnectionSign.And, "UUID", 3L),
            };
            Assert.Equal(new List<string> { "Plan C" }, SelectPlanNames(and, null));
            var or = new List<SqlWhere>
            {
                mPlan.GetWhereEqual(ESqlConnectionSign.And, "Pause", (int)EPause.pause),
                mPlan.GetWhereEqual(ESqlConnectionSign.OR, "UUID", 3L),
            };
            Assert.Equal(new List<string> { "Plan B", "Plan C" }, SelectPlanNames(or, new List<SqlSort> { mPlan.GetSort("UUID", ESqlOrder.Asc) }));

            // NOT IN and the same column twice (two parameters of one name)
            var notIn = new List<SqlWhere>
            {
                mPlan.GetWhereNotContain(ESqlConnectionSign.And, "UUID", new List<long> { 1 }),
                mPlan.GetWhereNotEqual(ESqlConnectionSign.And, "UUID", 2L),
            };
            Assert.Equal(new List<string> { "Plan C" }, SelectPlanNames(notIn, null));
        }

        [Fact]
        public void UnknownAccountOrIndex_GetsTheCodesOwnAnswer()
        {
            // an account without a database file: no connection, and no file is made
            var other = new DBKey { Key = "20002", DBType = EDBType.EditorDB };
            Assert.Null(MiredorSqliteManager.GetSQLiteConnection(string.Empty, DBFileManager.GetDatabasePath(other)));
            Assert.False(File.Exists(DBFileManager.GetDatabasePath(other)));

            // an unknown UUID deletes nothing; a closed connection runs nothing (-1)
            InsertPlan(1, "Plan A", 100, EPause.enable);
            using (DbCommand comm = mPlan.GetDeleteCommand(mConn, 999))
            {
                Assert.Equal(0, mPlan.ExecuteNonQuery(comm));
            }
            using (var closed = new SQLiteConnection("Data Source=" + DBFileManager.GetDatabasePath(mKey)))
            using (DbCommand comm = mPlan.GetDeleteCommand(closed, 1))
            {
                Assert.Equal(-1, mPlan.ExecuteNonQuery(comm));
            }
            Assert.Equal(1L, mPlan.GetMax(mConn, "UUID"));
        }

        [Fact]
        public void PlanReportRows_AreSummedPerPlanOverTheDateRange()
        {
            InsertPlan(1, "Plan A", 100, EPause.enable);
            InsertPlan(2, "Plan B", 200, EPause.enable);
            foreach (long id in new long[] { 1, 2 })
            {
                using (DbCommand comm = mPlan.GetUpdateCommand(mConn, id, "ID"))
                {
                    mPlan.SetParameter(comm, new JW_Plan { UUID = id, ID = 100 + id }, "ID");
                    mPlan.ExecuteNonQuery(comm);
                }
            }
            IPlanRpt report = new DPlanRpt();
            var day = new DateTime(2024, 3, 10);
            foreach (var row in new[]
            {
                new JW_PlanRpt { ID = 101, Click = 10, Cost = 5, Impression = 100, ReportDate = day },
                new JW_PlanRpt { ID = 101, Click = 20, Cost = 10, Impression = 300, ReportDate = day.AddDays(1) },
                new JW_PlanRpt { ID = 101, Click = 99, Cost = 99, Impression = 999, ReportDate = day.AddDays(5) },
            })
            {
                using (DbCommand comm = report.GetInsertCommand(mConn))
                {
                    report.SetParameter(comm, row);
                    Assert.Equal(1, report.ExecuteNonQuery(comm));
                }
            }

            // plan A's two rows inside the range add up; the later row and plan B (no rows) are out
            var sums = new List<string>();
            using (DbCommand comm = report.GetSelectFullCommand(mConn, day, day.AddDays(1).AddHours(23), null, null, null))
            using (DbDataReader reader = report.ExecuteReader(comm))
            {
                while (reader.Read())
                {
                    sums.Add(reader["Name"] + ":" + reader["CLICK"] + ":" + reader["IMPRESSION"]);
                }
            }
            Assert.Equal(new List<string> { "Plan A:30:400" }, sums);
        }

        [Fact]
        public void PlanReport_SortedByName_ComesBackInThatOrder()
        {
            InsertPlan(1, "Plan A", 100, EPause.enable);
            InsertPlan(2, "Plan B", 200, EPause.enable);
            IPlanRpt report = new DPlanRpt();
            var day = new DateTime(2024, 3, 10);
            foreach (long id in new long[] { 1, 2 })
            {
                using (DbCommand comm = mPlan.GetUpdateCommand(mConn, id, "ID"))
                {
                    mPlan.SetParameter(comm, new JW_Plan { UUID = id, ID = 100 + id }, "ID");
                    mPlan.ExecuteNonQuery(comm);
                }
                using (DbCommand comm = report.GetInsertCommand(mConn))
                {
                    report.SetParameter(comm, new JW_PlanRpt { ID = 100 + id, Click = id, Impression = 10, ReportDate = day });
                    Assert.Equal(1, report.ExecuteNonQuery(comm));
                }
            }

            // the report query groups by plan itself, and a sort goes after that grouping
            var names = new List<string>();
            using (DbCommand comm = report.GetSelectFullCommand(mConn, day, day.AddHours(23), null, new List<SqlSort> { mPlan.GetSort("Name", ESqlOrder.Desc) }, null))
            using (DbDataReader reader = report.ExecuteReader(comm))
            {
                while (reader.Read())
                {
                    names.Add(Convert.ToString(reader["Name"]));
                }
            }
            Assert.Equal(new List<string> { "Plan B", "Plan A" }, names);
        }

        [Fact]
        public void PCShortSublinksReport_IsUpdatedAndReadByItsColumns()
        {
            var report = new DPCShortSublinksRpt();
            using (var insert = new SQLiteCommand("INSERT INTO " + JW_PCShortSublinksRpt.TableName + " (ID, Click, Impression) VALUES (5, 1, 10);", (SQLiteConnection)mConn))
            {
                insert.ExecuteNonQuery();
            }

            // the SET list and the column list each end without a comma before WHERE / FROM
            using (DbCommand comm = report.GetUpdateCommand(mConn, 5, "CLICK", "IMPRESSION"))
            {
                report.SetParameter(comm, new JW_PCShortSublinksRpt { Click = 9, Impression = 30 }, "CLICK", "IMPRESSION");
                Assert.Equal(1, report.ExecuteNonQuery(comm));
            }
            using (DbCommand comm = report.GetSelectCommand(mConn, null, null, null, report.GetColumns("CLICK", "IMPRESSION")))
            using (DbDataReader reader = report.ExecuteReader(comm))
            {
                Assert.True(reader.Read());
                Assert.Equal("9:30", reader["CLICK"] + ":" + reader["IMPRESSION"]);
            }
        }

        [Fact]
        public void ListsReport_IsReadByACondition()
        {
            var report = new DListsRpt();
            using (var insert = new SQLiteCommand("INSERT INTO " + JW_ListsRpt.TableName + " (ID, Click) VALUES (5, 1), (6, 2);", (SQLiteConnection)mConn))
            {
                insert.ExecuteNonQuery();
            }

            // the select writes no WHERE of its own before the builder's
            var where = new List<SqlWhere> { report.GetWhereEqual(ESqlConnectionSign.And, "ID", 6L) };
            using (DbCommand comm = report.GetSelectCommand(mConn, where, null, null))
            using (DbDataReader reader = report.ExecuteReader(comm))
            {
                Assert.True(reader.Read());
                Assert.Equal(2L, reader["Click"]);
                Assert.False(reader.Read());
            }
        }

        [Fact]
        public void Filters_AConditionThatWritesNothing_LeavesNoConnectorBehind()
        {
            InsertPlan(1, "Plan A", 100, EPause.enable);
            InsertPlan(3, "Plan C", 300, EPause.enable);

            // an IN with no list writes nothing, whether it comes first or in the middle
            var first = new List<SqlWhere>
            {
                mPlan.GetWhereIn(ESqlConnectionSign.And, "UUID", null),
                mPlan.GetWhereEqual(ESqlConnectionSign.And, "UUID", 3L),
            };
            Assert.Equal(new List<string> { "Plan C" }, SelectPlanNames(first, null));
            var middle = new List<SqlWhere>
            {
                mPlan.GetWhereEqual(ESqlConnectionSign.And, "Pause", (int)EPause.enable),
                mPlan.GetWhereIn(ESqlConnectionSign.And, "UUID", null),
                mPlan.GetWhereEqual(ESqlConnectionSign.And, "UUID", 3L),
            };
            Assert.Equal(new List<string> { "Plan C" }, SelectPlanNames(middle, null));
        }

        [Fact]
        public void Filters_TwoNestedGroupsOnAnOuterColumn_EachKeepTheirValue()
        {
            InsertPlan(1, "Plan A", 100, EPause.enable);
            InsertPlan(2, "Plan B", 200, EPause.enable);
            InsertPlan(3, "Plan C", 300, EPause.enable);

            // Name = 'Plan B' OR (Name = 'Plan A') OR (Name = 'Plan C')
            var wheres = new List<SqlWhere>
            {
                mPlan.GetWhereEqual(ESqlConnectionSign.And, "Name", "Plan B"),
                new SqlWhere { Connection = ESqlConnectionSign.OR, Search = ESqlSearchSign.None, Wheres = new List<SqlWhere> { mPlan.GetWhereEqual(ESqlConnectionSign.And, "Name", "Plan A") } },
                new SqlWhere { Connection = ESqlConnectionSign.OR, Search = ESqlSearchSign.None, Wheres = new List<SqlWhere> { mPlan.GetWhereEqual(ESqlConnectionSign.And, "Name", "Plan C") } },
            };
            Assert.Equal(new List<string> { "Plan A", "Plan B", "Plan C" }, SelectPlanNames(wheres, new List<SqlSort> { mPlan.GetSort("UUID", ESqlOrder.Asc) }));
        }
    }

    [CollectionDefinition(Name, DisableParallelization = true)]
    public class EditorDBFolderCollection
    {
        public const string Name = "EditorDB folder";
    }
}
