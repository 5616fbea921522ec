using System;

namespace Report.Model.Report
{
    /// <summary>
    /// 图表数据 - 点击量
    /// </summary>
    public class ChartClickModel
    {
        /// <summary>
        /// 日期
        /// </summary>
        public DateTime RDate { get; set; }

        /// <summary>
        /// PC点击量
        /// </summary>
        public long PC_Click { get; set; }

        /// <summary>
        /// 移动点击量
        /// </summary>
        public long Mobile_Click { get; set; }

        /// <summary>
        /// 合计点击量
        /// </summary>
        public long Total_Click { get { return PC_Click + Mobile_Click; } }
    }
}
