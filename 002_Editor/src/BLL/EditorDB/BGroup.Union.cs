using System.Collections.Generic;
using Editor.Domain.Common;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    public partial class BGroup
    {
        /// <summary>
        /// 联合查询读取: the upload reads the groups it sends with it; the group's data access has no
        /// union select, so this reads the group rows (GetDataReader) on the account's connection.
        /// </summary>
        public static void GetDataReaderUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            GetDataReader(new Factory.DBHelper(aKey).Conn, aWheres, aSorts, aGroups, aCallback, aColumns);
        }
    }
}
