using System.Collections.Generic;
using System.Data.Common;
using App.Logging;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    public partial class BIdea
    {
        /// <summary>
        /// 通过读取器获取数据 (the account import reads a group's creatives with it; no piece holds it:
        /// written as BKeyword's)
        /// </summary>
        public static void GetDataReader(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DbCommand mCommand = IdeaDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader mReader = IdeaDal.ExecuteReader(mCommand))
                {
                    if (mReader != null)
                    {
                        aCallback.Invoke(mReader);
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
    }
}
