using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text;
using Editor.BLL.Factory;
using Editor.BLL.ImportExport.Export;
using Editor.BLL.Validate;
using Editor.DalSQLite.Manager;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using ICSharpCode.SharpZipLib.Zip;
using Privonex.MainSDK.V2.Api;
using Privonex.MainSDK.V2.Common;
using Privonex.MainSDK.V2.MyEnums;
using Privonex.MainSDK.V2.MyModels.File;
using Pro.Common.Log;
using Xunit;

namespace Tests.Editor
{
    /// <summary>
    /// The account database backup (UploadBakExport.Export): the database file zipped beside itself
    /// and put in the cloud file service as the account's desktop data, with the given description.
    /// Plus the mini-program path rules (MiniProgramUrlValidate).
    /// </summary>
    [Collection("MainSDK session")]
    public class DatabaseBackupUploadTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public DatabaseBackupUploadTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "db-backup-" + Guid.NewGuid().ToString("N"));
            MyLogParent.LogFolder = mDir;
            FileService.StoreFolder = Path.Combine(mDir, "cloud");
            DBFileManager.DBFolder = Path.Combine(mDir, "db");
            mKey = new DBKey { Key = "30501", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
            var session = StandInService.SignIn("13900000705");
            ApiConfigSet.SetSessionId(session.SessionID, session.Accesstoken);
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        [Fact]
        public void Export_PutsTheZippedDatabaseInTheFileServiceAsTheAccountsDesktopData()
        {
            var command = new TaskCommand(mKey, "backup", null);

            Assert.True(new UploadBakExport(command, mKey, "before the big edit").Export());

            var found = new FileService().getSoftData(new FileSoftData_QueryReq
            {
                accid = 30501,
                pf = Jw.Common.EPlatform.windows,
                ft = EFileYunType.desktop_office365_data,
                page = 1,
            });
            var item = Assert.Single(found.body.list);
            Assert.Equal("before the big edit", item.dc);
            string stored = Directory.GetFiles(Path.Combine(FileService.StoreFolder), "*.zip", SearchOption.AllDirectories).Single();
            using (var zip = new ZipFile(stored))
            {
                ZipEntry entry = Assert.Single(zip.Cast<ZipEntry>());
                Assert.Equal(Path.GetFileName(DBFileManager.GetDatabasePath(mKey)), entry.Name);
                Assert.Equal(new FileInfo(DBFileManager.GetDatabasePath(mKey)).Length, entry.Size);
            }
        }

        [Fact]
        public void MiniProgramPath_BlankPasses_OtherStartOrOver1024BytesFails()
        {
            int old = EditorConfig.IgnoreValidate;
            EditorConfig.IgnoreValidate = 0;
            try
            {
                Assert.False(MiniProgramUrlValidate.Validate(mKey, "  ").IsError);
                Assert.False(MiniProgramUrlValidate.Validate(mKey, " pages/index/index?id=1").IsError);
                Assert.Equal(925122L, MiniProgramUrlValidate.Validate(mKey, "/index/index").ErrorCode);
                Assert.Equal(925123L, MiniProgramUrlValidate.Validate(mKey, "pages/" + new string('a', 1020)).ErrorCode);
            }
            finally
            {
                EditorConfig.IgnoreValidate = old;
            }
        }
    }
}
