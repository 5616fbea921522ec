using System.Collections.Generic;

namespace Editor.Domain.Common.Filter
{
    /// <summary>
    /// 文本筛选: the words typed in the search box of a grid.
    /// </summary>
    public class MTextSearch
    {
        /// <summary>
        /// 搜索的词
        /// </summary>
        public List<string> SearchText { get; set; } = new List<string>();

        /// <summary>
        /// 精确搜索 (true: whole-name match; false: contains)
        /// </summary>
        public bool SearchIsAccurate { get; set; }
    }
}
