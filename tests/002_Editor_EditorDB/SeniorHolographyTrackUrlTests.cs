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
    /// The holography's TrackURL (BSeniorHolography.WordTrackCheck, BatchTrackPara's call) on a real SQLite file: its
    /// batches run in parallel in the run's transaction; a run over several batches ends and leaves the
    /// account's writer lock free for a write from another thread. (The row's write goes through the DAL's
    /// SetParameter, whose column names are hidden strings, so the edit itself is not checked here.)
    /// </summary>
    public class SeniorHolographyTrackUrlTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;
        public SeniorHolographyTrackUrlTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-holotrack-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30079", DBType = EDBType.EditorDB };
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
            var template = new MConditionTemplate
            {
                URLModel = new URLEditModel { Coloums = new List<string> { "Title" } },
                WordCommonEditModel = new WordCommonEditModel { Coloums = new List<string> { "Title" }, CommonString = "new" }
            };
            var uuids = new List<long>();
            for (long i = 0; i < EditorConfig.TaskCount * 2 + 1; i++) uuids.Add(5000L + i);
            Task<AdvEditResult> run = Task.Run(() => BSeniorHolography.TrackURL(new TaskCommand(), mKey, uuids, template));
            Assert.Same(run, await Task.WhenAny(run, Task.Delay(10000)));
            Assert.True(run.Result.Result);
            Task write = Task.Run(() => { var h = new DBHelper(mKey); h.BeginTransaction(); h.Rollback(); h.ReleaseWriter(); });
            Assert.Same(write, await Task.WhenAny(write, Task.Delay(5000)));
        }
    }
}
