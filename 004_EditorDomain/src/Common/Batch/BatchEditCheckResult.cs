using System.Collections.Generic;
using Editor.Domain.CommEnum;

namespace Editor.Domain.Common.Batch
{
    /// <summary>
    /// 批量编辑检查结果：按类别分好的检查项，及其计划、单元（UUID → 线上ID，计划UUID → 名称）
    /// </summary>
    public class BatchEditCheckResult
    {
        public BatchEditSelectInfo SelectInfo { get; set; }

        public Dictionary<EBatchDataType, List<BatchEditCheckItem>> DicCheckItem { get; set; } = new Dictionary<EBatchDataType, List<BatchEditCheckItem>>();

        public Dictionary<long, long> DicPlanUuid { get; set; } = new Dictionary<long, long>();

        public Dictionary<long, long> DicGroupUuid { get; set; } = new Dictionary<long, long>();

        public Dictionary<long, string> DicPlanName { get; set; } = new Dictionary<long, string>();
    }
}
