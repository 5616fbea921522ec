namespace Editor.Domain.Common.Import
{
    /// <summary>
    /// 创意描述2：照常导入，或跳过，或清空
    /// </summary>
    public enum Desc2Operat
    {
        Normal,
        Skip,
        Empty
    }
}
