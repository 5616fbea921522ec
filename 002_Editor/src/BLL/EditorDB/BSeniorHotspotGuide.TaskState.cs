using System;
using System.Collections.Generic;
using System.Linq;
using Editor.Domain.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorHotspotGuide
    {
        /// <summary>
        /// The task state that ResetColumnValueTask (piece .ColumnValueTasks) reads: declared once, as its uses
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

        /// <summary>
        /// The task state that DefaultUrlUpdateTask.TaskUpdate (piece .UpdateInsertDelete) reads: declared once, as its uses
        /// read it (the default address and the account parameter, the columns it reads, rewrites and checks,
        /// the tree agent, the progress).
        /// </summary>
        private sealed partial class DefaultUrlUpdateTask
        {
            public TaskCommand aCommand;
            public DBKey aKey;
            public DBHelper _DBHelper;
            public TreeEditStatusFactory _TreeStatus;
            public SqlColumn[] _SelectColumn;
            public string[] _UpdateColumn;
            public List<string> _ValidColumns;
            public string _DefaultUrl;
            public string _Para;
            public DateTime _UpdateTime;
            public bool _TaskResult;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
        }

        /// <summary>
        /// A row needs the check (piece .UpdateInsertDelete) when it is not deleted and at least one of the columns named is
        /// one that ToValid checks (all, when none are named), as BSeniorAndroidDetail.IsNeedValid.
        /// </summary>
        private static bool IfPara(MSeniorHotspotGuide aItem, List<string> aColumns)
        {
            return aItem != null && aItem.Tag != ETagType.Delete && (aColumns == null || aColumns.Count == 0 || aColumns.Any(ValidColumns.Contains));
        }

        /// <summary>
        /// The same for the default-address update; the task parameter narrows nothing here, as in
        /// BSeniorCard.IsInRange.
        /// </summary>
        private static bool IfPara(MSeniorHotspotGuide aItem, List<string> aColumns, string aPara)
        {
            return IfPara(aItem, aColumns);
        }

        /// <summary>
        /// The task state that UrlEditTask.Run (piece .UrlEditTask) reads: declared once, as its uses read it (the
        /// task, the database, the URL template, the columns it updates, the tree agent, the result and the
        /// progress).
        /// </summary>
        private sealed partial class UrlEditTask
        {
            public TaskCommand aComm;
            public DBKey aKey;
            public DBHelper _DBHelper;
            public MConditionTemplate aTemplate;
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
