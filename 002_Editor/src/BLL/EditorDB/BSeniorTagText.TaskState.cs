using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Generic;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The state of BatchDeleteContext, whose worker DeleteBatch (BSeniorTagText.BatchContexts) reads it and no
    /// piece declares it: declared once, as DeleteBatch reads it (the same set as BatchMoveContext's);
    /// likewise PauseUpdateWorker's (BSeniorTagText.UpdateWorkers), and CheckTargetUrl, the URL step that .UpdateWorkers's
    /// UrlValidateWorker calls under this name (the first commit's URLEditColumns).
    /// </summary>
    public partial class BSeniorTagText
    {
        private sealed partial class BatchDeleteContext
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public SqlColumn[] _SelectColumns;
            public string[] _UpdateColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
        }

        private sealed partial class PauseUpdateWorker
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public EPause aData;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public SqlColumn[] _SelectColumns;
            public string[] _UpdateColumns;
            public DateTime _UpdateTime;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
        }

        /// <summary>
        /// The URL step that .UpdateWorkers's UrlValidateWorker calls: the first commit's URLEditColumns (BSeniorTagText.CheckPara)
        /// adds aPara to each address column named in aColumns, true when one changed.
        /// </summary>
        private static bool CheckTargetUrl(MSeniorTagText aData, List<string> aColumns, string aPara)
        {
            return URLEditColumns(aData, aPara, aColumns);
        }
    }
}
