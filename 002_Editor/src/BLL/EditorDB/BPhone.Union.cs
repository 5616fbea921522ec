using System;
using System.Collections.Generic;
using System.Data.Common;
using App.Logging;
using Editor.Domain.Common;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    public partial class BPhone
    {
        /// <summary>
        /// 联合查询读取 (电话及其计划、单元的名称): the upload reads the rows it sends with it; no piece holds it,
        /// written as BMobileShortSublinks.GetDataReaderUnion over the data access's union select.
        /// </summary>
        public static void GetDataReaderUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                Factory.DBHelper ops = new Factory.DBHelper(aKey);
                using (DbCommand command = Factory.DalFactory.EditorDB.Phone.GetSelectUnionCommand(ops.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(command, aCallback);
                }
            }
            catch (Exception es)
            {
                LogContext.GetLogger().Print.Error(es);
            }
        }
    }
}
