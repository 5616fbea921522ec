namespace Editor.Domain.Common
{
    /// <summary>
    /// 计划的编辑方式：新增或更新
    /// </summary>
    public enum PlanEditType
    {
        /// <summary>
        /// 计划新增
        /// </summary>
        Add,
        /// <summary>
        /// 计划更新
        /// </summary>
        Update
    }
}
