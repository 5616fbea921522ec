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
    /// The column checks that BSeniorIosMultiSupremacy.CheckPara's CheckPara calls and no piece of this model
    /// holds (the first commit's stand in BSeniorIosMultiSupremacy.ValidPauseDefault, written for fields the model lacks),
    /// in the form of the tag text's.
    /// </summary>
    public partial class BSeniorIosMultiSupremacy
    {
        /// <summary>
        /// Checks the named columns (all that SeniorIosMultiSupremacyValidate checks when none are named)
        /// and returns the failing ones; a deleted or null row is not checked.
        /// </summary>
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorIosMultiSupremacy aItem, List<string> aColumns, bool aValidAll)
        {
            List<ValidResult> aResults = new List<ValidResult>();
            try
            {
                if (EditorConfig.IgnoreValidate == 1 || aItem == null || aItem.Tag == ETagType.Delete)
                {
                    return aResults;
                }
                if (aColumns == null || aColumns.Count == 0)
                {
                    aColumns = new List<string> { "Title", "DescText", "ShowUrl", "TargetUrl", "App1Desc", "App2Desc", "App3Desc", "More", "PicImg", "App1Name", "App2Name", "App3Name", "Pic1Img", "Pic2Img", "Pic3Img", "App1DownloadUrl", "App2DownloadUrl", "App3DownloadUrl" };
                }
                foreach (string aColumn in aColumns)
                {
                    var aProperty = typeof(MSeniorIosMultiSupremacy).GetProperty(aColumn);
                    if (aProperty == null)
                    {
                        continue;
                    }
                    ValidResult aResult = SeniorIosMultiSupremacyValidate.Validate(aKey, aProperty.GetValue(aItem), aColumn);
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
