using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.DalSQLite.Manager;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Xunit;

namespace Tests.EditorDB
{
    /// <summary>
    /// The goods window's column check (BSeniorGoodsWindow.ValidateAndFix's Validate) through ToValid, as the window's paste,
    /// batch edits and track-URL tasks call it for a row's LocalStatus.
    /// </summary>
    public class SeniorGoodsWindowValidTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public SeniorGoodsWindowValidTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-gw-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30051", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        [Fact]
        public void EveryErrorOfTheNamedColumnsIsReturned_NoneForADeletedRow()
        {
            var window = new MSeniorGoodsWindow { UUID = 7, Goods1Pic = "", Goods2Pic = "", Goods3Pic = "", Goods4Pic = "a.png", Tag = ETagType.Add };

            List<ValidResult> named = BSeniorGoodsWindow.ToValid(mKey, window, new List<string> { "Goods1Pic", "Goods2Pic", "Goods4Pic" }, true);
            Assert.Equal(new[] { "Goods1Pic", "Goods2Pic" }, named.Select(r => r.ColumnName).OrderBy(c => c).ToArray());
            Assert.All(named, r => { Assert.Equal(909045, r.ErrorCode); Assert.Equal(7, r.UUID); });

            List<string> all = BSeniorGoodsWindow.ToValid(mKey, window, null, true).Select(r => r.ColumnName).ToList();
            Assert.Contains("Goods3Pic", all);
            Assert.Contains("Title", all);
            Assert.DoesNotContain("Goods4Pic", all);

            window.Tag = ETagType.Delete;
            Assert.Empty(BSeniorGoodsWindow.ToValid(mKey, window, null, true));
        }
    }
}
