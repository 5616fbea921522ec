using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    public partial class BLinks
    {
        /// <summary>
        /// The links' key column, as BLinks.TagPauseWorkers's workers bind it on their update, default-tag and conflict commands.
        /// </summary>
        private const string JW_UUID = nameof(JW_Links.UUID);

        private sealed partial class ColumnPredicates
        {
            /// <summary>The one instance that BLinks.PasteEditWorkers's and BLinks.Word's workers filter the stored statuses with.</summary>
            internal static readonly ColumnPredicates Instance = new ColumnPredicates();
        }

        /// <summary>
        /// BLinks.TrackAddRestoreWorkers's DelTrackParaScope state (SyncLocalStatus reads it, BLinks.TrackParaAdd's DelTrackPara sets it), which no
        /// piece declares: as the other scopes' fields, with the cached status filters it fills on first use.
        /// </summary>
        private sealed partial class DelTrackParaScope
        {
            public Editor.Domain.Common.TaskCommand aCommand;
            public Editor.BLL.Factory.DBHelper _DBHelper;
            public Editor.Domain.Common.DBKey aKey;
            public Editor.BLL.Factory.TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public string[] _UpdateColumn;
            public System.Collections.Generic.List<string> _ValidColumns;
            public System.DateTime _UpdateTime;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public System.Predicate<Editor.Domain.Common.LocalStatusModel> CachedValidPredicate;
            public System.Predicate<Editor.Domain.Common.LocalStatusModel> CachedInvalidPredicate;
        }
    }
}
