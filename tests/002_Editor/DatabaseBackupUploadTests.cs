using System;
using System.Data.SQLite;
using System.IO;
using Editor.BLL.Factory;
using Editor.BLL.Validate;
using Editor.DalSQLite.Manager;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Pro.Common.Log;
using Xunit;

namespace Tests.Editor
{
    /// <summary>
    /// The mini-program path rules (MiniProgramUrlValidate). The account database backup
    /// (UploadBakExport.Export) is tested with its restore, in CloudBackupExportTests.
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
            DBFileManager.DBFolder = Path.Combine(mDir, "db");
            mKey = new DBKey { Key = "30501", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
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
