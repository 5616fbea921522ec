using Report.Model.ReportDB;

namespace Report.Model.Common.PPTModels
{
    /// <summary>
    /// Click overview for slide four: current-period average price, click rate and conversion rate
    /// beside the comparison-period values. The property names do not match their meanings, so go
    /// by the doc comments.
    /// </summary>
    public class Slide_4_Model
    {
        #region 点击概况

        /// <summary>
        /// 当前时间
        /// </summary>
        public string CurrentDateRange { get; set; }

        /// <summary>
        /// 均价
        /// </summary>
        public double CurrentAvgBudge { get; set; }

        /// <summary>
        /// 点击率
        /// </summary>
        public double CurrentRatioCost { get; set; }

        /// <summary>
        /// 转化率
        /// </summary>
        public double CurrentOffLine { get; set; }

        /// <summary>
        /// 相对均价
        /// </summary>
        public double RelativeAvgBudge { get; set; }

        /// <summary>
        /// 相对点击率
        /// </summary>
        public double RelativeRatioCost { get; set; }

        /// <summary>
        /// 相对转化率
        /// </summary>
        public double RelativeOffLine { get; set; }

        #endregion
    }
}
