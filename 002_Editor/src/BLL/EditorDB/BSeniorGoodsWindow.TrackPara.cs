using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using System;
using System.Collections.Generic;
using UrlParameterEditing;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The two steps of BSeniorGoodsWindow.CheckPara's UpdateTrackPara: the first commit's
    /// DelUidUrl (the tracking parameter removed) and UidUrlEdit (the conversion parameter added), BSeniorGoodsWindow.TrackAddRestore.
    /// </summary>
    public partial class BSeniorGoodsWindow
    {
        private static void RemoveTrackParaFromColumns(MSeniorGoodsWindow aModel, List<string> aColumns)
        {
            DelUidUrl(aModel, aColumns);
        }

        private static void AddTrackParaToColumns(MSeniorGoodsWindow aModel, List<string> aColumns, string aPCPara)
        {
            UidUrlEdit(aModel, aColumns, aPCPara);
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
