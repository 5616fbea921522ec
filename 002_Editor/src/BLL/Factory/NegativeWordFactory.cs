using System.Collections.Concurrent;
using System.Collections.Generic;
using Editor.BLL.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;

namespace Editor.BLL.Factory
{
    /// <summary>
    /// 否定关键词工厂: each account's negative words by UUID and by text. A plan or group keeps its
    /// negative words as a list of UUIDs (the JW_NegativeWord rows); a word seen for the first time
    /// (GetNegativeUUID) gets a new UUID, and BNegativeWord.SaveNegativeWord writes the used ones.
    /// The account's table is read once, on first use.
    /// </summary>
    public static class NegativeWordFactory
    {
        private static readonly ConcurrentDictionary<string, ConcurrentDictionary<long, string>> Words = new ConcurrentDictionary<string, ConcurrentDictionary<long, string>>();
        private static readonly ConcurrentDictionary<string, ConcurrentDictionary<string, long>> Uuids = new ConcurrentDictionary<string, ConcurrentDictionary<string, long>>();

        private static ConcurrentDictionary<long, string> Load(DBKey aKey)
        {
            return Words.GetOrAdd(aKey.ToString(), k =>
            {
                var words = new ConcurrentDictionary<long, string>();
                var uuids = Uuids.GetOrAdd(k, x => new ConcurrentDictionary<string, long>());
                List<MNegativeWord> list = BNegativeWord.GetList(aKey, (List<Editor.Domain.SQL.Model.SqlWhere>)null, null, null);
                if (list != null)
                {
                    foreach (MNegativeWord word in list)
                    {
                        words[word.UUID] = word.Word;
                        uuids[word.Word ?? string.Empty] = word.UUID;
                    }
                }
                return words;
            });
        }

        /// <summary>
        /// The text of the account's negative word aUUID; false when the account has no such word.
        /// </summary>
        public static bool GetNegativeWord(DBKey aKey, long aUUID, out string aWord)
        {
            return Load(aKey).TryGetValue(aUUID, out aWord);
        }

        /// <summary>
        /// The UUID of the account's negative word aWord, a new one when the word is new.
        /// </summary>
        public static long GetNegativeUUID(DBKey aKey, string aWord)
        {
            ConcurrentDictionary<long, string> words = Load(aKey);
            ConcurrentDictionary<string, long> uuids = Uuids.GetOrAdd(aKey.ToString(), x => new ConcurrentDictionary<string, long>());
            lock (uuids)
            {
                long uuid;
                if (!uuids.TryGetValue(aWord ?? string.Empty, out uuid))
                {
                    uuid = GuidFactory.GetGuid(aKey);
                    uuids[aWord ?? string.Empty] = uuid;
                    words[uuid] = aWord;
                }
                return uuid;
            }
        }
    }
}
