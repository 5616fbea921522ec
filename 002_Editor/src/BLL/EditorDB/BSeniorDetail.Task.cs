using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorDetail
    {
        /// <summary>
        /// The per-batch state that BSeniorDetail.EditBatches's EditBatch.Run reads and no piece declares, declared once as its
        /// uses read it (the same fields as the EditKeepStatusBatch beside it, with the shared edit state in Owner).
        /// </summary>
        private sealed partial class EditBatch
        {
            public bool _TaskResult;
            public List<string> _UpdateColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public DateTime _UpdateTime;
            public EditKeepStatusState Owner;
        }

        /// <summary>
        /// 统一文字编辑, which both batches of BSeniorDetail.EditBatches call (one under the name MatchCellContent, pointed
        /// here): the first commit's row step WordEdit (.TrackUrlAndPara).
        /// </summary>
        private static bool CellContentMatch(MSeniorDetail aModel, WordCommonEditModel aData)
        {
            return WordEdit(aModel, aData);
        }
    }
}
