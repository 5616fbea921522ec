/*
 * Holds column-name strings for the query-word summary table, each equal to its constant's name.
 * Ids and names of the account, plan, group, idea and keyword identify a row. The R-prefixed
 * columns hold the date range and the metrics.
 */
using System.Windows;

namespace Report.Model.ReportDB.TableColumn
{
    public class ESumQueryword
    {
        public const string ID = "ID";

        /// <summary>
        /// A start and end date pair covers a period, unlike the single RDate used by other report
        /// tables.
        /// </summary>
        public const string RStartDate = "RStartDate";

        public const string REndDate = "REndDate";

        public const string Queryword = "Queryword";

        public const string Keyword = "Keyword";


        public const string AccountID = "AccountID";

        public const string AccountName = "AccountName";

        public const string PlanID = "PlanID";

        public const string PlanName = "PlanName";

        public const string GroupID = "GroupID";

        public const string GroupName = "GroupName";

        public const string IdeaID = "IdeaID";

        public const string IdeaName = "IdeaName";

        public const string KeywordID = "KeywordID";

        public const string RCost = "RCost";

        public const string RImpression = "RImpression";

        public const string RClick = "RClick";

        public const string RCtr = "RCtr";

        public const string RCpc = "RCpc";
    }
}
