using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using System;
using System.Collections.Generic;
using UrlParameterEditing;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The two tracking-parameter steps of UpdateTrackPara (BSeniorIosMulti.CheckParaAndDal): the removal, which no piece
    /// holds, in the form of BLists' CleanUrlsInColumns; the addition, the first commit's EumpPara.
    /// </summary>
    public partial class BSeniorIosMulti
    {
        /// <summary>
        /// Removes the tracking parameter from each address column named in aColumns.
        /// </summary>
        private static void InjectionEffect(MSeniorIosMulti aModel, List<string> aColumns)
        {
            foreach (string aColumn in aColumns)
            {
                SetUrl(aModel, aColumn, aUrl => UrlParameterEditor.RemoveUrlParameter(aUrl));
            }
        }

        /// <summary>
        /// Adds the tracking parameter aPCPara: the first commit's add step of this kind, EumpPara (BSeniorIosMulti.CheckParaAndDal),
        /// which edits TargetUrl, the one address its own pass (CheckPara) adds the parameter to.
        /// </summary>
        private static void ReplaceTrack(MSeniorIosMulti aModel, List<string> aColumns, string aPCPara)
        {
            EumpPara(aModel, aPCPara, aColumns);
        }

        private static void SetUrl(MSeniorIosMulti aModel, string aColumn, Func<string, URLEditResult> aEdit)
        {
            URLEditResult aResult;
            switch (aColumn)
            {
                case nameof(MSeniorIosMulti.TargetUrl):
                    aResult = aEdit(aModel.TargetUrl);
                    if (aResult.Result) aModel.TargetUrl = aResult.NewValue;
                    break;
                case nameof(MSeniorIosMulti.IosdownloadUrl1):
                    aResult = aEdit(aModel.IosdownloadUrl1);
                    if (aResult.Result) aModel.IosdownloadUrl1 = aResult.NewValue;
                    break;
                case nameof(MSeniorIosMulti.IosdownloadUrl2):
                    aResult = aEdit(aModel.IosdownloadUrl2);
                    if (aResult.Result) aModel.IosdownloadUrl2 = aResult.NewValue;
                    break;
                case nameof(MSeniorIosMulti.IosdownloadUrl3):
                    aResult = aEdit(aModel.IosdownloadUrl3);
                    if (aResult.Result) aModel.IosdownloadUrl3 = aResult.NewValue;
                    break;
            }
        }
    }
}
