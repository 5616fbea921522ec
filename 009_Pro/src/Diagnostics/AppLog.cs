using Pro.Common.Log;

namespace Diagnostics
{
    /// <summary>
    /// The assembly's log, named after the assembly: AppLog.Log.Print writes to it, under LogPath.
    /// </summary>
    internal class AppLog
    {
        private static readonly string name = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;

        private static MyLogParent _log;

        public static AppLog Log { get; } = new AppLog();

        public LogPrint Print
        {
            get
            {
                if (_log == null)
                {
                    _log = new MyLogParent(MyLogParent.DefaultLogLevel, name);
                }
                return _log.Print;
            }
        }

        /// <summary>
        /// The folder the log files go to.
        /// </summary>
        public string LogPath
        {
            get { return MyLogParent.LogFolder; }
        }
    }
}
