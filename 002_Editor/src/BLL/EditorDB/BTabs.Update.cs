using System;
using System.Collections.Generic;
using System.Data.Common;
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    public partial class BTabs
    {
        /// <summary>
        /// Writes aValueColumns of each value in aValueList to the tags matching aWheres (as BPhone's
        /// Update); the sum of affected rows, or -1 on failure.
        /// </summary>
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, List<MTabs> aValueList, params string[] aValueColumns)
        {
            try
            {
                int col = 0;
                using (DbCommand comm = _Dal.GetUpdateCommand(aConn, aWheres, aValueColumns))
                {
                    foreach (MTabs value in aValueList)
                    {
                        _Dal.SetParameter(comm, value, aValueColumns);
                        col += _Dal.ExecuteNonQuery(comm);
                    }
                }
                return col;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return -1;
            }
        }

        /// <summary>
        /// A new tag of aKey's account: it gets a new UUID and is inserted.
        /// </summary>
        public static void InsertTab(DBKey aKey, ref MTabs aTab)
        {
            aTab.UUID = GuidFactory.GetGuid(aKey);
            Insert(new DBHelper(aKey).Conn, new List<MTabs>() { aTab });
        }
    }
}
