using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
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
using Pro.Common.Log;
using Xunit;

namespace Tests.Editor
{
    /// <summary>
    /// The cloud backup of an account (what the action panel's backup export runs): UploadBakExport
    /// zips the account's database and puts it in the maker's file service with the remark given.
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
            FileService.StoreFolder = Path.Combine(mDir, "cloud");
            mKey = new DBKey { Key = "30004", DBType = EDBType.EditorDB };
            var session = StandInService.SignIn("13900000704");
            ApiConfigSet.SetSessionId(session.SessionID, session.Accesstoken);
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        [Fact]
        public void TheAccountDatabaseIsKeptInTheFileServiceWithItsRemark()
        {
            Assert.True(DBFileManager.InitDatabase(mKey, true));
            var plan = new MPlan { Name = "Backed-up plan" };
            BPlan.SetAddDefault(mKey, plan);
            Assert.Equal(1, BPlan.Insert(new DBHelper(mKey).Conn, new List<MPlan> { plan }));

            Assert.True(new UploadBakExport(new TaskCommand { Key = mKey }, mKey, "before the rework").Export());

            var listed = new FileService().getSoftData(new FileSoftData_QueryReq
            {
                proid = EditorConfig.ProductType,
                pf = Jw.Common.EPlatform.windows,
                ft = EFileYunType.desktop_office365_data
            });
            var backup = Assert.Single(listed.body.list);
            Assert.Equal("before the rework", backup.dc);

            string copy = Path.Combine(mDir, "restored.db");
            using (var client = new HttpClient())
            using (var zip = new ZipArchive(new MemoryStream(client.GetByteArrayAsync(backup.ed).Result)))
            {
                zip.Entries.Single().ExtractToFile(copy);
            }
            using (var conn = new SQLiteConnection("Data Source=" + copy))
            {
                conn.Open();
                var command = conn.CreateCommand();
                command.CommandText = "SELECT Name FROM " + JW_Plan.TableName;
                Assert.Equal("Backed-up plan", command.ExecuteScalar());
            }
        }
    }
}
