using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using System;
using System.Collections.Generic;
using UrlParameterEditing;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The two steps of BSeniorAtlas.9's UpdateTrackPara (caller's names kept), which no piece holds:
    /// the tracking parameter removed from, then (with conversion on) the conversion parameter added to,
    /// each named address column, as BLists.CleanUrlsInColumns / ReplaceUrlsInColumns do. The atlas's only
    /// address column is TargetUrl.
    /// </summary>
    public partial class BSeniorAtlas
    {
        private static void UpdateConflictValid(MSeniorAtlas aModel, List<string> aColumns)
        {
            EditTargetUrl(aModel, aColumns, aUrl => UrlParameterEditor.RemoveUrlParameter(aUrl));
        }

        private static void TrackQueueSeniorAtlas(MSeniorAtlas aModel, List<string> aColumns, string aPCPara)
        {
            EditTargetUrl(aModel, aColumns, aUrl => UrlParameterEditor.AddUrlParameter(aUrl, aPCPara));
        }

        private static void EditTargetUrl(MSeniorAtlas aModel, List<string> aColumns, Func<string, URLEditResult> aEdit)
        {
            if (aColumns == null || !aColumns.Contains(nameof(MSeniorAtlas.TargetUrl)))
            {
                return;
            }
            URLEditResult _Edit = aEdit(aModel.TargetUrl);
            if (_Edit.Result)
            {
                aModel.TargetUrl = _Edit.NewValue;
            }
        }
    }
}
