/*
 * Report column names: ID, Click, Cost, Impression, CMobile, Ctr, ReportDate, DeviceType and
 * LastUpdateTime, each value spelled like its constant and none with a Bak partner.
 */
namespace Editor.Domain.EditorDB.TableColumn
{
    public class CMobileShortSublinksRpt
    {

        public const string ID = "ID";

        public const string Click = "Click";

        public const string Cost = "Cost";

        public const string Impression = "Impression";

        public const string CMobile = "CMobile";

        public const string Ctr = "Ctr";

        public const string ReportDate = "ReportDate";

        public const string DeviceType = "DeviceType";

        public const string LastUpdateTime = "LastUpdateTime";
    }
}
