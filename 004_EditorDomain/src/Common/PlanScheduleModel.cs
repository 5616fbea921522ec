namespace Editor.Domain.Common
{
    /// <summary>
    /// 推广时段：一周中的某天及其24个小时是否投放（1投放）
    /// </summary>
    public class PlanScheduleModel
    {
        public int week { get; set; }

        public int[] hour { get; set; } = new int[24];

        /// <summary>
        /// 投放日期段（起、止）: the upload reads a plan's running state from them
        /// </summary>
        public System.DateTime startime { get; set; }

        public System.DateTime endtime { get; set; }
    }
}
