/*
 * Gathers string constants that give the column names of the region, area, city, day, fengwu and
 * sublink tables, so callers can name a column by symbol instead of as a literal. Every constant's
 * value equals its identifier, except ID, whose value is the lowercase "id". The region, city,
 * fengwu and sublink classes repeat the same metric names, RCost, RImpression, RClick, RCtr and
 * RCpc, next to RDate and RType, so those names are identical strings across the four tables.
 */
namespace Report.Model.ReportDB.TableColumn
{
    public class EAccountRegion
    {
        /// <summary>
        /// The value is lowercase "id", unlike the identifier, so a case-sensitive column lookup
        /// has to go through this constant rather than the spelled-out word "ID".
        /// </summary>
        public const string ID = "id";
        public const string RegionID = "RegionID";
        public const string RegionName = "RegionName";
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
    /// Only two names, Code and Name; this table has no ID, date or metric columns listed.
    /// </summary>
    public class EArea
    {
        public const string Code = "Code";
        public const string Name = "Name";
    }
    public class ECityReport
    {
        public const string ID = "id";
        public const string CityID = "CityID";
        public const string CityName = "CityName";
        public const string ProvinceName = "ProvinceName";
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
    /// Holds just RType and RDateTime, so its time column is RDateTime rather than the RDate used
    /// by the other classes here.
    /// </summary>
    public class EReportDay
    {
        public const string RType = "RType";
        public const string RDateTime = "RDateTime";
    }

    public class EFengwuRpt
    {
        public const string ID = "id";
        public const string FengwuId = "FengwuId";
        public const string FengwuType = "FengwuType";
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
    /// Sublink rows carry a Description column in place of a name column beside SublinkID.
    /// </summary>
    public class ESublinkRpt
    {
        public const string ID = "id";
        public const string SublinkID = "SublinkID";
        public const string Description = "Description";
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
}
