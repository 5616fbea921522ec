/*
 * Report column names for ID, Click, Cost, Impression, Cpc, Ctr, ReportDate, DeviceType and
 * LastUpdateTime, the same nine strings as CPlanRpt, CPhoneRpt and CListsRpt.
 */
namespace Editor.Domain.EditorDB.TableColumn
{
    public class CPCShortSublinksRpt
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
