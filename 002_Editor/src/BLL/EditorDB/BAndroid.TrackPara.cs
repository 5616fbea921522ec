using System.Collections.Generic;
using System.Linq;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// Android: 设置Url追踪 (the calls of the batch tracking commands, which no piece of this kind holds):
    /// over TrackParaEdit, on the kind's address columns.
    /// </summary>
    public partial class BAndroid
    {
        /// <summary>
        /// The address columns the tracking edits work on.
        /// </summary>
        private static readonly string[] TrackUrlColumns = { nameof(JW_Android.AndroiddownloadUrl), nameof(JW_Android.AndroiddetailUrl) };

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static AdvEditResult TrackURL(TaskCommand aComm, DBKey aKey, List<long> UUIDs, MConditionTemplate aTemplate)
        {
            return TrackParaEdit.TrackURL(aComm, aKey, UUIDs, aTemplate, JW_Android.TableName, EDataType.Android, TrackUrlColumns.ToList());
        }
    }
}
