using System.Collections.Generic;

namespace Editor.Domain.Common.Filter
{
    /// <summary>
    /// 表头筛选: the label shown for it and its conditions; Uuid is the column it filters.
    /// </summary>
    public class MHeaderSearch
    {
        /// <summary>
        /// 显示名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 筛选条件
        /// </summary>
        public List<MHeaderSearchItem> SearchItems { get; set; }

        /// <summary>
        /// 键 (the column name)
        /// </summary>
        public string Uuid { get; set; }
    }
}
