/*
 * Turns text cells from an import into enum values, numbers and JSON strings. Each Try method
 * first sets its out value to a default and converts inside a try block. On any exception it logs
 * the error and returns false, so callers must test the result rather than the out value. The
 * region, schedule and negative word conversions store each finished result in concurrent
 * dictionaries keyed by the raw cell text, and the negative word one is also split by DBKey. A
 * repeated cell therefore skips the lookups and the JSON work. Region names resolve through
 * RegionFactory, word ids through NegativeWordFactory, and lists become JSON through JsonHelper.
 */
using App.Logging;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Editor.Domain.Common;
using Pro.Common;
using Editor.Domain.CommEnum;
using Editor.BLL.Factory;

namespace ValueConverters
{
    class ValueConverter
    {
        /// <summary>
        /// Split character for region cells, set to ';' by the constructor and fixed afterwards
        /// because it is readonly.
        /// </summary>
        protected readonly char Separator; 

        /// <summary>
        /// Results of TryConvertRegionIds keyed by raw cell text, empty results included; entries
        /// are only ever added, so the cache grows with each distinct cell for the life of the
        /// instance.
        /// </summary>
        private ConcurrentDictionary<string, string> regionCache;
        /// <summary>
        /// Same kind of cache for TryConvertPlanSchedule, with the same add-only growth.
        /// </summary>
        private ConcurrentDictionary<string, string> scheduleCache;

        /// <summary>
        /// Outer key is the database and inner key the cell text, so the same words under two
        /// DBKeys are resolved separately; TryConvertNegativeWordIds creates each inner dictionary
        /// on first use.
        /// </summary>
        private ConcurrentDictionary<DBKey, ConcurrentDictionary<string, string>> negativeWordCache;

        public ValueConverter()
        {
            Separator = ';';
            regionCache = new ConcurrentDictionary<string, string>();
            scheduleCache = new ConcurrentDictionary<string, string>();
            negativeWordCache = new ConcurrentDictionary<DBKey, ConcurrentDictionary<string, string>>();
        }

        //===============数组解析公共方法============================

        internal bool TryParsePause(string InImportItem,out EPause OPsPause)
        {
            // Any text other than the two recognised values keeps this default and still returns
            // true.
            OPsPause = EPause.ADVERT_RUN; //ADVERT_PAUSE=1, //禁用，推广计划、推广组
            try
            {
                // Matching is exact after lowercasing and nothing is trimmed, so a cell with a
                // leading space falls through to the default; a null cell throws here, is logged
                // and gives false.
                System.String toLower = InImportItem.ToLower();

                if (toLower == "是")
                {
                    OPsPause = EPause.ADVERT_PAUSE; //禁用
                }
                else if (toLower == "否")
                {
                    OPsPause = EPause.ADVERT_RUN;
                }
                return true;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return false;
            }
        }

        /// <summary>
        /// The integer is cast to EAdPlatformOS with no range check, so a number without a named
        /// member is accepted and returns true; ADPLAT_FORM_ALL stays only when the conversion
        /// throws.
        /// </summary>
        internal bool TryParsePlatform(string InImportItem, out EAdPlatformOS OPeAdPlatformOS)
        {
            OPeAdPlatformOS = EAdPlatformOS.ADPLAT_FORM_ALL;
            try
            {
                Int32 weight = InImportItem.ToInt();
                OPeAdPlatformOS = (EAdPlatformOS)weight;
                return true;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return false;
            }
        }

        /// <summary>
        /// Same unchecked cast as TryParsePlatform; low is the value left when the conversion
        /// throws.
        /// </summary>
        internal bool TryParseShowProbability(string InImportItem, out EShowProb OPeShowProb)
        {
            OPeShowProb = EShowProb.low;
            try
            {
                Int32 weight = InImportItem.ToInt();
                OPeShowProb = (EShowProb)weight;
                return true;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return false;
            }
        }

