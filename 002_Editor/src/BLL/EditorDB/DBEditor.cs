using System;
using System.Collections.Generic;
using System.Data.Common;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 数据编辑 (BGuides.PauseDefaultTrack): writes values into the columns of the rows that a condition picks, on the
    /// helper's connection and transaction.
    /// </summary>
    public static class DBEditor
    {
        /// <summary>
        /// 按条件更新: aValues line up with aColumns; the condition is column = value. True once written.
        /// </summary>
        public static bool UpdateTableWhere(DBKey aKey, string aTableName, string[] aColumns, object[] aValues, SqlWhere aWhere, DBHelper aHelper)
        {
            if (aWhere.Search != ESqlSearchSign.Equal)
            {
                throw new NotSupportedException(aWhere.Search.ToString());
            }
            using (DbCommand tComm = aHelper.CreateCommand(string.Empty))
            {
                List<string> tSets = new List<string>();
                for (int i = 0; i < aColumns.Length; i++)
                {
                    object tValue = aValues[i];
                    if (tValue is Enum)
                    {
                        tValue = Convert.ToInt64(tValue);
                    }
                    DbParameter tPara = tComm.CreateParameter();
                    tPara.ParameterName = "@v" + i;
                    tPara.Value = tValue ?? DBNull.Value;
                    tComm.Parameters.Add(tPara);
                    tSets.Add(aColumns[i] + " = @v" + i);
                }
                DbParameter tWhere = tComm.CreateParameter();
                tWhere.ParameterName = "@w";
                tWhere.Value = aWhere.Value ?? DBNull.Value;
                tComm.Parameters.Add(tWhere);
                tComm.CommandText = "UPDATE " + aTableName + " SET " + string.Join(", ", tSets) + " WHERE " + aWhere.ColumnName + " = @w";
                aHelper.ExecuteNonQuery(tComm);
                return true;
            }
        }
    }
}
