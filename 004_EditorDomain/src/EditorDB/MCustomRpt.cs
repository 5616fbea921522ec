namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 自定义转化报告（JW_CustomRpt 表的一行）
    /// </summary>
    public class MCustomRpt : JW_CustomRpt
    {
    }
}
