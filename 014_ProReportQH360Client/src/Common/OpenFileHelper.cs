/*
 * Builds folder paths under the application's base directory and opens a fixed web page or a given
 * path through the system shell. The Log and Temp getters call CrtDirectory on every read, so the
 * folder exists by the time the path is returned. Both open methods catch any exception and pass
 * it to the application logger instead of throwing.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Pro.ReportQH360Client.Common
{
    public class OpenFileHelper
    {
        public static string UserDataBasePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config");
        public static string ProgramPath = AppDomain.CurrentDomain.BaseDirectory;
        public static string ProgramLogPath
        {
            get
            {
                return CrtDirectory(Path.Combine(ProgramPath, "Log"));
            }
        }
        public static string UserDataTempPath
        {
            get
            {
                return CrtDirectory(Path.Combine(UserDataBasePath, "Temp"));
            }
        }


        public static void OpenOfficerQQ()
        {
            try
            {
                Process.Start("http://turn.privonex.com/YFY/YQuickChatLaunch");
            }
            catch (Exception ex)
            {
                Logging.AppLogger.Log.Print.Error("在线客服", ex);
            }
        }
        /// <param name="strpath"></param>
        public static void OpenFilePath(string strpath)
        {
            try
            {
                if (string.IsNullOrEmpty(strpath))
                {
                    return;
                }

                if (strpath.IndexOf("http://") >= 0 || Directory.Exists(strpath))
                {
                    Process.Start(strpath);
                }
            }
            catch (Exception ex)
            {
                Logging.AppLogger.Log.Print.Error("OpenExplorer", ex);
            }
        }


        /// <param name="strpath"></param>
        /// <returns></returns>
        private static string CrtDirectory(string strpath)
        {
            if (!Directory.Exists(strpath))
            {
                Directory.CreateDirectory(strpath);
            }

            return strpath;
        }
    }
}
