/*
 * Provides the ConvRpt column names as constants equal to their identifiers. They cover keyword,
 * plan, group and idea IDs, the query word, the report date, the device type, Conv and an update
 * time.
 */
namespace Editor.Domain.EditorDB.TableColumn
{
    public class CConvRpt
    {
        public const string KeywordID = "KeywordID";
        public const string PlanID = "PlanID";
        public const string GroupID = "GroupID";
        public const string IdeaID = "IdeaID";
        public const string QueryWord = "QueryWord";
        public const string ReportDate = "ReportDate";
        public const string DeviceType = "DeviceType";
        public const string Conv = "Conv";
        public const string LastUpdateTime = "LastUpdateTime";
        /// <summary>
        /// Reserved1 to Reserved6 hold only their own names, the same six strings that CCustomRpt
        /// declares.
        /// </summary>
        public const string Reserved1 = "Reserved1";
        public const string Reserved2 = "Reserved2";
        public const string Reserved3 = "Reserved3";
        public const string Reserved4 = "Reserved4";
        public const string Reserved5 = "Reserved5";
        public const string Reserved6 = "Reserved6";
    }
}
