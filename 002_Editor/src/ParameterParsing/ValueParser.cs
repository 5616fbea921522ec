/*
 * Converts raw text field values, whose lists are joined with "^", into enum values, doubles,
 * shorts and JSON array strings. Most methods follow the Try pattern: they set a default out value
 * first, convert inside a try block, and on any exception log it and return false, leaving res at
 * whatever was set before the throw. Three conversions (region id lists, week schedules and
 * negative-word ids) memoize their JSON result per input text in instance dictionaries, the last
 * one also per DBKey, so a repeated text skips the splitting and the lookups.
 * GetRegionAreaCodesJson and GetDistinctSortedIdsJson instead return the JSON string directly and
 * return "" on failure.
 */
using App.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using Editor.Domain.CommEnum;
using Pro.Common;
using Editor.Domain.Common;
using KeywordModel = Editor.Domain.Common.Keyword;
using System.Collections.Concurrent;
using Editor.BLL.Factory;
using Editor.DalSQLite;

namespace ParameterParsing
{
    /// <summary>
    /// 公共逻辑
    /// </summary>
    internal class ValueParser
    {
        /// <summary>
        /// 核心分割符
        /// </summary>
        protected readonly string Separator;
        /// <summary>
        /// Caches TryParseLongListJson results keyed by the raw input text; nothing in this class
        /// removes entries, so it gains one entry per distinct text parsed.
        /// </summary>
        ConcurrentDictionary<string, string> RegionStringDict;
        /// <summary>
        /// Caches TryParseWeekScheduleJson results the same way, keyed by the raw schedule text.
        /// </summary>
        ConcurrentDictionary<string, string> WeekStringDict;
        /// <summary>
        /// Negative-word id results cached per DBKey, then per raw field text.
        /// </summary>
        ConcurrentDictionary<DBKey, ConcurrentDictionary<string, string>> KeywordUUIDStringDict;
        /// <summary>
        /// 构造函数
        /// </summary>
        public ValueParser()
        {
            // Every list-splitting method below splits on this value with empty entries removed,
            // so "1^^2" yields two items, not three.
            this.Separator = "^";

            RegionStringDict = new ConcurrentDictionary<string, string>();
            WeekStringDict = new ConcurrentDictionary<string, string>();
            // The outer dictionary is filled lazily by TryGetNegativeWordIdsJson through GetOrAdd,
            // giving each DBKey its own inner cache so equal text under different keys is resolved
            // separately.
            KeywordUUIDStringDict = new ConcurrentDictionary<DBKey, ConcurrentDictionary<string, string>>();
        }

        /// <summary>
        /// string转enum Pause
        /// </summary>
        /// <param name="sValue">enum值</param>
        /// <param name="res">返回对应的enum值</param>
        /// <returns>是否转换成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool TryParsePause(string sValue, out EPause res)
        {
            // This default also covers unmatched text: any value other than the two cases below
            // still returns true with userPause.
            res = EPause.userPause;

            try
            {
                // ToLower makes the match case-insensitive; a null sValue throws here, which is
                // caught, logged and reported as false.
                switch (sValue.ToLower())
                {
                    case "enable":
                        res = EPause.enable;
                        break;
                    case "pause":
                        res = EPause.userPause;
                        break;
                }
                return true;
            }
            catch (System.Exception err)
            {
                LogContext.GetLogger().Print.Error(err);
                return false;
            }
        }

        /// <summary>
        /// string转enum AdPlatform
        /// </summary>
        /// <param name="sValue">enum值</param>
        /// <param name="res">返回对应的enum值</param>
        /// <returns>是否转换成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool TryParseAdPlatformOS(string sValue, out EAdPlatformOS res)
        {
            res = EAdPlatformOS.ANY;

            try
            {
                // The cast below does not check that the number is a defined member of
                // EAdPlatformOS, so any integer MyConvert.ToInt returns passes through; only an
                // exception from the conversion yields false with ANY.
                int iValue = MyConvert.ToInt(sValue);

                res = (EAdPlatformOS)iValue;
                return true;
            }
            catch (System.Exception err)
            {
                LogContext.GetLogger().Print.Error(err);
                return false;
            }
        }

