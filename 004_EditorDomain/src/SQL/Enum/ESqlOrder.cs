using Pro.Common;
using System;

namespace Editor.Domain.SQL.Enum
{
    /// <summary>
    /// SQL语句 - order by 字段使用的枚举
    /// </summary>
    public enum ESqlOrder
    {
        /// <summary>
        /// 递增
        /// </summary>
        [AttachBinderData("正序排列")]
        Asc,

        /// <summary>
        /// 递减
        /// </summary>
        [AttachBinderData("倒序排列")]
        Desc
    }
}
