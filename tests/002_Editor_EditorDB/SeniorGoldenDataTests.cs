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
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Xunit;

namespace Tests.EditorDB
{
    /// <summary>
    /// Golden components (JW_SeniorGolden) of an account's EditorDB on a real SQLite file, deleted
    /// and counted through BSeniorGolden's data pieces (piece .DataAccess).
    /// </summary>
    public class SeniorGoldenDataTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public SeniorGoldenDataTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-sg-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30012", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        private long AddGolden(DbConnection aConn, long aGroupUuid)
        {
            long uuid = GuidFactory.GetGuid(mKey);
            using (DbCommand insert = aConn.CreateCommand())
            {
                insert.CommandText = "INSERT INTO JW_SeniorGolden (UUID, GroupUUID, Tag) VALUES (@UUID, @GroupUUID, @Tag)";
                insert.Parameters.Add(new SQLiteParameter("@UUID", uuid));
                insert.Parameters.Add(new SQLiteParameter("@GroupUUID", aGroupUuid));
                insert.Parameters.Add(new SQLiteParameter("@Tag", (int)ETagType.Add));
                Assert.Equal(1, insert.ExecuteNonQuery());
            }
            return uuid;
        }

        [Fact]
        public void DeletingByAWhere_RemovesOnlyTheMatchingGoldens()
        {
            var helper = new DBHelper(mKey);
            AddGolden(helper.Conn, 5);
            AddGolden(helper.Conn, 5);
            long other = AddGolden(helper.Conn, 6);
            var dal = DalFactory.EditorDB.SeniorGolden;
            var inGroup5 = new List<SqlWhere> { dal.GetWhereEqual(ESqlConnectionSign.None, "GroupUUID", 5L) };

            Assert.Equal(2, BSeniorGolden.Delete(helper.Conn, inGroup5));
            Assert.Equal(0, BSeniorGolden.GetCount(helper.Conn, inGroup5));
            Assert.Equal(other, BSeniorGolden.GetByIndex(helper.Conn, other, new SqlColumn("UUID")).UUID);
            Assert.Equal(-1, BSeniorGolden.Delete(helper.Conn, new List<SqlWhere> { dal.GetWhereEqual(ESqlConnectionSign.None, "NoSuchColumn", 1L) }));
        }
    }
}
