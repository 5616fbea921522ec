using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using System.Collections.Generic;
using UrlParameterEditing;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The two steps of BSeniorHeaderAtlas.10's UpdateTrackPara (caller's names kept), which no piece holds:
    /// the tracking parameter removed from, then (with conversion on) the conversion parameter added to, the
    /// address column TargetUrl when it is named, as BLists.CleanUrlsInColumns / ReplaceUrlsInColumns.
    /// </summary>
    public partial class BSeniorHeaderAtlas
    {
        private static void PControl(MSeniorHeaderAtlas aModel, List<string> aColumns)
        {
            if (!aColumns.Contains(nameof(MSeniorHeaderAtlas.TargetUrl))) return;
            URLEditResult _Edit = UrlParameterEditor.RemoveUrlParameter(aModel.TargetUrl);
            if (_Edit.Result) aModel.TargetUrl = _Edit.NewValue;
        }

        private static void PMove(MSeniorHeaderAtlas aModel, List<string> aColumns, string aPCPara)
        {
            if (!aColumns.Contains(nameof(MSeniorHeaderAtlas.TargetUrl))) return;
            URLEditResult _Edit = UrlParameterEditor.AddUrlParameter(aModel.TargetUrl, aPCPara);
            if (_Edit.Result) aModel.TargetUrl = _Edit.NewValue;
        }

        /// <summary>
        /// 批量增加/删除追踪参数 (the calls of the batch tracking commands, which no piece of this kind holds):
        /// over TrackParaEdit, on the kind's address columns.
        /// </summary>
        private static readonly string[] TrackUrlColumns = { nameof(JW_SeniorHeaderAtlas.TargetUrl) };

        public static bool AddTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            return TrackParaEdit.Run(aCommand, aKey, aUUIDs, JW_SeniorHeaderAtlas.TableName, EDataType.SeniorHeaderAtlas, TrackUrlColumns, true);
        }

        public static bool DelTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            return TrackParaEdit.Run(aCommand, aKey, aUUIDs, JW_SeniorHeaderAtlas.TableName, EDataType.SeniorHeaderAtlas, TrackUrlColumns, false);
        }
    }
}