        internal bool TryParseDoubleOrZero(string InImportItem, out double Opercent)
        {
            Opercent = 0.0;

            try
            {
                if (InImportItem == "不调节")
                {
                    Opercent = 0.0;
                }
                else
                {
                    Opercent = InImportItem.ToDouble();
                }
                return true;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return false;
            }
        }

        internal bool TryParseOnlineStatus(EDataType InEDataType,string InImportItem, out EOnlineStatus OPeStatus)
        {
            // The number-to-status mapping also takes the data type, so the same cell text can
            // give different statuses for different EDataType values.
            OPeStatus = EOnlineStatus.ON_LINE_RUNNING;
            try
            {
                Int32 weight = InImportItem.ToInt();
                OPeStatus = OnlineStatusHelper.GetOnlineStatus(InEDataType,weight);
                return true;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return false;
            }
        }

        /// <summary>
        /// Converts a ';'-separated list of region names, each a single name or two names joined by
        /// '-', into a JSON array of distinct ascending area codes; three special texts are handled
        /// before splitting.
        /// </summary>
        internal bool TryConvertRegionIds(string importString,out string exportString)
        {
            exportString = ""; 
            try
            {
                // A hit returns the stored result without calling RegionFactory; a miss is
                // computed below and stored at the end. Entries are never removed, so the indexer
                // read after ContainsKey cannot miss.
                if (regionCache.ContainsKey(importString))
                {
                    exportString = regionCache[importString];
                }
                else
                {
                    //===========================================================
                    if (string.IsNullOrEmpty(importString))
                    {
                        // An empty cell and the marker checked next both map to the nationwide
                        // text, while that nationwide text as input maps to ALL instead.
                        exportString = "全国";
                    }
                    else if (importString.Equals("不限地域"))
                    {
                        exportString = "全国";
                    }
                    else if (importString.Equals("全国"))
                    {
                        exportString = "ALL";
                    }
                    else
                    {
                        //===========================================================
                        String[] inputArray = importString.Split(new char[] { Separator }, StringSplitOptions.RemoveEmptyEntries);

                        // The split drops empty pieces, so a cell made only of separators, such as
                        // ";;", ends here with "".
                        if (inputArray == null || inputArray.Length == 0)
                        {
                            exportString = "";
                        }
                        else
                        {
                            List<long> typeIdArray = new List<long>();
                            //===============================
                            foreach (string p in inputArray)
                            {
                                // Two or more parts look up the second part with level argument 1
                                // and ignore the rest; a single part is looked up with level
                                // argument 0. Example: "A-B;C" looks up B at level 1 and C at
                                // level 0.
                                String[] nextitem = p.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);

                                String pro = "";
                                String city = "";
                                if (nextitem.Length > 1)
                                {
                                    city = nextitem[1];
                                    if (!string.IsNullOrEmpty(city))
                                    {
                                        RegionItem item = RegionFactory.GetRegionContainAreaName(1, city);
                                        // A name that RegionFactory cannot match is skipped
                                        // without error, so a cell with some unknown names still
                                        // succeeds with the rest.
                                        if (item != null)
                                            typeIdArray.Add(item.areacode);
                                    }
                                }
                                else if (nextitem.Length > 0)
                                {
                                    pro = nextitem[0];
                                    if (!string.IsNullOrEmpty(pro))
                                    {
                                        RegionItem item = RegionFactory.GetRegionContainAreaName(0, pro);
                                        if (item != null)
                                            typeIdArray.Add(item.areacode);
                                    }
                                }
                            }

                            if (typeIdArray.Count > 0)
                            {
                                // Duplicates are removed and codes sorted ascending, so the order
                                // and repeats in the cell do not matter: codes 30, 10 and 30 give
                                // a JSON array of 10 then 30.
                                typeIdArray = typeIdArray.Distinct().ToList();
                                typeIdArray.Sort();
                                exportString = JsonHelper.SerializeObject(typeIdArray);
                            }
                            else
                            {
                                exportString = ""; //为空是因为此处创建计划放的是0
                            }
                        }
                    }
                    // Stored after every branch, empty result included; an exception skips this
                    // line, so a failing cell is recomputed and fails again on each call.
                    regionCache[importString]=exportString;
                }
                return true;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return false;
            }
        }

