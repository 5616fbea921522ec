namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 电话报表列: the names under which the phone's full query returns its summed report figures
    /// (JW_PhoneRpt over the report dates).
    /// </summary>
    public class JW_ReportPhone
    {
        public static readonly string RImpression = "RImpression";
        public static readonly string RClick = "RClick";
        public static readonly string RCost = "RCost";
        public static readonly string RCpc = "RCpc";
        public static readonly string RCtr = "RCtr";
    }
}
