namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 转化报告（JW_ConvRpt 表的一行）
    /// </summary>
    public class MConvRpt : JW_ConvRpt
    {
    }
}
