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
    /// The column check ToValid(aKey, item, columns, validAll) that BSeniorHolography.4's ToValid(aKey, item) and the
    /// other pieces call; the first commit's copy stands in BSeniorHolography.5, written for columns the model lacks.
    /// </summary>
    public partial class BSeniorHolography
    {
        /// <summary>The columns SeniorHolographyValidate checks, in the model's names.</summary>
        private static readonly List<string> ValidColumns = new List<string> { "Title", "ShowUrl", "TargetUrl", "Price", "Attribute2", "Text2", "Attribute3", "Text3", "ProUrl", "PicImg" };

        /// <summary>
        /// Checks the named columns (all that SeniorHolographyValidate checks when none are named) and returns
        /// the failing ones; a deleted or null row is not checked.
        /// </summary>
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorHolography aItem, List<string> aColumns, bool aValidAll = true)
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
                    System.Reflection.PropertyInfo aProperty = typeof(MSeniorHolography).GetProperty(aColumn);
                    if (aProperty == null)
                    {
                        continue;
                    }
                    object aValue = aProperty.GetValue(aItem);
                    ValidResult aResult = SeniorHolographyValidate.Validate(aKey, aValue, aColumn);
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
