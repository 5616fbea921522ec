using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorLog;
using Editor.Domain.SQL.Model;
using Sql;

namespace Editor.DalSQLite.EditorLog
{
    /// <summary>
    /// 操作日志 D 层 (JW_OperationLog 表)：the queries the operation log grid reads with
    /// </summary>
    public class DOperationLog : DBasic
    {
        /// <summary>
        /// 获得查询指令
        /// </summary>
        /// <param name="aConn">连接</param>
        /// <param name="aWhere">过滤条件</param>
        /// <param name="aSorts">排序条件</param>
        /// <param name="aGroups">分组</param>
        /// <param name="aColumns">数据列Null为全部</param>
        /// <returns>DbCommand</returns>
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder sql = new StringBuilder();
            List<SQLiteParameter> paramSQL = new List<SQLiteParameter>();
            sql.Append("Select ");
            if (aColumns == null || aColumns.Length == 0)
            {
                sql.Append(JW_OperationLog.TableName + ".* ");
            }
            else
            {
                foreach (SqlColumn aColumn in aColumns)
                {
                    if (string.IsNullOrEmpty(aColumn.TableName))
                    {
                        sql.Append(aColumn.ColumnName + ",");
                    }
                    else
                    {
                        sql.Append(aColumn.TableName + "." + aColumn.ColumnName + ",");
                    }
                }
                sql.Remove(sql.Length - 1, 1);
            }
            sql.Append(" From " + JW_OperationLog.TableName + " ");
            SqlClauseBuilder.AppendWhere(sql, aWhere, paramSQL);
            SqlClauseBuilder.AppendGroupBy(sql, aGroups);
            SqlClauseBuilder.AppendOrderBy(sql, aSorts);
            sql.Append(";");
            DbCommand comm = new SQLiteCommand();
            comm.Connection = aConn;
            comm.CommandText = sql.ToString();
            comm.Parameters.AddRange(paramSQL.ToArray());
            return comm;
        }

        /// <summary>
        /// 获得索引查询指令：the same query reading only the index column(s), for the grid's paging
        /// </summary>
        public DbCommand GetSelectIndexCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            return GetSelectCommand(aConn, aWhere, aSorts, aGroups, aColumns);
        }
    }
}
