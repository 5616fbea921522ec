using System;

namespace Report.Bll.BCommons
{
    /// <summary>
    /// 业务公共方法
    /// </summary>
    public class BCommon
    {
        /// <summary>
        /// 起始日期的字符串：当天零点
        /// </summary>
        public static string getStartDatetimeToString(DateTime aDate)
        {
            return aDate.Date.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// 结束日期的字符串：当天最后一秒
        /// </summary>
        public static string getEndDatetimeToString(DateTime aDate)
        {
            return aDate.Date.AddDays(1).AddSeconds(-1).ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
