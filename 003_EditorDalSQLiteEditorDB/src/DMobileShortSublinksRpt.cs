/*
 * Builds parameterized SQLite commands for the JW_MobileShortSublinksRpt table and returns them
 * without running them, so the caller runs and disposes them. The command builders write SQL text
 * with named placeholders such as @Click. The SetParameter overloads then fill those placeholders
 * from a JW_MobileShortSublinksRpt model, so an insert, replace or column update needs the
 * matching SetParameter call before it runs. The where, sort, group and column helpers wrap
 * base-class factories with this table's name, and their results feed the list arguments of the
 * select, update and delete builders. GetSelectFullCommand combines these pieces into per-Uuid
 * sums joined onto the JW_MobileShortSublinks table.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.DalSQLite.Manager;
using Pro.Common;
using Sql;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// Every builder binds its command by casting the connection to SQLiteConnection, so a non-null
    /// connection of another provider type throws InvalidCastException. Only GetMax runs SQL
    /// itself, through the base ExecuteScalar.
    /// </summary>
    public class DMobileShortSublinksRpt : Basic.DBasic, IMobileShortSublinksRpt
    {
        /// <summary>
        /// Cached table name used by GetMax and by the condition, sort, group and column helpers.
        /// The command builders read JW_MobileShortSublinksRpt.TableName directly; both hold the
        /// same value because the constructor copies it.
        /// </summary>
        private readonly string _tableName;
        public DMobileShortSublinksRpt()
        {
            _tableName = JW_MobileShortSublinksRpt.TableName;
        }

        #region 获取增删改查SQL命令
        /// <summary>
        /// 获取删除SQL命令字符串。
        /// </summary>
        /// <param name="aConn">数据库连接对象。</param>
        /// <param name="aWhere">条件列表。</param>
        public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            var commSql = new StringBuilder();
            // The trailing space keeps the clause added by SqlClauseBuilder apart from the table
            // name. Condition values are collected into pm as parameters and attached only after
            // the text is complete.
            commSql.Append("DELETE FROM " + JW_MobileShortSublinksRpt.TableName + " ");
            var pm = new List<SQLiteParameter>();
            SqlClauseBuilder.AppendWhere(commSql, aWhere, pm);
            commSql.Append(";");
            var comm = new SQLiteCommand();
            comm.Connection = (SQLiteConnection)aConn;
            comm.CommandText = commSql.ToString();
            comm.Parameters.AddRange(pm.ToArray());
            return comm;
        }
        /// <summary>
        /// 获取删除SQL命令字符串。
        /// </summary>
        /// <param name="aConn">数据库连接对象。</param>
        /// <param name="aUuid">Uuid。</param>
        public DbCommand GetDeleteCommand(DbConnection aConn, long aUuid)
        {
            var comm_sql = new StringBuilder();
            comm_sql.Append("DELETE FROM " + JW_MobileShortSublinksRpt.TableName + " ");
            var pm = new List<SQLiteParameter>();
            // The Uuid goes in as the @Uuid parameter rather than being written into the SQL text,
            // so only rows with that exact Uuid are deleted.
            comm_sql.Append("WHERE ");
            comm_sql.Append("Uuid=@Uuid");
            comm_sql.Append(";");
            pm.Add(new SQLiteParameter() { ParameterName = "@Uuid", Value = aUuid });
            var comm = new SQLiteCommand();
            comm.Connection = (SQLiteConnection)aConn;
            comm.CommandText = comm_sql.ToString();
            comm.Parameters.AddRange(pm.ToArray());
            return comm;
        }
        /// <summary>
        /// 获取新增SQL命令字符串
        /// </summary>
        /// <param name="aConn">数据库连接对象</param>
        public DbCommand GetInsertCommand(DbConnection aConn)
        {
            // Ten columns are listed but only nine placeholders are bound. AddStamp takes
            // DATETIME('NOW', 'LOCALTIME'), which SQLite evaluates when the statement runs, so the
            // stamp records local execution time, not the time the command was built.
            var comm_sql = new StringBuilder();
            comm_sql.Append("INSERT INTO " + JW_MobileShortSublinksRpt.TableName + " (");
            comm_sql.Append("Uuid");
            comm_sql.Append(",");
            comm_sql.Append("Click");
            comm_sql.Append(",");
            comm_sql.Append("Cost");
            comm_sql.Append(",");
            comm_sql.Append("Impression");
            comm_sql.Append(",");
            comm_sql.Append("CMobile");
            comm_sql.Append(",");
            comm_sql.Append("Ctr");
            comm_sql.Append(",");
            comm_sql.Append("ReportDate");
            comm_sql.Append(",");
            comm_sql.Append("DeviceType");
            comm_sql.Append(",");
            comm_sql.Append("LastUpdateTime");
            comm_sql.Append(",");
            comm_sql.Append("AddStamp");
            comm_sql.Append(") VALUES (");
            comm_sql.Append("@Uuid");
            comm_sql.Append(",");
            comm_sql.Append("@Click");
            comm_sql.Append(",");
            comm_sql.Append("@Cost");
            comm_sql.Append(",");
            comm_sql.Append("@Impression");
            comm_sql.Append(",");
            comm_sql.Append("@CMobile");
            comm_sql.Append(",");
            comm_sql.Append("@Ctr");
            comm_sql.Append(",");
            comm_sql.Append("@ReportDate");
            comm_sql.Append(",");
            comm_sql.Append("@DeviceType");
            comm_sql.Append(",");
            comm_sql.Append("@LastUpdateTime");
            comm_sql.Append(",");
            comm_sql.Append("DATETIME('NOW', 'LOCALTIME')");
            comm_sql.Append(");");
            // No parameters are attached here. Call SetParameter(comm, model) before executing, or
            // the nine placeholders have no values.
            var comm = new SQLiteCommand();
            comm.Connection = (SQLiteConnection)aConn;
            comm.CommandText = comm_sql.ToString();
            return comm;
        }
        /// <summary>
        /// 获取替换SQL命令字符串
        /// </summary>
        /// <param name="aConn">数据库连接对象</param>
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            var comm_sql = new StringBuilder();
            // Same column and placeholder layout as the insert command. With REPLACE, SQLite
            // deletes any existing row that conflicts on a unique or primary key and inserts the
            // new one, so AddStamp is rewritten with the current time rather than kept from the
            // old row.
            comm_sql.Append("REPLACE INTO " + JW_MobileShortSublinksRpt.TableName + " (");
            comm_sql.Append("Uuid");
            comm_sql.Append(",");
            comm_sql.Append("Click");
            comm_sql.Append(",");
            comm_sql.Append("Cost");
            comm_sql.Append(",");
            comm_sql.Append("Impression");
            comm_sql.Append(",");
            comm_sql.Append("CMobile");
            comm_sql.Append(",");
            comm_sql.Append("Ctr");
            comm_sql.Append(",");
            comm_sql.Append("ReportDate");
            comm_sql.Append(",");
            comm_sql.Append("DeviceType");
            comm_sql.Append(",");
            comm_sql.Append("LastUpdateTime");
            comm_sql.Append(",");
            comm_sql.Append("AddStamp");
            comm_sql.Append(") VALUES (");
            comm_sql.Append("@Uuid");
            comm_sql.Append(",");
            comm_sql.Append("@Click");
            comm_sql.Append(",");
            comm_sql.Append("@Cost");
            comm_sql.Append(",");
            comm_sql.Append("@Impression");
            comm_sql.Append(",");
            comm_sql.Append("@CMobile");
            comm_sql.Append(",");
            comm_sql.Append("@Ctr");
            comm_sql.Append(",");
            comm_sql.Append("@ReportDate");
            comm_sql.Append(",");
            comm_sql.Append("@DeviceType");
            comm_sql.Append(",");
            comm_sql.Append("@LastUpdateTime");
            comm_sql.Append(",");
            comm_sql.Append("DATETIME('NOW', 'LOCALTIME')");
            comm_sql.Append(");");
            // As with insert, the parameter values must be supplied afterwards through
            // SetParameter(comm, model).
            var comm = new SQLiteCommand();
            comm.Connection = (SQLiteConnection)aConn;
            comm.CommandText = comm_sql.ToString();
            return comm;
        }
        /// <summary>
        /// 获取查询SQL命令字符串
        /// </summary>
        /// <param name="aConn">数据库连接对象</param>
        /// <param name="aWhere">条件列表</param>
        /// <param name="aSorts">排序规则列表</param>
        /// <param name="aGroups">分组字段列表</param>
        /// <param name="aColumns">显示列过滤列表</param>
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            var commSql = new StringBuilder();
            var pm = new List<SQLiteParameter>();
            commSql.Append("SELECT ");
            // A null or empty column list selects every column of the report table, which is also
            // what a GetColumns call with no names leads to.
            if (aColumns == null || aColumns.Length == 0)
            {
                commSql.Append(JW_MobileShortSublinksRpt.TableName + ".* ");
            }
            else
            {
                // Each column is written with a trailing comma and is qualified by its table when
                // one is set. For example, columns (table T, Click) and (no table, Cost) give
                // 'T.Click,Cost,' before trimming.
                foreach (var col in aColumns)
                {
                    if (string.IsNullOrEmpty(col.TableName))
                        commSql.Append(col.ColumnName + ",");
                    else
                        commSql.Append(col.TableName + "." + col.ColumnName + ",");
                }
                // The loop ran at least once on this branch, so the character removed here is
                // always the last comma.
                commSql.Remove(commSql.Length - 1, 1);
            }
            commSql.Append(" FROM " + JW_MobileShortSublinksRpt.TableName + " ");
            // The clauses are appended in the order SQL requires: WHERE, then GROUP BY, then ORDER
            // BY, with every condition parameter gathered into pm.
            SqlClauseBuilder.AppendWhere(commSql, aWhere, pm);
            SqlClauseBuilder.AppendGroupBy(commSql, aGroups);
            SqlClauseBuilder.AppendOrderBy(commSql, aSorts);
            commSql.Append(";");
            var comm = new SQLiteCommand();
            comm.Connection = (SQLiteConnection)aConn;
            comm.CommandText = commSql.ToString();
            comm.Parameters.AddRange(pm.ToArray());
            return comm;
        }
        /// <summary>
        /// 获取修改SQL命令字符串
        /// </summary>
        /// <param name="aConn">数据库连接对象</param>
        /// <param name="aWhere">条件列表</param>
        /// <param name="aColumns">修改列名列表</param>
        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {
            // With no columns to set there is no valid UPDATE, so a command whose text is only ';'
            // is returned instead, and it changes nothing when run.
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = ";" };
            }
            var commSql = new StringBuilder();
            var pm = new List<SQLiteParameter>();
            commSql.Append("UPDATE " + JW_MobileShortSublinksRpt.TableName + " SET ");
            // Each column gets a placeholder of the same name, e.g. {Click, Cost} gives 'SET
            // Click=@Click,Cost=@Cost'. The values are not added here; they come from
            // SetParameter(comm, model, columns) called with the same list. Column names are
            // written into the SQL text exactly as given.
            foreach (var col in aColumns)
            {
                commSql.Append(col + "=@" + col + ",");
            }
            // Removes the comma left after the last column; the empty case has already returned.
            commSql.Remove(commSql.Length - 1, 1);
            SqlClauseBuilder.AppendWhere(commSql, aWhere, pm);
            commSql.Append(";");
            var comm = new SQLiteCommand();
            comm.Connection = (SQLiteConnection)aConn;
            comm.CommandText = commSql.ToString();
            comm.Parameters.AddRange(pm.ToArray());
            return comm;
        }
        /// <summary>
        /// 获取修改SQL命令字符串
        /// </summary>
        /// <param name="aConn">数据库连接对象</param>
        /// <param name="aUuid">Uuid</param>
        /// <param name="aColumns">修改列名列表</param>
        public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns)
        {
            // Same empty-list guard as the condition-based overload: a bare ';' command is
            // returned.
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = ";" };
            }
            var commSql = new StringBuilder();
            var pm = new List<SQLiteParameter>();
            commSql.Append("UPDATE " + JW_MobileShortSublinksRpt.TableName + " SET ");
            foreach (var col in aColumns)
            {
                commSql.Append(col + "=@" + col + ",");
            }
            commSql.Remove(commSql.Length - 1, 1);
            // For {Click, Cost} the text becomes 'UPDATE <table> SET Click=@Click,Cost=@Cost WHERE
            // Uuid=@Uuid;'. Only @Uuid is bound here, from aUuid.
            commSql.Append(" WHERE ");
            commSql.Append("Uuid=@Uuid");
            commSql.Append(";");
            pm.Add(new SQLiteParameter() { ParameterName = "@Uuid", Value = aUuid });
            var comm = new SQLiteCommand();
            comm.Connection = (SQLiteConnection)aConn;
            comm.CommandText = commSql.ToString();
            comm.Parameters.AddRange(pm.ToArray());
            return comm;
        }
        /// <summary>
        /// 获取某列最大值
        /// </summary>
        /// <param name="aConn">数据库连接对象</param>
        /// <param name="aColumn">列名</param>
        public long GetMax(DbConnection aConn, string aColumn)
        {
            // Both the column name and the table name are formatted into the statement text, so
            // aColumn must be a real column name. The single scalar result is converted by
            // MyConvert.ToLong.
            string sql = string.Format(@"SELECT MAX({0}) FROM {1};", aColumn, _tableName);
            return MyConvert.ToLong(ExecuteScalar(aConn, sql));
        }
        #endregion

        #region 一些便捷方法
        #region 获取条件
        /// <summary>
        /// 获取条件[equal]
        /// </summary>
        /// <param name="aConnectionSign">条件连接符,一般填And,表示与连接,第一个条件可填And</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aValue">值</param>
        public SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            // Every condition helper delegates to the base GetWhere with this table's name, a
            // search sign and a value. The connection sign decides how the condition joins the one
            // before it.
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.Equal, aValue);
        }
        /// <summary>
        /// 获取条件[notEqual]
        /// </summary>
        /// <param name="aConnectionSign">条件连接符,一般填And,表示与连接,第一个条件可填And</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aValue">值</param>
        public SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.UnEqual, aValue);
        }
        /// <summary>
        /// 获取条件[betweenAnd]用于某值在两值之间,左右均包含
        /// </summary>
        /// <param name="aConnectionSign">条件连接符,一般填And,表示与连接,第一个条件可填And</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aLeft">左值</param>
        /// <param name="aRight">右值</param>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, long aLeft, long aRight)
        {
            // The two bounds are packed into a two-element array, left at index 0 and right at
            // index 1. The other numeric and string overloads below use the same layout.
            var value = new long[] { aLeft, aRight };
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, value);
        }
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, string aLeft, string aRight)
        {
            var value = new string[] { aLeft, aRight };
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, value);
        }
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, int aLeft, int aRight)
        {
            var value = new int[] { aLeft, aRight };
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, value);
        }
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, double aLeft, double aRight)
        {
            var value = new double[] { aLeft, aRight };
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, value);
        }
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, DateTime aLeft, DateTime aRight)
        {
            // DateTime bounds are turned into strings before they are passed on. The left bound
            // goes through SqlClauseBuilder.FormatDate and the right bound through FormatDateTime.
            var value = new string[] { SqlClauseBuilder.FormatDate(aLeft), SqlClauseBuilder.FormatDateTime(aRight) };
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, value);
        }
        /// <summary>
        /// 获取条件[In]
        /// </summary>
        /// <param name="aConnectionSign">条件连接符,一般填And,表示与连接,第一个条件可填And</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aValue">值</param>
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            // ToArray is called on aValue, so the list must not be null. Its items are copied into
            // an array for the Contain sign; the int and string overloads do the same.
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray());
        }
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray());
        }
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray());
        }
        /// <summary>
        /// 获取条件[NotIn]
        /// </summary>
        /// <param name="aConnectionSign">条件连接符,一般填And,表示与连接,第一个条件可填And</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aValue">值</param>
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            // Same array copy as the Contain overloads, passed with the NotContain sign instead,
            // so aValue must not be null here either.
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray());
        }
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray());
        }
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray());
        }
        /// <summary>
        /// 获取条件[NotContain]
        /// </summary>
        /// <param name="aConnectionSign">条件连接符,一般填And,表示与连接,第一个条件可填And</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aTag">替换字符串</param>
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
        {
            // This overload passes no value. The text in aTag and a false flag go to GetWhere in
            // place of a list.
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, null, false, aTag);
        }
        /// <summary>
        /// 获取自定义条件
        /// </summary>
        /// <param name="aConnectionSign">条件连接符,一般填And,表示与连接,第一个条件可填And</param>
        /// <param name="aTag">替换字符串</param>
        public SqlWhere GetWhereCustom(ESqlConnectionSign aConnectionSign, string aTag)
        {
            // The column name is empty because a Custom condition is carried by aTag rather than
            // by a column.
            return GetWhere(_tableName, "", aConnectionSign, ESqlSearchSign.Custom, null, false, aTag);
        }
        /// <summary>
        /// 获取条件[Like]
        /// </summary>
        /// <param name="aConnectionSign">条件连接符,一般填And,表示与连接,第一个条件可填And</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aValue">值</param>
        public SqlWhere GetWhereLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {
            // The value is trimmed and wrapped in percent signs, so ' abc ' becomes '%abc%' and
            // matches any value containing abc anywhere. A null aValue throws on Trim, and % or _
            // inside aValue still act as LIKE wildcards.
            var value = "%" + aValue.Trim() + "%";
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.Like, value);
        }
        /// <summary>
        /// 获取条件[Not Exists]
        /// </summary>
        /// <param name="aConnectionSign">条件连接符,一般填And,表示与连接,第一个条件可填And</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aTag">替换字符串</param>
        public SqlWhere GetWhereNotExists(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
        {
            // Like the aTag form of NotContain, this passes no value and hands aTag and a false
            // flag to GetWhere.
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.NotExists, null, false, aTag);
        }
        /// <summary>
        /// 获取条件[NotLike]
        /// </summary>
        /// <param name="aConnectionSign">条件连接符,一般填And,表示与连接,第一个条件可填And</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aValue">值</param>
        public SqlWhere GetWhereNotLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {
            // Same trimming and wrapping as GetWhereLike, so with the NotLike sign this excludes
            // values that contain the trimmed text.
            var value = "%" + aValue.Trim() + "%";
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.NotLike, value);
        }
        #endregion 获取条件
        #region 获取排序
        /// <summary>
        /// 获取排序方法
        /// </summary>
        /// <param name="aColumnName">列名</param>
        /// <param name="aOrder">排序方向(正序倒序)</param>
        public SqlSort GetSort(string aColumnName, ESqlOrder aOrder)
        {
            // Delegates to the base factory with this table's name; the result goes in the aSorts
            // list of the select builders.
            return GetSort(_tableName, aColumnName, aOrder);
        }
        #endregion 获取排序
        #region 获取分组
        /// <summary>
        /// 获取分组方法
        /// </summary>
        /// <param name="aColumnName">列名</param>
        public SqlGroup GetGroup(string aColumnName)
        {
            // Delegates to the base factory with this table's name; the result goes in the aGroups
            // list of GetSelectCommand.
            return GetGroup(_tableName, aColumnName);
        }
        #endregion 获取分组
        #region 获取显示列
        public SqlColumn[] GetColumns(params string[] aColumnName)
        {
            // Returns null for no names, and GetSelectCommand reads that as selecting every
            // column.
            if (aColumnName == null || aColumnName.Length == 0)
                return null;
            var cols = new List<SqlColumn>();
            foreach (var col in aColumnName)
            {
                // Each name becomes a column tied to this table, kept in the given order with
                // duplicates included.
                SqlColumn c = GetColumn(_tableName, col);
                cols.Add(c);
            }
            return cols.ToArray();
        }
        #endregion 获取显示列
        #region 给参数赋值
        /// <summary>
        /// 给参数赋值
        /// </summary>
        /// <param name="aComm">命令对象</param>
        /// <param name="aData">赋值对象</param>
        public void SetParameter(DbCommand aComm, JW_MobileShortSublinksRpt aData)
        {
            // Fills the nine placeholders used by GetInsertCommand and GetReplaceCommand, taking
            // @Uuid from SqlGetID. AddStamp has no parameter because the SQL computes it.
            base.SetParameter(aComm, "@Uuid", aData.SqlGetID());
            base.SetParameter(aComm, "@Click", aData.SqlGetClick());
            base.SetParameter(aComm, "@Cost", aData.SqlGetCost());
            base.SetParameter(aComm, "@Impression", aData.SqlGetImpression());
            base.SetParameter(aComm, "@CMobile", aData.SqlGetCMobile());
            base.SetParameter(aComm, "@Ctr", aData.SqlGetCtr());
            base.SetParameter(aComm, "@ReportDate", aData.SqlGetReportDate());
            base.SetParameter(aComm, "@DeviceType", aData.SqlGetDeviceType());
            base.SetParameter(aComm, "@LastUpdateTime", aData.SqlGetLastUpdateTime());
        }
        /// <summary>
        /// 给参数赋值
        /// </summary>
        /// <param name="aComm">命令对象</param>
        /// <param name="aModel">赋值对象</param>
        /// <param name="aColumns">列名</param>
        public void SetParameter(DbCommand aComm, JW_MobileShortSublinksRpt aModel, params string[] aColumns)
        {
            // Only the named columns get values, matching the placeholders GetUpdateCommand writes
            // for the same list. Names are matched exactly and case-sensitively, and unknown names
            // fall to the default branch and are skipped. A null aColumns throws in the foreach.
            foreach (var col in aColumns)
            {
                switch (col)
                {
                    case "Uuid":
                        base.SetParameter(aComm, "@Uuid", aModel.SqlGetID());
                        break;
                    case "Click":
                        base.SetParameter(aComm, "@Click", aModel.SqlGetClick());
                        break;
                    case "Cost":
                        base.SetParameter(aComm, "@Cost", aModel.SqlGetCost());
                        break;
                    case "Impression":
                        base.SetParameter(aComm, "@Impression", aModel.SqlGetImpression());
                        break;
                    case "CMobile":
                        base.SetParameter(aComm, "@CMobile", aModel.SqlGetCMobile());
                        break;
                    case "Ctr":
                        base.SetParameter(aComm, "@Ctr", aModel.SqlGetCtr());
                        break;
                    case "ReportDate":
                        base.SetParameter(aComm, "@ReportDate", aModel.SqlGetReportDate());
                        break;
                    case "DeviceType":
                        base.SetParameter(aComm, "@DeviceType", aModel.SqlGetDeviceType());
                        break;
                    case "LastUpdateTime":
                        base.SetParameter(aComm, "@LastUpdateTime", aModel.SqlGetLastUpdateTime());
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion 给参数赋值
        #endregion 一些便捷方法
        /// <summary>
        /// 获取查询SQL命令字符串
        /// </summary>
        /// <param name="aConn">数据库连接对象</param>
        /// <param name="aStartDate">开始时间</param>
        /// <param name="aEndDate">结束时间</param>
        /// <param name="aWhere">条件列表</param>
        /// <param name="aSorts">排序规则列表</param>
        /// <param name="aGroups">分组字段列表</param>
        /// <param name="aColumns">显示列过滤列表</param>
        public DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            var pm = new List<SQLiteParameter>();
            var commSql = new StringBuilder();
            commSql.Append("SELECT ");

            // The three SUM expressions are kept as strings so the derived ratios below can reuse
            // them.
            string clickSubQLsSql = $"SUM({JW_MobileShortSublinksRpt.TableName}.Click)";
            string costSubQLsSql = $"SUM({JW_MobileShortSublinksRpt.TableName}.Cost)";
            string impressionSubQLsSql = $"SUM({JW_MobileShortSublinksRpt.TableName}.Impression)";
            commSql.Append(clickSubQLsSql + " AS SublinksTotal");
            commSql.Append(",");
            commSql.Append(costSubQLsSql + " AS CostReality");
            commSql.Append(",");
            commSql.Append(impressionSubQLsSql + " AS ImpressionTotal");
            commSql.Append(",");
            // Click-through rate: total clicks times MyTools.CtrMultiples, times 1.0 so SQLite
            // divides in floating point, over total impressions. Taking CtrMultiples as 100 for
            // the example, 3 clicks and 200 impressions give 300.0 / 200 = 1.5. When impressions
            // sum to zero, SQLite returns NULL instead of failing.
            commSql.Append(clickSubQLsSql + " * " + MyTools.CtrMultiples.ToString() + " * 1.0 / " + impressionSubQLsSql + " AS CtrReality");
            commSql.Append(",");
            // Cost per click: total cost over total clicks. When both sums are integers SQLite
            // divides as integers, so 7 / 2 gives 3, and zero clicks give NULL.
            commSql.Append(costSubQLsSql + " / " + clickSubQLsSql + " AS CpcReality");
            commSql.Append(",");
            // Uuid is selected so the outer query can join on ts.Uuid.
            commSql.Append("Uuid");
            commSql.Append(" FROM ");
            commSql.Append($"{JW_MobileShortSublinksRpt.TableName} ");
            // A separate instance is used only to build conditions through the interface; its
            // helpers use the same table name.
            IMobileShortSublinksRpt sqlWhere = new DMobileShortSublinksRpt();
            List<SqlWhere> whereConditions = new List<SqlWhere>();
            List<SqlGroup> groups = new List<SqlGroup>();
            // Dates are compared as short date strings against today's, so the time of day is
            // ignored. A start date of today selects only rows whose ReportDate equals the literal
            // 'Temp', whatever the end date is.
            if (aStartDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                var where1 = sqlWhere.GetWhereEqual(ESqlConnectionSign.And, "ReportDate", "Temp");
                whereConditions.Add(where1);
            }
            else if(aEndDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                // When the end date is today and the start is earlier, the query reads the 'Temp'
                // rows plus the stored dates from the start up to yesterday. For a start nine days
                // back, the range ends one day back.
                var where1 = sqlWhere.GetWhereEqual(ESqlConnectionSign.And, "ReportDate", "Temp");
                whereConditions.Add(where1);
                aEndDate = aEndDate.AddDays(-1);
                // The OR sign joins this range to the 'Temp' equality, so a row matches if it
                // meets either condition.
                var where2 = sqlWhere.GetWhereBetweenAnd(ESqlConnectionSign.OR, "ReportDate",aStartDate,aEndDate);
                whereConditions.Add(where2);
            }
            else
            {
                // Neither date is today, so this is a plain date range with no 'Temp' rows.
                var where1 = sqlWhere.GetWhereBetweenAnd(ESqlConnectionSign.And, "ReportDate", aStartDate, aEndDate);
                whereConditions.Add(where1);
            }          
            // Grouping by the report table's Uuid gives one row of sums per Uuid.
            SqlGroup group1 = new SqlGroup()
            {
                ColumnName = "Uuid",
                TableName = JW_MobileShortSublinksRpt.TableName,
            };
            groups.Add(group1);
            // The date-condition parameters go into pm first. The caller's conditions added later
            // share the same list, so one command carries both sets.
            SqlClauseBuilder.AppendWhere(commSql, whereConditions, pm);
            SqlClauseBuilder.AppendGroupBy(commSql, groups);

            var tsql = new StringBuilder();
            tsql.Append("SELECT ");
            // The outer query returns every sublinks column plus the five aggregates of the
            // matching ts row. The inner join leaves out sublinks that have no report rows in the
            // chosen dates.
            tsql.Append($"{JW_MobileShortSublinks.TableName}.*");
            tsql.Append(",");
            tsql.Append("ts.SublinksTotal");
            tsql.Append(",");
            tsql.Append("ts.CostReality");
            tsql.Append(",");
            tsql.Append("ts.ImpressionTotal");
            tsql.Append(",");
            tsql.Append("ts.CtrReality");
            tsql.Append(",");
            tsql.Append("ts.CpcReality");
            tsql.Append($" FROM {JW_MobileShortSublinks.TableName} ");
            tsql.Append($" INNER JOIN ( {commSql.ToString()} )");
            tsql.Append($" AS ts ON {JW_MobileShortSublinks.TableName}.Uuid = ts.Uuid");
            // The caller's conditions filter the joined outer rows, not the rows that are summed.
            SqlClauseBuilder.AppendWhere(tsql, aWhere, pm);
            List<SqlGroup> groups1 = new List<SqlGroup>();
            // The outer result is grouped by the sublinks table's Uuid, and the caller's sort is
            // then applied to it.
            SqlGroup group2 = new SqlGroup()
            {
                ColumnName = "Uuid",
                TableName = JW_MobileShortSublinks.TableName,
            };
            groups1.Add(group2);
            SqlClauseBuilder.AppendGroupBy(tsql, groups1);
            SqlClauseBuilder.AppendOrderBy(tsql, aSorts);
            tsql.Append(";");
            // ChangedParameter runs over the full list after both WHERE clauses are built, so it
            // sees the parameters of the inner and outer conditions together.
            DataReaderManager.ChangedParameter(pm);
            var comm = new SQLiteCommand();
            comm.Connection = (SQLiteConnection)aConn;
            comm.CommandText = tsql.ToString();
            comm.Parameters.AddRange(pm.ToArray());
            return comm;
        }
    }
}
