/*
 * Turns raw text values from an online account download into the editor's local enums, sorted JSON
 * id lists, weekly schedule JSON and local image file paths, and copies recommendation lists into
 * view models with fixed numbered slots. Most parsers use one pattern: preset the out value,
 * convert inside a try, log any exception and return false, so the caller decides whether to keep
 * the default. Region, schedule and negative-word conversions cache each result in a concurrent
 * dictionary keyed by the raw input text. Status lookups read two code tables built lazily on
 * first use, and fall back to a per-type empty status. The two image downloaders share one target
 * directory, one flag and one URL-to-path cache.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using App.Logging;
using Privonex.qh360api.Model.FengWu;
using Pro.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.BLL.Online.Download.DownloadData;
using Editor.BLL.Factory;

namespace Editor.OnlineDataMapping
{
    /// <summary>
    /// 公共帮助类（枚举值转为描述等辅助功能）
    /// </summary>
    internal partial class OnlineDataMapper
    {
        #region 属性

        /// <summary>
        /// Splits a schedule value into its per-day segments in ConvertPlanSchedules; a segment
        /// such as "WEEK_1;0-23" is then split on ';' and '-' inside RegexSchedule.
        /// </summary>
        protected readonly char separator = '|';
        /// <summary>
        /// Keyed by the raw region text passed to ConvertAreaNamesToCodes. The value is the JSON
        /// code list, or "" for empty input. Entries live as long as this instance and are never
        /// removed, so a later change to the region lookup does not affect text already seen.
        /// </summary>
        ConcurrentDictionary<string, string> dicRegion = new ConcurrentDictionary<string, string>(); //缓存
        /// <summary>
        /// Keyed by the raw schedule text passed to ConvertPlanSchedules. The value is the finished
        /// JSON, or "" when no segment parsed. Failed conversions that throw are not stored, so
        /// they are tried again on the next call.
        /// </summary>
        ConcurrentDictionary<string, string> dicTime = new ConcurrentDictionary<string, string>(); //缓存

        /// <summary>
        /// Keyed by the text alone. ConvertNegativeWordIds also takes a DBKey, but that key is not
        /// part of the cache lookup.
        /// </summary>
        ConcurrentDictionary<string, string> dicNegative =
            new ConcurrentDictionary<string, string>(); //缓存,以检测词为key

        //缓存枚举的对应关系
        ConcurrentDictionary<EDataType, ConcurrentDictionary<string, EOnlineStatus>> allEnumDicKD;

        /// <summary>
        /// Override table read by TryGetOverrideOnlineStatus. It stays null until that method first
        /// runs. It covers only DefaultPlan and Plan, so every other data type falls through to
        /// GetOverrideEmptyStatusByDataType.
        /// </summary>
        ConcurrentDictionary<EDataType, ConcurrentDictionary<string, EOnlineStatus>> allEnumDicAxis;

        //缓存，以图片地址为key
        Dictionary<string, string> dicImagePath = new Dictionary<string, string>();
        //图片目录
        string imgDirectory = "";
        //是否存在
        bool isHaveImgDirectory = false;

        #endregion

        #region 方法

        #region 公用解析方法

        /// <summary>
        /// 解析计划类型
        /// </summary>
        /// <param name="value">百川返回值</param>
        /// <param name="result">返回结果值</param>
        /// <returns></returns>
        internal bool ParsePlanDeviceType(string value, out EDeviceType result)
        {
            // PC is both the preset and the result for any value outside the cases, null included,
            // since a C# switch on a null string just matches no case.
            result = EDeviceType.PC;

            try
            {
                // "MOBILE_MIP" and "MOBILE" both map to Mobile. Adding a new device code means
                // adding a case here, or it silently becomes PC.
                switch (value)
                {
                    case "PC":
                        result = EDeviceType.PC;
                        break;
                    case "MOBILE_MIP":
                    case "MOBILE":
                        result = EDeviceType.Mobile;
                        break;
                }

                // Any value, known or not, returns true. Callers cannot tell an unrecognised code
                // from a real "PC" by the return value.
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 解析推广状态
        /// </summary>
        /// <param name="value">百川返回值</param>
        /// <param name="result">返回结果值</param>
        /// <returns></returns>
        internal bool ParsePause(string value, out EPause result)
        {
            // Unknown codes keep enable. "SRC_PAUSE" is listed under enable, so a source-side
            // pause is not treated as a pause here.
            result = EPause.enable;
            try
            {
                // Codes in the pause group come from several sources: "OWN_PAUSE", the "PAUSE_*"
                // statuses, "ACTIVE_STOP_PROMOTION" and the lower-case "pause". Each of them
                // yields EPause.pause.
                switch (value)
                {
                    case "SRC_PAUSE":
                    case "noPause":
                    case "ACTIVE":
                        result = EPause.enable;
                        break;
                    case "OWN_PAUSE":
                    case "ACTIVE_STOP_PROMOTION":
                    case "PAUSE_OTHER":
                    case "PAUSE_SELF":
                    case "pause":
                        result = EPause.pause;
                        break;
                }

                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 解析决策意向
        /// </summary>
        /// <param name="value">百川返回值</param>
        /// <param name="result">返回结果值</param>
        /// <returns></returns>
        internal bool ParseSearchIntention(String value, out ESearchIntention result)
        {
            // Only "PACKAGE" opens the intention. "noPause" and every unlisted value keep close.
            // ParsePrecision reads the same two codes with the opposite mapping.
            result = ESearchIntention.close;
            try
            {
                switch (value)
                {
                    case "noPause":
                        result = ESearchIntention.close;
                        break;
                    case "PACKAGE":
                        result = ESearchIntention.open;
                        break;
                }

                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 解析最高出价
        /// </summary>
        /// <param name="value">百川返回值</param>
        /// <param name="result">返回结果值</param>
        /// <returns></returns>
        internal bool ParseDouble(String value, out double result)
        {
            // If the conversion throws, result is still 0 here and the method returns false, so
            // callers that ignore the return value see 0.
            result = 0;
            try
            {
                if (value == "--")
                {
                    result = 0;
                }
                else
                {
                    result = MyConvert.ToDouble(value);
                }

                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 解析为Json列表
        /// </summary>
        /// <param name="value">百川返回值</param>
        /// <param name="result">返回结果值</param>
        /// <returns></returns>
        internal bool WrapInJsonList(String value, out String result)
        {
            // Only the "--" placeholder produces content. For "--" the result is the JSON of a
            // one-element list holding "Empty".
            result = "";
            try
            {
                if (value == "--")
                {
                    result = MyJson.SerializeObject(new List<string>() { "Empty" });
                }
                else
                {
                    // Any other input, including a real value, gives an empty string, not the
                    // input wrapped in a list.
                    result = "";
                }

                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 解析可控状态
        /// </summary>
        /// <param name="accountDataType">数据类型</param>
        /// <param name="status"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        internal bool TryGetOnlineStatus(EDataType accountDataType, String status, out EOnlineStatus result)
        {
            // Lookup is two-level: the data type picks an inner table, then the raw status code
            // picks the enum. The same code, for example "STATE_01", means different statuses for
            // different types. For example, TryGetOnlineStatus(EDataType.Group, "PAUSE_SELF")
            // gives UnitStatus3. A null status makes ContainsKey throw; the catch then returns
            // false with result still None.
            result = EOnlineStatus.None;
            try
            {
                //初始化缓存字典
                if (allEnumDicKD == null)
                {
                    // The table is built on first use. If the builder logs an error and returns
                    // null, the field stays null, every later call tries to build it again, and
                    // lookups fall to the empty status until a build succeeds. Concurrent first
                    // calls may each build a table; the last assignment is kept, and every build
                    // holds the same entries.
                    allEnumDicKD = ConstKDStatusDic();
                }

                // Both levels are checked before indexing, because the indexer throws for a
                // missing key. Types with no inner table, and codes missing from one, both take
                // the else branch.
                if (allEnumDicKD != null && allEnumDicKD.ContainsKey(accountDataType) &&
                    allEnumDicKD[accountDataType].ContainsKey(status))
                {
                    result = allEnumDicKD[accountDataType][status];
                }
                else
                {
                    // Unmatched codes get the type's empty status. For Keyword, Region,
                    // NegativeWord, Plan, DefaultPlan, Group and PlanOfTime this equals what their
                    // first-state code ("KEYWORD_STATE_01" or "STATE_01") maps to. For example,
                    // Plan with "EXCEED_BUDGET_X" gives PlanEmpty. For any other type it is None.
                    result = GetEmptyStatusByDataType(accountDataType);
                }

                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 解析可控状态
        /// </summary>
        /// <param name="accountDataType">数据类型</param>
        /// <param name="status"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        internal bool TryGetOverrideOnlineStatus(EDataType accountDataType, String status, out EOnlineStatus result)
        {
            // Same two-level lookup as TryGetOnlineStatus, but against the override table. Its
            // values come from the Override members.
            result = EOnlineStatus.None;
            try
            {
                //初始化缓存字典
                if (allEnumDicAxis == null)
                {
                    // Built lazily like the main table. A null from the builder leaves the field
                    // null, so the next call retries the build.
                    allEnumDicAxis = ConstAxisStatusDic();
                }

                // Only DefaultPlan and Plan have inner tables. For example, (Plan, "PAUSE_OTHER")
                // gives PlanOverride2, while (Group, anything) takes the else branch.
                if (allEnumDicAxis != null && allEnumDicAxis.ContainsKey(accountDataType) &&
                    allEnumDicAxis[accountDataType].ContainsKey(status))
                {
                    result = allEnumDicAxis[accountDataType][status];
                }
                else
                {
                    // The fallback is always None, whatever the type, so an unmatched code cannot
                    // be told apart from a type with no override table.
                    result = GetOverrideEmptyStatusByDataType(accountDataType);
                }

                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 设置可控状态
        /// </summary>
        internal bool SetKdOrAxisOnlineStatus(String status, EPause pause, out EOnlineStatus result)
        {
            // Unlike TryGetOnlineStatus, this method ignores the data type and works from the raw
            // status text plus the pause flag. Any code outside the four cases leaves None.
            result = EOnlineStatus.None;
            try
            {
                // The status codes map onto the same generic enum members the time and creative
                // types use in the main table.
                switch (status)
                {
                    case "ACTIVE":
                        // An "ACTIVE" status is reported as ACTIVE_Stop_Promotion only when the
                        // separately parsed pause flag is pause. With enable, it stays ACTIVE.
                        // Callers must parse the pause flag first.
                        if (pause != EPause.pause)
                            result = EOnlineStatus.ACTIVE;
                        else
                            result = EOnlineStatus.ACTIVE_Stop_Promotion;
                        break;
                    case "PAUSE_OTHER":
                        result = EOnlineStatus.PAUSE_OTHER;
                        break;
                    case "PAUSE_SELF":
                        result = EOnlineStatus.PAUSE_SELF;
                        break;
                    case "EXCEED_BUDGET":
                        result = EOnlineStatus.EXCEED_BUDGET;
                        break;
                }

                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 解析地域
        /// </summary>
        /// <param name="value">百川返回值</param>
        /// <param name="result">返回结果值</param>
        /// <returns></returns>
        internal bool ConvertAreaNamesToCodes(String value, out String result)
        {
            // Produces a sorted, de-duplicated JSON array of area codes. "不限", text where no name
            // resolves, and text naming only unknown areas all give "[1]". Null or empty input
            // gives "". Every outcome except an exception is written to dicRegion.
            result = "";
            try
            {
                // A cache hit returns the stored JSON at once, so the region lookup runs only once
                // per distinct input text.
                if (dicRegion.ContainsKey(value))
                {
                    result = dicRegion[value];
                }
                else
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        result = "";
                    }
                    else
                    {
                        // "不限" is matched exactly, so a value with extra spaces around it goes
                        // through the name lookup instead. If that finds nothing, the empty-list
                        // rule below still turns it into "[1]".
                        if (value.Equals("不限"))
                        {
                            result = "[1]";
                        }
                        else
                        {
                            List<long> areaCode = new List<long>();
                            // Text without the "除其他推广地域" marker is looked up as a single area name
                            // as it stands, without trimming or splitting on ';'. Text with the
                            // marker is split on it, and each piece is split on ';' and trimmed.
                            // For example, "A;B 除其他推广地域" becomes the piece "A;B ", then the names
                            // "A" and "B".
                            if (!value.Contains(" 除其他推广地域") && !value.Contains("除其他推广地域"))
                            {
                                RegionItem region = RegionFactory.GetRegionByAreaName(value);
                                if (region != null)
                                {
                                    areaCode.Add(region.areacode);
                                }
                            }
                            else
                            {
                                // The split removes every "除其他推广地域" marker, and each piece may
                                // hold several area names separated by ';'. Each name is resolved on
                                // its own, and any name the region lookup does not know is dropped
                                // without error.
                                string[] valueArray = value.Split(new string[] { "除其他推广地域" }, StringSplitOptions.RemoveEmptyEntries);
                                if (valueArray != null && valueArray.Length > 0)
                                {
                                    foreach (string str in valueArray)
                                    {
                                        if (str.Contains(" 除其他推广地域"))
                                        {
                                            string[] strArr = str.Split(new char[] { ';' });
                                            bool isFirst = true;
                                            foreach (string str2 in strArr)
                                            {
                                                if (isFirst)
                                                {
                                                    isFirst = false;
                                                    continue;
                                                }
                                                RegionItem region2 = RegionFactory.GetRegionByAreaName(str2);
                                                if (region2 != null)
                                                {
                                                    areaCode.Add(region2.areacode);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            foreach (string name in str.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                                            {
                                                RegionItem region = RegionFactory.GetRegionByAreaName(name.Trim());
                                                if (region != null)
                                                {
                                                    areaCode.Add(region.areacode);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // De-duplication happens before sorting. Codes [3, 1, 3] become [3, 1]
                            // and then [1, 3], serialized as "[1,3]". The output therefore stays
                            // stable whatever order or repeats the input had.
                            List<long> listCode = areaCode.Distinct().ToList();
                            listCode.Sort();
                            result = Editor.Domain.Common.JsonHelper.SerializeObject(listCode);
                            // An empty list is replaced by "[1]", the same value "不限" produces.
                            // Text where no area name resolves is therefore stored as unrestricted
                            // rather than as empty.
                            if (result.Equals("[]"))
                            {
                                result = "[1]";
                            }
                        }
                    }
                    // Stored under the original text, including "" for empty input. The cache
                    // stores what was computed even when it is the "[1]" fallback.
                    dicRegion[value] = result;
                }

                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 解析时段
        /// </summary>
        /// <param name="value">百川返回值</param>
        /// <param name="result">返回结果值</param>
        /// <returns></returns>
        internal bool ConvertPlanSchedules(String value, out String result)
        {
            // Output is a JSON list of PlanScheduleModel ordered by week, or "" when the input is
            // empty or no segment parses. Successful results and "" are cached in dicTime. A
            // thrown exception returns false and stores nothing.
            result = "";
            try
            {
                if (dicTime.ContainsKey(value))
                {
                    result = dicTime[value];
                }
                else
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        result = "";
                    }
                    else
                    {
                        // The default every-day text bypasses parsing and returns a fixed string.
                        // It holds weeks 1 to 7, each with 24 hour flags all set to 1.
                        if (value.Equals("默认时段【每天】"))
                        {
                            result = "[{\"week\":1,\"hour\":[1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1]},{\"week\":2,\"hour\":[1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1]},{\"week\":3,\"hour\":[1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1]},{\"week\":4,\"hour\":[1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1]},{\"week\":5,\"hour\":[1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1]},{\"week\":6,\"hour\":[1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1]},{\"week\":7,\"hour\":[1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1]}]";
                        }
                        else
                        {
                            // Each '|'-separated segment describes one weekday, for example
                            // "WEEK_2;9-11|WEEK_1;0-23".
                            string[] datas = value.Split(separator);
                            if (datas.Length > 0)
                            {
                                List<PlanScheduleModel> listBase = new List<PlanScheduleModel>();
                                List<string> dataList = datas.ToList();
                                // This is an ordinal string sort of whole segments. The week order
                                // of the output is set later by the week sort, so only the order
                                // of segments with equal week numbers depends on this step.
                                dataList.Sort();
                                foreach (string smd in dataList)
                                {
                                    PlanScheduleModel plan = RegexSchedule(smd);
                                    if (plan != null)
                                    {
                                        listBase.Add(plan);
                                    }
                                }

                                if (listBase.Count > 0)
                                {
                                    // Orders days by week number, so "WEEK_2;9-11|WEEK_1;0-23"
                                    // serializes week 1 (hours 0 to 23) before week 2 (hours 9, 10
                                    // and 11). Segments that parse to the same week stay separate
                                    // entries.
                                    listBase.Sort((x, y) => x.week.CompareTo(y.week));
                                    result = Editor.Domain.Common.JsonHelper.SerializeObject(listBase);
                                }
                                else
                                {
                                    // If every segment was rejected by RegexSchedule, the result
                                    // is "", the same as empty input, and that "" is cached.
                                    result = "";
                                }
                            }
                        }
                    }
                    // Cached under the raw input, so repeated schedule strings skip parsing,
                    // RegexSchedule's logging included.
                    dicTime[value] = result;
                }

                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 解析单个时段，格式为：星期;开始-结束;开始-结束...
        /// </summary>
        /// <param name="value">时段字符串</param>
        /// <returns></returns>
        private static PlanScheduleModel RegexSchedule(string value)
        {
            // One day segment is the weekday name, then one or more inclusive "start-end" hour
            // ranges, all ';'-separated. Any exception inside, such as a range without '-', a
            // non-numeric hour or an hour the model's hour collection rejects, is logged and gives
            // null, so the caller drops the whole segment.
            try
            {
                string[] parts = value.Split(new char[] { ';' });
                // A segment with only a weekday and no range is rejected here without logging.
                if (parts.Length < 2)
                {
                    return null;
                }

                PlanScheduleModel plan = new PlanScheduleModel();
                // A name outside "WEEK_1" to "WEEK_7" matches no case, and week keeps whatever
                // value a new PlanScheduleModel starts with. The hour ranges are still applied.
                switch (parts[0])
                {
                    case "WEEK_1":
                        plan.week = 1;
                        break;
                    case "WEEK_2":
                        plan.week = 2;
                        break;
                    case "WEEK_3":
                        plan.week = 3;
                        break;
                    case "WEEK_4":
                        plan.week = 4;
                        break;
                    case "WEEK_5":
                        plan.week = 5;
                        break;
                    case "WEEK_6":
                        plan.week = 6;
                        break;
                    case "WEEK_7":
                        plan.week = 7;
                        break;
                }

                // Index 0 is the weekday, so ranges start at 1. Overlapping ranges just set the
                // same hour flags again.
                for (int i = 1; i < parts.Length; i++)
                {
                    string[] range = parts[i].Split(new char[] { '-' });
                    // Only the first two '-' pieces are read, so "9-11-13" is read as 9 to 11. A
                    // piece without '-' throws on range[1].
                    int start = int.Parse(range[0]);
                    int end = int.Parse(range[1]);
                    // Both ends are included: "9-11" marks hours 9, 10 and 11. When start is
                    // greater than end, the loop does not run and no hour is set.
                    for (int hour = start; hour <= end; hour++)
                    {
                        plan.hour[hour] = 1;
                    }
                }

                return plan;
            }
            catch (Exception ex)
            {
                // Null tells ConvertPlanSchedules to skip this segment, while the other segments
                // of the same value are still used.
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 解析关键词最高出价
        /// </summary>
        /// <param name="value">百川返回值</param>
        /// <param name="result">返回结果值</param>
        /// <returns></returns>
        internal bool ParseDoubleOrFalse(String value, out double result)
        {
            // Same conversion as ParseDoubleWithLog, with no "--" case. result stays 0 whenever
            // the converter throws.
            result = 0;
            try
            {
                result = MyConvert.ToDouble(value);
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 解析关键词匹配模式
        /// </summary>
        /// <param name="value">百川返回值</param>
        /// <param name="result">返回结果值</param>
        /// <returns></returns>
        internal bool ParseMatchType(String value, out EMatchType result)
        {
            // Unlisted codes keep Broad, the same as the explicit "SCAN_NORMAL".
            result = EMatchType.Broad;

            try
            {
                // Both "SCAN_PHRASE" and the display text "精确(scanPh)" map to Phrase. The
                // remaining codes each map to one EMatchType member.
                switch (value)
                {
                    case "SCAN_FAST":
                        result = EMatchType.B;
                        break;
                    case "SCAN_PHRASE":
                    case "精确(scanPh)":
                        result = EMatchType.Phrase;
                        break;
                    case "SMART_ASSIST":
                        result = EMatchType.F;
                        break;
                    case "SCAN_EXACT":
                        result = EMatchType.Exact;
                        break;
                    case "SCAN_AGGREGATION":
                        result = EMatchType.E;
                        break;
                    case "SCAN_NORMAL":
                        result = EMatchType.Broad;
                        break;
                }

                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 解析状态
        /// </summary>
        /// <param name="value">百川返回值</param>
        /// <param name="result">返回结果值</param>
        /// <returns></returns>
        internal static bool ParseOnlineStatus(String value, out EOnlineStatus result)
        {
            // Static, so it uses no instance caches. Unlisted values and "SRC_PAUSE" both give
            // OnlineStatusDefault.
            result = EOnlineStatus.OnlineStatusDefault;

            try
            {
                // Only the owner pause, overdue fee and daily-budget codes move the status off the
                // default.
                switch (value)
                {
                    case "OWN_PAUSE":
                        result = EOnlineStatus.OnlineStatus1;
                        break;
                    case "SRC_PAUSE":
                        result = EOnlineStatus.OnlineStatusDefault;
                        break;
                    case "FEE_OVERDUE":
                        result = EOnlineStatus.OnlineStatus2;
                        break;
                    case "EXCEED_DAY_BUDGET":
                        result = EOnlineStatus.OnlineStatus3;
                        break;
                }

                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 解析多行文本String
        /// </summary>
        /// <param name="value">百川返回值</param>
        /// <param name="result">返回结果值</param>
        /// <returns></returns>
        internal bool ConvertTabItemIds(String value, out String result)
        {
            // Input is a JSON array of objects carrying an id. The output is those ids sorted and
            // re-serialized. A null or empty list returns true with "". Nothing is cached.
            result = "";
            try
            {
                // If the text is not valid JSON for the list type and the deserializer throws, the
                // catch logs it and returns false.
                var ts = MyJson.Deserialize<List<TabItemModel>>(value);

                if (ts != null && ts.Count > 0)
                {
                    // Ids are taken as they come: duplicates are kept, and sorting uses the ids'
                    // own ordering.
                    var ids = ts.Select(t => t.id).ToList();
                    ids.Sort();
                    result = MyJson.SerializeObject(ids);
                }
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("GetMultineString", ex);
                return false;
            }
        }

        #endregion

        #region 页面解析方法

        /// <summary>
        /// 解析否定关键词
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value">百川返回值</param>
        /// <param name="result">返回结果值</param>
        /// <returns></returns>
        internal bool ConvertNegativeWordIds(DBKey key, string value, out string result)
        {
            // Converts a multi-word text into a sorted JSON list of ids, one per piece, obtained
            // from NegativeWordFactory for the given account key. Empty input gives "". The result
            // is cached in dicNegative under the raw text.
            result = "";
            try
            {
                if (dicNegative.ContainsKey(value))
                {
                    result = dicNegative[value];
                }
                else
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        result = "";
                    }
                    else
                    {
                        // The separator here includes the leading space, " 除其他推广地域". Text without
                        // the marker stays one piece. Empty pieces are removed by the split
                        // option.
                        string[] datas = value.Split(new string[] { " 除其他推广地域" }, StringSplitOptions.RemoveEmptyEntries);
                        if (datas != null && datas.Length > 0)
                        {
                            List<long> listAreaCode = new List<long>();
                            foreach (string smd in datas)
                            {
                                if (!string.IsNullOrEmpty(smd))
                                {
                                    // Each piece is passed as it is, without trimming. Whatever id
                                    // the factory returns, including duplicates across pieces, is
                                    // added.
                                    long uudi = NegativeWordFactory.GetNegativeUUID(key, smd);
                                    listAreaCode.Add(uudi);
                                }
                            }
                            if (listAreaCode.Count > 0)
                            {
                                // Unlike ConvertAreaNamesToCodes, duplicates are not removed and
                                // there is no "[1]" fallback. Ids [9, 4, 9] become "[4,9,9]".
                                listAreaCode.Sort();
                                result = Editor.Domain.Common.JsonHelper.SerializeObject(listAreaCode);
                            }
                            else
                            {
                                result = "";
                            }

                        }
                    }
                    // Cached under the original text, so later calls with the same text skip the
                    // factory.
                    dicNegative[value] = result;
                }

                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 解析精度
        /// </summary>
        /// <param name="value">百川返回值</param>
        /// <param name="result">返回结果值</param>
        /// <returns></returns>
        internal bool ParsePrecision(String value, out EPrecise result)
        {
            // Only "PACKAGE" closes precision. "noPause" and every unlisted value keep open. This
            // is the reverse of ParseSearchIntention's defaults for the same codes.
            result = EPrecise.open;
            try
            {
                // The inline comments name the two modes the codes stand for.
                switch (value)
                {
                    case "noPause"://精确
                        result = EPrecise.open;
                        break;
                    case "PACKAGE": //广泛
                        result = EPrecise.close;
                        break;
                }

                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 解析出价
        /// </summary>
        /// <param name="value">百川返回值</param>
        /// <param name="result">返回结果值</param>
        /// <returns></returns>
        internal bool ParseDoubleWithLog(String value, out double result)
        {
            // Same behaviour as ParseDoubleOrFalse: no placeholder handling, 0 and false when the
            // converter throws.
            result = 0;
            try
            {
                result = MyConvert.ToDouble(value);
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 解析消费
        /// </summary>
        /// <param name="value">百川返回值</param>
        /// <param name="result">返回结果值</param>
        /// <returns></returns>
        internal bool ParseDoubleUnguarded(String value, out double result)
        {
            result = MyConvert.ToDouble(value);
            return true;
        }

        #endregion

        #region 资源优选相关解析

        /// <summary>
        /// 功能：解析图片信息
        /// </summary>
        /// <param name="path">图片地址</param>
        /// <param name="key">数据库key</param>
        /// <returns></returns>
        string ParsingImageMaterialFilms(string path, DBKey key)
        {
            // Returns the local file path of a downloaded image, or "" for an empty path, a failed
            // download or a failed write. A cached path is returned without downloading again.
            string result = "";//最终返回的结果

            try
            {
                //如果指定的图片目录不存在
                lock (imgDirectory)
                {
                    // The flag is set once per instance and is shared with DownloadPictureToLocal.
                    // Whichever of the two runs first fixes imgDirectory under its own base path
                    // and account key, and later calls of both reuse that directory.
                    if (!isHaveImgDirectory)
                    {
                        //先设置一下是否存在
                        isHaveImgDirectory = true;

                        //存储图片本地目录
                        imgDirectory = Path.Combine(EditorConfig.FengWuImageFilePath, key.Key);

                        // Directory creation happens only on the first call. A directory removed
                        // later is not created again by this method.
                        if (!Directory.Exists(imgDirectory))
                        {
                            //创建该目录
                            Directory.CreateDirectory(imgDirectory);
                        }
                    }
                }

                //如果图片地址不为空
                if (!string.IsNullOrEmpty(path))
                {
                    //如果包含这个地址，就直接返回地址，不用重新去取了
                    if (dicImagePath.ContainsKey(path))
                    {
                        // The cache is keyed by the source URL. Once an image is stored, the same
                        // URL is never fetched again during this instance's life, even if the file
                        // on disk has changed.
                        result = dicImagePath[path];
                    }
                    else
                    {
                        //去获取图片信息
                        byte[] content = GetPicBytes(path);
                        //如果内容不为空的话
                        if (content != null)
                        {
                            //生成一个Guid
                            string guid = MyTools.NewGuid() ;
                            //生成一个文件名
                            string filePath = Path.Combine(imgDirectory, guid);

                            // The file is named by a new GUID with no extension, so each distinct
                            // URL gets its own file. Only a successful write adds the URL to the
                            // cache.
                            try
                            {
                                //记录下文件以及路径
                                File.WriteAllBytes(filePath, content);
                                //把结果保存在字典里面
                                dicImagePath[path] = filePath;
                                //解析出的结果，就是文件地址
                                result = filePath;
                            }
                            catch (Exception ex)
                            {
                                // A write failure returns "" and leaves the URL uncached, so the
                                // next call with this URL downloads it again.
                                LogContext.GetLogger().Print.Error("", ex);
                                result = "";
                            }
                        }
                        else
                        {
                            result = "";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("ParsingImageMaterialFilms", ex);
            }

            // Every failure path reaches here with "", which the Map methods store directly in the
            // Image slots.
            return result;
        }

        /// <summary>
        /// 获取图片并返回二进制流文件
        /// </summary>
        /// <param name="iurl"></param>
        /// <returns></returns>
        private byte[] GetPicBytes(string iurl)
        {
            // Returns the response bytes only when the request state is Success. Any other state,
            // or any exception, gives null, which both callers read as no image.
            try
            {
                if (!string.IsNullOrEmpty(EditorConfig.PictureHost))
                {
                    iurl = EditorConfig.PictureHost.TrimEnd('/') + new Uri(iurl).PathAndQuery;
                }
                var requestFlag = Pro.Common.HttpRequest.HttpRequestBase.HttpWebRequestFile(new Pro.Common.HttpRequest.RequestParament(iurl, Pro.Common.HttpRequest.Enum.RequestMethod.GET), 3);
                // Callers never see the HTTP state, only bytes or null.
                if (requestFlag.State == Pro.Common.HttpRequest.EWebStatus.Success)
                {
                    return requestFlag.Data;
                }
                else
                {
                    return null;
                }

            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取图片编辑器中的图片地址（下载图片到本地）
        /// </summary>
        /// <param name="value">百川返回值</param>
        /// <param name="creativeID">创意ID</param>
        /// <param name="key">百度账户</param>
        /// <returns></returns>
        public string DownloadPictureToLocal(String value, long creativeID, DBKey key)
        {
            // Like ParsingImageMaterialFilms, but the file is named by the creative id and the
            // directory is taken from the picture-house path when this method runs first. It
            // returns the local path, or "" on any failure.
            string result = "";

            try
            {
                lock (imgDirectory)
                {
                    // Shares the one-time flag with ParsingImageMaterialFilms. If that method ran
                    // first, images saved here go into its directory instead of the picture-house
                    // path.
                    if (!isHaveImgDirectory)
                    {
                        //先设置一下是否存在
                        isHaveImgDirectory = true;

                        //存储图片本地目录
                        imgDirectory = Path.Combine(EditorConfig.PictureHouseFilePath, key.Key);

                        if (!Directory.Exists(imgDirectory))
                        {
                            //创建该目录
                            Directory.CreateDirectory(imgDirectory);
                        }
                    }
                }

                if (!string.IsNullOrEmpty(value))
                {
                    // Shares dicImagePath with ParsingImageMaterialFilms, so a URL already saved
                    // by either method returns that earlier path, whatever its file name.
                    if (dicImagePath.ContainsKey(value))
                    {
                        result = dicImagePath[value];
                    }
                    else
                    {
                        // A null result, from a non-success state or an exception, leads to ""
                        // without writing a file.
                        byte[] picBytes = GetPicBytes(value);

                        if (picBytes != null)
                        {
                            // Two different URLs downloaded for the same creative id are written
                            // to the same file name. With FileMode.Create the second replaces the
                            // first, while both URLs stay cached pointing at that one path.
                            string name = creativeID.ToString();
                            string path = Path.Combine(imgDirectory, name);

                            try
                            {
                                // The bytes are copied from a memory stream into the file.
                                // FileMode.Create makes a new file or truncates an existing one.
                                MemoryStream memoryStream = new MemoryStream(picBytes);
                                FileStream fileStream = new FileStream(path, FileMode.Create);

                                memoryStream.WriteTo(fileStream);

                                memoryStream.Close();
                                fileStream.Close();

                                // The URL is cached only after both streams are closed, so a
                                // failure while writing leaves it uncached.
                                dicImagePath[value] = path;

                                result = path;
                            }
                            catch (Exception ex)
                            {
                                LogContext.GetLogger().Print.Error("", ex);
                                result = "";
                            }
                        }
                        else
                        {
                            result = "";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("ParsingImageMaterialFilms", ex);
            }

            return result;
        }

        /// <summary>
        /// 功能：用于凤巢健康检车黑词（文字推荐）的时候用，替换@少括号
        /// </summary>
        /// <param name="inputString"></param>
        /// <returns></returns>
        private static string ParsingFengWuKeyWord(string inputString)
        {
            try
            {
                // Removes any run of '(' followed by '@' and exactly one ')'. "a(@)b" becomes
                // "ab", "x((@)" becomes "x", and "a(@" stays unchanged because the closing ')' is
                // required. Text without '@' is returned unchanged.
                return Regex.Replace(inputString, @"[\(]*\@[\)]", "");
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("ParsingFengWuKeyWord", ex);

                // On failure the input comes back unchanged. A null input makes Regex.Replace
                // throw, so null is returned as null.
                return inputString;
            }
        }

        #endregion

        /// <summary>
        /// 解析事件推广创意
        /// </summary>
        /// <param name="wb"></param>
        /// <param name="items"></param>
        /// <param name="key"></param>
        internal void MapWindowsToModel(ref MWindows wb, List<Window> items, DBKey key)
        {
            // Copies at most the first four items into slots 1 to 4, and later items are ignored.
            // Each image is downloaded through ParsingImageMaterialFilms, so slots can be slow to
            // fill and an image that failed gets "". An exception stops the copy, but earlier
            // slots stay filled.
            try
            {
                //如果看图的地方为空，或者接口没有获取到数据的话
                if (wb == null || items == null || items.Count == 0)
                {
                    return;
                }

                //把接口中获取到的数据放到【看图】列表中
                if (items.Count > 0)
                {
                    // The item's price is shown in the Description slot. Title and Url are copied
                    // as they are.
                    wb.Description1 = items[0].price;
                    wb.Image1 = ParsingImageMaterialFilms(items[0].iurl, key);
                    wb.Title1 = items[0].title;
                    wb.Url1 = items[0].url;
                }

                // Each block checks Count on its own, so two items fill slots 1 and 2 and leave
                // slots 3 and 4 as they were before the call.
                if (items.Count > 1)
                {
                    wb.Description2 = items[1].price;
                    wb.Image2 = ParsingImageMaterialFilms(items[1].iurl, key);
                    wb.Title2 = items[1].title;
                    wb.Url2 = items[1].url;
                }

                if (items.Count > 2)
                {
                    wb.Description3 = items[2].price;
                    wb.Image3 = ParsingImageMaterialFilms(items[2].iurl, key);
                    wb.Title3 = items[2].title;
                    wb.Url3 = items[2].url;
                }

                if (items.Count > 3)
                {
                    wb.Description4 = items[3].price;
                    wb.Image4 = ParsingImageMaterialFilms(items[3].iurl, key);
                    wb.Title4 = items[3].title;
                    wb.Url4 = items[3].url;
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("解析事件推广创意失败", ex);
            }
        }

        /// <summary>
        /// 解析活动推荐指导
        /// </summary>
        /// <param name="wb"></param>
        /// <param name="items"></param>
        /// <param name="key"></param>
        internal void MapGuidesToModel(ref MGuides wb, List<Guide> items, DBKey key)
        {
            // Fills up to three guide groups, each with up to ten entries. Field names join the
            // group number and the entry number: Text110 is group 1, entry 10, and Text21 is group
            // 2, entry 1. Extra groups or entries are ignored.
            try
            {
                //如果看图的地方为空，或者接口没有获取到数据的话
                if (wb == null || items == null || items.Count == 0)
                {
                    return;
                }

                if (items.Count > 0)
                {
                    // The title is the guide key with its "label_marketing_activity_guide_key_"
                    // prefix removed, wherever that prefix occurs in the key. A null key throws,
                    // which the outer catch logs, and the later groups are not filled.
                    string key1 = items[0].key.Replace("label_marketing_activity_guide_key_", "");
                    List<Value> value = items[0].values;
                    wb.Title1 = key1;
                    // A group with a null or empty value list still gets its title, but its Text
                    // and Url slots keep their earlier contents.
                    if (value != null && value.Count > 0)
                    {
                        //把数据解析到【活动推荐指导活动】
                        if (value.Count > 0)
                        {
                            wb.Text11 = value[0].dece;
                            wb.Url11 = value[0].url;
                        }
                        if (value.Count > 1)
                        {
                            wb.Text12 = value[1].dece;
                            wb.Url12 = value[1].url;
                        }
                        if (value.Count > 2)
                        {
                            wb.Text13 = value[2].dece;
                            wb.Url13 = value[2].url;

                        }
                        if (value.Count > 3)
                        {
                            wb.Text14 = value[3].dece;
                            wb.Url14 = value[3].url;
                        }
                        if (value.Count > 4)
                        {
                            wb.Text15 = value[4].dece;
                            wb.Url15 = value[4].url;
                        }
                        if (value.Count > 5)
                        {
                            wb.Text16 = value[5].dece;
                            wb.Url16 = value[5].url;
                        }
                        if (value.Count > 6)
                        {
                            wb.Text17 = value[6].dece;
                            wb.Url17 = value[6].url;
                        }
                        if (value.Count > 7)
                        {
                            wb.Text18 = value[7].dece;
                            wb.Url18 = value[7].url;
                        }
                        if (value.Count > 8)
                        {
                            wb.Text19 = value[8].dece;
                            wb.Url19 = value[8].url;
                        }
                        if (value.Count > 9)
                        {
                            wb.Text110 = value[9].dece;
                            wb.Url110 = value[9].url;
                        }
                    }
                }

                // Same mapping for group 2 into Title2 and Text21 to Text210. It depends only on
                // items having a second element.
                if (items.Count > 1)
                {
                    string key1 = items[1].key.Replace("label_marketing_activity_guide_key_", "");
                    List<Value> value = items[1].values;
                    wb.Title2 = key1;
                    if (value != null && value.Count > 0)
                    {
                        //把数据解析到【活动推荐指导活动】
                        if (value.Count > 0)
                        {
                            wb.Text21 = value[0].dece;
                            wb.Url21 = value[0].url;
                        }
                        if (value.Count > 1)
                        {
                            wb.Text22 = value[1].dece;
                            wb.Url22 = value[1].url;
                        }
                        if (value.Count > 2)
                        {
                            wb.Text23 = value[2].dece;
                            wb.Url23 = value[2].url;

                        }
                        if (value.Count > 3)
                        {
                            wb.Text24 = value[3].dece;
                            wb.Url24 = value[3].url;
                        }
                        if (value.Count > 4)
                        {
                            wb.Text25 = value[4].dece;
                            wb.Url25 = value[4].url;
                        }
                        if (value.Count > 5)
                        {
                            wb.Text26 = value[5].dece;
                            wb.Url26 = value[5].url;
                        }
                        if (value.Count > 6)
                        {
                            wb.Text27 = value[6].dece;
                            wb.Url27 = value[6].url;
                        }
                        if (value.Count > 7)
                        {
                            wb.Text28 = value[7].dece;
                            wb.Url28 = value[7].url;
                        }
                        if (value.Count > 8)
                        {
                            wb.Text29 = value[8].dece;
                            wb.Url29 = value[8].url;
                        }
                        if (value.Count > 9)
                        {
                            wb.Text210 = value[9].dece;
                            wb.Url210 = value[9].url;
                        }
                    }
                }

                // Group 3 is the last one mapped. A fourth guide, if present, is dropped.
                if (items.Count > 2)
                {
                    string key1 = items[2].key.Replace("label_marketing_activity_guide_key_", "");
                    List<Value> value = items[2].values;
                    wb.Title3 = key1;
                    if (value != null && value.Count > 0)
                    {
                        //把数据解析到【活动推荐指导活动】
                        if (value.Count > 0)
                        {
                            wb.Text31 = value[0].dece;
                            wb.Url31 = value[0].url;
                        }
                        if (value.Count > 1)
                        {
                            wb.Text32 = value[1].dece;
                            wb.Url32 = value[1].url;
                        }
                        if (value.Count > 2)
                        {
                            wb.Text33 = value[2].dece;
                            wb.Url33 = value[2].url;

                        }
                        if (value.Count > 3)
                        {
                            wb.Text34 = value[3].dece;
                            wb.Url34 = value[3].url;
                        }
                        if (value.Count > 4)
                        {
                            wb.Text35 = value[4].dece;
                            wb.Url35 = value[4].url;
                        }
                        if (value.Count > 5)
                        {
                            wb.Text36 = value[5].dece;
                            wb.Url36 = value[5].url;
                        }
                        if (value.Count > 6)
                        {
                            wb.Text37 = value[6].dece;
                            wb.Url37 = value[6].url;
                        }
                        if (value.Count > 7)
                        {
                            wb.Text38 = value[7].dece;
                            wb.Url38 = value[7].url;
                        }
                        if (value.Count > 8)
                        {
                            wb.Text39 = value[8].dece;
                            wb.Url39 = value[8].url;
                        }
                        if (value.Count > 9)
                        {
                            wb.Text310 = value[9].dece;
                            wb.Url310 = value[9].url;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("解析活动推荐指导失败", ex);
            }
        }

        /// <summary>
        /// 解析关键词工具
        /// </summary>
        /// <param name="wb"></param>
        /// <param name="items"></param>
        /// <param name="key"></param>
        internal void MapListsToModel(ref MLists wb, List<Lists> items, DBKey key)
        {
            // Fills up to six entries. The numbered dece fields go to Description, Text and
            // ClickTitle in that order, next to the title and url. Items beyond six are ignored.
            try
            {
                //如果看图的地方为空，或者接口没有获取到数据的话
                if (wb == null || items == null || items.Count == 0)
                {
                    return;
                }

                //把数据解析到【关键词工具】
                if (items.Count > 0)
                {
                    // Each slot gets all five fields of the same item, so slot n always shows a
                    // single item.
                    wb.Title1 = items[0].title;
                    wb.Description1 = items[0].dece1;
                    wb.Text1 = items[0].dece2;
                    wb.ClickTitle1 = items[0].dece3;
                    wb.Url1 = items[0].url;
                }
                if (items.Count > 1)
                {
                    wb.Title2 = items[1].title;
                    wb.Description2 = items[1].dece1;
                    wb.Text2 = items[1].dece2;
                    wb.ClickTitle2 = items[1].dece3;
                    wb.Url2 = items[1].url;
                }
                if (items.Count > 2)
                {
                    wb.Title3 = items[2].title;
                    wb.Description3 = items[2].dece1;
                    wb.Text3 = items[2].dece2;
                    wb.ClickTitle3 = items[2].dece3;
                    wb.Url3 = items[2].url;
                }
                if (items.Count > 3)
                {
                    wb.Title4 = items[3].title;
                    wb.Description4 = items[3].dece1;
                    wb.Text4 = items[3].dece2;
                    wb.ClickTitle4 = items[3].dece3;
                    wb.Url4 = items[3].url;
                }
                if (items.Count > 4)
                {
                    wb.Title5 = items[4].title;
                    wb.Description5 = items[4].dece1;
                    wb.Text5 = items[4].dece2;
                    wb.ClickTitle5 = items[4].dece3;
                    wb.Url5 = items[4].url;
                }
                if (items.Count > 5)
                {
                    wb.Title6 = items[5].title;
                    wb.Description6 = items[5].dece1;
                    wb.Text6 = items[5].dece2;
                    wb.ClickTitle6 = items[5].dece3;
                    wb.Url6 = items[5].url;
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("解析关键词工具失败", ex);
            }
        }

        /// <summary>
        /// 解析回头率高的闪投关联搜索（凤巢）
        /// </summary>
        /// <param name="wb"></param>
        /// <param name="items"></param>
        /// <param name="key"></param>
        internal void MapLinksToModel(ref MLinks wb, List<Link> items, DBKey key)
        {
            // Fills up to ten entries. Each dece text is cleaned by ParsingFengWuKeyWord to drop
            // the "(@)" markers before it is stored, while title and url are copied unchanged.
            try
            {
                //如果看图的地方为空，或者接口没有获取到数据的话
                if (wb == null || items == null || items.Count == 0)
                {
                    return;
                }

                //把数据解析到【回头率高的闪投关联搜索】
                if (items.Count > 0)
                {
                    // A null dece is passed through as null, because ParsingFengWuKeyWord returns
                    // its input when the replacement throws.
                    wb.Dece1 = ParsingFengWuKeyWord(items[0].dece);
                    wb.Text1 = items[0].title;
                    wb.Url1 = items[0].url;
                }

                if (items.Count > 1)
                {
                    wb.Dece2 = ParsingFengWuKeyWord(items[1].dece);
                    wb.Text2 = items[1].title;
                    wb.Url2 = items[1].url;
                }

                if (items.Count > 2)
                {
                    wb.Dece3 = ParsingFengWuKeyWord(items[2].dece);
                    wb.Text3 = items[2].title;
                    wb.Url3 = items[2].url;
                }

                if (items.Count > 3)
                {
                    wb.Dece4 = ParsingFengWuKeyWord(items[3].dece);
                    wb.Text4 = items[3].title;
                    wb.Url4 = items[3].url;
                }

                if (items.Count > 4)
                {
                    wb.Dece5 = ParsingFengWuKeyWord(items[4].dece);
                    wb.Text5 = items[4].title;
                    wb.Url5 = items[4].url;
                }

                if (items.Count > 5)
                {
                    wb.Dece6 = ParsingFengWuKeyWord(items[5].dece);
                    wb.Text6 = items[5].title;
                    wb.Url6 = items[5].url;
                }

                if (items.Count > 6)
                {
                    wb.Dece7 = ParsingFengWuKeyWord(items[6].dece);
                    wb.Text7 = items[6].title;
                    wb.Url7 = items[6].url;
                }

                if (items.Count > 7)
                {
                    wb.Dece8 = ParsingFengWuKeyWord(items[7].dece);
                    wb.Text8 = items[7].title;
                    wb.Url8 = items[7].url;
                }

                if (items.Count > 8)
                {
                    wb.Dece9 = ParsingFengWuKeyWord(items[8].dece);
                    wb.Text9 = items[8].title;
                    wb.Url9 = items[8].url;
                }

                if (items.Count > 9)
                {
                    wb.Dece10 = ParsingFengWuKeyWord(items[9].dece);
                    wb.Text10 = items[9].title;
                    wb.Url10 = items[9].url;
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("解析回头率高的闪投关联搜索失败", ex);
            }
        }

        /// <summary>
        /// 解析回头率高的智能推荐_PC端关联搜索（凤巢）
        /// </summary>
        /// <param name="wb"></param>
        /// <param name="items"></param>
        /// <param name="key"></param>
        internal void MapPCShortSublinksToModel(ref MPCShortSublinks wb, List<Sublink> items, DBKey key)
        {
            // Copies title and url of up to ten items into slots 1 to 10. Slots above the item
            // count keep their earlier values.
            try
            {
                //如果看图的地方为空，或者接口没有获取到数据的话
                if (wb == null || items == null || items.Count == 0)
                {
                    return;
                }

                //把资源优选的数据，展示到【回头率高的智能推荐_PC端关联搜索】中
                if (items.Count > 0)
                {
                    // Only title and url are read from each Sublink. Any other field is not used
                    // by this mapping.
                    wb.Text1 = items[0].title;
                    wb.Url1 = items[0].url;
                }
                if (items.Count > 1)
                {
                    wb.Text2 = items[1].title;
                    wb.Url2 = items[1].url;
                }
                if (items.Count > 2)
                {
                    wb.Text3 = items[2].title;
                    wb.Url3 = items[2].url;
                }
                if (items.Count > 3)
                {
                    wb.Text4 = items[3].title;
                    wb.Url4 = items[3].url;
                }
                if (items.Count > 4)
                {
                    wb.Text5 = items[4].title;
                    wb.Url5 = items[4].url;
                }
                if (items.Count > 5)
                {
                    wb.Text6 = items[5].title;
                    wb.Url6 = items[5].url;
                }
                if (items.Count > 6)
                {
                    wb.Text7 = items[6].title;
                    wb.Url7 = items[6].url;
                }
                if (items.Count > 7)
                {
                    wb.Text8 = items[7].title;
                    wb.Url8 = items[7].url;
                }
                if (items.Count > 8)
                {
                    wb.Text9 = items[8].title;
                    wb.Url9 = items[8].url;
                }
                if (items.Count > 9)
                {
                    wb.Text10 = items[9].title;
                    wb.Url10 = items[9].url;
                }

            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("解析回头率高的智能推荐_PC端关联搜索失败", ex);
            }
        }

        /// <summary>
        /// 解析回头率高的智能推荐_无无线专属关联搜索（凤巢）
        /// </summary>
        /// <param name="wb"></param>
        /// <param name="items"></param>
        /// <param name="key"></param>
        internal void MapMobileShortSublinksToModel(ref MMobileShortSublinks wb, List<Sublink> items, DBKey key)
        {
            // Same ten-slot title and url mapping as the PC version, written to the mobile model
            // type.
            try
            {
                //如果看图的地方为空，或者接口没有获取到数据的话
                if (wb == null || items == null || items.Count == 0)
                {
                    return;
                }

                //把资源优选的数据，展示到【回头率高的智能推荐_无线专属关联搜索】中
                if (items.Count > 0)
                {
                    wb.Text1 = items[0].title;
                    wb.Url1 = items[0].url;
                }
                if (items.Count > 1)
                {
                    wb.Text2 = items[1].title;
                    wb.Url2 = items[1].url;
                }
                if (items.Count > 2)
                {
                    wb.Text3 = items[2].title;
                    wb.Url3 = items[2].url;
                }
                if (items.Count > 3)
                {
                    wb.Text4 = items[3].title;
                    wb.Url4 = items[3].url;
                }
                if (items.Count > 4)
                {
                    wb.Text5 = items[4].title;
                    wb.Url5 = items[4].url;
                }
                if (items.Count > 5)
                {
                    wb.Text6 = items[5].title;
                    wb.Url6 = items[5].url;
                }
                if (items.Count > 6)
                {
                    wb.Text7 = items[6].title;
                    wb.Url7 = items[6].url;
                }
                if (items.Count > 7)
                {
                    wb.Text8 = items[7].title;
                    wb.Url8 = items[7].url;
                }
                if (items.Count > 8)
                {
                    wb.Text9 = items[8].title;
                    wb.Url9 = items[8].url;
                }
                if (items.Count > 9)
                {
                    wb.Text10 = items[9].title;
                    wb.Url10 = items[9].url;
                }

            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("解析回头率高的智能推荐_无无线专属关联搜索失败", ex);
            }
        }

        /// <summary>
        /// 解析回头率高的常规推荐
        /// </summary>
        /// <param name="wb"></param>
        /// <param name="items"></param>
        /// <param name="key"></param>
        internal void MapShortGuidesToModel(ref MShortGuides wb, List<Short_Guides> items, DBKey key)
        {
            // Fills up to four guide groups of up to four entries each, with the same key-prefix
            // stripping and group-entry field naming as MapGuidesToModel. Text34 is group 3, entry
            // 4.
            try
            {
                //如果看图的地方为空，或者接口没有数据的话
                if (wb == null || items == null || items.Count == 0)
                {
                    return;
                }

                //把数据解析到【回头率高的常规推荐】
                if (items.Count > 0)
                {
                    //对Key进行处理一下
                    string key1 = items[0].key.Replace("label_marketing_activity_guide_key_", "");
                    // A null values list leaves the group's Text and Url slots untouched, but
                    // Title1 has already been set from the key.
                    List<Value> value = items[0].values;

                    wb.Title1 = key1;
                    if (value != null && value.Count > 0)
                    {
                        //把数据解析到【回头率高的常规推荐】
                        if (value.Count > 0)
                        {
                            wb.Text11 = value[0].dece;
                            wb.Url11 = value[0].url;
                        }
                        if (value.Count > 1)
                        {
                            wb.Text12 = value[1].dece;
                            wb.Url12 = value[1].url;
                        }
                        if (value.Count > 2)
                        {
                            wb.Text13 = value[2].dece;
                            wb.Url13 = value[2].url;

                        }
                        if (value.Count > 3)
                        {
                            wb.Text14 = value[3].dece;
                            wb.Url14 = value[3].url;
                        }
                    }

                }
                if (items.Count > 1)
                {
                    string key1 = items[1].key.Replace("label_marketing_activity_guide_key_", "");
                    List<Value> value = items[1].values;

                    wb.Title2 = key1;
                    if (value != null && value.Count > 0)
                    {
                        if (value.Count > 0)
                        {
                            wb.Text21 = value[0].dece;
                            wb.Url21 = value[0].url;
                        }
                        if (value.Count > 1)
                        {
                            wb.Text22 = value[1].dece;
                            wb.Url22 = value[1].url;
                        }
                        if (value.Count > 2)
                        {
                            wb.Text23 = value[2].dece;
                            wb.Url23 = value[2].url;

                        }
                        if (value.Count > 3)
                        {
                            wb.Text24 = value[3].dece;
                            wb.Url24 = value[3].url;
                        }
                    }
                }
                if (items.Count > 2)
                {
                    string key1 = items[2].key.Replace("label_marketing_activity_guide_key_", "");
                    List<Value> value = items[2].values;

                    wb.Title3 = key1;
                    if (value != null && value.Count > 0)
                    {
                        if (value.Count > 0)
                        {
                            wb.Text31 = value[0].dece;
                            wb.Url31 = value[0].url;
                        }
                        if (value.Count > 1)
                        {
                            wb.Text32 = value[1].dece;
                            wb.Url32 = value[1].url;
                        }
                        if (value.Count > 2)
                        {
                            wb.Text33 = value[2].dece;
                            wb.Url33 = value[2].url;

                        }
                        if (value.Count > 3)
                        {
                            wb.Text34 = value[3].dece;
                            wb.Url34 = value[3].url;
                        }
                    }
                }

                // The fourth group is the last one. Groups and entries beyond four are ignored.
                if (items.Count > 3)
                {
                    string key1 = items[3].key.Replace("label_marketing_activity_guide_key_", "");
                    List<Value> value = items[3].values;

                    wb.Title4 = key1;
                    if (value != null && value.Count > 0)
                    {
                        if (value.Count > 0)
                        {
                            wb.Text41 = value[0].dece;
                            wb.Url41 = value[0].url;
                        }
                        if (value.Count > 1)
                        {
                            wb.Text42 = value[1].dece;
                            wb.Url42 = value[1].url;
                        }
                        if (value.Count > 2)
                        {
                            wb.Text43 = value[2].dece;
                            wb.Url43 = value[2].url;

                        }
                        if (value.Count > 3)
                        {
                            wb.Text44 = value[3].dece;
                            wb.Url44 = value[3].url;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("解析回头率高的常规推荐失败", ex);
            }
        }

        #region 主备库映射

        /// <summary>
        /// Builds the main status table: for each data type, raw status codes mapped to
        /// EOnlineStatus. Lookups need both the type and the code. Any exception is logged and
        /// gives null, which TryGetOnlineStatus treats as a missing table and retries later.
        /// </summary>
        ConcurrentDictionary<EDataType, ConcurrentDictionary<string, EOnlineStatus>> ConstKDStatusDic()
        {
            try
            {
                ConcurrentDictionary<EDataType, ConcurrentDictionary<string, EOnlineStatus>> allEnumDic
                    = new ConcurrentDictionary<EDataType, ConcurrentDictionary<string, EOnlineStatus>>()
                    {
                        [EDataType.Keyword] = new ConcurrentDictionary<string, EOnlineStatus>()
                    };
                // Keyword is the only type whose codes carry a "KEYWORD_" prefix. A plain
                // "STATE_02" for Keyword is not found and falls back to KeyWordEmpty.
                allEnumDic[EDataType.Keyword]["KEYWORD_STATE_01"] = EOnlineStatus.KeyWordEmpty;
                allEnumDic[EDataType.Keyword]["KEYWORD_STATE_02"] = EOnlineStatus.KeywordStatus0;
                allEnumDic[EDataType.Keyword]["KEYWORD_STATE_03"] = EOnlineStatus.KeywordStatusMinus1;
                allEnumDic[EDataType.Keyword]["KEYWORD_STATE_04"] = EOnlineStatus.KeywordStatus2;
                allEnumDic[EDataType.Keyword]["KEYWORD_STATE_05"] = EOnlineStatus.KeywordStatusMinus3;
                allEnumDic[EDataType.Keyword]["KEYWORD_STATE_06"] = EOnlineStatus.KeywordStatusMinus2;
                allEnumDic[EDataType.Keyword]["KEYWORD_STATE_07"] = EOnlineStatus.KeywordStatusMinus4;
                allEnumDic[EDataType.Keyword]["KEYWORD_STATE_08"] = EOnlineStatus.KeywordStatusMinus5;
                allEnumDic[EDataType.Keyword]["KEYWORD_STATE_09"] = EOnlineStatus.KeywordStatusMinus6;
                allEnumDic[EDataType.Keyword]["KEYWORD_STATE_10"] = EOnlineStatus.KeywordStatusMinus7;

                allEnumDic[EDataType.Region] = new ConcurrentDictionary<string, EOnlineStatus>();
                allEnumDic[EDataType.Region]["STATE_01"] = EOnlineStatus.RegionEmpty;
                allEnumDic[EDataType.Region]["STATE_02"] = EOnlineStatus.RegionStatus1;
                allEnumDic[EDataType.Region]["STATE_03"] = EOnlineStatus.RegionStatus2;
                allEnumDic[EDataType.Region]["STATE_04"] = EOnlineStatus.RegionStatus3;
                allEnumDic[EDataType.Region]["STATE_05"] = EOnlineStatus.RegionStatus4;
                allEnumDic[EDataType.Region]["STATE_06"] = EOnlineStatus.RegionStatus5;

                allEnumDic[EDataType.NegativeWord] = new ConcurrentDictionary<string, EOnlineStatus>();
                allEnumDic[EDataType.NegativeWord]["STATE_01"] = EOnlineStatus.NegativeWordEmpty;
                allEnumDic[EDataType.NegativeWord]["STATE_02"] = EOnlineStatus.NegativeWordStatus1;
                allEnumDic[EDataType.NegativeWord]["STATE_07"] = EOnlineStatus.NegativeWordStatus2;

                allEnumDic[EDataType.DefaultPlan] = new ConcurrentDictionary<string, EOnlineStatus>();
                // DefaultPlan and Plan look alike but differ on the budget code. DefaultPlan lists
                // "DELIVERY_EXCEED_BUDGET", so a DefaultPlan with "EXCEED_BUDGET" falls back to
                // DefaultPlanEmpty.
                allEnumDic[EDataType.DefaultPlan]["STATE_01"] = EOnlineStatus.DefaultPlanEmpty;
                allEnumDic[EDataType.DefaultPlan]["STATE_02"] = EOnlineStatus.DefaultPlanStatus1;
                // Two codes lead to one status: both "STATE_02" and "ACTIVE_STOP_PROMOTION" give
                // DefaultPlanStatus1. The reverse mapping is therefore not unique.
                allEnumDic[EDataType.DefaultPlan]["ACTIVE_STOP_PROMOTION"] = EOnlineStatus.DefaultPlanStatus1;
                allEnumDic[EDataType.DefaultPlan]["PAUSE_OTHER"] = EOnlineStatus.DefaultPlanStatus2;
                // "RESOURCE_WITHDRAW" appears only under DefaultPlan, and "PARENT_INACTIVE" only
                // under Plan.
                allEnumDic[EDataType.DefaultPlan]["DELIVERY_EXCEED_BUDGET"] = EOnlineStatus.DefaultPlanStatus3;
                allEnumDic[EDataType.DefaultPlan]["PAUSE_SELF"] = EOnlineStatus.DefaultPlanStatus4;
                allEnumDic[EDataType.DefaultPlan]["RESOURCE_WITHDRAW"] = EOnlineStatus.DefaultPlanStatus5;

                //分开
                allEnumDic[EDataType.Plan] = new ConcurrentDictionary<string, EOnlineStatus>();
                allEnumDic[EDataType.Plan]["STATE_01"] = EOnlineStatus.PlanEmpty;
                allEnumDic[EDataType.Plan]["STATE_02"] = EOnlineStatus.PlanStatus1;
                // As with DefaultPlan, "STATE_02" and "ACTIVE_STOP_PROMOTION" both give
                // PlanStatus1. Plan uses "EXCEED_BUDGET" for the budget case.
                allEnumDic[EDataType.Plan]["ACTIVE_STOP_PROMOTION"] = EOnlineStatus.PlanStatus1;
                allEnumDic[EDataType.Plan]["PAUSE_OTHER"] = EOnlineStatus.PlanStatus2;
                allEnumDic[EDataType.Plan]["EXCEED_BUDGET"] = EOnlineStatus.PlanStatus3;
                allEnumDic[EDataType.Plan]["PAUSE_SELF"] = EOnlineStatus.PlanStatus4;
                allEnumDic[EDataType.Plan]["PARENT_INACTIVE"] = EOnlineStatus.PlanStatus5;

                allEnumDic[EDataType.Group] = new ConcurrentDictionary<string, EOnlineStatus>();
                allEnumDic[EDataType.Group]["STATE_01"] = EOnlineStatus.UnitEmpty;
                allEnumDic[EDataType.Group]["STATE_02"] = EOnlineStatus.UnitStatus1;
                allEnumDic[EDataType.Group]["PAUSE_OTHER"] = EOnlineStatus.UnitStatus2;
                allEnumDic[EDataType.Group]["PAUSE_SELF"] = EOnlineStatus.UnitStatus3;
                allEnumDic[EDataType.Group]["EXCEED_BUDGET"] = EOnlineStatus.UnitStatus4;
                allEnumDic[EDataType.Group]["STATE_08"] = EOnlineStatus.UnitStatus5;

                allEnumDic[EDataType.PlanOfTime] = new ConcurrentDictionary<string, EOnlineStatus>();
                allEnumDic[EDataType.PlanOfTime]["STATE_01"] = EOnlineStatus.PlanOfTimeEmpty;
                allEnumDic[EDataType.PlanOfTime]["PAUSE_SELF"] = EOnlineStatus.PlanOfTimeStatus1;
                allEnumDic[EDataType.PlanOfTime]["PAUSE_OTHER"] = EOnlineStatus.PlanOfTimeStatus2;
                allEnumDic[EDataType.PlanOfTime]["EXCEED_BUDGET"] = EOnlineStatus.PlanOfTimeStatus3;
                allEnumDic[EDataType.PlanOfTime]["STATE_02"] = EOnlineStatus.PlanOfTimeStatus4;
                allEnumDic[EDataType.PlanOfTime]["STATE_08"] = EOnlineStatus.PlanOfTimeStatus5;

                allEnumDic[EDataType.UnitOfTime] = new ConcurrentDictionary<string, EOnlineStatus>();
                // UnitOfTime and the creative and keyword variants below share one five-entry
                // mapping onto the generic members that SetKdOrAxisOnlineStatus also uses. Here
                // "DELIVERY_EXCEED_BUDGET" gives PAUSE_OTHER, while the budget status comes from
                // "STATE_09". These types have no empty case in GetEmptyStatusByDataType, so an
                // unlisted code gives None.
                allEnumDic[EDataType.UnitOfTime]["STATE_01"] = EOnlineStatus.ACTIVE;
                allEnumDic[EDataType.UnitOfTime]["ACTIVE_STOP_PROMOTION"] = EOnlineStatus.ACTIVE_Stop_Promotion;
                allEnumDic[EDataType.UnitOfTime]["DELIVERY_EXCEED_BUDGET"] = EOnlineStatus.PAUSE_OTHER;
                allEnumDic[EDataType.UnitOfTime]["PAUSE_SELF"] = EOnlineStatus.PAUSE_SELF;
                allEnumDic[EDataType.UnitOfTime]["STATE_09"] = EOnlineStatus.EXCEED_BUDGET;

                // CreativeOfImage, CreativeOfImages, CreativeOfTitle, CreativeOfHtml,
                // KeywordOfTime and KeywordOfTemplateText each get their own copy of the
                // UnitOfTime entries. A change to one does not reach the others.
                allEnumDic[EDataType.CreativeOfImage] = new ConcurrentDictionary<string, EOnlineStatus>();
                allEnumDic[EDataType.CreativeOfImage]["STATE_01"] = EOnlineStatus.ACTIVE;
                allEnumDic[EDataType.CreativeOfImage]["ACTIVE_STOP_PROMOTION"] = EOnlineStatus.ACTIVE_Stop_Promotion;
                allEnumDic[EDataType.CreativeOfImage]["DELIVERY_EXCEED_BUDGET"] = EOnlineStatus.PAUSE_OTHER;
                allEnumDic[EDataType.CreativeOfImage]["PAUSE_SELF"] = EOnlineStatus.PAUSE_SELF;
                allEnumDic[EDataType.CreativeOfImage]["STATE_09"] = EOnlineStatus.EXCEED_BUDGET;

                allEnumDic[EDataType.CreativeOfImages] = new ConcurrentDictionary<string, EOnlineStatus>();
                allEnumDic[EDataType.CreativeOfImages]["STATE_01"] = EOnlineStatus.ACTIVE;
                allEnumDic[EDataType.CreativeOfImages]["ACTIVE_STOP_PROMOTION"] = EOnlineStatus.ACTIVE_Stop_Promotion;
                allEnumDic[EDataType.CreativeOfImages]["DELIVERY_EXCEED_BUDGET"] = EOnlineStatus.PAUSE_OTHER;
                allEnumDic[EDataType.CreativeOfImages]["PAUSE_SELF"] = EOnlineStatus.PAUSE_SELF;
                allEnumDic[EDataType.CreativeOfImages]["STATE_09"] = EOnlineStatus.EXCEED_BUDGET;

                allEnumDic[EDataType.CreativeOfTitle] = new ConcurrentDictionary<string, EOnlineStatus>();
                allEnumDic[EDataType.CreativeOfTitle]["STATE_01"] = EOnlineStatus.ACTIVE;
                allEnumDic[EDataType.CreativeOfTitle]["ACTIVE_STOP_PROMOTION"] = EOnlineStatus.ACTIVE_Stop_Promotion;
                allEnumDic[EDataType.CreativeOfTitle]["DELIVERY_EXCEED_BUDGET"] = EOnlineStatus.PAUSE_OTHER;
                allEnumDic[EDataType.CreativeOfTitle]["PAUSE_SELF"] = EOnlineStatus.PAUSE_SELF;
                allEnumDic[EDataType.CreativeOfTitle]["STATE_09"] = EOnlineStatus.EXCEED_BUDGET;

                allEnumDic[EDataType.CreativeOfHtml] = new ConcurrentDictionary<string, EOnlineStatus>();
                allEnumDic[EDataType.CreativeOfHtml]["STATE_01"] = EOnlineStatus.ACTIVE;
                allEnumDic[EDataType.CreativeOfHtml]["ACTIVE_STOP_PROMOTION"] = EOnlineStatus.ACTIVE_Stop_Promotion;
                allEnumDic[EDataType.CreativeOfHtml]["DELIVERY_EXCEED_BUDGET"] = EOnlineStatus.PAUSE_OTHER;
                allEnumDic[EDataType.CreativeOfHtml]["PAUSE_SELF"] = EOnlineStatus.PAUSE_SELF;
                allEnumDic[EDataType.CreativeOfHtml]["STATE_09"] = EOnlineStatus.EXCEED_BUDGET;

                allEnumDic[EDataType.KeywordOfTime] = new ConcurrentDictionary<string, EOnlineStatus>();
                allEnumDic[EDataType.KeywordOfTime]["STATE_01"] = EOnlineStatus.ACTIVE;
                allEnumDic[EDataType.KeywordOfTime]["ACTIVE_STOP_PROMOTION"] = EOnlineStatus.ACTIVE_Stop_Promotion;
                allEnumDic[EDataType.KeywordOfTime]["DELIVERY_EXCEED_BUDGET"] = EOnlineStatus.PAUSE_OTHER;
                allEnumDic[EDataType.KeywordOfTime]["PAUSE_SELF"] = EOnlineStatus.PAUSE_SELF;
                allEnumDic[EDataType.KeywordOfTime]["STATE_09"] = EOnlineStatus.EXCEED_BUDGET;

                allEnumDic[EDataType.KeywordOfTemplateText] = new ConcurrentDictionary<string, EOnlineStatus>();
                allEnumDic[EDataType.KeywordOfTemplateText]["STATE_01"] = EOnlineStatus.ACTIVE;
                allEnumDic[EDataType.KeywordOfTemplateText]["ACTIVE_STOP_PROMOTION"] = EOnlineStatus.ACTIVE_Stop_Promotion;
                allEnumDic[EDataType.KeywordOfTemplateText]["DELIVERY_EXCEED_BUDGET"] = EOnlineStatus.PAUSE_OTHER;
                allEnumDic[EDataType.KeywordOfTemplateText]["PAUSE_SELF"] = EOnlineStatus.PAUSE_SELF;
                allEnumDic[EDataType.KeywordOfTemplateText]["STATE_09"] = EOnlineStatus.EXCEED_BUDGET;

                return allEnumDic;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Builds the override table for DefaultPlan and Plan only, mapping raw codes onto the
        /// Override members. Any exception is logged and gives null, and TryGetOverrideOnlineStatus
        /// then builds it again on its next call.
        /// </summary>
        ConcurrentDictionary<EDataType, ConcurrentDictionary<string, EOnlineStatus>> ConstAxisStatusDic()
        {
            try
            {
                ConcurrentDictionary<EDataType, ConcurrentDictionary<string, EOnlineStatus>> allEnumDic
                    = new ConcurrentDictionary<EDataType, ConcurrentDictionary<string, EOnlineStatus>>()
                    {
                        [EDataType.DefaultPlan] = new ConcurrentDictionary<string, EOnlineStatus>()
                    };
                // The same "STATE_01" and "PAUSE_SELF" codes that the main table uses for
                // DefaultPlan map here to DefaultPlanOverride0 and DefaultPlanOverride1.
                allEnumDic[EDataType.DefaultPlan]["STATE_01"] = EOnlineStatus.DefaultPlanOverride0;
                allEnumDic[EDataType.DefaultPlan]["PAUSE_SELF"] = EOnlineStatus.DefaultPlanOverride1;
                allEnumDic[EDataType.DefaultPlan]["STATE_10"] = EOnlineStatus.DefaultPlanOverride2;
                allEnumDic[EDataType.DefaultPlan]["STATE_11"] = EOnlineStatus.DefaultPlanOverride3;
                allEnumDic[EDataType.DefaultPlan]["STATE_12"] = EOnlineStatus.DefaultPlanOverride4;

                allEnumDic[EDataType.Plan] = new ConcurrentDictionary<string, EOnlineStatus>();
                allEnumDic[EDataType.Plan]["STATE_01"] = EOnlineStatus.PlanOverride0;
                allEnumDic[EDataType.Plan]["PAUSE_SELF"] = EOnlineStatus.PlanOverride1;
                // For Plan, "STATE_13" and "PAUSE_OTHER" both give PlanOverride2, and "STATE_14"
                // and "EXCEED_BUDGET" both give PlanOverride4.
                allEnumDic[EDataType.Plan]["STATE_13"] = EOnlineStatus.PlanOverride2;
                allEnumDic[EDataType.Plan]["STATE_12"] = EOnlineStatus.PlanOverride3;
                allEnumDic[EDataType.Plan]["STATE_14"] = EOnlineStatus.PlanOverride4;
                allEnumDic[EDataType.Plan]["PARENT_INACTIVE"] = EOnlineStatus.PlanOverride5;
                // These two named codes share their targets with the numbered codes above, so
                // either form of the status reaches the same override value.
                allEnumDic[EDataType.Plan]["PAUSE_OTHER"] = EOnlineStatus.PlanOverride2;
                allEnumDic[EDataType.Plan]["EXCEED_BUDGET"] = EOnlineStatus.PlanOverride4;

                return allEnumDic;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        #endregion

        #region 获得空数据状态

        /// <summary>
        /// 获取空数据状态
        /// </summary>
        /// <param name="type">数据类型</param>
        /// <returns></returns>
        EOnlineStatus GetEmptyStatusByDataType(EDataType type)
        {
            // Gives the status used when TryGetOnlineStatus finds no entry. For the seven listed
            // types it is the same value their first-state code maps to in the main table.
            try
            {
                switch (type)
                {
                    case EDataType.Keyword:
                        return EOnlineStatus.KeyWordEmpty;
                    case EDataType.Region:
                        return EOnlineStatus.RegionEmpty;
                    case EDataType.NegativeWord:
                        return EOnlineStatus.NegativeWordEmpty;
                    case EDataType.Plan:
                        return EOnlineStatus.PlanEmpty;
                    case EDataType.DefaultPlan:
                        return EOnlineStatus.DefaultPlanEmpty;
                    case EDataType.Group:
                        return EOnlineStatus.UnitEmpty;
                    case EDataType.PlanOfTime:
                        return EOnlineStatus.PlanOfTimeEmpty;
                    // Every other type, UnitOfTime and the creative types included, gets None. For
                    // them, an unlisted code and a failed lookup look the same.
                    default:
                        return EOnlineStatus.None;
                }

            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return EOnlineStatus.None;
            }
        }

        /// <summary>
        /// 获取空数据状态（覆盖）
        /// </summary>
        /// <param name="type">数据类型</param>
        /// <returns></returns>
        EOnlineStatus GetOverrideEmptyStatusByDataType(EDataType type)
        {
            // Every branch returns None. The Plan and DefaultPlan cases give the same result as
            // the default, so unmatched override codes always end up as None.
            try
            {
                switch (type)
                {
                    case EDataType.Plan:
                        return EOnlineStatus.None;
                    case EDataType.DefaultPlan:
                        return EOnlineStatus.None;
                    default:
                        return EOnlineStatus.None;
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return EOnlineStatus.None;
            }
        }

        #endregion
        #endregion
    }
}
