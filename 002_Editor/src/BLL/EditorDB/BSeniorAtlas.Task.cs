using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// What BSeniorAtlas.WordEditWorkers reads and no piece holds: the replace worker ReplaceEditTask's state (its `State` inputs and its
    /// counters, in the form of .WordEditWorkers's InsertEditState/InsertEditTask); its row steps' names (CommonEdit, InsertEdit,
    /// DeleteEdit) call the first commit's row steps, .PasteUrlReplace's WordReplaceEditFun and .WordAndImageEdit's WordInsert and WordDelete.
    /// </summary>
    public partial class BSeniorAtlas
    {
        private sealed partial class ReplaceEditTask
        {
            public bool _TaskResult;
            public List<string> _UpdateColumns;
            public Regex _Regex;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public DateTime _UpdateTime;
            public ReplaceEditState State;
        }

        private sealed class ReplaceEditState
        {
            public TaskCommand aComm;
            public WordReplaceEditModel aData;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;
        }

        private static bool CommonEdit(MSeniorAtlas aSource, Regex aRegex, WordReplaceEditModel aModel)
        {
            return WordReplaceEditFun(aSource, aRegex, aModel);
        }

        private static bool InsertEdit(MSeniorAtlas aSource, WordInsertEditModel aModel)
        {
            return WordInsert(aSource, aModel);
        }

        private static bool DeleteEdit(MSeniorAtlas aSource, WordDeleteEditModel aModel)
        {
            return WordDelete(aSource, aModel);
        }
    }
}
