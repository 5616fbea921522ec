namespace Editor.Domain
{
    /// <summary>
    /// 全局标记: SQL expressions the entity pieces name (BSublink.GetCount), as BPlan's count column.
    /// </summary>
    public static class GlobalTag
    {
        public const string Count = "count(*) as Total";
    }
}
