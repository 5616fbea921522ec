namespace Editor.BLL.EditorDB
{
    public partial class BShortGuidesRpt
    {
        // Column names of JW_ShortGuidesRpt, as the other piece names them
        private const string ID = "ID";
        private const string Click = "Click";
        private const string Cost = "Cost";
        private const string Impression = "Impression";
        private const string Cpc = "Cpc";
        private const string Ctr = "Ctr";
        private const string ReportDate = "ReportDate";
        private const string DeviceType = "DeviceType";
        private const string LastUpdateTime = "LastUpdateTime";
    }
}
