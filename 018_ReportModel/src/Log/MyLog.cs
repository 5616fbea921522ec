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
    }
}
