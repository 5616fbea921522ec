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
    /// The column checks that BSeniorTagAbstract.BackupAndList's ToValid hands on to and no piece of this
    /// model holds (the first commit's stands in BSeniorTagAbstract.ValidationAndEdits, written for columns the model
    /// lacks: name, beizhu, Rate2, TargetType ...), in the form of the tag text's.
    /// </summary>
    public partial class BSeniorTagAbstract
    {
        /// <summary>
        /// Checks the named columns (all that SeniorTagAbstractValidate checks when none are named)
        /// and returns the failing ones; a deleted or null row is not checked.
        /// </summary>
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorTagAbstract aItem, List<string> aColumns, bool aValidAll)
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
                    aColumns = new List<string> { "Title", "DescText", "ShowUrl", "TargetUrl", "Tag1H1", "Tag2H1", "Text1", "Text2", "TargetUrl1", "TargetUrl2" };
                }
                foreach (string aColumn in aColumns)
                {
                    var aProperty = typeof(MSeniorTagAbstract).GetProperty(aColumn);
                    if (aProperty == null)
                    {
                        continue;
                    }
                    ValidResult aResult = SeniorTagAbstractValidate.Validate(aKey, aProperty.GetValue(aItem), aColumn);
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
