using System;
using Editor.Domain.CommEnum;

namespace Editor.Domain.Common.Report
{
    /// <summary>
    /// 表格中报告数据的筛选：日期范围、设备、是否显示报告
    /// </summary>
    public class GridReportFilter
    {
        /// <summary>
        /// 开始日期
        /// </summary>
        public DateTime StartDate { get; set; }

        /// <summary>
        /// 结束日期
        /// </summary>
        public DateTime EndDate { get; set; }

        /// <summary>
        /// 设备
        /// </summary>
        public EDeviceType DeviceType { get; set; }

        /// <summary>
        /// 是否显示报告数据
        /// </summary>
        public bool IsShowReport { get; set; }

        /// <summary>
        /// 日期范围文本: the report period as the exports write it in their date column,
        /// "StartDate~EndDate" in the platforms' day format (yyyy-MM-dd).
        /// </summary>
        public string GetDateRange()
        {
            return StartDate.ToString(Pro.Common.MyTools.dateFormat) + "~" + EndDate.ToString(Pro.Common.MyTools.dateFormat);
        }
    }
}
