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
    /// The sub chain's 删除 (BSeniorSubChain.AddRestoreDelete) on a real SQLite file: a sub chain added locally goes at once, an
    /// uploaded one is only tagged deleted and its group marked edited; its 还原 takes the selected records, and drops one added locally.
    /// </summary>
    public class SeniorSubChainDeleteTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public SeniorSubChainDeleteTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-sscd-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30094", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        private MSeniorSubChain Chain(ETagType aTag)
        {
            var model = new MSeniorSubChain { PlanUUID = 3, GroupUUID = 7 };
            BSeniorSubChain.SetAddDefault(mKey, model);
            model.Tag = aTag;
            Assert.Equal(1, BSeniorSubChain.Insert(new DBHelper(mKey).Conn, new List<MSeniorSubChain> { model }));
            return model;
        }

        [Fact]
        public void Delete_DropsLocalOnes_TagsUploadedOnes()
        {
            MSeniorSubChain local = Chain(ETagType.Add);
            MSeniorSubChain uploaded = Chain(ETagType.Default);

            Assert.True(BSeniorSubChain.Delete(new TaskCommand { Key = mKey }, mKey, new List<long> { local.UUID, uploaded.UUID }));

            var conn = new DBHelper(mKey).Conn;
            Assert.Null(BSeniorSubChain.GetByIndex(conn, local.UUID));
            Assert.Equal(ETagType.Delete, BSeniorSubChain.GetByIndex(conn, uploaded.UUID).Tag);
            Assert.Contains(7L, TreeEditStatusFactory.GetEditedParents(mKey, EDataType.SeniorSubChain));
        }

        [Fact]
        public void Restore_TakesTheSelectedRecords_NotGroups()
        {
            MSeniorSubChain local = Chain(ETagType.Add);

            Assert.True(BSeniorSubChain.Restore(new TaskCommand { Key = mKey }, mKey, new List<long> { local.UUID }));

            Assert.Null(BSeniorSubChain.GetByIndex(new DBHelper(mKey).Conn, local.UUID));
            Assert.Contains(7L, TreeEditStatusFactory.GetEditedParents(mKey, EDataType.SeniorSubChain));
        }
    }
}
