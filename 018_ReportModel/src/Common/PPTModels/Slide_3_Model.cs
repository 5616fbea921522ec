using Report.Model.ReportDB;

namespace Report.Model.Common.PPTModels
{
    /// <summary>
    /// PPT第三页
    /// </summary>
    public class Slide_3_Model
    {
        /// <summary>
        /// 客户名称
        /// </summary>
        public string AccountName { get; set; }

        /// <summary>
        /// 客户状态
        /// </summary>
        public string AccountState { get; set; }

        /// <summary>
        /// 客户预算
        /// </summary>
        public string AccountBudget { get; set; }

        /// <summary>
        /// 余额
        /// </summary>
        public string AccountBalance { get; set; }

        /// <summary>
        /// 前七日消费
        /// </summary>
        public string SevenAvgCost { get; set; }

        /// <summary>
        /// 风险天数
        /// </summary>
        public string LeftDays { get; set; }

        /// <summary>
        /// 前七日日期范围
        /// </summary>
        public string SevenDataRange { get; set; }

        /// <summary>
        /// 当前日期范围
        /// </summary>
        public string CurrentDateRange { get; set; }

        #region 平台数据

        /// <summary>
        /// 计划层级-PC
        /// </summary>
        public MAccountRpt PcRpt { get; set; }

        /// <summary>
        /// 计划层级-移动
        /// </summary>
        public MAccountRpt MoRpt { get; set; }

        /// <summary>
        /// 计划层级-总计
        /// </summary>
        public MAccountRpt TotalRpt { get; set; }

        /// <summary>
        /// 计划层级-相对
        /// </summary>
        public MAccountRpt RelTotalRpt { get; set; }

        #endregion
    }
}
