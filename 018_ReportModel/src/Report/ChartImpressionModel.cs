using System;

namespace Report.Model.Report
{
    /// <summary>
    /// 图表数据 - 展现量
    /// </summary>
    public class ChartImpressionModel
    {
        /// <summary>
        /// 日期
        /// </summary>
        public DateTime RDate { get; set; }

        /// <summary>
        /// PC展现量
        /// </summary>
        public long PC_RImpression { get; set; }

        /// <summary>
        /// 移动展现量
        /// </summary>
        public long Mobile_RImpression { get; set; }

        /// <summary>
        /// 合计展现量
        /// </summary>
        public long Total_RImpression { get { return PC_RImpression + Mobile_RImpression; } }
    }
}
