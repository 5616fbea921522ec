using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using App.Logging;
using Editor.DalInterface.Basic;
using Editor.Domain.SQL.Model;
using Editor.Domain.Config;
using Editor.Domain.CommEnum;
using Pro.Common;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
namespace Editor.BLL.EditorDB
{
    public partial class BShortGuides
    {
        /// <summary>
        /// The shared state of one EditDelete3And4 task (BShortGuides.QuickEditContexts's UpdateGuides reads it; no piece declared it).
        /// </summary>
        private sealed partial class EditDelete3And4Context
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public List<string> _UpdateColumns;
            public DateTime _UpdateTime;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
        }
    }
}
