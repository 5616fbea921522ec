using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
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
using Privonex.qh360api.Model.MKeywordInfo;
using Pro.Common;
using Xunit;

namespace Tests.Editor
{
    /// <summary>
    /// The upload as the upload window runs it (UploadCheckData.Check, then UploadWorkHelper.Upload): a
    /// keyword whose bid was edited in the account's database is sent to the platform stand-in and
    /// written back as uploaded; a changed plan and group are changed online (not deleted) and saved back.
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
        public void AKeywordChangedLocally_IsCheckedUploadedAndSavedBackAsUploaded()
        {
            LocalStore.Put(Account, "keyword", new[] { new keywordInfoItem { id = 701, groupId = 11, word = "boots", price = 1.5, status = "enable" } });
            var helper = new DBHelper(mKey);
            var plan = new MPlan { Name = "Winter" };
            BPlan.SetAddDefault(mKey, plan);
            plan.ID = 5;
            plan.Tag = ETagType.Default;
            Assert.Equal(1, BPlan.Insert(helper.Conn, new List<MPlan> { plan }));
            long group = GuidFactory.GetGuid(mKey);
            Assert.Equal(1, BGroup.Insert(helper.Conn, new List<MGroup> { new MGroup { UUID = group, ID = 11, PlanUUID = plan.UUID, PlanID = 5, Name = "Boots", Price = 2.0 } }));
            var keyword = new MKeyword { Word = "boots", Price = 1.5, VisitUrl = "", MobileVisitUrl = "" };
            BKeyword.SetAddDefault(mKey, keyword);
            keyword.ID = 701;
            keyword.PlanUUID = plan.UUID;
            keyword.PlanID = 5;
            keyword.GroupUUID = group;
            keyword.GroupID = 11;
            keyword.Tag = ETagType.Default;
            BKeyword.UpdateRepeat(keyword);
            BKeyword.UpdateBak(keyword);
            Assert.Equal(1, BKeyword.Insert(helper.Conn, new List<MKeyword> { keyword }));
            BKeyword.PriceEdit(new TaskCommand(), mKey, new List<long> { keyword.UUID }, new PriceEditModel { EditType = PriceEditType.Fixed, Value = 3.25 });

            // what the upload window runs: the check, then the upload of what it let through
            var task = new TaskCommand(mKey, "upload", null);
            UploadCheckResult check = UploadCheckData.Check(task, new UploadSelectInfo { DataType = EDataType.Plan, UUID = new List<long> { plan.UUID } });
            Assert.True(new UploadWorkHelper(task, check).Upload());

            keywordInfoItem online = Assert.Single(LocalStore.Get<keywordInfoItem>(Account, "keyword"));
            Assert.Equal(3.25, online.price);
            MKeyword saved = BKeyword.GetByIndex(helper.Conn, keyword.UUID);
            Assert.Equal(ETagType.Default, saved.Tag);
            Assert.Equal(3.25, saved.PriceBak);
        }

        [Fact]
        public void AChangedPlanAndGroup_AreChangedOnline_NotDeleted_AndSavedBack()
        {
            LocalStore.Put(Account, "campaign", new[] { new JsonObject { ["id"] = 5, ["name"] = "Winter", ["budget"] = 10 } });
            LocalStore.Put(Account, "group", new[] { new JsonObject { ["id"] = 11, ["name"] = "Boots", ["price"] = 2.0 } });
            var helper = new DBHelper(mKey);
            var plan = new MPlan { Name = "Winter", NameBak = "Winter", Budget = 20, BudgetBak = 10 };
            BPlan.SetAddDefault(mKey, plan);
            plan.ID = 5;
            plan.Tag = ETagType.Update;
            Assert.Equal(1, BPlan.Insert(helper.Conn, new List<MPlan> { plan }));
            long group = GuidFactory.GetGuid(mKey);
            Assert.Equal(1, BGroup.Insert(helper.Conn, new List<MGroup> { new MGroup { UUID = group, ID = 11, PlanUUID = plan.UUID, PlanID = 5, Name = "Snow boots", NameBak = "Boots", Price = 2.0, PriceBak = 2.0, Tag = ETagType.Update } }));
            var check = new UploadCheckResult();
            check.Result[EUploadDataType.Plan] = new ConcurrentDictionary<ETagType, List<UploadCheckItem>>();
            check.Result[EUploadDataType.Plan][ETagType.Update] = new List<UploadCheckItem> { new UploadCheckItem { Uuid = plan.UUID, PlanUuid = plan.UUID } };
            check.Result[EUploadDataType.Group] = new ConcurrentDictionary<ETagType, List<UploadCheckItem>>();
            check.Result[EUploadDataType.Group][ETagType.Update] = new List<UploadCheckItem> { new UploadCheckItem { Uuid = group, PlanUuid = plan.UUID, GroupUuid = group } };

            Assert.True(new UploadWorkHelper(new TaskCommand(mKey, "upload", null), check).Upload());

            Assert.Equal(20, (double)Assert.Single(LocalStore.Get<JsonObject>(Account, "campaign"))["budget"]);
            Assert.Equal("Snow boots", (string)Assert.Single(LocalStore.Get<JsonObject>(Account, "group"))["name"]);
            MPlan savedPlan = Assert.Single(BPlan.GetList(helper.Conn, null, null, null));
            Assert.Equal(ETagType.Default, savedPlan.Tag);
            Assert.Equal(20, savedPlan.BudgetBak);
            Assert.Equal(ETagType.Default, BGroup.GetByIndex(helper.Conn, group).Tag);
        }
    }
}
