using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// Keyword: the tab map step BKeyword.BatchSet's SetTabs calls for keywords not yet online (tab -> plan -> keyword UUIDs,
    /// the form TabsFactory.BatchRemoveKeywordUUID/BatchSaveNewKeywordUUID take).
    /// </summary>
    public partial class BKeyword
    {
        private static void AddTabKeywordUuid(ConcurrentDictionary<long, ConcurrentDictionary<long, List<long>>> aTabUuids, long aTab, long aPlanUUID, long aUUID)
        {
            List<long> uuids = aTabUuids.GetOrAdd(aTab, t => new ConcurrentDictionary<long, List<long>>()).GetOrAdd(aPlanUUID, p => new List<long>());
            lock (uuids)
            {
                uuids.Add(aUUID);
            }
        }
    }
}
