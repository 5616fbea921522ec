using System.Collections.Generic;
using System.Linq;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    public partial class BPlan
    {
        /// <summary>
        /// The UUIDs of aKey's plans whose online ID is one of aIDs.
        /// </summary>
        public static List<long> GetUUIDList(DBKey aKey, List<long> aIDs)
        {
            List<SqlWhere> wheres = new List<SqlWhere>() { DalFactory.EditorDB.Plan.GetWhereContain(ESqlConnectionSign.And, nameof(JW_Plan.ID), aIDs) };
            List<MPlan> plans = GetList(new DBHelper(aKey).Conn, wheres, null, null, new SqlColumn(nameof(JW_Plan.UUID)));
            return plans == null ? new List<long>() : plans.Select(p => p.UUID).ToList();
        }
    }
}
