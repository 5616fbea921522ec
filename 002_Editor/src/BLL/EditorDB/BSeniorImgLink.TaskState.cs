using System;
using System.Collections.Generic;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorImgLink
    {
        /// <summary>
        /// The task state that UrlValidTask.Valid (piece .TaskRuns) reads: declared once, as its uses read it (the
        /// task, the database, the default address and the account parameter, the columns it reads, rewrites
        /// and checks, the tree agent, the progress).
        /// </summary>
        private sealed partial class UrlValidTask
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
        /// A row needs the check (piece .TaskRuns) when it is not deleted; ToValid then checks the columns named.
        /// </summary>
        private static bool NeedValid(MSeniorImgLink aItem, List<string> aColumns)
        {
            return aItem != null && aItem.Tag != ETagType.Delete;
        }

        /// <summary>
        /// The same for the address check; the task parameter narrows nothing here, as in BSeniorCard.IsInRange.
        /// </summary>
        private static bool NeedValidUrl(MSeniorImgLink aItem, List<string> aColumns, string aPara)
        {
            return NeedValid(aItem, aColumns);
        }
    }
}
