using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.DalSQLite.Manager;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Xunit;

namespace Tests.EditorDB
{
    /// <summary>
    /// Detail components (JW_SeniorDetail) of an account's EditorDB on a real SQLite file, edited
    /// and read through BSeniorDetail's column update, count and lookup (piece .DataAccess).
    /// </summary>
    public class SeniorDetailDataTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public SeniorDetailDataTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-sd-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30011", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        // The rows are written by the test itself: the in-build insert command of DSeniorDetail
        // names another product's columns.
        private long AddDetail(DbConnection aConn, long aGroupUuid, string aTitle)
        {
            long uuid = GuidFactory.GetGuid(mKey);
            using (DbCommand insert = aConn.CreateCommand())
            {
                insert.CommandText = "INSERT INTO JW_SeniorDetail (UUID, GroupUUID, Title, Tag) VALUES (@UUID, @GroupUUID, @Title, @Tag)";
                insert.Parameters.Add(new SQLiteParameter("@UUID", uuid));
                insert.Parameters.Add(new SQLiteParameter("@GroupUUID", aGroupUuid));
                insert.Parameters.Add(new SQLiteParameter("@Title", aTitle));
                insert.Parameters.Add(new SQLiteParameter("@Tag", (int)ETagType.Add));
                Assert.Equal(1, insert.ExecuteNonQuery());
            }
            return uuid;
        }

        private static string Title(DbConnection aConn, long aUuid)
        {
            return BSeniorDetail.GetByIndex(aConn, aUuid, new SqlColumn("UUID"), new SqlColumn("Title")).Title;
        }

        [Fact]
        public void AColumnSetOnSeveralDetails_ChangesOnlyThoseRows()
        {
            var helper = new DBHelper(mKey);
            long a = AddDetail(helper.Conn, 5, "A");
            long b = AddDetail(helper.Conn, 5, "B");
            long c = AddDetail(helper.Conn, 6, "C");

            Assert.Equal(2, BSeniorDetail.Update(helper.Conn, new List<long> { a, b }, "New title", "Title"));
            Assert.Equal("New title", Title(helper.Conn, a));
            Assert.Equal("New title", Title(helper.Conn, b));
            Assert.Equal("C", Title(helper.Conn, c));

            Assert.Equal(1, BSeniorDetail.Update(helper.Conn, new List<long> { c }, "One", "Title"));
            Assert.Equal("One", Title(helper.Conn, c));

            var inGroup5 = new List<SqlWhere> { DalFactory.EditorDB.SeniorDetail.GetWhereEqual(ESqlConnectionSign.None, "GroupUUID", 5L) };
            Assert.Equal(2, BSeniorDetail.GetCount(helper.Conn, inGroup5));
            Assert.Equal(2, BSeniorDetail.GetList(helper.Conn, inGroup5, null, null, new SqlColumn("UUID")).Count);
        }

        [Fact]
        public void AMissingDetailReadsAsNull_AndAnUnknownColumnFailsWithMinusOne()
        {
            var helper = new DBHelper(mKey);
            long a = AddDetail(helper.Conn, 5, "A");

            Assert.Null(BSeniorDetail.GetByIndex(helper.Conn, a + 1000));
            Assert.Equal(0, BSeniorDetail.Update(helper.Conn, a + 1000, "x", "Title"));
            Assert.Equal(-1, BSeniorDetail.Update(helper.Conn, a, "x", "NoSuchColumn"));
            Assert.Equal("A", Title(helper.Conn, a));
        }
    }
}
