/*
 * Keeps one shared MyLogParent that is built on the first read of Log, named after the executing
 * assembly and given the level current at that moment.
 */
using System.Reflection;
using Pro.Common.Log;

namespace AppLogging
{
    /// <summary>
    /// 全局日志
    /// </summary>
    internal class LoggerHost
    {
        private static readonly string assemblyName;
        private static LogLevel logLevel;
        private static MyLogParent log;

        static LoggerHost()
        {
            assemblyName = Assembly.GetExecutingAssembly().GetName().Name;
            logLevel = MyLogParent.DefaultLogLevel;
        }

        public static LogLevel GetLogLevel()
        {
            return logLevel;
        }

        public static void SetLogLevel(LogLevel level)
        {
            logLevel = level;
        }

        public static MyLogParent Log
        {
            get
            {
                // The level is read only when the logger is built, so a later SetLogLevel does not
                // change a logger that already exists.
                if (log == null)
                {
                    log = new MyLogParent(GetLogLevel(), assemblyName, "");
                }
                return log;
            }
            set
            {
                // If this is set to null, the next read builds a new logger.
                log = value;
            }
        }
    }
}
