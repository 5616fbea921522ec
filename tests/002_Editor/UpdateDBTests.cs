using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using Editor.BLL.Factory;
using Editor.BLL.UpdateDB;
using Editor.DalSQLite.Manager;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Pro.Common.Log;
using Xunit;

namespace Tests.Editor
{
    /// <summary>
    /// DBFileManager.DBFolder is one setting for the whole process and other test classes set it
    /// too, so this class runs in the same collection as the other account-database tests.
    /// </summary>
    [Collection("EditorDB folder")]
    public class UpdateDBTests
    {
        private static DBKey OldDatabase(string aVersion, params string[] aSql)
        {
            string folder = Path.Combine(Path.GetTempPath(), "suite-tests-" + Guid.NewGuid().ToString("N"));
            MyLogParent.LogFolder = folder;
            DBFileManager.DBFolder = folder;
            var key = new DBKey { DBType = EDBType.EditorDB, Key = "1001" };
            string path = DBFileManager.GetDatabasePath(key);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var conn = new SQLiteConnection("Data Source=" + path))
            {
                conn.Open();
                var command = conn.CreateCommand();
                command.CommandText = "CREATE TABLE JW_DBInfo (Version VARCHAR(50), LastUpdateTime DATETIME); INSERT INTO JW_DBInfo (Version) VALUES ('" + aVersion + "');";
                command.ExecuteNonQuery();
                foreach (string sql in aSql)
                {
                    command.CommandText = sql;
                    command.ExecuteNonQuery();
                }
            }
            return key;
        }

        private static List<string> Columns(DBKey aKey, string aTable)
        {
            var result = new List<string>();
            var command = DalFactory.DBManager.DBConn.GetConn(aKey).CreateCommand();
            command.CommandText = "PRAGMA table_info(" + aTable + ");";
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    result.Add(reader.GetString(1));
                }
            }
            return result;
        }

        private static string Version(DBKey aKey)
        {
            var command = DalFactory.DBManager.DBConn.GetConn(aKey).CreateCommand();
            command.CommandText = "SELECT Version FROM JW_DBInfo;";
            return command.ExecuteScalar().ToString();
        }

        [Fact]
        public void AnOldDatabaseGetsTheLaterStepsTablesAndColumnsAndTheNewestVersion()
        {
            DBKey key = OldDatabase("20200729");

            Assert.True(UpdateDBHelper.ToUpdateDB(new List<DBKey> { key }));

            Assert.Contains("version", Columns(key, "projectGuidePriceDB"));
            Assert.Contains("secondaryDeclaration", Columns(key, "projectGuidePrice_1001"));
            Assert.Equal("20201217", Version(key));
            DalFactory.DBManager.DBConn.CloseConn(key);
        }

        [Fact]
        public void ADatabaseFrom2019GetsTheCollectionIndexesAndTheKeepGroupTable()
        {
            // 20200103 alters JW_Lists and 20200704 alters KeepMlData_1001, so both are there.
            DBKey key = OldDatabase("20191215", "CREATE TABLE JW_Lists (UUID INTEGER);", "CREATE TABLE KeepMlData_1001 (CODE VARCHAR(36));");

            Assert.True(UpdateDBHelper.ToUpdateDB(new List<DBKey> { key }));

            Assert.Contains("CarModelId", Columns(key, "SellPointCollection"));
            Assert.Contains("TemplateName", Columns(key, "KeepGroupEntity"));
            Assert.Equal("20201217", Version(key));
            DalFactory.DBManager.DBConn.CloseConn(key);
        }

        [Fact]
        public void AFailingStepLeavesTheDatabaseAsItWas()
        {
            // 20200704 alters KeepMlData_1001, which this database does not have.
            DBKey key = OldDatabase("20200701", "CREATE TABLE GroupEntity (CODE VARCHAR(36), TemplateCode VARCHAR(36));");

            Assert.False(UpdateDBHelper.ToUpdateDB(new List<DBKey> { key }));

            Assert.Empty(Columns(key, "projectGuidePriceDB"));
            Assert.Equal("20200701", Version(key));
            DalFactory.DBManager.DBConn.CloseConn(key);
        }
    }
}
