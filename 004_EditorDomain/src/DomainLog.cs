/*
 * Provides a single lazily built logger for this assembly; the static constructor fixes the
 * assembly name and default level before the Log getter first uses them.
 */
namespace Editor.Domain
{
    internal class DomainLog
    {
        private static readonly string _assemblyName;
        private static Pro.Common.Log.LogLevel _logLevel;
        private static Pro.Common.Log.MyLogParent _log;

        public static global::Pro.Common.Log.LogLevel LogLevel
        {
            get
            {
                return _logLevel;
            }
            set
            {
                _logLevel = value;
            }
        }

        public static global::Pro.Common.Log.MyLogParent Log
        {
            get
            {
                // The logger is created once, with the level current at that first read, so later
                // LogLevel changes do not reach it; setting Log to null makes the next read build
                // a new one.
                if (_log == null)
                {
                    _log = new global::Pro.Common.Log.MyLogParent(LogLevel, _assemblyName, "");
                }
                return _log;
            }
            set
            {
                _log = value;
            }
        }

        static DomainLog()
        {
            _assemblyName = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
            _logLevel = global::Pro.Common.Log.MyLogParent.DefaultLogLevel;
        }
    }

}
