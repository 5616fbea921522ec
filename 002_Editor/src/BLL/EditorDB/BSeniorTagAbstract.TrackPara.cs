using System;
using System.Collections.Generic;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using UrlParameterEditing;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The two steps of UpdateTrackPara (piece .10) that no piece holds: UpdateStatus removes the
    /// tracking parameter from each address column named, ConvertTrackURL adds the conversion
    /// parameter to each, in the form of the tag text's (BLists.CleanUrlsInColumns / ReplaceUrlsInColumns).
    /// </summary>
    public partial class BSeniorTagAbstract
    {
        private static void UpdateStatus(MSeniorTagAbstract aModel, List<string> aColumns)
        {
            foreach (string aColumn in aColumns)
            {
                SetUrl(aModel, aColumn, aUrl => UrlParameterEditor.RemoveUrlParameter(aUrl));
            }
        }

        private static void ConvertTrackURL(MSeniorTagAbstract aModel, List<string> aColumns, string aPCPara)
        {
            foreach (string aColumn in aColumns)
            {
                SetUrl(aModel, aColumn, aUrl => UrlParameterEditor.AddUrlParameter(aUrl, aPCPara));
            }
        }

        private static void SetUrl(MSeniorTagAbstract aModel, string aColumn, Func<string, URLEditResult> aEdit)
        {
            URLEditResult aResult;
            switch (aColumn)
            {
                case nameof(MSeniorTagAbstract.TargetUrl):
                    aResult = aEdit(aModel.TargetUrl);
                    if (aResult.Result) aModel.TargetUrl = aResult.NewValue;
                    break;
                case nameof(MSeniorTagAbstract.TargetUrl1):
                    aResult = aEdit(aModel.TargetUrl1);
                    if (aResult.Result) aModel.TargetUrl1 = aResult.NewValue;
                    break;
                case nameof(MSeniorTagAbstract.TargetUrl2):
                    aResult = aEdit(aModel.TargetUrl2);
                    if (aResult.Result) aModel.TargetUrl2 = aResult.NewValue;
                    break;
            }
        }
    }
}
