namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The aliases of the report figures in the grids' full selects (RClick, RImpression, RCost, RCtr, RCpc), as
    /// BMobileShortSublinks.BackupAndList reads them and the data access's GetSelectFullCommand names them.
    /// </summary>
    public static class DReportAlias
    {
        public const string RClick = "RClick";
        public const string RImpression = "RImpression";
        public const string RCost = "RCost";
        public const string RCtr = "RCtr";
        public const string RCpc = "RCpc";
    }
}
