/*
 * Builds SQLite commands for the plan report table (delete, insert, replace, select and update),
 * and provides helpers that create where, sort, group and column descriptors bound to this table's
 * name. The command builders assemble SQL text and attach only the where parameters, then return
 * the command without running it. Insert, replace and update get no value parameters, so the
 * caller must add them with SetParameter under the same column names before executing. The
 * SqlWhere objects returned by the GetWhere helpers are the type the builders accept in their
 * where lists and pass to SqlClauseBuilder.AppendWhere. GetSelectFullCommand totals report rows
 * per ID over a date range and inner-joins those totals onto the plan table.
 */
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.DalSQLite.Manager;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using Sql;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    ///     计划转化报表(已验证)
    /// </summary>
    public class DPlanRpt : DBasic, IPlanRpt
    {
        #region 自定义变量
        /// <summary>
        /// Holds the report table name, copied from JW_PlanRpt.TableName in the constructor. GetMax
        /// and the where, sort, group and column helpers read this field, while the command
        /// builders read JW_PlanRpt.TableName directly, so both name the same table.
        /// </summary>
        private readonly string TableName;
        #endregion

        public DPlanRpt()
        {
            TableName = JW_PlanRpt.TableName;
        }

        /// <summary>
        ///     获取删除指令
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aWhere">插叙参数</param>
        /// <returns>返回数据库指令接口</returns>
        public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            // Builds DELETE FROM <table> followed by whatever AppendWhere renders from aWhere.
            // AppendWhere also fills lstSQLiteParameter, and those parameters are attached so the
            // placeholders in the text are bound. The command is returned on the caller's
            // connection without being executed.
            var sbExec = new StringBuilder();
            sbExec.Append("DELETE FROM " + JW_PlanRpt.TableName + " ");
            var lstSQLiteParameter = new List<SQLiteParameter>();
            //SqlWhere
            SqlClauseBuilder.AppendWhere(sbExec, aWhere, lstSQLiteParameter);
            sbExec.Append(";");
            DbCommand aComm = new SQLiteCommand();
            aComm.Connection = aConn;
            aComm.CommandText = sbExec.ToString();
            aComm.Parameters.AddRange(lstSQLiteParameter.ToArray()); //参数
            return aComm;
        }

        /// <summary>
        ///     获取删除指令
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aUuid">唯一标识</param>
        /// <returns>返回数据库指令接口</returns>
        public DbCommand GetDeleteCommand(DbConnection aConn, long aUuid)
        {
            // Removes a single row by key. The text is fixed as DELETE FROM <table> WHERE ID=@ID;
            // and the only parameter carries aUuid. For aUuid 42 the statement deletes the row
            // whose ID is 42, or nothing if no such row exists.
            var sbExec = new StringBuilder();
            sbExec.Append("DELETE FROM " + JW_PlanRpt.TableName + " ");
            var lstSQLiteParameter = new List<SQLiteParameter>();
            //where
            sbExec.Append(" WHERE ID=@ID");
            sbExec.Append(";");
            lstSQLiteParameter.Add(new SQLiteParameter
            {
                ParameterName = "ID",
                Value = aUuid
            });
            DbCommand aComm = new SQLiteCommand();
            aComm.Connection = aConn;
            aComm.CommandText = sbExec.ToString();
            aComm.Parameters.AddRange(lstSQLiteParameter.ToArray()); //参数
            return aComm;
        }

        /// <summary>
        ///     获取新增指令
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <returns>返回数据库指令接口</returns>
        public DbCommand GetInsertCommand(DbConnection aConn)
        {
            // The column list and the @ placeholder list must keep the same count and order. No
            // parameters are attached here, so before executing, the caller fills every
            // placeholder with SetParameter(aComm, aData), which adds one parameter per column
            // under the matching name.
            var sbExec = new StringBuilder();
            sbExec.Append("INSERT INTO " + JW_PlanRpt.TableName + "(");
            sbExec.Append("ID");
            sbExec.Append(",CLICK");
            sbExec.Append(",COST");
            sbExec.Append(",IMPRESSION");
            sbExec.Append(",CPC");
            sbExec.Append(",CTR");
            sbExec.Append(",REPORTDATE");
            sbExec.Append(",DEVICETYPE");
            sbExec.Append(",LASTUPDATETIME");
            sbExec.Append(") VALUES(");
            sbExec.Append("@ID");
            sbExec.Append(",@CLICK");
            sbExec.Append(",@COST");
            sbExec.Append(",@IMPRESSION");
            sbExec.Append(",@CPC");
            sbExec.Append(",@CTR");
            sbExec.Append(",@REPORTDATE");
            sbExec.Append(",@DEVICETYPE");
            sbExec.Append(",@LASTUPDATETIME");
            sbExec.Append(");");
            DbCommand aComm = new SQLiteCommand();
            aComm.Connection = aConn;
            aComm.CommandText = sbExec.ToString();
            return aComm;
        }

        /// <summary>
        ///     获取替换指令
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <returns>返回数据库指令接口</returns>
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            // Uses the same column and placeholder lists as the insert, but with REPLACE INTO. In
            // SQLite this deletes any existing row that conflicts on a unique or primary key and
            // inserts the new one, so saving an existing key overwrites the row instead of
            // failing. Parameters are again left for SetParameter.
            var sbExec = new StringBuilder();
            sbExec.Append("REPLACE INTO " + JW_PlanRpt.TableName + "(");
            sbExec.Append("ID");
            sbExec.Append(",CLICK");
            sbExec.Append(",COST");
            sbExec.Append(",IMPRESSION");
            sbExec.Append(",CPC");
            sbExec.Append(",CTR");
            sbExec.Append(",REPORTDATE");
            sbExec.Append(",DEVICETYPE");
            sbExec.Append(",LASTUPDATETIME");
            sbExec.Append(") VALUES(");
            sbExec.Append("@ID");
            sbExec.Append(",@CLICK");
            sbExec.Append(",@COST");
            sbExec.Append(",@IMPRESSION");
            sbExec.Append(",@CPC");
            sbExec.Append(",@CTR");
            sbExec.Append(",@REPORTDATE");
            sbExec.Append(",@DEVICETYPE");
            sbExec.Append(",@LASTUPDATETIME");
            sbExec.Append(");");
            DbCommand aComm = new SQLiteCommand();
            aComm.Connection = aConn;
            aComm.CommandText = sbExec.ToString();
            return aComm;
        }

        /// <summary>
        ///     获取查询指令
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aWhere">插叙参数</param>
        /// <returns>返回数据库指令接口</returns>
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // Assembles SELECT, then FROM, then calls the where, group-by and order-by helpers in
            // that order. Only the where helper receives the parameter list, so it alone
            // contributes parameters to the command.
            var sbExec = new StringBuilder();
            var lstSQLiteParameter = new List<SQLiteParameter>();
            //select语句开始
            sbExec.Append("SELECT ");
            // No columns, including the null that GetColumns returns for an empty request, selects
            // every column of the report table.
            if (aColumns == null || aColumns.Length == 0)
            {
                sbExec.Append(JW_PlanRpt.TableName + " .*");
            }
            else
            {
                // Each column is written as TableName.ColumnName when it names a table, otherwise
                // as the bare column name, followed by a comma. For ID and CLICK on the report
                // table this gives "<table>.ID,<table>.CLICK,", and the Remove below drops the
                // final comma.
                foreach (var aColumn in aColumns)
                {
                    if (string.IsNullOrEmpty(aColumn.TableName))
                    {
                        sbExec.Append(aColumn.ColumnName + ",");
                    }
                    else
                    {
                        sbExec.Append(aColumn.TableName + "." + aColumn.ColumnName + ",");
                    }
                }
                sbExec.Remove(sbExec.Length - 1, 1);
            }
            //表
            sbExec.Append(" FROM " + JW_PlanRpt.TableName + " ");
            //更多语法
            SqlClauseBuilder.AppendWhere(sbExec, aWhere, lstSQLiteParameter);
            SqlClauseBuilder.AppendGroupBy(sbExec, aGroups);
            SqlClauseBuilder.AppendOrderBy(sbExec, aSorts);
            //语句结束
            sbExec.Append(";");
            DbCommand aComm = new SQLiteCommand();
            aComm.Connection = aConn;
            aComm.CommandText = sbExec.ToString();
            aComm.Parameters.AddRange(lstSQLiteParameter.ToArray()); //参数
            return aComm;
        }

        /// <summary>
        ///     获取更新指令
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aWhere">插叙参数</param>
        /// <param name="aColumns">字段集合</param>
        /// <returns>返回数据库指令接口</returns>
        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {
            // With no columns there is nothing to SET, so the method returns a command whose text
            // is only ";". Building it casts aConn to SQLiteConnection, so a connection of any
            // other type throws InvalidCastException here.
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand
                {
                    Connection = (SQLiteConnection)aConn,
                    CommandText = ";"
                };
            }
            var sbExec = new StringBuilder();
            var lstSQLiteParameter = new List<SQLiteParameter>();
            sbExec.Append("UPDATE " + JW_PlanRpt.TableName + " SET ");
            // Each column becomes NAME=@NAME with a trailing comma, and the last comma is removed
            // afterwards. For CLICK and COST the text reads SET CLICK=@CLICK,COST=@COST. Names go
            // into the SQL exactly as given, so they must be real column names. Only the where
            // parameters are attached; the caller adds the SET values with SetParameter(aComm,
            // aModel, aColumns) using the same names.
            foreach (var aColumn in aColumns)
            {
                sbExec.Append(aColumn + "=@" + aColumn + ",");
            }
            sbExec.Remove(sbExec.Length - 1, 1);
            SqlClauseBuilder.AppendWhere(sbExec, aWhere, lstSQLiteParameter);
            sbExec.Append(";");
            DbCommand aComm = new SQLiteCommand();
            aComm.Connection = aConn;
            aComm.CommandText = sbExec.ToString();
            aComm.Parameters.AddRange(lstSQLiteParameter.ToArray()); //参数
            return aComm;
        }

        /// <summary>
        ///     获取更新指令
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aUuid">唯一标识</param>
        /// <param name="aColumns">字段集合</param>
        /// <returns>返回数据库指令接口</returns>
        public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns)
        {
            // Same empty-columns result as the where-based overload, including the cast of aConn.
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand
                {
                    Connection = (SQLiteConnection)aConn,
                    CommandText = ";"
                };
            }
            var sbExec = new StringBuilder();
            var lstSQLiteParameter = new List<SQLiteParameter>();
            sbExec.Append("UPDATE " + JW_PlanRpt.TableName + " SET ");
            // The SET part is built exactly as in the other overload, but the row is chosen by ID.
            // aUuid, bound to @ID, is the only parameter attached, and the column values still
            // come from SetParameter.
            foreach (var aColumn in aColumns)
            {
                sbExec.Append(aColumn + "=@" + aColumn + ",");
            }
            sbExec.Remove(sbExec.Length - 1, 1);
            //where
            sbExec.Append(" WHERE ID=@ID");
            sbExec.Append(";");
            lstSQLiteParameter.Add(new SQLiteParameter
            {
                ParameterName = "ID",
                Value = aUuid
            });
            DbCommand aComm = new SQLiteCommand();
            aComm.Connection = aConn;
            aComm.CommandText = sbExec.ToString();
            aComm.Parameters.AddRange(lstSQLiteParameter.ToArray()); //参数
            return aComm;
        }

        #region 数据库获取方法
        /// <summary>
        ///     查询最大值
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aColumn">列名</param>
        /// <returns>大于等于0，小于0:出错</returns>
        public long GetMax(DbConnection aConn, string aColumn)
        {
            // aColumn and TableName are inserted into the MAX query. Whatever the result, it is
            // converted to long by MyConvert.ToLong.
            var sbSQL = string.Format("SELECT MAX({0}) FROM {1};", aColumn, TableName);
            // Unlike the command builders, this method returns a value rather than a command: the
            // query text is passed to ExecuteScalar with aConn, and the result goes through
            // MyConvert.ToLong.
            return MyConvert.ToLong(ExecuteScalar(aConn, sbSQL));
        }

        /// <summary>
        ///     获取 “等于”查询参数
        /// </summary>
        /// <param name="aConnectionSign">连接符号</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aValue">参数集合</param>
        /// <returns>返回插叙参数</returns>
        public SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            // Each where helper passes the same arguments to the base GetWhere: this table's name,
            // the column, the connection sign, a search sign, the value, and false. Here the
            // search sign is Equal and aValue is passed through unchanged.
            return GetWhere(TableName, aColumnName, aConnectionSign, ESqlSearchSign.Equal, aValue, false);
        }

        /// <summary>
        ///     获取 “不等于”查询参数
        /// </summary>
        /// <param name="aConnectionSign">连接符号</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aValue">参数集合</param>
        /// <returns>返回插叙参数</returns>
        public SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            // Same as GetWhereEqual, with UnEqual as the search sign.
            return GetWhere(TableName, aColumnName, aConnectionSign, ESqlSearchSign.UnEqual, aValue, false);
        }

        /// <summary>
        ///     获取 “Between And”查询参数
        /// </summary>
        /// <param name="aConnectionSign">连接符号</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aLeft">参数集合</param>
        /// <param name="aRight">参数集合</param>
        /// <returns>返回插叙参数</returns>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, long aLeft, long aRight)
        {
            // The two bounds are packed into a two-element array, left first, and GetWhere
            // receives that array as the BetweenAnd value. The string, int and double overloads
            // below do the same with their own element types.
            var aValue = new long[] { aLeft, aRight };
            return GetWhere(TableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, aValue, false);
        }

        /// <summary>
        ///     获取 “Between And”查询参数
        /// </summary>
        /// <param name="aConnectionSign">连接符号</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aLeft">参数集合</param>
        /// <param name="aRight">参数集合</param>
        /// <returns>返回插叙参数</returns>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, string aLeft, string aRight)
        {
            var aValue = new string[] { aLeft, aRight };
            return GetWhere(TableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, aValue, false);
        }

        /// <summary>
        ///     获取 “Between And”查询参数
        /// </summary>
        /// <param name="aConnectionSign">连接符号</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aLeft">参数集合</param>
        /// <param name="aRight">参数集合</param>
        /// <returns>返回插叙参数</returns>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, int aLeft, int aRight)
        {
            var aValue = new int[] { aLeft, aRight };
            return GetWhere(TableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, aValue, false);
        }

        /// <summary>
        ///     获取 “Between And”查询参数
        /// </summary>
        /// <param name="aConnectionSign">连接符号</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aLeft">参数集合</param>
        /// <param name="aRight">参数集合</param>
        /// <returns>返回插叙参数</returns>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, double aLeft, double aRight)
        {
            var aValue = new double[] { aLeft, aRight };
            return GetWhere(TableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, aValue, false);
        }

        /// <summary>
        ///     获取 “Between And”查询参数
        /// </summary>
        /// <param name="aConnectionSign">连接符号</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aLeft">参数集合</param>
        /// <param name="aRight">参数集合</param>
        /// <returns>返回插叙参数</returns>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, DateTime aLeft, DateTime aRight)
        {
            // DateTime bounds become strings before packing. The left bound goes through
            // SqlClauseBuilder.FormatDate and the right bound through
            // SqlClauseBuilder.FormatDateTime.
            var aValue = new string[] { SqlClauseBuilder.FormatDate(aLeft), SqlClauseBuilder.FormatDateTime(aRight) };
            return GetWhere(TableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, aValue, false);
        }

        /// <summary>
        ///     获取 “包含”查询参数
        /// </summary>
        /// <param name="aConnectionSign">连接符号</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aValue">参数集合</param>
        /// <returns>返回插叙参数</returns>
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            // The list is copied with ToArray, so later changes to the caller's list do not change
            // the condition. A null list throws NullReferenceException at ToArray. The int and
            // string overloads behave the same way.
            return GetWhere(TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false);
        }

        /// <summary>
        ///     获取 “包含”查询参数
        /// </summary>
        /// <param name="aConnectionSign">连接符号</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aValue">参数集合</param>
        /// <returns>返回插叙参数</returns>
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            return GetWhere(TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false);
        }

        /// <summary>
        ///     获取 “包含”查询参数
        /// </summary>
        /// <param name="aConnectionSign">连接符号</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aValue">参数集合</param>
        /// <returns>返回插叙参数</returns>
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            return GetWhere(TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false);
        }

        /// <summary>
        ///     获取 “不包含”查询参数
        /// </summary>
        /// <param name="aConnectionSign">连接符号</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aValue">参数集合</param>
        /// <returns>返回插叙参数</returns>
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            // Mirrors GetWhereContain with NotContain. The int, long and string list overloads
            // differ only in element type.
            return GetWhere(TableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false);
        }

        /// <summary>
        ///     获取 “不包含”查询参数
        /// </summary>
        /// <param name="aConnectionSign">连接符号</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aValue">参数集合</param>
        /// <returns>返回插叙参数</returns>
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            return GetWhere(TableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false);
        }

        /// <summary>
        ///     获取 “不包含”查询参数
        /// </summary>
        /// <param name="aConnectionSign">连接符号</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aValue">参数集合</param>
        /// <returns>返回插叙参数</returns>
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            return GetWhere(TableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false);
        }

        /// <summary>
        ///     获取 “不包含”查询参数
        /// </summary>
        /// <param name="aConnectionSign">连接符号</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aTag">参数集合</param>
        /// <returns>返回插叙参数</returns>
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
        {
            // This overload passes null as the value and gives aTag to GetWhere as its extra
            // argument. The clause text that results depends on how AppendWhere renders a
            // NotContain entry that carries a tag.
            return GetWhere(TableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, null, false, aTag);
        }

        /// <summary>
        ///     获取 “自定义”查询参数
        /// </summary>
        /// <param name="aConnectionSign">连接符号</param>
        /// <param name="aTag">参数集合</param>
        /// <returns>返回插叙参数</returns>
        public SqlWhere GetWhereCustom(ESqlConnectionSign aConnectionSign, string aTag)
        {
            // Passes an empty column name, ESqlSearchSign.Custom and a null value, so aTag is the
            // only condition content handed to GetWhere.
            return GetWhere(TableName, "", aConnectionSign, ESqlSearchSign.Custom, null, false, aTag);
        }

        /// <summary>
        ///     获取 “模糊查询”查询参数
        /// </summary>
        /// <param name="aConnectionSign">连接符号</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aValue">参数集合</param>
        /// <returns>返回插叙参数</returns>
        public SqlWhere GetWhereLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {
            // The value is trimmed and wrapped in % wildcards, so "  abc " becomes "%abc%" and
            // matches any text containing abc. A null aValue throws NullReferenceException at
            // Trim. Any % or _ already in aValue stays in the pattern as typed.
            var ParameterValue = "%" + aValue.Trim() + "%";
            return GetWhere(TableName, aColumnName, aConnectionSign, ESqlSearchSign.Like, ParameterValue, false);
        }

        /// <summary>
        ///     获取 “不存在”查询参数
        /// </summary>
        /// <param name="aConnectionSign">连接符号</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aTag">参数集合</param>
        /// <returns>返回插叙参数</returns>
        public SqlWhere GetWhereNotExists(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
        {
            // Like the tag-based NotContain overload, this passes a null value plus aTag, here
            // with NotExists as the search sign.
            return GetWhere(TableName, aColumnName, aConnectionSign, ESqlSearchSign.NotExists, null, false, aTag);
        }

        /// <summary>
        ///     获取 “模糊查询”查询参数
        /// </summary>
        /// <param name="aConnectionSign">连接符号</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aValue">参数集合</param>
        /// <returns>返回插叙参数</returns>
        public SqlWhere GetWhereNotLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {
            // Builds the same %value% pattern as GetWhereLike but pairs it with NotLike, so rows
            // whose column contains the trimmed text are excluded.
            var ParameterValue = "%" + aValue.Trim() + "%";
            return GetWhere(TableName, aColumnName, aConnectionSign, ESqlSearchSign.NotLike, ParameterValue, false);
        }

        /// <summary>
        ///     获取Sort查询参数
        /// </summary>
        /// <param name="aColumnName">列名</param>
        /// <param name="aOrder">排序方式</param>
        /// <returns>返回实体</returns>
        public SqlSort GetSort(string aColumnName, ESqlOrder aOrder)
        {
            // Scopes the sort to this table by passing TableName to the base GetSort overload.
            return GetSort(TableName, aColumnName, aOrder);
        }

        /// <summary>
        ///     获取Group By查询参数
        /// </summary>
        /// <param name="aColumnName">列名</param>
        /// <returns>返回实体</returns>
        public SqlGroup GetGroup(string aColumnName)
        {
            // Scopes the group-by column to this table through the base GetGroup overload.
            return GetGroup(TableName, aColumnName);
        }

        /// <summary>
        ///     获取column查询参数
        /// </summary>
        /// <param name="aColumnName">列名</param>
        /// <returns>返回实体</returns>
        public SqlColumn[] GetColumns(params string[] aColumnName)
        {
            // A null or empty request returns null rather than an empty array. GetSelectCommand
            // treats that null as a request for every column of the report table.
            if (aColumnName == null
                || aColumnName.Length == 0)
            {
                return null;
            }
            var lstColumn = new List<SqlColumn>();
            foreach (var aColumn in aColumnName)
            {
                // Each name is wrapped by the base GetColumn with this table's name. Input order
                // is kept, and duplicate names produce duplicate columns.
                var aColum = GetColumn(TableName, aColumn);
                lstColumn.Add(aColum);
            }
            return lstColumn.ToArray();
        }
        #endregion

        #region 自定义Parameter方法
        /// <summary>
        ///     设置DbCommand的Parameter
        /// </summary>
        /// <param name="aComm">数据命令</param>
        /// <param name="aData">数据实体</param>
        public void SetParameter(DbCommand aComm, JW_PlanRpt aData)
        {
            // Parameter names must match the @ names in the insert and
            // replace text. A column added there must be added here as well.
            SetParameter(aComm, nameof(aData.ID), aData.SqlGetID());
            // Each SqlGet call supplies the value for its own column. The nameof above evaluates
            // to "ID", the same name used in the @ID placeholder.
            SetParameter(aComm, "CLICK", aData.SqlGetClick());
            SetParameter(aComm, "COST", aData.SqlGetCost());
            SetParameter(aComm, "IMPRESSION", aData.SqlGetImpression());
            SetParameter(aComm, "CPC", aData.SqlGetCpc());
            SetParameter(aComm, "CTR", aData.SqlGetCtr());
            SetParameter(aComm, "REPORTDATE", aData.SqlGetReportDate());
            SetParameter(aComm, "DEVICETYPE", aData.SqlGetDeviceType());
            SetParameter(aComm, "LASTUPDATETIME", aData.SqlGetLastUpdateTime());
        }

        /// <summary>
        ///     设置DbCommand的Parameter
        /// </summary>
        /// <param name="aComm">数据命令</param>
        /// <param name="aModel">数据实体</param>
        /// <param name="aColumns">字段集合</param>
        public void SetParameter(DbCommand aComm, JW_PlanRpt aModel, params string[] aColumns)
        {
            // Adds parameters only for the listed columns, in list order, so it pairs with
            // GetUpdateCommand called with the same names. A name the switch does not list adds
            // nothing, and passing a null array throws NullReferenceException in the foreach.
            foreach (var aColumn in aColumns)
            {
                switch (aColumn)
                {
                    // nameof(JW_PlanRpt.ID) is the constant "ID", so this case matches the same
                    // text as the literal cases that follow.
                    case nameof(JW_PlanRpt.ID):
                        {
                            SetParameter(aComm, nameof(aModel.ID), aModel.SqlGetID());
                        }
                        break;
                    case "CLICK":
                        {
                            SetParameter(aComm, "CLICK", aModel.SqlGetClick());
                        }
                        break;
                    case "COST":
                        {
                            SetParameter(aComm, "COST", aModel.SqlGetCost());
                        }
                        break;
                    case "IMPRESSION":
                        {
                            SetParameter(aComm, "IMPRESSION", aModel.SqlGetImpression());
                        }
                        break;
                    case "CPC":
                        {
                            SetParameter(aComm, "CPC", aModel.SqlGetCpc());
                        }
                        break;
                    case "CTR":
                        {
                            SetParameter(aComm, "CTR", aModel.SqlGetCtr());
                        }
                        break;
                    case "REPORTDATE":
                        {
                            SetParameter(aComm, "REPORTDATE", aModel.SqlGetReportDate());
                        }
                        break;
                    case "DEVICETYPE":
                        {
                            SetParameter(aComm, "DEVICETYPE", aModel.SqlGetDeviceType());
                        }
                        break;
                    case "LASTUPDATETIME":
                        {
                            SetParameter(aComm, "LASTUPDATETIME", aModel.SqlGetLastUpdateTime());
                        }
                        break;
                }
            }
        }
        #endregion

        /// <summary>
        /// 获取指定时间段内，按计划汇总的报表
        /// </summary>
        /// <returns></returns>
        public DbCommand GetSelectFullCommand(DbConnection aConn
            , DateTime aStartDate
            , DateTime aEndDate
            , List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups
            , params SqlColumn[] aColumns
            )
        {
            // Builds two queries. The inner one aggregates the report table grouped by ID; the
            // outer one reads the plan table and joins the inner query as RPTDATATABLE. A single
            // list gathers the where parameters of both, so every placeholder in the nested text
            // is attached to the one returned command.
            var aSqlSearchParamters = new List<SQLiteParameter>();
            var sbCmdText = new StringBuilder();
            //按计划汇总报表
            sbCmdText.Append("SELECT ");
            // The three SUM expressions are kept as strings because the CTR and CPC columns below
            // repeat them in the text.
            var aSqlClick = $"SUM({JW_PlanRpt.TableName}.CLICK)";
            var aSqlCost = $"SUM({JW_PlanRpt.TableName}.COST)";
            var aSqlImpression = $"SUM({JW_PlanRpt.TableName}.IMPRESSION)";
            sbCmdText.Append(aSqlClick + $" AS CLICK");
            sbCmdText.Append(",");
            sbCmdText.Append(aSqlCost + $" AS COST");
            sbCmdText.Append(",");
            sbCmdText.Append(aSqlImpression + $" AS IMPRESSION");
            sbCmdText.Append(",");
            // CTR is total clicks times MyTools.CtrMultiples divided by total impressions, and CPC
            // is total cost divided by total clicks. With 5 clicks, 200 impressions and cost 10,
            // CPC is 10 / 5 = 2 and CTR is 5 * CtrMultiples / 200. In SQLite, dividing by a zero
            // sum yields NULL for that row.
            sbCmdText.Append(aSqlClick + " * " + MyTools.CtrMultiples.ToString() + " / " + aSqlImpression + $" AS CTR");
            sbCmdText.Append(",");
            sbCmdText.Append(aSqlCost + " / " + aSqlClick + $" AS CPC");
            sbCmdText.Append(",");
            // ID is the grouping key added below, so each inner row holds one ID's totals, and the
            // outer join matches plans on this column.
            sbCmdText.Append("ID");
            sbCmdText.Append(" ");
            //表
            sbCmdText.Append(" FROM " + JW_PlanRpt.TableName + " ");
            // A new DPlanRpt, used through IPlanRpt, builds the date conditions. These are kept
            // apart from the caller's aWhere, which applies only to the outer query.
            IPlanRpt aPlanRpt = new DPlanRpt();
            var aSqlWheres = new List<SqlWhere>();
            // Dates are compared as ToShortDateString text against DateTime.Now, so only the
            // calendar day matters. If the range starts today, the only condition is REPORTDATE
            // equal to the string "CURRENT_DATE", and aEndDate is not used.
            if (aStartDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                var aSqlWhere_REPORTDATE = aPlanRpt.GetWhereEqual(ESqlConnectionSign.And, "REPORTDATE", "CURRENT_DATE");
                aSqlWheres.Add(aSqlWhere_REPORTDATE);
            }
            //结束时间是今天，查询今天的数据，再查询开始时间到昨天的数据
            else if (aEndDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                var aSqlWhere = aPlanRpt.GetWhereEqual(ESqlConnectionSign.And, "REPORTDATE", "CURRENT_DATE");
                aSqlWheres.Add(aSqlWhere);
                // aEndDate is a value parameter, so moving it back a day affects only this query.
                // With a start three days ago and an end of today, the range becomes start through
                // yesterday, added after the today condition. That range entry uses
                // ESqlConnectionSign.None, so how it joins the first condition depends on
                // AppendWhere.
                aEndDate = aEndDate.AddDays(-1);
                var aSqlWhere_REPORTDATE = aPlanRpt.GetWhereBetweenAnd(ESqlConnectionSign.None, "REPORTDATE", aStartDate, aEndDate);
                aSqlWheres.Add(aSqlWhere_REPORTDATE);
            }
            else
            {
                // Neither end is today, so a single BetweenAnd covers the whole range, with both
                // bounds formatted by the DateTime overload.
                var aSqlWhere_REPORTDATE = aPlanRpt.GetWhereBetweenAnd(ESqlConnectionSign.And, "REPORTDATE", aStartDate, aEndDate);
                aSqlWheres.Add(aSqlWhere_REPORTDATE);
            }
            // The inner query is grouped by the report table's ID so each SUM is per ID. Its where
            // parameters are added to aSqlSearchParamters before the outer where is appended, so
            // they come first in the list.
            var aSqlGroup_PlanRpt = new List<SqlGroup>();
            var aSqlGroup_GROUPNAME = new SqlGroup { ColumnName = "ID", TableName = JW_PlanRpt.TableName };
            aSqlGroup_PlanRpt.Add(aSqlGroup_GROUPNAME);
            //更多语法
            SqlClauseBuilder.AppendWhere(sbCmdText, aSqlWheres, aSqlSearchParamters);
            SqlClauseBuilder.AppendGroupBy(sbCmdText, aSqlGroup_PlanRpt);

            // The outer query selects every plan column plus the five totals from the nested
            // query. The INNER JOIN keeps only plans whose ID has report rows in the chosen dates.
            var sbCmdTextPlan = new StringBuilder();
            //以计划分组开始
            sbCmdTextPlan.Append("SELECT ");
            sbCmdTextPlan.Append(JW_Plan.TableName + ".*");
            sbCmdTextPlan.Append(",");
            sbCmdTextPlan.Append($"RPTDATATABLE.CLICK");
            sbCmdTextPlan.Append(",");
            sbCmdTextPlan.Append($"RPTDATATABLE.COST");
            sbCmdTextPlan.Append(",");
            sbCmdTextPlan.Append($"RPTDATATABLE.IMPRESSION");
            sbCmdTextPlan.Append(",");
            sbCmdTextPlan.Append($"RPTDATATABLE.CTR");
            sbCmdTextPlan.Append(",");
            sbCmdTextPlan.Append($"RPTDATATABLE.CPC");
            sbCmdTextPlan.Append(" ");
            //表
            sbCmdTextPlan.Append(" FROM " + JW_Plan.TableName + " ");
            sbCmdTextPlan.Append(" INNER JOIN (" + sbCmdText.ToString() + $") RPTDATATABLE");
            // nameof yields ID on both sides, so the join condition is plan ID equal to
            // RPTDATATABLE.ID.
            sbCmdTextPlan.Append(" ON " + JW_Plan.TableName + $".{nameof(JW_Plan.ID)}=RPTDATATABLE.{nameof(JW_PlanRpt.ID)} ");
            //更多语法
            SqlClauseBuilder.AppendWhere(sbCmdTextPlan, aWhere, aSqlSearchParamters);
            // The caller's aWhere, rendered just above, filters the joined result and appends its
            // parameters to the same list after the date parameters. The outer result is then
            // grouped by the plan table's ID and ordered by aSorts.
            var aSqlGroup_Plan = new List<SqlGroup>();
            var aSqlGroup_GROUPNAME_Plan = new SqlGroup { ColumnName = "ID", TableName = JW_Plan.TableName };
            aSqlGroup_Plan.Add(aSqlGroup_GROUPNAME_Plan);
            SqlClauseBuilder.AppendGroupBy(sbCmdTextPlan, aSqlGroup_Plan);
            // ORDER BY is appended after GROUP BY here and in GetSelectCommand. The order of the
            // resulting SQL clauses depends on what these helpers emit.
            SqlClauseBuilder.AppendOrderBy(sbCmdTextPlan, aSorts);
            //语句结束
            sbCmdTextPlan.Append(";");

            // The combined parameter list goes through DataReaderManager.ChangedParameter before
            // it is attached, and the command is then returned on aConn without being executed.
            DataReaderManager.ChangedParameter(aSqlSearchParamters);
            DbCommand aComm = new SQLiteCommand();
            aComm.Connection = aConn;
            aComm.CommandText = sbCmdTextPlan.ToString();
            aComm.Parameters.AddRange(aSqlSearchParamters.ToArray()); //参数
            return aComm;
        }
    }
}
