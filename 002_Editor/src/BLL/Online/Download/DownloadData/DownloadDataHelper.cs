/*
 * Converts raw string values from downloaded records into typed values, enum values or JSON
 * strings for the editor's domain objects. Most methods follow one pattern: assign a default to
 * the out value, convert inside a try, return true, and on any exception log it and return false,
 * so the caller can read the out value either way. Three thread-safe caches store the region,
 * schedule and negative-word conversions, keyed by the raw input string, so a repeated value skips
 * parsing and the factory lookups. List fields arrive joined by "||" and leave as JSON arrays
 * built by JsonHelper. The caches are the only shared state, so the methods need no call order.
 */
using Editor.Domain.Common;
using static Pro.Custom.Log.MyLog;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Editor.Domain.CommEnum;
using Pro.Common;
using Editor.BLL.Factory;

namespace Editor.BLL.Online.Download.DownloadData
{
    class DownloadDataHelper
    {
        /// <summary>
        /// Separator between list entries in raw values; the schedule and tab parsers use the same
        /// "||" as a literal.
        /// </summary>
        protected readonly string mSplitChar = "||";

        /// <summary>
        /// Maps a raw region string to its JSON result. Results are stored even when empty, and
        /// nothing in this class removes entries, so the cache grows with each distinct input for
        /// the life of the instance.
        /// </summary>
        ConcurrentDictionary<string, string> mDicRegionsCache = new ConcurrentDictionary<string, string>();
        /// <summary>
        /// Maps a raw schedule string to its serialized week/hour JSON; filled only after a
        /// conversion finishes without an exception.
        /// </summary>
        ConcurrentDictionary<string, string> mDicScheduleCache = new ConcurrentDictionary<string, string>();
        /// <summary>
        /// Maps a raw negative-word string to its JSON array of ids; the key is the data string
        /// alone.
        /// </summary>
        ConcurrentDictionary<string, string> mDicNegativeCache = new ConcurrentDictionary<string, string>();

