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
using Editor.Domain.Error;
using Xunit;

namespace Tests.EditorDB
{
    /// <summary>
    /// The keyword price edit (BKeyword.PriceEdit, PriceEditCommand's entry) through the first commit's
    /// PriceEditTask on a real SQLite file: its price check files an out-of-range bid under Price.
    /// </summary>
    public class KeywordPriceEditTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public KeywordPriceEditTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-kp-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30021", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        [Fact]
        public void ABidOutOfRangeIsWrittenAndMarkedUnderPrice_AndAValidBidClearsTheMark()
        {
            var helper = new DBHelper(mKey);
            var plan = new MPlan { Name = "Spring" };
            BPlan.SetAddDefault(mKey, plan);
            Assert.Equal(1, BPlan.Insert(helper.Conn, new List<MPlan> { plan }));
            long group = GuidFactory.GetGuid(mKey);
            Assert.Equal(1, BGroup.Insert(helper.Conn, new List<MGroup> { new MGroup { UUID = group, PlanUUID = plan.UUID, Name = "Roses", Price = 2.0 } }));
            var keyword = new MKeyword { Word = "roses", Price = 1.5, VisitUrl = "", MobileVisitUrl = "" };
            BKeyword.SetAddDefault(mKey, keyword);
            keyword.PlanUUID = plan.UUID;
            keyword.GroupUUID = group;
            keyword.Tag = ETagType.Default;
            BKeyword.UpdateRepeat(keyword);
            BKeyword.UpdateBak(keyword);
            Assert.Equal(1, BKeyword.Insert(helper.Conn, new List<MKeyword> { keyword }));
            var ids = new List<long> { keyword.UUID };

            AdvEditResult result = BKeyword.PriceEdit(new TaskCommand(), mKey, ids, new PriceEditModel { EditType = PriceEditType.Fixed, Value = 1000 });

            Assert.True(result.Result);
            Assert.Equal(1, result.SuccessCount);
            MKeyword read = BKeyword.GetByIndex(new DBHelper(mKey).Conn, keyword.UUID);
            Assert.Equal(1000.0, read.Price);
            Assert.Equal(ETagType.Update, read.Tag);
            Assert.Contains(ErrorCode.KeywordPriceError.ToString(), read.LocalStatus);
            Assert.Contains(nameof(MKeyword.Price), read.LocalStatus);
            Assert.Contains(group, TreeEditStatusFactory.GetEditedParents(mKey, EDataType.Keyword));

            BKeyword.PriceEdit(new TaskCommand(), mKey, ids, new PriceEditModel { EditType = PriceEditType.Fixed, Value = 3 });
            read = BKeyword.GetByIndex(new DBHelper(mKey).Conn, keyword.UUID);
            Assert.Equal(3.0, read.Price);
            Assert.Equal("", read.LocalStatus);
        }
    }
}
