using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The state of BatchDeleteContext, whose worker DeleteBatch (BSeniorTagText.14) reads it and no
    /// piece declares it: declared once, as DeleteBatch reads it (the same set as BatchMoveContext's).
    /// </summary>
    public partial class BSeniorTagText
    {
        private sealed partial class BatchDeleteContext
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public SqlColumn[] _SelectColumns;
            public string[] _UpdateColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
        }
    }
}
