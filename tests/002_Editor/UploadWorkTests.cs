using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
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
    /// The upload work (UploadWorkHelper.Upload, what the upload window starts): a keyword changed in
    /// the account's database and let through by the pre-upload check is sent to the platform
    /// stand-in and written back as uploaded.
    /// </summary>
    public class UploadWorkTests : IDisposable
    {
        private const long Account = 30012;
        private readonly string mDir;
        private readonly DBKey mKey;

        public UploadWorkTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editor-upw-" + Guid.NewGuid().ToString("N"));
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

        [Fact]
        public void AKeywordChangedLocally_IsUploadedByTheUploadWork_AndSavedBackAsUploaded()
        {
            LocalStore.Put(Account, "keyword", new[] { new keywordInfoItem { id = 701, groupId = 11, word = "boots", price = 1.5, status = "enable" } });
            var helper = new DBHelper(mKey);
            var keyword = new MKeyword { Word = "boots", Price = 1.5 };
            BKeyword.SetAddDefault(mKey, keyword);
            keyword.ID = 701;
            keyword.GroupID = 11;
            BKeyword.UpdateRepeat(keyword);
            BKeyword.UpdateBak(keyword);
            Assert.Equal(1, BKeyword.Insert(helper.Conn, new List<MKeyword> { keyword }));
            Assert.Equal(1, BKeyword.Update(helper.Conn, keyword.UUID, 3.25, "Price"));
            Assert.Equal(1, BKeyword.Update(helper.Conn, keyword.UUID, (short)ETagType.Update, "Tag"));

            var check = new UploadCheckResult();
            check.Result[EUploadDataType.Keyword] = new ConcurrentDictionary<ETagType, List<UploadCheckItem>>();
            check.Result[EUploadDataType.Keyword][ETagType.Update] = new List<UploadCheckItem>
            {
                new UploadCheckItem { Uuid = keyword.UUID, GroupUuid = keyword.GroupUUID, PlanUuid = keyword.PlanUUID },
            };
            var task = new TaskCommand(mKey, "upload", null);

            Assert.True(new UploadWorkHelper(task, check).Upload());

            keywordInfoItem online = Assert.Single(LocalStore.Get<keywordInfoItem>(Account, "keyword"));
            Assert.Equal(3.25, online.price);
            MKeyword saved = BKeyword.GetByIndex(helper.Conn, keyword.UUID);
            Assert.Equal(ETagType.Default, saved.Tag);
            Assert.Equal(3.25, saved.PriceBak);
        }
    }
}
