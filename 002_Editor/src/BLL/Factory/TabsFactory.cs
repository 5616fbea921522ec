using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.Factory
{
    /// <summary>
    /// 标签(JW_Tabs): the keywords a tab holds, its KeywordUUIDs column (the keyword UUIDs, comma
    /// separated). The keyword edits add and remove their keywords in batches keyed by plan, on
    /// the caller's connection (inside its transaction).
    /// </summary>
    public static partial class TabsFactory
    {
        private static readonly ITabs tabsDal = DalFactory.EditorDB.Tabs;

        /// <summary>
        /// 批量移除: the keywords of aPlanKeywords (every plan's) leave the tab aTab.
        /// </summary>
        public static void BatchRemoveKeywordUUID(DBKey aKey, long aTab, ConcurrentDictionary<long, List<long>> aPlanKeywords, DbConnection aConn)
        {
            HashSet<long> remove = new HashSet<long>(aPlanKeywords.Values.Where(v => v != null).SelectMany(v => v));
            SaveKeywordUUIDs(aConn, aTab, ReadKeywordUUIDs(aConn, aTab).Where(u => !remove.Contains(u)).ToList());
        }

        /// <summary>
        /// 批量保存新关键词: the keywords of aPlanKeywords (every plan's) join the tab aTab, each once.
        /// </summary>
        public static void BatchSaveNewKeywordUUID(DBKey aKey, long aTab, ConcurrentDictionary<long, List<long>> aPlanKeywords, DbConnection aConn)
        {
            List<long> uuids = ReadKeywordUUIDs(aConn, aTab);
            foreach (long uuid in aPlanKeywords.Values.Where(v => v != null).SelectMany(v => v))
            {
                if (!uuids.Contains(uuid))
                {
                    uuids.Add(uuid);
                }
            }
            SaveKeywordUUIDs(aConn, aTab, uuids);
        }

        private static List<long> ReadKeywordUUIDs(DbConnection aConn, long aTab, string aColumn = nameof(JW_Tabs.KeywordUUIDs))
        {
            List<SqlWhere> wheres = new List<SqlWhere>() { tabsDal.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_Tabs.UUID), aTab) };
            using (DbCommand comm = tabsDal.GetSelectCommand(aConn, wheres, null, null, new SqlColumn(aColumn)))
            {
                object value = tabsDal.ExecuteScalar(comm);
                string text = value == null || value == DBNull.Value ? string.Empty : value.ToString();
                return text.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => Convert.ToInt64(s.Trim())).ToList();
            }
        }

        private static void SaveKeywordUUIDs(DbConnection aConn, long aTab, List<long> aUUIDs, string aColumn = nameof(JW_Tabs.KeywordUUIDs))
        {
            using (DbCommand comm = tabsDal.GetUpdateCommand(aConn, aTab, aColumn))
            {
                tabsDal.SetParameter(comm, aColumn, string.Join(",", aUUIDs));
                tabsDal.ExecuteNonQuery(comm);
            }
        }

        /// <summary>
        /// 标签改名: the tag aUUID of aKey's account takes the name aName.
        /// </summary>
        public static void SaveTabName(DBKey aKey, long aUUID, string aName)
        {
            DBHelper helper = new DBHelper(aKey);
            using (DbCommand comm = tabsDal.GetUpdateCommand(helper.Conn, aUUID, nameof(MTabs.TabsName)))
            {
                tabsDal.SetParameter(comm, new MTabs() { UUID = aUUID, TabsName = aName }, nameof(MTabs.TabsName));
                tabsDal.SetParameter(comm, nameof(MTabs.UUID), aUUID);
                tabsDal.ExecuteNonQuery(comm);
            }
        }
    }
}
