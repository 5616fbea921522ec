using System.Collections.Generic;
using System.Linq;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorHolography
    {
        /// <summary>
        /// The state that ValidateColumnState.ValidateColumn (piece .ValidPauseStates) reads: the row checked, the results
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

        /// <summary>
        /// A row needs the check (piece .CommandDB's InvalidyzCommandDB) when it is not deleted and at least one of the
        /// columns named is one that ToValid checks (all, when none are named), as BSeniorAndroidDetail.IsNeedValid.
        /// </summary>
        private static bool VerSeniorHolography(MSeniorHolography aItem, List<string> aColumns)
        {
            return aItem != null && aItem.Tag != ETagType.Delete && (aColumns == null || aColumns.Count == 0 || aColumns.Any(ValidColumns.Contains));
        }

        /// <summary>
        /// The same for the check with the default address (InvalidczCommandDB); the task parameter narrows
        /// nothing here, as in BSeniorCard.IsInRange.
        /// </summary>
        private static bool VerSeniorHolography(MSeniorHolography aItem, List<string> aColumns, string aPara)
        {
            return VerSeniorHolography(aItem, aColumns);
        }
    }
}
