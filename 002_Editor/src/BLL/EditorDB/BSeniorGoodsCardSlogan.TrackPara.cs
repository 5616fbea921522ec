using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using System;
using System.Collections.Generic;
using UrlParameterEditing;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The two steps of BSeniorGoodsCardSlogan.ImageAndTrackUrl's UpdateTrackPara: the tracking parameter
    /// removed from each named address column (TargetUrl, ProUrl1, ProUrl2), which no piece holds (.AddRestoreDelete's EditDataClick
    /// runs BURLReplace, which no part holds), then (with conversion on) the conversion parameter added by the first
    /// commit's ConvertOneUrl (BSeniorGoodsCardSlogan.BatchEditsAndValid).
    /// </summary>
    public partial class BSeniorGoodsCardSlogan
    {
        private static void RemoveTrackParaFromColumns(MSeniorGoodsCardSlogan aModel, List<string> aColumns)
        {
            EditUrls(aModel, aColumns, aUrl => UrlParameterEditor.RemoveUrlParameter(aUrl));
        }

        private static void AddTrackParaToColumns(MSeniorGoodsCardSlogan aModel, List<string> aColumns, string aPCPara)
        {
            ConvertOneUrl(aModel, aColumns, aPCPara);
        }

        private static void EditUrls(MSeniorGoodsCardSlogan aModel, List<string> aColumns, Func<string, URLEditResult> aEdit)
        {
            foreach (string _Column in aColumns)
            {
                URLEditResult _Edit;
                switch (_Column)
                {
                    case nameof(MSeniorGoodsCardSlogan.TargetUrl): _Edit = aEdit(aModel.TargetUrl); if (_Edit.Result) aModel.TargetUrl = _Edit.NewValue; break;
                    case nameof(MSeniorGoodsCardSlogan.ProUrl1): _Edit = aEdit(aModel.ProUrl1); if (_Edit.Result) aModel.ProUrl1 = _Edit.NewValue; break;
                    case nameof(MSeniorGoodsCardSlogan.ProUrl2): _Edit = aEdit(aModel.ProUrl2); if (_Edit.Result) aModel.ProUrl2 = _Edit.NewValue; break;
                }
            }
        }

        /// <summary>
        /// 批量增加/删除追踪参数 (the calls of the batch tracking commands, which no piece of this kind holds):
        /// over TrackParaEdit, on the kind's address columns.
        /// </summary>
        private static readonly string[] TrackUrlColumns = { nameof(JW_SeniorGoodsCardSlogan.TargetUrl), nameof(JW_SeniorGoodsCardSlogan.ProUrl1), nameof(JW_SeniorGoodsCardSlogan.ProUrl2) };

        public static bool AddTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            return TrackParaEdit.Run(aCommand, aKey, aUUIDs, JW_SeniorGoodsCardSlogan.TableName, EDataType.SeniorGoodsCardSlogan, TrackUrlColumns, true);
        }

        public static bool DelTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            return TrackParaEdit.Run(aCommand, aKey, aUUIDs, JW_SeniorGoodsCardSlogan.TableName, EDataType.SeniorGoodsCardSlogan, TrackUrlColumns, false);
        }
    }
}
