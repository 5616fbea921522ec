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
    /// The column checks (ToValid) that the BSeniorHotspotGuide pieces call; the first commit's four-argument ToValid stands
    /// in BSeniorHotspotGuide.ValidPauseDefault, written for columns the model lacks; its two-argument form calls this one.
    /// </summary>
    public partial class BSeniorHotspotGuide
    {
        /// <summary>The columns SeniorHotspotGuideValidate checks, in the model's names.</summary>
        private static readonly List<string> ValidColumns = new List<string> { "Title", "DescText", "ShowUrl", "RegionURL", "H11", "H21", "H31", "SubpathText11", "SubpathText12", "SubpathText13", "SubpathText21", "SubpathText22", "SubpathText23", "SubpathText31", "SubpathText32", "SubpathText33", "RegionURL1", "RegionURL2", "RegionURL3", "PicImg" };

        /// <summary>
        /// Checks the named columns (all that SeniorHotspotGuideValidate checks when none are named) and returns
        /// the failing ones; a deleted or null row is not checked.
        /// </summary>
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorHotspotGuide aItem, List<string> aColumns, bool aValidAll = true)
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
                    System.Reflection.PropertyInfo aProperty = typeof(MSeniorHotspotGuide).GetProperty(aColumn);
                    if (aProperty == null)
                    {
                        continue;
                    }
                    object aValue = aProperty.GetValue(aItem);
                    ValidResult aResult = SeniorHotspotGuideValidate.Validate(aKey, aValue, aColumn);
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
