using System.Reflection;
using Pro.Common.Log;

namespace Report.Model.Log
{
    /// <summary>
    /// Shared logger for this assembly, named after the executing assembly.
    /// </summary>
    public class MyLog
    {
        private static readonly string CHECK_URL_STATUS_PROCESSOR_NAME = Assembly.GetExecutingAssembly().GetName().Name;
        
        /// <summary>
        /// Changing the level only takes effect if set before the first read of Log, since the
        /// logger is built once with the level current at that moment.
        /// </summary>
        private static LogLevel LOG_LEVEL = MyLogParent.DefaultLogLevel;

        public static LogLevel LogLevel
        {
            get { return LOG_LEVEL; }
            set { LOG_LEVEL = value; }
        }

        private static MyLogParent _log;

        public static MyLogParent Log
        {
            get
            {
                // Lazily created without locking, so concurrent first reads may each build a
                // logger and the last write wins.
                if (_log == null)
                {
                    _log = new MyLogParent(LogLevel, CHECK_URL_STATUS_PROCESSOR_NAME, "");
                }
                return _log;
            }
            set { _log = value; }
        }

        /// <summary>
        /// 显示文本: texts read by key from the logger's language table (MyLogParent.Lang); the
        /// table is not in the first commit, so a text is a placeholder (see LogLang).
        /// </summary>
        public static class LogStr
        {
            /// <summary>点击率为零时的显示文本</summary>
            public static string On_None { get { return Log.Lang.GetString(null, "On_None"); } }

            /// <summary>点击率小于0.01%时的显示文本</summary>
            public static string On_Meager { get { return Log.Lang.GetString(null, "On_Meager"); } }
        }
    }
}
