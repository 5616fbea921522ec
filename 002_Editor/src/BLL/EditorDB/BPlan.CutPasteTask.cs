using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    public partial class BPlan
    {
        /// <summary>
        /// 单剪切: the fields that ProcessCutPlans (BPlan.PasteTasks.cs) reads, set by the caller before the
        /// run as for CopyPasteTask; _UpdateColumns are the columns written when a cut plan is kept
        /// as a Deleted row.
        /// </summary>
        private sealed partial class CutPasteTask
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeNodeFactory _TreeAgent;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public SqlColumn[] _SelectColumns;
            public string[] _UpdateColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
        }
    }
}
