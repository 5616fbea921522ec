using System.IO;
using Editor.Application.Manager;
using Editor.Domain.Config;
using Editor.Domain.Setting;
using Xunit;

namespace Tests.EditorApplication
{
    public class EditorSettingManagerTests
    {
        [Fact]
        public void ASettingSavedThroughTheManagerIsLoadedAgainFromTheSettingsFile()
        {
            string folder = Path.Combine(Path.GetTempPath(), "EditorSettingManagerTests_" + System.Guid.NewGuid().ToString("N"));
            string saved = EditorConfig.EditorSettingFilePath;
            EditorConfig.EditorSettingFilePath = Path.Combine(folder, "Config", "EditorSetting.config");
            try
            {
                Assert.Null(EditorSettingManager.LoadEditorSettings());

                AutoHybridCloudSettings settings = new AutoHybridCloudSettings() { ShowRedEllipsImport = false };
                EditorSettingManager.SaveEditorSettings(settings);
                AutoHybridCloudSettings loaded = EditorSettingManager.LoadEditorSettings();

                Assert.False(loaded.ShowRedEllipsImport);
                Assert.True(loaded.ShowRedEllipsExport);
            }
            finally
            {
                EditorConfig.EditorSettingFilePath = saved;
                if (Directory.Exists(folder))
                {
                    Directory.Delete(folder, true);
                }
            }
        }
    }
}
