using Pro.Common.Log;

namespace LogHelpers
{
    internal class AppLogger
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
                if (log == null)
                {
                    // Built once, with the level current at that moment.
                    log = new MyLogParent(GetCurrentLogLevel(), assemblyName, "");
                }
                return log;
            }
            set
            {
                log = value;
            }
        }

        static AppLogger()
        {
            assemblyName = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
            currentLogLevel = MyLogParent.DefaultLogLevel;
        }
    }
}
