using System.Collections.Concurrent;
using System.Collections.Generic;
using AppLogging;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Filter;
using Editor.Domain.SQL.Model;

namespace Editor.Application.Manager
{
    /// <summary>
    /// The filters in force and the entry points that read and change them; the other pieces
    /// turn them into conditions.
    /// </summary>
    public partial class FilterManager
    {
        /// <summary>
        /// Header items handed off by BuildSearchWhere instead of becoming conditions.
        /// </summary>
        private static List<MHeaderSearchItem> headerSearchItemsPrimary;
        private static List<MHeaderSearchItem> headerSearchItemsSecondary;
        private static List<MHeaderSearchItem> headerSearchItemsTertiary;

        /// <summary>
        /// 选中的高级搜索 (per data type)
        /// </summary>
        private static ConcurrentDictionary<EDataType, MAdSearch> SelecedMadSearch = new ConcurrentDictionary<EDataType, MAdSearch>();

        /// <summary>
        /// 设置表头过滤: a new filter on a column replaces the old one.
        /// </summary>
        public static void SetHeaderLogSearch(EDataType type, MHeaderSearch search, string column, string context)
        {
            try
            {
                if (search != null && string.IsNullOrEmpty(search.Name))
                {
                    search.Name = context;
                }
                MainFilter.HeaderSearch.GetOrAdd(type, t => new ConcurrentDictionary<string, MHeaderSearch>())[column] = search;
            }
            catch (System.Exception ex)
            {
                LoggerHost.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 清除一列的表头过滤
        /// </summary>
        public static void CloseHeaderSearch(EDataType type, string column)
        {
            ConcurrentDictionary<string, MHeaderSearch> searches;
            MHeaderSearch removed;
            if (column != null && MainFilter.HeaderSearch.TryGetValue(type, out searches))
            {
                searches.TryRemove(column, out removed);
            }
        }

        /// <summary>
        /// 清除文字过滤
        /// </summary>
        public static void CloseTextSearch(EDataType type)
        {
            MTextSearch removed;
            MainFilter.TextSearch.TryRemove(type, out removed);
        }

        /// <summary>
        /// 清除所有过滤 (text, header and the chosen advanced search)
        /// </summary>
        public static void CloseAll(EDataType type)
        {
            ConcurrentDictionary<string, MHeaderSearch> headers;
            MAdSearch search;
            CloseTextSearch(type);
            MainFilter.HeaderSearch.TryRemove(type, out headers);
            SelecedMadSearch.TryRemove(type, out search);
        }
    }
}
