/*
 * Declares the shared report names ID, Click, Cost, Impression, Cpc, Ctr, ReportDate and
 * LastUpdateTime as const strings equal to their identifiers.
 */
namespace Editor.Domain.EditorDB.TableColumn
{
    public class CSeniorSupremeGoodsRpt
    {

        public const string ID = "ID";
        public const string Click = "Click";
        public const string Cost = "Cost";
        public const string Impression = "Impression";
        public const string Cpc = "Cpc";
        public const string Ctr = "Ctr";
        public const string ReportDate = "ReportDate";
        public const string LastUpdateTime = "LastUpdateTime";

        public CSeniorSupremeGoodsRpt()
        {}
    }
}
