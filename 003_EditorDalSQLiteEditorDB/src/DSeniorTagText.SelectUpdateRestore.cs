/*
 * Builds SQLite command objects for the table named by JW_SeniorTagText.TableName: a SELECT with
 * an optional column list, WHERE, GROUP BY and ORDER BY; UPDATEs of named columns, filtered either
 * by a condition list or by one UUID; and restore UPDATEs that reset delete-tracking columns and
 * copy a block of columns from a row found by subquery. Each method assembles SQL text in a
 * StringBuilder and gathers SQLiteParameter values in a local list. It then returns an unexecuted
 * command bound to the given connection. The methods share no state, and running the command is
 * left to the caller.
 */
using Editor.DalInterface.EditorDB;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.Common;
using System.Data.SQLite;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System.Runtime.CompilerServices;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorDB;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// 表: 大字报字体, 实现细节.
    /// </summary>
    public partial class DSeniorTagText : DBasic, ISeniorTagText
    {
        #region 数据库相关代码.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            /* 构建 sql */
            StringBuilder stringSql = new StringBuilder();
            // This method adds no parameters of its own, so this list only ever holds what the
            // WHERE builder puts into it.
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();

            // 查询部分: 分析输入参数 aColumns.
            stringSql.Append("SELECT ");
            // A null or empty column array selects every column, qualified by the table name. The
            // text becomes "SELECT <table>.* FROM <table> ...".
            if (aColumns == null || aColumns.Length == 0)
            {
                stringSql.Append(JW_SeniorTagText.TableName + ".* ");
            }
            else
            {
                foreach (SqlColumn col in aColumns)
                {
                    // A column without a table name is written bare, otherwise as "Table.Column".
                    // For example, TableName "T" with ColumnName "A" gives "T.A, ".
                    if (string.IsNullOrEmpty(col.TableName))
                    {
                        stringSql.Append(col.ColumnName + ", ");
                    }
                    else
                    {
                        stringSql.Append(col.TableName + "." + col.ColumnName + ", ");
                    }
                }
                // Drops the trailing ", " after the last column. The array is non-empty in this
                // branch, so at least one ", " was appended.
                stringSql.Remove(stringSql.Length - 2, 2);
            }

            // from 表名 where 条件
            stringSql.Append(" FROM " + JW_SeniorTagText.TableName + " ");
            // These helpers write the WHERE clause (when there are filters) and collect the values
            // for its placeholders into paramList, then groups, then sorts.
            Sql.SqlClauseBuilder.AppendWhere(stringSql, aWhere, paramList);
            // GROUP BY is appended before ORDER BY because SQL requires that order. Reordering
            // these calls would produce invalid text whenever both lists are given.
            Sql.SqlClauseBuilder.AppendGroupBy(stringSql, aGroups);
            Sql.SqlClauseBuilder.AppendOrderBy(stringSql, aSorts);

            // The terminating semicolon is added last, after every clause.
            stringSql.Append(";");

            /* 构建 command */
            DbCommand cmd = new SQLiteCommand();
            // The connection is only attached here. Nothing opens it or executes the command.
            cmd.Connection = aConn;
            cmd.CommandText = stringSql.ToString();
            cmd.Parameters.AddRange(paramList.ToArray());

            return cmd;

        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {
            /* 参数检查 */
            if (aColumns == null || aColumns.Length == 0)
            {
                // With nothing to SET, this returns a command whose text is just ";". Casting
                // aConn to SQLiteConnection throws InvalidCastException for any other non-null
                // connection type.
                return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = ";" };
            }

            /* 构建 sql */
            StringBuilder stringSql = new StringBuilder();
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();

            // 查询部分: 分析输入参数 aColumns.
            stringSql.Append("UPDATE " + JW_SeniorTagText.TableName + " SET ");
            // Each name becomes both the column and its placeholder. Columns {Text, Color} give
            // "SET Text = @Text, Color = @Color" once the trailing ", " is removed.
            foreach (string col in aColumns)
            {
                stringSql.Append(col + " = @" + col + ", ");
            }
            stringSql.Remove(stringSql.Length - 2, 2);
            // The WHERE clause must follow the finished SET list. Its values land in paramList,
            // the only parameters this method collects.
            Sql.SqlClauseBuilder.AppendWhere(stringSql, aWhere, paramList);
            stringSql.Append(";");

            /* 构建 command */
            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = stringSql.ToString();
            // The command carries only the WHERE parameters. A value for each "@column"
            // placeholder from aColumns has to be added to cmd.Parameters before it is executed.
            cmd.Parameters.AddRange(paramList.ToArray());

            return cmd;

        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns)
        {
            /* 参数检查 */
            if (aColumns == null || aColumns.Length == 0)
            {
                // Same early return as the condition-list overload: no columns yields a ";"
                // command.
                return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = ";" };
            }

            /* 构建 sql */
            StringBuilder stringSql = new StringBuilder();
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();

            // 查询部分: 分析输入参数 aColumns.
            stringSql.Append("UPDATE " + JW_SeniorTagText.TableName + " SET ");
            // Column names go verbatim into both the SET target and the placeholder, just as in
            // the other overload.
            foreach (string col in aColumns)
            {
                stringSql.Append(col + " = @" + col + ", ");
            }
            stringSql.Remove(stringSql.Length - 2, 2);
            // The id goes in as the UUID parameter, the name under which the callers set each row's
            // key. It is never written into the SQL text.
            stringSql.Append(" WHERE UUID = @UUID");
            stringSql.Append(";");

            // aUuid
            paramList.Add(new SQLiteParameter() { ParameterName = "UUID", Value = aUuid });

            /* 构建 command */
            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = stringSql.ToString();
            cmd.Parameters.AddRange(paramList.ToArray());

            return cmd;

        }
        /// <summary>
        /// Restore by condition list. It writes fixed values into the delete-tracking columns and
        /// sets the remaining listed columns from a scalar subquery over the same table. Rows are
        /// chosen by the WHERE built from aWhere.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            /* 构建 sql */
            StringBuilder stringSql = new StringBuilder();
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();

            stringSql.Append("UPDATE " + JW_SeniorTagText.TableName + " SET ");
            // DeleteState, _DUSN, _DUSC, _DUUID and _DCDT are assigned from placeholders. The
            // values bound further down are 0, 0 and an empty string.
            stringSql.Append("DeleteState" + " = " + "@DeleteState" + ", ");
            stringSql.Append("_DUSN" + " = " + "@_DUSN" + ", ");
            stringSql.Append("_DUSC" + " = " + "@_DUSC" + ", ");
            stringSql.Append("_DUUID" + " = " + "@_DUUID" + ", ");
            stringSql.Append("_DCDT" + " = " + "@_DCDT" + ", ");

            // Each copied column takes its value from the first row (LIMIT 1) of a subquery on the
            // table aliased by its own name, with "_IUID = _PUUID" as the filter. In SQLite, a
            // scalar subquery that finds no row yields NULL.
            stringSql.Append("ByUserText" + " = " + "(SELECT ByUserText FROM " + JW_SeniorTagText.TableName + " " + JW_SeniorTagText.TableName + " WHERE _IUID = _PUUID LIMIT 1)" + ", ");

            stringSql.Append("_IUSN" + " = " + "(SELECT _IUSN FROM " + JW_SeniorTagText.TableName + " " + JW_SeniorTagText.TableName + " WHERE _IUID = _PUUID LIMIT 1)" + ", ");
            stringSql.Append("_IUSC" + " = " + "(SELECT _IUSC FROM " + JW_SeniorTagText.TableName + " " + JW_SeniorTagText.TableName + " WHERE _IUID = _PUUID LIMIT 1)" + ", ");

            stringSql.Append("_IUTC" + " = " + "(SELECT _IUTC FROM " + JW_SeniorTagText.TableName + " " + JW_SeniorTagText.TableName + " WHERE _IUID = _PUUID LIMIT 1)" + ", ");
            stringSql.Append("_IUDT" + " = " + "(SELECT _IUDT FROM " + JW_SeniorTagText.TableName + " " + JW_SeniorTagText.TableName + " WHERE _IUID = _PUUID LIMIT 1)" + ", ");
            stringSql.Append("_IUTM" + " = " + "(SELECT _IUTM FROM " + JW_SeniorTagText.TableName + " " + JW_SeniorTagText.TableName + " WHERE _IUID = _PUUID LIMIT 1)" + ", ");

            stringSql.Append("_IUID" + " = " + "(SELECT _IUID FROM " + JW_SeniorTagText.TableName + " " + JW_SeniorTagText.TableName + " WHERE _IUID = _PUUID LIMIT 1)" + ", ");
            stringSql.Append("_IDID" + " = " + "(SELECT _IDID FROM " + JW_SeniorTagText.TableName + " " + JW_SeniorTagText.TableName + " WHERE _IUID = _PUUID LIMIT 1)" + ", ");
            stringSql.Append("_PUID" + " = " + "(SELECT _PUID FROM " + JW_SeniorTagText.TableName + " " + JW_SeniorTagText.TableName + " WHERE _IUID = _PUUID LIMIT 1)" + ", ");
            stringSql.Append("_ADDR" + " = " + "(SELECT _ADDR FROM " + JW_SeniorTagText.TableName + " " + JW_SeniorTagText.TableName + " WHERE _IUID = _PUUID LIMIT 1)" + ", ");
            // _PUUID is assigned last in the list, from the same kind of subquery as the other
            // copied columns.
            stringSql.Append("_PUUID" + " = " + "(SELECT _PUUID FROM " + JW_SeniorTagText.TableName + " " + JW_SeniorTagText.TableName + " WHERE _IUID = _PUUID LIMIT 1)" + ", ");

            // Removes the ", " after the final assignment before the WHERE clause is appended.
            stringSql.Remove(stringSql.Length - 2, 2);
            // The WHERE parameters are added to paramList before the fixed restore values below.
            Sql.SqlClauseBuilder.AppendWhere(stringSql, aWhere, paramList);
            stringSql.Append(";");

            // The fixed values are appended after the WHERE parameters, all in the same list
            // handed to the command.
            paramList.Add(new SQLiteParameter() { ParameterName = "@DeleteState", Value = 0 });
            paramList.Add(new SQLiteParameter() { ParameterName = "@_DUSN", Value = 0 });
            paramList.Add(new SQLiteParameter() { ParameterName = "@_DUSC", Value = string.Empty });
            // The timestamp is taken by MyTools.CurrentDateTime() when the command is built, not
            // when it runs. A command kept and executed later carries the older time.
            paramList.Add(new SQLiteParameter() { ParameterName = "@_DUDT", Value = MyTools.CurrentDateTime() });

            /* 构建 command */
            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = stringSql.ToString();
            cmd.Parameters.AddRange(paramList.ToArray());

            return cmd;

        }
        /// <summary>
        /// Restore of a single row by id. The SET list is identical to the condition-list overload,
        /// but the filter is fixed on _IUID instead of built from conditions.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, long aUuid)
        {
            /* 构建 sql */
            StringBuilder stringSql = new StringBuilder();
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();

            stringSql.Append("UPDATE " + JW_SeniorTagText.TableName + " SET ");
            stringSql.Append("DeleteState" + " = " + "@DeleteState" + ", ");
            stringSql.Append("_DUSN" + " = " + "@_DUSN" + ", ");
            stringSql.Append("_DUSC" + " = " + "@_DUSC" + ", ");
            stringSql.Append("_DUUID" + " = " + "@_DUUID" + ", ");
            stringSql.Append("_DCDT" + " = " + "@_DCDT" + ", ");

            stringSql.Append("ByUserText" + " = " + "(SELECT ByUserText FROM " + JW_SeniorTagText.TableName + " " + JW_SeniorTagText.TableName + " WHERE _IUID = _PUUID LIMIT 1)" + ", ");

            stringSql.Append("_IUSN" + " = " + "(SELECT _IUSN FROM " + JW_SeniorTagText.TableName + " " + JW_SeniorTagText.TableName + " WHERE _IUID = _PUUID LIMIT 1)" + ", ");
            stringSql.Append("_IUSC" + " = " + "(SELECT _IUSC FROM " + JW_SeniorTagText.TableName + " " + JW_SeniorTagText.TableName + " WHERE _IUID = _PUUID LIMIT 1)" + ", ");

            stringSql.Append("_IUTC" + " = " + "(SELECT _IUTC FROM " + JW_SeniorTagText.TableName + " " + JW_SeniorTagText.TableName + " WHERE _IUID = _PUUID LIMIT 1)" + ", ");
            stringSql.Append("_IUDT" + " = " + "(SELECT _IUDT FROM " + JW_SeniorTagText.TableName + " " + JW_SeniorTagText.TableName + " WHERE _IUID = _PUUID LIMIT 1)" + ", ");
            stringSql.Append("_IUTM" + " = " + "(SELECT _IUTM FROM " + JW_SeniorTagText.TableName + " " + JW_SeniorTagText.TableName + " WHERE _IUID = _PUUID LIMIT 1)" + ", ");

            stringSql.Append("_IUID" + " = " + "(SELECT _IUID FROM " + JW_SeniorTagText.TableName + " " + JW_SeniorTagText.TableName + " WHERE _IUID = _PUUID LIMIT 1)" + ", ");
            stringSql.Append("_IDID" + " = " + "(SELECT _IDID FROM " + JW_SeniorTagText.TableName + " " + JW_SeniorTagText.TableName + " WHERE _IUID = _PUUID LIMIT 1)" + ", ");
            stringSql.Append("_PUID" + " = " + "(SELECT _PUID FROM " + JW_SeniorTagText.TableName + " " + JW_SeniorTagText.TableName + " WHERE _IUID = _PUUID LIMIT 1)" + ", ");
            stringSql.Append("_ADDR" + " = " + "(SELECT _ADDR FROM " + JW_SeniorTagText.TableName + " " + JW_SeniorTagText.TableName + " WHERE _IUID = _PUUID LIMIT 1)" + ", ");
            stringSql.Append("_PUUID" + " = " + "(SELECT _PUUID FROM " + JW_SeniorTagText.TableName + " " + JW_SeniorTagText.TableName + " WHERE _IUID = _PUUID LIMIT 1)" + ", ");

            stringSql.Remove(stringSql.Length - 2, 2);
            // Matches only rows whose _IUID equals aUuid and whose DeleteState is already 0. A row
            // with any other DeleteState is left unchanged.
            stringSql.Append(" WHERE _IUID = " + "@_IUID" + " AND DeleteState = 0");
            stringSql.Append(";");

            paramList.Add(new SQLiteParameter() { ParameterName = "@DeleteState", Value = 0 });
            paramList.Add(new SQLiteParameter() { ParameterName = "@_DUSN", Value = 0 });
            paramList.Add(new SQLiteParameter() { ParameterName = "@_DUSC", Value = string.Empty });
            paramList.Add(new SQLiteParameter() { ParameterName = "@_DUDT", Value = MyTools.CurrentDateTime() });
            // aUuid is bound to @_IUID, which is compared against _IUID in the WHERE clause.
            paramList.Add(new SQLiteParameter() { ParameterName = "@_IUID", Value = aUuid });

            /* 构建 command */
            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = stringSql.ToString();
            cmd.Parameters.AddRange(paramList.ToArray());

            return cmd;

        }
        #endregion

    }
}
