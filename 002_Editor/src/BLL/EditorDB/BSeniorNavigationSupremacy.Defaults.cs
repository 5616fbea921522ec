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
    /// The column checks that BSeniorNavigationSupremacy.CheckPara's CheckPara and .ApplyUrlTemplate's tracking worker call and no piece of this model
    /// holds (the first commit's stands in BSeniorNavigationSupremacy.QueriesAndValidation, written for fields the model lacks: Direction, CrmGroup, KeywordPrice ...),
    /// in the form of the tag text's.
    /// </summary>
    public partial class BSeniorNavigationSupremacy
    {
        /// <summary>
        /// Checks the named columns (all that SeniorNavigationSupremacyValidate checks when none are named)
        /// and returns the failing ones; a deleted or null row is not checked.
        /// </summary>
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorNavigationSupremacy aItem, List<string> aColumns, bool aValidAll)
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
                    aColumns = new List<string> { "Title", "DescText", "ShowUrl", "TargetUrl", "PicImg1Title", "PicImg2Title", "PicImg3Title", "H11", "H12", "H13", "H14", "H21", "H22", "H23", "H24", "TargetUrl1", "TargetUrl2", "More", "Pic1Img", "Pic2Img", "Pic3Img", "Pic4Img" };
                }
                foreach (string aColumn in aColumns)
                {
                    var aProperty = typeof(MSeniorNavigationSupremacy).GetProperty(aColumn);
                    if (aProperty == null)
                    {
                        continue;
                    }
                    ValidResult aResult = SeniorNavigationSupremacyValidate.Validate(aKey, aProperty.GetValue(aItem), aColumn);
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
