using Pro.Common.Log;

namespace Logging
{
    /// <summary>
    /// The assembly's log, named after the assembly: AppLogger.Log.Print writes to it. Built on first
    /// use with the level current then.
    /// </summary>
    internal class AppLogger
    {
        internal static class Log
        {
            private static readonly string assemblyName = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;

            private static MyLogParent log;

            public static LogPrint Print
            {
                get
                {
                    if (log == null)
                    {
                        log = new MyLogParent(MyLogParent.DefaultLogLevel, assemblyName);
                    }
                    return log.Print;
                }
            }
        }
    }
}
