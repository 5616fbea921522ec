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
    /// The links' 高级修改（按固定值） (BLinks.AdvanceEdits's EditAdvanceFixed) on a real SQLite file: every link takes the fixed
    /// text in the chosen column and is tagged edited; a column the links table does not hold stops the edit.
    /// </summary>
    public class LinksEditAdvanceTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public LinksEditAdvanceTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-lea-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30082", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        [Fact]
        public void EveryLinkTakesTheFixedText_AnUnknownColumnStopsTheEdit()
        {
            var helper = new DBHelper(mKey);
            using (var comm = helper.Conn.CreateCommand())
            {
                comm.CommandText = "INSERT INTO " + JW_Links.TableName + " (UUID, ID, PlanUUID, PlanID, GroupUUID, GroupID, ConflictsStatus, RepeatStatus, OnlineStatus, Tag, TagBak, Pause, PauseBak, Repeat, RepeatBak, Url1, LocalStatus, LastUpdateTime) VALUES (921, 921, 3, 3, 7, 7, 0, 0, 0, 0, 0, 0, 0, 0, 0, 'http://a.example.com/p', '', '2026-01-01 00:00:00');"
                    + "INSERT INTO " + JW_Links.TableName + " (UUID, ID, PlanUUID, PlanID, GroupUUID, GroupID, ConflictsStatus, RepeatStatus, OnlineStatus, Tag, TagBak, Pause, PauseBak, Repeat, RepeatBak, Url1, LocalStatus, LastUpdateTime) VALUES (922, 922, 3, 3, 7, 7, 0, 0, 0, 0, 0, 0, 0, 0, 0, 'http://a.example.com/q', '', '2026-01-01 00:00:00');";
                comm.ExecuteNonQuery();
            }

            var unknown = new BLinks().EditAdvanceFixed(new TaskCommand { Key = mKey }, mKey, new WordCommonEditModel { Coloums = new List<string> { "NoSuchColumn" }, CommonString = "x" });
            Assert.False(unknown.Result);

            var result = new BLinks().EditAdvanceFixed(new TaskCommand { Key = mKey }, mKey, new WordCommonEditModel { Coloums = new List<string> { "Url1" }, CommonString = "http://b.example.com/" });
            Assert.True(result.Result);
            Assert.Equal(2, result.SuccessCount);
            using (var comm = helper.Conn.CreateCommand())
            {
                comm.CommandText = "SELECT Tag, Url1 FROM " + JW_Links.TableName + " ORDER BY UUID";
                using (var reader = comm.ExecuteReader())
                {
                    for (int i = 0; i < 2; i++)
                    {
                        Assert.True(reader.Read());
                        Assert.Equal((long)ETagType.Update, Convert.ToInt64(reader[0]));
                        Assert.Equal("http://b.example.com/", reader[1]);
                    }
                }
            }
        }
    }
}
