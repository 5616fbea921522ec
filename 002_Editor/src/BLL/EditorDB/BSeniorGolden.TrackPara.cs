using System.Collections.Generic;
using System.Linq;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// SeniorGolden: 批量增加/删除追踪参数 (the calls of the batch tracking commands, which no piece of this kind holds):
    /// over TrackParaEdit, on the kind's address columns.
    /// </summary>
    public partial class BSeniorGolden
    {
        /// <summary>
        /// The address columns the tracking edits work on.
        /// </summary>
        private static readonly string[] TrackUrlColumns = { nameof(JW_SeniorGolden.TargetUrl), nameof(JW_SeniorGolden.SubpathUrl11), nameof(JW_SeniorGolden.SubpathUrl12), nameof(JW_SeniorGolden.SubpathUrl13), nameof(JW_SeniorGolden.SubpathUrl21), nameof(JW_SeniorGolden.SubpathUrl22), nameof(JW_SeniorGolden.SubpathUrl23), nameof(JW_SeniorGolden.SubpathUrl31), nameof(JW_SeniorGolden.SubpathUrl32), nameof(JW_SeniorGolden.SubpathUrl33) };

        public static bool AddTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            return TrackParaEdit.Run(aCommand, aKey, aUUIDs, JW_SeniorGolden.TableName, EDataType.SeniorGolden, TrackUrlColumns, true);
        }

        public static bool DelTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            return TrackParaEdit.Run(aCommand, aKey, aUUIDs, JW_SeniorGolden.TableName, EDataType.SeniorGolden, TrackUrlColumns, false);
        }
    }
}
