/*
 * Builds SQLite commands for the report table named by JW_ListsRpt.TableName: delete, insert,
 * replace, select and update text, plus helpers that wrap the inherited GetWhere, GetSort,
 * GetGroup and GetColumn with that table name. Where, sort and group objects made by the helpers
 * are fed back into the command builders, which turn them into clauses through SqlClauseBuilder
 * and attach the collected where parameters to the command. Insert and replace commands carry only
 * placeholders, so a caller builds one and then binds a row's values with SetParameter before
 * running it. GetSelectFullCommand nests a per-uuid aggregate of clicks, cost and impressions
 * inside a join with the JW_Lists table.
 */
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.DalSQLite.Basic;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SQLite;
using System.Data.Common;
using Editor.DalSQLite.Manager;
using Pro.Common;
using Sql;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// ListsRpt --- 增删改查
    /// </summary>
    public class DListsRpt : DBasic, IListsRpt
    {
        /// <summary>
        /// Set once in the constructor from JW_ListsRpt.TableName; the helper methods pass it so
        /// each condition, sort, group and column they build names this table, while the command
        /// builders read JW_ListsRpt.TableName directly.
        /// </summary>
        private readonly string TABLE_NAME;

        /// <summary>
        /// 增删改查
        /// </summary>
        public DListsRpt()
        {
            TABLE_NAME = JW_ListsRpt.TableName;
        }

        #region 用 SQL 生成 DbCommand

        /// <summary>
        /// 生成: Delete DbCommand
        /// </summary>
        /// <param name="aConn">db连接</param>
        /// <param name="aWhere">查询条件</param>
        /// <returns>创建的 DbCommand</returns>
        public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            var strCom = new StringBuilder();
            strCom.Append("DELETE FROM " + JW_ListsRpt.TableName + " ");

            List<SQLiteParameter> ListParams = new List<SQLiteParameter>();
            // AppendWhere writes its own " WHERE ", and nothing for an empty aWhere, so an empty
            // aWhere leaves the whole table at stake.
            SqlClauseBuilder.AppendWhere(strCom, aWhere, ListParams);

            strCom.Append(";");

            DbCommand comm = new SQLiteCommand();
            comm.Connection = aConn;
            comm.CommandText = strCom.ToString();
            // The parameters gathered by AppendWhere go onto the same command, so the placeholders
            // in the where text and their values travel together.
            comm.Parameters.AddRange(ListParams.ToArray());
            return comm;
        }

        /// <summary>
        /// 生成: Delete DbCommand
        /// </summary>
        /// <param name="aConn">db连接</param>
        /// <param name="aUuid">UUID</param>
        /// <returns>创建的 DbCommand</returns>
        public DbCommand GetDeleteCommand(DbConnection aConn, long aUuid)
        {
            var strCom = new StringBuilder();
            // Unlike the list overload, this form always has a WHERE clause and removes only rows
            // whose uuid equals aUuid.
            strCom.Append("DELETE FROM " + JW_ListsRpt.TableName + " WHERE ");

            List<SQLiteParameter> ListParams = new List<SQLiteParameter>();
            strCom.Append("uuid=@uuid ");

            strCom.Append(";");
            ListParams.Add(new SQLiteParameter() { ParameterName = "uuid", Value = aUuid });

            DbCommand comm = new SQLiteCommand();
            comm.Connection = aConn;
            comm.CommandText = strCom.ToString();
            comm.Parameters.AddRange(ListParams.ToArray());
            return comm;
        }

        /// <summary>
        /// 生成: INSERT DbCommand
        /// </summary>
        /// <param name="aConn">db连接</param>
        /// <returns>创建的 DbCommand</returns>
        public DbCommand GetInsertCommand(DbConnection aConn)
        {
            var strCom = new StringBuilder();
            // The column list and the placeholder list must keep the same order and count; a new
            // column has to be added in both lists here, in GetReplaceCommand and in both
            // SetParameter methods.
            strCom.Append("INSERT INTO " + JW_ListsRpt.TableName + " (");
            strCom.Append("uuid,");
            strCom.Append("click,");
            strCom.Append("cost,");
            strCom.Append("impression,");
            strCom.Append("cpc,");
            strCom.Append("ctr,");
            strCom.Append("report_date,");
            strCom.Append("device_type,");
            strCom.Append("last_update_time)");

            strCom.Append(" VALUES ");
            strCom.Append("(");
            strCom.Append("@uuid,");
            strCom.Append("@click,");
            strCom.Append("@cost,");
            strCom.Append("@impression,");
            strCom.Append("@cpc,");
            strCom.Append("@ctr,");
            strCom.Append("@report_date,");
            strCom.Append("@device_type,");
            strCom.Append("@last_update_time" + ")");
            strCom.Append(";");

            // No parameters are attached here: the caller binds values afterwards, for example
            // with SetParameter(comm, data), whose names are these nine placeholders without the
            // @.
            DbCommand comm = new SQLiteCommand();

            comm.Connection = aConn;
            comm.CommandText = strCom.ToString();

            return comm;
        }

        /// <summary>
        /// 生成: REPLACE DbCommand
        /// </summary>
        /// <param name="aConn">db连接</param>
        /// <returns>创建的 DbCommand</returns>
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            var strCom = new StringBuilder();
            // Same text as the insert but with REPLACE INTO, which in SQLite deletes a row that
            // conflicts on a primary or unique key and then inserts, so a repeated key overwrites
            // the old row instead of failing.
            strCom.Append("REPLACE INTO " + JW_ListsRpt.TableName + " (");
            strCom.Append("uuid,");
            strCom.Append("click,");
            strCom.Append("cost,");
            strCom.Append("impression,");
            strCom.Append("cpc,");
            strCom.Append("ctr,");
            strCom.Append("report_date,");
            strCom.Append("device_type,");
            strCom.Append("last_update_time)");

            strCom.Append(" VALUES ");
            strCom.Append("(");
            strCom.Append("@uuid,");
            strCom.Append("@click,");
            strCom.Append("@cost,");
            strCom.Append("@impression,");
            strCom.Append("@cpc,");
            strCom.Append("@ctr,");
            strCom.Append("@report_date,");
            strCom.Append("@device_type,");
            strCom.Append("@last_update_time" + ")");
            strCom.Append(";");

            DbCommand comm = new SQLiteCommand();

            comm.Connection = aConn;
            comm.CommandText = strCom.ToString();

            return comm;
        }

        /// <summary>
        /// 生成: Select SQLiteCommand
        /// </summary>
        /// <param name="aConn">db连接</param>
        /// <param name="aWhere">查询条件</param>
        /// <param name="aSorts">排序</param>
        /// <param name="aGroups">分组</param>
        /// <returns>创建的 SQLiteCommand</returns>
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            var strCom = new StringBuilder();
            List<SQLiteParameter> ListParams = new List<SQLiteParameter>();

            strCom.Append("SELECT ");

            // With no column list the select returns every column of the table; GetColumns returns
            // null for an empty name list, which lands in this branch.
            if (aColumns == null || aColumns.Length == 0)
            {
                strCom.Append(JW_ListsRpt.TableName + ".* ");
            }
            else
            {
                foreach (SqlColumn column in aColumns)
                {
                    // A column without a table name is written bare, otherwise qualified: ("",
                    // "click") and (table, "cost") give "click,table.cost," before the last comma
                    // is removed.
                    if (string.IsNullOrEmpty(column.TableName))
                    {
                        strCom.Append(column.ColumnName + ",");
                    }
                    else
                    {
                        strCom.Append(column.TableName + "." + column.ColumnName + ",");
                    }
                }
                // The list is non-empty in this branch, so there is always a trailing comma to
                // drop.
                strCom.Remove(strCom.Length - 1, 1);
            }
            // FROM always names only this table, so any qualified column above must resolve inside
            // this single-table query.
            strCom.Append(" FROM " + JW_ListsRpt.TableName + " ");

            SqlClauseBuilder.AppendWhere(strCom, aWhere, ListParams);

            // GROUP BY is appended before ORDER BY, the order SQL requires.
            SqlClauseBuilder.AppendGroupBy(strCom, aGroups);

            SqlClauseBuilder.AppendOrderBy(strCom, aSorts);

            strCom.Append(";");

            DbCommand comm = new SQLiteCommand();

            comm.Connection = aConn;
            comm.CommandText = strCom.ToString();
            comm.Parameters.AddRange(ListParams.ToArray());

            return comm;
        }

        /// <summary>
        /// 生成: Update SQLiteCommand
        /// </summary>
        /// <param name="aConn">db连接</param>
        /// <param name="aWhere">查询条件</param>
        /// <param name="aColumns">列信息</param>
        /// <returns>创建的 SQLiteCommand</returns>
        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {
            // An empty column list yields a command whose text is only ";", so running it changes
            // nothing; this path casts aConn to SQLiteConnection, so it needs a SQLite connection
            // or null.
            if (aColumns == null || aColumns.Length == 0) return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = ";" };
            var strCom = new StringBuilder();
            List<SQLiteParameter> ListParams = new List<SQLiteParameter>();
            strCom.Append("UPDATE " + JW_ListsRpt.TableName + " SET ");
            foreach (string strCol in aColumns)
            {
                // Each placeholder gets an extra underscore: columns click and cost give "click=
                // @_click,cost= @_cost" once the final comma is removed, so their values must be
                // bound under the underscore names.
                strCom.Append(strCol + "= @_" + strCol + ",");
            }
            strCom.Remove(strCom.Length - 1, 1);
            // The where clause follows the SET list directly; an empty aWhere adds nothing, so the
            // update then reaches every row.
            SqlClauseBuilder.AppendWhere(strCom, aWhere, ListParams);
            strCom.Append(";");

            DbCommand comm = new SQLiteCommand();
            comm.Connection = aConn;
            comm.CommandText = strCom.ToString();
            comm.Parameters.AddRange(ListParams.ToArray());
            return comm;
        }

        /// <summary>
        /// 生成: Update SQLiteCommand
        /// </summary>
        /// <param name="aConn">db连接</param>
        /// <param name="aUuid">UUID</param>
        /// <param name="aColumns">列信息</param>
        /// <returns>创建的 SQLiteCommand</returns>
        public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns)
        {
            // Same early exit as the where overload: no columns means a command of just ";".
            if (aColumns == null || aColumns.Length == 0) return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = ";" };
            var strCom = new StringBuilder();
            List<SQLiteParameter> ListParams = new List<SQLiteParameter>();
            strCom.Append("UPDATE " + JW_ListsRpt.TableName + " SET ");
            foreach (string strCol in aColumns)
            {
                strCom.Append(strCol + "= @_" + strCol + ",");
            }
            strCom.Remove(strCom.Length - 1, 1);
            strCom.Append(" WHERE ");

            // The underscore on the SET placeholders keeps them apart from @uuid, so updating the
            // uuid column itself uses @_uuid for the new value and @uuid for the row to match.
            strCom.Append("uuid=@uuid ");
            strCom.Append(";");
            ListParams.Add(new SQLiteParameter() { ParameterName = "uuid", Value = aUuid });

            DbCommand comm = new SQLiteCommand();
            comm.Connection = aConn;
            comm.CommandText = strCom.ToString();
            comm.Parameters.AddRange(ListParams.ToArray());
            return comm;
        }
        #endregion

        #region 辅助方法

        /// <summary>
        /// 查询指定列最大值
        /// </summary>
        /// <param name="aConn">数据库链接</param>
        /// <param name="aColumn">列名</param>
        /// <returns>最大值</returns>
        public long GetMax(DbConnection aConn, string aColumn)
        {
            // The column name goes into the SQL text as is, not as a parameter, so aColumn must be
            // a plain column name of this table; the scalar result is turned into a long by
            // MyConvert.ToLong.
            string strCom = string.Format("SELECT max({0}) FROM {1} ", aColumn, TABLE_NAME);
            return MyConvert.ToLong(ExecuteScalar(aConn, strCom));
        }

        /// <summary>
        /// 生成检索条件[等于]
        /// </summary>
        /// <param name="aConnectionSign">连接词</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aValue">数值</param>
        /// <returns>SqlWhere</returns>
        public SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            // Each where helper passes TABLE_NAME and a search sign to the inherited GetWhere; the
            // connection sign states how the condition joins the conditions before it.
            return GetWhere(TABLE_NAME, aColumnName, aConnectionSign, ESqlSearchSign.Equal, aValue);
        }

        /// <summary>
        /// 生成检索条件[不等于]
        /// </summary>
        /// <param name="aConnectionSign">连接词</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aValue">数值</param>
        /// <returns>SqlWhere</returns>
        public SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            return GetWhere(TABLE_NAME, aColumnName, aConnectionSign, ESqlSearchSign.UnEqual, aValue);
        }

        /// <summary>
        /// 生成检索条件[某个范围]
        /// </summary>
        /// <param name="aConnectionSign">连接词</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aLeft">数值</param>
        /// <param name="aRight">数值</param>
        /// <returns>SqlWhere</returns>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, long aLeft, long aRight)
        {
            // Both bounds travel as one two-element array, lower first: 5 and 10 give {5, 10}.
            long[] aValue = { aLeft, aRight };
            return GetWhere(TABLE_NAME, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, aValue);
        }

        /// <summary>
        /// 生成检索条件[某个范围]
        /// </summary>
        /// <param name="aConnectionSign">连接词</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aLeft">数值</param>
        /// <param name="aRight">数值</param>
        /// <returns>SqlWhere</returns>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, string aLeft, string aRight)
        {
            string[] aValue = { aLeft, aRight };
            return GetWhere(TABLE_NAME, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, aValue);
        }

        /// <summary>
        /// 生成检索条件[某个范围]
        /// </summary>
        /// <param name="aConnectionSign">连接词</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aLeft">数值</param>
        /// <param name="aRight">数值</param>
        /// <returns>SqlWhere</returns>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, int aLeft, int aRight)
        {
            int[] aValue = { aLeft, aRight };
            return GetWhere(TABLE_NAME, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, aValue);
        }

        /// <summary>
        /// 生成检索条件[某个范围]
        /// </summary>
        /// <param name="aConnectionSign">连接词</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aLeft">数值</param>
        /// <param name="aRight">数值</param>
        /// <returns>SqlWhere</returns>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, double aLeft, double aRight)
        {
            double[] aValue = { aLeft, aRight };
            return GetWhere(TABLE_NAME, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, aValue);
        }

        /// <summary>
        /// 生成检索条件[某个范围]
        /// </summary>
        /// <param name="aConnectionSign">连接词</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aLeft">数值</param>
        /// <param name="aRight">数值</param>
        /// <returns>SqlWhere</returns>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, DateTime aLeft, DateTime aRight)
        {
            // The lower bound is formatted with FormatDate and the upper with FormatDateTime, so
            // both become strings before being packed as {left, right}.
            string[] aValue = { SqlClauseBuilder.FormatDate(aLeft), SqlClauseBuilder.FormatDateTime(aRight) };
            return GetWhere(TABLE_NAME, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, aValue);
        }

        /// <summary>
        /// 生成检索条件[包含所列指定的值]
        /// </summary>
        /// <param name="aConnectionSign">连接词</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aValue">数值</param>
        /// <returns>SqlWhere</returns>
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            // The list is copied to an array, so a null list throws NullReferenceException here;
            // the same holds for every list overload below.
            return GetWhere(TABLE_NAME, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray());
        }

        /// <summary>
        /// 生成检索条件[包含所列指定的值]
        /// </summary>
        /// <param name="aConnectionSign">连接词</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aValue">数值</param>
        /// <returns>SqlWhere</returns>
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            return GetWhere(TABLE_NAME, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray());
        }

        /// <summary>
        /// 生成检索条件[包含所列指定的值]
        /// </summary>
        /// <param name="aConnectionSign">连接词</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aValue">数值</param>
        /// <returns>SqlWhere</returns>
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            return GetWhere(TABLE_NAME, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray());
        }

        /// <summary>
        /// 生成检索条件[不包含所列指定的值]
        /// </summary>
        /// <param name="aConnectionSign">连接词</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aValue">数值</param>
        /// <returns>SqlWhere</returns>
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            return GetWhere(TABLE_NAME, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray());
        }

        /// <summary>
        /// 生成检索条件[不包含所列指定的值]
        /// </summary>
        /// <param name="aConnectionSign">连接词</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aValue">数值</param>
        /// <returns>SqlWhere</returns>
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            return GetWhere(TABLE_NAME, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray());
        }

        /// <summary>
        /// 生成检索条件[不包含所列指定的值]
        /// </summary>
        /// <param name="aConnectionSign">连接词</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aValue">数值</param>
        /// <returns>SqlWhere</returns>
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            return GetWhere(TABLE_NAME, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray());
        }

        /// <summary>
        /// 生成检索条件[不包含所列指定的值]
        /// </summary>
        /// <param name="aConnectionSign">连接词</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aTag">自定义条件的SQL语句</param>
        /// <returns>SqlWhere</returns>
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
        {
            // This overload passes no value, false and the caller's SQL fragment aTag, so the
            // excluded set comes from that fragment instead of a list.
            return GetWhere(TABLE_NAME, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, null, false, aTag);
        }

        /// <summary>
        /// 生成自定义检索条件
        /// </summary>
        /// <param name="aConnectionSign">连接词</param>
        /// <param name="aTag">自定义条件的SQL语句</param>
        /// <returns>SqlWhere</returns>
        public SqlWhere GetWhereCustom(ESqlConnectionSign aConnectionSign, string aTag)
        {
            // The column name is empty because the whole condition is the SQL text in aTag.
            return GetWhere(TABLE_NAME, "", aConnectionSign, ESqlSearchSign.Custom, null, false, aTag);
        }

        /// <summary>
        /// 模糊查询
        /// </summary>
        /// <param name="aConnectionSign">连接词</param>
        /// <returns>SqlWhere</returns>
        public SqlWhere GetWhereLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {
            // The value is trimmed and wrapped in % on both sides, so " abc " becomes "%abc%" and
            // matches abc anywhere in the column; a null aValue throws at Trim.
            string strValue = "%" + aValue.Trim() + "%";
            return GetWhere(TABLE_NAME, aColumnName, aConnectionSign, ESqlSearchSign.Like, strValue);
        }

        /// <summary>
        /// 某条件不存在
        /// </summary>
        public SqlWhere GetWhereNotExists(ESqlConnectionSign aConnectionSign, string aColumnName,string aTag)
        {
            // Passes aTag as the SQL fragment with no value, like the fragment overload of
            // GetWhereNotContain.
            return GetWhere(TABLE_NAME, aColumnName, aConnectionSign, ESqlSearchSign.NotExists, null, false, aTag);
        }

        /// <summary>
        /// 模糊查询
        /// </summary>
        /// <param name="aConnectionSign">连接词</param>
        /// <returns>SqlWhere</returns>
        public SqlWhere GetWhereNotLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {
            // Same trimming and % wrapping as GetWhereLike, but with the NotLike sign.
            string strValue = "%" + aValue.Trim() + "%";
            return GetWhere(TABLE_NAME, aColumnName, aConnectionSign, ESqlSearchSign.NotLike, strValue);
        }

        /// <summary>
        /// 生成排序条件
        /// </summary>
        /// <param name="aColumnName">列名</param>
        /// <param name="aOrder">升降序</param>
        /// <returns>SqlSort</returns>
        public SqlSort GetSort(string aColumnName, ESqlOrder aOrder)
        {
            // Fills in TABLE_NAME so callers give only the column and the direction.
            return GetSort(TABLE_NAME, aColumnName, aOrder);
        }

        /// <summary>
        /// 生成分组条件
        /// </summary>
        public SqlGroup GetGroup(string aColumnName)
        {
            return GetGroup(TABLE_NAME, aColumnName);
        }

        /// <summary>
        /// 生成数据列描述
        /// </summary>
        /// <param name="aColumnName">列名</param>
        /// <returns>SqlColumn[]</returns>
        public SqlColumn[] GetColumns(params string[] aColumnName)
        {
            // Returns null rather than an empty array for no names; GetSelectCommand treats null
            // as select-all.
            if (aColumnName == null || aColumnName.Length == 0) return null;
            List<SqlColumn> result = new List<SqlColumn>();
            foreach (string item in aColumnName)
            {
                // The result keeps the order of the names given, one column per name.
                SqlColumn current = GetColumn(TABLE_NAME, item);
                result.Add(current);
            }
            return result.ToArray();
        }
        #endregion

        #region 参数设定
        /// <summary>
        /// 设置参数
        /// </summary>
        /// <param name="aComm">执行语句</param>
        /// <param name="aData">参数</param>
        public void SetParameter(DbCommand aComm, JW_ListsRpt aData)
        {
            // Binds all nine columns under the names of the INSERT and REPLACE placeholders
            // without the @, so it pairs with GetInsertCommand and GetReplaceCommand.
            SetParameter(aComm, "uuid", aData.SqlGetID());
            SetParameter(aComm, "click", aData.SqlGetClick());
            SetParameter(aComm, "cost", aData.SqlGetCost());
            SetParameter(aComm, "impression", aData.SqlGetImpression());
            SetParameter(aComm, "cpc", aData.SqlGetCpc());
            SetParameter(aComm, "ctr", aData.SqlGetCtr());
            SetParameter(aComm, "report_date", aData.SqlGetReportDate());
            SetParameter(aComm, "device_type", aData.SqlGetDeviceType());
            SetParameter(aComm, "last_update_time", aData.SqlGetLastUpdateTime());
        }

        /// <summary>
        /// 统一设置参数
        /// </summary>
        /// <param name="aComm">SQLiteCommand</param>
        /// <param name="aModel">参数</param>
        /// <param name="aColumns">列集合</param>
        public void SetParameter(DbCommand aComm, JW_ListsRpt aModel, params string[] aColumns)
        {
            // Only the listed columns are bound, in the order given; a name that matches no case
            // is skipped silently, and a null aColumns throws at the foreach.
            foreach (string item in aColumns)
            {
                switch (item)
                {
                    case "uuid":
                        SetParameter(aComm, "uuid", aModel.SqlGetID());
                        break;
                    case "click":
                        SetParameter(aComm, "click", aModel.SqlGetClick());
                        break;
                    case "cost":
                        SetParameter(aComm, "cost", aModel.SqlGetCost());
                        break;
                    case "impression":
                        SetParameter(aComm, "impression", aModel.SqlGetImpression());
                        break;
                    case "cpc":
                        SetParameter(aComm, "cpc", aModel.SqlGetCpc());
                        break;
                    case "ctr":
                        SetParameter(aComm, "ctr", aModel.SqlGetCtr());
                        break;
                    case "report_date":
                        SetParameter(aComm, "report_date", aModel.SqlGetReportDate());
                        break;
                    case "device_type":
                        SetParameter(aComm, "device_type", aModel.SqlGetDeviceType());
                        break;
                    case "last_update_time":
                        SetParameter(aComm, "last_update_time", aModel.SqlGetLastUpdateTime());
                        break;
                }
            }
        }
        /// <summary>
        /// Builds a two-level query: an inner select sums clicks, cost and impressions per uuid
        /// over a report-date window and derives ctr and cpc from those sums, and an outer select
        /// joins the totals to the JW_Lists table to add camp_type, then applies the caller's where
        /// and sort.
        /// </summary>
        public DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            List<SQLiteParameter> ListParams = new List<SQLiteParameter>();
            StringBuilder strCom = new StringBuilder();
            strCom.Append("SELECT ");
            string strCol_Click = "SUM(" + JW_ListsRpt.TableName + ".click)";
            string strCol_Cost = "SUM(" + JW_ListsRpt.TableName + ".cost)";
            string strCol_Impress = "SUM(" + JW_ListsRpt.TableName + ".impression)";
            strCom.Append(strCol_Click + " AS sum_click,");
            strCom.Append(strCol_Cost + " AS sum_cost,");
            strCom.Append(strCol_Impress + " AS sum_impression,");
            // ctr is the click sum divided by MyTools.CtrMultiples and then by the impression sum,
            // left to right; cpc is the cost sum over the click sum, so cost 100 over 50 clicks
            // gives 2, and in SQLite a zero click sum makes cpc NULL rather than an error.
            strCom.Append("(" + strCol_Click + "/" + MyTools.CtrMultiples.ToString() + "/" + strCol_Impress + ")" + " AS sum_ctr,");
            strCom.Append("(" + strCol_Cost + "/" + strCol_Click + ")" + " AS sum_cpc,");
            // uuid is the only column outside an aggregate, matching the GROUP BY uuid added
            // below, so the inner query yields one row per uuid.
            strCom.Append("uuid" + " FROM " + JW_ListsRpt.TableName + " ");
            // A fresh DListsRpt builds the date conditions; its helpers pass its own TABLE_NAME,
            // the same table as this one.
            IListsRpt dal = new DListsRpt();
            List<SqlWhere> sqlWheres = new List<SqlWhere>();
            // Dates are compared through ToShortDateString, so only the calendar day counts, not
            // the time of day. When the window starts today, only the 1900/1/1 rows are taken and
            // aEndDate plays no part.
            if (aStartDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                SqlWhere whereDT = dal.GetWhereEqual(ESqlConnectionSign.And, "report_date", "1900/1/1");
                sqlWheres.Add(whereDT);
            }
            else
            if (aEndDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                //当日数据不加入统计，当天数据都放在1900/1/1日
                SqlWhere DT = dal.GetWhereEqual(ESqlConnectionSign.And, "report_date", "1900/1/1");
                sqlWheres.Add(DT);
                // The range stops at yesterday: with a start six days ago and an end of today, the
                // query takes report_date 1900/1/1 OR the range from six days ago to yesterday.
                aEndDate = aEndDate.AddDays(-1);
                // Joined with OR so a row matches either the 1900/1/1 condition or the date range.
                SqlWhere DTee = dal.GetWhereBetweenAnd(ESqlConnectionSign.OR, "report_date", aStartDate, aEndDate);
                sqlWheres.Add(DTee);
            }
            else
            {
                // Neither end is today, so only the plain range from aStartDate to aEndDate is
                // used.
                SqlWhere DTee = dal.GetWhereBetweenAnd(ESqlConnectionSign.And, "report_date", aStartDate, aEndDate);
                sqlWheres.Add(DTee);
            }
            List<SqlGroup> sqlGroups = new List<SqlGroup>();
            SqlGroup sqlGroup = new SqlGroup()
            {
                ColumnName = "uuid",
                TableName = JW_ListsRpt.TableName,
            };
            sqlGroups.Add(sqlGroup);
            // The date conditions and the grouping go into the inner query; their parameters start
            // the shared ListParams list.
            SqlClauseBuilder.AppendWhere(strCom, sqlWheres, ListParams);
            SqlClauseBuilder.AppendGroupBy(strCom, sqlGroups);

            StringBuilder strBulid = new StringBuilder();
            strBulid.Append("SELECT ");
            strBulid.Append(JW_ListsRpt.TableName + ".*,");
            strBulid.Append(JW_Lists.TableName + ".camp_type");
            // The inner query is aliased with the report table's own name, so the outer ListsRpt.*
            // and ListsRpt.uuid refer to the per-uuid totals (sum_click, sum_cost, sum_impression,
            // sum_ctr, sum_cpc, uuid) rather than to raw rows, and the inner join keeps only uuids
            // present in both.
            strBulid.Append(" FROM " + JW_Lists.TableName + " INNER JOIN " + $"( {strCom.ToString()} ) " + JW_ListsRpt.TableName + " ON " + JW_ListsRpt.TableName + ".uuid=" + JW_Lists.TableName + ".uuid ");
            // The caller's aWhere applies to the outer, joined rows, and its parameters are added
            // to the same ListParams as the date parameters, so one command carries both sets.
            SqlClauseBuilder.AppendWhere(strBulid, aWhere, ListParams);
            List<SqlGroup> sqlGroups2 = new List<SqlGroup>();
            SqlGroup sqlGroup2 = new SqlGroup()
            {
                ColumnName = "uuid",
                TableName = JW_Lists.TableName,
            };
            sqlGroups2.Add(sqlGroup2);
            // The outer query is grouped by the JW_Lists uuid before the caller's sort is
            // appended.
            SqlClauseBuilder.AppendGroupBy(strBulid, sqlGroups2);
            SqlClauseBuilder.AppendOrderBy(strBulid, aSorts);
            strBulid.Append(";");

            // All collected parameters pass through DataReaderManager.ChangedParameter before they
            // are attached to the command.
            DataReaderManager.ChangedParameter(ListParams);
            DbCommand comm = new SQLiteCommand();
            comm.Connection = aConn;
            comm.CommandText = strBulid.ToString();
            comm.Parameters.AddRange(ListParams.ToArray());
            return comm;
        }
        #endregion
    }
}
