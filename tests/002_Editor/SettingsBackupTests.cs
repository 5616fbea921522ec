using System;
using System.IO;
using Editor.BLL.ImportExport.BackUp;
using Editor.Domain.Config;
using Privonex.MainSDK.V2.Api;
using Privonex.MainSDK.V2.Common;
using Pro.Common.Log;
using Xunit;

namespace Tests.Editor
{
    /// <summary>
    /// The settings backup (BackUpSettings.BackUpSetting): with no copy in the maker's file service
    /// it gathers the user folders into the settings folder, zips it and uploads it; with a copy
    /// there it downloads that copy and puts it in place of the settings folder.
    /// </summary>
    [Collection("MainSDK session")]
    public class SettingsBackupTests : IDisposable
    {
        private readonly string mDir;

        public SettingsBackupTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "settings-backup-" + Guid.NewGuid().ToString("N"));
            MyLogParent.LogFolder = mDir;
            FileService.StoreFolder = Path.Combine(mDir, "cloud");
            EditorConfig.UserIndexPath = Path.Combine(mDir, "users");
            EditorConfig.EditorSettingsPath = Path.Combine(mDir, "users", "Settings");
            var session = StandInService.SignIn("13900000702");
            ApiConfigSet.SetSessionId(session.SessionID, session.Accesstoken);
        }

        public void Dispose()
        {
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        private static string Setting(params string[] aPath)
        {
            return Path.Combine(EditorConfig.EditorSettingsPath, Path.Combine(aPath));
        }

        [Fact]
        public void BackedUpSettingsAreRestoredOverLaterChanges()
        {
            Directory.CreateDirectory(Path.Combine(EditorConfig.UserIndexPath, "backhoutu"));
            File.WriteAllText(Path.Combine(EditorConfig.UserIndexPath, "backhoutu", "dig.txt"), "dig v1");
            Directory.CreateDirectory(EditorConfig.EditorSettingsPath);
            File.WriteAllText(Setting("option.ini"), "option v1");

            BackUpSettings.BackUpSetting();

            Assert.Equal("dig v1", File.ReadAllText(Setting("backhoutu", "dig.txt")));
            Assert.False(File.Exists(Path.Combine(EditorConfig.UserIndexPath, "Settings.zip")));

            File.WriteAllText(Setting("option.ini"), "option v2");
            Directory.Delete(Setting("backhoutu"), true);

            BackUpSettings.BackUpSetting();

            Assert.Equal("option v1", File.ReadAllText(Setting("option.ini")));
            Assert.Equal("dig v1", File.ReadAllText(Setting("backhoutu", "dig.txt")));
        }

        [Fact]
        public void AnEmptySettingsFolderUploadsNothingAndKeepsTheCloudCopy()
        {
            Directory.CreateDirectory(EditorConfig.EditorSettingsPath);
            File.WriteAllText(Setting("option.ini"), "option v1");
            Assert.True(BackUpSettings.ZipAndUploadSettings(EditorConfig.EditorSettingsPath, Path.Combine(EditorConfig.UserIndexPath, "Settings.zip")));
            File.Delete(Setting("option.ini"));

            Assert.False(BackUpSettings.ZipAndUploadSettings(EditorConfig.EditorSettingsPath, Path.Combine(EditorConfig.UserIndexPath, "Settings.zip")));

            BackUpSettings.BackUpSetting();
            Assert.Equal("option v1", File.ReadAllText(Setting("option.ini")));
        }
    }
}
