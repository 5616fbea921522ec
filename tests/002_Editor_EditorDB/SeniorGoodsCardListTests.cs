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
using Editor.Domain.SQL.Model;
using Xunit;

namespace Tests.EditorDB
{
    /// <summary>
    /// The goods card grid's rows (BSeniorGoodsCardSlogan.GridLoadData, piece .BackupAndList) on a real
    /// SQLite file: the cards joined with their plan and group, in the order the grid asks.
    /// </summary>
    public class SeniorGoodsCardListTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public SeniorGoodsCardListTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-gc-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30013", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        private static void Exec(DbConnection aConn, string aSql, params (string, object)[] aParams)
        {
            using (DbCommand cmd = aConn.CreateCommand())
            {
                cmd.CommandText = aSql;
                foreach (var (name, value) in aParams) cmd.Parameters.Add(new SQLiteParameter(name, value));
                Assert.Equal(1, cmd.ExecuteNonQuery());
            }
        }

        [Fact]
        public void TheGridGetsTheCardsInItsOwnOrder_WithTheirPlanAndGroupNames()
        {
            var helper = new DBHelper(mKey);
            Exec(helper.Conn, "INSERT INTO JW_Plan (UUID, Name) VALUES (@u, @n)", ("@u", 11L), ("@n", "Plan A"));
            Exec(helper.Conn, "INSERT INTO JW_Group (UUID, PlanUUID, Name) VALUES (@u, @p, @n)", ("@u", 21L), ("@p", 11L), ("@n", "Group A"));
            var uuids = new List<long>();
            for (int i = 0; i < 3; i++)
            {
                long uuid = GuidFactory.GetGuid(mKey);
                Exec(helper.Conn, "INSERT INTO JW_SeniorGoodsCardSlogan (UUID, PlanUUID, GroupUUID, Tag) VALUES (@u, 11, 21, 0)", ("@u", uuid));
                uuids.Add(uuid);
            }
            var asked = new List<long> { uuids[2], uuids[0], uuids[1] };

            List<MSeniorGoodsCardSlogan> rows = BSeniorGoodsCardSlogan.GridLoadData(mKey, asked, new GridReportFilter { IsShowReport = false },
                new[] { new SqlColumn { TableName = JW_SeniorGoodsCardSlogan.TableName, ColumnName = "UUID" } }).Cast<MSeniorGoodsCardSlogan>().ToList();

            Assert.Equal(asked, rows.Select(r => r.UUID).ToList());
            Assert.All(rows, r => Assert.Equal("Plan A", r.PName));
            Assert.All(rows, r => Assert.Equal("Group A", r.GName));
        }
    }
}
