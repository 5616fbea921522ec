using Editor.BLL.Validate.Template;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using System;
using System.Collections.Generic;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The 4-argument column check (ToValid) that the BSeniorGoodsCardSubChain pieces call; the first commit's, in
    /// BSeniorGoodsCardSubChain.ValidPauseDefault, checks a Status column and joined values through a checker framework no part holds (guarded there).
    /// </summary>
    public partial class BSeniorGoodsCardSubChain
    {
        /// <summary>The columns SeniorGoodsCardSubChainValidate checks, in the model's names.</summary>
        private static readonly List<string> ValidColumns = new List<string> { "Title", "ShowUrl", "TargetUrl", "ProTitle1", "ProH11", "ProText11", "ProH12", "ProText12", "ProPrice1", "ProUrl1", "ProTitle2", "ProH21", "ProText21", "ProH22", "ProText22", "ProPrice2", "ProUrl2", "ProPicImg1", "ProPicImg2" };

        /// <summary>
        /// Checks the named columns (all that SeniorGoodsCardSubChainValidate checks when none are named) and returns
        /// the failing ones; a deleted or null row is not checked.
        /// </summary>
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorGoodsCardSubChain aItem, List<string> aColumns, bool aValidAll = true)
        {
            List<ValidResult> aResults = new List<ValidResult>();
            try
            {
                if (EditorConfig.IgnoreValidate == 1 || aItem == null || aItem.Tag == ETagType.Delete)
                {
                    return aResults;
                }
                foreach (string aColumn in (aColumns == null || aColumns.Count == 0) ? ValidColumns : aColumns)
                {
                    if (!ValidColumns.Contains(aColumn))
                    {
                        continue;
                    }
                    System.Reflection.PropertyInfo aProperty = typeof(MSeniorGoodsCardSubChain).GetProperty(aColumn);
                    if (aProperty == null)
                    {
                        continue;
                    }
                    object aValue = aProperty.GetValue(aItem);
                    ValidResult aResult = SeniorGoodsCardSubChainValidate.Validate(aKey, aValue, aColumn);
                    if (aResult != null && aResult.IsError)
                    {
                        aResult.UUID = aItem.UUID;
                        aResult.ColumnName = aColumn;
                        aResults.Add(aResult);
                        if (!aValidAll)
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return aResults;
        }

        /// <summary>
        /// IsValid, which BSeniorGoodsCardSubChain.Check's check tasks call and no piece holds: a row is in the
        /// check's range when it is not deleted and at least one of the columns named is one that ToValid checks
        /// (all, when none are named), as BSeniorCard.IsInRange. The task parameter narrows nothing here.
        /// </summary>
        private static bool IsValid(MSeniorGoodsCardSubChain aItem, List<string> aColumns, string aPara = null)
        {
            return aItem != null && aItem.Tag != ETagType.Delete && (aColumns == null || aColumns.Count == 0 || aColumns.Exists(ValidColumns.Contains));
        }
    }
}
