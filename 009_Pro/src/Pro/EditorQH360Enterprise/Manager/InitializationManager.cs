using System;
using System.IO;
using System.Reflection;
using Editor.Domain.Common;

namespace Pro.EditorQH360Enterprise.Manager
{
    /// <summary>
    /// 初始化: the program's folders before the main window is built, and the signed-in user's
    /// folder once the user is known (DBKey.UserIndex).
    /// </summary>
    public class InitializationManager
    {
        /// <summary>
        /// 软件初始化: the program's data folder.
        /// </summary>
        public static void SoftInit()
        {
            Directory.CreateDirectory(FileManager.SysBaseFilePath);
        }

        /// <summary>
        /// 用户初始化: the signed-in user's folder under the data folder.
        /// </summary>
        public static void UserInit()
        {
            if (!string.IsNullOrEmpty(DBKey.UserIndex))
            {
                Directory.CreateDirectory(Path.Combine(FileManager.SysBaseFilePath, DBKey.UserIndex));
            }
        }

        /// <summary>
        /// 版本号: the running program's version.
        /// </summary>
        public static Version GetVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version;
        }
    }
}
