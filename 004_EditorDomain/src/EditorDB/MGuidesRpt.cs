namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 引导词报告（JW_GuidesRpt 表的一行）
    /// </summary>
    public class MGuidesRpt : JW_GuidesRpt
    {
        // Column names of JW_GuidesRpt, as BGuidesRpt names them
        public const string SqlFieldID = "ID";
        public const string SqlFieldClick = "Click";
        public const string SqlFieldCost = "Cost";
        public const string SqlFieldImpression = "Impression";
        public const string SqlFieldCpc = "Cpc";
        public const string SqlFieldCtr = "Ctr";
        public const string SqlFieldReportDate = "ReportDate";
        public const string SqlFieldDeviceType = "DeviceType";
        public const string SqlFieldLastUpdateTime = "LastUpdateTime";
    }
}
