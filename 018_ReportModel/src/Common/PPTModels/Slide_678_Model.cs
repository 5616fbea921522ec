using System;
using System.Collections.Generic;
using Report.Model.ReportDB;

namespace Report.Model.Common.PPTModels
{
    /// <summary>
    /// PPT 第六-七-八页 模型
    /// </summary>
    public class Slide_678_Model
    {
        /// <summary>
        /// 起始日期
        /// </summary>
        public DateTime startDate { get; set; }

        /// <summary>
        /// 结束日期
        /// </summary>
        public DateTime endDate { get; set; }

        /// <summary>
        /// PC端消费Map
        /// </summary>
        public Dictionary<DateTime, MAccountRpt> PCCostMap { get; set; }

        /// <summary>
        /// 移动端消费Map
        /// </summary>
        public Dictionary<DateTime, MAccountRpt> MoCostMap { get; set; }
    }
}
