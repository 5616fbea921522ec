using System;
using System.Data.SQLite;
using System.IO;
using Editor.BLL.ImportExport.Export;
using Editor.DalSQLite.Manager;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Export;
using Editor.Domain.EditorDB;
using Pro.Common.Log;
using Xunit;

namespace Tests.Editor
{
    [Collection("EditorDB folder")]
    public class ExportTests
    {
        private static DBKey NewAccount(string aFolder)
        {
            MyLogParent.LogFolder = aFolder;
            DBFileManager.DBFolder = aFolder;
            var key = new DBKey { DBType = EDBType.EditorDB, Key = "1001" };
            string path = DBFileManager.GetDatabasePath(key);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var conn = new SQLiteConnection("Data Source=" + path))
            {
                conn.Open();
                var command = conn.CreateCommand();
                command.CommandText = "CREATE TABLE JW_Plan (ID INTEGER, Name TEXT); INSERT INTO JW_Plan VALUES (7, '鲜花计划');";
                command.ExecuteNonQuery();
            }
            return key;
        }

        [Fact]
        public void BackupExportCopiesTheAccountDatabaseToTheChosenFile()
        {
            string folder = Path.Combine(Path.GetTempPath(), "suite-tests-" + Guid.NewGuid().ToString("N"));
            DBKey key = NewAccount(folder);
            string target = Path.Combine(folder, "backup.db");

            var export = new JWBackExport(new TaskCommand { Key = key }, key, new ExportSelectModel { FilePath = target });
            Assert.True(export.Export());

            using (var conn = new SQLiteConnection("Data Source=" + target))
            {
                conn.Open();
                var command = conn.CreateCommand();
                command.CommandText = "SELECT Name FROM JW_Plan WHERE ID = 7;";
                Assert.Equal("鲜花计划", command.ExecuteScalar());
            }
        }

        [Fact]
        public void BackupExportOfAnAccountWithoutDatabaseFails()
        {
            string folder = Path.Combine(Path.GetTempPath(), "suite-tests-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = folder;
            var key = new DBKey { DBType = EDBType.EditorDB, Key = "1002" };
            string target = Path.Combine(folder, "backup.db");

            var export = new JWBackExport(new TaskCommand { Key = key }, key, new ExportSelectModel { FilePath = target });
            Assert.False(export.Export());
            Assert.False(File.Exists(target));
        }

        [Fact]
        public void SublinkCellsExportTheirReadableText()
        {
            var key = new DBKey { DBType = EDBType.EditorDB, Key = "1001" };
            var row = new MPCShortSublinks { Text1 = "同城配送", Pause = EPause.pause, LastUpdateTime = new DateTime(2020, 3, 4, 14, 5, 0) };
            var helper = new ExportHelper();

            Assert.Equal("同城配送", helper.PCShortSublinks_GetText(key, row, nameof(row.Text1)));
            Assert.Equal("暂停", helper.PCShortSublinks_GetText(key, row, nameof(row.Pause)));
            Assert.Equal("2020-03-04 14:05:00", helper.PCShortSublinks_GetText(key, row, nameof(row.LastUpdateTime)));
            // a missing row and an unknown column give an empty cell
            Assert.Equal("", helper.PCShortSublinks_GetText(key, null, nameof(row.Text1)));
            Assert.Equal("", helper.PCShortSublinks_GetText(key, row, "NoSuchColumn"));
        }

        [Fact]
        public void KeywordPlanAndGroupNameCellsExportTheirOwnNames()
        {
            var key = new DBKey { DBType = EDBType.EditorDB, Key = "1001" };
            var row = new MKeyword { PName = "鲜花计划", GName = "玫瑰单元" };
            var helper = new ExportHelper();

            Assert.Equal("鲜花计划", helper.Keyword_GetText(key, row, "计划名称"));
            Assert.Equal("玫瑰单元", helper.Keyword_GetText(key, row, "推广组名称"));
        }
    }
}
