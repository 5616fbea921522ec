using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using System;
using System.Collections.Generic;
using UrlParameterEditing;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The two steps of BSeniorGoodsCardSubChain.CheckPara's UpdateTrackPara: the tracking parameter
    /// removed from each named address column (TargetUrl, ProUrl1, ProUrl2), which no piece in the build holds (.TrackAddRestore's
    /// row step runs URLEditor, which no part holds), then (with conversion on) the conversion parameter added by the
    /// first commit's EditTrackParamstr (BSeniorGoodsCardSubChain.CheckPara).
    /// </summary>
    public partial class BSeniorGoodsCardSubChain
    {
        private static void RemoveTrackParaFromColumns(MSeniorGoodsCardSubChain aModel, List<string> aColumns)
        {
            EditUrls(aModel, aColumns, aUrl => UrlParameterEditor.RemoveUrlParameter(aUrl));
        }

        private static void AddTrackParaToColumns(MSeniorGoodsCardSubChain aModel, List<string> aColumns, string aPCPara)
        {
            EditTrackParamstr(aModel, aPCPara, aColumns);
        }

        private static void EditUrls(MSeniorGoodsCardSubChain aModel, List<string> aColumns, Func<string, URLEditResult> aEdit)
        {
            foreach (string _Column in aColumns)
            {
                URLEditResult _Edit;
                switch (_Column)
                {
                    case nameof(MSeniorGoodsCardSubChain.TargetUrl): _Edit = aEdit(aModel.TargetUrl); if (_Edit.Result) aModel.TargetUrl = _Edit.NewValue; break;
                    case nameof(MSeniorGoodsCardSubChain.ProUrl1): _Edit = aEdit(aModel.ProUrl1); if (_Edit.Result) aModel.ProUrl1 = _Edit.NewValue; break;
                    case nameof(MSeniorGoodsCardSubChain.ProUrl2): _Edit = aEdit(aModel.ProUrl2); if (_Edit.Result) aModel.ProUrl2 = _Edit.NewValue; break;
                }
            }
        }

        /// <summary>
        /// 批量增加/删除追踪参数 (the calls of the batch tracking commands, which no piece of this kind holds):
        /// over TrackParaEdit, on the kind's address columns.
        /// </summary>
        private static readonly string[] TrackUrlColumns = { nameof(JW_SeniorGoodsCardSubChain.TargetUrl), nameof(JW_SeniorGoodsCardSubChain.ProUrl1), nameof(JW_SeniorGoodsCardSubChain.ProUrl2) };

        public static bool AddTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            return TrackParaEdit.Run(aCommand, aKey, aUUIDs, JW_SeniorGoodsCardSubChain.TableName, EDataType.SeniorGoodsCardSubChain, TrackUrlColumns, true);
        }

        public static bool DelTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            return TrackParaEdit.Run(aCommand, aKey, aUUIDs, JW_SeniorGoodsCardSubChain.TableName, EDataType.SeniorGoodsCardSubChain, TrackUrlColumns, false);
        }
    }
}
