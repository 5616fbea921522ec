using System.Reflection;
using Pro.Common.Log;

namespace Report.Bll.Log
{
    /// <summary>
    /// Shared logger of the report business layer, named after the executing assembly.
    /// </summary>
    public class BllLog
    {
        private static readonly string PROCESSOR_NAME = Assembly.GetExecutingAssembly().GetName().Name;

        private static MyLogParent _bll;

        public static MyLogParent Bll
        {
            get
            {
                if (_bll == null)
                {
                    _bll = new MyLogParent(MyLogParent.DefaultLogLevel, PROCESSOR_NAME, "");
                }
                return _bll;
            }
            set { _bll = value; }
        }
    }
}
