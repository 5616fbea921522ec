using Pro.Common.Log;
using System;

namespace Editor.Application.Manager
{
    /// <summary>
    /// 日志管理: the editor's error log (LogManager.Print.Error); the number a caller gives
    /// with an exception is written before it.
    /// </summary>
    public class LogManager
    {
        private static MyLogParent mLog;

        public static LogManager Print { get; } = new LogManager();

        private static LogPrint Log
        {
            get
            {
                if (mLog == null)
                {
                    mLog = new MyLogParent(MyLogParent.DefaultLogLevel, "Editor");
                }
                return mLog.Print;
            }
        }

        public void Error(Exception ex)
        {
            Log.Error(ex);
        }

        public void Error(Exception ex, int aCode)
        {
            Log.Error(aCode.ToString(), ex);
        }
    }
}
