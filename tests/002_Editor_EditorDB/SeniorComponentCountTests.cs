using System;
using System.Collections.Generic;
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
    /// The row count of an advanced component (industry style) on a real SQLite file: GetCount
    /// selected the first row's key column, so it gave a UUID, not the count. (The tag abstract's
    /// GetCount had the same slip; its table name is a hidden string, so it is not run here.) The iOS
    /// multi-link component's GetCount selected all columns, with the same result, and so did the PC
    /// short sublinks' (BPCShortSublinks.GetCount).
    /// </summary>
    public class SeniorComponentCountTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public SeniorComponentCountTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-sc-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30031", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        [Fact]
        public void GetCountGivesTheNumberOfMatchingRows()
        {
            var helper = new DBHelper(mKey);
            var styles = new List<MSeniorIndustryAdvancedStyle>();
            for (int i = 0; i < 3; i++)
            {
                var style = new MSeniorIndustryAdvancedStyle { GroupUUID = 7 };
                BSeniorIndustryAdvancedStyle.SetAddDefaultBase(mKey, style);
                styles.Add(style);
            }
            styles[2].GroupUUID = 8;
            Assert.Equal(3, BSeniorIndustryAdvancedStyle.Insert(helper.Conn, styles));

            Assert.Equal(3, BSeniorIndustryAdvancedStyle.GetCount(helper.Conn, null));
            var inGroup = new List<SqlWhere> { DalFactory.EditorDB.SeniorIndustryAdvancedStyle.GetWhereEqual(ESqlConnectionSign.And, "GroupUUID", 7L) };
            Assert.Equal(2, BSeniorIndustryAdvancedStyle.GetCount(helper.Conn, inGroup));
        }

        [Fact]
        public void NegativeWordGetCountGivesTheNumberOfRows()
        {
            // BNegativeWord.GetCount selected the UUID column: it gave the first row's UUID
            var helper = new DBHelper(mKey);
            foreach (string word in new[] { "cheap", "free", "used" })
            {
                using (var insert = helper.Conn.CreateCommand())
                {
                    insert.CommandText = "INSERT INTO " + JW_NegativeWord.TableName + " (UUID, Word) VALUES (@UUID, @Word)";
                    insert.Parameters.Add(new SQLiteParameter("@UUID", GuidFactory.GetGuid(mKey)));
                    insert.Parameters.Add(new SQLiteParameter("@Word", word));
                    insert.ExecuteNonQuery();
                }
            }

            Assert.Equal(3, BNegativeWord.GetCount(helper.Conn, null));
        }

        [Fact]
        public void IosMultiGetCountGivesTheNumberOfMatchingRows()
        {
            var helper = new DBHelper(mKey);
            // the insert command's SQL is hidden strings here: the rows are written directly
            foreach (long group in new long[] { 7, 7, 8 })
            {
                using (var insert = helper.Conn.CreateCommand())
                {
                    insert.CommandText = "INSERT INTO " + JW_SeniorIosMulti.TableName + " (UUID, GroupUUID, Title) VALUES (@UUID, @GroupUUID, 't')";
                    insert.Parameters.Add(new SQLiteParameter("@UUID", GuidFactory.GetGuid(mKey)));
                    insert.Parameters.Add(new SQLiteParameter("@GroupUUID", group));
                    insert.ExecuteNonQuery();
                }
            }

            Assert.Equal(3, BSeniorIosMulti.GetCount(helper.Conn, null));
            var inGroup = new List<SqlWhere> { DalFactory.EditorDB.SeniorIosMulti.GetWhereEqual(ESqlConnectionSign.And, "GroupUUID", 7L) };
            Assert.Equal(2, BSeniorIosMulti.GetCount(helper.Conn, inGroup));
        }

        [Fact]
        public void PCShortSublinksGetCountGivesTheNumberOfMatchingRows()
        {
            var helper = new DBHelper(mKey);
            foreach (long group in new long[] { 7, 7, 8 })
            {
                using (var insert = helper.Conn.CreateCommand())
                {
                    insert.CommandText = "INSERT INTO " + JW_PCShortSublinks.TableName + " (UUID, GroupUUID, Text1, Url1) VALUES (@UUID, @GroupUUID, 't', 'http://a.com/')";
                    insert.Parameters.Add(new SQLiteParameter("@UUID", GuidFactory.GetGuid(mKey)));
                    insert.Parameters.Add(new SQLiteParameter("@GroupUUID", group));
                    insert.ExecuteNonQuery();
                }
            }

            Assert.Equal(3, BPCShortSublinks.GetCount(helper.Conn, null));
            var inGroup = new List<SqlWhere> { DalFactory.EditorDB.PCShortSublinks.GetWhereEqual(ESqlConnectionSign.And, "GroupUUID", 7L) };
            Assert.Equal(2, BPCShortSublinks.GetCount(helper.Conn, inGroup));
        }

        [Fact]
        public void ShortGuidesAndWindowsGetCountGiveTheNumberOfMatchingRows()
        {
            // BShortGuides.GetCount selected the sort index column and BWindows.GetCount the UUID:
            // each gave the first row's value, not the count
            var helper = new DBHelper(mKey);
            foreach (string table in new[] { JW_ShortGuides.TableName, JW_Windows.TableName })
            {
                foreach (long group in new long[] { 7, 7, 8 })
                {
                    using (var insert = helper.Conn.CreateCommand())
                    {
                        insert.CommandText = "INSERT INTO " + table + " (UUID, GroupUUID) VALUES (@UUID, @GroupUUID)";
                        insert.Parameters.Add(new SQLiteParameter("@UUID", GuidFactory.GetGuid(mKey)));
                        insert.Parameters.Add(new SQLiteParameter("@GroupUUID", group));
                        insert.ExecuteNonQuery();
                    }
                }
            }

            Assert.Equal(3, BShortGuides.GetCount(helper.Conn, null));
            var inGroup = new List<SqlWhere> { DalFactory.EditorDB.ShortGuides.GetWhereEqual(ESqlConnectionSign.And, "GroupUUID", 7L) };
            Assert.Equal(2, BShortGuides.GetCount(helper.Conn, inGroup));
            Assert.Equal(3, BWindows.GetCount(helper.Conn, null));
        }
    }
}
