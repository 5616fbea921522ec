using System;
using System.Collections.Generic;
using System.Linq;
using Editor.Domain.Common;
using Report.Bll.Log;

namespace Report.Bll.BReportFactory
{
    /// <summary>
    /// 地区列表: looks regions up by area code. The region list itself is not among the first
    /// commit's files, so the list starts empty and every lookup answers null (callers then leave
    /// the province name unset).
    /// </summary>
    public class RegionFactory
    {
        private static List<RegionItem> mRegions = new List<RegionItem>();

        /// <summary>
        /// 按地区代码取地区: the region whose code is aAreaCode; null when none is.
        /// </summary>
        public static RegionItem GetRegionByAreaCode(long aAreaCode)
        {
            try
            {
                return mRegions.FirstOrDefault(r => r.areacode == aAreaCode);
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return null;
            }
        }
    }
}
