using System;

namespace Report.Model.Report
{
    /// <summary>
    /// 图表数据点击率-实体
    /// </summary>
    public class ChartCtrModel
    {
        /// <summary>
        /// 日期
        /// </summary>
        public DateTime RDate { get; set; }

        /// <summary>
        /// PC点击率
        /// </summary>
        public double PC_Ctr { get; set; }

        /// <summary>
        /// 移动点击率
        /// </summary>
        public double Mobile_Ctr { get; set; }

        /// <summary>
        /// 合计点击率
        /// </summary>
        public double Total_Ctr { get; set; }
    }
}
