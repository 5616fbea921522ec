/*
 * Defines the column names of the account, plan, group, keyword, idea, invalid-click, quality,
 * hitline and version tables as string constants, each equal to its identifier except ID, which
 * maps to lowercase "id". The report classes share RDate, RType and the metric names RCost,
 * RImpression, RClick, RCtr and RCpc. They differ in their key columns: account columns for
 * EAccountRpt, plan for EPlan, plan and group for EGroup, and plan and group plus keyword or idea
 * columns for EKeyword and EIdeaRpt.
 */
namespace Report.Model.ReportDB.TableColumn
{
    public class EAccountRpt
    {
        public const string ID = "id";
        public const string AccountID = "AccountID";
        public const string AccountName = "AccountName";
        public const string RType = "RType";
        public const string RDate = "RDate";
        public const string RCost = "RCost";
        public const string RImpression = "RImpression";
        public const string RClick = "RClick";
        public const string RCpc = "RCpc";
        public const string RCtr = "RCtr";
    }
    /// <summary>
    /// No ID, date or metric names here; note the capital B in DataBaseVer, which differs from the
    /// spelling of DatabaseID and has to be matched exactly.
    /// </summary>
    public class EDBVersion
    {
        public const string DatabaseID = "DatabaseID";
        public const string DataBaseVer = "DataBaseVer";
        public const string ProgramVer = "ProgramVer";
        public const string UpdateTime = "UpdateTime";
    }

    public class EGroup
    {
        public const string ID = "id";
        public const string PlanID = "PlanID";
        public const string PlanName = "PlanName";
        public const string GroupID = "GroupID";
        public const string GroupName = "GroupName";
        public const string RDate = "RDate";
        public const string RType = "RType";
        public const string RCost = "RCost";
        public const string RImpression = "RImpression";
        public const string RClick = "RClick";
        public const string RCtr = "RCtr";
        public const string RCpc = "RCpc";
    }
    /// <summary>
    /// The three hitline classes share Quota and Time; the account one adds AccountID, the plan one
    /// PlanID together with PlatType, and the platform one PlatType with an extra BudgetTips
    /// column.
    /// </summary>
    public class EAccountHitline
    {
        public const string AccountID = "AccountID";
        public const string Quota = "Quota";
        public const string Time = "Time";
    }
    public class EPlatformHitline
    {
        public const string PlatType = "PlatType";
        public const string Quota = "Quota";
        public const string BudgetTips = "BudgetTips";
        public const string Time = "Time";
    }

    public class EPlanHitline
    {
        public const string PlanID = "PlanID";
        public const string PlatType = "PlatType";
        public const string Quota = "Quota";
        public const string Time = "Time";
    }

    /// <summary>
    /// Idea rows add IdeaTitle plus two description columns, IdeaDes1 and IdeaDes2, on top of the
    /// plan and group columns.
    /// </summary>
    public class EIdeaRpt
    {
        public const string ID = "id";
        public const string IdeaID = "IdeaID";
        public const string IdeaTitle = "IdeaTitle";
        public const string IdeaDes1 = "IdeaDes1";
        public const string IdeaDes2 = "IdeaDes2";
        public const string PlanID = "PlanID";
        public const string PlanName = "PlanName";
        public const string GroupID = "GroupID";
        public const string GroupName = "GroupName";
        public const string RDate = "RDate";
        public const string RType = "RType";
        public const string RCost = "RCost";
        public const string RImpression = "RImpression";
        public const string RClick = "RClick";
        public const string RCpc = "RCpc";
        public const string RCtr = "RCtr";
    }
    /// <summary>
    /// Invalid-click rows replace the shared metric names with Clicks, InvalidClicks, InvalidCost
    /// and InvalidCtr, and list no RCost, RImpression or RCpc.
    /// </summary>
    public class EInvalidClick
    {
        public const string ID = "id";
        public const string PlanID = "PlanID";
        public const string PlanName = "PlanName";
        public const string GroupID = "GroupID";
        public const string GroupName = "GroupName";
        public const string RDate = "RDate";
        public const string RType = "RType";
        public const string Clicks = "Clicks";
        public const string InvalidClicks = "InvalidClicks";
        public const string InvalidCost = "InvalidCost";
        public const string InvalidCtr = "InvalidCtr";
    }

    /// <summary>
    /// Besides the shared metrics, keyword rows add RAvgPosition and RmAvgPosition.
    /// </summary>
    public class EKeyword
    {
        public const string ID = "id";
        public const string PlanID = "PlanID";
        public const string PlanName = "PlanName";
        public const string GroupID = "GroupID";
        public const string GroupName = "GroupName";
        public const string KeywordID = "KeywordID";
        public const string KeywordName = "KeywordName";
        public const string RDate = "RDate";
        public const string RType = "RType";
        public const string RCost = "RCost";
        public const string RImpression = "RImpression";
        public const string RClick = "RClick";
        public const string RCtr = "RCtr";
        public const string RCpc = "RCpc";
        public const string RAvgPosition = "RAvgPosition";
        public const string RmAvgPosition = "RmAvgPosition";
    }

    public class EPlan
    {
        public const string ID = "id";
        public const string PlanID = "PlanID";
        public const string PlanName = "PlanName";
        public const string RDate = "RDate";
        public const string RType = "RType";
        public const string RCost = "RCost";
        public const string RImpression = "RImpression";
        public const string RClick = "RClick";
        public const string RCtr = "RCtr";
        public const string RCpc = "RCpc";
    }
    /// <summary>
    /// Quality rows carry Quality, MobileQuality and UpdateTime instead of RDate, RType or metrics,
    /// and list no ID column.
    /// </summary>
    public class EQuality
    {
        public const string KeywordID = "KeywordID";
        public const string KeywordName = "KeywordName";
        public const string PlanID = "PlanID";
        public const string PlanName = "PlanName";
        public const string GroupID = "GroupID";
        public const string GroupName = "GroupName";
        public const string Quality = "Quality";
        public const string MobileQuality = "MobileQuality";
        public const string UpdateTime = "UpdateTime";
    }
}
