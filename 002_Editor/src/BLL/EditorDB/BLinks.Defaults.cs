using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    public partial class BLinks
    {
        /// <summary>
        /// The links' key column, as BLinks.14's workers bind it on their update, default-tag and conflict commands.
        /// </summary>
        private const string JW_UUID = nameof(JW_Links.UUID);

        private sealed partial class ColumnPredicates
        {
            /// <summary>The one instance that BLinks.17's and BLinks.Word's workers filter the stored statuses with.</summary>
            internal static readonly ColumnPredicates Instance = new ColumnPredicates();
        }
    }
}
