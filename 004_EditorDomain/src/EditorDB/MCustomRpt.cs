namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 自定义转化报告（JW_CustomRpt 表的一行）
    /// </summary>
    public class MCustomRpt : JW_CustomRpt
    {
        /// <summary>
        /// 按计划、单元、关键词、创意读取（GetList 按级别）时的所读 ID
        /// </summary>
        public long ID { get; set; }
    }
}