        /// <summary>
        /// Splits on ';', drops empty pieces and serializes the remaining strings as a JSON array
        /// in cell order, with no trimming, deduplication or caching; an empty cell gives "".
        /// </summary>
        internal bool TryConvertSemicolonList(string importString, out string exportString)
        {
            exportString = "";
            try
            {
                if (!string.IsNullOrEmpty(importString))
                {
                    String[] typeArray = importString.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                    exportString = JsonHelper.SerializeObject(typeArray);
                }

                return true;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return false;
            }
        }

        /// <summary>
        /// Builds a JSON list of weekday and hour ranges from text such as "W1[08-20];W3[00-23]",
        /// and uses scheduleCache the same way TryConvertRegionIds uses its cache.
        /// </summary>
        internal bool TryConvertPlanSchedule(string importString, out string exportString)
        {
            exportString = "";
            try
            {
                if (scheduleCache.ContainsKey(importString))
                {
                    exportString = scheduleCache[importString];
                }
                else
                {
                    if (string.IsNullOrEmpty(importString))
                    {
                        exportString = "";
                    }
                    else if (importString.Equals("全24小时"))
                    {
                        // This branch returns a fixed text covering weekdays 1 to 7 and hours 0 to
                        // 23, not the JSON list the other branch produces.
                        exportString = "W1[0-23];W2[0-23];W3[0-23];W4[0-23];W5[0-23];W6[0-23];W7[0-23];";
                    }
                    else
                    {
                        // Trailing ';' characters are removed first, and empty pieces left between
                        // separators are skipped by the check inside the loop.
                        string maxString = importString.TrimEnd(';');
                        List<PlanScheduleModel> timelist = new List<PlanScheduleModel>();
                        if (!string.IsNullOrEmpty(maxString))
                        {
                            string[] timeArray = System.Text.RegularExpressions.Regex.Split(maxString, ";");
                            foreach (var time in timeArray)
                            {
                                if (!string.IsNullOrEmpty(time))
                                {
                                    // Splitting on '[', '-' and ']' and dropping empty pieces
                                    // gives the weekday, start hour and end hour, for example
                                    // "W1[08-20]" gives "W1", "08" and "20"; other text is
                                    // dropped without an error.
                                    string[] timeInfo = System.Text.RegularExpressions.Regex.Split(time, "[\\[\\-\\]]").Where(s => s.Length > 0).ToArray();
                                    // Pieces that do not split into exactly three parts, such as
                                    // "W1[08]", are left out; if none remain, the result is "".
                                    if (timeInfo.Length == 3)
                                    {
                                        PlanScheduleModel model = new PlanScheduleModel();
                                        // The weekday is read from the first piece after its
                                        // leading 'W'.
                                        model.weekDay = int.Parse(timeInfo[0].TrimStart('W'));
                                        model.startHour = int.Parse(timeInfo[1]);
                                        // A piece that is not a number throws and the whole cell
                                        // returns false.
                                        model.endHour = int.Parse(timeInfo[2]);
                                        timelist.Add(model);
                                    }
                                }
                            }
                        }

                        if (timelist.Count > 0)
                        {
                            // Entries are ordered by weekday only, and List.Sort is not stable, so
                            // two ranges for the same weekday may come out in either order.
                            timelist.Sort((x, y) => x.weekDay.CompareTo(y.weekDay));
                            exportString = JsonHelper.SerializeObject(timelist);
                        }
                        else
                        {
                            exportString = "";
                        }

                    }
                    // Cached like region results, empty result included; a cell that threw is not
                    // stored.
                    scheduleCache[importString] = exportString;
                }
                return true;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return false;
            }
        }

