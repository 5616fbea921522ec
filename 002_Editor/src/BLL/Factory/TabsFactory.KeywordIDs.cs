using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;

namespace Editor.BLL.Factory
{
    /// <summary>
    /// 标签(JW_Tabs): the online keyword IDs a tab holds, its KeywordIDs column (comma separated), as the
    /// KeywordUUIDs batches beside them (BKeyword.BatchSet's tab edit of keywords already online).
    /// </summary>
    public static partial class TabsFactory
    {
        /// <summary>
        /// 批量移除: the keyword IDs aIDs leave the tab aTab.
        /// </summary>
        public static void BatchRemoveKeywordIDs(DBKey aKey, long aTab, List<long> aIDs, DbConnection aConn)
        {
            HashSet<long> remove = new HashSet<long>(aIDs);
            SaveKeywordUUIDs(aConn, aTab, ReadKeywordUUIDs(aConn, aTab, nameof(JW_Tabs.KeywordIDs)).Where(i => !remove.Contains(i)).ToList(), nameof(JW_Tabs.KeywordIDs));
        }

        /// <summary>
        /// 批量保存新关键词: the keyword IDs aIDs join the tab aTab, each once.
        /// </summary>
        public static void BatchSaveNewKeywordIDs(DBKey aKey, long aTab, List<long> aIDs, DbConnection aConn)
        {
            List<long> ids = ReadKeywordUUIDs(aConn, aTab, nameof(JW_Tabs.KeywordIDs));
            ids.AddRange(aIDs.Where(i => !ids.Contains(i)).Distinct().ToList());
            SaveKeywordUUIDs(aConn, aTab, ids, nameof(JW_Tabs.KeywordIDs));
        }
    }
}
