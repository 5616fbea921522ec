/*
 * Keeps one shared logger and log level in static fields for the whole process. GetLogger builds
 * the logger on its first call from the current level and the executing assembly's name, then
 * hands back that same instance. SetLogger replaces it.
 */
using System.Reflection;
using Pro.Common.Log;

namespace App.Logging
{
    class LogContext
    {

        /// <summary>
        /// The executing assembly's short name becomes the library name of the lazily created
        /// logger.
        /// </summary>
        private static readonly string _Library = Assembly.GetExecutingAssembly().GetName().Name;
        static Pro.Common.Log.LogLevel _LogLevel = Pro.Common.Log.MyLogParent.DefaultLogLevel;

        public static Pro.Common.Log.LogLevel GetLogLevel()
        {
            return _LogLevel;
        }

        public static void SetLogLevel(Pro.Common.Log.LogLevel value)
        {
            _LogLevel = value;
        }

        static MyLogParent _Log;
        public static MyLogParent GetLogger()
        {
            // Once the logger exists, a later SetLogLevel does not reach it; only SetLogger swaps
            // in a logger with another level.
            if (_Log != null)
                return _Log;
            _Log = new MyLogParent(GetLogLevel(), _Library, "");
            return _Log;
        }

        public static void SetLogger(MyLogParent value)
        {
            _Log = value;
        }

    }
}
