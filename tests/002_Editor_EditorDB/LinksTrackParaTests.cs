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
    /// The links' 批量增加追踪参数 (BLinks.AddTrackPara, TrackParaTasks' call) on a real SQLite file: the selected
    /// link's address takes the account's tracking parameter and is tagged edited; the other link stays as it was.
    /// </summary>
    public class LinksTrackParaTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public LinksTrackParaTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-ltp-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30081", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        [Fact]
        public void TheSelectedLinksAddress_TakesTheTrackingParameter()
        {
            var helper = new DBHelper(mKey);
            using (var comm = helper.Conn.CreateCommand())
            {
                comm.CommandText = "INSERT INTO JW_Account (Domain, MobileDomain) VALUES ('example.com', 'example.com');"
                    + "INSERT INTO " + JW_Links.TableName + " (UUID, ID, PlanUUID, PlanID, GroupUUID, GroupID, ConflictsStatus, RepeatStatus, OnlineStatus, Tag, TagBak, Pause, PauseBak, Repeat, RepeatBak, Url1, LocalStatus, LastUpdateTime) VALUES (911, 911, 3, 3, 7, 7, 0, 0, 0, 0, 0, 0, 0, 0, 0, 'http://a.example.com/p', '', '2026-01-01 00:00:00');"
                    + "INSERT INTO " + JW_Links.TableName + " (UUID, ID, PlanUUID, PlanID, GroupUUID, GroupID, ConflictsStatus, RepeatStatus, OnlineStatus, Tag, TagBak, Pause, PauseBak, Repeat, RepeatBak, Url1, LocalStatus, LastUpdateTime) VALUES (912, 912, 3, 3, 7, 7, 0, 0, 0, 0, 0, 0, 0, 0, 0, 'http://a.example.com/q', '', '2026-01-01 00:00:00');";
                comm.ExecuteNonQuery();
            }

            Assert.True(BLinks.AddTrackPara(new TaskCommand { Key = mKey }, mKey, new List<long> { 911 }));

            using (var comm = helper.Conn.CreateCommand())
            {
                comm.CommandText = "SELECT UUID, Tag, Url1 FROM " + JW_Links.TableName + " ORDER BY UUID";
                using (var reader = comm.ExecuteReader())
                {
                    Assert.True(reader.Read());
                    Assert.StartsWith("http://a.example.com/p?", (string)reader[2]);
                    Assert.Contains("30081", (string)reader[2]);
                    Assert.Equal((long)ETagType.Update, Convert.ToInt64(reader[1]));
                    Assert.True(reader.Read());
                    Assert.Equal((long)ETagType.Default, Convert.ToInt64(reader[1]));
                    Assert.Equal("http://a.example.com/q", reader[2]);
                }
            }
        }
    }
}
