/*
 * Builds SQLite commands for the MPlatformHitline table, whose columns are PlatType, Quota,
 * BudgetTips and Time, and returns them unexecuted with only the connection set. GetMax is the one
 * method here that runs SQL itself. Callers first build conditions, sorts, groups and column lists
 * with the GetWhere*, GetSort, GetGroup and GetColumns helpers, then pass them to the select,
 * delete or update builders, which append the clauses through SqlClauseBuilder and collect the
 * filter parameters. The insert, replace and update builders only write @Column placeholders, so
 * the caller must fill in the values with a SetParameter overload before running them.
 */
using Report.DataSqlite.Base;
using Report.DataInterface.ReportDB.Basic;
using Report.Model.MHitline;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using SqlClauseBuilders;
using System.Collections.Generic;
using System;
using System.Data.Common;
using System.Text;
using System.Data.SQLite;
namespace Report.DataSqlite.ReportDB.Base
{
    /// <summary>
    /// 新包赛道水位线数据带操作层
    /// </summary>
    public class DPlatformHitline : DBasic, IPlatformHitline
    {

        /// <summary>
        /// Set once in the constructor to MPlatformHitline.TableName. The command builders use that
        /// constant directly, so both always name the same table.
        /// </summary>
        private readonly string mTableName;//数据表名称

        /// <summary>
        /// 构造函数
        /// </summary>
        public DPlatformHitline()
            : base()
        {

            mTableName = MPlatformHitline.TableName;//数据表名称

        }

        #region IPlatformHitline 接口实现

        /// <summary>
        /// 获取删除命令
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aWhere">删除条件</param>
        /// <returns>数据库命令</returns>
        public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {

            // Builds "DELETE FROM <table> <where>;" from a list of conditions. Each condition
            // value goes into wListParameters, and that list is attached to the command.
            var wSql = new StringBuilder();
            wSql.Append("DELETE FROM " + MPlatformHitline.TableName + " ");

            var wListParameters = new List<SQLiteParameter>();
            // The builder writes the WHERE text and the parameters it needs in one pass. The SQL
            // and the parameter list therefore always match, and the parameters only need to be
            // added to the command afterwards.
            SqlClauseBuilder.AppendWhereClause(wSql, aWhere, wListParameters);

            wSql.Append(";");

            // The command is returned with its parameters but is not executed. Running it and
            // disposing of it is the caller's job.
            DbCommand wResult = new SQLiteCommand();
            wResult.Connection = aConn;
            wResult.CommandText = wSql.ToString();
            wResult.Parameters.AddRange(wListParameters.ToArray());

            return wResult;

        }

        /// <summary>
        /// 获取删除命令
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aUuid">删除的唯一识别ID值</param>
        /// <returns>数据库命令</returns>
        public DbCommand GetDeleteCommand(DbConnection aConn, long aUuid)
        {

            // Despite the aUuid name, this overload deletes rows whose PlatType equals the given
            // value. The resulting text is "DELETE FROM <table>  WHERE PlatType = @PlatType;".
            var wSql = new StringBuilder();
            wSql.Append("DELETE FROM " + MPlatformHitline.TableName + " ");

            var wListParameters = new List<SQLiteParameter>();
            wSql.Append(" WHERE PlatType = @PlatType");
            wSql.Append(";");

            // The parameter name has no leading "@". It binds to the @PlatType placeholder written
            // above, and aUuid is stored as a long.
            wListParameters.Add(new SQLiteParameter() { ParameterName = "PlatType", Value = aUuid });

            DbCommand wResult = new SQLiteCommand();
            wResult.Connection = aConn;
            wResult.CommandText = wSql.ToString();
            wResult.Parameters.AddRange(wListParameters.ToArray());

            return wResult;

        }

