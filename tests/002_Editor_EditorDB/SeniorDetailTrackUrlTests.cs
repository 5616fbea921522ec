using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Threading.Tasks;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.DalSQLite.Manager;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Xunit;

namespace Tests.EditorDB
{
    /// <summary>
    /// The detail component's TrackURL (BSeniorDetail.TrackUrlAndPara, BatchTrackPara's call) on a real SQLite file: its
    /// batches run in parallel in the run's transaction; a run over several batches ends (rows that are
    /// not there fail it) and leaves the account's writer lock free for a write from another thread; and its
    /// business URL edit (BSeniorDetail.BusURLEdit) on a row's address.
    /// </summary>
    public class SeniorDetailTrackUrlTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;
        public SeniorDetailTrackUrlTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-sdtrack-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30097", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }
        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }
        [Fact]
        public async Task TrackUrlOverSeveralBatchesEndsAndFreesTheWriter()
        {
            var template = new MConditionTemplate { URLModel = new URLEditModel { Coloums = new List<string> { "Title" } } };
            var uuids = new List<long>();
            for (long i = 0; i < EditorConfig.TaskCount * 8 + 1; i++) uuids.Add(7000L + i);
            Task<AdvEditResult> run = Task.Run(() => BSeniorDetail.TrackURL(new TaskCommand(), mKey, uuids, template));
            Assert.Same(run, await Task.WhenAny(run, Task.Delay(10000)));
            Assert.False(run.Result.Result);
            Task write = Task.Run(() => { var h = new DBHelper(mKey); h.BeginTransaction(); h.Rollback(); h.ReleaseWriter(); });
            Assert.Same(write, await Task.WhenAny(write, Task.Delay(5000)));
        }

        [Fact]
        public void ABusinessUrlEditKeepsTheStoredErrorsOfOtherColumns()
        {
            var helper = new DBHelper(mKey);
            string otherError = JsonHelper.SerializeObject(new List<LocalStatusModel> { new LocalStatusModel { ColumnName = "Title", ErrorCode = 1 } });
            using (var insert = helper.Conn.CreateCommand())
            {
                insert.CommandText = "INSERT INTO JW_SeniorDetail (UUID, PlanUUID, PlanID, GroupUUID, GroupID, Title, Tag, LocalStatus) VALUES (@UUID, 4, 4, 5, 5, 't', @Tag, @LocalStatus)";
                insert.Parameters.Add(new SQLiteParameter("@UUID", 7001L));
                insert.Parameters.Add(new SQLiteParameter("@Tag", (int)ETagType.Update));
                insert.Parameters.Add(new SQLiteParameter("@LocalStatus", otherError));
                Assert.Equal(1, insert.ExecuteNonQuery());
            }
            var template = new MConditionTemplate { TargetURL = "http://a.com/p", URLModel = new URLEditModel { Coloums = new List<string> { "TargetUrl" } } };
            bool result = true;
            int current = 0;

            new BSeniorDetail().BusURLEdit(new TaskCommand(), new List<long> { 7001L }, template, mKey, helper, new TreeEditStatusFactory(mKey), new AdvEditResult(),
                ref result, new List<string> { "TargetUrl", "LocalStatus", "Tag", "LastUpdateTime" }, DateTime.Now, ref current, 1);

            MSeniorDetail read = BSeniorDetail.GetByIndex(helper.Conn, 7001L, new SqlColumn("UUID"), new SqlColumn("TargetUrl"), new SqlColumn("LocalStatus"));
            Assert.Equal("http://a.com/p", read.TargetUrl);
            Assert.Equal(otherError, read.LocalStatus);
        }

        [Fact]
        public void ABusinessUrlEditLeavesARowAddedHereTaggedAdd()
        {
            var helper = new DBHelper(mKey);
            using (var insert = helper.Conn.CreateCommand())
            {
                insert.CommandText = "INSERT INTO JW_SeniorDetail (UUID, PlanUUID, PlanID, GroupUUID, GroupID, Title, Tag) VALUES (@UUID, 4, 4, 5, 5, 't', @Tag)";
                insert.Parameters.Add(new SQLiteParameter("@UUID", 7002L));
                insert.Parameters.Add(new SQLiteParameter("@Tag", (int)ETagType.Add));
                Assert.Equal(1, insert.ExecuteNonQuery());
            }
            var template = new MConditionTemplate { TargetURL = "http://a.com/p", URLModel = new URLEditModel { Coloums = new List<string> { "TargetUrl" } } };
            bool result = true;
            int current = 0;

            new BSeniorDetail().BusURLEdit(new TaskCommand(), new List<long> { 7002L }, template, mKey, helper, new TreeEditStatusFactory(mKey), new AdvEditResult(),
                ref result, new List<string> { "TargetUrl", "LocalStatus", "Tag", "LastUpdateTime" }, DateTime.Now, ref current, 1);

            MSeniorDetail read = BSeniorDetail.GetByIndex(helper.Conn, 7002L, new SqlColumn("UUID"), new SqlColumn("TargetUrl"), new SqlColumn("Tag"));
            Assert.Equal("http://a.com/p", read.TargetUrl);
            Assert.Equal(ETagType.Add, read.Tag);
        }
    }
}
