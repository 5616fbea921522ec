using System;
using System.Collections.Generic;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 关键词: the task state that BKeyword.BatchUpdateContext's tracking worker (BatchUpdateContext.ProcessKeywordUpdates)
    /// reads, shared by every batch of one edit.
    /// </summary>
    public partial class BKeyword
    {
        private sealed partial class BatchUpdateContext
        {
            public TaskCommand aComm;
            public DBKey aKey;
            public MConditionTemplate aTemplate;
            public DBHelper _DBHelper;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;
            public List<string> _UpdateColumns;
            public DateTime _UpdateTime;
            public bool _TaskResult;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
        }
    }
}
