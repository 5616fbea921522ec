namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 关键词（JW_Keyword 表的一行）
    /// </summary>
    public class MKeyword : JW_Keyword
    {
    }
}
