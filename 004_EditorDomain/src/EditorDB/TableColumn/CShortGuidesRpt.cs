namespace Editor.Domain.EditorDB.TableColumn
{
    /// <summary>
    /// Column names for the daily short-guide performance report. There are no UUID, plan, group or
    /// Bak columns, only ID, the metrics, date and device.
    /// </summary>
    public class CShortGuidesRpt
    {
        public CShortGuidesRpt()
        {
        }
        public  const string ID = "ID";
        public const string Click = "Click";
        public  const string Cost = "Cost";
        public const string Impression = "Impression";
        public const string Cpc = "Cpc";
        public const string Ctr = "Ctr";
        /// <summary>
        /// ReportDate and DeviceType split the metrics per day and per device type.
        /// </summary>
        public const string ReportDate = "ReportDate";
        public const string DeviceType = "DeviceType";
        public const string LastUpdateTime = "LastUpdateTime";
    }
}
