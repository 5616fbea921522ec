using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using System;
using System.Collections.Generic;
using UrlParameterEditing;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The two steps of BSeniorCard.CheckPara's UpdateTrackPara: the tracking parameter removed
    /// from, then (with conversion on) the conversion parameter added to, each named address column (TargetUrl,
    /// ProUrl1, ProUrl2), by the first commit's row steps RepairUrl (.AddRestoreDelete) and RepDataFormUrl (.CheckPara).
    /// </summary>
    public partial class BSeniorCard
    {
        private static void RemoveTrackParaFromColumns(MSeniorCard aModel, List<string> aColumns)
        {
            RepairUrl(aModel, aColumns);
        }

        private static void AddTrackParaToColumns(MSeniorCard aModel, List<string> aColumns, string aPCPara)
        {
            RepDataFormUrl(aModel, aPCPara, aColumns);
        }

        /// <summary>
        /// 批量增加/删除追踪参数 (the calls of the batch tracking commands, which no piece of this kind holds):
        /// over TrackParaEdit, on the kind's address columns.
        /// </summary>
        private static readonly string[] TrackUrlColumns = { nameof(JW_SeniorCard.TargetUrl), nameof(JW_SeniorCard.ProUrl1), nameof(JW_SeniorCard.ProUrl2) };

        public static bool AddTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            return TrackParaEdit.Run(aCommand, aKey, aUUIDs, JW_SeniorCard.TableName, EDataType.SeniorCard, TrackUrlColumns, true);
        }

        public static bool DelTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            return TrackParaEdit.Run(aCommand, aKey, aUUIDs, JW_SeniorCard.TableName, EDataType.SeniorCard, TrackUrlColumns, false);
        }
    }
}