        /// <summary>
        /// 获取插入数据的命令
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <returns>数据库命令</returns>
        public DbCommand GetInsertCommand(DbConnection aConn)
        {
            // Writes only the column list and matching @-placeholders, and adds no parameters.
            // Before running the command, call SetParameter(command, model), which sets exactly
            // these four names.
            StringBuilder wSql = new StringBuilder();
            wSql.Append("INSERT INTO " + MPlatformHitline.TableName + " ");
            wSql.Append("(");

            wSql.Append("PlatType,");//平台
            wSql.Append("Quota,");//指标
            wSql.Append("BudgetTips,");//预算建议
            wSql.Append("Time");//时间

            wSql.Append(") VALUES (");

            wSql.Append("@PlatType,");//平台
            wSql.Append("@Quota,");//指标
            wSql.Append("@BudgetTips,");//预算建议
            wSql.Append("@Time" + " ");//时间

            wSql.Append(");");

            // The command goes back with CommandText only, so running it before the parameters are
            // set leaves the four placeholders unbound.
            DbCommand wResult = new SQLiteCommand();
            wResult.Connection = aConn;
            wResult.CommandText = wSql.ToString();

            return wResult;

        }

        /// <summary>
        /// 获取替换数据的命令
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <returns>数据库命令</returns>
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {

            // Same shape as the insert command, but SQLite's REPLACE INTO is INSERT OR REPLACE. A
            // row that breaks a unique or primary-key constraint is deleted and the new row is
            // inserted in its place. Parameters are supplied later through SetParameter, as with
            // insert.
            StringBuilder wSql = new StringBuilder();
            wSql.Append("REPLACE INTO " + MPlatformHitline.TableName + " ");
            wSql.Append("(");

            wSql.Append("PlatType,");//平台
            wSql.Append("Quota,");//指标
            wSql.Append("BudgetTips,");//预算建议
            wSql.Append("Time");//时间

            wSql.Append(") VALUES (");

            wSql.Append("@PlatType,");//平台
            wSql.Append("@Quota,");//指标
            wSql.Append("@BudgetTips,");//预算建议
            wSql.Append("@Time" + " ");//时间

            wSql.Append(");");

            DbCommand wResult = new SQLiteCommand();
            wResult.Connection = aConn;
            wResult.CommandText = wSql.ToString();

            return wResult;

        }

        /// <summary>
        /// 获取查询命令（根据多条查询条件，返回多条记录）
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aWhere">查询条件</param>
        /// <param name="aSorts">指定排序字段</param>
        /// <param name="aGroups">指定分组字段</param>
        /// <param name="aColumns">指定查询列</param>
        /// <returns>数据库命令</returns>
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {

            // Builds SELECT <columns> FROM <table> followed by optional WHERE, GROUP BY and ORDER
            // BY clauses. Only the WHERE step adds parameters.
            var wSql = new StringBuilder();
            var wListParameters = new List<SQLiteParameter>();

            wSql.Append("SELECT ");

            //拼接列
            if (aColumns == null || aColumns.Length == 0)
            {

                // A null or empty column array selects every column of this table. GetColumns
                // returns null when given no names, so its result can be passed here unchanged.
                wSql.Append(MPlatformHitline.TableName + ".*");

            }
            else
            {

                foreach (var wColumn in aColumns)
                {

                    // A column with no table name is written bare. One with a table name is
                    // written as Table.Column, which keeps names clear if the SQL involves other
                    // tables.
                    if (string.IsNullOrEmpty(wColumn.TableName))
                    {

                        wSql.Append(wColumn.ColumnName + ",");

                    }
                    else
                    {

                        wSql.Append(wColumn.TableName + "." + wColumn.ColumnName + ",");

                    }

                }//循环结束

                // Each column was written with a trailing comma, so the last character is cut. For
                // example, columns Quota (no table) and T.Time give "Quota,T.Time," and then
                // "Quota,T.Time".
                wSql.Remove(wSql.Length - 1, 1);

            }

            //指定表
            wSql.Append(" FROM " + MPlatformHitline.TableName + " ");

            //拼接条件
            SqlClauseBuilder.AppendWhereClause(wSql, aWhere, wListParameters);

            //拼接分组
            SqlClauseBuilder.AppendGroupByClause(wSql, aGroups);

            //拼接排序字段
            SqlClauseBuilder.AppendOrderByClause(wSql, aSorts);

            // The clauses were appended as WHERE, then GROUP BY, then ORDER BY, which is the order
            // SQL requires. Reordering those three calls would produce invalid SQL whenever more
            // than one of them is non-empty.
            wSql.Append(";");

            DbCommand wResult = new SQLiteCommand();
            wResult.Connection = aConn;
            wResult.CommandText = wSql.ToString();
            // Only the WHERE builder filled wListParameters, so grouping and sorting add no
            // parameters.
            wResult.Parameters.AddRange(wListParameters.ToArray());

            return wResult;

        }

