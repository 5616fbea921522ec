using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Text;
using Editor.Application.Command;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.BLL.ImportExport.Export;
using Editor.DalSQLite.Manager;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Privonex.MainSDK.V2.Api;
using Privonex.MainSDK.V2.Common;
using Privonex.MainSDK.V2.MyEnums;
using Privonex.MainSDK.V2.MyModels.File;
using Pro.Common;
using Pro.Common.Log;
using Xunit;

namespace Tests.EditorApplication
{
    /// <summary>
    /// The keyword tag backup and its restore as the two windows run them: the backup file
    /// (TagExport's header and lines, the tags as name and colour) zipped under a new id and put in
    /// the cloud file service by EditCommand.Tabs_BackUp; the restore lists and downloads the
    /// account's backups (TagExport.GetBackUpInfo), reads one (TagExport.DecompressionFile) and
    /// writes its tags back onto the keywords (EditCommand.Tabs_Reduction), on a real SQLite file.
    /// </summary>
    [Collection("MainSDK session")]
    public class TagBackupTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public TagBackupTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "tag-backup-" + Guid.NewGuid().ToString("N"));
            MyLogParent.LogFolder = mDir;
            FileService.StoreFolder = Path.Combine(mDir, "cloud");
            EditorConfig.DelEditorDBDataPath = Path.Combine(mDir, "local");
            Directory.CreateDirectory(EditorConfig.DelEditorDBDataPath);
            DBFileManager.DBFolder = Path.Combine(mDir, "db");
            mKey = new DBKey { Key = "30088", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
            var session = StandInService.SignIn("13900000703");
            ApiConfigSet.SetSessionId(session.SessionID, session.Accesstoken);
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        private MKeyword AddKeyword(string aWord, long aID)
        {
            var keyword = new MKeyword { Word = aWord };
            BKeyword.SetAddDefault(mKey, keyword);
            keyword.ID = aID;
            keyword.PlanUUID = 1;
            keyword.GroupUUID = 2;
            BKeyword.UpdateRepeat(keyword);
            BKeyword.UpdateBak(keyword);
            Assert.Equal(1, BKeyword.Insert(new DBHelper(mKey).Conn, new List<MKeyword> { keyword }));
            return keyword;
        }

        /// <summary>
        /// The backup as TagBackUp makes it: its keywords' tags as name and colour, one line each,
        /// zipped with the zip's name as its password, then handed to Tabs_BackUp.
        /// </summary>
        private void BackUp(string aName, params (MKeyword Keyword, TabNameAndTagColor[] Tags)[] aKeywords)
        {
            string zipName = Guid.NewGuid().ToString("N");
            string text = Path.Combine(EditorConfig.DelEditorDBDataPath, zipName + ".txt");
            using (var writer = new StreamWriter(text, false, Encoding.Unicode))
            {
                writer.WriteLine(TagExport.GetHeader());
                foreach (var (keyword, tags) in aKeywords)
                {
                    TagExport.mPlanCache[keyword.PlanUUID] = "plan";
                    TagExport.mGroupCache[keyword.GroupUUID] = "group";
                    keyword.Tabs = MyJson.SerializeObject(new List<TabNameAndTagColor>(tags));
                    writer.WriteLine(TagExport.GetLine(keyword));
                }
            }
            string zip = Path.Combine(EditorConfig.DelEditorDBDataPath, zipName + ".Tags");
            Assert.True(MyCompression.MakeZipFile(new[] { text }, zip, 6, zipName, zipName));
            Assert.True(EditCommand.Tabs_BackUp(mKey, zip, zipName, aName, EFileYunType.TagsBackup, EPlatform.QH360, EProduct.Editor_Baidu, aKeywords.Length));
        }

        private List<MTabReductionGrid> ReadBackUp(string aName)
        {
            Assert.True(TagExport.GetBackUpInfo(mKey, EProduct.Editor_Baidu, EPlatform.QH360, EFileYunType.TagsBackup, out List<FileSoftData_ItemRsp> items));
            FileSoftData_ItemRsp item = items.Find(i => i.dc == aName);
            Assert.NotNull(item);
            TagExport.DecompressionFile(mKey, item, out List<MTabReductionGrid> rows);
            return rows;
        }

        private List<string> TagNamesOf(long aUUID)
        {
            var conn = new DBHelper(mKey).Conn;
            List<MTabs> tabs = BTabs.GetList(conn, null);
            var ids = MyJson.Deserialize<List<string>>(BKeyword.GetByIndex(conn, aUUID).Tabs);
            return ids.ConvertAll(id => tabs.Find(t => t.UUID.ToString() == id).TabsName);
        }

        [Fact]
        public void BackedUpTagsAreRestoredOntoTheirKeywords_AddingTheTagsTheAccountLacks()
        {
            MKeyword flowers = AddKeyword("flowers", 501);
            MKeyword roses = AddKeyword("roses", 502);
            BackUp("before spring",
                (flowers, new[] { new TabNameAndTagColor { TabName = "red", TabColor = "#ff0000" }, new TabNameAndTagColor { TabName = "sale", TabColor = "#00ff00" } }),
                (roses, new[] { new TabNameAndTagColor { TabName = "red", TabColor = "#ff0000" } }));

            List<MTabReductionGrid> rows = ReadBackUp("before spring");

            Assert.Equal(new[] { "flowers", "roses" }, rows.ConvertAll(r => r.KeywordName));
            Assert.True(EditCommand.Tabs_Reduction(mKey, rows));
            Assert.Equal(new[] { "red", "sale" }, TagNamesOf(flowers.UUID));
            Assert.Equal(new[] { "red" }, TagNamesOf(roses.UUID));
            MTabs red = BTabs.GetList(new DBHelper(mKey).Conn, null).Find(t => t.TabsName == "red");
            Assert.Equal("#ff0000", red.TagColor);
            Assert.Equal(2, BTabs.GetList(new DBHelper(mKey).Conn, null).Count);
        }

        [Fact]
        public void AKeywordBackedUpWithAnEmptyTagList_IsRestoredWithoutTags()
        {
            MKeyword bare = AddKeyword("bare", 601);
            BackUp("empty", (bare, new TabNameAndTagColor[0]));
            BKeyword.Update(new DBHelper(mKey).Conn, new List<long> { bare.UUID }, "[\"99\"]", "Tabs");

            Assert.True(EditCommand.Tabs_Reduction(mKey, ReadBackUp("empty")));

            Assert.Empty(TagNamesOf(bare.UUID));
            Assert.Empty(BTabs.GetList(new DBHelper(mKey).Conn, null));
        }

        [Fact]
        public void ReadingABackUpThatUnpacks_ReportsSuccess()
        {
            MKeyword flowers = AddKeyword("flowers", 701);
            BackUp("readable", (flowers, new[] { new TabNameAndTagColor { TabName = "red", TabColor = "#ff0000" } }));
            Assert.True(TagExport.GetBackUpInfo(mKey, EProduct.Editor_Baidu, EPlatform.QH360, EFileYunType.TagsBackup, out List<FileSoftData_ItemRsp> items));

            Assert.True(TagExport.DecompressionFile(mKey, items.Find(i => i.dc == "readable"), out List<MTabReductionGrid> rows));
            Assert.Equal(new[] { "flowers" }, rows.ConvertAll(r => r.KeywordName));
        }
    }
}
