/*
 * Declares the same eight report names as CSeniorAndroidDetailRpt: ID, the five figures Click,
 * Cost, Impression, Cpc and Ctr, then ReportDate and LastUpdateTime. Each value equals its
 * identifier.
 */
namespace Editor.Domain.EditorDB.TableColumn
{
    public class CSeniorAndroidMultiSupremacyRpt
    {

        public const string ID = "ID";
        public const string Click = "Click";
        public const string Cost = "Cost";
        public const string Impression = "Impression";
        public const string Cpc = "Cpc";
        public const string Ctr = "Ctr";
        public const string ReportDate = "ReportDate";
        public const string LastUpdateTime = "LastUpdateTime";

        public CSeniorAndroidMultiSupremacyRpt()
        {}
    }
}
