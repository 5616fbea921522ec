using Editor.Domain.Config;
using Prilarix.Common;
using System;
using System.IO;

namespace Editor.BLL.Factory
{
    /// <summary>
    /// 导出路径: the folder of the last export, kept in the editor settings file
    /// (EditorConfig.EditorSettingFilePath); the desktop until something was exported.
    /// </summary>
    public static class ExportPathHelper
    {
        private const string Section = "Export";

        private const string Key = "ExportPath";

        public static string GetExportPath()
        {
            string path = new IniFileHelper(EditorConfig.EditorSettingFilePath).ReadString(Section, Key, null);
            if (string.IsNullOrEmpty(path) || !Directory.Exists(path))
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            }
            return path;
        }

        /// <summary>
        /// 保存导出路径: the folder of the file exported.
        /// </summary>
        public static void SaveExportPath(string aFileName)
        {
            new IniFileHelper(EditorConfig.EditorSettingFilePath).WriteString(Section, Key, Path.GetDirectoryName(aFileName));
        }
    }
}
