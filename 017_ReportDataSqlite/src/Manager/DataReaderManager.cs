using System.Collections.Generic;
using System.Data.Common;

namespace Report.DataSqlite.Manager
{
    /// <summary>
    /// 记录尚未关闭的DataReader (by connection string), so that the readers left open on one
    /// database can be found later.
    /// </summary>
    public class DataReaderManager
    {
        private static readonly object mLock = new object();

        private static readonly Dictionary<string, List<DbDataReader>> mReaders = new Dictionary<string, List<DbDataReader>>();

        /// <summary>
        /// 添加一个打开的DataReader; readers of that connection that are closed by now are dropped.
        /// </summary>
        public static void Add(string aConnectionString, DbDataReader aReader)
        {
            if (aReader == null)
                return;
            lock (mLock)
            {
                List<DbDataReader> list;
                if (!mReaders.TryGetValue(aConnectionString ?? string.Empty, out list))
                {
                    list = new List<DbDataReader>();
                    mReaders[aConnectionString ?? string.Empty] = list;
                }
                list.RemoveAll(r => r.IsClosed);
                list.Add(aReader);
            }
        }
    }
}
