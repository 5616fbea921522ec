/*
 * Builds SQLite commands for a report table whose rows have a ReportDate and a Status column, plus
 * the filter, sort, group and column objects that feed those commands. Select, delete and update
 * builders take lists of SqlWhere, SqlSort and SqlGroup made by the helper methods lower down, and
 * pass them to SqlClauseBuilder to produce the clause text and its parameters. The insert, replace
 * and update commands carry named placeholders for the column values but no values, so the caller
 * must follow them with one of the SetParameter overloads before running them. Every command is
 * bound to the connection passed in.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;
using Editor.DalInterface.EditorReport;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorReport;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using Sql;

namespace Editor.DalSQLite.EditorReport
{
    /// <summary>
    /// 日志报表
    /// </summary>
    public class DLogRpt : DBasic, ILogRpt
    {
        /// <summary>
        /// Holds JW_LogRpt.TableName, set once in the constructor; the statistics and helper
        /// methods read it, while the command builders read JW_LogRpt.TableName directly, so both
        /// name the same table.
        /// </summary>
        private readonly string mTableName;

        /// <summary>
        /// 构造函数
        /// </summary>
        public DLogRpt()
        {
            // Cached so each helper call does not repeat the static lookup; nothing reassigns it
            // afterwards.
            mTableName = JW_LogRpt.TableName;
        }

        #region 基础方法
        /// <summary>
        /// 获得删除指令
        /// </summary>
        /// <param name="aConn">连接</param>
        /// <param name="aWhere">过滤条件</param>
        /// <returns>DbCommand</returns>
        public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            // Produces "Delete From <table> " followed by whatever clause SqlClauseBuilder writes
            // for aWhere, then a closing semicolon.
            StringBuilder wSql = new StringBuilder();
            wSql.Append("Delete From ");
            wSql.Append(JW_LogRpt.TableName+" ");
            List<SQLiteParameter> wListSQLiteParameter = new List<SQLiteParameter>();
            //过滤条件
            SqlClauseBuilder.AppendWhere(wSql, aWhere, wListSQLiteParameter);
            wSql.Append(";");
            DbCommand wCom = new SQLiteCommand();
            wCom.Connection = aConn;
            wCom.CommandText = wSql.ToString();
            // Parameters are added only after the text is complete, because AppendWhere fills the
            // list while it writes the clause.
            wCom.Parameters.AddRange(wListSQLiteParameter.ToArray());
            return wCom;
        }

        /// <summary>
        /// 获得删除指令
        /// </summary>
        /// <param name="aConn">连接</param>
        /// <param name="aUuid">Uuid</param>
        /// <returns>DbCommand</returns>
        public DbCommand GetDeleteCommand(DbConnection aConn, Int64 aUuid)
        {
            // Deletes by a single key value; although the argument is named aUuid, the statement
            // matches it against the ReportDate column.
            StringBuilder wSql = new StringBuilder();
            wSql.Append("Delete From ");
            wSql.Append(JW_LogRpt.TableName + " ");

            List<SQLiteParameter> wListSQLiteParameter = new List<SQLiteParameter>();

            // The table name already ends in a space, so the text reads "Delete From <table>
            // Where ReportDate=:ReportDate ;", and the doubled space is harmless to SQLite.
            wSql.Append(" Where ReportDate=:ReportDate ");

            wSql.Append(";");

            // The parameter name "ReportDate" pairs with the ":ReportDate" placeholder written
            // above, and the long passed in is used as its value unchanged.
            wListSQLiteParameter.Add(new SQLiteParameter() { ParameterName = "ReportDate", Value = aUuid });

            DbCommand wCom = new SQLiteCommand();
            wCom.Connection = aConn;
            wCom.CommandText = wSql.ToString();
            wCom.Parameters.AddRange(wListSQLiteParameter.ToArray());
            return wCom;
        }

        /// <summary>
        /// 获得插入指令
        /// </summary>
        /// <param name="aConn">连接</param>
        /// <returns>DbCommand</returns>
        public DbCommand GetInsertCommand(DbConnection aConn)
        {
            // Writes "Insert Into <table> (ReportDate,Status) Values (:ReportDate,:Status);" and
            // attaches no parameters, so SetParameter(aComm, aData) must be called on the result
            // before it is executed.
            StringBuilder wSql = new StringBuilder();
            wSql.Append("Insert Into ");
            wSql.Append(JW_LogRpt.TableName + " (");
            wSql.Append("ReportDate");
            wSql.Append(",");
            wSql.Append("Status");
            wSql.Append(") Values (");
            wSql.Append(":ReportDate");
            wSql.Append(",");
            wSql.Append(":Status");

            wSql.Append(");");
            // The command is returned without parameters so one command object can be reused for
            // many rows by resetting its parameters per row.
            DbCommand wCom = new SQLiteCommand();
            wCom.Connection = aConn;
            wCom.CommandText = wSql.ToString();
            return wCom;
        }

        /// <summary>
        /// 获得插入指令
        /// </summary>
        /// <param name="aConn">连接</param>
        /// <returns>DbCommand</returns>
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            // Same text as the insert command but with SQLite's "Replace Into", which removes a
            // row that conflicts on a unique key before inserting the new one; it also needs
            // SetParameter before execution.
            StringBuilder wSql = new StringBuilder();
            wSql.Append("Replace Into ");
            wSql.Append(JW_LogRpt.TableName + " (");
            wSql.Append("ReportDate");
            wSql.Append(",");
            wSql.Append("Status");
            wSql.Append(") Values (");
            wSql.Append(":ReportDate");
            wSql.Append(",");
            wSql.Append(":Status");

            wSql.Append(");");
            DbCommand wCom = new SQLiteCommand();
            wCom.Connection = aConn;
            wCom.CommandText = wSql.ToString();
            return wCom;
        }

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
            // Assembles "Select <columns> From <table> " and then the optional Where, Group By and
            // Order By clauses; only the Where clause contributes parameters.
            StringBuilder wSql = new StringBuilder();
            List<SQLiteParameter> wListSQLiteParameter = new List<SQLiteParameter>();
            wSql.Append("Select ");
            // A null or empty column list selects "<table>.*"; GetColumns returns null for no
            // names, which lands here and selects every column.
            if (aColumns == null || aColumns.Length == 0)
            {
                wSql.Append(JW_LogRpt.TableName + ".*");
            }
            else
            {
                // Each column is written with its table prefix when it has one, else bare; for
                // example a column with no table name and ColumnName "Status" adds "Status,".
                foreach (SqlColumn wSqlcolumn in aColumns)
                {
                    if (string.IsNullOrEmpty(wSqlcolumn.TableName))
                    {
                        wSql.Append(wSqlcolumn.ColumnName + ",");
                    }
                    else
                    {
                        wSql.Append(wSqlcolumn.TableName + "." + wSqlcolumn.ColumnName + ",");
                    }
                }
                // Drops the comma left after the last column, so two columns give "A,B" rather
                // than "A,B,".
                wSql.Remove(wSql.Length - 1, 1);
            }
            wSql.Append(" From " + JW_LogRpt.TableName + " ");
            // The clauses are appended in the order Where, Group By, Order By, because SQLite
            // requires Group By to come before Order By.
            SqlClauseBuilder.AppendWhere(wSql, aWhere, wListSQLiteParameter);
            SqlClauseBuilder.AppendGroupBy(wSql, aGroups);
            SqlClauseBuilder.AppendOrderBy(wSql, aSorts);
            wSql.Append(";");
            DbCommand wCom = new SQLiteCommand();
            wCom.Connection = aConn;
            wCom.CommandText = wSql.ToString();
            wCom.Parameters.AddRange(wListSQLiteParameter.ToArray());
            return wCom;
        }

        /// <summary>
        /// 获得更新指令
        /// </summary>
        /// <param name="aConn">连接</param>
        /// <param name="aWhere">过滤条件</param>
        /// <param name="aColumns">数据列</param>
        /// <returns>DbCommand</returns>
        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {
            // With no columns to set, a command whose text is only ";" is returned instead of an
            // invalid "Update ... Set" statement, so callers can still run it.
            if (aColumns == null || aColumns.Length == 0)
            {
                // This path casts the connection to SQLiteConnection, so passing a connection of
                // another provider throws InvalidCastException here.
                return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = ";" };
            }
            StringBuilder wSql = new StringBuilder();
            List<SQLiteParameter> wListSQLiteParameter = new List<SQLiteParameter>();

            wSql.Append("Update " + JW_LogRpt.TableName + " Set ");
            foreach (string wColumn in aColumns)
            {
                // Each column becomes "Name = :Name"; for aColumns = {"Status"} the clause is "Set
                // Status = :Status". No parameter is added for these placeholders, so
                // SetParameter(aComm, aModel, aColumns) with the same names must follow.
                wSql.Append(wColumn + " = :" + wColumn + ",");
            }
            // Removes the trailing comma after the last assignment before the Where clause is
            // appended.
            wSql.Remove(wSql.Length - 1, 1);
            // The filter parameters go into the list attached below, while the Set values are left
            // for the caller to supply.
            SqlClauseBuilder.AppendWhere(wSql, aWhere, wListSQLiteParameter);
            wSql.Append(";");
            DbCommand wCom = new SQLiteCommand();
            wCom.Connection = aConn;
            wCom.CommandText = wSql.ToString();
            wCom.Parameters.AddRange(wListSQLiteParameter.ToArray());
            return wCom;
        }

        /// <summary>
        /// 获得更新指令
        /// </summary>
        /// <param name="aConn">连接</param>
        /// <param name="aUuid">Uuid</param>
        /// <param name="aColumns">数据列</param>
        /// <returns>DbCommand</returns>
        public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns)
        {
            // Updates the row identified by one key, matched against ReportDate, and returns the
            // ";" command when no columns are named, as the filter-based overload does.
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = ";" };
            }
            StringBuilder wSql = new StringBuilder();
            List<SQLiteParameter> wListSQLiteParameter = new List<SQLiteParameter>();

            wSql.Append("Update " + JW_LogRpt.TableName + " Set ");
            foreach (string wColumn in aColumns)
            {
                wSql.Append(wColumn + " = :" + wColumn + ",");
            }
            wSql.Remove(wSql.Length - 1, 1);

            // For aColumns = {"Status"} the full text becomes "Update <table> Set Status = :Status
            // Where ReportDate=:ReportDate ;".
            wSql.Append(" Where ReportDate=:ReportDate ");

            wSql.Append(";");

            // Only the key parameter is attached here; the values for the Set placeholders still
            // come from SetParameter.
            wListSQLiteParameter.Add(new SQLiteParameter() { ParameterName = "ReportDate", Value = aUuid });

            DbCommand wCom = new SQLiteCommand();
            wCom.Connection = aConn;
            wCom.CommandText = wSql.ToString();
            wCom.Parameters.AddRange(wListSQLiteParameter.ToArray());
            return wCom;
        }
        #endregion 基础方法

        #region 统计
        /// <summary>
        /// 获得某列的最大值
        /// </summary>
        /// <param name="aConn">连接</param>
        /// <param name="aColumn">列名</param>
        /// <returns>返回最大值</returns>
        public long GetMax(DbConnection aConn, string aColumn)
        {
            // The column name is placed into the SQL text as given, so it must be a real column of
            // this table; for example aColumn "ReportDate" gives "SELECT MAX(ReportDate) FROM
            // <table>".
            string wSql = String.Format("SELECT MAX({0}) FROM {1}", aColumn, mTableName);
            // The scalar result from the DBasic query runner is converted to long by
            // MyConvert.ToLong.
            return MyConvert.ToLong(ExecuteScalar(aConn, wSql));
        }
        #endregion

        #region 过滤条件
        /// <summary>
        /// 获得默认相等的过滤条件
        /// </summary>
        /// <param name="aConnectionSign">关联方式</param>
        /// <param name="aColumnName">数据列</param>
        /// <param name="aValue">值</param>
        /// <returns>SqlWhere</returns>
        public SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            // Every helper below passes mTableName, so the resulting filter is tied to this
            // table's columns; the connection sign sets how it joins the filters before it in the
            // list.
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.Equal, aValue);
        }

        /// <summary>
        /// 获得默认不相等的过滤条件
        /// </summary>
        /// <param name="aConnectionSign">关联方式</param>
        /// <param name="aColumnName">数据列</param>
        /// <param name="aValue">值</param>
        /// <returns>SqlWhere</returns>
        public SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            // Same as GetWhereEqual but with the UnEqual search sign.
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.UnEqual, aValue);
        }

        /// <summary>
        /// 获得默认区间查询
        /// </summary>
        /// <param name="aConnectionSign">关联方式</param>
        /// <param name="aColumnName">数据列</param>
        /// <param name="aLeft">小数值</param>
        /// <param name="aRight">大数值</param>
        /// <returns>SqlWhere</returns>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, long aLeft, long aRight)
        {
            // The bounds are packed as a two-element array in the order left, right; the long,
            // string, int and double overloads differ only in the element type.
            long[] wValues = new long[] { aLeft, aRight };
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, wValues);
        }
        /// <summary>
        /// 获得默认区间查询
        /// </summary>
        /// <param name="aConnectionSign">关联方式</param>
        /// <param name="aColumnName">数据列</param>
        /// <param name="aLeft">小数值</param>
        /// <param name="aRight">大数值</param>
        /// <returns>SqlWhere</returns>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, string aLeft, string aRight)
        {
            string[] wValues = new string[] { aLeft, aRight };
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, wValues);
        }
        /// <summary>
        /// 获得默认区间查询
        /// </summary>
        /// <param name="aConnectionSign">关联方式</param>
        /// <param name="aColumnName">数据列</param>
        /// <param name="aLeft">小数值</param>
        /// <param name="aRight">大数值</param>
        /// <returns>SqlWhere</returns>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, int aLeft, int aRight)
        {
            int[] wValues = new int[] { aLeft, aRight };
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, wValues);
        }
        /// <summary>
        /// 获得默认区间查询
        /// </summary>
        /// <param name="aConnectionSign">关联方式</param>
        /// <param name="aColumnName">数据列</param>
        /// <param name="aLeft">小数值</param>
        /// <param name="aRight">大数值</param>
        /// <returns>SqlWhere</returns>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, double aLeft, double aRight)
        {
            double[] wValues = new double[] { aLeft, aRight };
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, wValues);
        }
        /// <summary>
        /// 获得默认区间查询
        /// </summary>
        /// <param name="aConnectionSign">关联方式</param>
        /// <param name="aColumnName">数据列</param>
        /// <param name="aLeft">小数值</param>
        /// <param name="aRight">大数值</param>
        /// <returns>SqlWhere</returns>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, DateTime aLeft, DateTime aRight)
        {
            // The lower bound is formatted with FormatDate and the upper with FormatDateTime, so
            // the two ends of the range are passed as strings produced by different formatters.
            string[] wValues = new string[] { SqlClauseBuilder.FormatDate(aLeft), SqlClauseBuilder.FormatDateTime(aRight) };
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, wValues);
        }
        /// <summary>
        /// 获得默认包含的过滤条件
        /// </summary>
        /// <param name="aConnectionSign">关联方式</param>
        /// <param name="aColumnName">数据列</param>
        /// <param name="aValue">值</param>
        /// <returns>SqlWhere</returns>
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<Int64> aValue)
        {
            // The list is copied to an array before being passed on; a null list throws
            // NullReferenceException at ToArray.
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray());
        }

        /// <summary>
        /// 获得默认包含的过滤条件
        /// </summary>
        /// <param name="aConnectionSign">关联方式</param>
        /// <param name="aColumnName">数据列</param>
        /// <param name="aValue">值</param>
        /// <returns>SqlWhere</returns>
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            // Same as the Int64 version but for int values.
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray());
        }

        /// <summary>
        /// 获得默认包含的过滤条件
        /// </summary>
        /// <param name="aConnectionSign">关联方式</param>
        /// <param name="aColumnName">数据列</param>
        /// <param name="aValue">值</param>
        /// <returns>SqlWhere</returns>
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            // Same as the Int64 version but for string values.
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray());
        }

        /// <summary>
        /// 获得默认不包含的过滤条件
        /// </summary>
        /// <param name="aConnectionSign">关联方式</param>
        /// <param name="aColumnName">数据列</param>
        /// <param name="aValue">值</param>
        /// <returns>SqlWhere</returns>
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            // Mirrors GetWhereContain with the NotContain sign; the list overloads differ only in
            // element type.
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray());
        }
        /// <summary>
        /// 获得默认不包含的过滤条件
        /// </summary>
        /// <param name="aConnectionSign">关联方式</param>
        /// <param name="aColumnName">数据列</param>
        /// <param name="aValue">值</param>
        /// <returns>SqlWhere</returns>
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<Int64> aValue)
        {
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray());
        }

        /// <summary>
        /// 获得默认不包含的过滤条件
        /// </summary>
        /// <param name="aConnectionSign">关联方式</param>
        /// <param name="aColumnName">数据列</param>
        /// <param name="aValue">值</param>
        /// <returns>SqlWhere</returns>
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<String> aValue)
        {
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray());
        }

        /// <summary>
        /// 获得默认不包含的过滤条件
        /// </summary>
        /// <param name="aConnectionSign">关联方式</param>
        /// <param name="aColumnName">数据列</param>
        /// <param name="aTag">指令</param>
        /// <returns>SqlWhere</returns>
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
        {
            // This overload passes no value array; instead aTag is handed over as the condition
            // text, together with a false flag.
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, null, false, aTag);
        }
        /// <summary>
        /// 获得自定义的过滤条件
        /// </summary>
        /// <param name="aConnectionSign">关联方式</param>
        /// <param name="aTag">指令</param>
        /// <returns>SqlWhere</returns>
        public SqlWhere GetWhereCustom(ESqlConnectionSign aConnectionSign, string aTag)
        {
            // A custom filter names no column and relies on aTag for its condition text; the empty
            // column name is what the Custom sign is given.
            return GetWhere(mTableName, "", aConnectionSign, ESqlSearchSign.Custom, null, false, aTag);
        }
        /// <summary>
        /// 获得默认模糊搜索过滤条件
        /// </summary>
        /// <param name="aConnectionSign">关联方式</param>
        /// <param name="aColumnName">数据列</param>
        /// <param name="aValue">值</param>
        /// <returns>SqlWhere</returns>
        public SqlWhere GetWhereLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {
            // Trims the input and wraps it in percent signs so it matches anywhere in the column;
            // for example "  err " becomes "%err%". A null aValue throws at Trim.
            string wValue = ("%" + aValue.Trim() + "%");
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.Like, wValue);
        }

        /// <summary>
        /// 获得默认不存在的过滤条件
        /// </summary>
        /// <param name="aConnectionSign">关联方式</param>
        /// <param name="aColumnName">数据列</param>
        /// <param name="aTag">值</param>
        /// <returns>SqlWhere</returns>
        public SqlWhere GetWhereNotExists(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
        {
            // Like the tag form of GetWhereNotContain, only aTag carries the condition, with the
            // NotExists sign.
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotExists, null, false, aTag);
        }

        /// <summary>
        /// 获得默认不相似过滤条件
        /// </summary>
        /// <param name="aConnectionSign">关联方式</param>
        /// <param name="aColumnName">数据列</param>
        /// <param name="aValue">值</param>
        /// <returns>SqlWhere</returns>
        public SqlWhere GetWhereNotLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {
            // Same wrapping as GetWhereLike, for example "x" becomes "%x%", but with the NotLike
            // sign.
            string wValue = ("%" + aValue.Trim() + "%");
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotLike, wValue);
        }
        #endregion 过滤

        #region 排序条件
        /// <summary>
        /// 获得默认排序条件
        /// </summary>
        /// <param name="aColumnName">数据列</param>
        /// <param name="aOrder">排序方式</param>
        /// <returns>SqlSort</returns>
        public SqlSort GetSort(string aColumnName, ESqlOrder aOrder)
        {
            // Scopes the sort to this table so that AppendOrderBy in GetSelectCommand receives a
            // table-qualified column.
            return GetSort(mTableName, aColumnName, aOrder);
        }
        #endregion 排序条件

        #region 分组条件
        /// <summary>
        /// 获得默认分组条件
        /// </summary>
        /// <param name="aColumnName">数据列</param>
        /// <returns>SqlGroup</returns>
        public SqlGroup GetGroup(string aColumnName)
        {
            // Scopes the grouping column to this table for AppendGroupBy.
            return GetGroup(mTableName, aColumnName);
        }
        #endregion 分组条件

        #region 数据列
        /// <summary>
        /// 获得数据列
        /// </summary>
        /// <param name="aColumnName">数据列-String</param>
        /// <returns>SqlColumn</returns>
        public SqlColumn[] GetColumns(params string[] aColumnName)
        {
            // Returning null rather than an empty array makes GetSelectCommand select all columns.
            if (aColumnName == null || aColumnName.Length == 0)
            {
                return null;
            }
            List<SqlColumn> wList = new List<SqlColumn>();
            foreach (string wColumnName in aColumnName)
            {
                // Each name is paired with this table, so GetSelectCommand writes it as
                // "<table>.<name>".
                SqlColumn wColum = GetColumn(mTableName, wColumnName);
                wList.Add(wColum);
            }
            return wList.ToArray();
        }
        #endregion


        /// <summary>
        /// 设置参数
        /// </summary>
        /// <param name="aComm">指令</param>
        /// <param name="aData">数据模型</param>
        public void SetParameter(DbCommand aComm, JW_LogRpt aData)
        {
            // Supplies values for both placeholders written by GetInsertCommand and
            // GetReplaceCommand, using the model's SQL-ready getters.
            SetParameter(aComm, "ReportDate", aData.SqlGetReportDate());
            SetParameter(aComm, "Status", aData.SqlGetStatus());

        }

        /// <summary>
        /// 设置参数
        /// </summary>
        /// <param name="aComm">指令</param>
        /// <param name="aModel">数据模型</param>
        /// <param name="aColumns">数据列</param>
        public void SetParameter(DbCommand aComm, JW_LogRpt aModel, params String[] aColumns)
        {
            // Fills only the named columns, matching the placeholders that GetUpdateCommand wrote
            // for the same list. Names other than "ReportDate" and "Status" are skipped without
            // error, so a misspelled column leaves its placeholder without a value.
            foreach (String wColumn in aColumns)
            {
                if (wColumn == "ReportDate")
                {
                    SetParameter(aComm, "ReportDate", aModel.SqlGetReportDate());
                    // Continue moves to the next name once a match is handled, so each name sets
                    // at most one parameter.
                    continue;
                }
                if (wColumn == "Status")
                {
                    // Status is read from the model only when it is named, so an update listing
                    // just ReportDate never touches Status.
                    SetParameter(aComm, "Status", aModel.SqlGetStatus());
                    continue;
                }
            }
        }
        
    }
}
