/*
 * Builds SQLite commands for the JW_GuidesRpt report table, and builds the where, sort, group and
 * column objects that feed them. Statement text is assembled with StringBuilder. SqlClauseBuilder
 * adds the where, group-by and order-by clauses and fills the parameter list for where values.
 * Insert, replace and column-list update commands carry named placeholders but no parameters, so a
 * caller must bind values with a SetParameter overload before executing them. GetSelectFullCommand
 * sums this table per ID inside a left join from the JW_Guides table, and picks its date filter by
 * how the range relates to today.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;

using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Manager;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using Sql;

namespace Editor.DalSQLite.EditorDB
{
    /// <date>2024-08-19 00:28:38</date>
    public class DGuidesRpt : Basic.DBasic, IGuidesRpt
    {
        /// <summary>
        /// Table name copied from JW_GuidesRpt.TableName in the constructor. GetMax and the where,
        /// sort, group and column factories use this field, while the command builders read
        /// JW_GuidesRpt.TableName directly.
        /// </summary>
        private readonly string mTableName;

        public DGuidesRpt() : base()
        {
            mTableName = JW_GuidesRpt.TableName;
        }

        /// <summary>
        /// (描述:自定义删除脚本。)
        /// </summary>
        /// <date>2024-08-19 00:28:38</date>
        public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            // Builds "Delete from <table> " and lets SqlClauseBuilder add the where clause and its
            // parameters. How a null or empty aWhere list is rendered is decided by that helper,
            // so the rows affected in that case depend on it.
            StringBuilder aSql = new StringBuilder();
            aSql.Append("Delete from " + JW_GuidesRpt.TableName + " ");

            List<SQLiteParameter> aParas = new List<SQLiteParameter>();

            //组合条件
            SqlClauseBuilder.AppendWhere(aSql, aWhere, aParas);

            // The semicolon closes the statement. The parameters collected by the where builder
            // are attached below, so placeholders and values travel in one command.
            aSql.Append(";");

            DbCommand aComm = new SQLiteCommand();
            aComm.Connection = aConn;
            aComm.CommandText = aSql.ToString();
            aComm.Parameters.AddRange(aParas.ToArray());
            return aComm;
        }

        /// <summary>
        /// (描述:自定义删除脚本，按主键。)
        /// </summary>
        /// <date>2024-08-19 00:28:38</date>
        public DbCommand GetDeleteCommand(DbConnection aConn, long aUuid)
        {
            // Deletes a single row by primary key. The ID is bound as the @ID parameter instead of
            // being written into the SQL text.
            StringBuilder aSql = new StringBuilder();
            aSql.Append("Delete from " + JW_GuidesRpt.TableName + " ");

            List<SQLiteParameter> aParas = new List<SQLiteParameter>();

            //按指定条件
            aSql.Append(" where ID=@ID");
            aSql.Append(";");
            aParas.Add(new SQLiteParameter() { ParameterName = "@ID", Value = aUuid });
            DbCommand aComm = new SQLiteCommand();
            aComm.Connection = aConn;
            aComm.CommandText = aSql.ToString();
            aComm.Parameters.AddRange(aParas.ToArray());
            return aComm;
        }

        /// <summary>
        /// (描述:生成插入对象脚本)
        /// </summary>
        /// <date>2024-08-19 00:28:38</date>
        public DbCommand GetInsertCommand(DbConnection aConn)
        {
            // The column list and the placeholder list are written in the same order, each entry
            // followed by a comma, and each Remove call drops the last comma. Adding a column
            // means adding it to both lists and to both SetParameter overloads.
            StringBuilder aSql = new StringBuilder();
            aSql.AppendFormat("Insert into {0}(", JW_GuidesRpt.TableName);
            aSql.Append("ID" + ",");
            aSql.Append("Click" + ",");
            aSql.Append("Cost" + ",");
            aSql.Append("Impression" + ",");
            aSql.Append("Cpc" + ",");
            aSql.Append("Ctr" + ",");
            aSql.Append("ReportDate" + ",");
            aSql.Append("DeviceType" + ",");
            aSql.Append("LastUpdateTime" + ",");
            aSql.Remove(aSql.Length - 1, 1);
            aSql.Append(") values(");
            aSql.Append("@ID,");
            aSql.Append("@Click,");
            aSql.Append("@Cost,");
            aSql.Append("@Impression,");
            aSql.Append("@Cpc,");
            aSql.Append("@Ctr,");
            aSql.Append("@ReportDate,");
            aSql.Append("@DeviceType,");
            aSql.Append("@LastUpdateTime,");
            aSql.Remove(aSql.Length - 1, 1);
            aSql.Append(");");

            // No parameters are attached here; the caller binds all nine placeholders with
            // SetParameter(aComm, aData) before executing.
            DbCommand aComm = new SQLiteCommand();
            aComm.Connection = aConn;
            aComm.CommandText = aSql.ToString();
            return aComm;
        }

        /// <summary>
        /// (描述:重置对象脚本。紧主键)
        /// </summary>
        /// <date>2024-08-19 00:28:38</date>
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            // Uses the same column and placeholder layout as GetInsertCommand. SQLite's REPLACE
            // deletes any existing row that conflicts on a unique or primary key and then inserts
            // the new one, so an existing ID is overwritten instead of raising a constraint error.
            StringBuilder aSql = new StringBuilder();
            aSql.AppendFormat("Replace into {0}(", JW_GuidesRpt.TableName);
            aSql.Append("ID" + ",");
            aSql.Append("Click" + ",");
            aSql.Append("Cost" + ",");
            aSql.Append("Impression" + ",");
            aSql.Append("Cpc" + ",");
            aSql.Append("Ctr" + ",");
            aSql.Append("ReportDate" + ",");
            aSql.Append("DeviceType" + ",");
            aSql.Append("LastUpdateTime" + ",");
            aSql.Remove(aSql.Length - 1, 1);
            aSql.Append(") values(");
            aSql.Append("@ID,");
            aSql.Append("@Click,");
            aSql.Append("@Cost,");
            aSql.Append("@Impression,");
            aSql.Append("@Cpc,");
            aSql.Append("@Ctr,");
            aSql.Append("@ReportDate,");
            aSql.Append("@DeviceType,");
            aSql.Append("@LastUpdateTime,");
            aSql.Remove(aSql.Length - 1, 1);
            aSql.Append(");");

            // As with the insert command, values are bound afterwards through SetParameter.
            DbCommand aComm = new SQLiteCommand();
            aComm.Connection = aConn;
            aComm.CommandText = aSql.ToString();
            return aComm;
        }

        /// <summary>
        /// (描述:生成查询脚本......)
        /// </summary>
        /// <date>2024-08-19 00:28:38</date>
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder aSql = new StringBuilder();
            List<SQLiteParameter> aParas = new List<SQLiteParameter>();

            aSql.Append("select ");
            // A null or empty column array selects table.*. GetColumns returns null when given no
            // names, so its empty result lands here too.
            if (aColumns == null || aColumns.Length == 0)
            {
                aSql.Append(JW_GuidesRpt.TableName + ".* ");
            }
            else
            {
                // A column is prefixed with its table name when it has one, so columns of another
                // table can be listed. The trailing comma is removed after the loop.
                foreach (SqlColumn aCol in aColumns)
                {
                    if (string.IsNullOrEmpty(aCol.TableName))
                        aSql.Append(aCol.ColumnName + ",");
                    else
                        aSql.Append(aCol.TableName + "." + aCol.ColumnName + ",");
                }
                aSql.Remove(aSql.Length - 1, 1);
            }

            // Clauses are appended in SQL order: where, then group by, then order by. Changing
            // this order would produce invalid SQL.
            aSql.Append(" from " + JW_GuidesRpt.TableName + " ");

            //组合条件
            SqlClauseBuilder.AppendWhere(aSql, aWhere, aParas);

            //分组
            SqlClauseBuilder.AppendGroupBy(aSql, aGroups);

            //组合排序
            SqlClauseBuilder.AppendOrderBy(aSql, aSorts);
            aSql.Append(";");

            // Only where parameters are attached here; a select needs no further binding.
            DbCommand aComm = new SQLiteCommand();
            aComm.Connection = aConn;
            aComm.CommandText = aSql.ToString();
            aComm.Parameters.AddRange(aParas.ToArray());
            return aComm;
        }

        /// <summary>
        /// (描述:生成更新对象脚本)
        /// </summary>
        /// <date>2024-08-19 00:28:38</date>
        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {
            // With no columns to set there is no UPDATE to build, so a command whose text is just
            // ";" is returned. The cast to SQLiteConnection throws InvalidCastException if aConn
            // is any other DbConnection type.
            if (aColumns == null || aColumns.Length == 0)
            {
                DbCommand aCommOut = new SQLiteCommand();
                aCommOut.Connection = (SQLiteConnection)aConn;
                aCommOut.CommandText = ";";
                return aCommOut;
            }

            StringBuilder aSql = new StringBuilder();
            List<SQLiteParameter> aParas = new List<SQLiteParameter>();
            aSql.Append("Update " + JW_GuidesRpt.TableName + " set ");
            // Each column becomes "Col=@Col". For example, columns Click and Cost give "Update
            // <table> set Click=@Click,Cost=@Cost" once the trailing comma is removed. These
            // placeholders are not bound here; SetParameter(aComm, aModel, aColumns) binds them
            // when given the same names.
            foreach (string aCol in aColumns)
            {
                aSql.Append(aCol + "=@" + aCol + ",");
            }
            aSql.Remove(aSql.Length - 1, 1);

            // Where parameters are attached now and the set values are added later, so the command
            // holds both kinds of parameter only after the caller binds the columns.
            SqlClauseBuilder.AppendWhere(aSql, aWhere, aParas);

            aSql.Append(";");

            DbCommand aComm = new SQLiteCommand();
            aComm.Connection = aConn;
            aComm.CommandText = aSql.ToString();
            aComm.Parameters.AddRange(aParas.ToArray());
            return aComm;
        }

        /// <summary>
        /// (描述:生成更新指定对象脚本)
        /// </summary>
        /// <date>2024-08-19 00:28:38</date>
        public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns)
        {
            // Handles an empty column list the same way as the where-based overload.
            if (aColumns == null || aColumns.Length == 0)
            {
                DbCommand aCommOut = new SQLiteCommand();
                aCommOut.Connection = (SQLiteConnection)aConn;
                aCommOut.CommandText = ";";
                return aCommOut;
            }

            StringBuilder aSql = new StringBuilder();
            List<SQLiteParameter> aParas = new List<SQLiteParameter>();
            aSql.Append("Update " + JW_GuidesRpt.TableName + " set ");
            foreach (string aCol in aColumns)
            {
                aSql.Append(aCol + "=@" + aCol + ",");
            }
            aSql.Remove(aSql.Length - 1, 1);

            //按指定条件
            aSql.Append(" where ID=@ID");
            // The row is chosen by primary key through @ID, which is added here as a parameter.
            // The set values still need SetParameter.
            aSql.Append(";");
            aParas.Add(new SQLiteParameter() { ParameterName = "@ID", Value = aUuid });

            DbCommand aComm = new SQLiteCommand();
            aComm.Connection = aConn;
            aComm.CommandText = aSql.ToString();
            aComm.Parameters.AddRange(aParas.ToArray());
            return aComm;
        }

        /// <summary>
        /// (描述:取指定字段的最大值)
        /// </summary>
        /// <date>2024-08-19 00:28:38</date>
        public long GetMax(DbConnection aConn, string aColumn)
        {
            // Max returns NULL on an empty table, and ifnull turns that into 0. aColumn is
            // formatted straight into the SQL text, so it must be an actual column name.
            string aSql = string.Format("Select ifnull(Max({0}),0) from {1}", aColumn, mTableName);
            return MyConvert.ToLong(ExecuteScalar(aConn, aSql));
        }

        /// <summary>
        /// (描述:按指定的表达式生成指定的条件)
        /// </summary>
        /// <remarks>
        /// 方便特殊场合明确使用其他逻辑符号。返回对象不考虑列的大小写问题。
        /// </remarks>
        /// <date>2024-08-19 00:28:38</date>
        public SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            // Each factory below passes this table's name to the base GetWhere and differs only in
            // the ESqlSearchSign and the shape of the value. The connection sign is passed through
            // unchanged.
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.Equal, aValue);
        }

        /// <summary>
        /// (描述:按指定的表达式生成指定的条件)
        /// </summary>
        /// <remarks>
        /// 方便特殊场合明确使用其他逻辑符号。返回对象不考虑列的大小写问题。
        /// </remarks>
        /// <date>2024-08-19 00:28:38</date>
        public SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.UnEqual, aValue);
        }

        /// <summary>
        /// (描述:按指定的表达式生成指定的条件)
        /// </summary>
        /// <remarks>
        /// 方便特殊场合明确使用其他逻辑符号。返回对象不考虑列的大小写问题。
        /// </remarks>
        /// <date>2024-08-19 00:28:38</date>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, long aLeft, long aRight)
        {
            // The two bounds go into a two-element array, left bound first, which is the value
            // shape used with BetweenAnd. The long, string, int and double overloads differ only
            // in element type.
            long[] aValue = { aLeft, aRight };
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, aValue);
        }

        /// <summary>
        /// (描述:按指定的表达式生成指定的条件)
        /// </summary>
        /// <remarks>
        /// 方便特殊场合明确使用其他逻辑符号。返回对象不考虑列的大小写问题。
        /// </remarks>
        /// <date>2024-08-19 00:28:38</date>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, string aLeft, string aRight)
        {
            string[] aValue = { aLeft, aRight };
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, aValue);
        }

        /// <summary>
        /// (描述:按指定的表达式生成指定的条件)
        /// </summary>
        /// <remarks>
        /// 方便特殊场合明确使用其他逻辑符号。返回对象不考虑列的大小写问题。
        /// </remarks>
        /// <date>2024-08-19 00:28:38</date>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, int aLeft, int aRight)
        {
            int[] aValue = { aLeft, aRight };
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, aValue);
        }

        /// <summary>
        /// (描述:按指定的表达式生成指定的条件)
        /// </summary>
        /// <remarks>
        /// 方便特殊场合明确使用其他逻辑符号。返回对象不考虑列的大小写问题。
        /// </remarks>
        /// <date>2024-08-19 00:28:38</date>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, double aLeft, double aRight)
        {
            double[] aValue = { aLeft, aRight };
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, aValue);
        }

        /// <summary>
        /// (描述:按指定的表达式生成指定的条件)
        /// </summary>
        /// <remarks>
        /// 方便特殊场合明确使用其他逻辑符号。返回对象不考虑列的大小写问题。
        /// </remarks>
        /// <date>2024-08-19 00:28:38</date>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, DateTime aLeft, DateTime aRight)
        {
            // The dates become strings before the range is built. The left bound goes through
            // SqlClauseBuilder.FormatDate and the right bound through
            // SqlClauseBuilder.FormatDateTime.
            string[] aValue = { SqlClauseBuilder.FormatDate(aLeft), SqlClauseBuilder.FormatDateTime(aRight) };
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, aValue);
        }

        /// <summary>
        /// (描述:按指定的表达式生成指定的条件)
        /// </summary>
        /// <remarks>
        /// 方便特殊场合明确使用其他逻辑符号。返回对象不考虑列的大小写问题。
        /// </remarks>
        /// <date>2024-08-19 00:28:38</date>
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            // The list is copied to an array for the Contain condition. A null list throws
            // NullReferenceException at ToArray, and the same holds for the other list overloads.
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray());
        }

        /// <summary>
        /// (描述:按指定的表达式生成指定的条件)
        /// </summary>
        /// <remarks>
        /// 方便特殊场合明确使用其他逻辑符号。返回对象不考虑列的大小写问题。
        /// </remarks>
        /// <date>2024-08-19 00:28:38</date>
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray());
        }

        /// <summary>
        /// (描述:按指定的表达式生成指定的条件)
        /// </summary>
        /// <remarks>
        /// 方便特殊场合明确使用其他逻辑符号。返回对象不考虑列的大小写问题。
        /// </remarks>
        /// <date>2024-08-19 00:28:38</date>
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray());
        }

        /// <summary>
        /// (描述:按指定的表达式生成指定的条件)
        /// </summary>
        /// <remarks>
        /// 方便特殊场合明确使用其他逻辑符号。返回对象不考虑列的大小写问题。
        /// </remarks>
        /// <date>2024-08-19 00:28:38</date>
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray());
        }

        /// <summary>
        /// (描述:按指定的表达式生成指定的条件)
        /// </summary>
        /// <remarks>
        /// 方便特殊场合明确使用其他逻辑符号。返回对象不考虑列的大小写问题。
        /// </remarks>
        /// <date>2024-08-19 00:28:38</date>
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray());
        }

        /// <summary>
        /// (描述:按指定的表达式生成指定的条件)
        /// </summary>
        /// <remarks>
        /// 方便特殊场合明确使用其他逻辑符号。返回对象不考虑列的大小写问题。
        /// </remarks>
        /// <date>2024-08-19 00:28:38</date>
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray());
        }

        /// <summary>
        /// (描述:按指定的表达式生成子SQL语句的条件。)
        /// </summary>
        /// <remarks>
        /// \param aTag      对应的SQL语句。返回对象不考虑列的大小写问题。
        /// </remarks>
        /// <date>2024-08-19 00:28:38</date>
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
        {
            // No value array is passed. Instead, aTag goes to GetWhere as SQL text in place of a
            // value.
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, null, false, aTag);
        }

        /// <summary>
        /// (描述:如果需自定义SQL脚本，可以使用该方法。)
        /// </summary>
        /// <remarks>
        /// 例：(Column like 'AA%') 或(Column > length(Column2))\param aTag      对应的SQL语句。返回对象不考虑列的大小写问题。\param aConnectionSign连接符\param aColumnName 本方法不支持ColumnName 参数
        /// </remarks>
        /// <date>2024-08-19 00:28:38</date>
        public SqlWhere GetWhereCustom(ESqlConnectionSign aConnectionSign, string aTag)
        {
            // The column name is passed as empty, so aTag carries the whole condition text.
            return GetWhere(mTableName, "", aConnectionSign, ESqlSearchSign.Custom, null, false, aTag);
        }

        /// <summary>
        /// (描述:按指定的表达式生成指定的条件)
        /// </summary>
        /// <remarks>
        /// 方便特殊场合明确使用其他逻辑符号。返回对象不考虑列的大小写问题。
        /// </remarks>
        /// <date>2024-08-19 00:28:38</date>
        public SqlWhere GetWhereLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {
            // The value is trimmed, each single quote is doubled and the result is wrapped in
            // quotes, so " O'Neil " becomes 'O''Neil'. Wildcards such as % are not added, so the
            // caller includes them. A null aValue throws NullReferenceException at Trim.
            string aValueTmp = "'" + aValue.Trim().Replace("'", "''") + "'";
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.Like, aValueTmp);
        }

        /// <summary>
        /// (描述:按指定的表达式生成子SQL语句的条件。)
        /// </summary>
        /// <remarks>
        /// \param aTag      对应的SQL语句。返回对象不考虑列的大小写问题。
        /// </remarks>
        /// <date>2024-08-19 00:28:38</date>
        public SqlWhere GetWhereNotExists(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
        {
            // As in the text-based NotContain overload, aTag supplies the condition text and no
            // value array is passed.
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotExists, null, false, aTag);
        }

        /// <summary>
        /// (描述:按指定的表达式生成指定的条件)
        /// </summary>
        /// <remarks>
        /// 方便特殊场合明确使用其他逻辑符号。返回对象不考虑列的大小写问题。
        /// </remarks>
        /// <date>2024-08-19 00:28:38</date>
        public SqlWhere GetWhereNotLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {
            // Uses the same quoting as GetWhereLike: trim, double each single quote, wrap in
            // quotes.
            string aValueTmp = "'" + aValue.Trim().Replace("'", "''") + "'";
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotLike, aValueTmp);
        }

        #region << ISqlOperater 接口 >>

        /// <summary>
        /// (描述:按指定的表达式生成排序对象)
        /// </summary>
        /// <remarks>
        /// 返回对象不考虑列的大小写问题。
        /// </remarks>
        /// <date>2024-08-19 00:28:38</date>
        public SqlSort GetSort(string aColumnName, ESqlOrder aOrder)
        {
            // Qualifies the sort with this table's name through the base overload.
            return GetSort(mTableName, aColumnName, aOrder);
        }

        /// <summary>
        /// (描述:按指定的表达式生成分组对象)
        /// </summary>
        /// <remarks>
        /// 返回对象不考虑列的大小写问题。
        /// </remarks>
        /// <date>2024-08-19 00:28:38</date>
        public SqlGroup GetGroup(string aColumnName)
        {
            // Qualifies the group column with this table's name through the base overload.
            return GetGroup(mTableName, aColumnName);
        }

        /// <summary>
        /// (描述:按指定的表达式生成指定的列)
        /// </summary>
        /// <remarks>
        /// 返回对象不考虑列的大小写问题。
        /// </remarks>
        /// <date>2024-08-19 00:28:38</date>
        public SqlColumn[] GetColumns(params string[] aColumnName)
        {
            // Null or empty input returns null rather than an empty array, and GetSelectCommand
            // reads null as a request for every column.
            if (aColumnName == null || aColumnName.Length == 0)
                return null;

            List<SqlColumn> aOutList = new List<SqlColumn>();
            foreach (string aCol in aColumnName)
            {
                // Each name is qualified with this table, so the select writes it as table.column.
                SqlColumn aColT = GetColumn(mTableName, aCol);
                aOutList.Add(aColT);
            }

            return aOutList.ToArray();
        }

        #endregion

        /// <summary>
        /// (描述:设置指定参数的Command)
        /// </summary>
        /// <date>2024-08-19 00:28:38</date>
        public void SetParameter(DbCommand aComm, JW_GuidesRpt aData)
        {
            // Binds every placeholder used by the insert and replace commands from the model's
            // SqlGet accessors.
            SetParameter(aComm, "@ID", aData.SqlGetID());
            SetParameter(aComm, "@Click", aData.SqlGetClick());
            SetParameter(aComm, "@Cost", aData.SqlGetCost());
            SetParameter(aComm, "@Impression", aData.SqlGetImpression());
            SetParameter(aComm, "@Cpc", aData.SqlGetCpc());
            SetParameter(aComm, "@Ctr", aData.SqlGetCtr());
            SetParameter(aComm, "@ReportDate", aData.SqlGetReportDate());
            SetParameter(aComm, "@DeviceType", aData.SqlGetDeviceType());
            SetParameter(aComm, "@LastUpdateTime", aData.SqlGetLastUpdateTime());
        }

        /// <summary>
        /// (描述:设置指定参数的Command)
        /// </summary>
        /// <date>2024-08-19 00:28:38</date>
        public void SetParameter(DbCommand aComm, JW_GuidesRpt aModel, params string[] aColumns)
        {
            // Only the listed columns are bound. The string switch matches case-sensitively, and
            // any name not in the switch is skipped without error, so its placeholder in an update
            // gets no value from this call.
            foreach (string aCol in aColumns)
            {
                switch (aCol)
                {
                    case "ID":
                        SetParameter(aComm, "@ID", aModel.SqlGetID());
                        break;
                    case "Click":
                        SetParameter(aComm, "@Click", aModel.SqlGetClick());
                        break;
                    case "Cost":
                        SetParameter(aComm, "@Cost", aModel.SqlGetCost());
                        break;
                    case "Impression":
                        SetParameter(aComm, "@Impression", aModel.SqlGetImpression());
                        break;
                    case "Cpc":
                        SetParameter(aComm, "@Cpc", aModel.SqlGetCpc());
                        break;
                    case "Ctr":
                        SetParameter(aComm, "@Ctr", aModel.SqlGetCtr());
                        break;
                    case "ReportDate":
                        SetParameter(aComm, "@ReportDate", aModel.SqlGetReportDate());
                        break;
                    case "DeviceType":
                        SetParameter(aComm, "@DeviceType", aModel.SqlGetDeviceType());
                        break;
                    case "LastUpdateTime":
                        SetParameter(aComm, "@LastUpdateTime", aModel.SqlGetLastUpdateTime());
                        break;
                }
            }
        }

        public DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // One parameter list collects the parameters of both the inner and the outer where
            // clauses, because both end up in one command text.
            List<SQLiteParameter> aParasOut = new List<SQLiteParameter>();

            StringBuilder aSql = new StringBuilder();

            aSql.Append("select ");
            // These sum expressions for clicks, cost and impressions are emitted as columns and
            // reused to derive the ratios below.
            string aClick = "sum(" + JW_GuidesRpt.TableName + ".Click)";
            string aCost = "sum(" + JW_GuidesRpt.TableName + ".Cost)";
            string aImpression = "sum(" + JW_GuidesRpt.TableName + ".Impression)";
            aSql.Append(aClick + " as WeightClick");
            aSql.Append(",");
            aSql.Append(aCost + " as WeightCost");
            aSql.Append(",");
            aSql.Append(aImpression + " as WeightImpression");
            aSql.Append(",");
            // WeightCtr is sum(Click) times MyTools.CtrMultiples times 100.0 divided by
            // sum(Impression), and the 100.0 literal makes that expression floating-point.
            // WeightCpc is sum(Cost) divided by sum(Click). When a divisor sum is 0, SQLite yields
            // NULL for the division, and the outer ifnull turns it into 0.
            aSql.Append(aClick + "*" + MyTools.CtrMultiples.ToString() + "*100.0/" + aImpression + " as WeightCtr");
            aSql.Append(",");
            aSql.Append(aCost + "/" + aClick + " as WeightCpc");
            aSql.Append(",");
            // ID is selected so the outer query can join each aggregate row to JW_Guides.ID.
            aSql.Append("ID");
            aSql.Append(" ");
            aSql.Append(" from " + JW_GuidesRpt.TableName + " ");

            // A new instance is used only to build the date conditions; it targets the same table
            // name as this one.
            DGuidesRpt aBLl = new DGuidesRpt();
            List<SqlWhere> aWheres = new List<SqlWhere>();
            // Dates are compared through ToShortDateString against DateTime.Now, so only the
            // calendar date in the current culture's format matters, not the time. If the range
            // starts today, only rows whose ReportDate equals "1900-01-01" are kept.
            if (aStartDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                var a1 = aBLl.GetWhereEqual(ESqlConnectionSign.And, "ReportDate", "1900-01-01");
                aWheres.Add(a1);
            }
            else if (aEndDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                // If the range ends today, rows with ReportDate "1900-01-01" are ORed with the
                // range from aStartDate to the day before aEndDate. For example, a start three
                // days ago and an end of today give those rows plus the three previous days.
                var a1 = aBLl.GetWhereEqual(ESqlConnectionSign.And, "ReportDate", "1900-01-01");
                aWheres.Add(a1);

                aEndDate = aEndDate.AddDays(-1);
                var a2 = aBLl.GetWhereBetweenAnd(ESqlConnectionSign.OR, "ReportDate", aStartDate, aEndDate);
                aWheres.Add(a2);
            }
            else
            {
                // Otherwise the plain range between the two given dates is used.
                var a1 = aBLl.GetWhereBetweenAnd(ESqlConnectionSign.And, "ReportDate", aStartDate, aEndDate);
                aWheres.Add(a1);
            }

            // The inner query is grouped by this table's ID, so each ID yields one aggregate row.
            List<SqlGroup> aGroup = new List<SqlGroup>();
            SqlGroup aG = new SqlGroup();
            aG.ColumnName = "ID";
            aG.TableName = JW_GuidesRpt.TableName;
            aGroup.Add(aG);
            // The inner where and group-by are appended before the inner text is embedded below.
            // As a result, its parameters enter aParasOut ahead of those from the caller's aWhere.
            SqlClauseBuilder.AppendWhere(aSql, aWheres, aParasOut);
            SqlClauseBuilder.AppendGroupBy(aSql, aGroup);

            // The outer query selects every JW_Guides column plus the five aggregates. Each
            // aggregate is wrapped in ifnull, so a guide with no matching report rows gets 0
            // instead of the NULL produced by the left join.
            StringBuilder aSqlTmp = new StringBuilder();
            aSqlTmp.Append("select ");
            aSqlTmp.Append(Editor.Domain.EditorDB.JW_Guides.TableName + ".*,");
            aSqlTmp.Append("ifnull(rpt." + "WeightClick" + ",0) as WeightClick,");
            aSqlTmp.Append("ifnull(rpt." + "WeightCost" + ",0) as WeightCost,");
            aSqlTmp.Append("ifnull(rpt." + "WeightImpression" + ",0) as WeightImpression,");
            aSqlTmp.Append("ifnull(rpt." + "WeightCtr" + ",0) as WeightCtr,");
            aSqlTmp.Append("ifnull(rpt." + "WeightCpc" + ",0) as WeightCpc");
            aSqlTmp.Append(" from " + Editor.Domain.EditorDB.JW_Guides.TableName + "");

            // The inner statement becomes the derived table rpt. It has no trailing semicolon,
            // which is what lets it sit inside the parentheses.
            aSqlTmp.Append(" left join (" + aSql.ToString() + ") rpt");
            aSqlTmp.Append(" on " + Editor.Domain.EditorDB.JW_Guides.TableName + ".ID=rpt.ID");
            // The caller's aWhere applies to the joined result outside the aggregate, not to the
            // inner table's rows.
            SqlClauseBuilder.AppendWhere(aSqlTmp, aWhere, aParasOut);

            List<SqlGroup> aGroupS = new List<SqlGroup>();
            SqlGroup aGS = new SqlGroup();
            aGS.ColumnName = "ID";
            aGS.TableName = Editor.Domain.EditorDB.JW_Guides.TableName;
            aGroupS.Add(aGS);
            // The outer query is grouped by the guide ID before the order-by clause is
            // appended.
            SqlClauseBuilder.AppendGroupBy(aSqlTmp, aGroupS);
            // The caller's sorts apply to the outer joined result, after its grouping.
            SqlClauseBuilder.AppendOrderBy(aSqlTmp, aSorts);

            aSqlTmp.Append(";");

            // The combined parameter list goes through DataReaderManager.ChangedParameter before
            // being attached to the command.
            DataReaderManager.ChangedParameter(aParasOut);

            // The only bound parameters are those from the two where clauses, so no SetParameter
            // call is needed for this command.
            DbCommand aComm = new SQLiteCommand();
            aComm.Connection = aConn;
            aComm.CommandText = aSqlTmp.ToString();
            aComm.Parameters.AddRange(aParasOut.ToArray());
            return aComm;
        }
    }
}
