using Pro.Common.Log;
using System.Reflection;

namespace Pro.Custom.Log
{
    /// <summary>
    /// Holds one shared log object for this assembly, named after the assembly.
    /// </summary>
    internal class MyLog
    {
        static readonly string name = Assembly.GetExecutingAssembly().GetName().Name;

        private static LogLevel _logLevel = MyLogParent.DefaultLogLevel;
        public static LogLevel LogLevel
        {
            get { return _logLevel; }
            set { _logLevel = value; }
        }

        private static MyLogParent _log;

        public static MyLogParent Log
        {
            get
            {
                if (_log == null)
                {
                    _log = new MyLogParent(LogLevel, name);
                }
                return _log;
            }
            set { _log = value; }
        }
    }
}
