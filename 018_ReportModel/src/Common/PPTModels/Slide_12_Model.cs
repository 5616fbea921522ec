using Report.Model.ReportDB;
using System.Collections.Generic;

namespace Report.Model.Common.PPTModels
{
    /// <summary>
    /// PPT 12页
    /// </summary>
    public class Slide_12_Model
    {
        /// <summary>
        /// 搜索词报告
        /// </summary>
        public List<MQueryword> QuerywordRpt { get; set; }
    }
}
