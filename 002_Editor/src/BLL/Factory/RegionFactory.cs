using System;
using System.Collections.Generic;
using System.Linq;
using Editor.Domain.Common;
using App.Logging;

namespace Editor.BLL.Factory
{
    /// <summary>
    /// 地区列表: looks regions up by name. The region list itself is not among the first commit's
    /// files, so the list starts empty and every lookup answers null (callers skip such names).
    /// </summary>
    public class RegionFactory
    {
        private static List<RegionItem> mRegions = new List<RegionItem>();

        /// <summary>
        /// 按名称取地区: the region whose name is exactly aAreaName; null when none is.
        /// </summary>
        public static RegionItem GetRegionByAreaName(string aAreaName)
        {
            try
            {
                return mRegions.FirstOrDefault(r => r.areaname == aAreaName);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 按等级和名称取地区: the first region of level aLevel (0 province, 1 city) whose name
        /// contains aAreaName; null when none does.
        /// </summary>
        public static RegionItem GetRegionContainAreaName(int aLevel, string aAreaName)
        {
            try
            {
                return mRegions.FirstOrDefault(r => r.arealevel == aLevel && r.areaname != null && r.areaname.Contains(aAreaName));
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
    }
}
