using System.Collections.Generic;

namespace Pro.ExControls.UserControls.Filter
{
    /// <summary>
    /// 过滤筛选的回调
    /// </summary>
    public delegate void FilterDelegate(string column, FilterSign sign, List<FilterItem> values, FilterEnum valueType, string HeaderName);
}
