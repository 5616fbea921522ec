namespace Editor.BLL.EditorDB
{
    public partial class BShortGuides
    {
        /// <summary>
        /// The column that Update and Delete by index filter on: the short guide's UUID
        /// </summary>
        public const string NSortIndex = "UUID";

        /// <summary>
        /// The plan's columns in the union and full selects, as BShortGuides.QueriesAndValidation's readers name them.
        /// </summary>
        private static class JW_PlanAlias
        {
            public const string PName = "PName";
            public const string PPause = "PPause";
            public const string PPlanOnlineStatus = "PPlanOnlineStatus";
        }

        /// <summary>
        /// The group's columns in the union and full selects, as BShortGuides.QueriesAndValidation's readers name them.
        /// </summary>
        private static class JW_GroupProAlias
        {
            public const string GName = "GName";
            public const string GPause = "GPause";
            public const string GGroupOnlineStatus = "GGroupOnlineStatus";
        }

        /// <summary>
        /// The report figures in the full select (the aliases DReportAlias names).
        /// </summary>
        private static class RField
        {
            public const string Ctr = DReportAlias.RCtr;
            public const string Impression = DReportAlias.RImpression;
            public const string Click = DReportAlias.RClick;
            public const string Cpc = DReportAlias.RCpc;
            public const string Cost = DReportAlias.RCost;
        }
    }
}
