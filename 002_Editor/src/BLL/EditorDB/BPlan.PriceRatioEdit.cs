using System.Collections.Generic;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 计划批量修改调价幅度: the name part 001's price-ratio command calls; the edit is SetPriceRatio
    /// (BPlan.BatchSet.cs), which writes the model's one ratio to each selected plan.
    /// </summary>
    public partial class BPlan
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static AdvEditResult PriceRatioEdit(TaskCommand aComm, DBKey aKey, List<long> UUIDs, PriceEditModel aData)
        {
            aComm.Key = aKey;
            new BPlan().SetPriceRatio(aComm, UUIDs, aData.Value);
            return new AdvEditResult() { Result = !aComm.IsCancel, TotalCount = UUIDs.Count };
        }
    }
}
