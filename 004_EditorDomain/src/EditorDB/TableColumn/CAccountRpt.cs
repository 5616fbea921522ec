/*
 * Names the nine account report columns as string constants equal to their identifiers. CGroupRpt,
 * CGuidesRpt, CIdeaRpt and CLinksRpt declare the same nine names with the same values.
 */
namespace Editor.Domain.EditorDB.TableColumn
{
    public class CAccountRpt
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
