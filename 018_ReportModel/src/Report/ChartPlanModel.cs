namespace Report.Model.Report
{
    /// <summary>
    /// 图表-计划数据实体
    /// </summary>
    public class ChartPlanModel
    {
        /// <summary>
        /// 计划名称
        /// </summary>
        public string PlanName { get; set; }

        /// <summary>
        /// 消费
        /// </summary>
        public double RCost { get; set; }

        /// <summary>
        /// 点击均价
        /// </summary>
        public double RCostCtr { get; set; }
    }
}
