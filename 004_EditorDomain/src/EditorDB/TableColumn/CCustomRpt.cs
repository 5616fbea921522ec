/*
 * Names the CustomRpt columns as constants equal to their identifiers. They start with the same
 * keyword, plan, group and idea IDs, query word, report date and device type as CConvRpt, followed
 * by six counters.
 */
namespace Editor.Domain.EditorDB.TableColumn
{
    public class CCustomRpt
    {
        public const string KeywordID = "KeywordID";
        public const string PlanID = "PlanID";
        public const string GroupID = "GroupID";
        public const string IdeaID = "IdeaID";
        public const string QueryWord = "QueryWord";
        public const string ReportDate = "ReportDate";
        public const string DeviceType = "DeviceType";
        /// <summary>
        /// The counters form three pairs of a single value and a Sum value: UsefulConversation with
        /// SumConversation, UsefulCustomer with SumCustomer, and Message with SumMessage.
        /// </summary>
        public const string UsefulConversation = "UsefulConversation";
        public const string SumConversation = "SumConversation";
        public const string UsefulCustomer = "UsefulCustomer";
        public const string SumCustomer = "SumCustomer";
        public const string Message = "Message";
        public const string SumMessage = "SumMessage";
        /// <summary>
        /// Reserved1 to Reserved6 hold only their own names and match the six Reserved constants in
        /// CConvRpt string for string.
        /// </summary>
        public const string Reserved1 = "Reserved1";
        public const string Reserved2 = "Reserved2";
        public const string Reserved3 = "Reserved3";
        public const string Reserved4 = "Reserved4";
        public const string Reserved5 = "Reserved5";
        public const string Reserved6 = "Reserved6";
        public const string LastUpdateTime = "LastUpdateTime";
    }
}
