using Editor.Bll.Validate.Template;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using System;
using System.Collections.Generic;
using UrlParameterEditing;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The column checks (the first commit's, in .QueriesAndValidation, are over Name/ReferSource columns the table lacks) and the
    /// two tracking-parameter steps of UpdateTrackPara that BSeniorPanorama.CheckPara calls: the removal, which no piece holds
    /// (as BLists' CleanUrlsInColumns), and the addition, the first commit's Replace (BSeniorPanorama.CheckPara).
    /// </summary>
    public partial class BSeniorPanorama
    {
        /// <summary>
        /// Checks the named columns (all that SeniorPanoramaValidate checks when none are named) and
        /// returns the failing ones; a deleted or null row is not checked.
        /// </summary>
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorPanorama aItem, List<string> aColumns, bool aValidAll)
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
                    aColumns = new List<string> { "Title", "DescText", "ShowUrl", "TargetUrl", "PicImg" };
                }
                foreach (string aColumn in aColumns)
                {
                    var aProperty = typeof(MSeniorPanorama).GetProperty(aColumn);
                    if (aProperty == null)
                    {
                        continue;
                    }
                    ValidResult aResult = SeniorPanoramaValidate.Validate(aKey, aProperty.GetValue(aItem), aColumn);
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
        /// Removes the tracking parameter from each address column named in aColumns.
        /// </summary>
        private static void LocalPara(MSeniorPanorama aModel, List<string> aColumns)
        {
            foreach (string aColumn in aColumns)
            {
                SetUrl(aModel, aColumn, aUrl => UrlParameterEditor.RemoveUrlParameter(aUrl));
            }
        }

        /// <summary>
        /// Adds the tracking parameter aPCPara: the first commit's Replace (BSeniorPanorama.CheckPara, CheckPara's row step).
        /// </summary>
        private static void TrackPara(MSeniorPanorama aModel, List<string> aColumns, string aPCPara)
        {
            Replace(aModel, aPCPara, aColumns);
        }

        private static void SetUrl(MSeniorPanorama aModel, string aColumn, Func<string, URLEditResult> aEdit)
        {
            URLEditResult aResult;
            switch (aColumn)
            {
                case nameof(MSeniorPanorama.TargetUrl):
                    aResult = aEdit(aModel.TargetUrl);
                    if (aResult.Result) aModel.TargetUrl = aResult.NewValue;
                    break;
            }
        }
    }
}
