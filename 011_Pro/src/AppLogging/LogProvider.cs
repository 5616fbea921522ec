/*
 * Keeps one shared logger and log level in static fields, building the logger on first read from
 * the executing assembly's name and the level current at that moment.
 */
using Pro.Common.Log;

namespace AppLogging
{
    internal class LogProvider
    {
        private static readonly string assemblyName;

        private static LogLevel currentLogLevel;

        private static MyLogParent log;

        public static LogLevel GetCurrentLogLevel()
        {
            return currentLogLevel;
        }

        public static void SetCurrentLogLevel(LogLevel level)
        {
            currentLogLevel = level;
        }

        public static MyLogParent Log
        {
            get
            {
                // The level is passed in only when the logger is built, so setting Log to null
                // makes the next read rebuild it with the current level.
                if (log == null)
                {
                    log = new MyLogParent(GetCurrentLogLevel(), assemblyName, "");
                }
                return log;
            }
            set
            {
                log = value;
            }
        }

        /// <summary>
        /// Runs before any member is used, so the default level and assembly name are set before
        /// the first Log read.
        /// </summary>
        static LogProvider()
        {
            assemblyName = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
            currentLogLevel = MyLogParent.DefaultLogLevel;
        }
    }
}
