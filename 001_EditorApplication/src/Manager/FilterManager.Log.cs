using System.Collections.Concurrent;
using System.Collections.Generic;
using Editor.Domain.CommEnum;
using Editor.Domain.Common.Filter;
using Editor.Domain.SQL.Model;

namespace Editor.Application.Manager
{
    public partial class FilterManager
    {
        /// <summary>
        /// 日志表格的过滤条件: text search and header filters of the data type.
        /// </summary>
        public static List<SqlWhere> GetFilterLogSql(EDataType type)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            wheres.AddRange(BuildTextSearchWheres(type));
            wheres.AddRange(BuildHeaderSearchWheres(type));
            return wheres;
        }

        /// <summary>
        /// Each header item becomes one condition; items handed off (null) add none.
        /// </summary>
        private static List<SqlWhere> BuildHeaderSearchWheres(EDataType type)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            headerSearchItemsPrimary = null;
            headerSearchItemsSecondary = null;
            headerSearchItemsTertiary = null;
            ConcurrentDictionary<string, MHeaderSearch> searches;
            if (!MainFilter.HeaderSearch.TryGetValue(type, out searches))
            {
                return wheres;
            }
            foreach (MHeaderSearch search in searches.Values)
            {
                if (search == null || search.SearchItems == null)
                {
                    continue;
                }
                foreach (MHeaderSearchItem item in search.SearchItems)
                {
                    SqlWhere where = BuildSearchWhere(item, item.SearchType);
                    if (where != null)
                    {
                        wheres.Add(where);
                    }
                }
            }
            return wheres;
        }
    }
}
