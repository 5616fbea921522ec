using System.Collections.Concurrent;
using Editor.Domain.CommEnum;
using Editor.Domain.Common.Filter;

namespace Editor.Application.Manager
{
    /// <summary>
    /// 主界面的筛选条件: the text search and the header filters that are in force, per data type.
    /// FilterManager turns them into query conditions.
    /// </summary>
    public static class MainFilter
    {
        /// <summary>
        /// 文本筛选
        /// </summary>
        public static ConcurrentDictionary<EDataType, MTextSearch> TextSearch = new ConcurrentDictionary<EDataType, MTextSearch>();

        /// <summary>
        /// 表头筛选: per data type, keyed by column
        /// </summary>
        public static ConcurrentDictionary<EDataType, ConcurrentDictionary<string, MHeaderSearch>> HeaderSearch = new ConcurrentDictionary<EDataType, ConcurrentDictionary<string, MHeaderSearch>>();
    }
}
