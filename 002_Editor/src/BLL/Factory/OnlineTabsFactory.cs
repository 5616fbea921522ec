/*
 * Keeps one OnlieTabItem cache per database in a static map keyed by the DBKey's string form, and
 * loads each cache on first use. Every lookup checks the key, then calls Preload, which calls Load
 * only when that string is absent. It then sleeps in 10 ms steps while mLoading is set before
 * reading the cache. Load creates or refills a cache under the static lock. Clear empties a cache
 * and removes it, so the next lookup for that key reloads from the database. Failures are logged
 * with a code and turned into null, an empty string or the unfiltered input.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Common;
using Pro.Common;
using App.Logging;

namespace Editor.BLL.Factory
{
    public class OnlineTabsFactory
    {

        /// <summary>
        /// 标签页
        /// </summary>
        static ConcurrentDictionary<String, OnlieTabItem> mTabItems = new ConcurrentDictionary<String, OnlieTabItem>();

        /// <summary>
        /// 加载中
        /// </summary>
        static Boolean mLoading = false;

        /// <summary>
        /// 锁
        /// </summary>
        static Object mLock = MyTools.NewGuid();

        /// <summary>
        /// 预加载
        /// </summary>
        /// <param name="aKey"></param>
        public static void Preload(DBKey aKey)
        {
            try
            {
                // Two DBKey values with the same ToString text share one cache entry.
                String vBKey = aKey.ToString();
                // This check is made without the lock. Two callers can both pass it and enter
                // Load: the recheck there creates only one OnlieTabItem, but each call still runs
                // Preload.
                if (!mTabItems.ContainsKey(vBKey))
                {
                    Load(aKey);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 加载方法
        /// </summary>
        /// <param name="aKey"></param>
        public static void Load(DBKey aKey)
        {
            try
            {
                // The flag is raised before the lock is taken, so lookups spinning on it also wait
                // while another Load holds the lock.
                mLoading = true;
                String vBKey = aKey.ToString();
                lock (mLock)
                {
                    if (!mTabItems.ContainsKey(vBKey))
                    {
                        mTabItems[vBKey] = new OnlieTabItem(aKey);
                    }
                    // Runs for an existing entry too, so calling Load directly refreshes that
                    // cache in place from the database.
                    mTabItems[vBKey].Preload();
                }

            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            finally
            {
                // Reset in finally so that waiting lookups are released even when loading throws.
                mLoading = false;
            }
        }

        /// <summary>
        /// 清理
        /// </summary>
        /// <param name="aKey"></param>
        public static void Clear(DBKey aKey)
        {
            try
            {
                // A null key, or one whose text is empty, makes Clear do nothing.
                if (aKey == null || String.IsNullOrEmpty(aKey.ToString())) { return; }
                mLoading = true;
                String vBKey = aKey.ToString();
                if (mTabItems.ContainsKey(vBKey))
                {
                    // The cache is emptied before it is removed, so a caller still holding the
                    // removed instance finds no ID entries.
                    mTabItems[vBKey].Clear();
                    OnlieTabItem vBBase = null;
                    // TryRemove does not fail if another thread has already removed the entry.
                    mTabItems.TryRemove(vBKey, out vBBase);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            finally
            {
                mLoading = false;
            }
        }

        /// <summary>
        /// 获取标签
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aID"></param>
        /// <returns></returns>
        public static MOnlineTabs GetModelByID(DBKey aKey, Int64 aID)
        {
            MOnlineTabs vBLL = null;
            try
            {
                // A key that cannot name a cache is logged and gives null without touching the
                // map.
                if (aKey == null || String.IsNullOrEmpty(aKey.ToString()))
                {
                    LogContext.GetLogger().Print.Error("pNsC2oWL");
                    return null;
                }
                Preload(aKey);
                // Blocks until no Load or Clear has the flag raised, checking every 10 ms.
                while (mLoading) { System.Threading.Thread.Sleep(10); }

                String vBKey = aKey.ToString();
                // If the entry is missing, for example because it was removed after Preload, the
                // indexer throws KeyNotFoundException and the catch returns null.
                if (mTabItems[vBKey].GetModelByID(aID, out vBLL))
                {
                    return vBLL;
                }
                return null;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("a5gC2oqL", ex);
                return null;
            }
        }
        public static MOnlineTabs GetModelByName(DBKey aKey, String aName)
        {
            MOnlineTabs vBLL = null;
            try
            {
                if (aKey == null || String.IsNullOrEmpty(aKey.ToString()))
                {
                    LogContext.GetLogger().Print.Error("pNsC2oWL");
                    return null;
                }
                Preload(aKey);
                while (mLoading) { System.Threading.Thread.Sleep(10); }

                String vBKey = aKey.ToString();
                if (mTabItems[vBKey].GetModelByName(aName, out vBLL))
                {
                    return vBLL;
                }
                return null;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("hrJz2opo", ex);
                return null;
            }
        }

        public static String GetNameByID(DBKey aKey, Int64 aID)
        {
            // Returns null for a bad key, but an empty string when the ID is not cached or an
            // exception occurs; for example, an unknown ID 42 gives "".
            string vStr = "";
            try
            {
                if (aKey == null || String.IsNullOrEmpty(aKey.ToString()))
                {
                    LogContext.GetLogger().Print.Error("pNsC2oWL");
                    return null;
                }
                Preload(aKey);
                while (mLoading) { System.Threading.Thread.Sleep(10); }
                String vBKey = aKey.ToString();
                MOnlineTabs vOnlineTab;
                if (mTabItems[vBKey].GetModelByID(aID, out vOnlineTab))
                {
                    return vOnlineTab.Name;
                }

            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("a5gC2oqL", ex);
            }
            return vStr;
        }
        /// <summary>
        /// 获取整个列表
        /// </summary>
        /// <param name="aKey"></param>
        /// <returns></returns>
        public static List<MOnlineTabs> GetAllTabs(DBKey aKey)
        {
            List<MOnlineTabs> vBLL = null;
            try
            {
                if (aKey == null || String.IsNullOrEmpty(aKey.ToString()))
                {
                    LogContext.GetLogger().Print.Error("pNsC2oWL");
                    return null;
                }
                Preload(aKey);
                while (mLoading) { System.Threading.Thread.Sleep(10); }

                String vBKey = aKey.ToString();
                // The returned list is a fresh copy taken from the cache.
                if (mTabItems[vBKey].GetAllTabs(out vBLL))
                {
                    return vBLL;
                }
                return null;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("hrJz2opo", ex);
                return null;
            }
        }

        /// <summary>
        /// 获取本地存在的标签
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aIDs"></param>
        /// <returns></returns>
        public static List<Int64> FilterTabs(DBKey aKey, List<Int64> aIDs)
        {
            try
            {
                if (aKey == null || String.IsNullOrEmpty(aKey.ToString()))
                {
                    LogContext.GetLogger().Print.Error("pNsC2oWL");
                    // A bad key gives null here, whereas an exception below gives back aIDs
                    // unchanged.
                    return null;
                }
                Preload(aKey);
                while (mLoading) { System.Threading.Thread.Sleep(10); }

                String vBKey = aKey.ToString();
                return mTabItems[vBKey].FilterTabs(aIDs);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("aeAu2aWf2_tMeT2", ex);
                return aIDs;
            }
        }
    }
}
