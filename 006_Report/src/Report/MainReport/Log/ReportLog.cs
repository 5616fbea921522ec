using System.Reflection;
using Pro.Common.Log;

namespace Report.MainReport.Log
{
    /// <summary>
    /// Shared logger of the report screens, named after the executing assembly.
    /// </summary>
    public class ReportLog
    {
        private static readonly string PROCESSOR_NAME = Assembly.GetExecutingAssembly().GetName().Name;

        private static MyLogParent _report;

        public static MyLogParent Report
        {
            get
            {
                if (_report == null)
                {
                    _report = new MyLogParent(MyLogParent.DefaultLogLevel, PROCESSOR_NAME, "");
                }
                return _report;
            }
            set { _report = value; }
        }
    }
}
