/*
 * Keeps one static, lazily created MyLogParent named after the executing assembly, built with
 * whatever LogLevel is set at first access.
 */
using System;
using System.Reflection;
using Pro.Common.Log;

namespace Pro.Custom.Log
{
    /// <summary>
    /// 定义伺候使用到的log型
    /// </summary>
    class MyLog
    {
        //各个程式集中相同类名的名称
        static readonly String name = Assembly.GetExecutingAssembly().GetName().Name;
        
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
                // The level is read only here, so changing LogLevel later leaves an existing
                // instance unchanged.
                if (_log == null)
                {
                    _log = new MyLogParent(LogLevel, name);
                }
                return _log;
            }
            // Assigning null makes the next read build a fresh instance with the current level.
            set { _log = value; }
        }

    }
}
