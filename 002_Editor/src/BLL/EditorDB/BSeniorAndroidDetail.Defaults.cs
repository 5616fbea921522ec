using Editor.BLL.Validate.Template;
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
    /// The column checks that BSeniorAndroidDetail.TrackUrlCheckPara, .ValidCopyDeleteWorkers and .MoveCopyImport call (ToValid, IsNeedValid); the first
    /// commit's four-argument ToValid stands in BSeniorAndroidDetail.QueriesChecksEdits under #if, written for columns the model
    /// lacks (its two-argument form is in .QueriesChecksEdits).
    /// </summary>
    public partial class BSeniorAndroidDetail
    {
        /// <summary>The columns SeniorAndroidDetailValidate checks, in the model's names.</summary>
        private static readonly List<string> ValidColumns = new List<string> { "Title", "ShowUrl", "TargetUrl", "AppnameH1", "AppdescText", "AppTag1", "AppTag2", "AppLongDescText", "PicImg", "Pic1Img", "Pic2Img", "Pic3Img", "Pic4Img", "Pic5Img", "Pic6Img", "AndroiddownloadUrl" };

        /// <summary>
        /// Checks the named columns (all that SeniorAndroidDetailValidate checks when none are named) and
        /// returns the failing ones; a deleted or null row is not checked.
        /// </summary>
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorAndroidDetail aItem, List<string> aColumns, bool aValidAll)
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
                    System.Reflection.PropertyInfo aProperty = typeof(MSeniorAndroidDetail).GetProperty(aColumn);
                    if (aProperty == null)
                    {
                        continue;
                    }
                    object aValue = aProperty.GetValue(aItem);
                    ValidResult aResult = SeniorAndroidDetailValidate.Validate(aKey, aValue, aColumn);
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
        /// A row needs a check when it is not deleted and at least one of the columns named is one that
        /// ToValid checks.
        /// </summary>
        private static bool IsNeedValid(MSeniorAndroidDetail aItem, List<string> aColumns)
        {
            return aItem != null && aItem.Tag != ETagType.Delete && (aColumns == null || aColumns.Count == 0 || aColumns.Any(ValidColumns.Contains));
        }

        private sealed partial class UpdateColumnMatcher
        {
            /// <summary>The columns the update rewrites.</summary>
            internal string[] _UpdateColumn;
        }
    }
}