        /// <summary>
        /// 获取更新命令（根据多条查询条件，更新多条记录）
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aWhere">更新的条件</param>
        /// <param name="aColumns">指定更新的列</param>
        /// <returns>数据库命令</returns>
        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {

            //判断是否有指定的值
            if (aColumns == null || aColumns.Length == 0)
            {
                // With no columns to set, the command's text is a lone ";", which SQLite treats as
                // an empty statement, so nothing is updated. The connection is cast to
                // SQLiteConnection here.
                return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = ";" };
            }

            var wSql = new StringBuilder();
            var wListParameters = new List<SQLiteParameter>();

            wSql.Append("UPDATE " + MPlatformHitline.TableName + " SET ");
            foreach (var wColumn in aColumns)
            {
                // Each column is written as Column=@Column. The values must then be supplied with
                // SetParameter(command, model, sameColumns). For example, Quota and Time give "SET
                // Quota=@Quota,Time=@Time," before the final comma is removed.
                wSql.Append(wColumn + "=@" + wColumn + ",");
            }//循环结束
            // Removes the comma after the last assignment. There is always at least one, because
            // of the empty check above.
            wSql.Remove(wSql.Length - 1, 1);

            //拼接条件
            SqlClauseBuilder.AppendWhereClause(wSql, aWhere, wListParameters);

            // The WHERE parameters come from the condition list, while the SET values are not
            // added here. The caller adds them to the same command afterwards.
            wSql.Append(";");

            DbCommand wResult = new SQLiteCommand();
            wResult.Connection = aConn;
            wResult.CommandText = wSql.ToString();
            wResult.Parameters.AddRange(wListParameters.ToArray());

            return wResult;

        }

