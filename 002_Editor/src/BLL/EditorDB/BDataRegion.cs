namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 推广区域：the markers a plan's region edit takes (加区域 / 去区域).
    /// </summary>
    public static class BDataRegion
    {
        public const string CommAddRegion = "CommAddRegion";

        public const string CommRemoveRegion = "CommRemoveRegion";
    }
}
