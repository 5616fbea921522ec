using System.Collections.Generic;
using Editor.BLL.Factory;
using Editor.Domain.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorHotspotGuide
    {
        // The instance state that .CopyBatchUpdate's copy and batch edits read: the account, the tracking parameter and the
        // columns it goes into, the grid index and tree marks of the rows written.
        private DBKey aKey;
        private List<string> _ValidColumns;
        private string _Para;
        private GridIndexFactory _GridAgent;
        private TreeEditStatusFactory _TreeStatus;
    }
}
