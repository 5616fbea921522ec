using System.Collections.Generic;
using Editor.Domain.CommEnum;
using Editor.Domain.SQL.Enum;

namespace Editor.Domain.Common.Filter
{
    /// <summary>
    /// 表头筛选条件: one column's filter picked in a grid header.
    /// </summary>
    public class MHeaderSearchItem
    {
        /// <summary>
        /// 表名 (empty for union and report columns)
        /// </summary>
        public string TableName { get; set; }

        /// <summary>
        /// 列名
        /// </summary>
        public string SearchName { get; set; }

        /// <summary>
        /// 值的类型
        /// </summary>
        public EDataType SearchType { get; set; }

        /// <summary>
        /// 比较符号
        /// </summary>
        public ESqlSearchSign SearchSign { get; set; }

        /// <summary>
        /// 选中的值
        /// </summary>
        public List<object> ValueList { get; set; } = new List<object>();

        /// <summary>
        /// 选中值的显示文字, in the same order as ValueList
        /// </summary>
        public List<string> TextList { get; set; } = new List<string>();
    }
}
