using Editor.Domain.EditorDB;
using System.Collections.Generic;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The two steps of BSeniorHotspotGuide.CheckPara's UpdateTrackPara: the tracking parameter
    /// removed from (.TrackAddRestore's DealSpotTrackLocalUrl), then (with conversion on) the conversion parameter added to
    /// (.TrackAddRestore's DealSpotTrackUrl), each named address column (TargetUrl, TargetUrl1..TargetUrl3).
    /// </summary>
    public partial class BSeniorHotspotGuide
    {
        private static void RemoveTrackParaFromColumns(MSeniorHotspotGuide aModel, List<string> aColumns)
        {
            DealSpotTrackLocalUrl(aModel, aColumns);
        }

        private static void AddTrackParaToColumns(MSeniorHotspotGuide aModel, List<string> aColumns, string aPCPara)
        {
            DealSpotTrackUrl(aModel, aColumns, aPCPara);
        }
    }
}
