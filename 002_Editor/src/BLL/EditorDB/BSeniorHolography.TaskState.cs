using System.Collections.Generic;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorHolography
    {
        /// <summary>
        /// The state that ValidateColumnState.ValidateColumn (piece .11) reads: the row checked, the results
        /// gathered, whether to check every column and the stop flag; declared once, as its uses read it.
        /// </summary>
        private sealed partial class ValidateColumnState
        {
            public DBKey aKey;
            public MSeniorHolography aItem;
            public bool aValidAll;
            public bool needBreak;
            public List<ValidResult> ValidationResultList;
        }
    }
}
