using System;

namespace Report.Model.Report
{
    /// <summary>
    /// 图表数据消费-实体
    /// </summary>
    public class ChartCostModel
    {
        /// <summary>
        /// 日期
        /// </summary>
        public DateTime RDate { get; set; }

        /// <summary>
        /// PC消费
        /// </summary>
        public double PC_Cost { get; set; }

        /// <summary>
        /// 移动消费
        /// </summary>
        public double Mobile_Cost { get; set; }

        /// <summary>
        /// 合计消费
        /// </summary>
        public double Total_Cost { get { return PC_Cost + Mobile_Cost; } }
    }
}
