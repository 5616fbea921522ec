using System.Collections.Generic;
using System.Linq;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// SeniorBooking: 设置Url追踪、批量增加/删除追踪参数 (the calls of the batch tracking commands, which no piece of this kind holds):
    /// over TrackParaEdit, on the kind's address columns.
    /// </summary>
    public partial class BSeniorBooking
    {
        /// <summary>
        /// The address columns the tracking edits work on.
        /// </summary>
        private static readonly string[] TrackUrlColumns = { nameof(JW_SeniorBooking.TargetUrl), nameof(JW_SeniorBooking.SubpathUrl1), nameof(JW_SeniorBooking.SubpathUrl2), nameof(JW_SeniorBooking.SubpathUrl3) };

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static AdvEditResult TrackURL(TaskCommand aComm, DBKey aKey, List<long> UUIDs, MConditionTemplate aTemplate)
        {
            return TrackParaEdit.TrackURL(aComm, aKey, UUIDs, aTemplate, JW_SeniorBooking.TableName, EDataType.SeniorBooking, TrackUrlColumns.ToList());
        }

        public static bool AddTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            return TrackParaEdit.Run(aCommand, aKey, aUUIDs, JW_SeniorBooking.TableName, EDataType.SeniorBooking, TrackUrlColumns, true);
        }

        public static bool DelTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            return TrackParaEdit.Run(aCommand, aKey, aUUIDs, JW_SeniorBooking.TableName, EDataType.SeniorBooking, TrackUrlColumns, false);
        }
    }
}
