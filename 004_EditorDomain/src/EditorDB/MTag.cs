namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// JW_Tag 的一行（有修改标记的数据：UUID、数据类型、标记、本地状态、重复状态、单元与计划UUID）
    /// </summary>
    public class MTag : JW_Tag
    {
    }
}
