/*
 * Column names for a report table: ID, the Click, Cost, Impression, Cpc and Ctr figures,
 * ReportDate, DeviceType and LastUpdateTime, none of them with a Bak partner.
 */
namespace Editor.Domain.EditorDB.TableColumn
{
    public class CListsRpt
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
