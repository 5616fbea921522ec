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
    /// The windows' 批量增加追踪参数 (BWindows.AddTrackPara, TrackParaTasks' call, over BWindows.Other's TaskExecute3) on a
    /// real SQLite file: an empty address takes the account's first domain, each address the account's tracking
    /// parameter, and the row is tagged edited.
    /// </summary>
    public class WindowsAddTrackParaTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public WindowsAddTrackParaTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-wintp-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30191", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        [Fact]
        public void AddTrackParaFillsTheEmptyAddressAndAddsTheParameter()
        {
            var helper = new DBHelper(mKey);
            using (var comm = helper.Conn.CreateCommand())
            {
                comm.CommandText = "INSERT INTO JW_Account (Domain, MobileDomain) VALUES ('example.com', 'm.example.com');"
                    + "INSERT INTO " + JW_Windows.TableName + " (UUID, ID, PlanUUID, PlanID, GroupUUID, GroupID, ConflictsStatus, RepeatStatus, OnlineStatus, TagBak, Pause, PauseBak, Repeat, RepeatBak, Tag, Title1, Url1, Url2, LocalStatus, LastUpdateTime)"
                    + " VALUES (901, 901, 4, 4, 5, 5, 0, 0, 0, 0, 0, 0, 0, 0, " + (short)ETagType.Default + ", 't1', 'http://a.example.com/p', '', '', '2026-01-01 00:00:00')";
                comm.ExecuteNonQuery();
            }

            Assert.True(BWindows.AddTrackPara(new TaskCommand { Key = mKey }, mKey, new List<long> { 901 }));

            using (var comm = helper.Conn.CreateCommand())
            {
                comm.CommandText = "SELECT Url1, Url2, Tag FROM " + JW_Windows.TableName + " WHERE UUID = 901";
                using (var reader = comm.ExecuteReader())
                {
                    Assert.True(reader.Read());
                    Assert.StartsWith("http://a.example.com/p?", reader.GetString(0));
                    Assert.Contains("30191", reader.GetString(0));
                    Assert.Contains("m.example.com", reader.GetString(1));
                    Assert.Contains("30191", reader.GetString(1));
                    Assert.Equal((long)ETagType.Update, Convert.ToInt64(reader[2]));
                }
            }
        }
    }
}
