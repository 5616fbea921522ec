using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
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
using Xunit;

namespace Tests.Editor
{
    /// <summary>
    /// A mobile short sublink component added locally and sent through UploadServiceData (the
    /// upload's component service): the platform stand-in's store keeps it under its group.
    /// </summary>
    public class UploadComponentTests : IDisposable
    {
        private const long Account = 30031;
        private readonly string mDir;
        private readonly DBKey mKey;

        public UploadComponentTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editor-upc-" + Guid.NewGuid().ToString("N"));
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
        public void ANewMobileShortSublink_IsAddedUnderItsGroup_AndGetsThePlatformsId()
        {
            var sublink = new MMobileShortSublinks { Text1 = "官网", Url1 = "http://m.example.com", Text3 = "活动", Url3 = "http://m.example.com/a" };
            BMobileShortSublinks.SetAddDefault(mKey, sublink);
            sublink.GroupID = 21;
            sublink.Pause = EPause.enable;

            var success = new UploadSuccessToIBoxDBHelper(mKey);
            UploadDataResult result = new UploadServiceData(mKey, success).AddShortSublinks(new List<MMobileShortSublinks> { sublink });
            success.EndAddTask();

            Assert.Empty(result.ErrorItems);
            UploadWorkSuccessItem done = Assert.Single(result.SuccessItems);
            JsonObject row = Assert.Single(LocalStore.Get<JsonObject>(Account, "fengwu"));
            Assert.Equal((long)row["id"], done.ID);
            Assert.Equal(sublink.UUID, done.UUID);
            Assert.Equal(21, (long)row["groupId"]);
            Assert.Equal("enable", (string)row["status"]);
            JsonArray links = JsonNode.Parse((string)row["sublinks"]).AsArray();
            Assert.Equal(new[] { "官网", "", "活动" }, links.Select(l => (string)l["text"] ?? "").ToArray());
            Assert.Equal("http://m.example.com/a", (string)links[2]["url"]);
        }

        /// <summary>
        /// Two short guides uploaded together, one newly paused and one newly resumed: each is sent
        /// with its own status (the status call carries one status for all its ids).
        /// </summary>
        [Fact]
        public void ShortGuidesPausedAndResumedTogether_EachGetsItsOwnStatus()
        {
            PutComponents(1, "enable", 2, "pause");
            var guides = new List<MShortGuides>
            {
                new MShortGuides { ID = 1, UUID = 101, Pause = EPause.pause, PauseBak = EPause.enable },
                new MShortGuides { ID = 2, UUID = 102, Pause = EPause.enable, PauseBak = EPause.pause },
            };

            UploadDataResult result = Update(s => s.UpdateShortGuides(guides));

            Assert.Empty(result.ErrorItems);
            Assert.Equal(new[] { "pause", "enable" }, StoredStatuses());
        }

        /// <summary>
        /// The same for PC short sublinks: one newly paused, one newly resumed, each keeps its own.
        /// </summary>
        [Fact]
        public void PCShortSublinksPausedAndResumedTogether_EachGetsItsOwnStatus()
        {
            PutComponents(1, "enable", 2, "pause");
            var sublinks = new List<MPCShortSublinks>
            {
                new MPCShortSublinks { ID = 1, UUID = 101, Pause = EPause.pause, PauseBak = EPause.enable },
                new MPCShortSublinks { ID = 2, UUID = 102, Pause = EPause.enable, PauseBak = EPause.pause },
            };

            UploadDataResult result = Update(s => s.UploadSublinkUpdates(sublinks));

            Assert.Empty(result.ErrorItems);
            Assert.Equal(new[] { "pause", "enable" }, StoredStatuses());
        }

        private static void PutComponents(long aId1, string aStatus1, long aId2, string aStatus2)
        {
            LocalStore.Put(Account, "fengwu", new List<JsonObject>
            {
                new JsonObject { ["id"] = aId1, ["status"] = aStatus1 },
                new JsonObject { ["id"] = aId2, ["status"] = aStatus2 },
            });
        }

        private UploadDataResult Update(Func<UploadServiceData, UploadDataResult> aUpload)
        {
            var success = new UploadSuccessToIBoxDBHelper(mKey);
            UploadDataResult result = aUpload(new UploadServiceData(mKey, success));
            success.EndAddTask();
            return result;
        }

        private static string[] StoredStatuses()
        {
            return LocalStore.Get<JsonObject>(Account, "fengwu").OrderBy(r => (long)r["id"]).Select(r => (string)r["status"]).ToArray();
        }

        /// <summary>
        /// An Android app creative whose app library relations were edited: its update request
        /// (BAndroidAppUpload, as the component's upload builds it) sends the edited relations.
        /// </summary>
        [Fact]
        public void AnAndroidCreativesEditedAppRelations_AreWhatItsUpdateSends()
        {
            var creative = new MSeniorAndroid { ID = 81, GroupID = 21, AppLibRelations = "[{\"appId\":7}]", AppLibRelationsBak = "[{\"appId\":5}]" };

            var update = new BAndroidAppUpload().GetSeniorAndroidUpdateModel(creative, new EditAppModel { Version = "1.0" });

            Assert.Equal(7, Assert.Single(update.CreativeData.appLibRelations).appId);
        }
    }
}
