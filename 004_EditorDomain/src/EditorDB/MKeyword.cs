namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 关键词（JW_Keyword 表的一行）
    /// </summary>
    public class MKeyword : JW_Keyword
    {
        /// <summary>所属计划名称（联合查询）</summary>
        public string PName { get; set; }

        /// <summary>所属单元名称（联合查询）</summary>
        public string GName { get; set; }
    }
}
