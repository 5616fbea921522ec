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
using Editor.Domain.SQL.Model;
using Xunit;

namespace Tests.EditorDB
{
    /// <summary>
    /// The banner's tracking-URL edit (BSeniorBanner.TrackURL, the entry BatchTrackPara calls for this
    /// kind) on a real SQLite file: the chosen address gets the template's query, the other columns of
    /// the row (read only in part by the edit) keep their values.
    /// </summary>
    public class SeniorBannerTrackUrlTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public SeniorBannerTrackUrlTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-banner-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30041", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        [Fact]
        public void TrackUrlSetsTheQueryOfTheChosenAddressAndKeepsTheRestOfTheRow()
        {
            var helper = new DBHelper(mKey);
            using (var comm = helper.Conn.CreateCommand())
            {
                comm.CommandText = "INSERT INTO " + JW_SeniorBanner.TableName + " (UUID, PlanUUID, GroupUUID, Tag, TargetUrl, SubpathUrl1, Title, PicImg, LocalStatus, LastUpdateTime) VALUES (@u, 4, 5, " + (short)ETagType.Default + ", 'a.com/p?old=1', 'b.com/q', 'keep title', 'img.png', '', @t)";
                comm.Parameters.Add(new SQLiteParameter("@u", 911L));
                comm.Parameters.Add(new SQLiteParameter("@t", DateTime.Now));
                Assert.Equal(1, comm.ExecuteNonQuery());
            }
            var template = new MConditionTemplate { IsTransCode = false, TargetURL = "" };
            template.URLModel.URLOpt = EURLEditOpt.Parameter;
            template.URLModel.URLString = "k=v";
            template.URLModel.Coloums = new List<string> { nameof(MSeniorBanner.TargetUrl) };

            Assert.True(BSeniorBanner.TrackURL(new TaskCommand(), mKey, new List<long> { 911L }, template).Result);

            var columns = new[] { nameof(MSeniorBanner.TargetUrl), nameof(MSeniorBanner.SubpathUrl1), nameof(MSeniorBanner.Title), nameof(MSeniorBanner.PicImg) };
            var read = BSeniorBanner.GetByIndex(mKey, 911L, Array.ConvertAll(columns, c => new SqlColumn { TableName = JW_SeniorBanner.TableName, ColumnName = c }));
            Assert.Equal("http://a.com/p?k=v", read.TargetUrl);
            Assert.Equal("b.com/q", read.SubpathUrl1);
            Assert.Equal("keep title", read.Title);
            Assert.Equal("img.png", read.PicImg);
        }
    }
}