        /// <summary>
        /// 获取更新命令（根据唯一识别ID值更新记录）
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aUuid">更新的唯一识别ID值</param>
        /// <param name="aColumns">指定更新的列</param>
        /// <returns>数据库命令</returns>
        public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns)
        {

            //判断是否有指定的值
            if (aColumns == null || aColumns.Length == 0)
            {
                // Same no-op result as the condition-based overload when no columns are given. No
                // WHERE clause or PlatType parameter is built.
                return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = ";" };
            }

            var wSql = new StringBuilder();
            var wListParameters = new List<SQLiteParameter>();

            wSql.Append("UPDATE " + MPlatformHitline.TableName + " SET ");
            foreach (var wColumn in aColumns)
            {
                wSql.Append(wColumn + "=@" + wColumn + ",");
            }//循环结束
            wSql.Remove(wSql.Length - 1, 1);

            // The row is chosen by PlatType, and the aUuid argument is bound to @PlatType just
            // below.
            wSql.Append(" WHERE PlatType = @PlatType");
            wSql.Append(";");

            // The PlatType key parameter is added here. The SET values still come later from
            // SetParameter with the same column names.
            wListParameters.Add(new SQLiteParameter() { ParameterName = "PlatType", Value = aUuid });

            DbCommand wResult = new SQLiteCommand();
            wResult.Connection = aConn;
            wResult.CommandText = wSql.ToString();
            wResult.Parameters.AddRange(wListParameters.ToArray());

            return wResult;

        }

        /// <summary>
        /// 获取当前表中的最大值
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aColumn">列名称</param>
        /// <returns>最大值</returns>
        public long GetMax(DbConnection aConn, string aColumn)
        {

            // The column and table names are put straight into the SQL text, and nothing else is
            // parameterised. ExecuteScalar comes from DBasic and runs the query on aConn at once.
            string wStrSql = string.Format("SELECT max({0}) FROM {1} ", aColumn, mTableName);
            // SQL max() returns NULL when the table has no rows. MyConvert.ToLong decides what
            // that NULL, or any other scalar, becomes as a long.
            return MyConvert.ToLong(ExecuteScalar(aConn, wStrSql));

        }

        #endregion

        #region 获取Where

        /// <summary>
        /// 获取【等于】的条件
        /// </summary>
        /// <param name="aConnectionSign">上一个条件的连接符</param>
        /// <param name="aColumnName">指定列名称</param>
        /// <param name="aValue">值</param>
        /// <returns>条件值</returns>
        public SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {

            // Each condition helper forwards to the inherited GetWhere with this table's name, a
            // search sign and the value, always passing false as the sixth argument. The resulting
            // SqlWhere is later written out by SqlClauseBuilder.AppendWhereClause in the select,
            // update or delete builders.
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.Equal, aValue, false);

        }

        /// <summary>
        /// 获取【不等于】的条件
        /// </summary>
        /// <param name="aConnectionSign">上一个条件的连接符</param>
        /// <param name="aColumnName">指定列名称</param>
        /// <param name="aValue">值</param>
        /// <returns>条件值</returns>
        public SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {

            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.UnEqual, aValue, false);

        }

        /// <summary>
        /// 获取【Between...and...】的条件
        /// </summary>
        /// <param name="aConnectionSign">上一个条件的连接符</param>
        /// <param name="aColumnName">指定列名称</param>
        /// <param name="aLeft">左边的值</param>
        /// <param name="aRight">右边的值</param>
        /// <returns>条件值</returns>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, long aLeft, long aRight)
        {

            long[] wValue = new long[] { aLeft, aRight };
            // A BETWEEN condition carries its two bounds as a two-element array, left bound first.
            // The long, string, int, double and DateTime overloads differ only in the element
            // type.
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, wValue, false);

        }

        /// <summary>
        /// 获取【Between...and...】的条件
        /// </summary>
        /// <param name="aConnectionSign">上一个条件的连接符</param>
        /// <param name="aColumnName">指定列名称</param>
        /// <param name="aLeft">左边的值</param>
        /// <param name="aRight">右边的值</param>
        /// <returns>条件值</returns>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, string aLeft, string aRight)
        {

            string[] wValue = new string[] { aLeft, aRight };
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, wValue, false);

        }

        /// <summary>
        /// 获取【Between...and...】的条件
        /// </summary>
        /// <param name="aConnectionSign">上一个条件的连接符</param>
        /// <param name="aColumnName">指定列名称</param>
        /// <param name="aLeft">左边的值</param>
        /// <param name="aRight">右边的值</param>
        /// <returns>条件值</returns>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, int aLeft, int aRight)
        {

            int[] wValue = new int[] { aLeft, aRight };
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, wValue, false);

        }

        /// <summary>
        /// 获取【Between...and...】的条件
        /// </summary>
        /// <param name="aConnectionSign">上一个条件的连接符</param>
        /// <param name="aColumnName">指定列名称</param>
        /// <param name="aLeft">左边的值</param>
        /// <param name="aRight">右边的值</param>
        /// <returns>条件值</returns>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, double aLeft, double aRight)
        {

            double[] wValue = new double[] { aLeft, aRight };
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, wValue, false);

        }

        /// <summary>
        /// 获取【Between...and...】的条件
        /// </summary>
        /// <param name="aConnectionSign">上一个条件的连接符</param>
        /// <param name="aColumnName">指定列名称</param>
        /// <param name="aLeft">左边的值</param>
        /// <param name="aRight">右边的值</param>
        /// <returns>条件值</returns>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, DateTime aLeft, DateTime aRight)
        {

            // The left bound goes through the date-time formatter and the right bound through the
            // date formatter, which gives the end of that day.
            string[] wValue = new string[] { SqlClauseBuilder.FormatDateTimeValue(aLeft), SqlClauseBuilder.FormatDateValue(aRight) };
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, wValue, false);

        }

        /// <summary>
        /// 获取【in】的条件
        /// </summary>
        /// <param name="aConnectionSign">上一个条件的连接符</param>
        /// <param name="aColumnName">指定列名称</param>
        /// <param name="aValue">值</param>
        /// <returns>条件值</returns>
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {

            // The list is copied to an array, so a null list throws a NullReferenceException here,
            // before GetWhere is reached. The int, string and not-in overloads below do the same.
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false);

        }

        /// <summary>
        /// 获取【in】的条件
        /// </summary>
        /// <param name="aConnectionSign">上一个条件的连接符</param>
        /// <param name="aColumnName">指定列名称</param>
        /// <param name="aValue">值</param>
        /// <returns>条件值</returns>
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {

            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false);

        }

        /// <summary>
        /// 获取【in】的条件
        /// </summary>
        /// <param name="aConnectionSign">上一个条件的连接符</param>
        /// <param name="aColumnName">指定列名称</param>
        /// <param name="aValue">值</param>
        /// <returns>条件值</returns>
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {

            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false);

        }

        /// <summary>
        /// 获取【not in】的条件
        /// </summary>
        /// <param name="aConnectionSign">上一个条件的连接符</param>
        /// <param name="aColumnName">指定列名称</param>
        /// <param name="aValue">值</param>
        /// <returns>条件值</returns>
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {

            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false);

        }

        /// <summary>
        /// 获取【not in】的条件
        /// </summary>
        /// <param name="aConnectionSign">上一个条件的连接符</param>
        /// <param name="aColumnName">指定列名称</param>
        /// <param name="aValue">值</param>
        /// <returns>条件值</returns>
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {

            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false);

        }

        /// <summary>
        /// 获取【not in】的条件
        /// </summary>
        /// <param name="aConnectionSign">上一个条件的连接符</param>
        /// <param name="aColumnName">指定列名称</param>
        /// <param name="aValue">值</param>
        /// <returns>条件值</returns>
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {

            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false);

        }

        /// <summary>
        /// 获取【FindInSet】的条件
        /// </summary>
        /// <param name="aConnectionSign">上一个条件的连接符</param>
        /// <param name="aTag">检索的值，例如Gitee:FindInSet(aColumnValue, 'Gitee,Github')</param>
        /// <returns>条件值</returns>
        public SqlWhere GetWhereCustom(ESqlConnectionSign aConnectionSign, string aTag)
        {

            // A custom condition has no column and no value. The whole expression travels in aTag,
            // the seventh argument, and GetWhere receives an empty column name and a null value.
            return GetWhere(mTableName, "", aConnectionSign, ESqlSearchSign.Custom, null, false, aTag);

        }

        /// <summary>
        /// 获取【Like】的条件
        /// </summary>
        /// <param name="aConnectionSign">上一个条件的连接符</param>
        /// <param name="aColumnName">指定列名称</param>
        /// <param name="aValue">值</param>
        /// <returns>条件值</returns>
        public SqlWhere GetWhereLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {

            // The value is trimmed and wrapped in "%" on both sides, so it matches anywhere in the
            // column. For example, " abc " becomes "%abc%". A null aValue throws when Trim is
            // called.
            string wValue = "%" + aValue.Trim() + "%";
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.Like, wValue, false);

        }

        /// <summary>
        /// 获取【NotExists】的条件
        /// </summary>
        /// <param name="aConnectionSign">上一个条件的连接符</param>
        /// <param name="aColumnName">指定列名称</param>
        /// <param name="aTag">检索的值，例如Android:NotExists(SELECT LabelName FROM LabelInformation WHERE LabelName IN ('Android', 'C#', 'C++'))</param>
        /// <returns>条件值</returns>
        public SqlWhere GetWhereNotExists(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
        {

            // Like the custom condition, the value is null and the subquery text goes in aTag, but
            // a column name is kept here.
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotExists, null, false, aTag);

        }

        /// <summary>
        /// 获取【Not Like】的条件
        /// </summary>
        /// <param name="aConnectionSign">上一个条件的连接符</param>
        /// <param name="aColumnName">指定列名称</param>
        /// <param name="aValue">值</param>
        /// <returns>条件值</returns>
        public SqlWhere GetWhereNotLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {

            // Built the same way as GetWhereLike: the value is trimmed and wrapped as "%value%",
            // but the NotLike sign is used.
            string wValue = "%" + aValue.Trim() + "%";
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotLike, wValue, false);

        }

        /// <summary>
        /// 获取排序条件
        /// </summary>
        /// <param name="aColumnName">根据该列顺序或逆序排序</param>
        /// <param name="aOrder">顺序，或逆序</param>
        /// <returns>条件值</returns>
        public SqlSort GetSort(string aColumnName, ESqlOrder aOrder)
        {

            // Forwards to the inherited GetSort and GetGroup overloads that take a table name, so
            // sorts and groups are qualified with this table.
            return GetSort(mTableName, aColumnName, aOrder);

        }

        /// <summary>
        /// 获取分组条件
        /// </summary>
        /// <param name="aColumnName">根据该列分组</param>
        /// <returns>条件值</returns>
        public SqlGroup GetGroup(string aColumnName)
        {

            return GetGroup(mTableName, aColumnName);

        }

        /// <summary>
        /// 获取列的集合
        /// </summary>
        /// <param name="aColumnName">列名称</param>
        /// <returns>列的集合</returns>
        public SqlColumn[] GetColumns(params string[] aColumnName)
        {

            // With no names this returns null, not an empty array, which GetSelectCommand reads as
            // selecting all columns.
            if (aColumnName == null || aColumnName.Length == 0)
            {
                return null;
            }

            var wColumns = new List<SqlColumn>();
            foreach (string wColumnName in aColumnName)
            {

                // Each name is tied to this table, so GetSelectCommand writes it as Table.Column.
                SqlColumn wColumn = GetColumn(mTableName, wColumnName);
                wColumns.Add(wColumn);

            }//循环结束

            return wColumns.ToArray();

        }

        #endregion

        #region SetParameter

        /// <summary>
        /// 向参数集合中设置参数，不用指定数据类型
        /// </summary>
        /// <param name="aComm">命令</param>
        /// <param name="aData">要添加的数据类</param>
        public void SetParameter(DbCommand aComm, MPlatformHitline aData)
        {

            // Sets all four parameters whose names match the placeholders in the insert and
            // replace commands. Call it after GetInsertCommand or GetReplaceCommand and before
            // running the command.
            SetParameter(aComm, "PlatType", aData.GetPlatType());
            SetParameter(aComm, "Quota", aData.GetQuota());
            SetParameter(aComm, "BudgetTips", aData.GetBudgetTips());
            SetParameter(aComm, "Time", aData.GetTime());

        }

        /// <summary>
        /// 向参数集合中设置参数，不用指定数据类型
        /// </summary>
        /// <param name="aComm">命令</param>
        /// <param name="aModel">要添加的数据类</param>
        /// <param name="aColumns">要添加的列</param>
        public void SetParameter(DbCommand aComm, MPlatformHitline aModel, params string[] aColumns)
        {

            foreach (string wColumn in aColumns)
            {

                // Only the four known column names are handled. Any other name matches no case and
                // is skipped, so its @placeholder in an update command stays unbound.
                switch (wColumn)
                {
                //平台
                case "PlatType":
                    // The names set here must match those passed to GetUpdateCommand, because that
                    // method wrote "Column=@Column" for each one.
                    SetParameter(aComm, "PlatType", aModel.GetPlatType());
                    break;
                //指标
                case "Quota":
                    SetParameter(aComm, "Quota", aModel.GetQuota());
                    break;
                //预算建议
                case "BudgetTips":
                    SetParameter(aComm, "BudgetTips", aModel.GetBudgetTips());
                    break;
                //时间
                case "Time":
                    SetParameter(aComm, "Time", aModel.GetTime());
                    break;
                }

            }//循环结束

        }

        #endregion

    }//类结束
}//命名空间结束
