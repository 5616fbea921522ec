using System;
using System.Collections.Generic;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using UrlParameterEditing;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The two steps of UpdateTrackPara (piece .TrackUrlAndPara): _SetTrackColumns removes the tracking parameter from
    /// each address column named (no piece holds it; in the form of the tag abstract's, BSeniorTagAbstract.TrackPara),
    /// _SetConvPara adds the conversion parameter to each through the first commit's row step _FixedPara (BSeniorBanner.TrackUrlAndPara).
    /// </summary>
    public partial class BSeniorBanner
    {
        private static void _SetTrackColumns(MSeniorBanner aModel, List<string> aColumns)
        {
            foreach (string aColumn in aColumns)
            {
                SetTrackUrl(aModel, aColumn, aUrl => UrlParameterEditor.RemoveUrlParameter(aUrl));
            }
        }

        private static void _SetConvPara(MSeniorBanner aModel, List<string> aColumns, string aPCPara)
        {
            _FixedPara(aModel, aPCPara, aColumns);
        }

        private static bool SetTrackUrl(MSeniorBanner aModel, string aColumn, Func<string, URLEditResult> aEdit)
        {
            URLEditResult aResult = new URLEditResult();
            switch (aColumn)
            {
                case nameof(MSeniorBanner.TargetUrl):
                    aResult = aEdit(aModel.TargetUrl);
                    if (aResult.Result) aModel.TargetUrl = aResult.NewValue;
                    break;
                case nameof(MSeniorBanner.SubpathUrl1):
                    aResult = aEdit(aModel.SubpathUrl1);
                    if (aResult.Result) aModel.SubpathUrl1 = aResult.NewValue;
                    break;
                case nameof(MSeniorBanner.SubpathUrl2):
                    aResult = aEdit(aModel.SubpathUrl2);
                    if (aResult.Result) aModel.SubpathUrl2 = aResult.NewValue;
                    break;
                case nameof(MSeniorBanner.SubpathUrl3):
                    aResult = aEdit(aModel.SubpathUrl3);
                    if (aResult.Result) aModel.SubpathUrl3 = aResult.NewValue;
                    break;
            }
            return aResult.Result;
        }

        /// <summary>
        /// The row step of .BatchWorkers's DelTrackParaTask.ValidTask (the tracking parameter removed from each named address column; true
        /// when one changed), which no piece holds: over SetTrackUrl, as _SetTrackColumns.
        /// </summary>
        private static bool RemoveTrackParaFromColumns(MSeniorBanner aModel, List<string> aColumns)
        {
            bool aChanged = false;
            foreach (string aColumn in aColumns)
            {
                aChanged |= SetTrackUrl(aModel, aColumn, aUrl => UrlParameterEditor.RemoveUrlParameter(aUrl));
            }
            return aChanged;
        }
    }
}
