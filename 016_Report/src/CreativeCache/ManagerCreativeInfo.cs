/*
 * Keeps creative texts per account key in memory: CreativeCacheStore maps the string form of each
 * DBKey to one CreativeCacheEntry, and each entry holds creative id to [title, description1,
 * description2] lists fetched through a CreativeService built from that key's auth header.
 * LoadCreatives requests only the ids not already cached, and GetCreativeInfo then reads one id
 * from memory without a remote call. Both entry points create the key's entry on first use under a
 * shared lock and wait while _isCreating is set. Failures are logged and end as a no-op or the
 * DafaultValueConfig.EmptyString result.
 */
using Privonex.qh360api.Api;
using Privonex.qh360api.Model.MCreativeInfo;
using Pro.Common;
using Report.Bll.BLLManager;
using Report.Bll.Log;
using Report.Model.Common;
using Editor.Domain.Common;
using Report.Model.Config;
using Report.Model.Qh360Api;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;

namespace CreativeCache
{
    internal class CreativeCacheStore
    {
        /// <summary>
        /// Keyed by DBKey.ToString(), so two keys with the same string form share one entry and one
        /// CreativeService.
        /// </summary>
        private static ConcurrentDictionary<string, CreativeCacheEntry> _db = new ConcurrentDictionary<string, CreativeCacheEntry>();
        /// <summary>
        /// Monitor object for AddEntry's lock; only its identity matters.
        /// </summary>
        private static object _lock = MyTools.NewGuid();
        /// <summary>
        /// Set by AddEntry while an entry is being built; both readers poll it every 10 ms before
        /// indexing _db.
        /// </summary>
        private static bool _isCreating = false;
        /// <summary>
        /// Unlocked fast-path check; AddEntry repeats it under the lock.
        /// </summary>
        public static void EnsureEntry(DBKey key)
        {
            try
            {
                var str = key.ToString();
                if (!_db.ContainsKey(str))
                {
                    AddEntry(key);
                }
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error("ManagerCreativeInfo Init_Base Error", ex);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddEntry(DBKey key)
        {
            try
            {
                _isCreating = true;
                var str = key.ToString();
                lock (_lock)
                {
                    // Second check inside the lock, so two callers that both passed the unlocked
                    // check still build only one entry.
                    if (!_db.ContainsKey(str))
                        _db[str] = new CreativeCacheEntry(key);
                }
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error("ManagerCreativeInfo SetCreativedInfo Error", ex);
            }
            finally
            {
                // Cleared in finally so the polling loops also end when the entry constructor
                // throws.
                _isCreating = false;
            }
        }
        public static void LoadCreatives(DBKey key, List<long> planid_list)
        {
            try
            {
                // A null key or one whose string form is empty is logged and ignored, and no entry
                // is created.
                if (key == null || string.IsNullOrEmpty(key.ToString()))
                {
                    BllLog.Bll.Print.Error("GetCampaignFromAgentId -> agentId is null");
                    return;
                }
                // An empty or null id list returns before any entry or service is created.
                if (planid_list == null || planid_list.Count == 0)
                {
                    return;
                }
                EnsureEntry(key);
                while (_isCreating)
                {
                    Thread.Sleep(10);
                }
                var str = key.ToString();
                // If entry creation failed, this indexer throws and the catch below logs it.
                _db[str].FetchCreatives(planid_list);
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error("ManagerCreativeInfo AddTask Error", ex);
            }
        }
        public static List<string> GetCreativeInfo(DBKey key, long Id)
        {
            try
            {
                if (key == null || string.IsNullOrEmpty(key.ToString()))
                {
                    BllLog.Bll.Print.Error("GetCampaignFromAgentId -> agentId is null");
                    return DafaultValueConfig.EmptyString;
                }
                EnsureEntry(key);
                while (_isCreating)
                {
                    Thread.Sleep(10);
                }
                var str = key.ToString();
                // Returns the list instance stored in the entry, not a copy.
                return _db[str].GetTexts(Id);
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error("ManagerCreativeInfo GetCreativeInfo Error", ex);
                return DafaultValueConfig.EmptyString;
            }
        }
    }

    /// <summary>
    /// One instance per distinct key string, owning that key's text map and service client.
    /// </summary>
    internal class CreativeCacheEntry
    {
        private ConcurrentDictionary<long, List<string>> _info;
        private CreativeService _CreativeService;

        public CreativeCacheEntry(DBKey key)
        {
            _info = new ConcurrentDictionary<long, List<string>>();
            // Only key.Key selects the auth header used for every later request of this entry.
            var apiAuthHeader = AuthHeaderFactory.GetAuthHeaderByID(key.Key);
            _CreativeService = new CreativeService(apiAuthHeader);
        }

        public void FetchCreatives(List<long> idList)
        {
            try
            {
                List<long> _keyList = new List<long>();
                if (_info != null && _info.Count > 0)
                {
                    _keyList = _info.Keys.ToList();
                }
                // Example: idList [1,1,3,5] with 3 cached gives inter [3], and Except then yields
                // the distinct ids [1,5] to request.
                var inter = idList.Intersect(_keyList).ToList();
                idList = idList.Except(inter).ToList();
                if (idList == null || idList.Count == 0)
                {
                    return;
                }
                var creativInfo = _CreativeService.getInfoByIdList(idList);
                var info = creativInfo.body;
                if (info != null && info.creativeList != null && info.creativeList.Count > 0)
                {
                    List<string> list = new List<string>();
                    foreach (creativeInfoItem _item in info.creativeList)
                    {
                        // Fixed order title, description1, description2 is what GetTexts hands
                        // back.
                        list = new List<string>() { _item.title, _item.description1, _item.description2 };
                        _info[_item.id] = list;
                        // Ids the response returned are removed, so only ids missing from the
                        // response remain for the placeholder loop.
                        idList.Remove(_item.id);
                    }
                }
                // 将不存在的创意置空，防止重复调用
                if (idList != null && idList.Count > 0)
                {
                    foreach (var item_t in idList)
                    {
                        _info[item_t] = DafaultValueConfig.EmptyString;
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is concatenated into the message text here.
                BllLog.Bll.Print.Error("ManagerCreativeInfo AddTask Error" + ex);
            }
        }

        public List<string> GetTexts(long Id)
        {
            try
            {
                List<string> ret = new List<string>();
                // A missing id yields the EmptyString value, never null.
                if (_info.TryGetValue(Id, out ret))
                    return ret;
                else
                    return DafaultValueConfig.EmptyString;
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error("ManagerCreativeInfo GetCreativeInfo Error", ex);
                return DafaultValueConfig.EmptyString;
            }
        }
    }
}
