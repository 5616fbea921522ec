/*
 * Names the columns of two query-word tables that share ReportUuid, Queryword, Keyword,
 * TriggerType, the account, plan, group and idea columns, and the usual metric names. They differ
 * only in their date columns: ESingleQueryword has one RDate, while EQueryword spans a range with
 * RStartDate and REndDate.
 */
namespace Report.Model.ReportDB.TableColumn
{
    public class ESingleQueryword
    {
        /// <summary>
        /// Unlike the other column classes, ID here maps to uppercase "ID", so code shared with the
        /// "id" classes must read the name from the constant.
        /// </summary>
        public const string ID = "ID";
        public const string ReportUuid = "ReportUuid";
        public const string RDate = "RDate";
        public const string Queryword = "Queryword";
        public const string Keyword = "Keyword";
        public const string TriggerType = "TriggerType";
        public const string AccountID = "AccountID";
        public const string AccountName = "AccountName";
        public const string PlanID = "PlanID";
        public const string PlanName = "PlanName";
        public const string GroupID = "GroupID";
        public const string GroupName = "GroupName";
        public const string IdeaID = "IdeaID";
        public const string IdeaName = "IdeaName";
        public const string RType = "RType";
        public const string RCost = "RCost";
        public const string RImpression = "RImpression";
        public const string RClick = "RClick";
        public const string RCtr = "RCtr";
        public const string RCpc = "RCpc";
    }

    public class EQueryword
    {
        public const string ID = "ID";
        public const string ReportUuid = "ReportUuid";
        /// <summary>
        /// The single RDate of ESingleQueryword is replaced here by a start and end pair.
        /// </summary>
        public const string RStartDate = "RStartDate";
        public const string REndDate = "REndDate";
        public const string Queryword = "Queryword";
        public const string Keyword = "Keyword";
        public const string TriggerType = "TriggerType";
        public const string AccountID = "AccountID";
        public const string AccountName = "AccountName";
        public const string PlanID = "PlanID";
        public const string PlanName = "PlanName";
        public const string GroupID = "GroupID";
        public const string GroupName = "GroupName";
        public const string IdeaID = "IdeaID";
        public const string IdeaName = "IdeaName";
        public const string RType = "RType";
        public const string RCost = "RCost";
        public const string RImpression = "RImpression";
        public const string RClick = "RClick";
        public const string RCtr = "RCtr";
        public const string RCpc = "RCpc";
    }
}
