/*
 * Keeps one shared logger for this assembly, built on first read of Logger from Level and the
 * assembly name unless a caller assigns one first.
 */
namespace Editor.Domain.Logging
{
    using System.Reflection;

    internal class LogHelper
    {
        private static readonly string assemblyName;
        private static Pro.Common.Log.MyLogParent logger;

        public static Pro.Common.Log.LogLevel Level { get; set; }

        public static Pro.Common.Log.MyLogParent Logger
        {
            get
            {
                // Level is read only here, so changing it after the logger exists does not affect
                // that logger.
                if (logger == null)
                {
                    logger = new Pro.Common.Log.MyLogParent(Level, assemblyName, "");
                }
                return logger;
            }
            set
            {
                logger = value;
            }
        }

        static LogHelper()
        {
            assemblyName = Assembly.GetExecutingAssembly().GetName().Name;
            Level = Pro.Common.Log.MyLogParent.DefaultLogLevel;
        }
    }
}
