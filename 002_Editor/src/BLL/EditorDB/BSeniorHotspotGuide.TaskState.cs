using System;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorHotspotGuide
    {
        /// <summary>
        /// The task state that ResetColumnValueTask (piece .14) reads: declared once, as its uses
        /// read it (the pause value it writes, the columns it reads and updates, the progress).
        /// </summary>
        private sealed partial class ResetColumnValueTask
        {
            public TaskCommand aComm;
            public EPause aData;
            public DBHelper _DBHelper;
            public TreeEditStatusFactory _TreeStatus;
            public SqlColumn[] _SelectColumns;
            public string[] _UpdateColumns;
            public DateTime _UpdateTime;
            public bool _TaskResult;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
        }
    }
}
