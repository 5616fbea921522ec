/*
 * Names the keyword report columns as constants equal to their identifiers. They are the nine
 * names shared with CAccountRpt plus AvgPosition and MobileAvgPosition.
 */
namespace Editor.Domain.EditorDB.TableColumn
{
    public class CKeywordRpt
    {
        public const string ID = "ID";
        public const string Click = "Click";
        public const string Cost = "Cost";
        public const string Impression = "Impression";
        public const string Cpc = "Cpc";
        public const string Ctr = "Ctr";
        public const string ReportDate = "ReportDate";
        public const string DeviceType = "DeviceType";
        /// <summary>
        /// These two position columns are the only ones not shared with the other report classes.
        /// </summary>
        public const string AvgPosition = "AvgPosition";
        public const string MobileAvgPosition = "MobileAvgPosition";
        public const string LastUpdateTime = "LastUpdateTime";
    }
}
