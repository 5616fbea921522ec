using System;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// The report day that DSublinkRpt's full select matches when its range starts or ends today
    /// </summary>
    internal static class RemainsTime
    {
        /// <summary>
        /// Today's report date
        /// </summary>
        public static DateTime ReportDate
        {
            get { return DateTime.Today; }
        }
    }
}
