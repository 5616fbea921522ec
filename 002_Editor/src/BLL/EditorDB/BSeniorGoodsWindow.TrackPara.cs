using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using System;
using System.Collections.Generic;
using UrlParameterEditing;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The two steps of BSeniorGoodsWindow.13's UpdateTrackPara (caller's names kept), which no piece holds:
    /// the tracking parameter removed from, then (with conversion on) the conversion parameter added to, each
    /// named address column (TargetUrl, Goods1Url..Goods4Url), as BLists.CleanUrlsInColumns / ReplaceUrlsInColumns.
    /// </summary>
    public partial class BSeniorGoodsWindow
    {
        private static void UpdateTrackQueue(MSeniorGoodsWindow aModel, List<string> aColumns)
        {
            EditUrls(aModel, aColumns, aUrl => UrlParameterEditor.RemoveUrlParameter(aUrl));
        }

        private static void UpdateTrackConv(MSeniorGoodsWindow aModel, List<string> aColumns, string aPCPara)
        {
            EditUrls(aModel, aColumns, aUrl => UrlParameterEditor.AddUrlParameter(aUrl, aPCPara));
        }

        private static void EditUrls(MSeniorGoodsWindow aModel, List<string> aColumns, Func<string, URLEditResult> aEdit)
        {
            foreach (string _Column in aColumns)
            {
                URLEditResult _Edit;
                switch (_Column)
                {
                    case nameof(MSeniorGoodsWindow.TargetUrl): _Edit = aEdit(aModel.TargetUrl); if (_Edit.Result) aModel.TargetUrl = _Edit.NewValue; break;
                    case nameof(MSeniorGoodsWindow.Goods1Url): _Edit = aEdit(aModel.Goods1Url); if (_Edit.Result) aModel.Goods1Url = _Edit.NewValue; break;
                    case nameof(MSeniorGoodsWindow.Goods2Url): _Edit = aEdit(aModel.Goods2Url); if (_Edit.Result) aModel.Goods2Url = _Edit.NewValue; break;
                    case nameof(MSeniorGoodsWindow.Goods3Url): _Edit = aEdit(aModel.Goods3Url); if (_Edit.Result) aModel.Goods3Url = _Edit.NewValue; break;
                    case nameof(MSeniorGoodsWindow.Goods4Url): _Edit = aEdit(aModel.Goods4Url); if (_Edit.Result) aModel.Goods4Url = _Edit.NewValue; break;
                }
            }
        }

        /// <summary>
        /// 批量增加/删除追踪参数 (the calls of the batch tracking commands, which no piece of this kind holds):
        /// over TrackParaEdit, on the kind's address columns.
        /// </summary>
        private static readonly string[] TrackUrlColumns = { nameof(JW_SeniorGoodsWindow.TargetUrl), nameof(JW_SeniorGoodsWindow.Goods1Url), nameof(JW_SeniorGoodsWindow.Goods2Url), nameof(JW_SeniorGoodsWindow.Goods3Url), nameof(JW_SeniorGoodsWindow.Goods4Url) };

        public static bool AddTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            return TrackParaEdit.Run(aCommand, aKey, aUUIDs, JW_SeniorGoodsWindow.TableName, EDataType.SeniorGoodsWindow, TrackUrlColumns, true);
        }

        public static bool DelTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            return TrackParaEdit.Run(aCommand, aKey, aUUIDs, JW_SeniorGoodsWindow.TableName, EDataType.SeniorGoodsWindow, TrackUrlColumns, false);
        }
    }
}
