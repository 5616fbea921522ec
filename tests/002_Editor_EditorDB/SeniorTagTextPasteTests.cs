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
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Xunit;

namespace Tests.EditorDB
{
    /// <summary>
    /// The plain-text tag component's rows of one group pasted under another group (BSeniorTagText.ParentPaste,
    /// as the group paste calls it) on a real SQLite file: a copy leaves the source, a cut tags it Delete.
    /// </summary>
    public class SeniorTagTextPasteTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public SeniorTagTextPasteTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-tagpaste-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30035", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        private long AddRow(long aGroup, ETagType aTag)
        {
            var tag = new MSeniorTagText { GroupUUID = aGroup, Title = "t", TargetUrl = "http://a.com/t" };
            BSeniorTagText.SetAddDefaultBase(mKey, tag);
            tag.Tag = aTag;
            tag.LastUpdateTime = DateTime.Now;
            Assert.Equal(1, ModelRows.Insert(new DBHelper(mKey).Conn, JW_SeniorTagText.TableName, tag, ""));
            return tag.UUID;
        }

        private List<MSeniorTagText> RowsOf(long aGroup)
        {
            var where = new List<SqlWhere> { DalFactory.EditorDB.SeniorTagText.GetWhereEqual(ESqlConnectionSign.And, "GroupUUID", aGroup) };
            return BSeniorTagText.GetList(new DBHelper(mKey).Conn, where, null, null);
        }

        private bool Paste(CopyCutPasteType aType)
        {
            var helper = new DBHelper(mKey);
            return BSeniorTagText.ParentPaste(new TaskCommand(), helper.Conn, mKey, new GridIndexFactory(mKey), new TreeEditStatusFactory(mKey), aType, 4, 7, 7, 9, 9);
        }

        [Fact]
        public void ACopiedGroupsRowsStand_UnderTheNewGroupToo()
        {
            long source = AddRow(4, ETagType.Default);

            Assert.True(Paste(CopyCutPasteType.Copy));

            MSeniorTagText old = Assert.Single(RowsOf(4));
            Assert.Equal(source, old.UUID);
            Assert.Equal(ETagType.Default, old.Tag);
            MSeniorTagText copy = Assert.Single(RowsOf(9));
            Assert.NotEqual(source, copy.UUID);
            Assert.Equal("http://a.com/t", copy.TargetUrl);
            Assert.Equal(7, copy.PlanUUID);
        }

        [Fact]
        public void ACutGroupsRows_GoWhenNeverUploaded_AndAreTaggedDeletedOtherwise()
        {
            AddRow(4, ETagType.Add);
            long uploaded = AddRow(4, ETagType.Default);

            Assert.True(Paste(CopyCutPasteType.Cut));

            MSeniorTagText left = Assert.Single(RowsOf(4));
            Assert.Equal(uploaded, left.UUID);
            Assert.Equal(ETagType.Delete, left.Tag);
            Assert.Equal(2, RowsOf(9).Count);
        }
    }
}
