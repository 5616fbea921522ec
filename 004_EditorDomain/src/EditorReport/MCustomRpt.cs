namespace Editor.Domain.EditorReport
{
    /// <summary>
    /// 自定义转化报告（报告库 JW_CustomRpt 表的一行）
    /// </summary>
    public class MCustomRpt : JW_CustomRpt
    {
    }
}
