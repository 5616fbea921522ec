/*
 * Names the group report columns as constants equal to their identifiers. The nine names and
 * values match CAccountRpt, so either class yields the same strings.
 */
namespace Editor.Domain.EditorDB.TableColumn
{
    public class CGroupRpt
    {
        public const string ID = "ID";
        public const string Click = "Click";
        public const string Cost = "Cost";
        public const string Impression = "Impression";
        public const string Cpc = "Cpc";
        public const string Ctr = "Ctr";
        public const string ReportDate = "ReportDate";
        public const string DeviceType = "DeviceType";
        public const string LastUpdateTime = "LastUpdateTime";
    }
}
