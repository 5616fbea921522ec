using System;
using System.IO;

namespace Editor.Domain.Common
{
    /// <summary>
    /// 文件帮助类
    /// </summary>
    public static partial class FileHelper
    {
        /// <summary>
        /// 文件是否被占用：独占打开失败（包括文件不存在）即视为占用
        /// </summary>
        public static bool IsFaileInUse(string aFileName)
        {
            bool retBool = true;
            FileStream fs = null;
            try
            {
                fs = new FileStream(aFileName, FileMode.Open, FileAccess.Read, FileShare.None);
                retBool = false;
            }
            catch (Exception)
            {
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
            return retBool;
        }

        /// <summary>
        /// 复制目录：源目录下的文件和子目录复制到目标目录（已有同名文件被覆盖）
        /// </summary>
        public static void CopyDirectory(string aSourceDir, string aTargetDir)
        {
            Directory.CreateDirectory(aTargetDir);
            foreach (string file in Directory.GetFiles(aSourceDir))
            {
                File.Copy(file, Path.Combine(aTargetDir, Path.GetFileName(file)), true);
            }
            foreach (string dir in Directory.GetDirectories(aSourceDir))
            {
                CopyDirectory(dir, Path.Combine(aTargetDir, Path.GetFileName(dir)));
            }
        }
    }
}
