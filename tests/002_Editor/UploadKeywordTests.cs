using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.BLL.Online.Upload;
using Editor.DalSQLite.Manager;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Upload;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Privonex.MainSDK.V2.MyModels.User;
using Privonex.qh360api.Common;
using Privonex.qh360api.Model.MKeywordInfo;
using Pro.Common;
using Xunit;

namespace Tests.Editor
{
    /// <summary>
    /// A keyword changed in the account's database and sent to the platform stand-in through
    /// UploadServiceData (the upload's keyword service), whose local store then holds the change.
    /// </summary>
    public class UploadKeywordTests : IDisposable
    {
        private const long Account = 30011;
        private readonly string mDir;
        private readonly DBKey mKey;

        public UploadKeywordTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editor-up-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            ApiSettings.StoreFolder = Path.Combine(mDir, "platform");
            EditorConfig.IBoxDBUploadPath = Path.Combine(mDir, "ibox");
            EditorConfig.UploadLogPath = Path.Combine(mDir, "uploadlog");
            mKey = new DBKey { Key = Account.ToString(), DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
            AccountManager.GetAccountList = () => new List<ResAccList> { new ResAccList { Aid = Account, AName = "acc", AToken = "token" } };
        }

        public void Dispose()
        {
            AccountManager.GetAccountList = null;
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        /// <summary>A keyword as the download writes it: its platform id, its backup values equal to its values.</summary>
        private MKeyword Downloaded(long aID, string aWord, double aPrice)
        {
            var keyword = new MKeyword { Word = aWord, Price = aPrice };
            BKeyword.SetAddDefault(mKey, keyword);
            keyword.ID = aID;
            keyword.GroupID = 11;
            BKeyword.UpdateRepeat(keyword);
            BKeyword.UpdateBak(keyword);
            return keyword;
        }

        [Fact]
        public void AKeywordsPriceChangedLocally_IsUploaded_AndTheStandInsStoreHoldsTheNewPrice()
        {
            LocalStore.Put(Account, "keyword", new[] { new keywordInfoItem { id = 501, groupId = 11, word = "shoes", price = 1.5, status = "enable" } });
            var helper = new DBHelper(mKey);
            MKeyword keyword = Downloaded(501, "shoes", 1.5);
            Assert.Equal(1, BKeyword.Insert(helper.Conn, new List<MKeyword> { keyword }));
            Assert.Equal(1, BKeyword.Update(helper.Conn, keyword.UUID, 2.75, "Price"));

            MKeyword changed = BKeyword.GetByIndex(helper.Conn, keyword.UUID);
            var success = new UploadSuccessToIBoxDBHelper(mKey);
            UploadDataResult result = new UploadServiceData(mKey, success).UpdateKeywords(new List<MKeyword> { changed });
            success.EndAddTask();

            Assert.Empty(result.ErrorItems);
            UploadWorkSuccessItem done = Assert.Single(result.SuccessItems);
            Assert.Equal(keyword.UUID, done.UUID);
            keywordInfoItem online = Assert.Single(LocalStore.Get<keywordInfoItem>(Account, "keyword"));
            Assert.Equal(2.75, online.price);
            Assert.Equal("shoes", online.word);
            Assert.Contains(changed.Modfs, m => m.ColumnBefore == "1.5" && m.ColumnAfter == "2.75");
        }

        [Fact]
        public void AKeywordThePlatformDoesNotHave_IsReportedWithThePlatformsFailure()
        {
            var helper = new DBHelper(mKey);
            MKeyword keyword = Downloaded(777, "boots", 1);
            Assert.Equal(1, BKeyword.Insert(helper.Conn, new List<MKeyword> { keyword }));
            Assert.Equal(1, BKeyword.Update(helper.Conn, keyword.UUID, 3.0, "Price"));

            var success = new UploadSuccessToIBoxDBHelper(mKey);
            UploadDataResult result = new UploadServiceData(mKey, success).UpdateKeywords(new List<MKeyword> { BKeyword.GetByIndex(helper.Conn, keyword.UUID) });
            success.EndAddTask();

            Assert.Empty(result.SuccessItems);
            UploadWorkErrorItem error = Assert.Single(result.ErrorItems);
            Assert.Equal(keyword.UUID, error.Uuid);
            Assert.Equal("boots", error.Name);
            Assert.Equal(2, error.Code);
        }

        [Fact]
        public void KeywordsWhoseTagsChanged_AreBoundToTheNewTags_AndAnEmptiedListUnbinds()
        {
            LocalStore.Put(Account, "keyword", new[]
            {
                new keywordInfoItem { id = 601, groupId = 11, word = "red", price = 1, tags = new List<string> { "old" } },
                new keywordInfoItem { id = 602, groupId = 11, word = "blue", price = 1, tags = new List<string> { "old" } },
            });
            MKeyword red = Downloaded(601, "red", 1);
            red.OnlineTabs = "[\"summer\",\"sale\"]";
            MKeyword blue = Downloaded(602, "blue", 1);
            blue.OnlineTabs = "";

            var success = new UploadSuccessToIBoxDBHelper(mKey);
            UploadDataResult result = new UploadServiceData(mKey, success).UpdateKeywords(new List<MKeyword> { red, blue });
            success.EndAddTask();

            Assert.Empty(result.ErrorItems);
            Assert.Equal(2, result.SuccessItems.Count);
            List<keywordInfoItem> online = LocalStore.Get<keywordInfoItem>(Account, "keyword");
            Assert.Equal(new[] { "summer", "sale" }, online.Single(k => k.id == 601).tags);
            Assert.Empty(online.Single(k => k.id == 602).tags);
        }
    
        [Fact]
        public void ANewKeywordWithTags_IsAdded_BoundToItsTags_AndGetsThePlatformsID()
        {
            MKeyword keyword = new MKeyword { Word = "sandals", Price = 1.2, GroupID = 11 };
            BKeyword.SetAddDefault(mKey, keyword);
            keyword.OnlineTabs = "[\"summer\"]";

            var success = new UploadSuccessToIBoxDBHelper(mKey);
            UploadDataResult result = new UploadServiceData(mKey, success).AddKeywords(new List<MKeyword> { keyword });
            success.EndAddTask();

            Assert.Empty(result.ErrorItems);
            UploadWorkSuccessItem done = Assert.Single(result.SuccessItems);
            Assert.False(done.TabsFail);
            keywordInfoItem online = Assert.Single(LocalStore.Get<keywordInfoItem>(Account, "keyword"));
            Assert.Equal(online.id, done.ID);
            Assert.Equal("sandals", online.word);
            Assert.Equal(new[] { "summer" }, online.tags);
        }

        [Fact]
        public void ANewGroup_IsAddedWithItsNegativeWords_AndAGroupThePlatformLacksCannotBeDeleted()
        {
            MGroup group = new MGroup { Name = "summer shoes", PlanID = 21, PlanUUID = 1, Price = 0.8 };
            group.ExactNegative = MyJson.SerializeObject(new List<long> { NegativeWordFactory.GetNegativeUUID(mKey, "cheap") });

            var success = new UploadSuccessToIBoxDBHelper(mKey);
            var service = new UploadServiceData(mKey, success);
            UploadDataResult added = service.UploadGroupAdd(group);
            UploadDataResult deleted = service.UploadGroupDelete(new MGroup { UUID = 5, ID = 999, Name = "gone" });
            success.EndAddTask();

            UploadWorkSuccessItem done = Assert.Single(added.SuccessItems);
            Assert.Equal(group.ID, done.ID);
            Privonex.qh360api.Model.MGroupInfo.groupAddReq online = Assert.Single(LocalStore.Get<Privonex.qh360api.Model.MGroupInfo.groupAddReq>(Account, "group"));
            Assert.Equal("summer shoes", online.name);
            Assert.Equal(new[] { "cheap" }, online.negativeWords.exact);
            Assert.Empty(deleted.SuccessItems);
            Assert.Equal(5, Assert.Single(deleted.ErrorItems).Uuid);
        }

        [Fact]
        public void ASuccessRecord_IsFoundReplacedAndDeletedByItsIndex()
        {
            var store = new global::Editor.BLL.IBoxDB.IBoxDBHelper(Account);
            Assert.True(store.ReplaceData(new UploadSaveIBoxDBItem { DbIndex = 42, UploadDataType = (int)EUploadDataType.Keyword, TagType = (int)ETagType.Add, ID = 1 }));
            Assert.True(store.ReplaceData(new UploadSaveIBoxDBItem { DbIndex = 42, UploadDataType = (int)EUploadDataType.Keyword, TagType = (int)ETagType.Update, ID = 2 }));

            Assert.Equal(1, store.GetCount());
            Assert.Equal(2, store.GetData<UploadSaveIBoxDBItem>(42).ID);
            Assert.True(store.DeleteData(42));
            Assert.Null(store.GetData<UploadSaveIBoxDBItem>(42));
            store.CloseDB();
        }
    }
}
