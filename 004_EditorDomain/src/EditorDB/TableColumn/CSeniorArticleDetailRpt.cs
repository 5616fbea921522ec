/*
 * Eight string constants equal to their identifiers, with the same report names as the other Rpt
 * classes: ID, Click, Cost, Impression, Cpc, Ctr, ReportDate and LastUpdateTime.
 */
namespace Editor.Domain.EditorDB.TableColumn
{
    public class CSeniorArticleDetailRpt
    {

        public const string ID = "ID";
        public const string Click = "Click";
        public const string Cost = "Cost";
        public const string Impression = "Impression";
        public const string Cpc = "Cpc";
        public const string Ctr = "Ctr";
        public const string ReportDate = "ReportDate";
        public const string LastUpdateTime = "LastUpdateTime";

        public CSeniorArticleDetailRpt()
        {}
    }
}