        /// <summary>
        /// string转enum ShowProb
        /// </summary>
        /// <param name="sValue">enum值</param>
        /// <param name="res">返回对应的enum值</param>
        /// <returns>是否转换成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool TryParseShowProb(string sValue, out EShowProb res)
        {
            res = EShowProb.CARD_LIST;

            try
            {
                // As with the other enum parsers, any integer is cast without a range check;
                // failure leaves CARD_LIST.
                int iValue = MyConvert.ToInt(sValue);

                res = (EShowProb)iValue;
                return true;
            }
            catch (System.Exception err)
            {
                LogContext.GetLogger().Print.Error(err);
                return false;
            }
        }

        //处理价格
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool TryParseOptionalDouble(string sValue, out double res)
        {
            res = 0;

            try
            {
                if (sValue == "--" || sValue == "")
                {
                    res = 0;
                }
                else
                {
                    res = MyConvert.ToDouble(sValue);
                }
                return true;
            }
            catch (System.Exception err)
            {
                LogContext.GetLogger().Print.Error(err);
                return false;
            }
        }

        /// <summary>
        /// string转enum OnlineStatus
        /// </summary>
        /// <param name="dataType">数据类型 CampStatus,AdGroupStatus, AdgroupPCStatus, AdgroupMoStatus, KeywordStatus, KeywordPCStatus, KeywordMoStatus, CreativeStatus, CreativePCStatus, CreativeMoStatus</param>
        /// <param name="sValue">enum值</param>
        /// <param name="res">返回对应的enum值</param>
        /// <returns>是否转换成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool TryGetOnlineStatus(EDataType dataType, string sValue, out EOnlineStatus res)
        {
            res = EOnlineStatus.STATUS_UNDEFINE;

            try
            {
                int iValue = MyConvert.ToInt(sValue);
                // How the integer maps to a status depends on dataType and is decided by
                // OnlineStatusHelper; an exception from either call leaves STATUS_UNDEFINE and
                // returns false.
                res = OnlineStatusHelper.GetOnlineStatus(dataType, iValue);
                return true;
            }
            catch (System.Exception err)
            {
                LogContext.GetLogger().Print.Error(err);
                return false;
            }
        }

        //处理设备偏好
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool TryParseDevicePreference(string sValue, out EDevicePreference res)
        {
            res = EDevicePreference.UNDEFINE;

            try
            {
                int iValue = MyConvert.ToInt(sValue);

                // Unchecked int-to-enum cast; failure leaves UNDEFINE.
                res = (EDevicePreference)iValue;
                return true;
            }
            catch (System.Exception err)
            {
                LogContext.GetLogger().Print.Error(err);
                return false;
            }
        }
        /// <summary>
        /// Turns a "^"-joined list of long ids into a distinct, ascending JSON array, for example
        /// "5^1^5" gives [1,5]; empty text and "--" give "[9999999]", the literal 不限 gives "[1]",
        /// and each result is cached in RegionStringDict.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool TryParseLongListJson(string sValue, out string res)
        {
            res = "";

            try
            {
                // A null sValue makes ContainsKey throw, so null is logged and returns false and
                // never reaches the IsNullOrEmpty branch below.
                if (RegionStringDict.ContainsKey(sValue))
                {
                    res = RegionStringDict[sValue];
                }
                else
                {
                    if (string.IsNullOrEmpty(sValue))
                    {
                        res = "[9999999]";
                    }
                    else if (sValue.Equals("--"))
                    {
                        res = "[9999999]";
                    }
                    else if (sValue.Equals("不限"))
                    {
                        res = "[1]";
                    }
                    else
                    {
                        string[] region_strs = sValue.Split(new string[] { this.Separator }, StringSplitOptions.RemoveEmptyEntries);

                        // Split does not return null; the length check catches text made only of
                        // separators, such as "^^", which yields "".
                        if (region_strs == null || region_strs.Length == 0)
                        {
                            res = "";
                        }
                        else
                        {
                            List<long> listRegion = new List<long>();
                            foreach (string region_str in region_strs)
                            {
                                // An exception from any element aborts the whole list before
                                // anything is cached, so the same text is parsed again on the next
                                // call.
                                listRegion.Add(MyConvert.ToLong(region_str));
                            }
                            if (listRegion.Count > 0)
                            {
                                // Duplicates are removed before sorting, so the cached JSON is the
                                // same for any order or repetition of the same ids.
                                listRegion = listRegion.Distinct().ToList();
                                listRegion.Sort();
                                res = JsonHelper.SerializeObject(listRegion);
                            }
                            else
                            {
                                res = "";
                            }
                        }
                    }
                    // Reached only when no exception occurred, so both id lists and "" results are
                    // cached, but failed parses are not.
                    RegionStringDict[sValue] = res;
                }


                return true;
            }
            catch (System.Exception err)
            {
                LogContext.GetLogger().Print.Error(err);
                return false;
            }
        }

