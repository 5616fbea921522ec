using System;
using System.Collections.Generic;
using System.Data.Common;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// SeniorTagText: GetDatasByBatch, which BSeniorTagText.UpdateByMulti's UpdateMultiByImage/TagAdvUpdateByMulti call and no
    /// piece holds: the UUIDs of the table's rows (the call names no filter) are handed to aAction in batches of
    /// EditorConfig.TaskCount on aConn, and returned.
    /// </summary>
    public partial class DSeniorTagText : Basic.DBasic, ISeniorTagText
    {
        public List<long> GetDatasByBatch(DbConnection aConn, Action<List<long>> aAction)
        {
            List<long> uuids = new List<long>();
            using (DbCommand select = GetSelectCommand(aConn, null, null, null, GetColumn(JW_SeniorTagText.TableName, nameof(JW_SeniorTagText.UUID))))
            using (DbDataReader reader = select.ExecuteReader())
            {
                while (reader.Read())
                {
                    uuids.Add(Convert.ToInt64(reader[0]));
                }
            }
            int size = EditorConfig.TaskCount > 0 ? EditorConfig.TaskCount : uuids.Count;
            for (int i = 0; i < uuids.Count; i += size)
            {
                aAction(uuids.GetRange(i, Math.Min(size, uuids.Count - i)));
            }
            return uuids;
        }
    }
}
