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
    /// GetWhereIn, the IN condition that the entity pieces build on every table interface (IBasic),
    /// on a real account database: the rows whose column is one of a list's values, whatever kind
    /// of list the caller hands in.
    /// </summary>
    [Collection(EditorDBFolderCollection.Name)]
    public class WhereInTests : IDisposable
    {
        private readonly string mDir;
        private readonly DbConnection mConn;
        private readonly IPlan mPlan = new DPlan();

        public WhereInTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            var key = new DBKey { Key = "10003", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(key, false));
            mConn = MiredorSqliteManager.GetSQLiteConnection(string.Empty, DBFileManager.GetDatabasePath(key));
        }

        public void Dispose()
        {
            mConn.Dispose();
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        private List<string> SelectPlanNames(SqlWhere aWhere)
        {
            var names = new List<string>();
            using (DbCommand comm = mPlan.GetSelectCommand(mConn, new List<SqlWhere> { aWhere }, new List<SqlSort> { mPlan.GetSort("UUID", ESqlOrder.Asc) }, null))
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
        public void WhereIn_SelectsTheListedRows_FromAListOfNumbersOrOfTexts()
        {
            foreach (var plan in new[] { (1L, "Plan A"), (2L, "Plan B"), (3L, "Plan C") })
            {
                using (DbCommand comm = mPlan.GetInsertCommand(mConn))
                {
                    mPlan.SetParameter(comm, new JW_Plan { UUID = plan.Item1, Name = plan.Item2, Pause = EPause.enable, Tag = ETagType.Add });
                    Assert.Equal(1, mPlan.ExecuteNonQuery(comm));
                }
            }

            Assert.Equal(new List<string> { "Plan A", "Plan C" }, SelectPlanNames(mPlan.GetWhereIn(ESqlConnectionSign.And, "UUID", new List<long> { 1, 3 })));
            Assert.Equal(new List<string> { "Plan B" }, SelectPlanNames(mPlan.GetWhereIn(ESqlConnectionSign.And, "Name", new List<string> { "Plan B", "Plan D" })));
        }
    }
}
