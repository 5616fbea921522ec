using System;

namespace Report.MainReport.View.MinReport
{
    /// <summary>
    /// 分钟报告
    /// </summary>
    public static class MinuteReport
    {
        /// <summary>
        /// The time left as hours:minutes:seconds ("00:00:59").
        /// </summary>
        public static string GetTotalTime(TimeSpan aTime)
        {
            return aTime.ToString(@"hh\:mm\:ss");
        }
    }
}
