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
    /// The column checks and the two tracking-parameter steps of UpdateTrackPara
    /// that BSeniorTagText.CheckPara and .BatchContexts call and no piece holds (BSeniorTagText.ValidationAndEdits holds SetAddDefault and
    /// ToValid(aKey, aItem); its 4-argument ToValid, for columns the model lacks, is guarded there); the two steps follow
    /// BLists' CleanUrlsInColumns and ReplaceUrlsInColumns.
    /// </summary>
    public partial class BSeniorTagText
    {
        /// <summary>
        /// Checks the named columns (all that SeniorTagTextValidate checks when none are named) and
        /// returns the failing ones; a deleted or null row is not checked.
        /// </summary>
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorTagText aItem, List<string> aColumns, bool aValidAll)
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
                    aColumns = new List<string> { "Title", "DescText", "ShowUrl", "TargetUrl", "Tag1H1", "Tag2H1", "Tag3H1", "Text1", "Text2", "Text3", "ProUrl1", "ProUrl2", "ProUrl3", "PicImg" };
                }
                foreach (string aColumn in aColumns)
                {
                    var aProperty = typeof(MSeniorTagText).GetProperty(aColumn);
                    if (aProperty == null)
                    {
                        continue;
                    }
                    ValidResult aResult = SeniorTagTextValidate.Validate(aKey, aProperty.GetValue(aItem), aColumn);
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
        private static void UpdateLocalTrackPara(MSeniorTagText aModel, List<string> aColumns)
        {
            foreach (string aColumn in aColumns)
            {
                SetUrl(aModel, aColumn, aUrl => UrlParameterEditor.RemoveUrlParameter(aUrl));
            }
        }

        /// <summary>
        /// Adds the tracking parameter aPCPara to each address column named in aColumns: the first
        /// commit's URLEditColumns (BSeniorTagText.CheckPara).
        /// </summary>
        private static void UpdateConvTrackPara(MSeniorTagText aModel, List<string> aColumns, string aPCPara)
        {
            URLEditColumns(aModel, aPCPara, aColumns);
        }

        private static void SetUrl(MSeniorTagText aModel, string aColumn, Func<string, URLEditResult> aEdit)
        {
            URLEditResult aResult;
            switch (aColumn)
            {
                case nameof(MSeniorTagText.TargetUrl):
                    aResult = aEdit(aModel.TargetUrl);
                    if (aResult.Result) aModel.TargetUrl = aResult.NewValue;
                    break;
                case nameof(MSeniorTagText.ProUrl1):
                    aResult = aEdit(aModel.ProUrl1);
                    if (aResult.Result) aModel.ProUrl1 = aResult.NewValue;
                    break;
                case nameof(MSeniorTagText.ProUrl2):
                    aResult = aEdit(aModel.ProUrl2);
                    if (aResult.Result) aModel.ProUrl2 = aResult.NewValue;
                    break;
                case nameof(MSeniorTagText.ProUrl3):
                    aResult = aEdit(aModel.ProUrl3);
                    if (aResult.Result) aModel.ProUrl3 = aResult.NewValue;
                    break;
            }
        }
    }
}
