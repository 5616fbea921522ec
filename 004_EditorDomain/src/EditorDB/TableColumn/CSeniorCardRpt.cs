/*
 * Declares eight const strings that match their identifiers: ID, Click, Cost, Impression, Cpc,
 * Ctr, ReportDate and LastUpdateTime. The type has no state.
 */
namespace Editor.Domain.EditorDB.TableColumn
{
    public class CSeniorCardRpt
    {

        public const string ID = "ID";
        public const string Click = "Click";
        public const string Cost = "Cost";
        public const string Impression = "Impression";
        public const string Cpc = "Cpc";
        public const string Ctr = "Ctr";
        public const string ReportDate = "ReportDate";
        public const string LastUpdateTime = "LastUpdateTime";

        public CSeniorCardRpt()
        {}
    }
}
