namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 转化报告（JW_ConvRpt 表的一行）
    /// </summary>
    public class MConvRpt : JW_ConvRpt
    {
        /// <summary>
        /// 按计划、单元、关键词、创意读取（GetList 按级别）时的所读 ID
        /// </summary>
        public long ID { get; set; }
    }
}
