/*
 * Builds SQLite commands for the table named by JW_SeniorGoodsWindow.TableName, without executing
 * them. There is a SELECT with an optional column list, WHERE, GROUP BY and ORDER BY, an UPDATE
 * that sets chosen columns, and a restore UPDATE that resets status and creation fields. Each
 * method assembles SQL text in a StringBuilder, gathers parameters in a local list, and returns a
 * new SQLiteCommand tied to the given connection, which it neither opens nor runs. The list-based
 * overloads hand the WHERE text and its parameters to Sql.SqlClauseBuilder, while the uuid
 * overloads write a fixed uuid filter and add that parameter themselves.
 */
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.Data.SQLite;
namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// 高级物品商店窗口 DSeniorGoodsWindow
    /// </summary>
    public partial class DSeniorGoodsWindow : DBasic, ISeniorGoodsWindow
    {
        /// <summary>
        /// 获取一个查询语句，此语句中包含了拼接好的查询列名，where，排序，分组
        /// </summary>
        /// <param name="aConn">连接句柄</param>
        /// <param name="aWhere">where数组</param>
        /// <param name="aSorts">排序数组</param>
        /// <param name="aGroups">分组数组</param>
        /// <param name="aColumns">需要查询的数据列</param>
        /// <returns></returns>
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // sp collects the parameters the clause builder produces, so they can be attached to
            // the command once the text is complete.
            StringBuilder sb = new StringBuilder();
            List<SQLiteParameter> sp = new List<SQLiteParameter>();
            sb.Append("SELECT ");
            // With no columns requested the query takes every column, giving SELECT <table>.* FROM
            // <table> followed by any clauses.
            if (aColumns == null || aColumns.Length == 0)
            {
                sb.Append(JW_SeniorGoodsWindow.TableName + ".*");
            }
            else
            {
                foreach (var column in aColumns)
                {
                    // A column with no table name is written bare; otherwise it is qualified, so
                    // columns ("", id) and (t, name) give SELECT id,t.name.
                    if (String.IsNullOrEmpty(column.TableName))
                    {
                        sb.Append(column.ColumnName + ",");
                    }
                    else
                    {
                        sb.Append(column.TableName + "." + column.ColumnName + ",");
                    }
                }
                // Drops the trailing comma left by the loop; the array is non-empty here, so there
                // is always exactly one to remove.
                sb.Remove(sb.Length - 1, 1);
            }
            sb.Append(" FROM " + JW_SeniorGoodsWindow.TableName + " ");
            // Clauses are appended in the order WHERE, GROUP BY, ORDER BY, which SQL requires; the
            // WHERE builder also receives sp, so its parameters end up on the returned command.
            Sql.SqlClauseBuilder.AppendWhere(sb, aWhere, sp);
            Sql.SqlClauseBuilder.AppendGroupBy(sb, aGroups);
            Sql.SqlClauseBuilder.AppendOrderBy(sb, aSorts);
            sb.Append(";");
            // The command is only bound to the connection; opening the connection, executing and
            // disposing are left to the caller.
            DbCommand command = new SQLiteCommand();
            command.Connection = aConn;
            command.CommandText = sb.ToString();
            command.Parameters.AddRange(sp.ToArray());
            return command;
        }
        /// <summary>
        /// 获取一个更新语句，此语句中包含了拼接好的更新列名，where
        /// 
        /// 此更新语句只能相同的值一起更新，如果每个记录的值都不相同，那么请使用带参数的更新方法
        /// </summary>
        /// <param name="aConn">连接句柄</param>
        /// <param name="aWhere">where数组</param>
        /// <param name="aColumns">需要更新的数据列名</param>
        /// <returns></returns>
        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {
            // With nothing to set, the method returns a command whose text is just ";" so callers
            // can still execute it; the explicit cast makes a non-SQLite connection throw
            // InvalidCastException here.
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = ";" };
            }
            StringBuilder sb = new StringBuilder();
            List<SQLiteParameter> sp = new List<SQLiteParameter>();
            sb.Append("UPDATE " + JW_SeniorGoodsWindow.TableName + @" SET ");
            foreach (var column in aColumns)
            {
                // Each column becomes col=@col, so columns name and price give SET
                // name=@name,price=@price; the command carries only WHERE parameters, so the
                // caller must add values under these names, and each value applies to every
                // matched row.
                sb.Append(column + @"=@" + column + @",");
            }
            // Removes the trailing comma after the last col=@col pair.
            sb.Remove(sb.Length - 1, 1);
            Sql.SqlClauseBuilder.AppendWhere(sb, aWhere, sp);
            sb.Append(";");
            DbCommand command = new SQLiteCommand();
            command.Connection = aConn;
            command.CommandText = sb.ToString();
            command.Parameters.AddRange(sp.ToArray());
            return command;
        }
        /// <summary>
        /// 获取一个更新语句，此语句中包含了拼接好的更新列名，where参数为uuid
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aUuid"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns)
        {
            // Same empty-column shortcut and SQLiteConnection cast as the list-based overload.
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = ";" };
            }
            StringBuilder sb = new StringBuilder();
            List<SQLiteParameter> sp = new List<SQLiteParameter>();
            sb.Append("UPDATE " + JW_SeniorGoodsWindow.TableName + @" SET ");
            foreach (var column in aColumns)
            {
                sb.Append(column + @"=@" + column + @",");
            }
            sb.Remove(sb.Length - 1, 1);
            // If "UUID" is also in aColumns, SET UUID=@UUID reuses this parameter and writes back
            // the same uuid.
            sb.Append(@" WHERE uuid = @UUID ");
            sb.Append(";");
            // Only the uuid parameter is attached; values for the SET columns still have to be
            // added by the caller before execution.
            sp.Add(new SQLiteParameter() { ParameterName = "UUID", Value = aUuid });
            DbCommand command = new SQLiteCommand();
            command.Connection = aConn;
            command.CommandText = sb.ToString();
            command.Parameters.AddRange(sp.ToArray());
            return command;
        }
        /// <summary>
        /// 恢复高级物品商店窗口
        /// </summary>
        /// <param name="aConn">连接句柄</param>
        /// <param name="aWhere">where数组</param>
        /// <returns></returns>
        public DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            StringBuilder sb = new StringBuilder();
            List<SQLiteParameter> sp = new List<SQLiteParameter>();
            // The restore SET list rewrites status fields and fills placeholder creation fields,
            // and it is the same for both restore overloads.
            sb.Append("UPDATE " + JW_SeniorGoodsWindow.TableName + @" SET ");
            // A state of 2 becomes 1; any other state is kept.
            sb.Append(@" state=case state when 2 then 1 else state end, ");
            // updateuuid is bumped by one unless it is 0, which stays 0; for example 5 becomes 6.
            sb.Append(@" updateuuid=CASE updateuuid WHEN 0 THEN 0 ELSE updateuuid + 1 END, ");
            // An updatestatus of 2 becomes 1; other values are kept.
            sb.Append(@" updatestatus=CASE updatestatus WHEN 2 THEN 1 ELSE updatestatus END, ");
            sb.Append(@" updatelog= '' ");
            // The placeholder date '1900-01-01 00:00:00' is replaced by @createdate; any other
            // date is kept.
            sb.Append(@" ,createdate= CASE createdate WHEN '1900-01-01 00:00:00' THEN @createdate ELSE createdate END ");
            // Like createreason, createmap and createmodifyflag below, a 0 here is turned into -1,
            // while nonzero values are kept.
            sb.Append(@" ,createuser= CASE createuser WHEN 0 THEN -1 ELSE createuser END ");
            sb.Append(@" ,createreason= CASE createreason WHEN 0 THEN -1 ELSE createreason END ");
            sb.Append(@" ,createmap= CASE createmap WHEN 0 THEN -1 ELSE createmap END ");
            sb.Append(@" ,createip= CASE createip WHEN '' THEN '' ELSE createip END ");
            sb.Append(@" ,createcname= CASE createcname WHEN '' THEN '' ELSE createcname END ");
            sb.Append(@" ,createhardid= CASE createhardid WHEN '' THEN '' ELSE createhardid END ");
            sb.Append(@" ,createmacaddr= CASE createmacaddr WHEN '' THEN '' ELSE createmacaddr END ");
            sb.Append(@" ,createmodifyflag= CASE createmodifyflag WHEN 0 THEN -1 ELSE createmodifyflag END ");
            // Removes the trailing space after the last CASE ... END; this is not a comma, because
            // the last assignment is written without one.
            sb.Remove(sb.Length - 1, 1);
            Sql.SqlClauseBuilder.AppendWhere(sb, aWhere, sp);
            sb.Append(";");
            sp.Add(new SQLiteParameter() { ParameterName = "@state", Value = 0 });
            sp.Add(new SQLiteParameter() { ParameterName = "@updatestatus", Value = 0 });
            sp.Add(new SQLiteParameter() { ParameterName = "@updatelog", Value = @"" });
            // The current time is taken when the command is built, not when it runs, so a command
            // kept and executed later stamps the earlier time.
            sp.Add(new SQLiteParameter() { ParameterName = "@createdate", Value = MyTools.CurrentDateTime() });
            DbCommand command = new SQLiteCommand();
            command.Connection = aConn;
            command.CommandText = sb.ToString();
            command.Parameters.AddRange(sp.ToArray());
            return command;
        }
        /// <summary>
        /// 恢复高级物品商店窗口
        /// </summary>
        /// <param name="aConn">连接句柄</param>
        /// <param name="aUuid">uuid</param>
        /// <returns></returns>
        public DbCommand GetRestoreCommand(DbConnection aConn, long aUuid)
        {
            StringBuilder sb = new StringBuilder();
            List<SQLiteParameter> sp = new List<SQLiteParameter>();
            // Uses the same SET list as the list-based restore, but the update is limited to rows
            // matching one uuid.
            sb.Append("UPDATE " + JW_SeniorGoodsWindow.TableName + @" SET ");
            sb.Append(@" state=case state when 2 then 1 else state end, ");
            sb.Append(@" updateuuid=CASE updateuuid WHEN 0 THEN 0 ELSE updateuuid + 1 END, ");
            sb.Append(@" updatestatus=CASE updatestatus WHEN 2 THEN 1 ELSE updatestatus END, ");
            sb.Append(@" updatelog= '' ");
            sb.Append(@" ,createdate= CASE createdate WHEN '1900-01-01 00:00:00' THEN @createdate ELSE createdate END ");
            sb.Append(@" ,createuser= CASE createuser WHEN 0 THEN -1 ELSE createuser END ");
            sb.Append(@" ,createreason= CASE createreason WHEN 0 THEN -1 ELSE createreason END ");
            sb.Append(@" ,createmap= CASE createmap WHEN 0 THEN -1 ELSE createmap END ");
            sb.Append(@" ,createip= CASE createip WHEN '' THEN '' ELSE createip END ");
            sb.Append(@" ,createcname= CASE createcname WHEN '' THEN '' ELSE createcname END ");
            sb.Append(@" ,createhardid= CASE createhardid WHEN '' THEN '' ELSE createhardid END ");
            sb.Append(@" ,createmacaddr= CASE createmacaddr WHEN '' THEN '' ELSE createmacaddr END ");
            sb.Append(@" ,createmodifyflag= CASE createmodifyflag WHEN 0 THEN -1 ELSE createmodifyflag END ");
            sb.Remove(sb.Length - 1, 1);
            // The lowercase @uuid here matches the parameter name added below.
            sb.Append(@" WHERE uuid = @uuid ");
            sb.Append(";");
            sp.Add(new SQLiteParameter() { ParameterName = "@state", Value = 0 });
            sp.Add(new SQLiteParameter() { ParameterName = "@updatestatus", Value = 0 });
            sp.Add(new SQLiteParameter() { ParameterName = "@updatelog", Value = @"" });
            sp.Add(new SQLiteParameter() { ParameterName = "@createdate", Value = MyTools.CurrentDateTime() });
            sp.Add(new SQLiteParameter() { ParameterName = "@uuid", Value = aUuid });
            DbCommand command = new SQLiteCommand();
            command.Connection = aConn;
            command.CommandText = sb.ToString();
            command.Parameters.AddRange(sp.ToArray());
            return command;
        }
    }
}
