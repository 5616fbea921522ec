using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.Factory
{
    /// <summary>
    /// 标签(JW_Tabs): the online keyword IDs a tab holds, its KeywordIDs column (comma separated), as the
    /// KeywordUUIDs batches beside them (BKeyword.3's tab edit of keywords already online).
    /// </summary>
    public static partial class TabsFactory
    {
        /// <summary>
        /// 批量移除: the keyword IDs aIDs leave the tab aTab.
        /// </summary>
        public static void BatchRemoveKeywordIDs(DBKey aKey, long aTab, List<long> aIDs, DbConnection aConn)
        {
            HashSet<long> remove = new HashSet<long>(aIDs);
            SaveKeywordIDs(aConn, aTab, ReadKeywordIDs(aConn, aTab).Where(i => !remove.Contains(i)).ToList());
        }

        /// <summary>
        /// 批量保存新关键词: the keyword IDs aIDs join the tab aTab, each once.
        /// </summary>
        public static void BatchSaveNewKeywordIDs(DBKey aKey, long aTab, List<long> aIDs, DbConnection aConn)
        {
            List<long> ids = ReadKeywordIDs(aConn, aTab);
            ids.AddRange(aIDs.Where(i => !ids.Contains(i)).Distinct().ToList());
            SaveKeywordIDs(aConn, aTab, ids);
        }

        private static List<long> ReadKeywordIDs(DbConnection aConn, long aTab)
        {
            List<SqlWhere> wheres = new List<SqlWhere>() { tabsDal.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_Tabs.UUID), aTab) };
            using (DbCommand comm = tabsDal.GetSelectCommand(aConn, wheres, null, null, new SqlColumn(nameof(JW_Tabs.KeywordIDs))))
            {
                object value = tabsDal.ExecuteScalar(comm);
                string text = value == null || value == DBNull.Value ? string.Empty : value.ToString();
                return text.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => Convert.ToInt64(s.Trim())).ToList();
            }
        }

        private static void SaveKeywordIDs(DbConnection aConn, long aTab, List<long> aIDs)
        {
            using (DbCommand comm = tabsDal.GetUpdateCommand(aConn, aTab, nameof(JW_Tabs.KeywordIDs)))
            {
                tabsDal.SetParameter(comm, nameof(JW_Tabs.KeywordIDs), string.Join(",", aIDs));
                tabsDal.ExecuteNonQuery(comm);
            }
        }
    }
}
