using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Text;
using Editor.BLL.Factory;
using Editor.BLL.ImportExport.Import;
using Editor.DalSQLite.Manager;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Import;
using Xunit;

namespace Tests.Editor
{
    /// <summary>
    /// A 360 CSV file's sublink rows imported through CsvImportQH360 (its piece .Sublinks): written under
    /// the row's group, and a row imported again updates the stored sublink.
    /// </summary>
    public class CsvImportSublinkTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public CsvImportSublinkTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editor-csvsub-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30022", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        private ImportResult Import(params string[] aLines)
        {
            string file = Path.Combine(mDir, Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllLines(file, aLines, new UTF8Encoding(true));
            return new CsvImportQH360(new TaskCommand { Key = mKey }, new ImportSelectResult(), file).Import();
        }

        private List<string> Rows(string aSql)
        {
            var rows = new List<string>();
            using (DbCommand comm = new DBHelper(mKey).Conn.CreateCommand())
            {
                comm.CommandText = aSql;
                using (DbDataReader reader = comm.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var cells = new List<string>();
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            cells.Add(Convert.ToString(reader.GetValue(i), System.Globalization.CultureInfo.InvariantCulture));
                        }
                        rows.Add(string.Join("|", cells));
                    }
                }
            }
            return rows;
        }

        private const string Heading = "计划名称,单元名称,附加链接描述,附加链接URL,附加链接启用/暂停";

        [Fact]
        public void ASublinkRow_IsWrittenUnderItsGroup_AndImportedAgainIsUpdatedInPlace()
        {
            ImportResult result = Import(Heading, "鞋类,,,,", "鞋类,跑鞋,,,", "鞋类,跑鞋,新品上市,www.example.com/new,启用");

            Assert.True(result.Result, result.Message);
            Assert.Empty(result.ErrorList);
            string group = Assert.Single(Rows("SELECT UUID, PlanUUID FROM JW_Group"));
            Assert.Equal(group + "|新品上市|http://www.example.com/new|" + (int)EPause.enable + "|" + (int)ETagType.Add,
                Assert.Single(Rows("SELECT GroupUUID, PlanUUID, \"Desc\", DescUrl, Pause, Tag FROM JW_Sublink")));

            // a new sublink is tagged Add (BSublink.SetAddDefaultBase); the group and the sublink as
            // downloaded (untouched): its sublinks are looked up, the stored one is found
            using (DbCommand comm = new DBHelper(mKey).Conn.CreateCommand())
            {
                comm.CommandText = "UPDATE JW_Group SET Tag = " + (int)ETagType.Default + "; UPDATE JW_Sublink SET Tag = " + (int)ETagType.Default + ";";
                comm.ExecuteNonQuery();
            }
            result = Import(Heading, "鞋类,跑鞋,新品上市,www.example.com/new,暂停");

            Assert.Empty(result.ErrorList);
            Assert.Equal("新品上市|" + (int)EPause.pause + "|" + (int)ETagType.Update, Assert.Single(Rows("SELECT \"Desc\", Pause, Tag FROM JW_Sublink")));
        }
    }
}
