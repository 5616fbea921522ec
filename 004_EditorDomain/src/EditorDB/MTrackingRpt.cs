namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 转化追踪报告（JW_TrackingRpt 表的一行）
    /// </summary>
    public class MTrackingRpt : JW_TrackingRpt
    {
        /// <summary>
        /// 按计划、单元、关键词、创意读取（GetList 按级别）时的所读 ID
        /// </summary>
        public long ID { get; set; }
    }
}
