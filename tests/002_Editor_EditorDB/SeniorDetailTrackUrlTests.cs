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
using Xunit;

namespace Tests.EditorDB
{
    /// <summary>
    /// The detail component's TrackURL (BSeniorDetail.TrackUrlAndPara, BatchTrackPara's call) on a real SQLite file: its
    /// batches run in parallel in the run's transaction; a run over several batches ends (rows that are
    /// not there fail it) and leaves the account's writer lock free for a write from another thread.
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
    }
}
