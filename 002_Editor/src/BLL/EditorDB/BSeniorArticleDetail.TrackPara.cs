using Editor.Domain.CommEnum;
using System.Collections.Generic;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using UrlParameterEditing;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorArticleDetail
    {
        /// <summary>
        /// UpdateTrackPara's first step (piece .DataAccess), which no piece holds: removes the tracking
        /// parameter from each address column named, in the form of BLists.CleanUrlsInColumns; the
        /// second step (ConvCPSAllArtical) then adds the conversion parameter to the same columns.
        /// </summary>
        private static bool RemoveTrackParaFromColumns(MSeniorArticleDetail aData, List<string> aColumns)
        {
            bool _Result = false;
            foreach (string c in aColumns)
            {
                switch (c)
                {
                    case "TargetUrl":
                        { URLEditResult _R = UrlParameterEditor.RemoveUrlParameter(aData.TargetUrl); if (_R.Result) { aData.TargetUrl = _R.NewValue; _Result = true; } }
                        break;
                    case "Article1Url":
                        { URLEditResult _R = UrlParameterEditor.RemoveUrlParameter(aData.Article1Url); if (_R.Result) { aData.Article1Url = _R.NewValue; _Result = true; } }
                        break;
                    case "Article2Url":
                        { URLEditResult _R = UrlParameterEditor.RemoveUrlParameter(aData.Article2Url); if (_R.Result) { aData.Article2Url = _R.NewValue; _Result = true; } }
                        break;
                }
            }
            return _Result;
        }
        /// <summary>
        /// The account tracking check's row step that CheckPara (piece BSeniorArticleDetail.ImageAndTrackUrl) calls: the first commit's
        /// ConvCPSAllArtical (piece BSeniorArticleDetail.DataAccess) appends the parameter to each named address column; true when one changed.
        /// </summary>
        private static bool CheckPara(MSeniorArticleDetail aModel, string aDefaultXLPara, List<string> aListEditPara)
        {
            return ConvCPSAllArtical(aModel, aDefaultXLPara, aListEditPara);
        }

        /// <summary>
        /// 批量增加/删除追踪参数 (the calls of the batch tracking commands, which no piece of this kind holds):
        /// over TrackParaEdit, on the kind's address columns.
        /// </summary>
        private static readonly string[] TrackUrlColumns = { nameof(JW_SeniorArticleDetail.TargetUrl), nameof(JW_SeniorArticleDetail.Article1Url), nameof(JW_SeniorArticleDetail.Article2Url) };

        public static bool AddTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            return TrackParaEdit.Run(aCommand, aKey, aUUIDs, JW_SeniorArticleDetail.TableName, EDataType.SeniorArticleDetail, TrackUrlColumns, true);
        }

        public static bool DelTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            return TrackParaEdit.Run(aCommand, aKey, aUUIDs, JW_SeniorArticleDetail.TableName, EDataType.SeniorArticleDetail, TrackUrlColumns, false);
        }
    }
}
