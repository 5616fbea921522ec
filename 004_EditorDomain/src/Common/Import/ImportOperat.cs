namespace Editor.Domain.Common.Import
{
    /// <summary>
    /// 导入方式：只新增、只更新已有的、两者都做
    /// </summary>
    public enum ImportOperat
    {
        Add,
        Update,
        All
    }
}
