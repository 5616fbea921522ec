using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.BLL.ImportExport.Export;
using Editor.BLL.ImportExport.Import;
using Editor.DalSQLite.Manager;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Privonex.MainSDK.V2.Api;
using Privonex.MainSDK.V2.Common;
using Privonex.MainSDK.V2.MyEnums;
using Privonex.MainSDK.V2.MyModels.File;
using Pro.Common.Log;
using Xunit;

namespace Tests.Editor
{
    /// <summary>
    /// The cloud backup of an account and its restore: UploadBakExport (the action panel's backup
    /// export) zips the account's database and puts it in the maker's file service with the remark
    /// given; ImportFromCloud lists the backups and BackupImport (the import from the cloud)
    /// downloads the chosen one and swaps the account's database for it.
    /// </summary>
    [Collection("EditorDB folder")]
    public class CloudBackupExportTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public CloudBackupExportTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "cloud-backup-" + Guid.NewGuid().ToString("N"));
            MyLogParent.LogFolder = mDir;
            DBFileManager.DBFolder = Path.Combine(mDir, "db");
            EditorConfig.DelEditorDBDataPath = Path.Combine(mDir, "del");
            FileService.StoreFolder = Path.Combine(mDir, "cloud");
            mKey = new DBKey { Key = "41001", DBType = EDBType.EditorDB };
            var session = StandInService.SignIn("13900000704");
            ApiConfigSet.SetSessionId(session.SessionID, session.Accesstoken);
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        private long AddPlan(string aName)
        {
            var plan = new MPlan { Name = aName };
            BPlan.SetAddDefault(mKey, plan);
            Assert.Equal(1, BPlan.Insert(new DBHelper(mKey).Conn, new List<MPlan> { plan }));
            return plan.UUID;
        }

        [Fact]
        public void ABackupListedFromTheCloudImportsBackTheDatabaseAsItWasBackedUp()
        {
            Assert.True(DBFileManager.InitDatabase(mKey, true));
            long backedUpPlan = AddPlan("Backed-up plan");
            Assert.True(new UploadBakExport(new TaskCommand { Key = mKey }, mKey, "before the rework").Export());
            long laterPlan = AddPlan("Later plan");

            // ImportFromCloud's list, and the backup it hands on when one is chosen
            var listed = new FileService().getSoftData(new FileSoftData_QueryReq
            {
                proid = EditorConfig.ProductType,
                pf = Jw.Common.EPlatform.windows,
                ft = EFileYunType.desktop_office365_data
            });
            Assert.Equal(ResutStatus.Success, listed.status);
            var item = Assert.Single(listed.body.list);
            Assert.Equal("before the rework", item.dc);
            var backup = new CloudBackupModel { DownloadPath = item.ed };

            Assert.True(new BackupImport(new TaskCommand { Key = mKey }, mKey, backup).Import());

            var conn = new DBHelper(mKey).Conn;
            Assert.Equal("Backed-up plan", BPlan.GetByIndex(conn, backedUpPlan).Name);
            Assert.Null(BPlan.GetByIndex(conn, laterPlan));
        }
    }
}
