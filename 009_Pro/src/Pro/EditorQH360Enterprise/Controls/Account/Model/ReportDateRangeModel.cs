namespace Pro.EditorQH360Enterprise.Controls.Account.Model
{
    /// <summary>
    /// 环境变更后的实体类
    /// </summary>
    public class ReportDateRangeModel
    {
        /// <summary>
        /// 选择的时间范围
        /// </summary>
        public DateRange SelectRange { get; set; }
        /// <summary>
        /// 对比的时间范围
        /// </summary>
        public DateRange ComparedRange { get; set; }
    }
}
