using Report.Model.ReportDB;

namespace Report.Model.Common.PPTModels
{
    /// <summary>
    /// Spend summary for slide five. PCRatio is a double while the mobile and comparison figures
    /// are strings, so each needs its own formatting when it is filled or rendered.
    /// </summary>
    public class Slide_5_Model
    {
        /// <summary>
        /// 当前日期
        /// </summary>
        public string CurrentDateRange { get; set; }

        /// <summary>
        /// 总消费
        /// </summary>
        public string TotalCost { get; set; }

        /// <summary>
        /// PC端消费占比
        /// </summary>
        public double PCRatio { get; set; }

        /// <summary>
        /// 移动端消费占比
        /// </summary>
        public string MoRatio { get; set; }

        /// <summary>
        /// 相对消费
        /// </summary>
        public string RelativeCost { get; set; }

        /// <summary>
        /// 相对PC占比
        /// </summary>
        public string RelativePCRatio { get; set; }

        /// <summary>
        /// 相对移动占比
        /// </summary>
        public string RelativeMoRatio { get; set; }
    }
}
