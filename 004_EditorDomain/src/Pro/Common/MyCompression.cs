using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace Pro.Common
{
    /// <summary>
    /// 压缩/解压: hands on to SharpZipLib (zip files, with or without a password).
    /// </summary>
    public static class MyCompression
    {
        /// <summary>
        /// 压缩目录
        /// </summary>
        /// <param name="sourceDir">要压缩的目录（其中的文件和子目录）</param>
        /// <param name="outDir">压缩文件存放目录</param>
        /// <param name="zipName">压缩文件名</param>
        /// <param name="password">密码，空则不用密码</param>
        /// <returns>true 成功 false 失败</returns>
        public static bool MakeZipDirectory(string sourceDir, string outDir, string zipName, string password)
        {
            try
            {
                FastZip fastZip = new FastZip();
                if (!string.IsNullOrEmpty(password))
                {
                    fastZip.Password = password;
                }
                fastZip.CreateZip(Path.Combine(outDir, zipName), sourceDir, true, null);
                return true;
            }
            catch (Exception ex)
            {
                MyTools.Log.Print.Error("压缩目录失败：" + sourceDir, ex);
                return false;
            }
        }

        /// <summary>
        /// 压缩文件
        /// </summary>
        /// <param name="files">要压缩的文件</param>
        /// <param name="zipFile">压缩文件</param>
        /// <param name="level">压缩级别 0-9</param>
        /// <param name="password">密码，空则不用密码</param>
        /// <param name="comment">压缩文件注释</param>
        /// <returns>true 成功 false 失败</returns>
        public static bool MakeZipFile(string[] files, string zipFile, int level, string password, string comment)
        {
            try
            {
                using (ZipOutputStream zip = new ZipOutputStream(File.Create(zipFile)))
                {
                    zip.SetLevel(level);
                    if (!string.IsNullOrEmpty(password))
                    {
                        zip.Password = password;
                    }
                    zip.SetComment(comment ?? "");
                    foreach (string file in files)
                    {
                        zip.PutNextEntry(new ZipEntry(Path.GetFileName(file)) { DateTime = File.GetLastWriteTime(file) });
                        using (FileStream input = File.OpenRead(file))
                        {
                            input.CopyTo(zip);
                        }
                        zip.CloseEntry();
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                MyTools.Log.Print.Error("压缩文件失败：" + zipFile, ex);
                return false;
            }
        }

        /// <summary>
        /// 解压缩文件
        /// </summary>
        /// <param name="zipFile">压缩文件</param>
        /// <param name="targetDir">解压到的目录</param>
        /// <param name="password">密码，空则不用密码</param>
        /// <param name="isDeleteZipFile">解压成功后是否删除压缩文件</param>
        /// <returns>true 成功 false 失败</returns>
        public static bool UnMakeZipFile(string zipFile, string targetDir, string password, bool isDeleteZipFile = false)
        {
            try
            {
                FastZip fastZip = new FastZip();
                if (!string.IsNullOrEmpty(password))
                {
                    fastZip.Password = password;
                }
                fastZip.ExtractZip(zipFile, targetDir, null);
                if (isDeleteZipFile)
                {
                    File.Delete(zipFile);
                }
                return true;
            }
            catch (Exception ex)
            {
                MyTools.Log.Print.Error("解压缩文件失败：" + zipFile, ex);
                return false;
            }
        }

        /// <summary>
        /// 压缩文件
        /// </summary>
        /// <param name="fileNames">要压缩的文件</param>
        /// <param name="zipFile">压缩文件</param>
        /// <param name="level">压缩级别 0-9</param>
        /// <param name="password">密码，空则不用密码</param>
        /// <param name="comment">压缩文件的注释</param>
        /// <returns>true 成功 false 失败</returns>
        public static bool MakeZipFileTest(string[] fileNames, string zipFile, int level, string password, string comment)
        {
            return MakeZipFile(fileNames, zipFile, level, password, comment);
        }
    }
}