        /// <summary>
        /// 分隔的字符串转换为JSON字符串数组
        /// </summary>
        /// <param name="sValue"></param>
        /// <param name="res"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool TryParseStringArrayJson(string sValue, out string res)
        {
            res = "";

            try
            {
                // Null, "" and "--" leave res as ""; otherwise items are serialized in input order
                // with no trimming, deduplication or caching, e.g. "a^^b" gives ["a","b"].
                if (!string.IsNullOrEmpty(sValue) && !sValue.Equals("--"))
                {
                    string[] items = sValue.Split(new string[] { this.Separator }, StringSplitOptions.RemoveEmptyEntries);
                    res = JsonHelper.SerializeObject(items);
                }
                return true;
            }
            catch (System.Exception err)
            {
                LogContext.GetLogger().Print.Error(err);
                return false;
            }
        }



        /// <summary>
        /// 转换后的UUID为SQLite的多个UUID格式
        /// </summary>
        /// <param name="sSqliteData"></param>
        /// <param name="res"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool TryGetNegativeWordIdsJson(DBKey key, string sSqliteData, out string res)
        {
            res = "";
            try
            {
                // GetOrAdd creates the per-key cache on first use, so the lookup below always has
                // a dictionary to work with.
                ConcurrentDictionary<string, string> keywordDict = KeywordUUIDStringDict.GetOrAdd(key, k => new ConcurrentDictionary<string, string>());
                // As in TryParseLongListJson, a null sSqliteData throws in ContainsKey and the
                // method returns false.
                if (keywordDict.ContainsKey(sSqliteData))
                {
                    res = keywordDict[sSqliteData];
                }
                else
                {
                    if (string.IsNullOrEmpty(sSqliteData) || sSqliteData.Equals("--"))
                    {
                        res = "";
                    }
                    else
                    {
                        string[] words = sSqliteData.Split(new string[] { this.Separator }, StringSplitOptions.RemoveEmptyEntries);

                        if (words != null && words.Length > 0)
                        {
                            List<long> words_arr = new List<long>();
                            foreach (string word in words)
                            {
                                if (!string.IsNullOrEmpty(word))
                                {
                                    // Each word is resolved to a long id by NegativeWordFactory
                                    // for this key; an exception ends the loop and returns false
                                    // with nothing cached for this text.
                                    long uuid = NegativeWordFactory.GetNegativeUUID(key, word);
                                    words_arr.Add(uuid);
                                }
                            }
                            if (words_arr.Count > 0)
                            {
                                // Ids are sorted but not deduplicated, so a word repeated in the
                                // text contributes its id twice.
                                words_arr.Sort();
                                res = JsonHelper.SerializeObject(words_arr);

                            }
                            else
                            {
                                res = "";
                            }
                        }
                    }
                    // Any text that was parsed, even an empty result, is cached for good, so one
                    // lookup outcome per text and key is reused for the life of the parser.
                    keywordDict[sSqliteData] = res;
                }
                return true;
            }
            catch (System.Exception err)
            {
                LogContext.GetLogger().Print.Error(err);
                return false;
            }
        }


