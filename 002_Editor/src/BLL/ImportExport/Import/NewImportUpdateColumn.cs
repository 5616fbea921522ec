/*
 * Holds fixed tables of column names keyed by data type: one shared table, plus one table in each
 * nested class. Every table has entries for the same four types: Plan, Group, Idea and Keyword.
 */
using Editor.Domain.CommEnum;
using System.Collections.Generic;

namespace Editor.BLL.ImportExport.Import
{
    public class NewImportUpdateColumn
    {
        /// <summary>
        /// Every list here ends with remark, classify and changed. The Idea list uses creativeName
        /// and the Keyword list uses keyword where the others use name. A data type outside the
        /// four keys is absent, so indexing this dictionary with it throws KeyNotFoundException.
        /// </summary>
        public static Dictionary<EDataType, List<string>> CommonUpdateColumn = new Dictionary<EDataType, List<string>>
        {
            {EDataType.Plan,new List<string>() { "name","operateState" , "firstLevelProductCode", "schedulePeriodType", "schedulePeriod","exposureUrlThird","clickUrlThird","isDayOptimized" ,"optimizedDayBudget","isPeriodOptimized","optimizedPeriodBudget","remark","classify","changed"} },
            {EDataType.Group,new List<string>() { "name","operateState", "deviceTarget","isDayOptimized" ,"optimizedDayBudget","isPeriodOptimized","optimizedPeriodBudget","clickUrlThird","exposureUrlThird","remark","classify","changed"} },
            {EDataType.Idea,new List<string>() { "creativeName","bannerFrame","operateState","deviceTarget", "account","autoIntensify","exposureUrlThird", "clickUrlThird" ,"remark" ,"classify","changed"} },
            {EDataType.Keyword,new List<string>() { "keyword","matchType" , "account", "bid" ,"clickUrlThird","exposureUrlThird","remark","classify","changed"} }
        };
        public class QH360Column
        {
            /// <summary>
            /// All four keys are kept even where a list is empty, so a lookup for Group or Idea
            /// returns an empty list rather than throwing.
            /// </summary>
            public static Dictionary<EDataType, List<string>> UpdateColumn = new Dictionary<EDataType, List<string>>
            {
                {EDataType.Plan,new List<string>() { "adGroupDeliveryMode", "show","scheduleName","adDeviceTarget","synergyMode","launchDate","deleteMode"} },
                {EDataType.Group,new List<string>() },
                {EDataType.Idea,new List<string>() },
                {EDataType.Keyword,new List<string>() { "clickThrough"} }
            };
        }
        public class ShenmaColumn
        {
            /// <summary>
            /// The localization entry for Plan is also listed in BaiduColumn's Plan entry.
            /// peakMultiple is the only Group column named in any nested table other than
            /// BaiduColumn's pauseRule.
            /// </summary>
            public static Dictionary<EDataType, List<string>> UpdateColumn = new Dictionary<EDataType, List<string>>
            {
                {EDataType.Plan,new List<string>() { "localization","rules"} },
                {EDataType.Group,new List<string>() {"peakMultiple" } },
                {EDataType.Idea,new List<string>() },
                {EDataType.Keyword,new List<string>() }
            };
        }
        public class BaiduColumn
        {
            /// <summary>
            /// This is the only nested table with a name in all four lists. launchDate is shared
            /// with QH360Column and SogouColumn for Plan, and clickThrough is shared with
            /// QH360Column for Keyword.
            /// </summary>
            public static Dictionary<EDataType, List<string>> UpdateColumn = new Dictionary<EDataType, List<string>>
            {
                {EDataType.Plan,new List<string>() { "localization","launchDate","pauseRule", "openPoi" } },
                {EDataType.Group,new List<string>() { "pauseRule"} },
                {EDataType.Idea,new List<string>() { "initialStatus"} },
                {EDataType.Keyword,new List<string>() { "clickThrough","regionTarget"} }
            };
        }
        public class SogouColumn
        {
            /// <summary>
            /// Only the Plan entry holds a name here; the other three entries are empty lists.
            /// </summary>
            public static Dictionary<EDataType, List<string>> UpdateColumn = new Dictionary<EDataType, List<string>>
            {
                { EDataType.Plan,new List<string>() { "launchDate"} },
                { EDataType.Group,new List<string>()},
                { EDataType.Idea,new List<string>()},
                { EDataType.Keyword,new List<string>()}
            };
        }
    }
}
