using System;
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
    /// The account tracking parameter of the plain-text tag component (BSeniorTagText.CheckPara) on
    /// a real SQLite file: each address column gets "xl=&lt;account&gt;", the group stays.
    /// </summary>
    public class SeniorTagTextTrackParaTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public SeniorTagTextTrackParaTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-tagtext-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30034", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        [Fact]
        public void CheckParaAddsTheAccountParameterToEachAddress()
        {
            var tag = new MSeniorTagText { GroupUUID = 4, Title = "t", TargetUrl = "a.com/t", ProUrl1 = "b.com/1" };
            BSeniorTagText.SetAddDefaultBase(mKey, tag);
            tag.Tag = ETagType.Default;
            tag.LastUpdateTime = DateTime.Now;
            var helper = new DBHelper(mKey);
            // The row is written with the test's own SQL over the model's columns.
            Assert.Equal(1, ModelRows.Insert(helper.Conn, JW_SeniorTagText.TableName, tag, ""));

            BSeniorTagText.CheckPara(mKey, new TaskCommand(), 1);

            var read = BSeniorTagText.GetByIndex(new DBHelper(mKey).Conn, tag.UUID);
            Assert.Equal("http://a.com/t?xl=30034", read.TargetUrl);
            Assert.Equal("http://b.com/1?xl=30034", read.ProUrl1);
            Assert.Equal(4, read.GroupUUID);
        }
    }
}
