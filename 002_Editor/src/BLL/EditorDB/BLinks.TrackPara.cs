using System.Collections.Generic;
using System.Linq;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// Links: 设置Url追踪 (the calls of the batch tracking commands, which no piece of this kind holds):
    /// over TrackParaEdit, on the kind's address columns.
    /// </summary>
    public partial class BLinks
    {
        /// <summary>
        /// The address columns the tracking edits work on.
        /// </summary>
        private static readonly string[] TrackUrlColumns = { nameof(JW_Links.Url1), nameof(JW_Links.Url2), nameof(JW_Links.Url3), nameof(JW_Links.Url4), nameof(JW_Links.Url5), nameof(JW_Links.Url6), nameof(JW_Links.Url7), nameof(JW_Links.Url8), nameof(JW_Links.Url9), nameof(JW_Links.Url10) };

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static AdvEditResult TrackURL(TaskCommand aComm, DBKey aKey, List<long> UUIDs, MConditionTemplate aTemplate)
        {
            return TrackParaEdit.TrackURL(aComm, aKey, UUIDs, aTemplate, JW_Links.TableName, EDataType.Links, TrackUrlColumns.ToList());
        }
    }
}
