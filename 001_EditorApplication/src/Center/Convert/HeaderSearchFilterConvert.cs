using System;
using System.Collections.Generic;
using System.Linq;
using Editor.Domain.Common;
using Editor.Domain.SQL.Enum;
using Pro.ExControls.UserControls.Filter;

namespace Editor.Application.Center.Convert
{
    /// <summary>
    /// 表头过滤的转换: between the filter popup's items and signs and the editor's own.
    /// The two sign enums share their names, so a sign maps to the one of the same name.
    /// </summary>
    public static class HeaderSearchFilterConvert
    {
        /// <summary>
        /// 过滤项 → 控件项
        /// </summary>
        public static List<CommonControlItem> HeaderItemToControlItem(List<FilterItem> aItems)
        {
            return (aItems ?? new List<FilterItem>()).Where(i => i != null)
                .Select(i => new CommonControlItem(i.Text, i.Value)).ToList();
        }

        /// <summary>
        /// 控件项 → 过滤项
        /// </summary>
        public static List<FilterItem> ControlItemToHeaderItem(List<CommonControlItem> aItems)
        {
            return (aItems ?? new List<CommonControlItem>()).Where(i => i != null)
                .Select(i => new FilterItem(i.Text, i.Value)).ToList();
        }

        /// <summary>
        /// 过滤符号 → 查询符号; a sign the query side lacks gives None.
        /// </summary>
        public static ESqlSearchSign HeaderSignToSearchSign(FilterSign aSign)
        {
            ESqlSearchSign result;
            return Enum.TryParse(aSign.ToString(), out result) ? result : ESqlSearchSign.None;
        }

        /// <summary>
        /// 查询符号 → 过滤符号 (signs the popup lacks are left out)
        /// </summary>
        public static List<FilterSign> SearchSignToHeaderSign(List<ESqlSearchSign> aSigns)
        {
            List<FilterSign> result = new List<FilterSign>();
            foreach (ESqlSearchSign sign in aSigns ?? new List<ESqlSearchSign>())
            {
                FilterSign filterSign;
                if (Enum.TryParse(sign.ToString(), out filterSign))
                {
                    result.Add(filterSign);
                }
            }
            return result;
        }
    }
}
