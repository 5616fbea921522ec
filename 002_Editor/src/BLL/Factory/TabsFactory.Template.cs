using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Editor.BLL.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.Factory
{
    /// <summary>
    /// The account's keyword tags as the download and template imports keep them: a keyword takes
    /// the tags whose online keyword IDs hold its ID; the tags added locally (by keyword UUID) are
    /// let go when the keywords they name are cleared.
    /// </summary>
    public static partial class TabsFactory
    {
        private static readonly ConcurrentDictionary<string, List<MTabs>> mAllTabs = new ConcurrentDictionary<string, List<MTabs>>();

        /// <summary>
        /// The account's tags, read once from its database and kept.
        /// </summary>
        private static List<MTabs> GetAllTabs(DBKey aKey)
        {
            return mAllTabs.GetOrAdd(aKey.ToString(), k => BTabs.GetList(new DBHelper(aKey).Conn, null) ?? new List<MTabs>());
        }

        /// <summary>
        /// Lets go of the account's tags kept here.
        /// </summary>
        internal static void ClearCache(DBKey aKey)
        {
            List<MTabs> tabs;
            mAllTabs.TryRemove(aKey.ToString(), out tabs);
        }

        /// <summary>
        /// The tags (their UUIDs, comma separated) whose online keyword IDs hold aID.
        /// </summary>
        public static string GetTabByKeywordID(DBKey aKey, long aID)
        {
            string id = aID.ToString();
            return string.Join(",", GetAllTabs(aKey)
                .Where(t => !string.IsNullOrEmpty(t.KeywordIDs) && t.KeywordIDs.Split(',').Any(s => s.Trim() == id))
                .Select(t => t.UUID));
        }

        /// <summary>
        /// Writes the account's tags into the database of aConn (a database made anew).
        /// </summary>
        public static void SaveAllTabs(DBKey aKey, DbConnection aConn)
        {
            BTabs.Insert(aConn, GetAllTabs(aKey));
        }

        /// <summary>
        /// Every tag lets go of the keywords added to it locally.
        /// </summary>
        public static void ClearAddKeywords(DBKey aKey, DbConnection aConn)
        {
            foreach (MTabs tab in GetAllTabs(aKey))
            {
                tab.KeywordUUIDs = string.Empty;
                SaveKeywordUUIDs(aConn, tab.UUID, new List<long>());
            }
        }

        /// <summary>
        /// Every tag lets go of the locally added keywords under the plans aPlanUUIDs.
        /// </summary>
        public static void ClearAddKeywordByPlanUUID(DBKey aKey, List<long> aPlanUUIDs, DbConnection aConn)
        {
            HashSet<long> keywords = new HashSet<long>();
            var keywordDal = DalFactory.EditorDB.Keyword;
            List<SqlWhere> wheres = new List<SqlWhere>() { keywordDal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_Keyword.PlanUUID), aPlanUUIDs) };
            using (DbCommand comm = keywordDal.GetSelectCommand(aConn, wheres, null, null, new SqlColumn(nameof(JW_Keyword.UUID))))
            using (DbDataReader reader = keywordDal.ExecuteReader(comm))
            {
                while (reader != null && reader.Read())
                {
                    keywords.Add(Convert.ToInt64(reader[0]));
                }
            }
            foreach (MTabs tab in GetAllTabs(aKey))
            {
                List<long> kept = ReadKeywordUUIDs(aConn, tab.UUID).Where(u => !keywords.Contains(u)).ToList();
                tab.KeywordUUIDs = string.Join(",", kept);
                SaveKeywordUUIDs(aConn, tab.UUID, kept);
            }
        }
    }
}
