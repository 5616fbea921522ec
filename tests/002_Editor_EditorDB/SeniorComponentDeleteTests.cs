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
    /// The advanced components' deletes on a real SQLite file: the hotspot guide's (BSeniorHotspotGuide.DeletePaste: a row
    /// still tagged Add goes, any other is tagged Delete, in one transaction on the helper's shared connection, which
    /// its batches disposed; its restore command was another product's and it
    /// removed the rows tagged Delete instead of those tagged Add) and the holography's (BSeniorHolography.RestoreDelete: its select read no Tag, so a row never
    /// uploaded was never removed; its restore command was another product's) and the iOS detail's delete and restore (BSeniorIosDetail.AddRestoreDelete: the restore command was
    /// another product's recycle-bin SQL), and the navigation supremacy's restore of a deleted row (BSeniorNavigationSupremacy.TrackParaAddRestore: the
    /// restore command was another product's, and it removed the rows tagged Delete instead of those tagged Add).
    /// </summary>
    public class SeniorComponentDeleteTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;
        public SeniorComponentDeleteTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-hotspotdel-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30078", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }
        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }
        private void Ins(long u, ETagType tag)
        {
            var m = new MSeniorHotspotGuide { GroupUUID = 5, Title = "t", TitleBak = "t0", TargetUrl = "a.com" };
            BSeniorHotspotGuide.SetAddDefaultBase(mKey, m);
            m.UUID = u; m.Tag = tag; m.LocalStatus = ""; m.LastUpdateTime = DateTime.Now;
            Ins(JW_SeniorHotspotGuide.TableName, m);
        }
        private void Ins<T>(string aTable, T m)
        {
            Assert.Equal(1, ModelRows.Insert(new DBHelper(mKey).Conn, aTable, m, ""));
        }
        // the holography's GetByIndex reads through a select whose column names are hidden strings: read the row here
        private string Read(string aTable, long aUuid)
        {
            using (var comm = new DBHelper(mKey).Conn.CreateCommand())
            {
                comm.CommandText = "SELECT Tag || '|' || Title FROM " + aTable + " WHERE UUID=@UUID";
                comm.Parameters.Add(new SQLiteParameter("@UUID", aUuid));
                return comm.ExecuteScalar() as string;
            }
        }
        [Fact]
        public void HotspotGuideDeleteAndRestore()
        {
            Ins(911L, ETagType.Add);
            Ins(912L, ETagType.Default);
            Assert.True(BSeniorHotspotGuide.Delete(new TaskCommand(), mKey, new List<long> { 911L, 912L }));
            Assert.Null(BSeniorHotspotGuide.GetByIndex(new DBHelper(mKey).Conn, 911L));
            Assert.Equal(ETagType.Delete, BSeniorHotspotGuide.GetByIndex(new DBHelper(mKey).Conn, 912L).Tag);
            Assert.True(BSeniorHotspotGuide.Restore(new TaskCommand(), mKey, new List<long> { 912L }));
            Assert.Equal("0|t0", Read(JW_SeniorHotspotGuide.TableName, 912L));
        }
        [Fact]
        public void HotspotGuideCutToAnotherGroup_TagsTheUploadedSourceDelete()
        {
            // BSeniorHotspotGuide.PasteUrlEdit's cut: the row is copied under the new group; the source, never tagged Add,
            // stays tagged Delete (it was only tagged Update, so the cut left it in its group) and keeps its grid entry.
            Ins(941L, ETagType.Default);
            var grid = new GridIndexFactory(mKey);
            grid.Add(EDataType.SeniorHotspotGuide, 5L, 941L);
            grid.Commit();
            Assert.True(BSeniorHotspotGuide.ParentPaste(new TaskCommand(), new DBHelper(mKey).Conn, mKey, grid, new TreeEditStatusFactory(mKey),
                CopyCutPasteType.Cut, 5L, 0L, 0L, 6L, 0L));
            grid.Commit();
            Assert.Equal(ETagType.Delete, BSeniorHotspotGuide.GetByIndex(new DBHelper(mKey).Conn, 941L).Tag);
            Assert.Contains(941L, GridIndexFactory.GetUUIDs(mKey, EDataType.SeniorHotspotGuide, 5L));
            long copy = Assert.Single(GridIndexFactory.GetUUIDs(mKey, EDataType.SeniorHotspotGuide, 6L));
            Assert.Equal("1|t", Read(JW_SeniorHotspotGuide.TableName, copy));
        }
        [Fact]
        public void IosDetailDeleteAndRestore()
        {
            var m = new MSeniorIosDetail { GroupUUID = 5, Title = "t", TitleBak = "t0" };
            BSeniorIosDetail.SetAddDefaultBase(mKey, m);
            m.UUID = 931L; m.Tag = ETagType.Update; m.LocalStatus = ""; m.LastUpdateTime = DateTime.Now;
            Ins(JW_SeniorIosDetail.TableName, m);
            Assert.True(BSeniorIosDetail.Delete(new TaskCommand(), mKey, new List<long> { 931L }));
            Assert.Equal(ETagType.Delete, BSeniorIosDetail.GetByIndex(new DBHelper(mKey).Conn, 931L).Tag);
            Assert.True(BSeniorIosDetail.Restore(new TaskCommand(), mKey, new List<long> { 931L }));
            var r = BSeniorIosDetail.GetByIndex(new DBHelper(mKey).Conn, 931L);
            Assert.Equal(ETagType.Default, r.Tag);
            Assert.Equal("t0", r.Title);
        }
        [Fact]
        public void HolographyDeleteAndRestore()
        {
            var m = new MSeniorHolography { GroupUUID = 5, Title = "t" };
            BSeniorHolography.SetAddDefaultBase(mKey, m);
            m.UUID = 921L; m.Tag = ETagType.Add; m.LocalStatus = ""; m.LastUpdateTime = DateTime.Now;
            Ins(JW_SeniorHolography.TableName, m);
            Assert.True(BSeniorHolography.Delete(new TaskCommand(), mKey, new List<long> { 921L }));
            Assert.Null(Read(JW_SeniorHolography.TableName, 921L));
            var d = new MSeniorHolography { GroupUUID = 5, Title = "x", TitleBak = "t0" };
            BSeniorHolography.SetAddDefaultBase(mKey, d);
            d.UUID = 922L; d.Tag = ETagType.Delete; d.LocalStatus = ""; d.LastUpdateTime = DateTime.Now;
            Ins(JW_SeniorHolography.TableName, d);
            Assert.True(BSeniorHolography.Restore(new TaskCommand(), mKey, new List<long> { 922L }));
            Assert.Equal("0|t0", Read(JW_SeniorHolography.TableName, 922L));
        }
        [Fact]
        public void NavigationSupremacyRestore_PutsADeletedRowBackFromItsBackup()
        {
            var m = new MSeniorNavigationSupremacy { GroupUUID = 5, Title = "t", TitleBak = "t0", DescText = "d", DescTextBak = "d0" };
            BSeniorNavigationSupremacy.SetAddDefaultBase(mKey, m);
            m.UUID = 951L; m.Tag = ETagType.Delete; m.LocalStatus = ""; m.LastUpdateTime = DateTime.Now;
            Ins(JW_SeniorNavigationSupremacy.TableName, m);
            Assert.True(BSeniorNavigationSupremacy.Restore(new TaskCommand(), mKey, new List<long> { 951L }));
            Assert.Equal("0|t0", Read(JW_SeniorNavigationSupremacy.TableName, 951L));
        }
    }
}
