/*
 * Resolves working folders under the application's base directory, creating them on first access,
 * and opens external targets such as web pages and folders through the shell. Any launch failure
 * is logged rather than thrown. The static constructor sets both root paths before any member
 * runs. The path properties go through MkCtry, so callers always get a folder that exists.
 * OpenAgreement picks one of several fixed pages based on the configured product type.
 */
using Pro.EditorQH360Enterprise.Config;
using Prilarix.Common;
using Privonex.MainSDK.V2.MyEnums;
using System;
using System.IO;

namespace Pro.EditorQH360Enterprise.Manager
{
    public class FileManager
    {
        /// <summary>
        /// Holds the base directory combined with Define.QH360Dir. It is set once by the static
        /// constructor but stays publicly writable, and UserDataTempPath builds on it.
        /// </summary>
        public static string SysBaseFilePath;
        public static string ProgramPath;
        public static string ProgramLogPath
        {
            get
            {
                // Every read checks the directory again and recreates it if it is missing.
                return FileManager.MkCtry(Path.Combine(FileManager.ProgramPath, Diagnostics.AppLog.Log.LogPath));
            }
        }
        public static string UserDataTempPath
        {
            get
            {
                // For example, if SysBaseFilePath is D:\app\data, this returns D:\app\data\temp
                // after creating it.
                return FileManager.MkCtry(Path.Combine(FileManager.SysBaseFilePath, "temp"));
            }
        }
        static FileManager()
        {
            FileManager.SysBaseFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Define.QH360Dir);
            FileManager.ProgramPath = AppDomain.CurrentDomain.BaseDirectory;
        }
        /// <summary>
        /// Returns its input unchanged. Directory.CreateDirectory also creates any missing parent
        /// folders, and its exceptions reach the property caller.
        /// </summary>
        private static string MkCtry(string a)
        {
            if (!Directory.Exists(a))
            {
                Directory.CreateDirectory(a);
            }
            return a;
        }
        public static void OpenOfficerQQ()
        {
            try
            {
                System.Diagnostics.Process.Start(Define.LinkQQOffcialGroup);
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error("OpenOfficerQQ", ex);
            }
        }
        public static void OpenFilePath(string strpath)
        {
            try
            {
                if (!string.IsNullOrEmpty(strpath))
                {
                    // The "http" test is a case-sensitive substring match, so "C:\httpdocs" also
                    // passes. An existing file path that fails both tests is ignored silently.
                    if (strpath.IndexOf("http") >= 0 || Directory.Exists(strpath))
                    {
                        System.Diagnostics.Process.Start(strpath);
                    }
                }
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error("OpenFileLog", ex);
            }
        }
        public static void OpenAgreement()
        {
            try
            {
                EProduct productType = ProductConfig.ExecProductType;
                // The first two product types open the same page. Any type not listed here opens
                // nothing.
                if (productType != EProduct.TB高速推广旗舰版20年09月16日)
                {
                    if (productType != EProduct.百度高速推广旗舰版20年09月16日)
                    {
                        if (productType != EProduct.企业网推极客版20年09月16日)
                        {
                            if (productType == EProduct.企业网推标准版20年09月16日)
                            {
                                System.Diagnostics.Process.Start("https://mp.weixin.qq.com/s/Rb73Jlm95mbuQz6sQheOZA");
                            }
                        }
                        else
                        {
                            System.Diagnostics.Process.Start("https://mp.weixin.qq.com/s/LrzGw8sgCkM5hfLZPpmw1g");
                        }
                    }
                    else
                    {
                        System.Diagnostics.Process.Start("https://mp.weixin.qq.com/s/Rsh-Ls7WF0okfRTP2myPjg");
                    }
                }
                else
                {
                    System.Diagnostics.Process.Start("https://mp.weixin.qq.com/s/Rsh-Ls7WF0okfRTP2myPjg");
                }
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error("OpenOfficerWeb", ex);
            }
        }
    }
}
