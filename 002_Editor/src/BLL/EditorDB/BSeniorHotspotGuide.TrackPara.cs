using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using System;
using System.Collections.Generic;
using UrlParameterEditing;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The two steps of BSeniorHotspotGuide.13's UpdateTrackPara (caller's names kept), which no piece holds:
    /// the tracking parameter removed from, then (with conversion on) the conversion parameter added to, each
    /// named address column (TargetUrl, TargetUrl1..TargetUrl3), as BLists.CleanUrlsInColumns / ReplaceUrlsInColumns.
    /// </summary>
    public partial class BSeniorHotspotGuide
    {
        private static void SendData(MSeniorHotspotGuide aModel, List<string> aColumns)
        {
            EditUrls(aModel, aColumns, aUrl => UrlParameterEditor.RemoveUrlParameter(aUrl));
        }

        private static void HandleTrackPara(MSeniorHotspotGuide aModel, List<string> aColumns, string aPCPara)
        {
            EditUrls(aModel, aColumns, aUrl => UrlParameterEditor.AddUrlParameter(aUrl, aPCPara));
        }

        private static void EditUrls(MSeniorHotspotGuide aModel, List<string> aColumns, Func<string, URLEditResult> aEdit)
        {
            foreach (string _Column in aColumns)
            {
                URLEditResult _Edit;
                switch (_Column)
                {
                    case nameof(MSeniorHotspotGuide.TargetUrl): _Edit = aEdit(aModel.TargetUrl); if (_Edit.Result) aModel.TargetUrl = _Edit.NewValue; break;
                    case nameof(MSeniorHotspotGuide.TargetUrl1): _Edit = aEdit(aModel.TargetUrl1); if (_Edit.Result) aModel.TargetUrl1 = _Edit.NewValue; break;
                    case nameof(MSeniorHotspotGuide.TargetUrl2): _Edit = aEdit(aModel.TargetUrl2); if (_Edit.Result) aModel.TargetUrl2 = _Edit.NewValue; break;
                    case nameof(MSeniorHotspotGuide.TargetUrl3): _Edit = aEdit(aModel.TargetUrl3); if (_Edit.Result) aModel.TargetUrl3 = _Edit.NewValue; break;
                }
            }
        }
    }
}
