namespace Editor.Domain.CommEnum
{
    /// <summary>
    /// 追踪参数的来源列：MConditionParameter.ColumnName 存的是这些成员的名字
    /// </summary>
    public enum EDTypeColumn
    {
        计划名称列,
        推广单元列,
        关键词列
    }
}
