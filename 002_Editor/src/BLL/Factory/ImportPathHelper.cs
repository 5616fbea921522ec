/*
 * Remembers the folder of the last imported file in the editor's settings INI file, under section
 * ImportPath and key Path. GetImportPath reads it back through GetLastPath and falls back to the
 * desktop folder when nothing is stored, the stored folder no longer exists or reading fails.
 * SaveImportPath takes the folder from a file path and stores it through SaveLastPath. Errors are
 * logged and not thrown to callers.
 */
using Editor.Domain.Config;
using System;
using App.Logging;
using Prilarix.Common;

namespace Editor.BLL.Factory
{
    /// <summary>
    /// 导入路径获取助手
    /// </summary>
    public class ImportPathHelper
    {
        /// <summary>
        /// 获取上次的路径
        /// </summary>
        /// <returns></returns>
        private static string GetLastPath()
        {
            try
            {
                var tFile = EditorConfig.EditorSettingFilePath;
                if (string.IsNullOrEmpty(tFile))
                {
                    // A null result here makes GetImportPath fall back to the desktop.
                    return null;
                }
                var tIni = new IniFileHelper(tFile);
                if (tIni == null)
                {
                    return null;
                }
                // An absent key reads as the empty default and is turned into null below.
                var tPath = tIni.ReadString("ImportPath", "Path", string.Empty);
                if (string.IsNullOrEmpty(tPath))
                {
                    return null;
                }
                return tPath;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error("取默认导入路径失败！", e);
                return null;
            }
        }

        /// <summary>
        /// 保存导入路径
        /// </summary>
        /// <param name="path"></param>
        private static void SaveLastPath(string path)
        {
            try
            {
                var tFile = EditorConfig.EditorSettingFilePath;
                if (string.IsNullOrEmpty(tFile))
                {
                    return;
                }
                var tIni = new IniFileHelper(tFile);
                if (tIni == null)
                {
                    return;
                }
                var tPath = path;
                tIni.WriteString("ImportPath", "Path", tPath);
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error("保存默认导入路径失败！", e);
            }
        }


        /// <summary>
        /// 获取默认导入路径
        /// </summary>
        public static string GetImportPath()
        {
            try
            {
                var tPath = GetLastPath();
                // A stored folder that has since been deleted is treated as missing, so the
                // desktop is returned instead.
                if (string.IsNullOrEmpty(tPath) || !System.IO.Directory.Exists(tPath))
                {
                    tPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop); // 获取失败就使用桌面路径
                }
                return tPath;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error("获取默认导入路径失败", e);
                return Environment.GetFolderPath(Environment.SpecialFolder.Desktop); // 获取失败就使用桌面路径
            }
        }

        /// <summary>
        /// 保存此次导入地址
        /// </summary>
        /// <param name="aPath"></param>
        public static void SaveImportPath(string aPath)
        {
            try
            {
                var tPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);//桌面路径
                // A null or empty argument stores the desktop path.
                if (!string.IsNullOrEmpty(aPath))
                {
                    var tInfo = new System.IO.FileInfo(aPath);
                    // Stores the containing folder: "C:\Data\a.png" becomes "C:\Data", and a
                    // folder path such as "C:\Data\Sub" gives its parent "C:\Data".
                    tPath = tInfo.DirectoryName;
                }
                SaveLastPath(tPath);
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error("保存文件失败", e);
            }
        }
    }
}
