/*
 * Resolves the program's folders and opens paths and links through the operating system shell. The
 * path properties rebuild their folder from the static base fields on each read and create it if
 * it is missing before returning it. The open methods hand a string to Process.Start and log any
 * exception instead of throwing, so a failed launch leaves the caller running.
 */
using Pro.EditorQH360Enterprise.Manager;
using System;
using System.Diagnostics;
using System.IO;

namespace Pro.EditorQH360Enterprise.Common
{
    public class OpenFileHelper
    {
        /// <summary>
        /// Base folder for user data, placed under the application folder; the subfolder name comes
        /// from the string table.
        /// </summary>
        public static string UserDataBasePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Resources2.StringTable.UEYV8xkk1s(1698));//路径名称可改
        #region 打开日志文件路径
        /// <summary>
        /// 日志文件夹路径
        /// </summary>
        public static string ProgramLogPath
        {
            get
            {
                // Reads ProgramPath at call time, so the result follows whatever that public field
                // was last set to.
                return EnsureDir(Path.Combine(ProgramPath, Resources2.StringTable.UEYV8xkk1s(18704)));
            }
        }
        /// <summary>
        /// 程序的放置路径
        /// </summary>
        public static string ProgramPath = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// 临时文件路径
        /// </summary>
        public static string UserDataTempPath
        {
            get
            {
                return EnsureDir(Path.Combine(UserDataBasePath, Resources2.StringTable.UEYV8xkk1s(18714)));
            }
        }
        /// <summary>
        /// 打开QQ客服
        /// </summary>
        public static void OpenOfficerQQ()
        {
            try
            {
                string sOfficerQQ = Resources2.StringTable.UEYV8xkk1s(5160);
                if (UserManager.SoftAboutUs != null)
                {
                    // Picks the first group whose lowercased name matches the table entry; a group
                    // with a null name throws here and ends up in the catch below.
                    var cData = UserManager.SoftAboutUs.Find(c => c.gname.ToLower() == Resources2.StringTable.UEYV8xkk1s(6938));
                    if (cData != null && cData.list != null && cData.list.Count > 0)
                    {
                        // Only the first link of the matched group is used; with no match, a null
                        // list or an empty one, the default from the table stays.
                        sOfficerQQ = cData.list[0].link;
                    }
                }
                Process.Start(sOfficerQQ);
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error(Resources2.StringTable.UEYV8xkk1s(18824), ex);
            }
        }
        /// <summary>
        /// 通过路径打开文件夹
        /// </summary>
        /// <param name="strpath"></param>
        public static void OpenFilePath(string strpath)
        {
            try
            {
                if (string.IsNullOrEmpty(strpath))
                {
                    return;
                }
                // Starts the process when the path contains the table substring or names an
                // existing folder; anything else, such as a folder that does not exist, is ignored
                // silently.
                if (strpath.IndexOf(Resources2.StringTable.UEYV8xkk1s(6926)) >= 0 || Directory.Exists(strpath))
                {
                    Process.Start(strpath);
                }
            }
            catch (Exception ex)
            {

                Diagnostics.AppLog.Log.Print.Error(Resources2.StringTable.UEYV8xkk1s(18854), ex);
            }
        }
        #endregion


        #region 在默认浏览器打开权衡对比页面
        //打开权衡对比
        public static void OpenPermissionCompare()
        {
            try
            {
                Process.Start(Resources2.StringTable.UEYV8xkk1s(34902));
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error(Resources2.StringTable.UEYV8xkk1s(35028), ex);
            }
        }
        #endregion

        #region 工具类
        /// <summary>
        /// 确保目录存在 如果不存在则创建
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private static string EnsureDir(string path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }

        #endregion
    }
}
