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
    /// The column check (four-argument ToValid) that the BSeniorDetail pieces (.TrackUrlAndPara, .BusUrlEdit) call; the first commit's stands in BSeniorDetail.cs, written over ValidContext/CommConst/FieldRealAttribute, which no part holds (it stays out); its two-argument ToValid builds there.
    /// </summary>
    public partial class BSeniorDetail
    {
        /// <summary>The columns SeniorDetailValidate checks, in the model's names.</summary>
        private static readonly List<string> ValidColumns = new List<string> { "Title", "DescText", "ShowUrl", "TargetUrl", "PicImg", "SubpathH11", "SubpathH1Des1", "SubpathH12", "SubpathH1Des2", "SubpathH13", "SubpathH1Des3", "SubpathUrl" };

        /// <summary>
        /// Checks the named columns (all that SeniorDetailValidate checks when none are named) and returns
        /// the failing ones; a deleted or null row is not checked.
        /// </summary>
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorDetail aItem, List<string> aColumns, bool aValidAll = true)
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
                    System.Reflection.PropertyInfo aProperty = typeof(MSeniorDetail).GetProperty(aColumn);
                    if (aProperty == null)
                    {
                        continue;
                    }
                    object aValue = aProperty.GetValue(aItem);
                    ValidResult aResult = SeniorDetailValidate.Validate(aKey, aValue, aColumn);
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
        /// Whether .UpdateAndValid's Update/ValidAll check and write a row (no piece holds it): a row is checked when it is not
        /// deleted and one of the named columns is one ToValid checks, as BSeniorGoodsWindow.IsNeedValid; the task
        /// parameter narrows nothing (no piece says what it holds).
        /// </summary>
        private static bool NeedValid(MSeniorDetail aItem, List<string> aColumns, string aPara = null)
        {
            return aItem != null && aItem.Tag != ETagType.Delete && (aColumns == null || aColumns.Count == 0 || aColumns.Exists(ValidColumns.Contains));
        }
    }
}
