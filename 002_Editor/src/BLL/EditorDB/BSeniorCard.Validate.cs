using Editor.Bll.Validate.Template;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The column checks that BSeniorCard.UrlAndImageEdit, .CheckPara-.UpdateStatusTask and the batch pieces call (ToValid, IsInRange); the first commit's 4-argument ToValid
    /// in BSeniorCard.ValidAndBatchEdits is written for columns the model lacks (guarded there); its ToValid(aKey, aItem) calls this one.
    /// </summary>
    public partial class BSeniorCard
    {
        /// <summary>The columns SeniorCardValidate checks, in the model's names.</summary>
        private static readonly List<string> ValidColumns = new List<string> { "Title", "DescText", "ShowUrl", "TargetUrl", "ProTitle1", "ProDesc1", "ProPrice1", "ProUrl1", "ProPicImg1", "ProTitle2", "ProDesc2", "ProPrice2", "ProUrl2" };

        /// <summary>
        /// Checks the named columns (all that SeniorCardValidate checks when none are named) and returns
        /// the failing ones; a deleted or null row is not checked.
        /// </summary>
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorCard aItem, List<string> aColumns, bool aValidAll = true)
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
                    System.Reflection.PropertyInfo aProperty = typeof(MSeniorCard).GetProperty(aColumn);
                    if (aProperty == null)
                    {
                        continue;
                    }
                    object aValue = aProperty.GetValue(aItem);
                    ValidResult aResult = SeniorCardValidate.Validate(aKey, aValue, aColumn);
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
        /// A card is in the check's range when it is not deleted and at least one of the columns named is
        /// one that ToValid checks (all, when none are named). The task parameter narrows nothing here.
        /// </summary>
        private static bool IsInRange(MSeniorCard aItem, List<string> aColumns, string aPara)
        {
            return aItem != null && aItem.Tag != ETagType.Delete && (aColumns == null || aColumns.Count == 0 || aColumns.Any(ValidColumns.Contains));
        }
    }
}
