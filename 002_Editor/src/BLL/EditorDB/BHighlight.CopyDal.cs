using System;
using System.Collections.Generic;
using System.Data.Common;
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    public partial class BHighlight
    {
        /// <summary>
        /// 复制过滤: the highlights the copy leaves out of its count.
        /// </summary>
        private static readonly HashSet<long> CopyFilter = new HashSet<long>();
    }

    /// <summary>
    /// Highlight: the two selects BHighlight.CopyCutReset's CopyOtherDb calls on its DAL with a database helper (IHighlight, in
    /// part 005, cannot name part 002's DBHelper).
    /// </summary>
    internal static class HighlightCopyDal
    {
        /// <summary>
        /// 同库行数: how many of aUUIDs stand in the helper's database, leaving out those aFilter holds.
        /// </summary>
        public static long GetCountSameDb(this IHighlight aDal, DBHelper aDBHelper, Func<long, bool> aFilter, long[] aUUIDs, DBKey aKey)
        {
            long count = 0;
            foreach (List<long> batch in GetMaxUuids(aDal, aDBHelper, aUUIDs))
            {
                List<SqlWhere> wheres = new List<SqlWhere>() { aDal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_Highlight.UUID), batch) };
                using (DbCommand comm = aDal.GetSelectCommand(aDBHelper.Conn, wheres, null, null, new SqlColumn(nameof(JW_Highlight.UUID))))
                using (DbDataReader reader = aDal.ExecuteReader(comm))
                {
                    while (reader != null && reader.Read())
                    {
                        if (!aFilter(Convert.ToInt64(reader[0])))
                        {
                            count++;
                        }
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// 分批: aUUIDs in batches of EditorConfig.TaskCount, one select each.
        /// </summary>
        public static IEnumerable<List<long>> GetMaxUuids(this IHighlight aDal, DBHelper aDBHelper, long[] aUUIDs)
        {
            return TaskSplitHelper<long>.SplitCollectionsByPer(new List<long>(aUUIDs), EditorConfig.TaskCount);
        }
    }
}
