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
    /// The tracking-URL edit of an advanced component (iOS detail, BSeniorIosDetail.TrackURL, which
    /// BatchTrackPara calls for its kind) on a real SQLite file: the template's parameters replace
    /// the address's own, the changed row is marked Update, a row the edit leaves as it was is not
    /// touched. The account parameter check (CheckPara) adds "xl=&lt;account&gt;" and marks the row's own
    /// group in the tree.
    /// </summary>
    public class SeniorIosDetailTrackUrlTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public SeniorIosDetailTrackUrlTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-iosdetail-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30033", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        [Fact]
        public void TrackUrlSetsTheTemplatesParametersAndMarksTheChangedRow()
        {
            var helper = new DBHelper(mKey);
            var changed = NewDetail("a.com/p?old=1");
            var same = NewDetail("http://a.com/p?src=bd");
            // The rows are written with the test's own SQL over the model's columns: the insert
            // command of the build's iOS-detail data access names another table's columns.
            Write(helper, changed);
            Write(helper, same);

            var template = new MConditionTemplate { IsTransCode = false };
            template.URLModel.URLOpt = EURLEditOpt.Parameter;
            template.URLModel.URLString = "src=bd";
            template.URLModel.Coloums = new List<string> { "TargetUrl" };
            Assert.True(BSeniorIosDetail.TrackURL(new TaskCommand(), mKey, new List<long> { changed.UUID, same.UUID }, template).Result);

            var conn = new DBHelper(mKey).Conn;
            var readChanged = BSeniorIosDetail.GetByIndex(conn, changed.UUID);
            Assert.Equal("http://a.com/p?src=bd", readChanged.TargetUrl);
            Assert.Equal(ETagType.Update, readChanged.Tag);
            Assert.Equal(ETagType.Default, BSeniorIosDetail.GetByIndex(conn, same.UUID).Tag);
        }

        [Fact]
        public void CheckParaAddsTheAccountParameterAndMarksTheRowsGroup()
        {
            var detail = NewDetail("a.com/p");
            detail.GroupUUID = 9;
            Write(new DBHelper(mKey), detail);

            BSeniorIosDetail.CheckPara(mKey, new TaskCommand(), 1);

            var read = BSeniorIosDetail.GetByIndex(new DBHelper(mKey).Conn, detail.UUID);
            Assert.Equal("http://a.com/p?xl=30033", read.TargetUrl);
            Assert.Equal(ETagType.Update, read.Tag);
            Assert.Contains(9L, TreeEditStatusFactory.GetEditedParents(mKey, EDataType.SeniorIosDetail));
        }

        private static void Write(DBHelper aHelper, MSeniorIosDetail aDetail)
        {
            Assert.Equal(1, ModelRows.Insert(aHelper.Conn, JW_SeniorIosDetail.TableName, aDetail, ""));
        }

        private MSeniorIosDetail NewDetail(string aUrl)
        {
            var detail = new MSeniorIosDetail { GroupUUID = 3, Title = "t", TargetUrl = aUrl };
            BSeniorIosDetail.SetAddDefaultBase(mKey, detail);
            detail.Tag = ETagType.Default;
            detail.LastUpdateTime = DateTime.Now;
            return detail;
        }
    }
}
