namespace Report.Bll.ReportDB
{
    /// <summary>
    /// 质量度表的列名 (MQuality's columns, as BQuality filters and reads them)
    /// </summary>
    public static class ConstFieldName
    {
        public const string KeywordID = "KeywordID";
        public const string KeywordName = "KeywordName";
        public const string PlanID = "PlanID";
        public const string PlanName = "PlanName";
        public const string GroupID = "GroupID";
        public const string GroupName = "GroupName";
        public const string Quality = "Quality";
        public const string MobileQuality = "MobileQuality";
        public const string UpdateTime = "UpdateTime";
    }
}
