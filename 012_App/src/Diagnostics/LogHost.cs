/*
 * Lazily builds one shared MyLogParent logger named after the executing assembly and hands it out
 * through the static Log property; the level held by GetLogLevel/SetLogLevel is passed in when
 * that logger is first created.
 */
using System.Reflection;
using System.Security;
using Pro.Common.Log;

namespace Diagnostics
{
   internal class LogHost
    {
        //system 所有的日志请使用此种方式
        private static readonly string assemblyName = Assembly.GetExecutingAssembly().GetName().Name;
        static LogLevel _logLevel = MyLogParent.DefaultLogLevel;
        public static LogLevel GetLogLevel() {
            return _logLevel;
        }
        public static void SetLogLevel(LogLevel value) {
            _logLevel = value;
        }
        private static MyLogParent _Log = null;
        public static MyLogParent Log {
            get {
                if (_Log == null) {
                    _Log = new MyLogParent(GetLogLevel(), assemblyName, "");
                }
                return _Log;
            }
            // Setting null makes the next read build a new logger using the current level.
            set {
                _Log = value;
            }
        }
    }
}
