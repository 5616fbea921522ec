using System.Collections.Generic;
using Editor.Domain.SQL.Enum;
using Pro.Common;

namespace Editor.Domain.Common.Filter
{
    /// <summary>
    /// 高级搜索的一个条件：表、列、比较符号和值
    /// </summary>
    public class MSearchItem
    {
        /// <summary>
        /// 搜索列
        /// </summary>
        public EAdSearchAll ColumnEnum { get; set; }

        /// <summary>
        /// 表名（自定义转化列以 [ ] 括起）
        /// </summary>
        public string TableName { get; set; }

        /// <summary>
        /// 列名
        /// </summary>
        public string ColumnName { get; set; }

        /// <summary>
        /// 比较符号
        /// </summary>
        public ESqlSearchSign Sign { get; set; }

        /// <summary>
        /// 值的类型
        /// </summary>
        public SearchColumnValueType ValueType { get; set; }

        /// <summary>
        /// 值
        /// </summary>
        public List<string> ValueList { get; set; }

        /// <summary>
        /// 值的显示文字
        /// </summary>
        public List<string> TextList { get; set; }
    }
}
