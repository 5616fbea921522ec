namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 创意（JW_Idea 表的一行）
    /// </summary>
    public class MIdea : JW_Idea
    {
    }
}
