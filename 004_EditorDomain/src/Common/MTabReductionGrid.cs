namespace Editor.Domain.Common
{
    /// <summary>
    /// 标签还原：备份文件中的一个关键词及其标签序列（表格中的一行）
    /// </summary>
    public class MTabReductionGrid
    {
        /// <summary>
        /// 关键词自增ID（备份文件中的文本）
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// 关键词UUID
        /// </summary>
        public string UUID { get; set; }

        /// <summary>
        /// 计划名称
        /// </summary>
        public string PlanName { get; set; }

        /// <summary>
        /// 单元名称
        /// </summary>
        public string GroupName { get; set; }

        /// <summary>
        /// 关键词
        /// </summary>
        public string KeywordName { get; set; }

        /// <summary>
        /// 所有标签序列
        /// </summary>
        public string Tabs { get; set; }

        /// <summary>
        /// 是否选中（还原时只处理选中的行）
        /// </summary>
        public bool IsChecked { get; set; }
    }
}
