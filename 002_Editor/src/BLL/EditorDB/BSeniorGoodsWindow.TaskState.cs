using System;
using System.Collections.Generic;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorGoodsWindow
    {
        /// <summary>
        /// The task state that ReAddTaskState.ReAdd (piece .MoveCopyImport) reads: declared once, as its uses read it
        /// (the task, the database, the columns it reads and updates, the grid and tree agents, the progress).
        /// </summary>
        private sealed partial class ReAddTaskState
        {
            public TaskCommand aComm;
            public DBKey aKey;
            public DBHelper _DBHelper;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public SqlColumn[] _SelectColumns;
            public string[] _UpdateColumns;
            public bool _TaskResult;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
        }

        /// <summary>
        /// The task state that BatModifyColumnState.ModifyBatch (piece .BatchStates) reads: the column it writes
        /// (aColumn) and its value (aData), the error entry it sets for ValidColumn (_ErrorModel, none to
        /// clear it), the two cached match predicates, and the task, columns, tree agent and progress.
        /// </summary>
        private sealed partial class BatModifyColumnState
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public TreeEditStatusFactory _TreeStatus;
            public SqlColumn[] _SelectColumns;
            public List<string> _UpdateColumns;
            public string aColumn;
            public string aData;
            public string ValidColumn;
            public LocalStatusModel _ErrorModel;
            public Predicate<LocalStatusModel> _ValidColumnFilter;
            public Predicate<LocalStatusModel> _ClearColumnFilter;
            public DateTime _UpdateTime;
            public bool _TaskResult;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
        }
    }
}
