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
    /// The steps the add and edit tasks of the advanced components run on a component before they
    /// write it: the add defaults (BSeniorHunter), the column-by-column edit, and the online
    /// values kept in the Bak columns and put back on restore (BSeniorIos). Writing the rows rests
    /// on table names that the code hides, so these tests stop at the models.
    /// </summary>
    [Collection("EditorDB folder")]
    public class SeniorComponentTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public SeniorComponentTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-s-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30003", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        [Fact]
        public void ANewComponentGetsAFreshUUIDAndNoOnlineIdentity_AndKeepsItsContent()
        {
            var hunter = new MSeniorHunter { UUID = 7, ID = 55, Title = "Title", Reason = "rejected", GroupUUID = 2, OnlineStatus = EOnlineStatus.Audit, Tag = ETagType.Update };
            BSeniorHunter.SetAddDefaultBase(mKey, hunter);
            var other = new MSeniorHunter();
            BSeniorHunter.SetAddDefaultBase(mKey, other);

            Assert.NotEqual(7, hunter.UUID);
            Assert.NotEqual(hunter.UUID, other.UUID);
            Assert.Equal(0, hunter.ID);
            Assert.Equal(EOnlineStatus.None, hunter.OnlineStatus);
            Assert.Equal(string.Empty, hunter.Reason);
            Assert.Equal(hunter.Tag, hunter.TagBak);
            Assert.Equal("Title", hunter.Title);
            Assert.Equal(2, hunter.GroupUUID);
        }

        [Fact]
        public void AnEditTakesOnlyTheChosenColumns_AndRestoreBringsBackTheOnlineValues()
        {
            var ios = new MSeniorIos { UUID = 1, Title = "online title", ShowUrl = "online.example", Tag = ETagType.Default };
            BSeniorIos.UpdateBak(ios);

            var value = new MSeniorIos { UUID = 2, Title = "new title", ShowUrl = "new.example", Tag = ETagType.Update };
            BSeniorIos.Edit(ios, value, "Title", "Tag", "NoSuchColumn");
            Assert.Equal("new title", ios.Title);
            Assert.Equal(ETagType.Update, ios.Tag);
            Assert.Equal("online.example", ios.ShowUrl);
            Assert.Equal(1, ios.UUID);
            Assert.Equal("online title", ios.TitleBak);

            BSeniorIos.RestoreBak(ios);
            Assert.Equal("online title", ios.Title);
            Assert.Equal(ETagType.Default, ios.Tag);
        }
    }
}
