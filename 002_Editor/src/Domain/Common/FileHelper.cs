using System;
using System.IO;

namespace Editor.Domain.Common
{
    /// <summary>
    /// 文件帮助类
    /// </summary>
    public static class FileHelper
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
    }
}
