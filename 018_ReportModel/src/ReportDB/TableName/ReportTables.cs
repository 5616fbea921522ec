/*
 * Gathers the table names as constants; each value is its identifier with the JW_ prefix removed,
 * so JW_Plan names the table "Plan".
 */
namespace Report.Model.ReportDB.TableName
{
    public class ReportTables
    {
        /// <summary>
        /// Table constants line up with column classes of the same stem, for example JW_AccountRpt
        /// with EAccountRpt and JW_Keyword with EKeyword.
        /// </summary>
        public const string JW_AccountRpt = "AccountRpt";
        public const string JW_Plan = "Plan";
        public const string JW_Group = "Group";
        public const string JW_Keyword = "Keyword";
        public const string JW_Quality = "Quality";
        public const string JW_IdeaRpt = "IdeaRpt";
        public const string JW_Queryword = "Queryword";
        public const string JW_SingleQueryword = "SingleQueryword";
        public const string JW_InvalidClick = "InvalidClick";
        public const string JW_AccountRegion = "AccountRegion";
        public const string JW_Area = "Area";
        public const string JW_CityReport = "CityReport";
        public const string JW_ReportAccount = "ReportAccount";
        public const string JW_ReportFile = "ReportFile";
        public const string JW_ReportTask = "ReportTask";
        public const string JW_AccountHitline = "AccountHitline";
        public const string JW_PlanHitline = "PlanHitline";
        public const string JW_PlatformHitline = "PlatformHitline";
        public const string JW_ReportDay = "ReportDay";
        /// <summary>
        /// JW_DBVersion pairs with EDBVersion, whose columns hold the database and program versions
        /// with an update time.
        /// </summary>
        public const string JW_DBVersion = "DBVersion";
        public const string JW_SublinkRpt = "SublinkRpt";
        public const string JW_FengwuRpt = "FengwuRpt";

    }
}
