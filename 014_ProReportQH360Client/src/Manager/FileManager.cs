using System;
using System.Diagnostics;
using System.IO;

namespace Pro.ReportQH360Client.Manager
{
    /// <summary>
    /// Opens links and folders with the shell; a failure to launch is logged, never thrown.
    /// </summary>
    public class FileManager
    {
        public static void OpenFilePath(string strpath)
        {
            try
            {
                if (string.IsNullOrEmpty(strpath))
                    return;
                // Web links are passed to the shell; other strings open only when they are
                // existing directories.
                if (strpath.StartsWith("http", StringComparison.OrdinalIgnoreCase) || Directory.Exists(strpath))
                    Process.Start(new ProcessStartInfo(strpath) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                Logging.AppLogger.Log.Print.Error("OpenFilePath", ex);
            }
        }
    }
}
