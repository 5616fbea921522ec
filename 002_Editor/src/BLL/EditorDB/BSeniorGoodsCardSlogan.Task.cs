using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Generic;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorGoodsCardSlogan
    {
        /// <summary>
        /// The state that BSeniorGoodsCardSlogan.BatchContexts's ValidBatchTask reads and no piece declares, declared once as its
        /// uses read it (the other batch contexts of .BatchContexts declare theirs).
        /// </summary>
        private sealed partial class ValidBatchContext
        {
            public TaskCommand aCommand;
            public DBKey aKey;
            public DBHelper _DBHelper;
            public TreeEditStatusFactory _TreeStatus;
            public SqlColumn[] _SelectColumn;
            public string[] _UpdateColumn;
            public List<string> _ValidColumns;
            public DateTime _UpdateTime;
            public bool _TaskResult;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
        }

        /// <summary>
        /// IsNeedValid, which .BatchContexts's check batch calls and no piece holds: a row is checked when it is not deleted and
        /// at least one of the columns named is one that ToValid checks (all, when none are named), as
        /// BSeniorCard.IsInRange.
        /// </summary>
        private static bool IsNeedValid(MSeniorGoodsCardSlogan aItem, List<string> aColumns)
        {
            return aItem != null && aItem.Tag != ETagType.Delete && (aColumns == null || aColumns.Count == 0 || aColumns.Exists(ValidColumns.Contains));
        }
    }
}
