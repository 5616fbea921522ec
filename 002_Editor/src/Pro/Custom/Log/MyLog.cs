/*
 * Gives the assembly one lazily created MyLogParent, named after the executing assembly and built
 * with the current LogLevel.
 */
using Pro.Common.Log;
using System.Reflection;

namespace Pro.Custom.Log
{
    internal class MyLog
    {
        /// <summary>
        /// Read once when the class is first used.
        /// </summary>
        static readonly string name = Assembly.GetExecutingAssembly().GetName().Name;
        private static LogLevel _logLevel = MyLogParent.DefaultLogLevel;
        public static LogLevel LogLevel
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

        private static MyLogParent _log;

        /// <summary>
        /// MyLogParent 类型为本类库的主要Log类,尽量调用此类,减小直接修改的次数
        /// </summary>
        public static MyLogParent Log
        {
            get
            {
                // Created on the first read only; changing LogLevel afterwards does not reach an
                // existing instance.
                if (_log == null)
                {
                    _log = new MyLogParent(LogLevel,name);
                }
                return _log;
            }
            // Assigning replaces the shared logger; assigning null makes the next read create a
            // fresh one.
            set { _log = value; }
        }
    }
}
