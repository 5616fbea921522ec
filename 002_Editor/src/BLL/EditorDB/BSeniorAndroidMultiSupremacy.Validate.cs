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
    /// The column check that BSeniorAndroidMultiSupremacy.PasteUrlReplace, .CheckPara, .BatchWorkers, .CopyEditReplace-.Template call (ToValid, four arguments; .QueryValidEdit holds the
    /// two-argument form); the first commit's four-argument ToValid stands in
    /// BSeniorAndroidMultiSupremacy.QueryValidEdit under #if, written for columns the model lacks.
    /// </summary>
    public partial class BSeniorAndroidMultiSupremacy
    {
        /// <summary>The columns SeniorAndroidMultiSupremacyValidate checks, in the model's names.</summary>
        private static readonly List<string> ValidColumns = new List<string> { "Title", "DescText", "ShowUrl", "TargetUrl", "App3Desc", "App2Desc", "App1Desc", "More", "PicImg", "App3Name", "App2Name", "App1Name", "Pic3Img", "Pic2Img", "Pic1Img", "App3DownloadUrl", "App2DownloadUrl", "App1DownloadUrl" };

        /// <summary>
        /// Checks the named columns (all that SeniorAndroidMultiSupremacyValidate checks when none are named) and returns
        /// the failing ones; a deleted or null row is not checked.
        /// </summary>
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorAndroidMultiSupremacy aItem, List<string> aColumns, bool aValidAll = true)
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
                    System.Reflection.PropertyInfo aProperty = typeof(MSeniorAndroidMultiSupremacy).GetProperty(aColumn);
                    if (aProperty == null)
                    {
                        continue;
                    }
                    object aValue = aProperty.GetValue(aItem);
                    ValidResult aResult = SeniorAndroidMultiSupremacyValidate.Validate(aKey, aValue, aColumn);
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
