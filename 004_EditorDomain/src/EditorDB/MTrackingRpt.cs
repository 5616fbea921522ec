namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 转化追踪报告（JW_TrackingRpt 表的一行）
    /// </summary>
    public class MTrackingRpt : JW_TrackingRpt
    {
    }
}
