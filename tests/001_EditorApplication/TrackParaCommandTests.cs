using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using Editor.Application.Manager;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.DalSQLite.Manager;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Xunit;

namespace Tests.EditorApplication
{
    /// <summary>
    /// 批量增加追踪参数 on keywords, as the batch tracking commands' workers (BatchTrackPara.AddUrlPara,
    /// TrackParaTasks) run it: a task command handed key, selected UUIDs and data type, on a real
    /// SQLite file.
    /// </summary>
    public class TrackParaCommandTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;
        private readonly long mPlan;
        private readonly long mGroup;

        public TrackParaCommandTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-trackpara-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30012", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
            var helper = new DBHelper(mKey);
            var plan = new MPlan { Name = "Spring", PriceRatio = 1.0 };
            BPlan.SetAddDefault(mKey, plan);
            mPlan = plan.UUID;
            Assert.Equal(1, BPlan.Insert(helper.Conn, new List<MPlan> { plan }));
            mGroup = GuidFactory.GetGuid(mKey);
            Assert.Equal(1, BGroup.Insert(helper.Conn, new List<MGroup> { new MGroup { UUID = mGroup, PlanUUID = mPlan, Name = "Roses", Price = 2.0, Tag = ETagType.Add } }));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        /// <summary>
        /// A downloaded keyword: its online values (Bak) equal its own, tag Default.
        /// </summary>
        private MKeyword Keyword(string aWord, string aVisitUrl, string aMobileVisitUrl)
        {
            var keyword = new MKeyword { Word = aWord, Price = 1.0, VisitUrl = aVisitUrl, MobileVisitUrl = aMobileVisitUrl };
            BKeyword.SetAddDefault(mKey, keyword);
            keyword.PlanUUID = mPlan;
            keyword.GroupUUID = mGroup;
            keyword.Tag = ETagType.Default;
            BKeyword.UpdateRepeat(keyword);
            BKeyword.UpdateBak(keyword);
            Assert.Equal(1, BKeyword.Insert(new DBHelper(mKey).Conn, new List<MKeyword> { keyword }));
            return keyword;
        }

        [Fact]
        public void AddingTheTrackingParameterAppendsItToEachAddressAndLeavesAKeywordWithoutAddressesAlone()
        {
            MKeyword linked = Keyword("roses", "http://a.com/p", "http://m.a.com/p?");
            MKeyword bare = Keyword("tulips", "", "");

            TaskCommand command = CommandManager.CreateCommand(mKey, "正在批量修改...",
                (c, args) => c.Complate(true, BKeyword.KeywordAddTrackPara(c, args[0] as DBKey, args[1] as List<long>)), ETaskType.None, true);
            command.Excute(mKey, new List<long> { linked.UUID, bare.UUID }, EDataType.Keyword);

            Assert.Equal(true, command.Data);
            var conn = new DBHelper(mKey).Conn;
            MKeyword read = BKeyword.GetByIndex(conn, linked.UUID);
            Assert.Equal("http://a.com/p?xl=30012", read.VisitUrl);
            Assert.Equal("http://m.a.com/p?xl=30012", read.MobileVisitUrl);
            Assert.Equal(ETagType.Update, read.Tag);
            MKeyword untouched = BKeyword.GetByIndex(conn, bare.UUID);
            Assert.Equal("", untouched.VisitUrl);
            Assert.Equal(ETagType.Default, untouched.Tag);
            Assert.Contains(mGroup, TreeEditStatusFactory.GetEditedParents(mKey, EDataType.Keyword));
        }
    }
}