        internal bool TryParseNumber(string InImportItem, out double weight)
        {
            weight = 0.0;
            try
            {
                weight = InImportItem.ToDouble();
                return true;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return false;
            }
        }

        /// <summary>
        /// Same conversion and failure rule as TryParseNumber.
        /// </summary>
        internal bool TryParseRate(string importString, out double exportString)
        {
            exportString = 0.0;
           
            try
            {
                exportString =  importString.ToDouble();
                return true;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return false;
            }
        }

        /// <summary>
        /// Looks up or creates a negative keyword id for each ';'-separated word through
        /// NegativeWordFactory. Results are cached per dbKey, then per cell text.
        /// </summary>
        internal bool TryConvertNegativeWordIds(DBKey dbKey, string importString, out string exportString)
        {
            // An empty cell gives "" and is still cached under its dbKey.
            exportString = "";
            try
            {
                // GetOrAdd creates the inner dictionary for a new DBKey on first use; under a race
                // the factory may run twice, but only one dictionary is kept.
                ConcurrentDictionary<string, string> keyCache = negativeWordCache.GetOrAdd(dbKey, k => new ConcurrentDictionary<string, string>());
                if (keyCache.ContainsKey(importString))
                {
                    exportString = keyCache[importString];
                }
                else
                {
                    if (string.IsNullOrEmpty(importString))
                    {
                        exportString = "";
                    }
                    else
                    {
                        String[] typeArray = importString.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
    
                        if (typeArray != null && typeArray.Length > 0)
                        {
                            List<long> typeIdArray = new List<long>();
                            //===============================
                            foreach (string p in typeArray)
                            {
                                // Words keep their cell order and repeats, unlike region codes,
                                // which are deduplicated and sorted: "a;b;a" gives three ids in
                                // that order.
                                if (!string.IsNullOrEmpty(p))
                                {
                                    // Word text is passed as it stands, without trimming, so " a"
                                    // and "a" are separate lookups.
                                    long typeId = NegativeWordFactory.GetNegativeUUID(dbKey, p);
                                    typeIdArray.Add(typeId);
                                }
                            }
    
                            if (typeIdArray.Count > 0)
                            {
                                exportString = JsonHelper.SerializeObject(typeIdArray);
                            }
                            else
                            {
                                exportString = "";
                            }
                        }
                    }
                    // Stored per dbKey and text, so NegativeWordFactory is not called again for a
                    // cell already stored in that database; a throwing lookup stores nothing.
                    keyCache[importString] = exportString;
                }
        
                return true;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return false;
            }
        }
        

        internal bool TryParseMatchType(string InImportItem, out EMatchType weight)
        {
            // Integer cast to EMatchType without a range check; MATCH_CONTAINS stays only when the
            // conversion throws.
            weight = EMatchType.MATCH_CONTAINS;
            try
            {
                Int32 matchConfig = InImportItem.ToInt();
                weight = (EMatchType)matchConfig;
                return true;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return false;
            }
        }

        /// <summary>
        /// There is no try block, so a conversion failure propagates to the caller instead of
        /// returning false; when the method does return, the result is true.
        /// </summary>
        internal bool TryParseDoubleStrict(string InImportItem, out double weight)
        {
            weight = InImportItem.ToDouble();
            return true;
        }

