namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 推广组（JW_Group 表的一行）
    /// </summary>
    public class MGroup : JW_Group
    {
    }
}
