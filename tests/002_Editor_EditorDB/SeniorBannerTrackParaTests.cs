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
    /// The banner's 批量增加追踪参数 (BSeniorBanner.AddTrackPara, BatchTrackPara's call, over .BatchWorkers's FillDefaultUrlTask)
    /// on a real SQLite file: an empty address takes the account's first domain, each address the account's tracking
    /// parameter, and the row is tagged edited. Its 批量删除 (BSeniorBanner.WordDelete, over .WordEditWorkers's DeleteEditTask): the listed
    /// column is emptied, the others keep their values. Its 批量默认设置 (BSeniorBanner.EditDefault, over .BatchWorkers's ColumnUpdateWorker): the value
    /// lands on the chosen column only.
    /// </summary>
    public class SeniorBannerTrackParaTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public SeniorBannerTrackParaTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-bannertp-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30093", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        private string[] Read(DBHelper helper)
        {
            using (var comm = helper.Conn.CreateCommand())
            {
                comm.CommandText = "SELECT TargetUrl, SubpathUrl1, Tag FROM " + JW_SeniorBanner.TableName + " WHERE UUID = 911";
                using (var reader = comm.ExecuteReader())
                {
                    Assert.True(reader.Read());
                    return new[] { reader[0] as string, reader[1] as string, Convert.ToInt64(reader[2]).ToString() };
                }
            }
        }

        [Fact]
        public void AddTrackParaFillsTheEmptyAddressAndAddsTheParameter()
        {
            var helper = new DBHelper(mKey);
            using (var comm = helper.Conn.CreateCommand())
            {
                comm.CommandText = "INSERT INTO JW_Account (Domain, MobileDomain) VALUES ('example.com', 'example.com');"
                    + "INSERT INTO " + JW_SeniorBanner.TableName + " (UUID, PlanUUID, GroupUUID, Tag, TargetUrl, SubpathUrl1, LocalStatus, LastUpdateTime) VALUES (911, 4, 5, " + (short)ETagType.Default + ", 'http://a.example.com/p', '', '', '2026-01-01 00:00:00')";
                comm.ExecuteNonQuery();
            }

            Assert.True(BSeniorBanner.AddTrackPara(new TaskCommand { Key = mKey }, mKey, new List<long> { 911 }));
            string[] added = Read(helper);
            Assert.StartsWith("http://a.example.com/p?", added[0]);
            Assert.Contains("30093", added[0]);
            Assert.Contains("example.com", added[1]);
            Assert.Contains("30093", added[1]);
            Assert.Equal(((long)ETagType.Update).ToString(), added[2]);
        }
        [Fact]
        public void WordDeleteEmptiesTheListedColumnAndKeepsTheOthers()
        {
            var helper = new DBHelper(mKey);
            using (var comm = helper.Conn.CreateCommand())
            {
                comm.CommandText = "INSERT INTO " + JW_SeniorBanner.TableName + " (UUID, ID, PlanUUID, PlanID, GroupUUID, GroupID, ConflictsStatus, RepeatStatus, OnlineStatus, TagBak, Pause, PauseBak, Repeat, RepeatBak, Tag, TargetUrl, SubpathUrl1, Title, LocalStatus, LastUpdateTime) VALUES (911, 911, 4, 4, 5, 5, 0, 0, 0, 0, 0, 0, 0, 0, " + (short)ETagType.Default + ", 'http://a.example.com/p', 'http://b.example.com/q', 'old title', '', '2026-01-01 00:00:00')";
                comm.ExecuteNonQuery();
            }

            var result = BSeniorBanner.WordDelete(new TaskCommand { Key = mKey }, mKey, new List<long> { 911 }, new WordDeleteEditModel { Coloums = new List<string> { nameof(JW_SeniorBanner.SubpathUrl1) } });

            Assert.True(result.Result);
            string[] row = Read(helper);
            Assert.Equal("http://a.example.com/p", row[0]);
            Assert.Equal("", row[1]);
            Assert.Equal(((long)ETagType.Update).ToString(), row[2]);
        }
        [Fact]
        public void EditDefaultSetsTheValueOnTheChosenColumn()
        {
            var helper = new DBHelper(mKey);
            using (var comm = helper.Conn.CreateCommand())
            {
                comm.CommandText = "INSERT INTO " + JW_SeniorBanner.TableName + " (UUID, ID, PlanUUID, PlanID, GroupUUID, GroupID, ConflictsStatus, RepeatStatus, OnlineStatus, TagBak, Pause, PauseBak, Repeat, RepeatBak, Tag, TargetUrl, SubpathUrl1, Title, LocalStatus, LastUpdateTime) VALUES (911, 911, 4, 4, 5, 5, 0, 0, 0, 0, 0, 0, 0, 0, " + (short)ETagType.Default + ", 'http://a.example.com/p', 'http://b.example.com/q', 'old title', '', '2026-01-01 00:00:00')";
                comm.ExecuteNonQuery();
            }

            Assert.True(BSeniorBanner.EditDefault(new TaskCommand { Key = mKey }, mKey, new List<long> { 911 }, "http://c.example.com/r", nameof(JW_SeniorBanner.SubpathUrl1)));

            string[] row = Read(helper);
            Assert.Equal("http://a.example.com/p", row[0]);
            Assert.Equal("http://c.example.com/r", row[1]);
            Assert.Equal(((long)ETagType.Update).ToString(), row[2]);
        }
    }
}
