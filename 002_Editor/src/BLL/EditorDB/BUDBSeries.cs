using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 编辑记录 (BGuides.PauseDefaultTrack): each edit hands in the rows as they were before it; they are kept per
    /// account database, in the order given.
    /// </summary>
    public static class BUDBSeries
    {
        private static readonly ConcurrentDictionary<string, ConcurrentQueue<KeyValuePair<EOperate, List<DataRow>>>> Logs
            = new ConcurrentDictionary<string, ConcurrentQueue<KeyValuePair<EOperate, List<DataRow>>>>();

        /// <summary>
        /// 记录一次操作的数据
        /// </summary>
        public static bool UpdateLog(EOperate aOperate, List<DataRow> aRows, DBHelper aHelper, uint aType)
        {
            Logs.GetOrAdd(aHelper.Key.ToString(), k => new ConcurrentQueue<KeyValuePair<EOperate, List<DataRow>>>())
                .Enqueue(new KeyValuePair<EOperate, List<DataRow>>(aOperate, aRows));
            return true;
        }

        /// <summary>
        /// 表的数据行
        /// </summary>
        public static List<DataRow> ToList(this DataTable aTable)
        {
            List<DataRow> tRows = new List<DataRow>();
            foreach (DataRow tRow in aTable.Rows)
            {
                tRows.Add(tRow);
            }
            return tRows;
        }
    }
}
