using Editor.Bll.Validate.Template;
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
    /// The column checks (ToValid) that the BSeniorGolden pieces (.CheckPara, .BatchJobs, .EditByCondition) call; no piece holds them.
    /// </summary>
    public partial class BSeniorGolden
    {
        /// <summary>The columns SeniorGoldenValidate checks, in the model's names.</summary>
        private static readonly List<string> ValidColumns = new List<string> { "Title", "DescText", "PicImg", "ShowUrl", "TargetUrl", "H11", "H12", "H13", "SubpathText11", "SubpathText12", "SubpathText13", "SubpathText21", "SubpathText22", "SubpathText23", "SubpathText31", "SubpathText32", "SubpathText33", "SubpathUrl11", "SubpathUrl12", "SubpathUrl13", "SubpathUrl21", "SubpathUrl22", "SubpathUrl23", "SubpathUrl31", "SubpathUrl32", "SubpathUrl33" };

        public static List<ValidResult> ToValid(DBKey aKey, MSeniorGolden aItem)
        {
            return ToValid(aKey, aItem, null, true);
        }

        /// <summary>
        /// Checks the named columns (all that SeniorGoldenValidate checks when none are named) and returns
        /// the failing ones; a deleted or null row is not checked.
        /// </summary>
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorGolden aItem, List<string> aColumns, bool aValidAll = true)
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
                    System.Reflection.PropertyInfo aProperty = typeof(MSeniorGolden).GetProperty(aColumn);
                    if (aProperty == null)
                    {
                        continue;
                    }
                    object aValue = aProperty.GetValue(aItem);
                    ValidResult aResult = SeniorGoldenValidate.Validate(aKey, aValue, aColumn);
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
    }
}
