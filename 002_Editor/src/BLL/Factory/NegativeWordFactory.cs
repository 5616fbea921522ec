using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using App.Logging;
using Editor.BLL.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.Factory
{
    /// <summary>
    /// 否定词工厂：每个账户库的否定词（JW_NegativeWord）与其索引；新词先得索引，SaveNewWord 时写入库
    /// </summary>
    public static class NegativeWordFactory
    {
        private class WordCache
        {
            public readonly ConcurrentDictionary<string, long> Ids = new ConcurrentDictionary<string, long>();
            public readonly ConcurrentDictionary<long, string> Words = new ConcurrentDictionary<long, string>();
            public readonly ConcurrentDictionary<long, string> NewWords = new ConcurrentDictionary<long, string>();
        }

        private static readonly ConcurrentDictionary<string, WordCache> Caches = new ConcurrentDictionary<string, WordCache>();

        private static WordCache Get(DBKey aKey)
        {
            return Caches.GetOrAdd(aKey.ToString(), k =>
            {
                WordCache tCache = new WordCache();
                foreach (MNegativeWord tWord in BNegativeWord.GetList(aKey, (List<SqlWhere>)null, null, null) ?? new List<MNegativeWord>())
                {
                    tCache.Ids[tWord.Word] = tWord.UUID;
                    tCache.Words[tWord.UUID] = tWord.Word;
                }
                return tCache;
            });
        }

        /// <summary>
        /// 否定词的索引；库中没有的词得到新索引
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static long GetNegativeUUID(DBKey aKey, string aWord)
        {
            WordCache tCache = Get(aKey);
            lock (tCache)
            {
                long tUUID;
                if (!tCache.Ids.TryGetValue(aWord, out tUUID))
                {
                    tUUID = GuidFactory.GetGuid(aKey);
                    tCache.Ids[aWord] = tUUID;
                    tCache.Words[tUUID] = aWord;
                    tCache.NewWords[tUUID] = aWord;
                }
                return tUUID;
            }
        }

        /// <summary>
        /// 索引对应的否定词；没有时为 null
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetNegativeWord(DBKey aKey, long aUUID)
        {
            string tWord;
            return Get(aKey).Words.TryGetValue(aUUID, out tWord) ? tWord : null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool GetNegativeWord(DBKey aKey, long aUUID, out string aWord)
        {
            aWord = GetNegativeWord(aKey, aUUID);
            return aWord != null;
        }

        /// <summary>
        /// 把新得索引的否定词写入库（调用方的连接与事务）
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool SaveNewWord(DBKey aKey, DbConnection aConn)
        {
            try
            {
                WordCache tCache = Get(aKey);
                List<long> tIds = tCache.NewWords.Keys.ToList();
                bool tResult = BNegativeWord.SaveNegativeWord(aConn, aKey, tIds);
                foreach (long tId in tIds)
                {
                    tCache.NewWords.TryRemove(tId, out _);
                }
                return tResult;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
    }
}
