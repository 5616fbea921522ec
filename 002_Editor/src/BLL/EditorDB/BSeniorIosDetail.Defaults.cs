using Editor.BLL.Validate.Template;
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
    /// The column checks and the two tracking-parameter steps of UpdateTrackPara that
    /// BSeniorIosDetail.ImageTrackCheck calls (the first commit's four-argument ToValid stands guarded in
    /// BSeniorIosDetail.ValidPauseDefault, written for columns the model lacks; its two-argument form calls this one); the
    /// removal follows BLists' CleanUrlsInColumns, the addition is BSeniorIosDetail.ImageTrackCheck's CheckURLField.
    /// </summary>
    public partial class BSeniorIosDetail
    {
        /// <summary>
        /// Checks the named columns (all that SeniorIosDetailValidate checks when none are named) and
        /// returns the failing ones; a deleted or null row is not checked.
        /// </summary>
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorIosDetail aItem, List<string> aColumns, bool aValidAll)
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
                    aColumns = ValidColumns;
                }
                foreach (string aColumn in aColumns)
                {
                    var aProperty = typeof(MSeniorIosDetail).GetProperty(aColumn);
                    if (aProperty == null)
                    {
                        continue;
                    }
                    ValidResult aResult = SeniorIosDetailValidate.Validate(aKey, aProperty.GetValue(aItem), aColumn);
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
        private static void UpdatePCDomain(MSeniorIosDetail aModel, List<string> aColumns)
        {
            foreach (string aColumn in aColumns)
            {
                SetUrl(aModel, aColumn, aUrl => UrlParameterEditor.RemoveUrlParameter(aUrl));
            }
        }

        /// <summary>
        /// Adds the tracking parameter aPCPara to the address columns named in aColumns: .ImageTrackCheck's CheckURLField
        /// (TargetUrl, the one column UpdateTrackPara's caller names).
        /// </summary>
        private static void UpdatePCPara(MSeniorIosDetail aModel, List<string> aColumns, string aPCPara)
        {
            CheckURLField(aModel, aPCPara, aColumns);
        }

        private static void SetUrl(MSeniorIosDetail aModel, string aColumn, Func<string, URLEditResult> aEdit)
        {
            URLEditResult aResult;
            switch (aColumn)
            {
                case nameof(MSeniorIosDetail.TargetUrl):
                    aResult = aEdit(aModel.TargetUrl);
                    if (aResult.Result) aModel.TargetUrl = aResult.NewValue;
                    break;
                case nameof(MSeniorIosDetail.IosdownloadUrl):
                    aResult = aEdit(aModel.IosdownloadUrl);
                    if (aResult.Result) aModel.IosdownloadUrl = aResult.NewValue;
                    break;
            }
        }
    }
}
