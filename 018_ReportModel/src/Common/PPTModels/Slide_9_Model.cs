using System.Collections.Generic;
using Report.Model.ReportDB;

namespace Report.Model.Common.PPTModels
{
    /// <summary>
    /// 第九页
    /// </summary>
    public class Slide_9_Model
    {
        /// <summary>
        /// 计划
        /// </summary>
        public List<MPlan> PlanRpt { get; set; }

        /// <summary>
        /// 总消费
        /// </summary>
        public double CurrentTotalCost { get; set; }
    }
}
