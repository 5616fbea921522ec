namespace Editor.Domain.Common
{
    /// <summary>
    /// 推广时段：一周中的某天及其24个小时是否投放（1投放）
    /// </summary>
    public class PlanScheduleModel
    {
        public int week { get; set; }

        public int[] hour { get; set; } = new int[24];
    }
}
