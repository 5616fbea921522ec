using Editor.Domain.EditorDB;
using System.Collections.Generic;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The two steps of BSeniorAtlas.CheckPara's UpdateTrackPara: the tracking parameter removed from,
    /// then (with conversion on) the conversion parameter added to, the named address columns; the first commit's
    /// steps are .BatchEdits's URLTrackDelete and URLTrackAdd.
    /// </summary>
    public partial class BSeniorAtlas
    {
        private static void RemoveTrackParaFromColumns(MSeniorAtlas aModel, List<string> aColumns)
        {
            URLTrackDelete(aModel, aColumns);
        }

        private static void AddTrackParaToColumns(MSeniorAtlas aModel, List<string> aColumns, string aPCPara)
        {
            URLTrackAdd(aModel, aColumns, aPCPara);
        }
    }
}
