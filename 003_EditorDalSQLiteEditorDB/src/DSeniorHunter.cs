/*
 * Builds SQLite commands for the JW_SeniorHunter table: an insert-or-replace over a fixed column
 * set, a select with optional column list plus WHERE, GROUP BY and ORDER BY clauses, and two
 * updates of chosen columns, one filtered by conditions and one by a single key value. Each method
 * assembles SQL text in a StringBuilder and attaches only the parameters its own clauses create.
 * Values for the inserted or updated columns are not bound here; the caller must add parameters
 * named after each column before executing. The connection is attached but never opened or closed
 * here.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// 数据访问层。Sqlite数据提供者。
    /// </summary>
    public partial class DSeniorHunter : DBasic, ISeniorHunter
    {
        /// <summary>
        /// 获取用于插入或替换记录的命令。
        /// </summary>
        /// <returns>用于存储领域数据的命令。</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            StringBuilder aSql = new StringBuilder();

            // Lists 21 columns and then 21 placeholders in the same order, each placeholder named
            // after its column (WDDHR becomes @WDDHR). In SQLite, INSERT OR REPLACE deletes any
            // existing row that clashes on a primary-key or unique constraint and then inserts the
            // new one.
            aSql.Append("INSERT OR REPLACE INTO " + JW_SeniorHunter.TableName + "("); aSql.Append("ID"); aSql.Append(","); aSql.Append("WDDATE"); aSql.Append(","); aSql.Append("WDDHR"); aSql.Append(","); aSql.Append("WHRINDEX"); aSql.Append(","); aSql.Append("WDDSBP"); aSql.Append(","); aSql.Append("WDDDBP"); aSql.Append(","); aSql.Append("WDDBTEMP"); aSql.Append(","); aSql.Append("WDDZTHK"); aSql.Append(","); aSql.Append("WDDZTLK"); aSql.Append(","); aSql.Append("WDDPLT"); aSql.Append(","); aSql.Append("WDDJG"); aSql.Append(","); aSql.Append("WDDB1"); aSql.Append(","); aSql.Append("WDDB2"); aSql.Append(","); aSql.Append("WDDB3"); aSql.Append(","); aSql.Append("WDDB4"); aSql.Append(","); aSql.Append("WDDB5"); aSql.Append(","); aSql.Append("WDDB6"); aSql.Append(","); aSql.Append("WDDB7"); aSql.Append(","); aSql.Append("WDDB8"); aSql.Append(","); aSql.Append("WDDB9"); aSql.Append(","); aSql.Append("WDDB10"); aSql.Append(") VALUES (@"); aSql.Append("ID"); aSql.Append(",@"); aSql.Append("WDDATE"); aSql.Append(",@"); aSql.Append("WDDHR"); aSql.Append(",@"); aSql.Append("WHRINDEX"); aSql.Append(",@"); aSql.Append("WDDSBP"); aSql.Append(",@"); aSql.Append("WDDDBP"); aSql.Append(",@"); aSql.Append("WDDBTEMP"); aSql.Append(",@"); aSql.Append("WDDZTHK"); aSql.Append(",@"); aSql.Append("WDDZTLK"); aSql.Append(",@"); aSql.Append("WDDPLT"); aSql.Append(",@"); aSql.Append("WDDJG"); aSql.Append(",@"); aSql.Append("WDDB1"); aSql.Append(",@"); aSql.Append("WDDB2"); aSql.Append(",@"); aSql.Append("WDDB3"); aSql.Append(",@"); aSql.Append("WDDB4"); aSql.Append(",@"); aSql.Append("WDDB5"); aSql.Append(",@"); aSql.Append("WDDB6"); aSql.Append(",@"); aSql.Append("WDDB7"); aSql.Append(",@"); aSql.Append("WDDB8"); aSql.Append(",@"); aSql.Append("WDDB9"); aSql.Append(",@"); aSql.Append("WDDB10"); aSql.Append(")"); aSql.Append(";");


            // No parameters are added, so every @column value must be supplied by the caller
            // before execution.
            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = aSql.ToString();
            return cmd;
        }

        /// <summary>
        /// 获取用于数据库查询的命令。
        /// </summary>
        /// <param name="aConn">数据库连接，只支持SQLite数据访问。</param>
        /// <param name="aWhere">查询条件。</param>
        /// <param name="aSorts">数据库字段的排序方式和排序先后。</param>
        /// <param name="aGroups">数据分组方式。</param>
        /// <param name="aColumns">要返回的数据库字段。</param>
        /// <returns>用于查询领域数据的命令。</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectCommand(DbConnection aConn,List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder aSql = new StringBuilder();
            List<SQLiteParameter> cmdParams = new List<SQLiteParameter>();

            aSql.Append("SELECT ");

            #region 要返回的数据库字段
            //如果没有指定返回字段，则生成所有属性都返回的命令
            if (aColumns == null || aColumns.Length == 0)
            {
                aSql.Append(JW_SeniorHunter.TableName + ".*");//默认全部返回
            }
            else//否则生成指定的命令文本。
            {
                foreach (var c in aColumns)
                {
                    // A column without a table name is written bare; otherwise it is qualified, so
                    // TableName "T" with ColumnName "WDDHR" appends "T.WDDHR,".
                    if (string.IsNullOrEmpty(c.TableName))
                    {
                        aSql.Append(c.ColumnName + ",");
                    }
                    else
                    {
                        aSql.Append(c.TableName + "." + c.ColumnName + ",");
                    }
                }
                // Drops the trailing comma left by the loop; the array is known to be non-empty
                // here, so at least one comma exists to remove.
                aSql.Remove(aSql.Length - 1, 1);
            }
            #endregion

            #region 表名
            // The trailing space separates the table name from whatever clause the builder appends
            // next.
            aSql.Append(" FROM " + JW_SeniorHunter.TableName + " ");
            #endregion

            #region WHERE
            // AppendWhere writes the condition text and adds the matching parameters to cmdParams,
            // which are bound to the command further down.
            Sql.SqlClauseBuilder.AppendWhere(aSql, aWhere, cmdParams);
            #endregion

            #region 分组方式
            Sql.SqlClauseBuilder.AppendGroupBy(aSql, aGroups);
            #endregion

            #region 排序方式
            // Sorting is appended after grouping, so ORDER BY follows GROUP BY as SQL requires.
            Sql.SqlClauseBuilder.AppendOrderBy(aSql, aSorts);
            #endregion

            aSql.Append(";");

            // Only the parameters produced by the WHERE clause are attached; the column list and
            // sort and group clauses add none.
            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = aSql.ToString();
            cmd.Parameters.AddRange(cmdParams.ToArray());
            return cmd;
        }

        /// <summary>
        /// 创建用于数据库更新的命令。
        /// 描述：更新满足条件的记录的指定字段。
        /// </summary>
        /// <param name="aConn">数据库连接，只支持SQLite数据访问。</param>
        /// <param name="aWhere">更新条件。</param>
        /// <param name="aColumns">要更新的数据库表的字段名。</param>
        /// <returns>用于数据库更新的命令。</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {
            // With no columns to set, a valid UPDATE cannot be formed, so a command holding only
            // ";" is returned and aWhere is ignored.
            if (aColumns == null || aColumns.Length == 0)
            {
                DbCommand cmd1 = new SQLiteCommand();
                cmd1.Connection = aConn;
                {
                    cmd1.CommandText = ";";
                }
                return cmd1;
            }

            StringBuilder aSql = new StringBuilder();
            List<SQLiteParameter> cmdParams = new List<SQLiteParameter>();

            aSql.Append("UPDATE " + JW_SeniorHunter.TableName + " SET ");
            foreach (var columnName in aColumns)
            {
                // Each column is set from a parameter of the same name; {"WDDHR","WDDJG"} yields
                // "SET WDDHR=@WDDHR,WDDJG=@WDDJG,", then the last comma is removed below.
                aSql.Append(columnName + "=@" + columnName + ",");
            }
            aSql.Remove(aSql.Length - 1, 1);

            //WHERE
            Sql.SqlClauseBuilder.AppendWhere(aSql, aWhere, cmdParams);


            aSql.Append(";");

            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = aSql.ToString();
            // Binding only cmdParams means the command carries the condition values but none of
            // the new column values.
            cmd.Parameters.AddRange(cmdParams.ToArray());
            return cmd;
        }

        /// <summary>
        /// 创建用于数据库更新的命令。
        /// 描述：更新指定ID的记录的指定字段。
        /// </summary>
        /// <param name="aConn">数据库连接，只支持SQLite数据访问。</param>
        /// <param name="aUuid">要更新的记录的ID。</param>
        /// <param name="aColumns">要更新的数据库表的字段名。</param>
        /// <returns>用于数据库更新的命令。</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns)
        {
            // Same empty-column handling as the condition-based overload: a bare ";" command, with
            // aUuid left unused.
            if (aColumns == null || aColumns.Length == 0)
            {
                DbCommand cmd1 = new SQLiteCommand();
                cmd1.Connection = aConn;
                {
                    cmd1.CommandText = ";";
                }
                return cmd1;
            }

            StringBuilder aSql = new StringBuilder();
            List<SQLiteParameter> cmdParams = new List<SQLiteParameter>();

            aSql.Append("UPDATE " + JW_SeniorHunter.TableName + " SET ");
            foreach (var columnName in aColumns)
            {
                // Builds the same column=@column list as the other overload, so the caller again
                // supplies a parameter per column.
                aSql.Append(columnName + "=@" + columnName + ",");
            }
            aSql.Remove(aSql.Length - 1, 1);

            // The key condition is fixed here (the row's UUID, the name the callers set), so the
            // updated columns must not include UUID.
            aSql.Append(" WHERE UUID=@UUID");

            aSql.Append(";");

            // The parameter is named without the "@" prefix; SQLite matches it to @UUID in the text.
            cmdParams.Add(new SQLiteParameter() { ParameterName = "UUID", Value = aUuid });

            // The command holds the key parameter alone; the caller adds the SET values before
            // executing.
            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = aSql.ToString();
            cmd.Parameters.AddRange(cmdParams.ToArray());
            return cmd;
        }
    }
}
