namespace Editor.BLL.EditorDB
{
    public partial class BLists
    {
        // The plan, group and report columns of the union and full selects, as BLists.4's readers name them
        // (the aliases the other entities' selects give: PName, PPause, ..., DReportAlias's report figures).
        private const string MListsPNameColumn = "PName";
        private const string MListsPPauseColumn = "PPause";
        private const string MListsGNameColumn = "GName";
        private const string MListsGPauseColumn = "GPause";
        private const string MListsPPlanOnlineStatusColumn = "PPlanOnlineStatus";
        private const string MListsGGroupOnlineStatusColumn = "GGroupOnlineStatus";
        private const string MListsRCtrColumn = DReportAlias.RCtr;
        private const string MListsRImpressionColumn = DReportAlias.RImpression;
        private const string MListsRClickColumn = DReportAlias.RClick;
        private const string MListsRCpcColumn = DReportAlias.RCpc;
        private const string MListsRCostColumn = DReportAlias.RCost;
    }
}
