namespace Report.Model.SQL.SpecificModel
{
    /// <summary>
    /// 计划撞线表的列名 (MPlanHitline's columns, as BPlanHitline filters, reads and copies them)
    /// </summary>
    public static class ModelPara
    {
        public const string PlanID = "PlanID";
        public const string PlatType = "PlatType";
        public const string Quota = "Quota";
        public const string Time = "Time";
    }
}
