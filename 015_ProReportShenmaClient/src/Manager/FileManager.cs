using System;
using System.IO;
using System.Diagnostics;

namespace Pro.ReportShenmaClient.Manager
{
    /// <summary>
    /// 文件管理
    /// </summary>
    public class FileManager
    {
        /// <summary>
        /// Resolved once at type initialisation, relative to the application base directory.
        /// </summary>
        public static string SysBaseFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Resources2.StringTable.ijQQ1kxJcM(1308));

        public static string ProgramPath = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// Each get checks for the folder and creates it if needed, so callers always receive a
        /// path that exists unless creation throws; that exception is not caught here.
        /// </summary>
        public static string ProgramLogPath { get { return CreateFolder(Path.Combine(ProgramPath, Resources2.StringTable.ijQQ1kxJcM(1328))); } }
        public static string UserDataTempPath { get { return CreateFolder(Path.Combine(SysBaseFilePath, Resources2.StringTable.ijQQ1kxJcM(1338))); } }
        /// <summary>
        /// 创建文件夹 如果文件不存在
        /// </summary>
        /// <param name="strpath"></param>
        /// <returns></returns>
        private static string CreateFolder(string strpath)
        {
            if (!Directory.Exists(strpath))
            {
                // CreateDirectory also creates any missing parent folders.
                Directory.CreateDirectory(strpath);
            }
            return strpath;
        }
        /// <summary>
        /// 打开客服
        /// </summary>
        public static void OpenOfficerQQ()
        {
            try
            {
                // Process.Start hands the string to the shell, and a failure is logged instead of
                // being thrown.
                Process.Start(Resources2.StringTable.ijQQ1kxJcM(1350));
            }
            catch (Exception ex)
            {
                LogHelpers.AppLogger.Log.Print.Error(Resources2.StringTable.ijQQ1kxJcM(1460), ex);
            }
        }
        /// <summary>
        /// 打开文件路径
        /// </summary>
        /// <param name="strpath"></param>
        public static void OpenFilePath(string strpath)
        {
            try
            {
                if (string.IsNullOrEmpty(strpath))
                    return;
                // Strings containing the marker are passed to the shell even if no such directory
                // exists; other strings open only when they are existing directories.
                if (strpath.IndexOf(Resources2.StringTable.ijQQ1kxJcM(1490)) >= 0 || Directory.Exists(strpath))
                    Process.Start(strpath);
            }
            catch (Exception ex)
            {
                LogHelpers.AppLogger.Log.Print.Error(Resources2.StringTable.ijQQ1kxJcM(1502), ex);
            }
        }
    }
}
