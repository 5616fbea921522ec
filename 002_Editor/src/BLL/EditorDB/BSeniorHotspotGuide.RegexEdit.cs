using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Error;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The state of BSeniorHotspotGuide.WordEditTasks's RegexEditTask, which no piece declares: the
    /// run's fields, as its WordInsertEditTask/WordDeleteEditTask hold them, and its context `_Context` (as
    /// WordInsertEditContext, over the word-replace settings; _ReplaceStatusMatch/_ClearStatusMatch cache the status predicates IsReplacedColumn/IsClearedColumn).
    /// </summary>
    public partial class BSeniorHotspotGuide
    {
        private sealed partial class RegexEditTask
        {
            public bool _TaskResult;
            public List<string> _UpdateColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public DateTime _UpdateTime;
            public Regex _Regex;
            public RegexEditContext _Context;
        }

        private sealed class RegexEditContext
        {
            public TaskCommand aComm;
            public WordReplaceEditModel aData;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;
            public Predicate<LocalStatusModel> _ReplaceStatusMatch;
            public Predicate<LocalStatusModel> _ClearStatusMatch;

            internal bool IsReplacedColumn(LocalStatusModel e)
            {
                return aData.Coloums.Contains(e.ColumnName);
            }

            internal bool IsClearedColumn(LocalStatusModel e)
            {
                return aData.Coloums.Contains(e.ColumnName);
            }
        }
    }
}