        /// <summary>
        /// Case-insensitive "true" gives Pause and "false" gives NoPause; any other text keeps
        /// NoPause and still returns true. A null value throws in ToLower, which is logged, and the
        /// method returns false.
        /// </summary>
        internal bool GetPause(string aValue, out EPause oData)
        {
            oData = EPause.NoPause;
            try
            {
                switch (aValue.ToLower())
                {
                    case "true":
                        oData = EPause.Pause;
                        break;
                    case "false":
                        oData = EPause.NoPause;
                        break;
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// Same scheme as GetPause, but the default for unmatched text is JoinUnion, so only
        /// "false" in any case yields CloseUnion.
        /// </summary>
        internal bool GetJoinUnion(string aValue, out EJoinUnion oData)
        {
            oData = EJoinUnion.JoinUnion;
            try
            {
                switch (aValue.ToLower())
                {
                    case "true":
                        oData = EJoinUnion.JoinUnion;
                        break;
                    case "false":
                        oData = EJoinUnion.CloseUnion;
                        break;
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// Casts the converted integer straight to the enum with no range check, so an undefined
        /// number becomes an enum value that matches no named member.
        /// </summary>
        internal bool GetPlatformOS(string aValue, out EAdPlatformOS oData)
        {
            oData = EAdPlatformOS.SOS_ALL;
            try
            {
                int platformOS=Pro.Common.MyConvert.ToInt(aValue);
                oData = (EAdPlatformOS)platformOS;
                return true;
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// Integer-to-enum cast like GetPlatformOS, with Standard kept only if the conversion
        /// throws.
        /// </summary>
        internal bool GetShowProb(string aValue, out EShowProb oData)
        {
            oData = EShowProb.Standard;
            try
            {
                int showProb = Pro.Common.MyConvert.ToInt(aValue);
                oData = (EShowProb)showProb;
                return true;
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
                return false;
            }
        }
        internal bool GetPlanBudget(string aValue, out double oData)
        {
            oData = 0d;
            try
            {
                if (aValue == "-1" || aValue == "-1.0")
                {
                    oData = 0;
                }
                else
                {
                    oData = Pro.Common.MyConvert.ToDouble(aValue);
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// Converts the text to an integer and lets OnlineStatusHelper pick the status, which can
        /// differ per data type; UnEffect stays only if a step throws.
        /// </summary>
        internal bool GetOnlineStatus(EDataType aDataType, string aValue, out EOnlineStatus oData)
        {
            oData = EOnlineStatus.UnEffect;
            try
            {
                int iOnline = Pro.Common.MyConvert.ToInt(aValue);
                oData = OnlineStatusHelper.GetOnlineStatus(aDataType, iOnline);
                return true;
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// Builds a sorted, distinct JSON array of area codes from a "||"-joined string, with two
        /// fixed special cases, and caches the result per raw input.
        /// </summary>
        internal bool GetPlanRegions(string aValue, out string oData)
        {
            oData = "";
            try
            {
                // A cache hit returns the stored result, which can be an empty string, without
                // parsing again.
                if (this.mDicRegionsCache.ContainsKey(aValue))
                {
                    oData = this.mDicRegionsCache[aValue];
                }
                else
                {
                    // Empty or "-" maps to "[1]" and the single value "1" maps to "[0]"; these
                    // literals are returned as they stand and never go through the code list.
                    if (string.IsNullOrEmpty(aValue) || aValue.Equals("-"))
                    {
                        oData = "[1]";
                    }
                    else if (aValue.Equals("1"))
                    {
                        oData = "[0]";
                    }
                    else
                    {

                        StringBuilder sb = new StringBuilder();
                        // Empty entries are dropped, so "30||||10||30" splits into "30", "10",
                        // "30".
                        string[] aryData = aValue.Split(new string[] { mSplitChar }, StringSplitOptions.RemoveEmptyEntries);
                        if (aryData != null && aryData.Length > 0)
                        {
                            List<long> lstAreaCodes = new List<long>();
                            foreach (string item in aryData)
                            {
                                lstAreaCodes.Add(item.ToLong());
                            }
                            if (lstAreaCodes.Count > 0)
                            {
                                // Continuing the example, Distinct gives [30,10] and Sort gives
                                // [10,30], so the output is "[10,30]" whatever the input order or
                                // repeats.
                                lstAreaCodes = lstAreaCodes.Distinct().ToList();
                                lstAreaCodes.Sort();
                                oData = Editor.Domain.Common.JsonHelper.SerializeObject(lstAreaCodes);
                            }
                            else
                            {
                                oData = "";
                            }
                        }
                        else
                        {
                            oData = "";
                        }
                    }
                    // Stored only after every step has run; an exception in ToLong jumps to the
                    // catch, so a failed input is never cached and is parsed again on the next
                    // call.
                    this.mDicRegionsCache[aValue] = oData;
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// Splits on "||" and serializes the entries as a JSON array of strings, e.g. "a||b" gives
        /// ["a","b"], without sorting, dedup or caching; empty or "-" leaves "".
        /// </summary>
        internal bool GetPlanExcludeIps(string aValue, out string oData)
        {
            oData = "";
            try
            {
                if (!string.IsNullOrEmpty(aValue) && !aValue.Equals("-"))
                {
                    string[] aryData = aValue.Split(new string[] { mSplitChar }, StringSplitOptions.RemoveEmptyEntries);
                    oData = Editor.Domain.Common.JsonHelper.SerializeObject(aryData);
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// Builds a seven-day hour grid in which 1 marks an open hour and 0 a closed one, starting
        /// from all-open and clearing the ranges named in the input.
        /// </summary>
        internal bool GetPlanSchedule(string aValue, out string oData)
        {
            oData = "";
            //[{"week":1,"hour":[1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1]},{"week":2,"hour":[1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1]},{"week":3,"hour":[1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1]},{"week":4,"hour":[1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1]},{"week":5,"hour":[1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1]},{"week":6,"hour":[1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1]},{"week":7,"hour":[1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1]}]

            try
            {
                // The cache is checked first so repeated schedules skip deserializing the default
                // grid and the range loop.
                if(mDicScheduleCache.ContainsKey(aValue))
                {
                    oData = this.mDicScheduleCache[aValue];
                }
                else
                {
                    // Empty input and "-" both give the all-open grid of the default string
                    // without building any model.
                    if (string.IsNullOrEmpty(aValue))
                    {
                        oData = "[{\"week\":1,\"hour\":[1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1]},{\"week\":2,\"hour\":[1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1]},{\"week\":3,\"hour\":[1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1]},{\"week\":4,\"hour\":[1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1]},{\"week\":5,\"hour\":[1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1]},{\"week\":6,\"hour\":[1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1]},{\"week\":7,\"hour\":[1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1]}]";
                    }
                    else if (aValue.Equals("-"))
                    {
                        oData = "[{\"week\":1,\"hour\":[1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1]},{\"week\":2,\"hour\":[1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1]},{\"week\":3,\"hour\":[1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1]},{\"week\":4,\"hour\":[1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1]},{\"week\":5,\"hour\":[1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1]},{\"week\":6,\"hour\":[1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1]},{\"week\":7,\"hour\":[1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1]}]";
                    }
                    else
                    {
                        string strDef = "[{\"week\":1,\"hour\":[1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1]},{\"week\":2,\"hour\":[1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1]},{\"week\":3,\"hour\":[1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1]},{\"week\":4,\"hour\":[1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1]},{\"week\":5,\"hour\":[1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1]},{\"week\":6,\"hour\":[1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1]},{\"week\":7,\"hour\":[1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1]}]";
                        // Deserializes a fresh default list on each call so edits below never
                        // change a shared object; the dictionary keyed by week lets later entries
                        // find their day.
                        List<PlanScheduleModel> lstData = Editor.Domain.Common.JsonHelper.Deserialize<List<PlanScheduleModel>>(strDef);
                        Dictionary<int, PlanScheduleModel> dicSchedule = new Dictionary<int, PlanScheduleModel>();
                        foreach (PlanScheduleModel item in lstData)
                        {
                            dicSchedule[item.week] = item;
                        }

                        string[] aryData = aValue.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
                        if (aryData.Length > 0)
                        {
                            foreach (var item in aryData)
                            {
                                if (!string.IsNullOrEmpty(item))
                                {
                                    //2**3**0
                                    string[] aryItem = item.Split(new string[] { "**" }, StringSplitOptions.RemoveEmptyEntries);
                                    // Entries without exactly three "**"-separated parts are
                                    // skipped; int.Parse throws on non-numeric parts, which sends
                                    // the whole call to the catch and returns false.
                                    if (aryItem.Length == 3)
                                    {
                                        int iWeek = int.Parse(aryItem[0].ToString());
                                        int iStart = int.Parse(aryItem[1].ToString());
                                        int iEnd = int.Parse(aryItem[2].ToString());
                                        // A new all-open model is built for every entry but kept
                                        // only when its week is not one of the seeded days.
                                        PlanScheduleModel psModel = new PlanScheduleModel();
                                        for (int i = 0; i < psModel.hour.Length; i++)
                                        {
                                            psModel.hour[i] = 1;
                                        }
                                        psModel.week = iWeek;
                                        // A seeded week is edited in place, so several entries for
                                        // one day add up: "3**8**12||3**20**22" clears hours 8–11
                                        // and 20–21 of week 3.
                                        if (dicSchedule.ContainsKey(iWeek))
                                        {
                                            psModel = dicSchedule[iWeek];
                                        }
                                        else
                                        {
                                            dicSchedule[iWeek] = psModel;
                                        }
                                        // The end hour is exclusive: "3**8**12" sets hour[8]
                                        // through hour[11] to 0 and leaves hour[12] at 1. An index
                                        // beyond the hour array throws and the call returns false.
                                        for (int i = iStart; i < iEnd; i++)
                                        {
                                            psModel.hour[i] = 0;
                                        }
                                    }
                                }
                            }
                            // Rebuilt from the dictionary so any week added beyond the seeded
                            // seven is included; when no entries were split, the default list is
                            // kept.
                            lstData = dicSchedule.Values.ToList();
                        }
                        if (lstData.Count > 0)
                        {
                            // Dictionary order is not guaranteed, so sorting by week keeps the
                            // JSON in day order and the cached text stable.
                            lstData.Sort((x, y) => x.week.CompareTo(y.week));
                            oData = Editor.Domain.Common.JsonHelper.SerializeObject(lstData);
                        }
                        else
                        {
                            oData = "";
                        }
                    }
                    // Stored after a full successful conversion; results from "-" and empty input
                    // are cached too.
                    mDicScheduleCache[aValue] = oData;
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
                return false;
            }
        }
        internal bool GetGroupRatio(string aValue, out double oData)
        {
            oData = 0d;
            try
            {
                oData = Pro.Common.MyConvert.ToDouble(aValue);
                return true;
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
                return false;
            }
        }
        internal bool GetGroupPriceRatio(string aValue, out double oData)
        {
            oData = 0d;
            try
            {
                if ("-".Equals(aValue))
                {
                    oData = -2d;
                }
                else
                {
                    oData = Pro.Common.MyConvert.ToDouble(aValue);
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// Same plain conversion as GetGroupRatio.
        /// </summary>
        internal bool GetPrice(string aValue, out double oData)
        {
            oData = 0d;
            try
            {
                oData = Pro.Common.MyConvert.ToDouble(aValue);
                return true;
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// Turns a "||"-joined list of negative words into a JSON array of ids looked up through
        /// NegativeWordFactory with the given key, caching the result per data string.
        /// </summary>
        internal bool GetNegative(DBKey aKey, String data, out string negative)
        {
            negative = "";
            try
            {
                if (this.mDicNegativeCache.ContainsKey(data))
                {
                    negative = this.mDicNegativeCache[data];
                }
                else
                {
                    // Empty or "-" means no negative words and yields "", which is cached like any
                    // other result.
                    if (string.IsNullOrEmpty(data) || data.Equals("-"))
                    {
                        negative = "";
                    }
                    else
                    {
                        string[] lstNegative = data.Split(new string[] { mSplitChar }, StringSplitOptions.RemoveEmptyEntries);
                        if (lstNegative != null && lstNegative.Length > 0)
                        {
                            List<long> lstUUid = new List<long>();
                            foreach (String str in lstNegative)
                            {
                                if (!string.IsNullOrEmpty(str))
                                {
                                    // Each non-empty word becomes one id in input order; ids are
                                    // neither sorted nor deduplicated, unlike the region codes.
                                    long uuId = NegativeWordFactory.GetNegativeUUID(aKey, str);
                                    lstUUid.Add(uuId);
                                }
                            }
                            if (lstUUid.Count > 0)
                            {
                                negative = Editor.Domain.Common.JsonHelper.SerializeObject(lstUUid);
                            }
                            else
                            {
                                negative = "";
                            }
                        }
                    }
                    // Not reached when a lookup throws, so failed inputs are retried on the next
                    // call.
                    mDicNegativeCache[data] = negative;
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// Integer-to-enum cast; BroadMatch stays only if the conversion throws.
        /// </summary>
        internal bool GetMatchType(string data, out EMatchType matchType)
        {
            matchType = EMatchType.EMT_BroadMatch_10;
            try
            {
                int iData = Pro.Common.MyConvert.ToInt(data);
                matchType = (EMatchType)iData;
                return true;
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// Integer-to-enum cast with Accurate as the fallback value.
        /// </summary>
        internal bool GetMatchPrefer(string data, out EKeywordMatchPrefer matchPrefer)
        {
            matchPrefer = EKeywordMatchPrefer.EKMP_Accurate;
            try
            {
                int aMatchType = Pro.Common.MyConvert.ToInt(data);
                matchPrefer = (EKeywordMatchPrefer)aMatchType;
                return true;
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// No try block, so any exception from ToShort reaches the caller; when it returns, the
        /// result is always true.
        /// </summary>
        internal bool GetPhraseType(string data, out short phraseType)
        {
            phraseType = Pro.Common.MyConvert.ToShort(data);
            return true;
        }
        /// <summary>
        /// Maps region names, either a bare name or "first-second", to area codes through
        /// RegionFactory and returns them as a sorted, distinct JSON array; null or empty input
        /// gives "".
        /// </summary>
        internal string GetAccountRegions(List<string> aValue)
        {
            string strRegions = "";
            try
            {
                if (aValue == null || aValue.Count == 0)
                {
                    return "";
                }
                // Only the first entry is checked against this literal; when it matches, the whole
                // list becomes "[0]" and the rest is ignored.
                if (aValue[0] == "所有地域")
                {
                    return "[0]";
                }
                else
                {
                    //江苏-苏州市
                    List<long> lstAreaCodes = new List<long>();
                    foreach (string item in aValue)
                    {
                        // Empty pieces are dropped, so "A-" splits into one part and is looked up
                        // by its first part, the same as "A".
                        string[] info = item.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                        string prov = "";
                        string lvc = "";
                        // With two or more parts only the second is looked up, passing 1 as the
                        // first argument; anything after the second part is ignored.
                        if (info.Length > 1)
                        {
                            lvc = info[1];
                            if (!string.IsNullOrEmpty(lvc))
                            {
                                RegionItem model = RegionFactory.GetRegionContainAreaName(1, lvc);
                                if (model != null)
                                {
                                    lstAreaCodes.Add(model.areacode);
                                }
                            }
                        }
                        else if (info.Length >= 1)
                        {
                            // With a single part that part is looked up, passing 0 as the first
                            // argument. Names with no match return null and are skipped silently.
                            prov = info[0];
                            if (!string.IsNullOrEmpty(prov))
                            {
                                RegionItem model = RegionFactory.GetRegionContainAreaName(0, prov);
                                if (model != null)
                                {
                                    lstAreaCodes.Add(model.areacode);
                                }
                            }
                        }
                    }
                    if (lstAreaCodes.Count > 0)
                    {
                        // Codes found twice, for example from two names that resolve to the same
                        // area, appear once; [3,1,3] gives "[1,3]".
                        lstAreaCodes = lstAreaCodes.Distinct().ToList();
                        lstAreaCodes.Sort();
                        strRegions = Editor.Domain.Common.JsonHelper.SerializeObject(lstAreaCodes);
                    }
                    else
                    {
                        strRegions = "";
                    }
                }
                return strRegions;
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
                return "";
            }
        }
        /// <summary>
        /// Integer form of the account regions: a first element of 9999999 gives "[0]", otherwise
        /// the values are deduplicated and sorted, so [5,2,5] gives "[2,5]".
        /// </summary>
        internal string GetAccountRegions(int[] aValue)
        {
            try
            {
                string strRegions = "";
                if (aValue == null || aValue.Length == 0)
                {
                    return "";
                }
                if (aValue[0] == 9999999)
                {
                    return "[0]";
                }
                List<int> lstRegions = new List<int>();
                foreach (int item in aValue)
                {
                    lstRegions.Add(item);
                }
                if (lstRegions.Count > 0)
                {
                    lstRegions = lstRegions.Distinct().ToList();
                    lstRegions.Sort();
                    strRegions = Editor.Domain.Common.JsonHelper.SerializeObject(lstRegions);
                }
                else
                {
                    strRegions = "";
                }
                return strRegions;
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
                return "";
            }
        }
        /// <summary>
        /// Integer-to-enum cast with Custom as the fallback value.
        /// </summary>
        internal bool GetCampaginType(string aValue, out ECampaignType oData)
        {
            oData = ECampaignType.SCT_Custom;
            try
            {
                int type = Pro.Common.MyConvert.ToInt(aValue);
                oData = (ECampaignType)type;
                return true;
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// Plain numeric conversion like GetGroupRatio.
        /// </summary>
        internal bool GetPlanRatio(string aValue, out double oData)
        {
            oData = 0d;
            try
            {
                oData = Pro.Common.MyConvert.ToDouble(aValue);
                return true;
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// Integer-to-enum cast with Quarter as the fallback value.
        /// </summary>
        internal bool GetEBidPrefer(string aValue, out EBidPrefer oData)
        {
            oData = EBidPrefer.BP_Quarter;
            try
            {
                int iBidPrefer = Pro.Common.MyConvert.ToInt(aValue);
                oData = (EBidPrefer)iBidPrefer;
                return true;
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// Converts "||"-joined numbers to a JSON int array in input order, keeping duplicates:
        /// "3||1||3" gives "[3,1,3]"; empty input leaves an empty string.
        /// </summary>
        internal bool GetTabs(string aValue, out string aTabs)
        {
            aTabs = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(aValue))
                {
                    string[] attrTabs = aValue.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
                    if (attrTabs != null && attrTabs.Length > 0)
                    {
                        List<int> lstTabs = new List<int>();
                        foreach (string strTab in attrTabs)
                        {
                            lstTabs.Add(Pro.Common.MyConvert.ToInt(strTab));
                        }
                        aTabs = Editor.Domain.Common.JsonHelper.SerializeObject(lstTabs);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.Print.Error("GetTabs", ex);
                return false;
            }
        }
        /// <summary>
        /// Only the exact text "1" gives true; other text, or a null value whose exception is
        /// logged, gives false.
        /// </summary>
        internal bool GetIsGroupPrice(string aValue)
        {
            bool isGroupPrice = false;
            try
            {
                if (aValue.Equals("1"))
                    isGroupPrice = true;
            }
            catch (Exception ex)
            {
                Log.Print.Error("GetIsGroupPrice", ex);
                isGroupPrice = false;
            }
            return isGroupPrice;
        }
    }
}
