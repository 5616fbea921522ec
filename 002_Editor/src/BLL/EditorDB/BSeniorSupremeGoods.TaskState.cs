using System;
using System.Collections.Generic;
using Editor.BLL.Factory;
using Editor.Domain.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The state of the URL batch worker URLEditBatch (BSeniorSupremeGoods.EditWorkers), which URLEdit (.PasteAndEdits) sets and no
    /// piece declares: declared once, as URLEditBatch reads it, with its scope URLEditScope (the name .PasteAndEdits gives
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

            internal bool IsUpdateColumn(LocalStatusModel status)
            {
                return aData.Coloums.Contains(status.ColumnName);
            }

            internal bool IsClearedColumn(LocalStatusModel status)
            {
                return aData.Coloums.Contains(status.ColumnName);
            }
        }

        private sealed partial class URLEditBatch
        {
            public URLEditScope Scope;
            public bool _TaskResult;
            public List<string> _UpdateColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public DateTime _UpdateTime;
        }
    }
}
