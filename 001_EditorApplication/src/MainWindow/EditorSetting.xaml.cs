using System.Windows.Controls;
using Editor.Application.Manager;
using Editor.Domain.Setting;

namespace Editor.Application.MainWindow
{
    /// <summary>
    /// 编辑器设置: the editor settings shown inside an options window, loaded and saved through
    /// EditorSettingManager (AutoHybridCloudSettings).
    /// </summary>
    public partial class EditorSetting : UserControl
    {
        public EditorSetting()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the saved settings; while nothing is saved, the defaults of a new record.
        /// </summary>
        public void LoadConfig()
        {
            AutoHybridCloudSettings settings = EditorSettingManager.LoadEditorSettings() ?? new AutoHybridCloudSettings();
            this.CheckBox_AutoHybrid.IsChecked = settings.IsAutoHybrid;
        }

        /// <summary>
        /// Saves the shown settings; the fields not shown here keep their saved values.
        /// </summary>
        public void SaveConfig()
        {
            AutoHybridCloudSettings settings = EditorSettingManager.LoadEditorSettings() ?? new AutoHybridCloudSettings();
            settings.IsAutoHybrid = this.CheckBox_AutoHybrid.IsChecked == true;
            EditorSettingManager.SaveEditorSettings(settings);
        }
    }
}
