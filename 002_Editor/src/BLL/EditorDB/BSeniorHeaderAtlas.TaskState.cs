using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorHeaderAtlas
    {
        /// <summary>
        /// The task state that ColumnUpdateWorker.UpdateColumnData (piece .ColumnValidTasks) reads: the column it writes (aColumn) and its
        /// value (aData), the error entry it sets for ValidColumn (_ErrorModel, none to clear it), the two cached
        /// match predicates, and the task, columns, tree agent and progress; declared once, as its uses read it.
        /// </summary>
        private sealed partial class ColumnUpdateWorker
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

        /// <summary>
        /// A row needs the check (piece .ColumnValidTasks) when it is not deleted and at least one of the columns named is
        /// one that ToValid checks (all, when none are named), as BSeniorAndroidDetail.IsNeedValid.
        /// </summary>
        private static bool IsNeedValid(MSeniorHeaderAtlas aItem, List<string> aColumns)
        {
            return aItem != null && aItem.Tag != ETagType.Delete && (aColumns == null || aColumns.Count == 0 || aColumns.Any(ValidColumns.Contains));
        }

        /// <summary>
        /// The same for the check with the default address; the task parameter narrows nothing here, as in
        /// BSeniorCard.IsInRange.
        /// </summary>
        private static bool IsNeedTrackParaValid(MSeniorHeaderAtlas aItem, List<string> aColumns, string aPara)
        {
            return IsNeedValid(aItem, aColumns);
        }

        /// <summary>
        /// The run state that the instance workers of piece .UuidTasks (ExportGroupUUID, DeleteUUID, RestoreUUID,
        /// DeleteReAddUUID) share through the instance: the result flag, the grid and tree agents, the groups
        /// touched and the progress; declared once, as their uses read it.
        /// </summary>
        private bool _TaskResult;
        private GridIndexFactory _GridAgent;
        private TreeEditStatusFactory _TreeStatus;
        private ConcurrentDictionary<long, long> _ParentDic;
        private int _TaskCurrentCount;
        private int _TaskTotalCount;
    }
}
