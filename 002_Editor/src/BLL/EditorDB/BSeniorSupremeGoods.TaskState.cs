using System;
using System.Collections.Generic;
using Editor.BLL.Factory;
using Editor.Domain.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The state of the URL batch worker avf (BSeniorSupremeGoods.EditWorkers), which URLEdit (.PasteAndEdits) sets and no
    /// piece declares: declared once, as avf reads it, with its scope URLEditScope (the name .PasteAndEdits gives
    /// it); the scope's two status filters are those of .EditWorkers's WordReplaceContext.
    /// </summary>
    public partial class BSeniorSupremeGoods
    {
        private sealed class URLEditScope
        {
            public TaskCommand aComm;
            public URLEditModel aData;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;

            internal bool hza(LocalStatusModel status)
            {
                return aData.Coloums.Contains(status.ColumnName);
            }

            internal bool hzb(LocalStatusModel status)
            {
                return aData.Coloums.Contains(status.ColumnName);
            }
        }

        private sealed partial class avf
        {
            public URLEditScope hzc;
            public bool _TaskResult;
            public List<string> _UpdateColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public DateTime _UpdateTime;
        }
    }
}
