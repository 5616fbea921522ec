using System.Collections.Generic;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorAndroidMultiSupremacy
    {
        /// <summary>
        /// 批量增加/删除追踪参数 (the calls of the batch tracking commands, which no piece of this kind holds):
        /// over TrackParaEdit, on the kind's address columns.
        /// </summary>
        private static readonly string[] TrackUrlColumns = { nameof(JW_SeniorAndroidMultiSupremacy.TargetUrl), nameof(JW_SeniorAndroidMultiSupremacy.App1DownloadUrl), nameof(JW_SeniorAndroidMultiSupremacy.App2DownloadUrl), nameof(JW_SeniorAndroidMultiSupremacy.App3DownloadUrl) };

        public static bool AddTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            return TrackParaEdit.Run(aCommand, aKey, aUUIDs, JW_SeniorAndroidMultiSupremacy.TableName, EDataType.SeniorAndroidMultiSupremacy, TrackUrlColumns, true);
        }

        public static bool DelTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            return TrackParaEdit.Run(aCommand, aKey, aUUIDs, JW_SeniorAndroidMultiSupremacy.TableName, EDataType.SeniorAndroidMultiSupremacy, TrackUrlColumns, false);
        }
    }
}
