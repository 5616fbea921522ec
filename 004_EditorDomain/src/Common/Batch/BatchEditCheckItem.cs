namespace Editor.Domain.Common.Batch
{
    /// <summary>
    /// 批量编辑检查项：一行文档对应的一条记录（所属计划、单元，记录的UUID，文档中的行号）
    /// </summary>
    public class BatchEditCheckItem
    {
        /// <summary>
        /// 所属计划UUID
        /// </summary>
        public long PlanUuid { get; set; }

        /// <summary>
        /// 所属单元UUID
        /// </summary>
        public long GroupUuid { get; set; }

        /// <summary>
        /// 记录的UUID（新增时为新记录的UUID，修改时为要修改的记录）
        /// </summary>
        public long ItemIndex { get; set; }

        /// <summary>
        /// 文档中的行号（SelectInfo.Document 的下标）
        /// </summary>
        public int Line { get; set; }
    }
}
