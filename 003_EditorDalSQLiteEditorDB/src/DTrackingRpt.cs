/*
 * Builds SQLite commands and filter objects for the tracking report table, and composes report
 * queries that set conversion counts beside cost. The insert, replace and update builders emit
 * text with named placeholders only, and the SetParameter overloads fill those placeholders from a
 * JW_TrackingRpt model. The GetWhere*, GetSort, GetGroup and GetColumns helpers tag each object
 * with the stored table name and hand it to the inherited builders. The select, delete and update
 * builders then turn those objects into clauses through SqlClauseBuilder. The four full commands
 * each build a per-entity cost subquery and a per-entity tracking-sum subquery, left-join both to
 * an entity table, and gather every parameter in one list attached to the returned command.
 */
using System.Data.Common;
using System.Data.SQLite;
using System.Text;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.DalSQLite.Manager;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using Editor.DalInterface.Basic;
using Sql;
using System.Linq;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// 数据访问层_DAL：跟踪报告数据访问实现。
    /// </summary>
    /// <remarks>
    /// Implements the DAL interface for TrackingRpt using SQLite (System.Data.SQLite).
    /// Provides SQL command builders, parameter setters, CRUD operations and composed queries
    /// for reporting on tables such as JW_TrackingRpt, JW_GroupRpt and related dimension tables.
    /// </remarks>
    public class DTrackingRpt : DBasic, ITrackingRpt
    {
        #region 私有字段
        /// <summary>
        /// 表名常量（当前使用类型对应的表名）。
        /// </summary>
        private readonly string mTableName;

        /// <summary>
        /// 跟踪报告中需要统计的转化字段。
        /// </summary>
        private static readonly string[] TrackingMetrics =
        {
            @"Clickwx", @"Clickbtnwx", @"Copywx", @"Openwx", @"Scanwx", @"Submit", @"Phone",
            @"Download", @"Register", @"Login", @"Consulting", @"Cart", @"Order", @"Payment",
            @"Signup", @"Activity", @"TConv1", @"TConv2", @"TConv3"
        };
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数：初始化当前实例使用的表名。
        /// </summary>
        /// <remarks>
        /// Initializes the table name field with the model table name for TrackingRpt.
        /// </remarks>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DTrackingRpt()
        {
            // The table name is stored once so that GetMax and every GetWhere*, GetSort, GetGroup
            // and GetColumns helper tag their objects with the same table. The command builders
            // below read JW_TrackingRpt.TableName directly instead of this field.
            mTableName = JW_TrackingRpt.TableName;
        }
        #endregion

        #region ITrackingRpt成员
        #region 公开成员
        /// <summary>
        /// 删除命令（通过过渡条件删除跟踪报告记录）。
        /// </summary>
        /// <param name="aConn">数据库连接对象。</param>
        /// <param name="aWhere">过渡条件对象。</param>
        /// <returns>删除语句对象。</returns>
        /// <remarks>
        /// Builds a DELETE command for JW_TrackingRpt using SqlClauseBuilder.AppendWhere to append the WHERE clause.
        /// </remarks>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            // The text starts as the delete header and trailing space. Every filter comes from
            // aWhere, so the rows removed are exactly those the caller's conditions describe.
            StringBuilder sql = new StringBuilder();
            sql.Append(@"Delete From " + JW_TrackingRpt.TableName + @" ");
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();

            // AppendWhere writes the clause into sql and pushes the matching parameter objects
            // into the list. It must run before the terminator is added and before the list is
            // copied onto the command, or the text and the parameters would not match.
            SqlClauseBuilder.AppendWhere(sql, aWhere, parameters);

            // The terminator goes last, after every clause has been appended.
            sql.Append(@";");
            DbCommand command = new SQLiteCommand();
            command.Connection = aConn;
            command.CommandText = sql.ToString();
            // AddRange attaches the parameters gathered by AppendWhere. The command is returned
            // unexecuted, so the caller opens the connection, executes the command and disposes of
            // it.
            command.Parameters.AddRange(parameters.ToArray());

            return command;
        }

        /// <summary>
        /// 删除命令（通过主键删除跟踪报告记录）。
        /// </summary>
        /// <param name="aConn">数据库连接对象。</param>
        /// <param name="aUuid">查询条件值对象。</param>
        /// <returns>删除语句对象。</returns>
        /// <remarks>
        /// Builds a parameterized DELETE command for JW_TrackingRpt using the KeywordID primary key.
        /// </remarks>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteCommand(DbConnection aConn, long aUuid)
        {
            // The key overload needs no SqlWhere objects. Its only condition is KeywordID equal to
            // aUuid, so it removes just the rows carrying that key.
            StringBuilder sql = new StringBuilder();
            sql.Append(@"Delete From " + JW_TrackingRpt.TableName + @" ");
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();

            // The placeholder name must match the parameter added below; both use KeywordID.
            sql.Append(@" Where KeywordID=@KeywordID");
            sql.Append(@";");

            // The parameter carries aUuid as a long. For example, aUuid 42 deletes the rows whose
            // KeywordID is 42, and executing it when no row matches deletes nothing.
            parameters.Add(new SQLiteParameter
            {
                ParameterName = "KeywordID",
                Value = aUuid
            });

            DbCommand command = new SQLiteCommand();
            command.Connection = aConn;
            command.CommandText = sql.ToString();
            command.Parameters.AddRange(parameters.ToArray());

            return command;
        }

        /// <summary>
        /// 插入命令。
        /// </summary>
        /// <param name="aConn">数据库连接对象。</param>
        /// <returns>插入语句对象。</returns>
        /// <remarks>
        /// Builds an INSERT command for JW_TrackingRpt with a fixed column order.
        /// </remarks>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DbCommand GetInsertCommand(DbConnection aConn)
        {
            // The column list and the value list hold 27 entries each, in the same order: four
            // ids, QueryWord, ReportDate, DeviceType, the 19 metrics and LastUpdateTime. No
            // parameters are attached here, so the caller must call SetParameter(command, model)
            // before executing.
            StringBuilder sql = new StringBuilder();
            sql.Append(@"Insert Into " + JW_TrackingRpt.TableName + @"(");
            sql.Append(@"KeywordID,");
            sql.Append(@"PlanID,");
            sql.Append(@"GroupID,");
            sql.Append(@"IdeaID,");
            sql.Append(@"QueryWord,");
            sql.Append(@"ReportDate,");
            sql.Append(@"DeviceType,");
            sql.Append(@"Clickwx,");
            sql.Append(@"Clickbtnwx,");
            sql.Append(@"Copywx,");
            sql.Append(@"Openwx,");
            sql.Append(@"Scanwx,");
            sql.Append(@"Submit,");
            sql.Append(@"Phone,");
            sql.Append(@"Download,");
            sql.Append(@"Register,");
            sql.Append(@"Login,");
            sql.Append(@"Consulting,");
            sql.Append(@"Cart,");
            // Order is bracketed because ORDER is an SQL keyword and would otherwise end the
            // column list. The placeholder @Order needs no brackets.
            sql.Append(@"[Order],");
            sql.Append(@"Payment,");
            sql.Append(@"Signup,");
            sql.Append(@"Activity,");
            sql.Append(@"TConv1,");
            sql.Append(@"TConv2,");
            sql.Append(@"TConv3,");
            sql.Append(@"LastUpdateTime");
            // Every placeholder is @ plus the column name. Adding a column means adding it to both
            // lists here, to GetReplaceCommand and to both SetParameter overloads.
            sql.Append(@") VALUES (");
            sql.Append(@"@KeywordID,");
            sql.Append(@"@PlanID,");
            sql.Append(@"@GroupID,");
            sql.Append(@"@IdeaID,");
            sql.Append(@"@QueryWord,");
            sql.Append(@"@ReportDate,");
            sql.Append(@"@DeviceType,");
            sql.Append(@"@Clickwx,");
            sql.Append(@"@Clickbtnwx,");
            sql.Append(@"@Copywx,");
            sql.Append(@"@Openwx,");
            sql.Append(@"@Scanwx,");
            sql.Append(@"@Submit,");
            sql.Append(@"@Phone,");
            sql.Append(@"@Download,");
            sql.Append(@"@Register,");
            sql.Append(@"@Login,");
            sql.Append(@"@Consulting,");
            sql.Append(@"@Cart,");
            sql.Append(@"@Order,");
            sql.Append(@"@Payment,");
            sql.Append(@"@Signup,");
            sql.Append(@"@Activity,");
            sql.Append(@"@TConv1,");
            sql.Append(@"@TConv2,");
            sql.Append(@"@TConv3,");
            sql.Append(@"@LastUpdateTime");
            sql.Append(@");");

            // The command has no parameters yet, and SetParameter supplies all 27 values by name.
            DbCommand command = new SQLiteCommand();
            command.Connection = aConn;
            command.CommandText = sql.ToString();

            return command;
        }

        /// <summary>
        /// 替换命令。
        /// </summary>
        /// <param name="aConn">数据库连接对象。</param>
        /// <returns>替换语句对象。</returns>
        /// <remarks>
        /// Builds an INSERT OR REPLACE command for JW_TrackingRpt with a fixed column order.
        /// </remarks>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            // The column and value lists match GetInsertCommand exactly. The difference is Insert
            // Or Replace: when the new row conflicts with an existing row on a unique or primary
            // key constraint, SQLite deletes the existing row and inserts the new one rather than
            // failing.
            StringBuilder sql = new StringBuilder();
            sql.Append(@"Insert Or Replace Into " + JW_TrackingRpt.TableName + @"(");
            sql.Append(@"KeywordID,");
            sql.Append(@"PlanID,");
            sql.Append(@"GroupID,");
            sql.Append(@"IdeaID,");
            sql.Append(@"QueryWord,");
            sql.Append(@"ReportDate,");
            sql.Append(@"DeviceType,");
            sql.Append(@"Clickwx,");
            sql.Append(@"Clickbtnwx,");
            sql.Append(@"Copywx,");
            sql.Append(@"Openwx,");
            sql.Append(@"Scanwx,");
            sql.Append(@"Submit,");
            sql.Append(@"Phone,");
            sql.Append(@"Download,");
            sql.Append(@"Register,");
            sql.Append(@"Login,");
            sql.Append(@"Consulting,");
            sql.Append(@"Cart,");
            // Order is bracketed for the same keyword reason as in the insert text.
            sql.Append(@"[Order],");
            sql.Append(@"Payment,");
            sql.Append(@"Signup,");
            sql.Append(@"Activity,");
            sql.Append(@"TConv1,");
            sql.Append(@"TConv2,");
            sql.Append(@"TConv3,");
            sql.Append(@"LastUpdateTime");
            sql.Append(@") VALUES (");
            sql.Append(@"@KeywordID,");
            sql.Append(@"@PlanID,");
            sql.Append(@"@GroupID,");
            sql.Append(@"@IdeaID,");
            sql.Append(@"@QueryWord,");
            sql.Append(@"@ReportDate,");
            sql.Append(@"@DeviceType,");
            sql.Append(@"@Clickwx,");
            sql.Append(@"@Clickbtnwx,");
            sql.Append(@"@Copywx,");
            sql.Append(@"@Openwx,");
            sql.Append(@"@Scanwx,");
            sql.Append(@"@Submit,");
            sql.Append(@"@Phone,");
            sql.Append(@"@Download,");
            sql.Append(@"@Register,");
            sql.Append(@"@Login,");
            sql.Append(@"@Consulting,");
            sql.Append(@"@Cart,");
            sql.Append(@"@Order,");
            sql.Append(@"@Payment,");
            sql.Append(@"@Signup,");
            sql.Append(@"@Activity,");
            sql.Append(@"@TConv1,");
            sql.Append(@"@TConv2,");
            sql.Append(@"@TConv3,");
            sql.Append(@"@LastUpdateTime");
            sql.Append(@");");

            // As with the insert, the caller fills the 27 named parameters through SetParameter
            // before executing.
            DbCommand command = new SQLiteCommand();
            command.Connection = aConn;
            command.CommandText = sql.ToString();

            return command;
        }

        /// <summary>
        /// 查询命令（通过查询计划生成查询命令）。
        /// </summary>
        /// <param name="aConn">数据库连接对象。</param>
        /// <param name="aWhere">过渡条件对象集合。</param>
        /// <param name="aSorts">排序条件对象集合。</param>
        /// <param name="aGroups">汇总条件对象集合。</param>
        /// <param name="aColumns">SqlColumn对象集合。</param>
        /// <returns>查询语句对象。</returns>
        /// <remarks>
        /// Builds a SELECT command that supports WHERE, SORT and GROUP clauses. Uses SqlClauseBuilder helpers
        /// to append filters, ordering and grouping clauses and returns a prepared command.
        /// </remarks>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // The select is built in SQL clause order: column list, From, Where, Group By, Order
            // By. Only the Where step adds parameters.
            StringBuilder sql = new StringBuilder();
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            
            sql.Append(@"Select ");

            // A null or empty aColumns selects every column of the tracking table. GetColumns
            // returns null when it gets no names, so its result lands in this branch.
            if (aColumns == null || aColumns.Length == 0)
            {
                sql.Append(JW_TrackingRpt.TableName + @".* ");
            }
            else
            {
                // Each column is qualified with its table when TableName is set and left bare
                // otherwise. For example, a PlanID column tagged with the tracking table and a
                // bare Cost give the table name, a dot and PlanID, then a comma and Cost.
                foreach (var column in aColumns)
                {
                    if (string.IsNullOrEmpty(column.TableName))
                    {
                        sql.Append(column.ColumnName + @",");
                    }
                    else
                    {
                        sql.Append(column.TableName + @"." + column.ColumnName + @",");
                    }
                }
                // The trailing comma of the last column is removed here. The else branch is
                // reached only when aColumns has at least one entry, so there is always a comma to
                // remove.
                sql.Remove(sql.Length - 1, 1);
            }

            // The From clause names only the tracking table.
            sql.Append(@" From " + JW_TrackingRpt.TableName + @" ");
           
            // The where clause adds its parameters to the list, and the group and sort helpers
            // only append text. Calling them in this order keeps Where before Group By before
            // Order By.
            SqlClauseBuilder.AppendWhere(sql, aWhere, parameters);
            SqlClauseBuilder.AppendGroupBy(sql, aGroups);
            SqlClauseBuilder.AppendOrderBy(sql, aSorts);
            sql.Append(@";");

            DbCommand command = new SQLiteCommand();
            command.Connection = aConn;
            command.CommandText = sql.ToString();
            // The parameters from the where clause go onto the returned, unexecuted command.
            command.Parameters.AddRange(parameters.ToArray());

            return command;
        }

        /// <summary>
        /// 更新命令（根据指定过渡条件更新部分字段）。
        /// </summary>
        /// <param name="aConn">数据库连接对象。</param>
        /// <param name="aWhere">过渡条件对象。</param>
        /// <param name="aColumns">所有需要更新的字段集合。</param>
        /// <returns>更新语句对象。</returns>
        /// <remarks>
        /// Creates an UPDATE command that sets specified columns and appends a WHERE clause via SqlClauseBuilder.
        /// </remarks>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {
            // With no columns to set, the method returns a command whose text is just the
            // terminator, so executing it changes nothing. The explicit cast throws
            // InvalidCastException if aConn is not a SQLiteConnection.
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand()
                {
                    Connection = (SQLiteConnection)aConn,
                    CommandText = ";"
                };
            }

            StringBuilder sql = new StringBuilder();
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();

            // Each name becomes "name=@name". For example, Submit and Phone give Set
            // Submit=@Submit,Phone=@Phone before the comma trim.
            sql.Append(@"Update " + JW_TrackingRpt.TableName + @" Set ");
            foreach (string column in aColumns)
            {
                sql.Append(column + @"=@" + column + @",");
            }
            // The last comma is removed. The early return above guarantees that at least one
            // assignment was written.
            sql.Remove(sql.Length - 1, 1);

            // Only the where values are added here. The Set placeholders still need values, which
            // the caller supplies through SetParameter(command, model, columns) with the same
            // column list.
            SqlClauseBuilder.AppendWhere(sql, aWhere, parameters);

            sql.Append(@";");
            DbCommand command = new SQLiteCommand();
            command.Connection = aConn;
            command.CommandText = sql.ToString();
            // The command holds the where parameters; the Set values are added later by the
            // caller.
            command.Parameters.AddRange(parameters.ToArray());

            return command;
        }

        /// <summary>
        /// 更新命令（根据KeywordID更新跟踪报告部分字段）。
        /// </summary>
        /// <param name="aConn">数据库连接对象。</param>
        /// <param name="aUuid">编辑器主键。</param>
        /// <param name="aColumns">所有需要更新的字段集合。</param>
        /// <returns>更新语句对象。</returns>
        /// <remarks>
        /// Creates an UPDATE command targeting a specific KeywordID and sets the specified columns.
        /// </remarks>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns)
        {
            // The same empty-column rule as the conditional overload applies: the command text is
            // just the terminator, and the cast requires a SQLiteConnection.
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand()
                {
                    Connection = (SQLiteConnection)aConn,
                    CommandText = ";"
                };
            }

            // This builds the same Set list as the conditional overload but targets one row by
            // KeywordID.
            StringBuilder sql = new StringBuilder();
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();

            // Each listed column becomes "name=@name", with the column names used as given.
            sql.Append(@"Update " + JW_TrackingRpt.TableName + @" Set ");
            foreach (string column in aColumns)
            {
                sql.Append(column + @"=@" + column + @",");
            }
            // The trailing comma is removed, and at least one assignment exists because of the
            // guard above.
            sql.Remove(sql.Length - 1, 1);

            // The fixed key condition replaces any SqlWhere list.
            sql.Append(@" Where KeywordID=@KeywordID");
            sql.Append(@";");

            // The key parameter is added here. The Set parameters are left to
            // SetParameter(command, model, columns), called with the same names.
            parameters.Add(new SQLiteParameter
            {
                ParameterName = "KeywordID",
                Value = aUuid
            });

            // The command carries only the key parameter until the caller adds the rest.
            DbCommand command = new SQLiteCommand();
            command.Connection = aConn;
            command.CommandText = sql.ToString();
            command.Parameters.AddRange(parameters.ToArray());

            return command;
        }

        /// <summary>
        /// 获得某表某字段的最大值。
        /// </summary>
        /// <param name="aConn">数据库连接对象。</param>
        /// <param name="aColumn">字段名。</param>
        /// <returns>所要求的最大值。</returns>
        /// <remarks>
        /// Executes a scalar query using MAX(field) and converts the result to long using MyConvert.ToLong.
        /// </remarks>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public long GetMax(DbConnection aConn, string aColumn)
        {
            // The column and table names are formatted straight into the text rather than bound,
            // so aColumn must be a plain column name.
            string sql = string.Format(@"Select MAX({0}) From {1}", aColumn, mTableName);
            // ExecuteScalar runs the query on aConn, and MyConvert.ToLong turns the scalar into
            // the returned long.
            return MyConvert.ToLong( ExecuteScalar(aConn, sql));
        }
        #region 精确查询
        /// <summary>
        /// 创建精确查询的等于条件。
        /// </summary>
        /// <param name="aConnectionSign">联接符号。</param>
        /// <param name="aColumnName">要查询的字段。</param>
        /// <param name="aValue">初始化要查询的值。</param>
        /// <returns>等于条件对象。</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            // Each condition helper below passes mTableName, the column, the connection sign, a
            // search sign, a value, false and a tag to the inherited GetWhere. The full commands
            // pass None for the first condition in a list and And for later ones.
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.Equal, aValue, false, "");
        }

        /// <summary>
        /// 创建精确查询的不等于条件。
        /// </summary>
        /// <param name="aConnectionSign">联接符号。</param>
        /// <param name="aColumnName">要查询的字段。</param>
        /// <param name="aValue">初始化要查询的值。</param>
        /// <returns>不等于条件对象。</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            // This is the same call as GetWhereEqual with the UnEqual search sign.
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.UnEqual, aValue, false, "");
        }

        /// <summary>
        /// 创建介于之间的过滤条件。
        /// </summary>
        /// <param name="aConnectionSign">连接方式对象。</param>
        /// <param name="aColumnName">要查询的字段。</param>
        /// <param name="aLeft">左边值。</param>
        /// <param name="aRight">右边值。</param>
        /// <returns>介于之间的查询条件对象。</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, long aLeft, long aRight)
        {
            // The two bounds are packed as a two-element array in left, right order, and GetWhere
            // receives the array as its value. For example, 10 and 20 give the array 10 then 20.
            long[] values = { aLeft, aRight };
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, values, false, "");
        }

        /// <summary>
        /// 创建介于之间的过滤条件。
        /// </summary>
        /// <param name="aConnectionSign">连接方式对象。</param>
        /// <param name="aColumnName">要查询的字段。</param>
        /// <param name="aLeft">左边值。</param>
        /// <param name="aRight">右边值。</param>
        /// <returns>介于之间的查询条件对象。</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, string aLeft, string aRight)
        {
            // The string bounds are passed unchanged in the same left, right order.
            string[] values = { aLeft, aRight };
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, values, false, "");
        }

        /// <summary>
        /// 创建介于之间的过滤条件。
        /// </summary>
        /// <param name="aConnectionSign">连接方式对象。</param>
        /// <param name="aColumnName">要查询的字段。</param>
        /// <param name="aLeft">左边值。</param>
        /// <param name="aRight">右边值。</param>
        /// <returns>介于之间的查询条件对象。</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, int aLeft, int aRight)
        {
            // This is the int variant of the between condition, with the bounds packed in order.
            int[] values = { aLeft, aRight };
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, values, false, "");
        }

        /// <summary>
        /// 创建介于之间的过滤条件。
        /// </summary>
        /// <param name="aConnectionSign">连接方式对象。</param>
        /// <param name="aColumnName">要查询的字段。</param>
        /// <param name="aLeft">左边值。</param>
        /// <param name="aRight">右边值。</param>
        /// <returns>介于之间的查询条件对象。</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, double aLeft, double aRight)
        {
            // This is the double variant of the between condition, with the bounds packed in
            // order.
            double[] values = { aLeft, aRight };
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, values, false, "");
        }

        /// <summary>
        /// 创建介于之间的过滤条件。
        /// </summary>
        /// <param name="aConnectionSign">连接方式对象。</param>
        /// <param name="aColumnName">要查询的字段。</param>
        /// <param name="aLeft">左边值。</param>
        /// <param name="aRight">右边值。</param>
        /// <returns>介于之间的查询条件对象。</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, DateTime aLeft, DateTime aRight)
        {
            // The lower bound is formatted by FormatDate and the upper bound by FormatDateTime, so
            // the two ends go through different helpers. The full commands build their ReportDate
            // ranges through this overload.
            string[] values = { SqlClauseBuilder.FormatDate(aLeft), SqlClauseBuilder.FormatDateTime(aRight) };
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, values, false, "");
        }
        #endregion
        #region 模糊查询
        /// <summary>
        /// 创建模糊查询的包含条件。
        /// </summary>
        /// <param name="aConnectionSign">连接方式对象。</param>
        /// <param name="aColumnName">要查询的字段。</param>
        /// <param name="aValue">包含条件初始值。</param>
        /// <returns>包含条件对象。</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            // The list is copied to an array before being passed. A null list throws
            // NullReferenceException, and an empty list passes a zero-length array.
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        /// <summary>
        /// 创建模糊查询的包含条件。
        /// </summary>
        /// <param name="aConnectionSign">连接方式对象。</param>
        /// <param name="aColumnName">要查询的字段。</param>
        /// <param name="aValue">包含条件初始值。</param>
        /// <returns>包含条件对象。</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            // This is the int variant of the contain condition; a null list throws on ToArray.
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        /// <summary>
        /// 创建模糊查询的包含条件。
        /// </summary>
        /// <param name="aConnectionSign">连接方式对象。</param>
        /// <param name="aColumnName">要查询的字段。</param>
        /// <param name="aValue">包含条件初始值。</param>
        /// <returns>包含条件对象。</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            // This is the string variant of the contain condition; the values are passed as given,
            // with no trimming.
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        /// <summary>
        /// 创建模糊查询的不包含条件。
        /// </summary>
        /// <param name="aConnectionSign">连接方式对象。</param>
        /// <param name="aColumnName">要查询的字段。</param>
        /// <param name="aValue">不包含条件初始值。</param>
        /// <returns>不包含条件对象。</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            // This is the same as GetWhereContain but with the NotContain search sign, for int
            // values.
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
        }

        /// <summary>
        /// 创建模糊查询的不包含条件。
        /// </summary>
        /// <param name="aConnectionSign">连接方式对象。</param>
        /// <param name="aColumnName">要查询的字段。</param>
        /// <param name="aValue">不包含条件初始值。</param>
        /// <returns>不包含条件对象。</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            // This is the long variant of the not-contain condition.
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
        }

        /// <summary>
        /// 创建模糊查询的不包含条件。
        /// </summary>
        /// <param name="aConnectionSign">连接方式对象。</param>
        /// <param name="aColumnName">要查询的字段。</param>
        /// <param name="aValue">不包含条件初始值。</param>
        /// <returns>不包含条件对象。</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            // This is the string variant of the not-contain condition.
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
        }

        /// <summary>
        /// 创建模糊查询的不包含条件。
        /// </summary>
        /// <param name="aConnectionSign">连接方式对象。</param>
        /// <param name="aColumnName">要查询的字段。</param>
        /// <param name="aTag">外部查询。</param>
        /// <returns>不包含条件对象。</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
        {
            // Here the value is null and the condition text travels in aTag instead, so GetWhere
            // gets the NotContain sign with a tag rather than a list.
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, null, false, aTag);
        }

        /// <summary>
        /// 创建模糊查询的自定义SQL条件。
        /// </summary>
        /// <param name="aConnectionSign">连接方式对象。</param>
        /// <param name="aTag">用户自定义SQL语句。</param>
        /// <returns>自定义SQL查询条件对象。</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereCustom(ESqlConnectionSign aConnectionSign, string aTag)
        {
            // The column name is empty and the whole condition is the caller's aTag text, marked
            // with the Custom search sign.
            return GetWhere(mTableName, "", aConnectionSign, ESqlSearchSign.Custom, null, false, aTag);
        }

        /// <summary>
        /// 创建模糊查询的Like语句。
        /// </summary>
        /// <param name="aConnectionSign">连接方式对象。</param>
        /// <param name="aColumnName">要查询的字段。</param>
        /// <param name="aValue">初始化要查询的值。</param>
        /// <returns>Like语句查询条件对象。</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {
            // The value is trimmed and wrapped in percent signs, so " abc " becomes "%abc%". An
            // empty or all-space value gives "%%", which LIKE matches against any non-null text. A
            // null value throws NullReferenceException on Trim.
            string pattern = "%" + aValue.Trim() + "%";
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.Like, pattern, false, "");
        }

        /// <summary>
        /// 创建模糊查询的Not Exists语句。
        /// </summary>
        /// <param name="aConnectionSign">连接方式对象。</param>
        /// <param name="aColumnName">要查询的字段。</param>
        /// <param name="aTag">外部查询条件对象。</param>
        /// <returns>Not Exists语句查询条件对象。</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotExists(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
        {
            // Like the tagged not-contain condition, the value is null and aTag carries the inner
            // query text, this time with the NotExists sign.
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotExists, null, false, aTag);
        }

        /// <summary>
        /// 创建模糊查询的Not Like语句。
        /// </summary>
        /// <param name="aConnectionSign">连接方式对象。</param>
        /// <param name="aColumnName">要查询的字段。</param>
        /// <param name="aValue">初始化要查询的值。</param>
        /// <returns>NotLike语句查询条件对象。</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {
            // This builds the same trimmed, percent-wrapped pattern as GetWhereLike, under the
            // NotLike sign.
            string pattern = "%" + aValue.Trim() + "%";
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotLike, pattern, false, "");
        }
        #endregion
        /// <summary>
        /// 创建用于查询的排序对象。
        /// </summary>
        /// <param name="aColumnName">排序的字段名称。</param>
        /// <param name="aOrder">排序方式。</param>
        /// <returns>排序对象。</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SqlSort GetSort(string aColumnName, ESqlOrder aOrder)
        {
            // This delegates to the inherited three-argument GetSort, with the column tagged with
            // this table.
            return GetSort(mTableName, aColumnName, aOrder);
        }

        /// <summary>
        /// 创建用于查询的汇总对象。
        /// </summary>
        /// <param name="aColumnName">汇总条件字段名称。</param>
        /// <returns>汇总对象。</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SqlGroup GetGroup(string aColumnName)
        {
            // This delegates to the inherited GetGroup, with the column tagged with this table.
            return GetGroup(mTableName, aColumnName);
        }

        /// <summary>
        /// 构造SqlColumn对象列表。
        /// </summary>
        /// <param name="aColumnName">字段名称，可以为字段名称列表或不填。</param>
        /// <returns>SqlColumn对象列表。</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SqlColumn[] GetColumns(params string[] aColumnName)
        {
            // It returns null rather than an empty array, which GetSelectCommand reads as a
            // request for every column of the table.
            if (aColumnName == null || aColumnName.Length == 0)
            {
                return null;
            }

            List<SqlColumn> columns = new List<SqlColumn>();
            foreach (var columnName in aColumnName)
            {
                // Each name is tagged with mTableName, and the order is kept, so the select lists
                // the columns in the order given.
                var column = GetColumn(mTableName, columnName);
                columns.Add(column);
            }
            return columns.ToArray();
        }

        /// <summary>
        /// 设置数据库语句执行参数的实体对象值。
        /// </summary>
        /// <param name="aComm">数据库执行参数。</param>
        /// <param name="aData">一个key实体对象。</param>
        /// <remarks>
        /// Sets all parameters for an insert/update command based on the provided JW_TrackingRpt model.
        /// </remarks>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetParameter(DbCommand aComm, JW_TrackingRpt aData)
        {
            // All 27 values are set under the same names as the insert and replace placeholders,
            // each read through the model's SqlGet accessor. Use this overload with
            // GetInsertCommand or GetReplaceCommand, whose texts reference every one of these
            // names.
            base.SetParameter(aComm, "KeywordID", aData.SqlGetKeywordID());
            base.SetParameter(aComm, "PlanID", aData.SqlGetPlanID());
            base.SetParameter(aComm, "GroupID", aData.SqlGetGroupID());
            base.SetParameter(aComm, "IdeaID", aData.SqlGetIdeaID());
            base.SetParameter(aComm, "QueryWord", aData.SqlGetQueryWord());
            base.SetParameter(aComm, "ReportDate", aData.SqlGetReportDate());
            base.SetParameter(aComm, "DeviceType", aData.SqlGetDeviceType());
            base.SetParameter(aComm, "Clickwx", aData.SqlGetClickwx());
            base.SetParameter(aComm, "Clickbtnwx", aData.SqlGetClickbtnwx());
            base.SetParameter(aComm, "Copywx", aData.SqlGetCopywx());
            base.SetParameter(aComm, "Openwx", aData.SqlGetOpenwx());
            base.SetParameter(aComm, "Scanwx", aData.SqlGetScanwx());
            base.SetParameter(aComm, "Submit", aData.SqlGetSubmit());
            base.SetParameter(aComm, "Phone", aData.SqlGetPhone());
            base.SetParameter(aComm, "Download", aData.SqlGetDownload());
            base.SetParameter(aComm, "Register", aData.SqlGetRegister());
            base.SetParameter(aComm, "Login", aData.SqlGetLogin());
            base.SetParameter(aComm, "Consulting", aData.SqlGetConsulting());
            base.SetParameter(aComm, "Cart", aData.SqlGetCart());
            // The parameter name is Order without brackets, because parameter names are not SQL
            // identifiers and the placeholder is @Order.
            base.SetParameter(aComm, "Order", aData.SqlGetOrder());
            base.SetParameter(aComm, "Payment", aData.SqlGetPayment());
            base.SetParameter(aComm, "Signup", aData.SqlGetSignup());
            base.SetParameter(aComm, "Activity", aData.SqlGetActivity());
            base.SetParameter(aComm, "TConv1", aData.SqlGetTConv1());
            base.SetParameter(aComm, "TConv2", aData.SqlGetTConv2());
            base.SetParameter(aComm, "TConv3", aData.SqlGetTConv3());
            base.SetParameter(aComm, "LastUpdateTime", aData.SqlGetLastUpdateTime());
        }

        /// <summary>
        /// 设置数据库语句执行参数的实体对象值。
        /// </summary>
        /// <param name="aComm">数据库执行参数。</param>
        /// <param name="aModel">模型对象。</param>
        /// <param name="aColumns">所有需要设置安全参数的Key，String类型。</param>
        /// <remarks>
        /// Sets parameters for the provided model for the subset of columns specified in aColumns.
        /// </remarks>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetParameter(DbCommand aComm, JW_TrackingRpt aModel, params string[] aColumns)
        {
            // Only the listed columns are set, which suits the update commands built from the same
            // list. Matching is exact and case-sensitive, because a C# string switch compares
            // ordinally, so a name not in the switch sets nothing and is skipped without error.
            foreach (var column in aColumns)
            {
                switch (column)
                {
                    // Passing KeywordID here sets the same parameter name that the key update
                    // overload already adds for its where clause.
                    case @"KeywordID":
                        base.SetParameter(aComm, "KeywordID", aModel.SqlGetKeywordID());
                        break;
                    case @"PlanID":
                        base.SetParameter(aComm, "PlanID", aModel.SqlGetPlanID());
                        break;
                    case @"GroupID":
                        base.SetParameter(aComm, "GroupID", aModel.SqlGetGroupID());
                        break;
                    case @"IdeaID":
                        base.SetParameter(aComm, "IdeaID", aModel.SqlGetIdeaID());
                        break;
                    case @"QueryWord":
                        base.SetParameter(aComm, "QueryWord", aModel.SqlGetQueryWord());
                        break;
                    case @"ReportDate":
                        base.SetParameter(aComm, "ReportDate", aModel.SqlGetReportDate());
                        break;
                    case @"DeviceType":
                        base.SetParameter(aComm, "DeviceType", aModel.SqlGetDeviceType());
                        break;
                    case @"Clickwx":
                        base.SetParameter(aComm, "Clickwx", aModel.SqlGetClickwx());
                        break;
                    case @"Clickbtnwx":
                        base.SetParameter(aComm, "Clickbtnwx", aModel.SqlGetClickbtnwx());
                        break;
                    case @"Copywx":
                        base.SetParameter(aComm, "Copywx", aModel.SqlGetCopywx());
                        break;
                    case @"Openwx":
                        base.SetParameter(aComm, "Openwx", aModel.SqlGetOpenwx());
                        break;
                    case @"Scanwx":
                        base.SetParameter(aComm, "Scanwx", aModel.SqlGetScanwx());
                        break;
                    case @"Submit":
                        base.SetParameter(aComm, "Submit", aModel.SqlGetSubmit());
                        break;
                    case @"Phone":
                        base.SetParameter(aComm, "Phone", aModel.SqlGetPhone());
                        break;
                    case @"Download":
                        base.SetParameter(aComm, "Download", aModel.SqlGetDownload());
                        break;
                    case @"Register":
                        base.SetParameter(aComm, "Register", aModel.SqlGetRegister());
                        break;
                    case @"Login":
                        base.SetParameter(aComm, "Login", aModel.SqlGetLogin());
                        break;
                    case @"Consulting":
                        base.SetParameter(aComm, "Consulting", aModel.SqlGetConsulting());
                        break;
                    case @"Cart":
                        base.SetParameter(aComm, "Cart", aModel.SqlGetCart());
                        break;
                    // The case label and the parameter name are Order with no brackets, to match
                    // the @Order placeholder.
                    case @"Order":
                        base.SetParameter(aComm, "Order", aModel.SqlGetOrder());
                        break;
                    case @"Payment":
                        base.SetParameter(aComm, "Payment", aModel.SqlGetPayment());
                        break;
                    case @"Signup":
                        base.SetParameter(aComm, "Signup", aModel.SqlGetSignup());
                        break;
                    case @"Activity":
                        base.SetParameter(aComm, "Activity", aModel.SqlGetActivity());
                        break;
                    case @"TConv1":
                        base.SetParameter(aComm, "TConv1", aModel.SqlGetTConv1());
                        break;
                    case @"TConv2":
                        base.SetParameter(aComm, "TConv2", aModel.SqlGetTConv2());
                        break;
                    case @"TConv3":
                        base.SetParameter(aComm, "TConv3", aModel.SqlGetTConv3());
                        break;
                    case @"LastUpdateTime":
                        base.SetParameter(aComm, "LastUpdateTime", aModel.SqlGetLastUpdateTime());
                        break;
                }
            }
        }

        /// <summary>
        /// 获得按添加组组织的制定时间段内报表的数据
        /// </summary>
        /// <param name="aConn">数据库连接对象</param>
        /// <param name="aStartDate">查询的开始日期</param>
        /// <param name="aEndDate">查询的结束日期</param>
        /// <param name="aWhere">查询条件</param>
        /// <param name="aSorts">排序信息</param>
        /// <param name="aGroups">统计规则</param>
        /// <param name="aColumns">查询字段组</param>
        /// <returns>查询结果</returns>
        /// <remarks>
        /// Joins JW_Group with the summed cost of JW_GroupRpt and the summed tracking metrics of JW_TrackingRpt
        /// for the given date range, and returns each metric together with its cost per conversion.
        /// </remarks>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DbCommand GetGroupSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<SqlWhere> aWhere,
            List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // One list collects the parameters of the cost subquery, the tracking subquery and the
            // caller's aWhere, in that order. All of them end up on the single returned command.
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            StringBuilder rptSql = new StringBuilder();
            // The Rpt subquery totals Cost from the group report table and keeps GroupID, giving
            // one Rpt row per group for the chosen dates.
            rptSql.Append(@"Select ");
            string sumCost = @"Sum(" + JW_GroupRpt.TableName + @".Cost)";
            rptSql.Append(sumCost + @" as Cost");
            rptSql.Append(@",");
            rptSql.Append(@"GroupID");
            rptSql.Append(@" ");
            rptSql.Append(@" From " + JW_GroupRpt.TableName + @" ");

            // The group report DAL is used only to create conditions tagged with its own table for
            // the cost subquery.
            IGroupRpt rptDao = new DGroupRpt();
            List<SqlWhere> rptWheres = new List<SqlWhere>();
            SqlWhere where;
            // Calendar dates are compared as short date strings, formatted the same way on both
            // sides, so the test is true when the date part equals the current local date whatever
            // the time part.
            if (aStartDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                where = rptDao.GetWhereEqual(ESqlConnectionSign.None, @"ReportDate", @"Cast(Strftime('%s','now', 'localtime') as int) * 1000");
                // When the range starts today, the cost subquery gets a single condition.
                // ReportDate is compared with the text of a SQLite expression for the current
                // local time in milliseconds, and aEndDate plays no part in this branch.
                rptWheres.Add(where);
            }
            else if (aEndDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                // 今天的数据，日期内相等
                where = rptDao.GetWhereEqual(ESqlConnectionSign.None, @"ReportDate", @"Cast(Strftime('%s','now', 'localtime') as int) * 1000");
                // When only the end date is today, the today condition is added first, with the
                // None connection sign.
                rptWheres.Add(where);

                // aEndDate is reassigned here, so the tracking subquery built later also uses the
                // earlier end date. For example, a range from three days ago to today becomes
                // three days ago to yesterday for both subqueries.
                aEndDate = aEndDate.AddDays(-1);
                where = rptDao.GetWhereBetweenAnd(ESqlConnectionSign.And, @"ReportDate", aStartDate, aEndDate);
                // The between condition follows the today condition with the And connection sign.
                rptWheres.Add(where);

            }
            else
            {
                where = rptDao.GetWhereBetweenAnd(ESqlConnectionSign.None,
                    @"ReportDate", aStartDate, aEndDate);
                // When neither end is today, a single between condition covers the whole range.
                rptWheres.Add(where);
            }

            // Grouping by the report table's GroupID collapses the cost rows to one per group,
            // which is needed because the outer query joins Rpt on GroupID.
            List<SqlGroup> rptGroups = new List<SqlGroup>();
            SqlGroup rptGroup = new SqlGroup();
            rptGroup.ColumnName = @"GroupID";
            rptGroup.TableName = JW_GroupRpt.TableName;
            rptGroups.Add(rptGroup);

            // The where clause must precede the group clause, and its parameters go into the
            // shared list before any tracking ones.
            SqlClauseBuilder.AppendWhere(rptSql, rptWheres, parameters);
            SqlClauseBuilder.AppendGroupBy(rptSql, rptGroups);

            // The Tracking subquery sums every metric per GroupID from the tracking table.
            StringBuilder trackingSql = new StringBuilder();

            trackingSql.Append(@"Select ");

            // Each sum is aliased with the bare metric name, and these aliases must equal the
            // entries in TrackingMetrics because the outer columns read Tracking.[metric] by those
            // names.
            string sumClickwx = @"Sum(" + JW_TrackingRpt.TableName + @".Clickwx) as Clickwx";
            string sumClickbtnwx = @"Sum(" + JW_TrackingRpt.TableName + @".Clickbtnwx) as Clickbtnwx";
            string sumCopywx = @"Sum(" + JW_TrackingRpt.TableName + @".Copywx) as Copywx";
            string sumOpenwx = @"Sum(" + JW_TrackingRpt.TableName + @".Openwx) as Openwx";
            string sumScanwx = @"Sum(" + JW_TrackingRpt.TableName + @".Scanwx) as Scanwx";
            string sumSubmit = @"Sum(" + JW_TrackingRpt.TableName + @".Submit) as Submit";
            string sumPhone = @"Sum(" + JW_TrackingRpt.TableName + @".Phone) as Phone";
            string sumDownload = @"Sum(" + JW_TrackingRpt.TableName + @".Download) as Download";
            string sumRegister = @"Sum(" + JW_TrackingRpt.TableName + @".Register) as Register";
            string sumLogin = @"Sum(" + JW_TrackingRpt.TableName + @".Login) as Login";
            string sumConsulting = @"Sum(" + JW_TrackingRpt.TableName + @".Consulting) as Consulting";
            string sumCart = @"Sum(" + JW_TrackingRpt.TableName + @".Cart) as Cart";
            // Order is bracketed both in the summed column and in its alias, because it is a
            // keyword.
            string sumOrder = @"Sum(" + JW_TrackingRpt.TableName + @".[Order]) as [Order]";
            string sumPayment = @"Sum(" + JW_TrackingRpt.TableName + @".Payment) as Payment";
            string sumSignup = @"Sum(" + JW_TrackingRpt.TableName + @".Signup) as Signup";
            string sumActivity = @"Sum(" + JW_TrackingRpt.TableName + @".Activity) as Activity";
            string sumTConv1 = @"Sum(" + JW_TrackingRpt.TableName + @".TConv1) as TConv1";
            string sumTConv2 = @"Sum(" + JW_TrackingRpt.TableName + @".TConv2) as TConv2";
            string sumTConv3 = @"Sum(" + JW_TrackingRpt.TableName + @".TConv3) as TConv3";

            // The list of 19 sums ends with a comma and a space so that GroupID can follow as the
            // last selected column.
            trackingSql.Append(sumClickwx + @", " + sumClickbtnwx
               + @", " + sumCopywx + @", " + sumOpenwx + @", " + sumScanwx + @", " + sumSubmit + @", " + sumPhone
               + @", " + sumDownload + @", " + sumRegister + @", " + sumLogin + @", " + sumConsulting + @", " + sumCart
               + @", " + sumOrder + @", " + sumPayment + @", " + sumSignup + @", " + sumActivity
               + @", " + sumTConv1 + @", " + sumTConv2 + @", " + sumTConv3 + @", ");
            trackingSql.Append(@"GroupID");
            trackingSql.Append(@" ");
            // The From clause of the tracking subquery names the tracking table.
            trackingSql.Append(@" From " + JW_TrackingRpt.TableName + @" ");

            // A second instance is created only to produce a condition tagged with the tracking
            // table name.
            DTrackingRpt trackingDao = new DTrackingRpt();
            List<SqlWhere> trackingWheres = new List<SqlWhere>();
            // The tracking range is always a plain between, with no special case for today. It
            // uses aEndDate as it stands after the branch above, so it is shortened by a day when
            // the range ends today.
            SqlWhere trackingWhere = trackingDao.GetWhereBetweenAnd(ESqlConnectionSign.None, @"ReportDate", aStartDate, aEndDate);
            trackingWheres.Add(trackingWhere);

            // Grouping by GroupID yields one Tracking row per group, matching the join key used
            // below.
            List<SqlGroup> trackingGroups = new List<SqlGroup>();
            SqlGroup trackingGroup = new SqlGroup();
            trackingGroup.ColumnName = @"GroupID";
            trackingGroup.TableName = JW_TrackingRpt.TableName;
            trackingGroups.Add(trackingGroup);

            // These parameters follow the cost subquery's parameters in the shared list.
            SqlClauseBuilder.AppendWhere(trackingSql, trackingWheres, parameters);
            SqlClauseBuilder.AppendGroupBy(trackingSql, trackingGroups);

            // Two output columns per metric give 38 columns in all: the count, and the cost per
            // conversion named with Cost appended to the metric.
            List<string> metricColumns = new List<string>();
            foreach (string metric in TrackingMetrics)
            {
                // IfNull turns a missing Tracking row, which leaves every metric null after the
                // left join, into 0.
                metricColumns.Add(@"IfNull(Tracking.[" + metric + @"],0) as [" + metric + @"]");
                // Cost per conversion is the total cost divided by the count, rounded to 2 places.
                // For example, Cost 150 and Submit 4 give 37.5, and Cost 100 and Submit 3 give
                // 33.33. A zero or missing count gives 0 instead of dividing, and a missing cost
                // gives 0. Multiplying by 1.0 forces real division, since SQLite divides two
                // integers as integers.
                metricColumns.Add(@"Case When IfNull(Tracking.[" + metric + @"],0)=0 Then 0 Else Round(IfNull(Rpt.Cost,0)*1.0/Tracking.[" + metric + @"],2) End as [" + metric + @"Cost]");
            }

            // The outer select returns every column of the group table followed by the 38 metric
            // columns.
            StringBuilder sql = new StringBuilder();
            sql.Append(@"Select ");
            sql.Append(JW_Group.TableName + @".*");
            sql.Append(@",");
            sql.Append(string.Join(@", ", metricColumns));
            sql.Append(@" ");
            sql.Append(@" From " + JW_Group.TableName + @" ");
            // Both joins are left joins, so every group row is kept even when it has no cost or
            // tracking rows in the range.
            sql.Append(@" Left Join (" + rptSql.ToString() + @") as Rpt ");
            sql.Append(@" On " + JW_Group.TableName + @".GroupID=Rpt.GroupID");
            sql.Append(@" Left Join (" + trackingSql.ToString() + @") as Tracking ");
            sql.Append(@" On " + JW_Group.TableName + @".GroupID=Tracking.GroupID ");

            // The caller's conditions filter the joined result, and their parameters are appended
            // last to the shared list.
            SqlClauseBuilder.AppendWhere(sql, aWhere, parameters);

            // The outer Group By uses the group table's own GroupID. Each subquery already yields
            // at most one row per GroupID, so this keeps one output row per group.
            var groups = new List<SqlGroup>();
            var group = new SqlGroup();
            group.ColumnName = "GroupID";
            group.TableName = JW_Group.TableName;
            groups.Add(group);

            // GROUP BY GroupID - 按组汇总
            SqlClauseBuilder.AppendGroupBy(sql, groups);
            // The caller's sorts are appended after the Group By, following SQL clause order.
            SqlClauseBuilder.AppendOrderBy(sql, aSorts);
            sql.Append(@";");

            // DataReaderManager.ChangedParameter is called on the complete list before the list is
            // copied onto the command.
            DataReaderManager.ChangedParameter(parameters);
            DbCommand command = new SQLiteCommand();
            command.Connection = aConn;
            command.CommandText = sql.ToString();
            command.Parameters.AddRange(parameters.ToArray());
            // The command is returned unexecuted, carrying the parameters of all three clause
            // sets.
            return command;
        }

        /// <summary>
        /// 获得按添加组组织的制定时间段内报表的数据
        /// </summary>
        /// <param name="aConn">数据库连接对象</param>
        /// <param name="aStartDate">查询的开始日期</param>
        /// <param name="aEndDate">查询的结束日期</param>
        /// <param name="aWhere">查询条件</param>
        /// <param name="aSorts">排序信息</param>
        /// <param name="aGroups">统计规则</param>
        /// <param name="aColumns">查询字段组</param>
        /// <returns>查询结果</returns>
        /// <remarks>
        /// Joins JW_Plan with the summed cost of JW_PlanRpt and the summed tracking metrics of JW_TrackingRpt
        /// for the given date range, and returns each metric together with its cost per conversion.
        /// </remarks>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DbCommand GetPlanSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<SqlWhere> aWhere,
            List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // This follows the same plan as GetGroupSelectFullCommand, keyed on PlanID, with the
            // plan report table supplying cost and JW_Plan as the outer table. One list gathers
            // the parameters of both subqueries and of aWhere.
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            StringBuilder rptSql = new StringBuilder();
            // The Rpt subquery totals Cost per PlanID from the plan report table.
            rptSql.Append(@"Select ");
            string sumCost = @"Sum(" + JW_PlanRpt.TableName + @".Cost)";
            rptSql.Append(sumCost + @" as Cost");
            rptSql.Append(@",");
            rptSql.Append(@"PlanID");
            rptSql.Append(@" ");
            rptSql.Append(@" From " + JW_PlanRpt.TableName + @" ");

            // The plan report DAL only creates the conditions for the cost subquery, tagged with
            // its table.
            IPlanRpt rptDao = new DPlanRpt();
            List<SqlWhere> rptWheres = new List<SqlWhere>();
            SqlWhere where;

            // The date branches match the group version: start today, end today, or neither, each
            // compared as a short date string against the current local date.
            if (aStartDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                where = rptDao.GetWhereEqual(ESqlConnectionSign.None, @"ReportDate", @"Cast(Strftime('%s','now', 'localtime') as int) * 1000");
                // With a start of today, only the current-day condition applies to cost, whatever
                // aEndDate is.
                rptWheres.Add(where);
            }
            else if (aEndDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                // 今天的数据，日期内相等
                where = rptDao.GetWhereEqual(ESqlConnectionSign.None, @"ReportDate", @"Cast(Strftime('%s','now', 'localtime') as int) * 1000");
                // The today condition comes first with the None connection sign.
                rptWheres.Add(where);

                // The reassignment moves the end back a day for this condition and for the
                // tracking subquery below.
                aEndDate = aEndDate.AddDays(-1);
                where = rptDao.GetWhereBetweenAnd(ESqlConnectionSign.And, @"ReportDate", aStartDate, aEndDate);
                // The between condition is joined with the And connection sign after the today
                // condition.
                rptWheres.Add(where);

            }
            else
            {
                where = rptDao.GetWhereBetweenAnd(ESqlConnectionSign.None,
                    @"ReportDate", aStartDate, aEndDate);
                // With neither end today, the full range is used unchanged.
                rptWheres.Add(where);
            }

            // Grouping by the plan report's PlanID gives one cost row per plan, matching the join
            // key.
            List<SqlGroup> rptGroups = new List<SqlGroup>();
            SqlGroup rptGroup = new SqlGroup();
            rptGroup.ColumnName = @"PlanID";
            rptGroup.TableName = JW_PlanRpt.TableName;
            rptGroups.Add(rptGroup);

            // Where precedes Group By, and the cost parameters go into the list first.
            SqlClauseBuilder.AppendWhere(rptSql, rptWheres, parameters);
            SqlClauseBuilder.AppendGroupBy(rptSql, rptGroups);

            // The Tracking subquery sums the 19 metrics per PlanID.
            StringBuilder trackingSql = new StringBuilder();

            trackingSql.Append(@"Select ");

            // The aliases must match TrackingMetrics, because the outer columns read
            // Tracking.[metric].
            string sumClickwx = @"Sum(" + JW_TrackingRpt.TableName + @".Clickwx) as Clickwx";
            string sumClickbtnwx = @"Sum(" + JW_TrackingRpt.TableName + @".Clickbtnwx) as Clickbtnwx";
            string sumCopywx = @"Sum(" + JW_TrackingRpt.TableName + @".Copywx) as Copywx";
            string sumOpenwx = @"Sum(" + JW_TrackingRpt.TableName + @".Openwx) as Openwx";
            string sumScanwx = @"Sum(" + JW_TrackingRpt.TableName + @".Scanwx) as Scanwx";
            string sumSubmit = @"Sum(" + JW_TrackingRpt.TableName + @".Submit) as Submit";
            string sumPhone = @"Sum(" + JW_TrackingRpt.TableName + @".Phone) as Phone";
            string sumDownload = @"Sum(" + JW_TrackingRpt.TableName + @".Download) as Download";
            string sumRegister = @"Sum(" + JW_TrackingRpt.TableName + @".Register) as Register";
            string sumLogin = @"Sum(" + JW_TrackingRpt.TableName + @".Login) as Login";
            string sumConsulting = @"Sum(" + JW_TrackingRpt.TableName + @".Consulting) as Consulting";
            string sumCart = @"Sum(" + JW_TrackingRpt.TableName + @".Cart) as Cart";
            // Order is bracketed in both the column and the alias.
            string sumOrder = @"Sum(" + JW_TrackingRpt.TableName + @".[Order]) as [Order]";
            string sumPayment = @"Sum(" + JW_TrackingRpt.TableName + @".Payment) as Payment";
            string sumSignup = @"Sum(" + JW_TrackingRpt.TableName + @".Signup) as Signup";
            string sumActivity = @"Sum(" + JW_TrackingRpt.TableName + @".Activity) as Activity";
            string sumTConv1 = @"Sum(" + JW_TrackingRpt.TableName + @".TConv1) as TConv1";
            string sumTConv2 = @"Sum(" + JW_TrackingRpt.TableName + @".TConv2) as TConv2";
            string sumTConv3 = @"Sum(" + JW_TrackingRpt.TableName + @".TConv3) as TConv3";

            // The trailing comma and space leave room for PlanID as the final selected column.
            trackingSql.Append(sumClickwx + @", " + sumClickbtnwx
               + @", " + sumCopywx + @", " + sumOpenwx + @", " + sumScanwx + @", " + sumSubmit + @", " + sumPhone
               + @", " + sumDownload + @", " + sumRegister + @", " + sumLogin + @", " + sumConsulting + @", " + sumCart
               + @", " + sumOrder + @", " + sumPayment + @", " + sumSignup + @", " + sumActivity
               + @", " + sumTConv1 + @", " + sumTConv2 + @", " + sumTConv3 + @", ");
            // The tracking rows are grouped by PlanID, so the tracking table must carry a PlanID
            // for each row to be counted toward a plan.
            trackingSql.Append(@"PlanID");
            trackingSql.Append(@" ");
            trackingSql.Append(@" From " + JW_TrackingRpt.TableName + @" ");

            // A fresh instance supplies the condition tagged with the tracking table name.
            DTrackingRpt trackingDao = new DTrackingRpt();
            List<SqlWhere> trackingWheres = new List<SqlWhere>();
            // This is a plain between on ReportDate, using aEndDate as possibly shortened by the
            // branch above.
            SqlWhere trackingWhere = trackingDao.GetWhereBetweenAnd(ESqlConnectionSign.None, @"ReportDate", aStartDate, aEndDate);
            trackingWheres.Add(trackingWhere);

            // Grouping by PlanID gives one Tracking row per plan.
            List<SqlGroup> trackingGroups = new List<SqlGroup>();
            SqlGroup trackingGroup = new SqlGroup();
            trackingGroup.ColumnName = @"PlanID";
            trackingGroup.TableName = JW_TrackingRpt.TableName;
            trackingGroups.Add(trackingGroup);

            // The tracking parameters follow the cost ones in the shared list.
            SqlClauseBuilder.AppendWhere(trackingSql, trackingWheres, parameters);
            SqlClauseBuilder.AppendGroupBy(trackingSql, trackingGroups);

            // The same 38 count and cost-per-conversion columns are built as in the group version.
            List<string> metricColumns = new List<string>();
            foreach (string metric in TrackingMetrics)
            {
                // A plan with no tracking rows in the range gets 0 for every count.
                metricColumns.Add(@"IfNull(Tracking.[" + metric + @"],0) as [" + metric + @"]");
                // For example, Cost 90 and Order 0 give OrderCost 0 instead of a division by zero,
                // while Cost 90 and Order 4 give 22.5.
                metricColumns.Add(@"Case When IfNull(Tracking.[" + metric + @"],0)=0 Then 0 Else Round(IfNull(Rpt.Cost,0)*1.0/Tracking.[" + metric + @"],2) End as [" + metric + @"Cost]");
            }

            // The outer select takes every JW_Plan column followed by the metric columns.
            StringBuilder sql = new StringBuilder();
            sql.Append(@"Select ");
            sql.Append(JW_Plan.TableName + @".*");
            sql.Append(@",");
            sql.Append(string.Join(@", ", metricColumns));
            sql.Append(@" ");
            sql.Append(@" From " + JW_Plan.TableName + @" ");
            // The left joins keep plans that have no cost or tracking rows for the range.
            sql.Append(@" Left Join (" + rptSql.ToString() + @") as Rpt ");
            sql.Append(@" On " + JW_Plan.TableName + @".PlanID=Rpt.PlanID");
            sql.Append(@" Left Join (" + trackingSql.ToString() + @") as Tracking ");
            sql.Append(@" On " + JW_Plan.TableName + @".PlanID=Tracking.PlanID ");

            // The caller's conditions are applied to the joined rows, with their parameters
            // appended last.
            SqlClauseBuilder.AppendWhere(sql, aWhere, parameters);

            // The outer Group By on JW_Plan's PlanID keeps one row per plan.
            var groups = new List<SqlGroup>();
            var group = new SqlGroup();
            group.ColumnName = "PlanID";
            group.TableName = JW_Plan.TableName;
            groups.Add(group);

            // GROUP BY PlanID - 按计划汇总
            SqlClauseBuilder.AppendGroupBy(sql, groups);
            // The caller's ordering comes after grouping.
            SqlClauseBuilder.AppendOrderBy(sql, aSorts);
            sql.Append(@";");

            // ChangedParameter is applied to the finished list before it is attached.
            DataReaderManager.ChangedParameter(parameters);
            DbCommand command = new SQLiteCommand();
            command.Connection = aConn;
            command.CommandText = sql.ToString();
            command.Parameters.AddRange(parameters.ToArray());
            // The returned command carries every gathered parameter.
            return command;
        }

        /// <summary>
        /// 获得按添加组组织的制定时间段内报表的数据
        /// </summary>
        /// <param name="aConn">数据库连接对象</param>
        /// <param name="aStartDate">查询的开始日期</param>
        /// <param name="aEndDate">查询的结束日期</param>
        /// <param name="aWhere">查询条件</param>
        /// <param name="aSorts">排序信息</param>
        /// <param name="aGroups">统计规则</param>
        /// <param name="aColumns">查询字段组</param>
        /// <returns>查询结果</returns>
        /// <remarks>
        /// Joins JW_Keyword with the summed cost of JW_KeywordRpt and the summed tracking metrics of JW_TrackingRpt
        /// for the given date range, and returns each metric together with its cost per conversion.
        /// </remarks>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DbCommand GetKeywordSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<SqlWhere> aWhere,
            List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // This follows the same plan keyed on KeywordID, with the keyword report table
            // supplying cost and JW_Keyword as the outer table.
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            StringBuilder rptSql = new StringBuilder();
            // The Rpt subquery totals Cost per KeywordID from the keyword report table.
            rptSql.Append(@"Select ");
            string sumCost = @"Sum(" + JW_KeywordRpt.TableName + @".Cost)";
            rptSql.Append(sumCost + @" as Cost");
            rptSql.Append(@",");
            rptSql.Append(@"KeywordID");
            rptSql.Append(@" ");
            rptSql.Append(@" From " + JW_KeywordRpt.TableName + @" ");

            // The keyword report DAL creates only the cost subquery's date conditions.
            IKeywordRpt rptDao = new DKeywordRpt();
            List<SqlWhere> rptWheres = new List<SqlWhere>();
            SqlWhere where;
            // The three date cases are the same as in the group version, decided by short date
            // string comparison with the current local date.
            if (aStartDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                where = rptDao.GetWhereEqual(ESqlConnectionSign.None, @"ReportDate", @"Cast(Strftime('%s','now', 'localtime') as int) * 1000");
                // A range starting today limits cost to the current-day condition alone.
                rptWheres.Add(where);
            }
            else if (aEndDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                // 今天的数据，日期内相等
                where = rptDao.GetWhereEqual(ESqlConnectionSign.None, @"ReportDate", @"Cast(Strftime('%s','now', 'localtime') as int) * 1000");
                // The today condition comes first, with the None connection sign.
                rptWheres.Add(where);

                // The end date moves back one day, which also changes the tracking subquery's
                // range below.
                aEndDate = aEndDate.AddDays(-1);
                where = rptDao.GetWhereBetweenAnd(ESqlConnectionSign.And, @"ReportDate", aStartDate, aEndDate);
                // The between condition is added with the And connection sign.
                rptWheres.Add(where);

            }
            else
            {
                where = rptDao.GetWhereBetweenAnd(ESqlConnectionSign.None,
                    @"ReportDate", aStartDate, aEndDate);
                // Otherwise the whole range is used as given.
                rptWheres.Add(where);
            }

            // Grouping by the keyword report's KeywordID gives one cost row per keyword.
            List<SqlGroup> rptGroups = new List<SqlGroup>();
            SqlGroup rptGroup = new SqlGroup();
            rptGroup.ColumnName = @"KeywordID";
            rptGroup.TableName = JW_KeywordRpt.TableName;
            rptGroups.Add(rptGroup);

            // The cost parameters enter the shared list first.
            SqlClauseBuilder.AppendWhere(rptSql, rptWheres, parameters);
            SqlClauseBuilder.AppendGroupBy(rptSql, rptGroups);

            // The Tracking subquery sums the metrics per KeywordID.
            StringBuilder trackingSql = new StringBuilder();

            trackingSql.Append(@"Select ");

            // The aliases equal the TrackingMetrics names, which the outer columns rely on.
            string sumClickwx = @"Sum(" + JW_TrackingRpt.TableName + @".Clickwx) as Clickwx";
            string sumClickbtnwx = @"Sum(" + JW_TrackingRpt.TableName + @".Clickbtnwx) as Clickbtnwx";
            string sumCopywx = @"Sum(" + JW_TrackingRpt.TableName + @".Copywx) as Copywx";
            string sumOpenwx = @"Sum(" + JW_TrackingRpt.TableName + @".Openwx) as Openwx";
            string sumScanwx = @"Sum(" + JW_TrackingRpt.TableName + @".Scanwx) as Scanwx";
            string sumSubmit = @"Sum(" + JW_TrackingRpt.TableName + @".Submit) as Submit";
            string sumPhone = @"Sum(" + JW_TrackingRpt.TableName + @".Phone) as Phone";
            string sumDownload = @"Sum(" + JW_TrackingRpt.TableName + @".Download) as Download";
            string sumRegister = @"Sum(" + JW_TrackingRpt.TableName + @".Register) as Register";
            string sumLogin = @"Sum(" + JW_TrackingRpt.TableName + @".Login) as Login";
            string sumConsulting = @"Sum(" + JW_TrackingRpt.TableName + @".Consulting) as Consulting";
            string sumCart = @"Sum(" + JW_TrackingRpt.TableName + @".Cart) as Cart";
            // Order is bracketed because it is a keyword.
            string sumOrder = @"Sum(" + JW_TrackingRpt.TableName + @".[Order]) as [Order]";
            string sumPayment = @"Sum(" + JW_TrackingRpt.TableName + @".Payment) as Payment";
            string sumSignup = @"Sum(" + JW_TrackingRpt.TableName + @".Signup) as Signup";
            string sumActivity = @"Sum(" + JW_TrackingRpt.TableName + @".Activity) as Activity";
            string sumTConv1 = @"Sum(" + JW_TrackingRpt.TableName + @".TConv1) as TConv1";
            string sumTConv2 = @"Sum(" + JW_TrackingRpt.TableName + @".TConv2) as TConv2";
            string sumTConv3 = @"Sum(" + JW_TrackingRpt.TableName + @".TConv3) as TConv3";

            // The sum list ends with a comma and a space so that KeywordID follows.
            trackingSql.Append(sumClickwx + @", "
                + sumClickbtnwx + @", " + sumCopywx + @", " + sumOpenwx + @", " + sumScanwx + @", " + sumSubmit + @", " + sumPhone
                + @", " + sumDownload + @", " + sumRegister + @", " + sumLogin + @", " + sumConsulting + @", " + sumCart
                + @", " + sumOrder + @", " + sumPayment + @", " + sumSignup + @", " + sumActivity
                + @", " + sumTConv1 + @", " + sumTConv2 + @", " + sumTConv3 + @", ");
            // KeywordID is the tracking table's key column, the same one the key overloads of
            // delete and update filter on.
            trackingSql.Append(@"KeywordID");
            trackingSql.Append(@" ");
            trackingSql.Append(@" From " + JW_TrackingRpt.TableName + @" ");

            // A fresh instance builds the tracking date condition with this table's name.
            DTrackingRpt trackingDao = new DTrackingRpt();
            List<SqlWhere> trackingWheres = new List<SqlWhere>();
            // This is a plain between on ReportDate, possibly with the shortened end date.
            SqlWhere trackingWhere = trackingDao.GetWhereBetweenAnd(ESqlConnectionSign.None, @"ReportDate", aStartDate, aEndDate);
            trackingWheres.Add(trackingWhere);

            // Grouping by KeywordID gives one Tracking row per keyword.
            List<SqlGroup> trackingGroups = new List<SqlGroup>();
            SqlGroup trackingGroup = new SqlGroup();
            trackingGroup.ColumnName = @"KeywordID";
            trackingGroup.TableName = JW_TrackingRpt.TableName;
            trackingGroups.Add(trackingGroup);

            // The tracking parameters follow the cost parameters in the list.
            SqlClauseBuilder.AppendWhere(trackingSql, trackingWheres, parameters);
            SqlClauseBuilder.AppendGroupBy(trackingSql, trackingGroups);

            // Each metric adds a count column and a cost-per-conversion column.
            List<string> metricColumns = new List<string>();
            foreach (string metric in TrackingMetrics)
            {
                // A missing Tracking row becomes 0 counts.
                metricColumns.Add(@"IfNull(Tracking.[" + metric + @"],0) as [" + metric + @"]");
                // For example, Cost 10 and Phone 3 give PhoneCost 3.33 after rounding to 2 places.
                metricColumns.Add(@"Case When IfNull(Tracking.[" + metric + @"],0)=0 Then 0 Else Round(IfNull(Rpt.Cost,0)*1.0/Tracking.[" + metric + @"],2) End as [" + metric + @"Cost]");
            }

            // The outer select returns all JW_Keyword columns followed by the metric columns.
            StringBuilder sql = new StringBuilder();
            sql.Append(@"Select ");
            sql.Append(JW_Keyword.TableName + @".*");
            sql.Append(@",");
            sql.Append(string.Join(@", ", metricColumns));
            sql.Append(@" ");
            sql.Append(@" From " + JW_Keyword.TableName + @" ");
            // The left joins keep keywords that have no report rows in the range.
            sql.Append(@" Left Join (" + rptSql.ToString() + @") as Rpt ");
            sql.Append(@" On " + JW_Keyword.TableName + @".KeywordID=Rpt.KeywordID");
            sql.Append(@" Left Join (" + trackingSql.ToString() + @") as Tracking ");
            sql.Append(@" On " + JW_Keyword.TableName + @".KeywordID=Tracking.KeywordID ");

            // The caller's filters are applied after the joins, and their parameters are appended
            // last.
            SqlClauseBuilder.AppendWhere(sql, aWhere, parameters);

            // The outer Group By on JW_Keyword's KeywordID keeps one row per keyword.
            var groups = new List<SqlGroup>();
            var group = new SqlGroup();
            group.ColumnName = "KeywordID";
            group.TableName = JW_Keyword.TableName;
            groups.Add(group);

            // GROUP BY KeywordID - 按关键词汇总
            SqlClauseBuilder.AppendGroupBy(sql, groups);
            // The caller's ordering is appended after the grouping.
            SqlClauseBuilder.AppendOrderBy(sql, aSorts);
            sql.Append(@";");

            // ChangedParameter is run over the complete list before it is attached.
            DataReaderManager.ChangedParameter(parameters);
            DbCommand command = new SQLiteCommand();
            command.Connection = aConn;
            command.CommandText = sql.ToString();
            command.Parameters.AddRange(parameters.ToArray());
            // The command is returned ready for the caller to execute.
            return command;
        }

        /// <summary>
        /// 获得按添加组组织的制定时间段内报表的数据
        /// </summary>
        /// <param name="aConn">数据库连接对象</param>
        /// <param name="aStartDate">查询的开始日期</param>
        /// <param name="aEndDate">查询的结束日期</param>
        /// <param name="aWhere">查询条件</param>
        /// <param name="aSorts">排序信息</param>
        /// <param name="aGroups">统计规则</param>
        /// <param name="aColumns">查询字段组</param>
        /// <returns>查询结果</returns>
        /// <remarks>
        /// Joins JW_Idea with the summed cost of JW_IdeaRpt and the summed tracking metrics of JW_TrackingRpt
        /// for the given date range, and returns each metric together with its cost per conversion.
        /// </remarks>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DbCommand GetIdeaSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<SqlWhere> aWhere,
            List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // This follows the same plan keyed on IdeaID, with the idea report table supplying
            // cost and JW_Idea as the outer table.
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            StringBuilder rptSql = new StringBuilder();
            // The Rpt subquery totals Cost per IdeaID from the idea report table.
            rptSql.Append(@"Select ");
            string sumCost = @"Sum(" + JW_IdeaRpt.TableName + @".Cost)";
            rptSql.Append(sumCost + @" as Cost");
            rptSql.Append(@",");
            rptSql.Append(@"IdeaID");
            rptSql.Append(@" ");
            rptSql.Append(@" From " + JW_IdeaRpt.TableName + @" ");

            // The idea report DAL creates only the cost subquery's date conditions.
            IIdeaRpt rptDao = new DIdeaRpt();
            List<SqlWhere> rptWheres = new List<SqlWhere>();
            SqlWhere where;
            // The date cases match the other full commands: start today, end today, or neither.
            if (aStartDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                where = rptDao.GetWhereEqual(ESqlConnectionSign.None, @"ReportDate", @"Cast(Strftime('%s','now', 'localtime') as int) * 1000");
                // With a start of today, the cost subquery uses only the current-day condition.
                rptWheres.Add(where);
            }
            else if (aEndDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                // 今天的数据，日期内相等
                where = rptDao.GetWhereEqual(ESqlConnectionSign.None, @"ReportDate", @"Cast(Strftime('%s','now', 'localtime') as int) * 1000");
                // The today condition comes first with the None connection sign.
                rptWheres.Add(where);

                // After this reassignment, the tracking subquery's between also stops one day
                // before the given end.
                aEndDate = aEndDate.AddDays(-1);
                where = rptDao.GetWhereBetweenAnd(ESqlConnectionSign.And, @"ReportDate", aStartDate, aEndDate);
                // The between condition is joined with the And connection sign.
                rptWheres.Add(where);

            }
            else
            {
                where = rptDao.GetWhereBetweenAnd(ESqlConnectionSign.None,
                    @"ReportDate", aStartDate, aEndDate);
                // When no end is today, the given range is used as is.
                rptWheres.Add(where);
            }

            // Grouping by the idea report's IdeaID gives one cost row per idea.
            List<SqlGroup> rptGroups = new List<SqlGroup>();
            SqlGroup rptGroup = new SqlGroup();
            rptGroup.ColumnName = @"IdeaID";
            rptGroup.TableName = JW_IdeaRpt.TableName;
            rptGroups.Add(rptGroup);

            // Where precedes Group By, and the cost parameters are listed first.
            SqlClauseBuilder.AppendWhere(rptSql, rptWheres, parameters);
            SqlClauseBuilder.AppendGroupBy(rptSql, rptGroups);

            // The Tracking subquery sums the metrics per IdeaID.
            StringBuilder trackingSql = new StringBuilder();

            trackingSql.Append(@"Select ");

            // The aliases must stay equal to the TrackingMetrics entries.
            string sumClickwx = @"Sum(" + JW_TrackingRpt.TableName + @".Clickwx) as Clickwx";
            string sumClickbtnwx = @"Sum(" + JW_TrackingRpt.TableName + @".Clickbtnwx) as Clickbtnwx";
            string sumCopywx = @"Sum(" + JW_TrackingRpt.TableName + @".Copywx) as Copywx";
            string sumOpenwx = @"Sum(" + JW_TrackingRpt.TableName + @".Openwx) as Openwx";
            string sumScanwx = @"Sum(" + JW_TrackingRpt.TableName + @".Scanwx) as Scanwx";
            string sumSubmit = @"Sum(" + JW_TrackingRpt.TableName + @".Submit) as Submit";
            string sumPhone = @"Sum(" + JW_TrackingRpt.TableName + @".Phone) as Phone";
            string sumDownload = @"Sum(" + JW_TrackingRpt.TableName + @".Download) as Download";
            string sumRegister = @"Sum(" + JW_TrackingRpt.TableName + @".Register) as Register";
            string sumLogin = @"Sum(" + JW_TrackingRpt.TableName + @".Login) as Login";
            string sumConsulting = @"Sum(" + JW_TrackingRpt.TableName + @".Consulting) as Consulting";
            string sumCart = @"Sum(" + JW_TrackingRpt.TableName + @".Cart) as Cart";
            // Order is bracketed as a keyword in both places.
            string sumOrder = @"Sum(" + JW_TrackingRpt.TableName + @".[Order]) as [Order]";
            string sumPayment = @"Sum(" + JW_TrackingRpt.TableName + @".Payment) as Payment";
            string sumSignup = @"Sum(" + JW_TrackingRpt.TableName + @".Signup) as Signup";
            string sumActivity = @"Sum(" + JW_TrackingRpt.TableName + @".Activity) as Activity";
            string sumTConv1 = @"Sum(" + JW_TrackingRpt.TableName + @".TConv1) as TConv1";
            string sumTConv2 = @"Sum(" + JW_TrackingRpt.TableName + @".TConv2) as TConv2";
            string sumTConv3 = @"Sum(" + JW_TrackingRpt.TableName + @".TConv3) as TConv3";

            // The trailing comma and space put IdeaID last in the select.
            trackingSql.Append(sumClickwx + @", " + sumClickbtnwx
                + @", " + sumCopywx + @", " + sumOpenwx + @", " + sumScanwx + @", " + sumSubmit + @", " + sumPhone
                + @", " + sumDownload + @", " + sumRegister + @", " + sumLogin + @", " + sumConsulting + @", " + sumCart
                + @", " + sumOrder + @", " + sumPayment + @", " + sumSignup + @", " + sumActivity
                + @", " + sumTConv1 + @", " + sumTConv2 + @", " + sumTConv3 + @", ");
            // The tracking rows are grouped by their IdeaID value.
            trackingSql.Append(@"IdeaID");
            trackingSql.Append(@" ");
            trackingSql.Append(@" From " + JW_TrackingRpt.TableName + @" ");

            // A fresh instance supplies the tracking table's date condition.
            DTrackingRpt trackingDao = new DTrackingRpt();
            List<SqlWhere> trackingWheres = new List<SqlWhere>();
            // This is a plain between on ReportDate, with no special case for today.
            SqlWhere trackingWhere = trackingDao.GetWhereBetweenAnd(ESqlConnectionSign.None, @"ReportDate", aStartDate, aEndDate);
            trackingWheres.Add(trackingWhere);

            // Grouping by IdeaID gives one Tracking row per idea.
            List<SqlGroup> trackingGroups = new List<SqlGroup>();
            SqlGroup trackingGroup = new SqlGroup();
            trackingGroup.ColumnName = @"IdeaID";
            trackingGroup.TableName = JW_TrackingRpt.TableName;
            trackingGroups.Add(trackingGroup);

            // The tracking parameters follow the cost ones.
            SqlClauseBuilder.AppendWhere(trackingSql, trackingWheres, parameters);
            SqlClauseBuilder.AppendGroupBy(trackingSql, trackingGroups);

            // The same 38 derived columns are built as in the other full commands.
            List<string> metricColumns = new List<string>();
            foreach (string metric in TrackingMetrics)
            {
                // An idea with no tracking rows reports 0 for each count.
                metricColumns.Add(@"IfNull(Tracking.[" + metric + @"],0) as [" + metric + @"]");
                // For example, Cost 0 and Cart 5 give CartCost 0, and Cost 25 and Cart 2 give
                // 12.5.
                metricColumns.Add(@"Case When IfNull(Tracking.[" + metric + @"],0)=0 Then 0 Else Round(IfNull(Rpt.Cost,0)*1.0/Tracking.[" + metric + @"],2) End as [" + metric + @"Cost]");
            }

            // The outer select returns all JW_Idea columns followed by the metric columns.
            StringBuilder sql = new StringBuilder();
            sql.Append(@"Select ");
            sql.Append(JW_Idea.TableName + @".*");
            sql.Append(@",");
            sql.Append(string.Join(@", ", metricColumns));
            sql.Append(@" ");
            sql.Append(@" From " + JW_Idea.TableName + @" ");
            // The left joins keep every idea, including those with no report data.
            sql.Append(@" Left Join (" + rptSql.ToString() + @") as Rpt ");
            sql.Append(@" On " + JW_Idea.TableName + @".IdeaID=Rpt.IdeaID");
            sql.Append(@" Left Join (" + trackingSql.ToString() + @") as Tracking ");
            sql.Append(@" On " + JW_Idea.TableName + @".IdeaID=Tracking.IdeaID ");

            // The caller's conditions filter the joined rows, and their parameters come last.
            SqlClauseBuilder.AppendWhere(sql, aWhere, parameters);

            // The outer Group By on JW_Idea's IdeaID keeps one row per idea.
            var groups = new List<SqlGroup>();
            var group = new SqlGroup();
            group.ColumnName = "IdeaID";
            group.TableName = JW_Idea.TableName;
            groups.Add(group);

            // GROUP BY IdeaID - 按创意汇总
            SqlClauseBuilder.AppendGroupBy(sql, groups);
            // The caller's sorts follow the grouping.
            SqlClauseBuilder.AppendOrderBy(sql, aSorts);
            sql.Append(@";");

            // ChangedParameter runs on the full list before it is attached.
            DataReaderManager.ChangedParameter(parameters);
            DbCommand command = new SQLiteCommand();
            command.Connection = aConn;
            command.CommandText = sql.ToString();
            command.Parameters.AddRange(parameters.ToArray());
            // The command is returned with all gathered parameters attached.
            return command;
        }

        #endregion
        #endregion
    }
}
