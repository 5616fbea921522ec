using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorSupremeGoods
    {
        /// <summary>
        /// 分页取UUID：reads the table's UUIDs, hands them on in pages of aTake, each page split
        /// into task lists of EditorConfig.TaskCount (as BKeyword's SplitTask), with the page index.
        /// </summary>
        private static void GetUUIDListSkipTake(DbConnection aConn, int aTake, Action<int, List<List<long>>> aCallBack)
        {
            List<long> tUuids = new List<long>();
            using (DbCommand tSelect = DAL.GetSelectCommand(aConn, null, null, null, SqlColumn.UUID))
            using (DbDataReader tReader = DAL.ExecuteReader(tSelect))
            {
                while (tReader != null && tReader.Read())
                {
                    tUuids.Add(MyConvert.ToLong(tReader[nameof(MSeniorSupremeGoods.UUID)]));
                }
            }
            int tPage = 0;
            foreach (List<long> tPageUuids in TaskSplitHelper<long>.SplitCollectionsByPer(tUuids, aTake))
            {
                aCallBack(tPage++, TaskSplitHelper<long>.SplitCollectionsByPer(tPageUuids, EditorConfig.TaskCount));
            }
        }
    }
}
