using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DSeniorAndroid
    {
        /// <summary>
        /// 获取更新命令(按条件): "UPDATE JW_SeniorAndroid SET col=@col,... WHERE ...", as the other
        /// components' D classes build it; the caller sets a parameter for every column.
        /// </summary>
        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = @" --Null : No Columns" };
            }
            StringBuilder strb = new StringBuilder();
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            strb.Append("UPDATE " + JW_SeniorAndroid.TableName + " SET ");
            foreach (string col in aColumns)
            {
                strb.Append(col + "=@" + col + ",");
            }
            strb.Remove(strb.Length - 1, 1);
            Sql.SqlClauseBuilder.AppendWhere(strb, aWhere, parameters);
            DbCommand command = new SQLiteCommand();
            command.Connection = aConn;
            command.CommandText = strb.ToString();
            command.Parameters.AddRange(parameters.ToArray());
            return command;
        }
    }
}
