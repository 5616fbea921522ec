namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 标签（JW_Tabs 表的一行）
    /// </summary>
    public class MTabs : JW_Tabs
    {
    }
}
