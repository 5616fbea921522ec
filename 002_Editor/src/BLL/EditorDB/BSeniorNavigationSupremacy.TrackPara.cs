using System.Collections.Generic;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// SeniorNavigationSupremacy: 批量增加/删除追踪参数 (the calls of the batch tracking commands, which no piece of this kind that builds holds):
    /// over TrackParaEdit, on the kind's address columns.
    /// </summary>
    public partial class BSeniorNavigationSupremacy
    {
        /// <summary>
        /// The address columns the tracking edits work on.
        /// </summary>
        private static readonly string[] TrackUrlColumns = { nameof(JW_SeniorNavigationSupremacy.TargetUrl), nameof(JW_SeniorNavigationSupremacy.TargetUrl1), nameof(JW_SeniorNavigationSupremacy.TargetUrl2) };

        public static bool AddTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            return TrackParaEdit.Run(aCommand, aKey, aUUIDs, JW_SeniorNavigationSupremacy.TableName, EDataType.SeniorNavigationSupremacy, TrackUrlColumns, true);
        }

        public static bool DelTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            return TrackParaEdit.Run(aCommand, aKey, aUUIDs, JW_SeniorNavigationSupremacy.TableName, EDataType.SeniorNavigationSupremacy, TrackUrlColumns, false);
        }
    }
}
