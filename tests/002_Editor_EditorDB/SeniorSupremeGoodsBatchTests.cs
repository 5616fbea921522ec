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
using Pro.Common;
using Xunit;

namespace Tests.EditorDB
{
    /// <summary>
    /// The supreme goods' whole-table batch jobs (BSeniorSupremeGoods.BaseBatch/BaseImp) on a real SQLite file:
    /// 全选自动暂停 pauses every row and tags untouched ones edited; 输出结果 re-checks every row, its old errors of
    /// the checked columns replaced, not piled up.
    /// </summary>
    public class SeniorSupremeGoodsBatchTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public SeniorSupremeGoodsBatchTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-ssgb-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30093", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        private MSeniorSupremeGoods Goods(string aTitle, ETagType aTag)
        {
            var model = new MSeniorSupremeGoods { Title = aTitle, PlanUUID = 3, GroupUUID = 7 };
            BSeniorSupremeGoods.SetAddDefault(mKey, model);
            model.Tag = aTag;
            model.Pause = EPause.enable;
            Assert.Equal(1, BSeniorSupremeGoods.Insert(new DBHelper(mKey).Conn, new List<MSeniorSupremeGoods> { model }));
            return model;
        }

        [Fact]
        public void AutoPause_PausesEveryRow_TagsOnlyUntouchedOnes()
        {
            MSeniorSupremeGoods plain = Goods("Roses", ETagType.Default);
            MSeniorSupremeGoods added = Goods("Tulips", ETagType.Add);

            new BSeniorSupremeGoods().BatchAllAutoPause(new TaskCommand { Key = mKey }, new DBHelper(mKey), EPause.pause, new TreeEditStatusFactory(mKey));

            var conn = new DBHelper(mKey).Conn;
            MSeniorSupremeGoods readPlain = BSeniorSupremeGoods.GetByIndex(conn, plain.UUID);
            MSeniorSupremeGoods readAdded = BSeniorSupremeGoods.GetByIndex(conn, added.UUID);
            Assert.Equal(EPause.pause, readPlain.Pause);
            Assert.Equal(EPause.pause, readAdded.Pause);
            Assert.Equal(ETagType.Update, readPlain.Tag);
            Assert.Equal(ETagType.Add, readAdded.Tag);
        }

        [Fact]
        public void ImpValid_ReplacesTheOldErrorsOfTheCheckedColumns()
        {
            MSeniorSupremeGoods goods = Goods("", ETagType.Default);
            var conn = new DBHelper(mKey).Conn;

            new BSeniorSupremeGoods().BatchImpValid(new TaskCommand { Key = mKey }, new DBHelper(mKey), mKey, new TreeEditStatusFactory(mKey));
            List<LocalStatusModel> first = JsonHelper.Deserialize<List<LocalStatusModel>>(BSeniorSupremeGoods.GetByIndex(conn, goods.UUID).LocalStatus);
            Assert.Contains(first, e => e.ColumnName == nameof(MSeniorSupremeGoods.Title));

            // A second run over the same row gives the same errors, once each.
            new BSeniorSupremeGoods().BatchImpValid(new TaskCommand { Key = mKey }, new DBHelper(mKey), mKey, new TreeEditStatusFactory(mKey));
            List<LocalStatusModel> second = JsonHelper.Deserialize<List<LocalStatusModel>>(BSeniorSupremeGoods.GetByIndex(conn, goods.UUID).LocalStatus);
            Assert.Equal(first.Count, second.Count);

            // Once the title is mended, its old error goes.
            BSeniorSupremeGoods.Update(conn, goods.UUID, "Rosesandtulipsforyou", nameof(MSeniorSupremeGoods.Title));
            new BSeniorSupremeGoods().BatchImpValid(new TaskCommand { Key = mKey }, new DBHelper(mKey), mKey, new TreeEditStatusFactory(mKey));
            List<LocalStatusModel> third = JsonHelper.Deserialize<List<LocalStatusModel>>(BSeniorSupremeGoods.GetByIndex(conn, goods.UUID).LocalStatus)
                ?? new List<LocalStatusModel>();
            Assert.DoesNotContain(third, e => e.ColumnName == nameof(MSeniorSupremeGoods.Title));
        }
    }
}
