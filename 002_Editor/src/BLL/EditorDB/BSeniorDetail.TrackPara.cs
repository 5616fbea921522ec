using System.Collections.Generic;
using System.Linq;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// SeniorDetail: 批量增加/删除追踪参数 (the calls of the batch tracking commands, which no piece of this kind holds):
    /// over TrackParaEdit, on the kind's address columns.
    /// </summary>
    public partial class BSeniorDetail
    {
        /// <summary>
        /// The address columns the tracking edits work on.
        /// </summary>
        private static readonly string[] TrackUrlColumns = { nameof(JW_SeniorDetail.TargetUrl), nameof(JW_SeniorDetail.SubpathUrl) };

        public static bool AddTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            return TrackParaEdit.Run(aCommand, aKey, aUUIDs, JW_SeniorDetail.TableName, EDataType.SeniorDetail, TrackUrlColumns, true);
        }

        public static bool DelTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            return TrackParaEdit.Run(aCommand, aKey, aUUIDs, JW_SeniorDetail.TableName, EDataType.SeniorDetail, TrackUrlColumns, false);
        }

        /// <summary>
        /// The two steps of BSeniorDetail.TrackUrlAndPara's UpdateTrackPara: the tracking parameter removed
        /// from each named address column (no piece holds it), then (with conversion on) the conversion parameter
        /// added to each by the first commit's row step FunCheck (.TrackUrlAndPara, the account check's).
        /// </summary>
        private static void RemoveTrackParaFromColumns(MSeniorDetail aModel, List<string> aColumns)
        {
            EditUrls(aModel, aColumns, aUrl => UrlParameterEditing.UrlParameterEditor.RemoveUrlParameter(aUrl));
        }

        private static void AddTrackParaToColumns(MSeniorDetail aModel, List<string> aColumns, string aPCPara)
        {
            FunCheck(aModel, aPCPara, aColumns);
        }

        private static void EditUrls(MSeniorDetail aModel, List<string> aColumns, System.Func<string, URLEditResult> aEdit)
        {
            foreach (string _Column in aColumns)
            {
                URLEditResult _Edit;
                switch (_Column)
                {
                    case nameof(MSeniorDetail.TargetUrl): _Edit = aEdit(aModel.TargetUrl); if (_Edit.Result) aModel.TargetUrl = _Edit.NewValue; break;
                    case nameof(MSeniorDetail.SubpathUrl): _Edit = aEdit(aModel.SubpathUrl); if (_Edit.Result) aModel.SubpathUrl = _Edit.NewValue; break;
                }
            }
        }
    }
}
