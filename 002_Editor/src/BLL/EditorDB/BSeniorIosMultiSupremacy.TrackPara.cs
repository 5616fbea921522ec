using System.Collections.Generic;
using System.Linq;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// SeniorIosMultiSupremacy: 批量增加/删除追踪参数, which 001's BatchTrackPara calls: the first commit's (.TrackAddRestore, guarded) are
    /// written for EditStatus/UpdateUserName/UpdateFieldName columns no table holds and another statement batcher
    /// (stmt.Advance, DBHelper.BatchExecute), so they run over TrackParaEdit on the address columns .TrackAddRestore edits.
    /// </summary>
    public partial class BSeniorIosMultiSupremacy
    {
        /// <summary>
        /// The address columns the tracking edits work on.
        /// </summary>
        private static readonly string[] TrackUrlColumns = { nameof(JW_SeniorIosMultiSupremacy.TargetUrl), nameof(JW_SeniorIosMultiSupremacy.App1DownloadUrl), nameof(JW_SeniorIosMultiSupremacy.App2DownloadUrl), nameof(JW_SeniorIosMultiSupremacy.App3DownloadUrl) };

        public static bool AddTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            return TrackParaEdit.Run(aCommand, aKey, aUUIDs, JW_SeniorIosMultiSupremacy.TableName, EDataType.SeniorIosMultiSupremacy, TrackUrlColumns, true);
        }

        public static bool DelTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            return TrackParaEdit.Run(aCommand, aKey, aUUIDs, JW_SeniorIosMultiSupremacy.TableName, EDataType.SeniorIosMultiSupremacy, TrackUrlColumns, false);
        }
    }
}
