/*
 * Converts raw text values from a downloaded report into model values: enums, numbers, and JSON
 * strings for regions, IP lists, hourly schedules and negative-word ids. Most converters return
 * their result through an out parameter and return true on success, or log the exception and
 * return false. GetPrice has no catch, and the two GetAccountRegions overloads return the JSON
 * directly, with an empty string on failure. Region, schedule and negative-word results are cached
 * per instance in concurrent dictionaries keyed by the raw input, so a value repeated across
 * report rows is parsed or looked up once.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Pro.Common;
using System.Collections.Concurrent;

namespace Editor.BLL.Online.Download.DownloadQuality
{
    /// <summary>
    /// The caches live on the instance, so reusing one instance across a download shares cached
    /// results, and a new instance starts empty.
    /// </summary>
    class DownloadQualityHelper
    {
        /// <summary>
        /// Separator between region entries in GetPlanRegions; GetPlanExcludeIps splits on the same
        /// character but writes it literally.
        /// </summary>
        protected readonly char mSplitChar = ';';

        #region Private Data
        /// <summary>
        /// 地域缓存
        /// </summary>
        private ConcurrentDictionary<string, string> mDicRegionsCache = new ConcurrentDictionary<string, string>();
        /// <summary>
        /// 详细投放时段缓存
        /// </summary>
        private ConcurrentDictionary<string, string> mDicScheduleCache = new ConcurrentDictionary<string, string>();
        /// <summary>
        /// 否定词缓存
        /// </summary>
        private ConcurrentDictionary<string, string> mDicNegativeCache = new ConcurrentDictionary<string, string>();
        #endregion

        #region PlanInfo
        /// <summary>
        /// 获取推广计划是否暂停
        /// </summary>
        /// <param name="aValue"></param>
        /// <param name="oData"></param>
        /// <returns></returns>
        internal bool GetPause(string aValue, out EPause oData)
        {
            // Any value other than true or false (compared case-insensitively) leaves No and still
            // returns true.
            oData = EPause.No;
            try
            {
                // A null aValue throws here, which is logged and returns false.
                switch (aValue.ToLower())
                {
                    case "true":
                        oData = EPause.Yes;
                        break;

                    case "false":
                        oData = EPause.No;
                        break;
                }

                return true;
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 获取设备倾向
        /// </summary>
        /// <param name="aValue"></param>
        /// <param name="oData"></param>
        /// <returns></returns>
        internal bool GetPlatformOS(string aValue, out EAdPlatformOS oData)
        {
            // The cast does not check that the number is a defined EAdPlatformOS member, so any
            // integer MyConvert yields is passed through.
            oData = EAdPlatformOS.All;
            try
            {
                int flag = MyConvert.ToInt(aValue);
                oData = (EAdPlatformOS)flag;
                return true;
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 搜狗专用：获取投放状态
        /// </summary>
        /// <param name="aValue"></param>
        /// <param name="oData"></param>
        /// <returns></returns>
        internal bool GetShowProb(string aValue, out EShowProb oData)
        {
            // As in GetPlatformOS, the integer is cast without checking it against the defined
            // EShowProb members.
            oData = EShowProb.Normal;
            try
            {
                int flag = MyConvert.ToInt(aValue);
                oData = (EShowProb)flag;
                return true;
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 获取推广计划预算
        /// </summary>
        /// <param name="aValue"></param>
        /// <param name="oData"></param>
        /// <returns></returns>
        internal bool GetPlanBudget(string aValue, out double oData)
        {
            oData = 0;
            try
            {
                if (aValue == "-1")
                {
                    oData = 0;
                }
                else
                {
                    oData = MyConvert.ToDouble(aValue);
                }
                return true;
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 获取推广状态(模型内)
        /// </summary>
        /// <param name="aValue"></param>
        /// <param name="oData"></param>
        /// <returns></returns>
        internal bool GetOnlineStatus(EDataType aDataType, string aValue, out EOnlineStatus oData)
        {
            oData = EOnlineStatus.OnlineStatusUnknow;
            try
            {
                int flag = MyConvert.ToInt(aValue);
                // The mapping from numeric code to status is done by OnlineStatusHelper, with
                // aDataType passed as an input.
                oData = OnlineStatusHelper.GetOnlineStatus(aDataType, flag);
                return true;
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 获取推广计划-投放地域
        /// </summary>
        /// <param name="aValue"></param>
        /// <param name="oData"></param>
        /// <returns></returns>
        internal bool GetPlanRegions(string aValue, out string oData)
        {
            oData = "";
            try
            {
                //1.校验数据
                if (mDicRegionsCache.ContainsKey(aValue))
                {
                    // Cached results are returned without another region lookup, including empty
                    // strings for input that matched nothing.
                    oData = mDicRegionsCache[aValue];
                    return true;
                }
                // A null aValue never reaches this check, because ContainsKey throws on a null key
                // and the catch returns false; only the empty string maps to [0] here.
                if (string.IsNullOrEmpty(aValue))
                {
                    oData = "[0]";
                }
                else if (aValue.Equals("所有地域"))
                {
                    // The literal 所有地域 gives [0] and 使用账户地域设置 gives [1], both as fixed JSON
                    // arrays, without consulting the region factory.
                    oData = "[0]";
                }
                else if (aValue.Equals("使用账户地域设置"))
                {
                    oData = "[1]";
                }
                else
                {
                    // Each entry between separators is one region; empty entries from doubled or
                    // trailing separators are dropped.
                    string[] arrRegions = aValue.Split(new char[] { mSplitChar }, StringSplitOptions.RemoveEmptyEntries);
                    if (arrRegions != null && arrRegions.Length > 0)
                    {
                        List<long> listTemp = new List<long>();
                        foreach (string item in arrRegions)
                        {
                            string[] ary1 = item.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                            string province = "";
                            string city = "";
                            // With a dash, only the part after the first dash is used and is
                            // looked up at level 1; with no dash, the whole entry is looked up at
                            // level 0. For A-B;C, B is looked up at level 1 and C at level 0, and
                            // a third part, as in A-B-D, is ignored.
                            if (ary1.Length > 1)
                            {
                                city = ary1[1];
                                if (!string.IsNullOrEmpty(city))
                                {
                                    RegionItem model = Factory.RegionFactory.GetRegionContainAreaName(1, city);
                                    // Names the factory cannot match are skipped, so partly
                                    // recognised input still yields a list.
                                    if(model != null)
                                    {
                                        listTemp.Add(model.areacode);
                                    }
                                }
                            }
                            else if (ary1.Length > 0)
                            {
                                province = ary1[0];
                                if (!string.IsNullOrEmpty(province))
                                {
                                    RegionItem model = Factory.RegionFactory.GetRegionContainAreaName(0, province);
                                    if(model != null)
                                    { 
                                        listTemp.Add(model.areacode);
                                    }
                                }
                            }
                        }

                        if (listTemp.Count > 0)
                        {
                            // Duplicates are removed and codes are sorted, so the same set of
                            // regions always serialises the same way: codes 30, 10, 30 become
                            // [10,30].
                            listTemp = listTemp.Distinct().ToList();
                            listTemp.Sort();
                            oData = JsonHelper.SerializeObject(listTemp);
                        }
                        else
                        {
                            // When no name matched, the result is an empty string rather than [],
                            // and true is still returned.
                            oData = "";
                        }
                    }
                    else
                    {
                        oData = "";
                    }
                }
                // Only successful results reach the cache; later calls with the same string reuse
                // this stored text.
                mDicRegionsCache[aValue] = oData;
                return true;
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 获取推广计划-IP黑名单
        /// </summary>
        /// <param name="aValue"></param>
        /// <param name="oData"></param>
        /// <returns></returns>
        internal bool GetPlanExcludeIps(string aValue, out string oData)
        {
            oData = "";
            try
            {
                // Null or empty input returns true with an empty string; otherwise entries are
                // kept as raw text, so a;b;;c serialises to a JSON array of a, b and c.
                if (!string.IsNullOrEmpty(aValue))
                {
                    string[] arr = aValue.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    oData = JsonHelper.SerializeObject(arr);
                }
                return true;
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 获取推广计划-详细投放时段
        /// </summary>
        /// <param name="aValue"></param>
        /// <param name="oData"></param>
        /// <returns></returns>
        internal bool GetPlanSchedule(string aValue, out string oData)
        {
            oData = "";
            try
            {
                // ContainsKey throws for a null aValue, which ends in the catch and a false
                // return.
                if (mDicScheduleCache.ContainsKey(aValue))
                {
                    oData = mDicScheduleCache[aValue];
                    return true;
                }
                //1.校验数据
                if (string.IsNullOrEmpty(aValue))
                {
                    // Empty input means no schedule and is cached as an empty string.
                    oData = "";
                }
                else if (aValue.Equals("-"))
                {
                    // The dash form yields the full template: weeks 1 to 7, each with 24 hour
                    // flags set to 1.
                    oData = "[{\"week\":1,\"hour\":[1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1]},{\"week\":2,\"hour\":[1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1]},{\"week\":3,\"hour\":[1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1]},{\"week\":4,\"hour\":[1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1]},{\"week\":5,\"hour\":[1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1]},{\"week\":6,\"hour\":[1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1]},{\"week\":7,\"hour\":[1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1]}]";
                }
                else
                {
                    // The template is deserialised on every call, so each call gets fresh objects
                    // and marking hours below never alters a shared default or an earlier cached
                    // result.
                    List<PlanScheduleModel> listSchedule
                        = JsonHelper.Deserialize<List<PlanScheduleModel>>("[{\"week\":1,\"hour\":[1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1]},{\"week\":2,\"hour\":[1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1]},{\"week\":3,\"hour\":[1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1]},{\"week\":4,\"hour\":[1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1]},{\"week\":5,\"hour\":[1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1]},{\"week\":6,\"hour\":[1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1]},{\"week\":7,\"hour\":[1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1]}]");
                    Dictionary<int, PlanScheduleModel> dic = new Dictionary<int, PlanScheduleModel>();
                    foreach (PlanScheduleModel item in listSchedule)
                    {
                        // Template entries are indexed by week so that input pieces update the
                        // matching day in place.
                        dic[item.week] = item;
                    }
                    // Input is a list of pieces separated by ||, each of the form
                    // week**start**end.
                    string[] arr = aValue.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
                    if (arr.Length > 0)
                    {
                        foreach (string item in arr)
                        {
                            if (!string.IsNullOrEmpty(item))
                            {
                                string[] tempTime = item.Split(new string[] { "**" }, StringSplitOptions.RemoveEmptyEntries);
                                // Pieces without exactly three parts are skipped. Non-numeric
                                // parts make int.Parse throw, which is logged and returns false.
                                if (tempTime.Length == 3)
                                {
                                    int week = int.Parse(tempTime[0].ToString());
                                    int start = int.Parse(tempTime[1].ToString());
                                    int end = int.Parse(tempTime[2].ToString());
                                    // A fresh all-ones model is prepared for a week outside the
                                    // template; if the week already exists, it is discarded in
                                    // favour of the dictionary entry.
                                    PlanScheduleModel model = new PlanScheduleModel();
                                    for (int j = 0; j < model.hour.Length; j++)
                                    {
                                        model.hour[j] = 1;
                                    }
                                    model.week = week;
                                    if (dic.ContainsKey(week))
                                    {
                                        model = dic[week];
                                    }
                                    else
                                    {
                                        dic[week] = model;
                                    }

                                    // Hours from start up to but not including end are set to 0,
                                    // and later pieces for the same week add to earlier ones. For
                                    // 2**9**18, week 2 gets 0 at hours 9 through 17, while all
                                    // other hours and weeks stay 1. An end beyond the hour array
                                    // throws and returns false.
                                    for (int i = start; i < end; i++)
                                    {
                                        model.hour[i] = 0;
                                    }
                                }
                            }
                        }
                        // The template list is replaced by the dictionary values, which include
                        // any extra weeks created above.
                        listSchedule = dic.Values.ToList();
                    }

                    if (listSchedule.Count > 0)
                    {
                        // Dictionary enumeration order is not guaranteed, so the list is sorted by
                        // week to keep the JSON in week order.
                        listSchedule.Sort((x, y) =>
                        {
                            return x.week.CompareTo(y.week);
                        });
                        oData = JsonHelper.SerializeObject(listSchedule);
                    }
                    else
                    {
                        oData = "";
                    }
                }
                // Only successfully parsed schedules are cached, keyed by the raw input text.
                mDicScheduleCache[aValue] = oData;
                return true;
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
                return false;
            }
        }
        #endregion

        #region GroupInfo
        /// <summary>
        /// 搜狗专用：最高溢价比
        /// </summary>
        /// <param name="aValue"></param>
        /// <param name="oData"></param>
        /// <returns></returns>
        internal bool GetGroupRatio(string aValue, out double oData)
        {
            oData = 0;
            try
            {
                oData = MyConvert.ToDouble(aValue);
                return true;
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 搜狗专用：推广组出价
        /// </summary>
        /// <param name="aValue"></param>
        /// <param name="oData"></param>
        /// <returns></returns>
        internal bool GetGroupPrice(string aValue, out double oData)
        {
            oData = 0;
            try
            {
                oData = MyConvert.ToDouble(aValue);
                return true;
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 获取推广组的否定关键词
        /// </summary>
        /// <param name="data">A建;B建</param>
        /// <param name="negative">Json 的关键词id列表</param>
        /// <returns></returns>
        internal bool GetNegative(DBKey aKey, string data, out string negative)
        {
            negative = "";
            try
            {
                // The cache is keyed on data alone. A null data makes ContainsKey throw and
                // returns false.
                if (mDicNegativeCache.ContainsKey(data))
                {
                    negative = mDicNegativeCache[data];
                    return true;
                }
                //1.对否定词的 全局-关键词 进行存在验证
                if (string.IsNullOrEmpty(data))
                {
                    negative = "";
                }
                else
                {
                    // Each non-empty entry between semicolons is one word.
                    string[] arr = data.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                    if (arr != null && arr.Length > 0)
                    {
                        List<long> listTemp = new List<long>();
                        foreach (string item in arr)
                        {
                            if (!string.IsNullOrEmpty(item))
                            {
                                // Each word is resolved to an id through the negative-word factory
                                // under aKey. Ids keep input order and duplicates are not removed,
                                // so a word listed twice is looked up and added twice.
                                long id = Factory.NegativeWordFactory.GetNegativeUUID(aKey, item);
                                listTemp.Add(id);
                            }
                        }
                        if (listTemp.Count > 0)
                        {
                            negative = JsonHelper.SerializeObject(listTemp);
                        }
                        else
                        {
                            negative = "";
                        }
                    }
                }
                // Empty or unmatched input is cached as an empty string, as are successful lists.
                mDicNegativeCache[data] = negative;
                return true;
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
                return false;
            }
        }

        #endregion

        #region Keywordinfo
        /// <summary>
        /// 获取匹配方式
        /// </summary>
        /// <param name="data">精确匹配、短语匹配、广泛匹配</param>
        /// <param name="matchType"></param>
        /// <returns></returns>
        internal bool GetMatchType(string data, out EMatchType matchType)
        {
            matchType = EMatchType.Exact;
            try
            {
                // The number is cast to EMatchType without checking that it is a defined member.
                int flag = MyConvert.ToInt(data);
                matchType = (EMatchType)flag;
                return true;
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
                return false;
            }
        }
        #endregion

        #region PriceTemplate
        /// <summary>
        /// 获取价格模板-均价
        /// </summary>
        /// <param name="data"></param>
        /// <param name="Price"></param>
        /// <returns></returns>
        internal bool GetPrice(string data, out double Price)
        {
            Price = MyConvert.ToDouble(data);
            return true;
        }
        #endregion

        #region 账户
        /// <summary>
        /// 地域，所有地域、所有 -省-市 --一线城市，所有 -省-市--二线城市，...
        /// </summary>
        /// <param name="aValue"></param>
        /// <returns></returns>
        internal string GetAccountRegions(List<string> aValue)
        {
            string oData = "";
            try
            {
                // A null or empty list gives an empty string.
                if (aValue == null || aValue.Count == 0)
                {
                    return "";
                }
                else if (aValue[0] == "所有地域")
                {
                    // Only the first element is checked for the all-regions literal; if it
                    // matches, the rest of the list is ignored and [0] is returned.
                    return "[0]";
                }
               
                {
                    List<long> listTemp = new List<long>();
                    // Each list element is one region, using the same dash rule as GetPlanRegions:
                    // the text after the first dash is looked up at level 1, otherwise the whole
                    // element at level 0. Nothing is cached here.
                    foreach (string item in aValue)
                    {
                        string[] ary1 = item.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                        string province = "";
                        string city = "";
                        if (ary1.Length > 1)
                        {
                            city = ary1[1];
                            if (!string.IsNullOrEmpty(city))
                            {
                                RegionItem model = Factory.RegionFactory.GetRegionContainAreaName(1, city);
                                if (model != null)
                                {
                                    listTemp.Add(model.areacode);
                                }
                            }

                        }
                        else if (ary1.Length > 0)
                        {
                            province = ary1[0];
                            if (!string.IsNullOrEmpty(province))
                            {
                                RegionItem model = Factory.RegionFactory.GetRegionContainAreaName(0, province);
                                if (model != null)
                                {
                                    listTemp.Add(model.areacode);
                                }
                            }
                        }
                    }

                    if (listTemp.Count > 0)
                    {
                        // Codes are deduplicated and sorted, so the JSON is stable for the same
                        // set of names.
                        listTemp = listTemp.Distinct().ToList();
                        listTemp.Sort();
                        oData = JsonHelper.SerializeObject(listTemp);
                    }
                    else
                    {
                        oData = "";
                    }
                }
                return oData;
            }
            catch (Exception ex)
            {
                // Errors are logged and returned as an empty string, the same result as when no
                // region matched.
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
                return "";
            }
        }
        /// <summary>
        /// This numeric overload takes codes as given, without a region lookup. A first element of
        /// 9999999 returns [0]; otherwise duplicates are dropped and codes are sorted, so {5,3,5}
        /// gives [3,5].
        /// </summary>
        internal string GetAccountRegions(int[] aValue)
        {
            try
            {
                string oData = "";
                if (aValue == null || aValue.Length == 0)
                {
                    return "";
                }
                else if (aValue[0] == 9999999)
                {
                    return "[0]";
                }
                {
                    List<int> listTemp = new List<int>();
                    foreach (var item in aValue)
                    {
                        listTemp.Add(item);
                    }
                    if (listTemp.Count > 0)
                    {
                        listTemp = listTemp.Distinct().ToList();
                        listTemp.Sort();
                        oData = JsonHelper.SerializeObject(listTemp);
                    }
                    else
                    {
                        oData = "";
                    }
                }
                return oData;
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
                return "";
            }
        }

        #endregion
    }
}