        /// <summary>
        /// Maps a numeric type code to EDataType; a code without a case, such as 13, falls through
        /// and returns the enum value 0.
        /// </summary>
        internal EDataType MapDataType(Int32 smartIdx)
        {
            EDataType dataType = 0;

            switch (smartIdx)
            {
                case 0: //计划
                    return EDataType.UNIT_PLAN;
                case 10: //APP定向
                    return EDataType.UNIT_APP_TARGETING;
                case 11: //APP行为
                    return EDataType.UNIT_APP_BEHAVIOR;
                case 12: //用户兴趣
                    return EDataType.UNIT_USER_TARGETING;
                case 14: //人群定向
                    return EDataType.UNIT_CROWD_TARGETING;
                case 112: //腾讯人口
                    return EDataType.UNIT_CROWD_TENCENT_LABEL;
                case 116: //360人口
                    return EDataType.UNIT_CROWD_360_LABEL;
                case 117: //微博人口
                    return EDataType.UNIT_CROWD_WEIBO_LABEL;
                case 118: //阿里人口
                    return EDataType.UNIT_CROWD_ALI_LABEL;
                case 119: //字节人口
                    return EDataType.UNIT_CROWD_BYTE_LABEL;
                case 126: //神马人口
                    return EDataType.UNIT_CROWD_SHENMA_LABEL;
                case 127: //快手人口
                    return EDataType.UNIT_CROWD_KUAIWEI_LABEL;
                case 128: //百度人口
                    return EDataType.UNIT_CROWD_BAIDU_LABEL;
                case 1000: //关键词
                    return EDataType.UNIT_KEYWORD_LINE;
                case 1001: //通投包
                    return EDataType.UNIT_GENERAL_PACKAGE;
                case 1002: //智能通投包
                    return EDataType.UNIT_SMART_GENERAL;
                case 1003: //专属通投包
                    return EDataType.UNIT_EXCLUSIVE_GENERAL;
                case 1005: //自定义通投包
                    return EDataType.UNIT_CUSTOM_GENERAL;
                case 134: //创意--标题
                    return EDataType.UNIT_CREATE_TITLE;
                case 135: //创意--描述
                    return EDataType.UNIT_CREATE_DESCRIBE;
                case 136: //创意--展示URL
                    return EDataType.UNIT_CREATE_SHOW_URL;
                case 137: //创意--访问ULR
                    return EDataType.UNIT_CREATE_VISIT_URL;
            }

            return dataType;
        }
        
        /// <summary>
        /// List form of the region conversion, with the same '-' split, lookups, deduplication and
        /// sort. It has no cache and no ALL branch, and a failure returns "" instead of false.
        /// </summary>
        internal string BuildRegionIdsJson(List<string> cityList)
        {
            string exportString = "";
            try
            {
                if (cityList == null || cityList.Count == 0)
                {
                    return "";
                }

                // Only the first entry is checked for the no-limit marker: if it matches, the rest
                // of the list is ignored, and if the marker appears later it is looked up as an
                // ordinary name.
                if (cityList[0] == "不限地域")
                {
                    return "全国";
                }

                List<long> typeIdArray = new List<long>();
                //===============================

                foreach (string m_string in cityList)
                {
                    //广东省-广州市
                    String[] nextitem = m_string.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);

                    String pro = "";
                    String city = "";

                    // Same rule as TryConvertRegionIds: the second part is looked up with level
                    // argument 1, otherwise the single part with level argument 0, and unmatched
                    // names are skipped.
                    if (nextitem.Length > 1)
                    {
                        city = nextitem[1];
                        if (!string.IsNullOrEmpty(city))
                        {
                            RegionItem item = RegionFactory.GetRegionContainAreaName(1, city);
                            if (item != null)
                                typeIdArray.Add(item.areacode);
                        }
                    }
                    else if (nextitem.Length > 0)
                    {
                        pro = nextitem[0];
                        if (!string.IsNullOrEmpty(pro))
                        {
                            RegionItem item = RegionFactory.GetRegionContainAreaName(0, pro);
                            if (item != null)
                                typeIdArray.Add(item.areacode);
                        }
                    }
                }



                if (typeIdArray.Count > 0)
                {
                    typeIdArray = typeIdArray.Distinct().ToList();
                    typeIdArray.Sort();
                    exportString = JsonHelper.SerializeObject(typeIdArray);
                }
                else
                {
                    exportString = ""; //为空是因为此处创建计划放的是0
                }

                // An empty result means either that no names matched or, through the catch below,
                // that an exception occurred; callers cannot tell these apart.
                return exportString;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return "";
            }
        }
    }
}
