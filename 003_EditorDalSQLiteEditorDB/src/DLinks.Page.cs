using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DLinks : Basic.DBasic, ILinks
    {
        /// <summary>
        /// 分页读取索引 (BLinks.AdvanceEdits's template edit): the links' UUIDs in order, one page of aPageSize after
        /// another, until aTotalCount rows are read.
        /// </summary>
        public List<List<long>> GetPageUUID(DbConnection aConn, string aModelName, int aTotalCount, int aPageSize)
        {
            List<List<long>> tPages = new List<List<long>>();
            for (int tOffset = 0; tOffset < aTotalCount; tOffset += aPageSize)
            {
                List<long> tPage = new List<long>();
                using (DbDataReader tReader = ExecuteReader(aConn, "SELECT UUID FROM " + JW_Links.TableName + " ORDER BY UUID LIMIT @Size OFFSET @Offset;",
                    new SQLiteParameter("@Size", aPageSize), new SQLiteParameter("@Offset", tOffset)))
                {
                    while (tReader != null && tReader.Read())
                    {
                        tPage.Add(tReader.GetInt64(0));
                    }
                }
                if (tPage.Count == 0)
                {
                    break;
                }
                tPages.Add(tPage);
            }
            return tPages;
        }
    }
}
