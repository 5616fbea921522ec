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
    /// A 360 CSV file imported into an account's database through CsvImportQH360 (what the action
    /// panel's file import runs): plan, group, keyword and creative rows, a bad cell, a re-import.
    /// </summary>
    public class CsvImportTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public CsvImportTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editor-csv-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30021", DBType = EDBType.EditorDB };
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
            return Import(ImportOperat.All, aLines);
        }

        private ImportResult Import(ImportOperat aOption, params string[] aLines)
        {
            string file = Path.Combine(mDir, Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllLines(file, aLines, new UTF8Encoding(true));
            var select = new ImportSelectResult();
            select.Setting.ImportOpt = aOption;
            return new CsvImportQH360(new TaskCommand { Key = mKey }, select, file).Import();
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

        private const string Heading = "计划名称,单元名称,单元出价,关键词,关键词出价,匹配模式,关键词访问URL,创意标题,创意描述1";

        [Fact]
        public void ACsvFilesPlanGroupKeywordAndCreative_AreWrittenUnderEachOther()
        {
            ImportResult result = Import(Heading,
                "鞋类,,,,,,,,",
                "鞋类,跑鞋,1.2,,,,,,",
                "鞋类,跑鞋,,跑鞋 男,2.5,精确,www.example.com/run,,",
                "鞋类,跑鞋,,,,,,好跑鞋,轻便透气");

            Assert.True(result.Result, result.Message);
            Assert.Empty(result.ErrorList);
            string plan = Assert.Single(Rows("SELECT UUID, Name, Tag FROM JW_Plan"));
            string planUuid = plan.Split('|')[0];
            Assert.EndsWith("|鞋类|" + (int)ETagType.Add, plan);
            string group = Assert.Single(Rows("SELECT UUID, PlanUUID, Name, Price FROM JW_Group"));
            string groupUuid = group.Split('|')[0];
            Assert.Equal(groupUuid + "|" + planUuid + "|跑鞋|1.2", group);
            Assert.Equal(new[] { planUuid + "|" + groupUuid + "|跑鞋 男|2.5|" + (int)EMatchType.Exact + "|http://www.example.com/run" },
                Rows("SELECT PlanUUID, GroupUUID, Word, Price, MatchType, VisitUrl FROM JW_Keyword"));
            Assert.Equal(new[] { groupUuid + "|好跑鞋|轻便透气" }, Rows("SELECT GroupUUID, Title, Desc1 FROM JW_Idea"));
        }

        [Fact]
        public void ABadCell_GivesTheLinesFormatError_AndTheOtherRowsAreImported()
        {
            ImportResult result = Import(Heading,
                "鞋类,,,,,,,,",
                "鞋类,跑鞋,,,,,,,",
                "鞋类,跑鞋,,跑鞋 男,贵,精确,,,",
                "鞋类,跑鞋,,跑鞋 女,3,短语,,,");

            Assert.True(result.Result, result.Message);
            ImportErrorModel error = Assert.Single(result.ErrorList);
            Assert.Equal("第4行，关键词出价“贵”：字段格式错误", error.Desc);
            Assert.Equal(new[] { "跑鞋 女|3" }, Rows("SELECT Word, Price FROM JW_Keyword"));
        }

        [Fact]
        public void AKeywordImportedAgain_IsUpdatedInPlace()
        {
            Import(Heading, "鞋类,,,,,,,,", "鞋类,跑鞋,,,,,,,", "鞋类,跑鞋,,跑鞋 男,2.5,精确,,,");
            ImportResult result = Import(Heading, "鞋类,跑鞋,,跑鞋 男,4,,,,");

            Assert.True(result.Result, result.Message);
            Assert.Single(Rows("SELECT UUID FROM JW_Plan"));
            Assert.Single(Rows("SELECT UUID FROM JW_Group"));
            Assert.Equal(new[] { "跑鞋 男|4|" + (int)EMatchType.Exact }, Rows("SELECT Word, Price, MatchType FROM JW_Keyword"));
        }

        [Fact]
        public void TwoKeywordsUpdatedWithDifferentCells_EachGetsItsOwnCells()
        {
            Import(Heading, "鞋类,,,,,,,,", "鞋类,跑鞋,,,,,,,", "鞋类,跑鞋,,跑鞋 男,2.5,精确,,,", "鞋类,跑鞋,,跑鞋 女,3,短语,,,");

            ImportResult result = Import(Heading, "鞋类,跑鞋,,跑鞋 男,4,,,,", "鞋类,跑鞋,,跑鞋 女,,,www.example.com/w,,");

            Assert.True(result.Result, result.Message);
            Assert.Equal(new[] { "跑鞋 女|3|http://www.example.com/w", "跑鞋 男|4|" }, Rows("SELECT Word, Price, VisitUrl FROM JW_Keyword ORDER BY Word"));
        }

        [Fact]
        public void OnlyAdd_LeavesAStoredKeyword_OnlyUpdate_AddsNone()
        {
            Import(Heading, "鞋类,,,,,,,,", "鞋类,跑鞋,,,,,,,", "鞋类,跑鞋,,跑鞋 男,2.5,精确,,,");

            Import(ImportOperat.Add, Heading, "鞋类,跑鞋,,跑鞋 男,9,,,,", "鞋类,跑鞋,,跑鞋 女,3,短语,,,");
            Import(ImportOperat.Update, Heading, "鞋类,跑鞋,,跑鞋 童,1,短语,,,");

            Assert.Equal(new[] { "跑鞋 女|3", "跑鞋 男|2.5" }, Rows("SELECT Word, Price FROM JW_Keyword ORDER BY Word"));
        }

        [Fact]
        public void AGroupsNegativeWords_AreStoredAsWordIds_AndTheNewWordsSaved()
        {
            ImportResult result = Import("计划名称,单元名称,单元否定关键词",
                "鞋类,,",
                "鞋类,跑鞋,二手;免费；二手");

            Assert.Empty(result.ErrorList);
            string group = Assert.Single(Rows("SELECT Negative, NegativeCount FROM JW_Group"));
            var words = new Dictionary<string, string>();
            foreach (string row in Rows("SELECT UUID, Word FROM JW_NegativeWord"))
            {
                words[row.Split('|')[1]] = row.Split('|')[0];
            }
            Assert.Equal(2, words.Count);
            Assert.Equal("[" + words["二手"] + "," + words["免费"] + "]|2", group);
        }

        [Fact]
        public void APhoneChangedByTheImport_IsTaggedUpdate_AndBackToDefaultWhenItsValuesReturn()
        {
            const string heading = "计划名称,单元名称,电话号码,电话启用/暂停";
            Import(heading, "鞋类,,,", "鞋类,跑鞋,,", "鞋类,跑鞋,4008001234,启用");
            // as a downloaded group and phone: untouched since the download (a group tagged Add is
            // one new in this account, whose phones the import does not look up)
            using (DbCommand comm = new DBHelper(mKey).Conn.CreateCommand())
            {
                comm.CommandText = "UPDATE JW_Group SET Tag = " + (int)ETagType.Default + "; UPDATE JW_Phone SET Tag = " + (int)ETagType.Default + ", TagBak = " + (int)ETagType.Default + ";";
                comm.ExecuteNonQuery();
            }

            Import(heading, "鞋类,跑鞋,4008001234,暂停");
            Assert.Equal(new[] { "4008001234|" + (int)EPause.pause + "|" + (int)ETagType.Update }, Rows("SELECT Num, Pause, Tag FROM JW_Phone"));

            Import(heading, "鞋类,跑鞋,4008001234,启用");
            Assert.Equal(new[] { "4008001234|" + (int)EPause.enable + "|" + (int)ETagType.Default }, Rows("SELECT Num, Pause, Tag FROM JW_Phone"));
        }
    }
}
