using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using Editor.BLL.CheckRank;
using Editor.BLL.CheckRank.MParsing;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.DalSQLite.Manager;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.LookingRank;
using Editor.Domain.EditorDB;
using Xunit;
using static Editor.BLL.CheckRank.RegionIpdata;

namespace Tests.Editor
{
    /// <summary>
    /// The keyword rank check as its command runs it (KeywordRankCommands.ExecuteRankQuery):
    /// QueryActuality.QueryPriceRank fetches each keyword's desktop and mobile results pages from
    /// the preview service (its stand-in reads the pages this test saves), parses them and ranks
    /// the keyword's bid address; BKeyword._EditRank writes the ranks to the account database.
    /// </summary>
    public class KeywordRankCheckTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public KeywordRankCheckTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "rankcheck-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = Path.Combine(mDir, "db");
            PreviewServices.StoreFolder = Path.Combine(mDir, "preview");
            mKey = new DBKey { Key = "30077", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
            RegionIpdataManager.DicRegionIpdata = new ConcurrentDictionary<string, string>(new Dictionary<string, string> { ["北京"] = "127.0.0.1" });
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        private static string Ad(string aHost)
        {
            return "<div class=\"Krnil\"><a href=\"https://" + aHost + "/landing\" class=\"eXlW9\">"
                + "<div class=\"x2VHCd OSrXXb ob9lvb tjvcx\">" + aHost + "</div></a>"
                + "<div class=\"BNeawe s3v9rd AP7Wnd\"><div class=\"BNeawe s3v9rd AP7Wnd\">" + aHost + " desc</div></div></div>";
        }

        private static string DesktopPage(params string[] aHosts)
        {
            return "<html><body><ol id=\"rso\"><div data-text-ad=\"\" jscontroller=\"x\">"
                + string.Concat(Array.ConvertAll(aHosts, Ad))
                + "</span></span></span></span></div></div></div></ol></body></html>";
        }

        private static void SavePage(string aWord, byte aDevice, string aHtml)
        {
            string path = PreviewServices.PagePath(aWord, aDevice);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, aHtml);
        }

        private MKeywordRank AddKeyword(string aWord)
        {
            var keyword = new MKeyword { Word = aWord };
            BKeyword.SetAddDefault(mKey, keyword);
            keyword.PlanUUID = 1;
            keyword.GroupUUID = 2;
            BKeyword.UpdateRepeat(keyword);
            BKeyword.UpdateBak(keyword);
            Assert.Equal(1, BKeyword.Insert(new DBHelper(mKey).Conn, new List<MKeyword> { keyword }));
            var rank = new MKeywordRank { DBkey = mKey, Word = aWord, KeywordUuId = keyword.UUID, Region = "北京" };
            rank.IdeaUrls.Add("www.mine.com");
            return rank;
        }

        private bool RunRankCheck(List<MKeywordRank> aList)
        {
            var task = new TaskCommand();
            QueryActuality.ClearDictionary();
            bool found = QueryActuality.QueryPriceRank(task, mKey, aList, EQueryType.PcAndMobile, false);
            return found && BKeyword._EditRank(task, mKey, QueryActuality.IDResultRankDit, EQueryType.PcAndMobile);
        }

        [Fact]
        public void TheBidAddressRanksWhereTheSavedDesktopPageShowsIt_AndIsWrittenToTheKeyword()
        {
            MKeywordRank flowers = AddKeyword("flowers");
            SavePage("flowers", 0, DesktopPage("www.first.com", "www.mine.com", "www.third.com"));
            // a mobile page without its results block: no ad, so no rank there
            SavePage("flowers", 1, "<html><body><div>no ads</div></body></html>");

            Assert.True(RunRankCheck(new List<MKeywordRank> { flowers }));

            MKeyword read = BKeyword.GetByIndex(new DBHelper(mKey).Conn, flowers.KeywordUuId);
            Assert.Equal(EPostionType.Left.GetAttachBinderData() + "2", read.RankPC);
            Assert.Equal(ConverTypeString.GetRankByResult(new MAdPostion { Postion = EPostionType.CannotRank }, global::Editor.Domain.CommEnum.EDeviceType.Mobile), read.RankMobile);
            Assert.Equal("北京", read.RankRegion);
        }

        [Fact]
        public void AKeywordWhoseDesktopPageIsEmpty_IsDroppedAndKeepsNoRank()
        {
            MKeywordRank empty = AddKeyword("empty page");
            SavePage("empty page", 0, "");
            SavePage("empty page", 1, "<html></html>");

            Assert.True(RunRankCheck(new List<MKeywordRank> { empty }));

            Assert.Empty(QueryActuality.IDResultRankDit);
            MKeyword read = BKeyword.GetByIndex(new DBHelper(mKey).Conn, empty.KeywordUuId);
            Assert.True(string.IsNullOrEmpty(read.RankPC));
        }
    }
}