        /// <summary>
        /// 转化计划时间
        /// [{"week":1,"hour":[0,1,2,3,4,5,7,8,9,10,11,12,13,14,15,16,17,18,19,20,21,22,23]},{"week":2,"hour":[0,1,2,3,4,5,7,8,9,10,11,12,13,14,15,16,17,18,19,20,21,22,23]}]
        /// 计划时间转换
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool TryParseWeekScheduleJson(string sValue, out string res)
        {
            res = "";

            try
            {
                // A null sValue throws in ContainsKey and returns false, as in the other cached
                // parsers.
                if (WeekStringDict.ContainsKey(sValue))
                {
                    res = WeekStringDict[sValue];
                }
                else
                {
                    if (string.IsNullOrEmpty(sValue))
                    {
                        res = "";
                    }
                    else if (sValue.Equals("--"))
                    {
                        // "--" yields "[]" while empty text yields "", so the two inputs stay
                        // distinguishable in the output.
                        res = "[]";
                    }
                    else
                    {
                        // Deserializing "[]" yields an empty list, so dic starts empty and only
                        // weeks named in the text end up in the result.
                        List<PlanScheduleModel> weeklist = JsonHelper.Deserialize<List<PlanScheduleModel>>("[]");
                        Dictionary<int, PlanScheduleModel> dic = new Dictionary<int, PlanScheduleModel>();
                        foreach (PlanScheduleModel psm in weeklist)
                        {
                            dic[psm.week] = psm;
                        }


                        string[] week_strs = sValue.Split(new string[] { this.Separator }, StringSplitOptions.RemoveEmptyEntries);
                        if (week_strs.Length > 0)
                        {
                            foreach (string week_str in week_strs)
                            {
                                if (string.IsNullOrEmpty(week_str))
                                {
                                    continue;
                                }
                                //1=8=21
                                string[] arr = week_str.Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
                                // Entries that do not split into exactly three parts, such as
                                // "1=8" or "1=8=21=2", are skipped without error.
                                if (arr.Length == 3)
                                {
                                    // int.Parse throws on a non-numeric part; the exception is
                                    // caught, the method returns false, and nothing is cached.
                                    int week = int.Parse(arr[0].ToString());
                                    int start_hour = int.Parse(arr[1].ToString());
                                    int end_hour = int.Parse(arr[2].ToString());

                                    // A new week starts with every hour set to 1, and only the
                                    // given range is then cleared to 0.
                                    PlanScheduleModel psm = new PlanScheduleModel();
                                    for (int i = 0; i < psm.hour.Length; i++)
                                    {
                                        psm.hour[i] = 1;
                                    }
                                    psm.week = week;

                                    // If the week was already seen, the fresh model is discarded
                                    // and later ranges clear hours on the existing one, so
                                    // "1=0=6^1=22=24" clears hours 0-5 and 22-23 of week 1.
                                    if (dic.ContainsKey(week))
                                    {
                                        psm = dic[week];
                                    }
                                    else
                                    {
                                        dic[week] = psm;
                                    }
                                    // end_hour is exclusive: "1=8=21" sets hours 8 through 20 to 0
                                    // and keeps the rest at 1; start_hour not below end_hour
                                    // clears nothing, and an hour outside the array throws and
                                    // returns false.
                                    for (int i = start_hour; i < end_hour; i++)
                                    {
                                        psm.hour[i] = 0;
                                    }
                                }
                            }

                            // Built from dic, so each week appears once however many entries named
                            // it.
                            weeklist = dic.Values.ToList();
                        }

                        if (weeklist.Count > 0)
                        {
                            // Sorting by week fixes the output order, since Dictionary enumeration
                            // order is not defined and the cached JSON must be stable.
                            weeklist.Sort((x, y) => x.week.CompareTo(y.week));
                            res = JsonHelper.SerializeObject(weeklist);

                        }
                        else
                        {
                            res = "";
                        }
                    }
                    // Only successful parses reach this store, so one schedule text maps to one
                    // cached JSON for the life of the parser.
                    WeekStringDict[sValue] = res;
                }
                return true;
            }
            catch (System.Exception err)
            {
                LogContext.GetLogger().Print.Error(err);
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool TryParseDoubleStrict(string sValue, out double res)
        {
            res = 0;

            try
            {
                res = MyConvert.ToDouble(sValue);
                return true;
            }
            catch (System.Exception err)
            {
                LogContext.GetLogger().Print.Error(err);
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool TryParseDoubleSentinel(string sValue, out double res)
        {
            res = 0;

            try
            {
                // Calling Equals on the literal tolerates a null sValue; "--" yields -2 here,
                // whereas TryParseOptionalDouble maps it to 0.
                if ("--".Equals(sValue))
                {
                    res = -2;
                }
                else
                {
                    res = MyConvert.ToDouble(sValue);
                }
                return true;
            }
            catch (System.Exception err)
            {
                LogContext.GetLogger().Print.Error(err);
                return false;
            }
        }

        /// <summary>
        /// Same behaviour as TryParseDoubleStrict: direct conversion, false only on an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool TryParseDoubleBasic(string sValue, out double res)
        {
            res = 0;

            try
            {
                res = MyConvert.ToDouble(sValue);
                return true;
            }
            catch (System.Exception err)
            {
                LogContext.GetLogger().Print.Error(err);
                return false;
            }
        }


        /// <summary>
        /// string转enum MatchType
        /// </summary>
        /// <param name="sValue">enum值</param>
        /// <param name="res">返回对应的enum值</param>
        /// <returns>是否转换成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool TryParseMatchType(string sValue, out EMatchType res)
        {
            res = EMatchType.MATCH_NOT_DOWN;

            try
            {
                int iValue = MyConvert.ToInt(sValue);
                //2精确和3否定精确取消
                if (iValue == 2 || iValue == 3)
                {
                    // These two values return true with res still MATCH_NOT_DOWN, so the caller
                    // sees them exactly like that default.
                    return true;
                }
                res = (EMatchType)iValue;
                return true;
            }
            catch (System.Exception err)
            {
                LogContext.GetLogger().Print.Error(err);
                return false;
            }
        }

        /// <summary>
        /// string转enum KeywordMatchPrefer
        /// </summary>
        /// <param name="sValue">enum值</param>
        /// <param name="res">返回对应的enum值</param>
        /// <returns>是否转换成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool TryParseKeywordMatchPrefer(string sValue, out EKeywordMatchPrefer res)
        {
            res = EKeywordMatchPrefer.STANDARD;

            try
            {
                // Unchecked int-to-enum cast; failure leaves STANDARD.
                int iValue = MyConvert.ToInt(sValue);

                res = (EKeywordMatchPrefer)iValue;
                return true;
            }
            catch (System.Exception err)
            {
                LogContext.GetLogger().Print.Error(err);
                return false;
            }
        }

        /// <summary>
        /// string转short
        /// </summary>
        /// <param name="sValue">值</param>
        /// <param name="res">返回对应的short值</param>
        /// <returns>是否转换成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool TryParseShort(string sValue, out short res)
        {
            // No try block here: any exception from MyConvert.ToShort reaches the caller, and true
            // is returned whenever it does not throw.
            res = MyConvert.ToShort(sValue);
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool TryParseDoubleUnguarded(string sValue, out double res)
        {
            // Like TryParseShort, conversion errors propagate to the caller instead of producing
            // false.
            res = MyConvert.ToDouble(sValue);

            return true;
        }

        /// <summary>
        /// 将名称转换为ID
        /// </summary>
        /// <param name="LocationList"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal string GetRegionAreaCodesJson(List<string> LocationList)
        {
            string res = "";
            try
            {
                // A null or empty list returns "" without any lookup.
                if (LocationList == null || LocationList.Count == 0)
                {
                    return "";
                }

                // Only the first element is checked: if it is the literal 全国, the rest of the list
                // is ignored and "[9999999]" is returned, the same value TryParseLongListJson
                // gives for empty text.
                if (LocationList[0] == "全国")
                {
                    return "[9999999]";
                }

                List<long> listRegion = new List<long>();
                foreach (string area in LocationList)
                {
                    // "A-B" looks up B with first argument 1, a lone "A" looks up A with 0, parts
                    // after the second are ignored, and names that RegionFactory does not match
                    // are skipped.
                    string[] areaArr = area.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                    string parentStr = "";
                    string childStr = "";
                    if (areaArr.Length > 1)
                    {
                        childStr = areaArr[1];
                        if (!string.IsNullOrEmpty(childStr))
                        {
                            RegionItem m = RegionFactory.GetRegionContainAreaName(1, childStr);
                            if (m != null)
                            {
                                listRegion.Add(m.areacode);
                            }
                        }
                    }
                    else if (areaArr.Length > 0)
                    {
                        parentStr = areaArr[0];
                        if (!string.IsNullOrEmpty(parentStr))
                        {
                            RegionItem t = RegionFactory.GetRegionContainAreaName(0, parentStr);
                            if (t != null)
                            {
                                listRegion.Add(t.areacode);
                            }
                        }
                    }
                }

                if (listRegion.Count > 0)
                {
                    // Duplicates from different names resolving to the same area code are removed,
                    // then sorted; if no name matched, "" is returned.
                    listRegion = listRegion.Distinct().ToList();
                    listRegion.Sort();
                    res = JsonHelper.SerializeObject(listRegion);

                }
                else
                {
                    res = "";
                }

                return res;
            }
            catch (System.Exception err)
            {
                LogContext.GetLogger().Print.Error(err);
                return "";
            }
        }

        /// <summary>
        /// Null or empty input returns "", a first element of 9999999 returns "[]" regardless of
        /// the rest, otherwise the ids become a distinct ascending JSON array, e.g. {7,3,7} gives
        /// [3,7].
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal string GetDistinctSortedIdsJson(int[] ArrayID)
        {
            try
            {
                string res = "";
                if (ArrayID == null || ArrayID.Length == 0)
                {
                    return "";
                }

                if (ArrayID[0] == 9999999)
                {
                    return "[]";
                }

                List<int> listRegion = new List<int>();
                foreach (int ID in ArrayID)
                {

                    listRegion.Add(ID);
                }

                if (listRegion.Count > 0)
                {
                    listRegion = listRegion.Distinct().ToList();
                    listRegion.Sort();
                    res = JsonHelper.SerializeObject(listRegion);

                }
                else
                {
                    res = "";
                }

                return res;
            }
            catch (System.Exception err)
            {
                LogContext.GetLogger().Print.Error(err);
                return "";
            }
        }
        /// <summary>
        /// Same result as the other enum parsers, written with a status flag: false with SEARCH
        /// when conversion throws, otherwise an unchecked cast and true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool TryParseCampaignType(string sValue, out ECampaignType res)
        {
            res = ECampaignType.SEARCH;
            bool status = false;

            try
            {
                int iValue = MyConvert.ToInt(sValue);

                res = (ECampaignType)iValue;
                status = true;

            }
            catch (System.Exception err)
            {
                LogContext.GetLogger().Print.Error(err);
            }

            return status;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool TryParseRmktPause(string sValue, out ERmktPause res)
        {
            res = ERmktPause.enable;
            try
            {

                int iValue = MyConvert.ToInt(sValue);

                // Unchecked int-to-enum cast; failure leaves enable.
                res = (ERmktPause)iValue;
                return true;

            }
            catch (System.Exception err)
            {
                LogContext.GetLogger().Print.Error(err);
                return false;
            }
        }


        //处理设备平台
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool TryParseDeviceType(string sValue, out EDeviceType res)
        {
            res = EDeviceType.PC;
            try
            {
                int iValue = MyConvert.ToInt(sValue);
                // Unchecked int-to-enum cast; failure leaves PC.
                res = (EDeviceType)iValue;
                return true;
            }
            catch (System.Exception err)
            {
                LogContext.GetLogger().Print.Error(err);
                return false;
            }
        }

        /// <summary>
        /// Same behaviour as TryParseDoubleStrict.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool TryParseDoubleSimple(string sValue, out double res)
        {
            res = 0;

            try
            {
                res = MyConvert.ToDouble(sValue);
                return true;
            }
            catch (System.Exception err)
            {
                LogContext.GetLogger().Print.Error(err);
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool TryParseDynamicStatus(string sValue, out EDynamicStatus res)
        {

            res = EDynamicStatus.disable;
            try
            {
                // Matching is exact and case-sensitive, unlike TryParsePause; a null or unmatched
                // value hits no case and returns true with disable.
                switch (sValue)
                {
                    case "enable":
                        res = EDynamicStatus.disable;
                        break;
                    case "pause":
                        res = EDynamicStatus.enable;
                        break;
                }
                return true;
            }
            catch (System.Exception err)
            {
                LogContext.GetLogger().Print.Error(err);
                return false;
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool TryParseBidPrefer(string sValue, out EBidPrefer res)
        {
            res = EBidPrefer.CONVERT;

            try
            {
                int iValue = MyConvert.ToInt(sValue);
                // Unchecked int-to-enum cast; failure leaves CONVERT.
                res = (EBidPrefer)iValue;
                return true;
            }
            catch (System.Exception err)
            {
                LogContext.GetLogger().Print.Error(err);
                return false;
            }
        }

        /// <summary>
        /// 转化时间戳
        /// [240,335,480,675,720,915,1200]
        /// </summary>
        /// <param name="sValue"></param>
        /// <param name="res"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool TryParseIntListJson(string sValue, out string res)
        {
            // Null or empty text leaves "", otherwise each "^" part becomes an int with order and
            // duplicates kept, e.g. "240^335^240" gives [240,335,240]; nothing is cached.
            res = string.Empty;

            try
            {
                if (!string.IsNullOrEmpty(sValue))
                {
                    //切割
                    string[] strings = sValue.Split(new string[] { this.Separator }, StringSplitOptions.RemoveEmptyEntries);

                    if (strings != null && strings.Length > 0)
                    {
                        List<int> list = new List<int>();
                        foreach (string str in strings)
                        {
                            list.Add(MyConvert.ToInt(str));
                        }
                        res = JsonHelper.SerializeObject(list);
                    }
                }

                return true;
            }
            catch (Exception err)
            {
                // Failures are logged with the Words.BadBidWordEx message alongside the exception.
                LogContext.GetLogger().Print.Error(Words.BadBidWordEx, err);
                return false;
            }
        }
    }
}
