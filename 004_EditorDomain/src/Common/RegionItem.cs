using System;

namespace Editor.Domain.Common
{
    /// <summary>
    /// 地区: one entry of the region list (name, level, code and the code of its parent region).
    /// </summary>
    [Serializable]
    public class RegionItem
    {
        /// <summary>
        /// 地区名称
        /// </summary>
        public string areaname { get; set; }
        /// <summary>
        /// 地区等级 (0 province, 1 city)
        /// </summary>
        public long arealevel { get; set; }
        /// <summary>
        /// 地区代码
        /// </summary>
        public long areacode { get; set; }
        /// <summary>
        /// 父地区代码 (0 for a top-level region)
        /// </summary>
        public long parentareacode { get; set; }
    }
}
