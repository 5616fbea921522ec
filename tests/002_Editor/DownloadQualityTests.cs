using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Editor.BLL.Factory;
using Editor.BLL.Online.Download.DownloadQuality;
using Editor.DalSQLite.Manager;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Privonex.MainSDK.V2.MyModels.User;
using Privonex.qh360api.Common;
using Privonex.qh360api.Model.MFenwuInfo;
using Xunit;

namespace Tests.Editor
{
    /// <summary>
    /// The components' review statuses downloaded from the platform stand-in (FengwuService over
    /// its local store) into the account's database, as the CSV download task starts it.
    /// </summary>
    public class DownloadQualityTests : IDisposable
    {
        private const long Account = 30005;
        private readonly string mDir;
        private readonly DBKey mKey;

        public DownloadQualityTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editor-dq-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            ApiSettings.StoreFolder = Path.Combine(mDir, "platform");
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

        private static void Row(DBHelper aHelper, string aTable, long aId)
        {
            DalFactory.EditorDB.Windows.ExecuteNonQuery(aHelper.Conn, "INSERT INTO " + aTable + " (UUID, ID, OnlineStatus, Cause) VALUES (@UUID, @ID, @OnlineStatus, '')",
                new SQLiteParameter("@UUID", aId + 1), new SQLiteParameter("@ID", aId), new SQLiteParameter("@OnlineStatus", (int)EOnlineStatus.None));
        }

        private static DataRow Read(DBHelper aHelper, string aTable, long aId)
        {
            DataTable table = DalFactory.EditorDB.Windows.GetDataTable(aHelper.Conn, "SELECT OnlineStatus, Cause FROM " + aTable + " WHERE ID = @ID", new SQLiteParameter("@ID", aId));
            return Assert.Single(table.Rows.Cast<DataRow>());
        }

        [Fact]
        public void EachComponentsStatusAndCauseLandInItsTable_OnlyForTheCampaignsAsked()
        {
            var helper = new DBHelper(mKey);
            Row(helper, "JW_Windows", 8001);
            Row(helper, "JW_Windows", 8002);
            Row(helper, "JW_Windows", 8003);
            LocalStore.Put(Account, "fengwu", new[]
            {
                new fengwuInfoItem { id = 8001, campaignId = 11, adType = "window", status = "running" },
                new fengwuInfoItem { id = 8002, campaignId = 11, adType = "Window", status = "failed", cause = "image unclear" },
                new fengwuInfoItem { id = 8003, campaignId = 12, adType = "window", status = "failed", cause = "not asked" },
            });
            double done = 0, total = 0;
            var download = new DownloadQualityFengWu(new TaskCommand { Key = mKey }, helper.Conn, null, new List<long> { 11, 11 }, (d, t) => { done = d; total = t; });

            Assert.True(download.Download());

            Assert.Equal((long)EOnlineStatus.FengWu_Passed, Convert.ToInt64(Read(helper, "JW_Windows", 8001)["OnlineStatus"]));
            DataRow window = Read(helper, "JW_Windows", 8002);
            Assert.Equal((long)EOnlineStatus.FengWu_Reject, Convert.ToInt64(window["OnlineStatus"]));
            Assert.Equal("image unclear", window["Cause"]);
            // campaign 12 was not asked for, and 11 listed twice is fetched once
            Assert.Equal((long)EOnlineStatus.None, Convert.ToInt64(Read(helper, "JW_Windows", 8003)["OnlineStatus"]));
            Assert.Equal(2, total);
            Assert.Equal(2, done);
        }

        [Fact]
        public void AnAccountThatIsNotSignedIn_DownloadsNothing()
        {
            AccountManager.GetAccountList = null;
            var helper = new DBHelper(mKey);
            var download = new DownloadQualityFengWu(new TaskCommand { Key = mKey }, helper.Conn, null, new List<long> { 11 }, null);
            Assert.False(download.Download());
        }
    }
}
