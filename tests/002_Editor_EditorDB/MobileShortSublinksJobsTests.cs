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
using Xunit;

namespace Tests.EditorDB
{
    /// <summary>
    /// The mobile short sublinks' restore (the grid's restore command, BMobileShortSublinks.Restore),
    /// default-tag pass and update by an index list on an account database made by DBFileManager,
    /// rows written by the test.
    /// </summary>
    public class MobileShortSublinksJobsTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public MobileShortSublinksJobsTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-ms-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30014", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        private void Row(long aUuid, ETagType aTag, string aText1, string aText1Bak)
        {
            var helper = new DBHelper(mKey);
            using (var comm = helper.Conn.CreateCommand())
            {
                comm.CommandText = "INSERT INTO " + JW_MobileShortSublinks.TableName
                    + " (UUID, GroupUUID, Tag, TagBak, Pause, PauseBak, Repeat, RepeatBak, LocalStatus, Text1, Text1Bak, Url1, Url1Bak)"
                    + " VALUES (@u, 9, @t, 0, 0, 0, 0, 0, @s, @x, @xb, 'http://m.example.com', 'http://m.example.com');";
                comm.Parameters.Add(new SQLiteParameter("@u", aUuid));
                comm.Parameters.Add(new SQLiteParameter("@t", (short)aTag));
                comm.Parameters.Add(new SQLiteParameter("@s", "[{\"ColumnName\":\"PLAN\"}]"));
                comm.Parameters.Add(new SQLiteParameter("@x", aText1));
                comm.Parameters.Add(new SQLiteParameter("@xb", aText1Bak));
                comm.ExecuteNonQuery();
            }
        }

        private object Read(long aUuid, string aColumn)
        {
            var helper = new DBHelper(mKey);
            using (var comm = helper.Conn.CreateCommand())
            {
                comm.CommandText = "SELECT " + aColumn + " FROM " + JW_MobileShortSublinks.TableName + " WHERE UUID = @u;";
                comm.Parameters.Add(new SQLiteParameter("@u", aUuid));
                return comm.ExecuteScalar();
            }
        }

        [Fact]
        public void RestoreTakesAnEditedRowBackToItsSavedValues()
        {
            Row(1, ETagType.Update, "Roses today", "Roses");
            Assert.True(BMobileShortSublinks.Restore(new TaskCommand(), mKey, new List<long> { 1 }));
            Assert.Equal("Roses", Read(1, "Text1"));
            Assert.Equal((long)(short)ETagType.Default, Convert.ToInt64(Read(1, "Tag")));
            Assert.Equal("", Read(1, "LocalStatus"));
        }

        [Fact]
        public void TheDefaultTagPassResetsOnlyRowsThatMatchTheirSavedValues()
        {
            Row(2, ETagType.Update, "Lilies", "Lilies");
            Row(3, ETagType.Update, "Lilies now", "Lilies");
            Row(4, ETagType.Add, "Tulips", "Tulips");
            BMobileShortSublinks.UpdateDefaultTag(new DBHelper(mKey).Conn, new List<long> { 2, 3, 4 });
            Assert.Equal((long)(short)ETagType.Default, Convert.ToInt64(Read(2, "Tag")));
            Assert.Equal((long)(short)ETagType.Update, Convert.ToInt64(Read(3, "Tag")));
            Assert.Equal((long)(short)ETagType.Add, Convert.ToInt64(Read(4, "Tag")));
        }

        [Fact]
        public void AnUpdateByAnEmptyIndexListChangesNoRow()
        {
            Row(5, ETagType.Default, "Roses", "Roses");
            Row(6, ETagType.Default, "Lilies", "Lilies");
            Assert.Equal(0, BMobileShortSublinks.Update(new DBHelper(mKey).Conn, new List<long>(), "Orchids", "Text1"));
            Assert.Equal("Roses", Read(5, "Text1"));
            Assert.Equal("Lilies", Read(6, "Text1"));
        }
    }
}
