using System.Collections.Generic;
using Report.Model.ReportDB;

namespace Report.Model.Common.PPTModels
{
    /// <summary>
    /// PPT第十-十一页
    /// </summary>
    public class Slide_1011_Model
    {
        /// <summary>
        /// 关键词报告
        /// </summary>
        public List<MKeyword> KeyRpt { get; set; }

        /// <summary>
        /// 总消费
        /// </summary>
        public double CurrentTotalCost { get; set; }
    }
}
