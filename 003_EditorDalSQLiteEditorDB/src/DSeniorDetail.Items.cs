using System;
using System.Collections.Generic;
using System.Data.Common;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// SeniorDetail: ItemsTransaction, which BSeniorDetail.UpdateAndValid's Update/ValidAll call and no piece holds: the UUIDs of
    /// the rows aWhere selects are handed to aAction in batches of EditorConfig.TaskCount, inside one transaction on
    /// aConn (committed when every batch ran, rolled back on an exception).
    /// </summary>
    public partial class DSeniorDetail : Basic.DBasic, ISeniorDetail
    {
        public bool ItemsTransaction(DbConnection aConn, List<SqlWhere> aWhere, Action<List<long>> aAction)
        {
            List<long> uuids = new List<long>();
            using (DbCommand select = GetSelectCommand(aConn, aWhere, null, null, GetColumn(JW_SeniorDetail.TableName, nameof(JW_SeniorDetail.UUID))))
            using (DbDataReader reader = select.ExecuteReader())
            {
                while (reader.Read())
                {
                    uuids.Add(Convert.ToInt64(reader[0]));
                }
            }
            int size = EditorConfig.TaskCount > 0 ? EditorConfig.TaskCount : uuids.Count;
            using (DbTransaction transaction = aConn.BeginTransaction())
            {
                try
                {
                    for (int i = 0; i < uuids.Count; i += size)
                    {
                        aAction(uuids.GetRange(i, Math.Min(size, uuids.Count - i)));
                    }
                    transaction.Commit();
                    return true;
                }
                catch
                {
                    transaction.Rollback();
                    throw;
                }
            }
        }
    }
}
