using Editor.Bll.Validate.Template;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using System;
using System.Linq;
using System.Collections.Generic;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The 4-argument column check (ToValid) that the BSeniorGoodsWindow pieces call; the first commit's, in
    /// BSeniorGoodsWindow.ValidPauseDefault, names its columns by hidden-number constants no part holds and checks nothing (guarded there),
    /// so it hands on to the check that .ValidateAndFix's Validate holds.
    /// </summary>
    public partial class BSeniorGoodsWindow
    {
        /// <summary>The columns SeniorGoodsWindowValidate checks, in the model's names.</summary>
        private static readonly List<string> ValidColumns = new List<string> { "Title", "ShowUrl", "TargetUrl", "Goods1Title", "Goods1Text", "Goods1Url", "Goods1Pic", "Goods2Title", "Goods2Text", "Goods2Url", "Goods2Pic", "Goods3Title", "Goods3Text", "Goods3Url", "Goods3Pic", "Goods4Title", "Goods4Text", "Goods4Url", "Goods4Pic" };

        /// <summary>
        /// The 4-argument ToValid that the pieces call, over the first commit's column check (BSeniorGoodsWindow.ValidateAndFix's
        /// Validate): every error of the named columns (of all checked columns when none are named); a deleted or
        /// null row is not checked.
        /// </summary>
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorGoodsWindow aItem, List<string> aColumns, bool aValidAll = true)
        {
            List<ValidResult> aResults = new List<ValidResult>();
            if (EditorConfig.IgnoreValidate == 1 || aItem == null || aItem.Tag == ETagType.Delete)
            {
                return aResults;
            }
            if (aColumns == null || aColumns.Count == 0 || !aValidAll)
            {
                return Validate(aKey, aItem, aColumns == null || aColumns.Count == 0, aColumns?.ToArray());
            }
            foreach (string aColumn in aColumns)
            {
                aResults.AddRange(Validate(aKey, aItem, false, new[] { aColumn }));
            }
            return aResults;
        }

        /// <summary>
        /// A row needs the check (BSeniorGoodsWindow.BatchStates) when it is not deleted and at least one of the columns
        /// named is one that ToValid checks (all, when none are named); the task parameter narrows nothing here,
        /// as in BSeniorCard.IsInRange.
        /// </summary>
        private static bool IsNeedValid(MSeniorGoodsWindow aItem, List<string> aColumns, string aPara)
        {
            return aItem != null && aItem.Tag != ETagType.Delete && (aColumns == null || aColumns.Count == 0 || aColumns.Any(ValidColumns.Contains));
        }

        /// <summary>
        /// 更新为默认值, one batch of .ValidPauseDefault's UpdateDefaultTag: the first commit's DealWithConflictUuid (.ValidateAndFix) runs the
        /// table's default-tag command over the batch.
        /// </summary>
        private static void UpdateDefaultTag_Thread(System.Data.Common.DbConnection aConn, List<long> aIndexs)
        {
            DealWithConflictUuid(aConn, aIndexs);
        }
    }
}
