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
    /// The column check (ToValid, four arguments) and the row filter IfNeedValid that BSeniorAndroidMulti.AppLibTasks calls; the
    /// first commit's 4-argument ToValid in BSeniorAndroidMulti.cs is under #if (its check reads columns no table
    /// holds: TagPackageName, Record, JW_* fields); IfNeedValid no piece holds.
    /// </summary>
    public partial class BSeniorAndroidMulti
    {
        /// <summary>The columns SeniorAndroidMultiValidate checks, in the model's names.</summary>
        private static readonly List<string> ValidColumns = new List<string> { "Title", "ShowUrl", "TargetUrl", "Appname1H1", "Pic1Img", "AndroiddownloadUrl1", "Appname2H1", "Pic2Img", "AndroiddownloadUrl2", "Appname3H1", "Pic3Img", "AndroiddownloadUrl3" };

        /// <summary>
        /// Checks the named columns (all that SeniorAndroidMultiValidate checks when none are named) and returns
        /// the failing ones; a deleted or null row is not checked.
        /// </summary>
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorAndroidMulti aItem, List<string> aColumns, bool aValidAll = true)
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
                    System.Reflection.PropertyInfo aProperty = typeof(MSeniorAndroidMulti).GetProperty(aColumn);
                    if (aProperty == null)
                    {
                        continue;
                    }
                    object aValue = aProperty.GetValue(aItem);
                    ValidResult aResult = SeniorAndroidMultiValidate.Validate(aKey, aValue, aColumn);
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
        /// A row needs a check when it is not deleted and one of the named columns is one ToValid checks (as
        /// BSeniorCard.IsInRange; the task parameter narrows nothing).
        /// </summary>
        private static bool IfNeedValid(MSeniorAndroidMulti aItem, List<string> aColumns, string aPara)
        {
            return aItem != null && aItem.Tag != ETagType.Delete && (aColumns == null || aColumns.Count == 0 || aColumns.Exists(ValidColumns.Contains));
        }
    }
}
