/*
 * Builds SQLite commands, and the where, sort, group and column descriptors that go into them, for
 * the JW_WindowsRpt table. Each row of that table holds an ID, a device type, click, cost,
 * impression, Cpc and Ctr figures, a report date and a last update time. The command builders only
 * produce SQL text plus the parameters their where clauses need. Column values for insert, replace
 * and update are bound afterward through SetParameter, so callers build the command, then set
 * parameters, then execute. Descriptors made by the GetWhere, GetSort, GetGroup and GetColumns
 * helpers are passed back into the builders, which hand them to SqlClauseBuilder to append clauses
 * and collect parameters.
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
    /// WindowsRpt 数据库操作基础类
    /// </summary>
    public class DWindowsRpt : DBasic, IWindowsRpt
    {
        /// <summary>
        /// WindowsRpt表名
        /// </summary>
        private readonly string tableName;

        /// <summary>
        /// Stores the table name once for the descriptor helpers and GetMax. The command builders
        /// read JW_WindowsRpt.TableName directly, which is the same value, so both routes always
        /// name the same table.
        /// </summary>
        public DWindowsRpt() : base()
        {
            this.tableName = JW_WindowsRpt.TableName;
        }




        /// <summary>
        /// 根据 sql条件数组 得到删除命令
        /// </summary>
        /// <param name="aConn">当前连接</param>
        /// <param name="aWhere">需要匹配的所有Where</param>
        /// <returns></returns>
        public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            // The text starts as a delete over the table. SqlClauseBuilder.AppendWhere then
            // appends the where clause and fills ParameterList with the parameters that clause
            // refers to, which keeps the text and the parameters in step.
            StringBuilder sqlStr = new StringBuilder();
            sqlStr.Append(@"delete FROM " + JW_WindowsRpt.TableName + $" ");

            List<SQLiteParameter> ParameterList = new List<SQLiteParameter>();

            SqlClauseBuilder.AppendWhere(sqlStr, aWhere, ParameterList);

            sqlStr.Append(";");

            DbCommand comm = new SQLiteCommand();
            comm.Connection = aConn;
            comm.CommandText = sqlStr.ToString();
            // Parameters are attached only after the text is finished, because AppendWhere is what
            // creates them; attaching earlier would miss them.
            comm.Parameters.AddRange(ParameterList.ToArray());

            return comm;
        }


        /// <summary>
        /// 根据 主键ID 得到删除命令
        /// </summary>
        /// <param name="aConn">当前连接</param>
        /// <param name="aUuid">主键ID</param>
        /// <returns></returns>
        public DbCommand GetDeleteCommand(DbConnection aConn, long aUuid)
        {
            // Deletes the rows whose ID equals aUuid. The ID is bound as a parameter rather than
            // written into the text.
            StringBuilder sqlStr = new StringBuilder();
            sqlStr.Append(@"delete FROM " + JW_WindowsRpt.TableName + $" ");

            List<SQLiteParameter> ParameterList = new List<SQLiteParameter>();

            sqlStr.Append(@"WHERE (`ID` = @ID) ");
            sqlStr.Append(";");

            // The parameter name must match the @ID placeholder in the text exactly, or SQLite
            // finds no value for it.
            ParameterList.Add(new SQLiteParameter() { ParameterName = "@ID", Value = aUuid });

            DbCommand comm = new SQLiteCommand();
            comm.Connection = aConn;
            comm.CommandText = sqlStr.ToString();
            comm.Parameters.AddRange(ParameterList.ToArray());

            return comm;
        }


        /// <summary>
        /// 根据 新增 获得语句
        /// </summary>
        /// <param name="aConn">当前连接</param>
        /// <returns></returns>
        public DbCommand GetInsertCommand(DbConnection aConn)
        {
            // The column list and the VALUES placeholders list the same nine names in the same
            // order. SetParameter binds those placeholder names, so a column added here must also
            // be added to the VALUES list and to both SetParameter overloads.
            StringBuilder sqlStr = new StringBuilder();
            sqlStr.Append(@"INSERT INTO " + JW_WindowsRpt.TableName + "(");

            sqlStr.Append(@"`ID`");
            sqlStr.Append(@",`DeviceType`");
            sqlStr.Append(@",`Click`");
            sqlStr.Append(@",`Cost`");
            sqlStr.Append(@",`Impression`");
            sqlStr.Append(@",`Cpc`");
            sqlStr.Append(@",`Ctr`");
            sqlStr.Append(@",`ReportDate`");
            sqlStr.Append(@",`LastUpdateTime`");

            sqlStr.Append(@") VALUES (");
            sqlStr.Append(@"@ID");
            sqlStr.Append(@",@DeviceType");
            sqlStr.Append(@",@Click");
            sqlStr.Append(@",@Cost");
            sqlStr.Append(@",@Impression");
            sqlStr.Append(@",@Cpc");
            sqlStr.Append(@",@Ctr");
            sqlStr.Append(@",@ReportDate");
            sqlStr.Append(@",@LastUpdateTime");

            sqlStr.Append(@");");

            // No parameters are attached here. The caller must call SetParameter with the row
            // before executing, otherwise none of the nine placeholders has a value.
            DbCommand comm = new SQLiteCommand();
            comm.Connection = aConn;
            comm.CommandText = sqlStr.ToString();

            return comm;
        }



        /// <summary>
        /// 根据 添加或替换 获得语句
        /// </summary>
        /// <param name="aConn">当前连接</param>
        /// <returns></returns>
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            // Same nine columns and placeholders as GetInsertCommand. With INSERT OR REPLACE,
            // SQLite deletes any row that conflicts on a unique or primary key constraint and then
            // inserts the new one, so a row with an existing key is overwritten instead of making
            // the insert fail.
            StringBuilder sqlStr = new StringBuilder();
            sqlStr.Append(@"INSERT OR REPLACE INTO " + JW_WindowsRpt.TableName + "(");

            sqlStr.Append(@"`ID`");
            sqlStr.Append(@",`DeviceType`");
            sqlStr.Append(@",`Click`");
            sqlStr.Append(@",`Cost`");
            sqlStr.Append(@",`Impression`");
            sqlStr.Append(@",`Cpc`");
            sqlStr.Append(@",`Ctr`");
            sqlStr.Append(@",`ReportDate`");
            sqlStr.Append(@",`LastUpdateTime`");

            sqlStr.Append(@") VALUES (");
            sqlStr.Append(@"@ID");
            sqlStr.Append(@",@DeviceType");
            sqlStr.Append(@",@Click");
            sqlStr.Append(@",@Cost");
            sqlStr.Append(@",@Impression");
            sqlStr.Append(@",@Cpc");
            sqlStr.Append(@",@Ctr");
            sqlStr.Append(@",@ReportDate");
            sqlStr.Append(@",@LastUpdateTime");

            sqlStr.Append(@");");

            // As with the insert command, the values are bound later through SetParameter with a
            // JW_WindowsRpt row.
            DbCommand comm = new SQLiteCommand();
            comm.Connection = aConn;
            comm.CommandText = sqlStr.ToString();

            return comm;
        }


        /// <summary>
        /// 根据 sql条件 得到查询命令
        /// </summary>
        /// <param name="aConn">当前连接</param>
        /// <param name="aWhere">wh查询条件</param>
        /// <param name="aSorts">排序条件</param>
        /// <param name="aGroups">避免重复的列</param>
        /// <param name="aColumns">要获取的列 为空表示 获取全部列</param>
        /// <returns></returns>
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // Builds SELECT, then the column list, then FROM the table, then the WHERE, GROUP BY
            // and ORDER BY clauses. All where parameters gathered along the way end up on the
            // returned command.
            StringBuilder sqlStr = new StringBuilder();
            List<SQLiteParameter> ParameterList = new List<SQLiteParameter>();

            sqlStr.Append(@"SELECT ");

            // A null or empty column set selects every column of the table. GetColumns returns
            // null when it is given no names, so its result can be passed straight in.
            if (aColumns == null || aColumns.Length == 0)
            {
                sqlStr.Append(JW_WindowsRpt.TableName + ".* ");
            }
            else
            {
                // Each column is written as table.column when a table name is set, and as the bare
                // name otherwise, followed by a comma. For example, columns (no table, Click) and
                // (table T, Cost) give Click,T.Cost, after the trailing comma is cut below.
                foreach (SqlColumn col in aColumns)
                {
                    if (string.IsNullOrEmpty(col.TableName))
                    {
                        sqlStr.Append(col.ColumnName + ",");
                    }
                    else
                    {
                        sqlStr.Append(col.TableName + "." + col.ColumnName + ",");
                    }
                }

                // Cuts the final comma. This branch runs only with at least one column, so there
                // is always a comma to remove.
                sqlStr.Remove(sqlStr.Length - 1, 1);
            }

            sqlStr.Append(@" FROM " + JW_WindowsRpt.TableName + $" ");
            // The clauses are appended in the order SQL requires: WHERE, then GROUP BY, then ORDER
            // BY. Reordering these calls would produce invalid SQL.
            SqlClauseBuilder.AppendWhere(sqlStr, aWhere, ParameterList);
            SqlClauseBuilder.AppendGroupBy(sqlStr, aGroups);
            SqlClauseBuilder.AppendOrderBy(sqlStr, aSorts);

            sqlStr.Append(";");

            DbCommand comm = new SQLiteCommand();
            comm.Connection = aConn;
            comm.CommandText = sqlStr.ToString();
            comm.Parameters.AddRange(ParameterList.ToArray());

            return comm;
        }


        /// <summary>
        /// 根据 sql条件 得到修改命令
        /// </summary>
        /// <param name="aConn">当前连接</param>
        /// <param name="aWhere">where条件</param>
        /// <param name="aColumns">需要修改的列名</param>
        /// <returns></returns>
        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {
            // With no columns there is nothing to set, so the method returns a command whose text
            // is only a semicolon. The cast requires aConn to be a SQLiteConnection; any other
            // DbConnection throws InvalidCastException here.
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = ";" };
            }

            StringBuilder sqlStr = new StringBuilder();

            List<SQLiteParameter> ParameterList = new List<SQLiteParameter>();

            sqlStr.Append(@"UPDATE " + JW_WindowsRpt.TableName + @" SET ");

            // Each name becomes name = @name. For example, Click and Cost give Click = @Click,Cost
            // = @Cost once the trailing comma is cut. Names go into the text unquoted, so each one
            // must be a valid column name as written.
            foreach (string col in aColumns)
            {
                sqlStr.Append(col + @" = @" + col + ",");
            }

            sqlStr.Remove(sqlStr.Length - 1, 1);

            // Only the where parameters are collected here. The SET values are bound later through
            // SetParameter, using the column names with an @ prefix to match the placeholders
            // built above.
            SqlClauseBuilder.AppendWhere(sqlStr, aWhere, ParameterList);

            sqlStr.Append(";");

            DbCommand comm = new SQLiteCommand();
            comm.Connection = aConn;
            comm.CommandText = sqlStr.ToString();
            comm.Parameters.AddRange(ParameterList.ToArray());

            return comm;
        }


        /// <summary>
        /// 根据 主键ID 得到修改命令
        /// </summary>
        /// <param name="aConn">当前连接</param>
        /// <param name="aUuid">主键ID</param>
        /// <param name="aColumns">需要修改的列名</param>
        /// <returns></returns>
        public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns)
        {
            // Same early return as the where-based overload: no columns gives a semicolon-only
            // command, and aConn must be a SQLiteConnection.
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = ";" };
            }

            StringBuilder sqlStr = new StringBuilder();

            List<SQLiteParameter> ParameterList = new List<SQLiteParameter>();

            sqlStr.Append(@"UPDATE " + JW_WindowsRpt.TableName + @" SET ");

            // Builds the same name = @name list as the where-based overload, cutting the trailing
            // comma afterward.
            foreach (string col in aColumns)
            {
                sqlStr.Append(col + @" = @" + col + ",");
            }

            sqlStr.Remove(sqlStr.Length - 1, 1);

            // The row is chosen by ID alone. The leading space keeps WHERE separate from the last
            // SET item.
            sqlStr.Append(@" WHERE (`ID` = @ID) ");
            sqlStr.Append(";");

            // Only @ID is bound here. Each @column in the SET list still needs SetParameter before
            // the command is executed.
            ParameterList.Add(new SQLiteParameter() { ParameterName = "@ID", Value = aUuid });

            DbCommand comm = new SQLiteCommand();
            comm.Connection = aConn;
            comm.CommandText = sqlStr.ToString();
            comm.Parameters.AddRange(ParameterList.ToArray());

            return comm;
        }


        /// <summary>
        /// 得到这个字段的最大值
        /// </summary>
        /// <param name="aConn">当前连接</param>
        /// <param name="aColumn">列名</param>
        /// <returns></returns>
        public long GetMax(DbConnection aConn, string aColumn)
        {
            // The column and table names are formatted straight into the text and no parameters
            // are used. The scalar result of MAX is converted with MyConvert.ToLong.
            string command = string.Format(
                "SELECT MAX({0}) FROM {1};", aColumn, tableName);
            return MyConvert.ToLong(ExecuteScalar(aConn, command));
        }


        #region 传入表名的函数

        /// <summary>
        /// 一般的相等
        /// </summary>
        /// <param name="aConnectionSign">该Where与前一个Where的连接词</param>
        /// <param name="aColumnName">字段名</param>
        /// <param name="aValue">相等的值</param>
        /// <returns></returns>
        public SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            // Each where helper below ties its condition to this table through the tableName
            // field. Unless a tag is what the helper is for, it passes false and an empty tag to
            // the base GetWhere, and only the search sign and the value change from one helper to
            // the next.
            return GetWhere(tableName, aColumnName, aConnectionSign,
                           ESqlSearchSign.Equal, aValue, false, "");
        }


        /// <summary>
        /// 生成WHERE条件 相反的"
        /// </summary>
        /// <param name="aConnectionSign">该Where与前一个Where的连接词</param>
        /// <param name="aColumnName">字段名</param>
        /// <param name="aValue">相等的值</param>
        /// <returns></returns>
        public SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            // Same as GetWhereEqual, but with the UnEqual search sign.
            return GetWhere(tableName, aColumnName, aConnectionSign,
                           ESqlSearchSign.UnEqual, aValue, false, "");
        }

        /// <summary>
        /// where Between And
        /// </summary>
        /// <param name="aConnectionSign">该Where与前一个Where的连接词</param>
        /// <param name="aColumnName">字段名</param>
        /// <param name="aLeft">比较值 左</param>
        /// <param name="aRight">比较值 右</param>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, long aLeft, long aRight)
        {
            // The left and right bounds are packed into a two-element array in that order, so 5
            // and 9 give {5, 9}. The BetweenAnd overloads differ only in the element type of this
            // array.
            long[] ValueList = new long[2] { aLeft, aRight };
            return GetWhere(tableName, aColumnName, aConnectionSign,
                           ESqlSearchSign.BetweenAnd, ValueList, false, "");
        }

        /// <summary>
        /// where Between And
        /// </summary>
        /// <param name="aConnectionSign">该Where与前一个Where的连接词</param>
        /// <param name="aColumnName">字段名</param>
        /// <param name="aLeft">比较值 左</param>
        /// <param name="aRight">比较值 右</param>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, string aLeft, string aRight)
        {
            // String bounds are passed as they are, so their comparison follows whatever values
            // the column holds.
            string[] ValueList = new string[2] { aLeft, aRight };
            return GetWhere(tableName, aColumnName, aConnectionSign,
                           ESqlSearchSign.BetweenAnd, ValueList, false, "");
        }


        /// <summary>
        /// where Between And
        /// </summary>
        /// <param name="aConnectionSign">该Where与前一个Where的连接词</param>
        /// <param name="aColumnName">字段名</param>
        /// <param name="aLeft">比较值 左</param>
        /// <param name="aRight">比较值 右</param>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, int aLeft, int aRight)
        {
            // Same packing as the long overload, with int elements.
            int[] ValueList = new int[2] { aLeft, aRight };
            return GetWhere(tableName, aColumnName, aConnectionSign,
                           ESqlSearchSign.BetweenAnd, ValueList, false, "");
        }


        /// <summary>
        /// where Between And
        /// </summary>
        /// <param name="aConnectionSign">该Where与前一个Where的连接词</param>
        /// <param name="aColumnName">字段名</param>
        /// <param name="aLeft">比较值 左</param>
        /// <param name="aRight">比较值 右</param>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, double aLeft, double aRight)
        {
            // Same packing as the long overload, with double elements.
            double[] ValueList = new double[2] { aLeft, aRight };
            return GetWhere(tableName, aColumnName, aConnectionSign,
                           ESqlSearchSign.BetweenAnd, ValueList, false, "");
        }


        /// <summary>
        /// where Between And
        /// </summary>
        /// <param name="aConnectionSign">该Where与前一个Where的连接词</param>
        /// <param name="aColumnName">字段名</param>
        /// <param name="aLeft">比较值 左</param>
        /// <param name="aRight">比较值 右</param>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, DateTime aLeft, DateTime aRight)
        {
            // The left bound is formatted with SqlClauseBuilder.FormatDate and the right bound
            // with FormatDateTime, so the two ends of the range go through different formatters
            // before being passed as strings.
            string[] ValueList = new string[2] { SqlClauseBuilder.FormatDate(aLeft), SqlClauseBuilder.FormatDateTime(aRight) };
            return GetWhere(tableName, aColumnName, aConnectionSign,
                           ESqlSearchSign.BetweenAnd, ValueList, false, "");
        }


        /// <summary>
        /// 生成包含条件
        /// </summary>
        /// <param name="aConnectionSign">该Where与前一个Where的连接词</param>
        /// <param name="aColumnName">字段名</param>
        /// <param name="aValue">要包含值</param>
        /// <returns></returns>
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            // The list is copied with ToArray, so a null list throws NullReferenceException before
            // any descriptor is made. The Contain overloads differ only in element type.
            return GetWhere(tableName, aColumnName, aConnectionSign,
                           ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }


        /// <summary>
        /// 生成包含条件
        /// </summary>
        /// <param name="aConnectionSign">该Where与前一个Where的连接词</param>
        /// <param name="aColumnName">字段名</param>
        /// <param name="aValue">要包含值</param>
        /// <returns></returns>
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            // Same as the long overload, with int values.
            return GetWhere(tableName, aColumnName, aConnectionSign,
                           ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }


        /// <summary>
        /// 生成包含条件
        /// </summary>
        /// <param name="aConnectionSign">该Where与前一个Where的连接词</param>
        /// <param name="aColumnName">字段名</param>
        /// <param name="aValue">要包含值</param>
        /// <returns></returns>
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            // Same as the long overload, with string values.
            return GetWhere(tableName, aColumnName, aConnectionSign,
                           ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }


        /// <summary>
        /// 生成不包含条件
        /// </summary>
        /// <param name="aConnectionSign">该Where与前一个Where的连接词</param>
        /// <param name="aColumnName">字段名</param>
        /// <param name="aValue">要包含值</param>
        /// <returns></returns>
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            // Uses the NotContain sign with the list copied to an array; a null list throws
            // NullReferenceException.
            return GetWhere(tableName, aColumnName, aConnectionSign,
                           ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
        }


        /// <summary>
        /// 生成不包含条件
        /// </summary>
        /// <param name="aConnectionSign">该Where与前一个Where的连接词</param>
        /// <param name="aColumnName">字段名</param>
        /// <param name="aValue">要包含值</param>
        /// <returns></returns>
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            // Same as the int overload, with long values.
            return GetWhere(tableName, aColumnName, aConnectionSign,
                           ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
        }

        /// <summary>
        /// 生成不包含条件
        /// </summary>
        /// <param name="aConnectionSign">该Where与前一个Where的连接词</param>
        /// <param name="aColumnName">字段名</param>
        /// <param name="aValue">要包含值</param>
        /// <returns></returns>
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            // Same as the int overload, with string values.
            return GetWhere(tableName, aColumnName, aConnectionSign,
                           ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
        }


        /// <summary>
        /// 生成不包含条件
        /// </summary>
        /// <param name="aConnectionSign">该Where与前一个Where的连接词</param>
        /// <param name="aColumnName">字段名</param>
        /// <param name="aTag">自定义的特殊字符， 命令语句将直接写入</param>
        /// <returns></returns>
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
        {

            // No value list is given. The condition comes from aTag, which is written into the
            // command text as it stands.
            return GetWhere(tableName, aColumnName, aConnectionSign,
                           ESqlSearchSign.NotContain, null, false, aTag);
        }




        /// <summary>
        /// 自定义特殊需求时使用 不建议使用此方式 请全部使用系统自带方法
        /// </summary>
        /// <param name="aConnectionSign">该Where与前一个Where的连接词</param>
        /// <param name="aTag">自定义的特殊字符， 命令语句将直接写入</param>
        /// <returns></returns>
        public SqlWhere GetWhereCustom(ESqlConnectionSign aConnectionSign, string aTag)
        {
            // An empty column name and the Custom sign mean the whole condition is aTag, written
            // into the text as it stands.
            return GetWhere(tableName, "", aConnectionSign,
                          ESqlSearchSign.Custom, null, false, aTag);
        }


        /// <summary>
        /// 模糊匹配
        /// </summary>
        /// <param name="aConnectionSign">该Where与前一个Where的连接词</param>
        /// <param name="aColumnName">字段名</param>
        /// <param name="aValue">存储的值</param>
        /// <returns></returns>
        public SqlWhere GetWhereLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {
            // Trims the value and wraps it in % so the value may match anywhere in the column; for
            // example, " abc " becomes %abc%. A null aValue throws NullReferenceException from
            // Trim.
            string newValue = "%" + aValue.Trim() + "%";

            return GetWhere(tableName, aColumnName, aConnectionSign,
                           ESqlSearchSign.Like, newValue, false, "");
        }


        /// <summary>
        /// where NOT Exists if
        /// </summary>
        /// <param name="aConnectionSign">该Where与前一个Where的连接词</param>
        /// <param name="aTag">自定义的特殊字符， 命令语句将直接写入</param>
        /// <returns></returns>
        public SqlWhere GetWhereNotExists(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
        {
            // Passes no value; the NotExists condition is built from the column name and aTag, and
            // aTag is written into the text as it stands.
            return GetWhere(tableName, aColumnName, aConnectionSign,
                           ESqlSearchSign.NotExists, null, false, aTag);
        }


        /// <summary>
        /// 模糊不匹配
        /// </summary>
        /// <param name="aConnectionSign">该Where与前一个Where的连接词</param>
        /// <param name="aColumnName">字段名</param>
        /// <param name="aValue">存储的值</param>
        /// <returns></returns>
        public SqlWhere GetWhereNotLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {
            // Same trimming and % wrapping as GetWhereLike, with the NotLike sign; a null aValue
            // also throws here.
            string newValue = "%" + aValue.Trim() + "%";

            return base.GetWhere(tableName, aColumnName, aConnectionSign,
                           ESqlSearchSign.NotLike, newValue, false, "");
        }


        /// <summary>
        /// 获得排序规则
        /// </summary>
        /// <param name="aColumnName">字段名</param>
        /// <param name="aOrder">排序种类</param>
        /// <returns></returns>
        public SqlSort GetSort(string aColumnName, ESqlOrder aOrder)
        {
            // Attaches this table's name to the sort column; the resulting SqlSort is what the
            // select builders pass to AppendOrderBy.
            return base.GetSort(tableName, aColumnName, aOrder);
        }

        /// <summary>
        /// 获得分组
        /// </summary>
        /// <param name="aColumnName"></param>
        /// <returns></returns>
        public SqlGroup GetGroup(string aColumnName)
        {
            // Attaches this table's name to the group column; the resulting SqlGroup is what the
            // select builders pass to AppendGroupBy.
            return base.GetGroup(tableName, aColumnName);
        }



        /// <summary>
        /// 获得列 如果未指定列名  那么将获得此类全部列名
        /// </summary>
        /// <param name="aColumnName">只查询的列名 如果为空返回该类的全部列</param>
        /// <returns></returns>
        public SqlColumn[] GetColumns(params string[] aColumnName)
        {
            // Returns null rather than an empty array when no names are given, and
            // GetSelectCommand reads null as all columns.
            if (aColumnName == null || aColumnName.Length == 0) return null;

            List<SqlColumn> ColumnList = new List<SqlColumn>();

            foreach (string str in aColumnName)
            {
                // Each name gets this table attached, in the order given. Duplicates are kept, so
                // the same column would appear twice in the select list.
                SqlColumn sc = GetColumn(tableName, str);
                ColumnList.Add(sc);
            }

            return ColumnList.ToArray();
        }

        #endregion



        /// <summary>
        /// 设置执行语句的参数
        /// </summary>
        /// <param name="aComm">对应的执行命令</param>
        /// <param name="aData">数据实体</param>
        public void SetParameter(DbCommand aComm, JW_WindowsRpt aData)
        {
            // Binds all nine placeholders used by GetInsertCommand and GetReplaceCommand from the
            // row's SqlGet accessors. Each name matches one placeholder in those commands.
            base.SetParameter(aComm, "@ID", aData.SqlGetID());
            base.SetParameter(aComm, "@DeviceType", aData.SqlGetDeviceType());
            base.SetParameter(aComm, "@Click", aData.SqlGetClick());
            base.SetParameter(aComm, "@Cost", aData.SqlGetCost());
            base.SetParameter(aComm, "@Impression", aData.SqlGetImpression());
            base.SetParameter(aComm, "@Cpc", aData.SqlGetCpc());
            base.SetParameter(aComm, "@Ctr", aData.SqlGetCtr());
            base.SetParameter(aComm, "@ReportDate", aData.SqlGetReportDate());
            base.SetParameter(aComm, "@LastUpdateTime", aData.SqlGetLastUpdateTime());
        }




        /// <summary>
        /// 设置执行语句的参数
        /// </summary>
        /// <param name="aComm">对应的执行命令</param>
        /// <param name="aModel">数据实体</param>
        /// <param name="aColumns">需要指定的列名</param>
        public void SetParameter(DbCommand aComm, JW_WindowsRpt aModel, params string[] aColumns)
        {
            // Names must carry the @ prefix, e.g. @Click. A name not listed, such as Click without
            // @, matches no case and is skipped silently, leaving that placeholder unbound. This
            // overload follows GetUpdateCommand, whose SET placeholders are @ plus each column
            // name. A null array throws NullReferenceException in the foreach.
            foreach (string col in aColumns)
            {
                switch (col)
                {
                    case "@ID":
                        base.SetParameter(aComm, "@ID", aModel.SqlGetID());
                        break;
                    case "@DeviceType":
                        base.SetParameter(aComm, "@DeviceType", aModel.SqlGetDeviceType());
                        break;
                    case "@Click":
                        base.SetParameter(aComm, "@Click", aModel.SqlGetClick());
                        break;
                    case "@Cost":
                        base.SetParameter(aComm, "@Cost", aModel.SqlGetCost());
                        break;
                    case "@Impression":
                        base.SetParameter(aComm, "@Impression", aModel.SqlGetImpression());
                        break;
                    case "@Cpc":
                        base.SetParameter(aComm, "@Cpc", aModel.SqlGetCpc());
                        break;
                    case "@Ctr":
                        base.SetParameter(aComm, "@Ctr", aModel.SqlGetCtr());
                        break;
                    case "@ReportDate":
                        base.SetParameter(aComm, "@ReportDate", aModel.SqlGetReportDate());
                        break;
                    case "@LastUpdateTime":
                        base.SetParameter(aComm, "@LastUpdateTime", aModel.SqlGetLastUpdateTime());
                        break;
                }
            }
        }

        /// <summary>
        /// 根据 日期范围 汇总报表数据 得到查询命令
        /// </summary>
        /// <param name="aConn">当前连接</param>
        public DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // The inner report query is built first in sqlStr, and its text is then embedded in
            // the outer query SpotSQL. One ParameterList collects the parameters of both levels,
            // so every placeholder in the final text is served from the same list.
            List<SQLiteParameter> ParameterList = new List<SQLiteParameter>();

            StringBuilder sqlStr = new StringBuilder();
            sqlStr.Append(@"SELECT ");

            string clickCol = "" + JW_WindowsRpt.TableName + "";
            string costCol = "" + JW_WindowsRpt.TableName + "";
            string impressionCol = "" + JW_WindowsRpt.TableName + "";

            sqlStr.Append(clickCol + "");
            sqlStr.Append(",");
            sqlStr.Append(costCol + "");
            sqlStr.Append(",");
            sqlStr.Append(impressionCol + "");
            sqlStr.Append(",");
            sqlStr.Append(clickCol + "" + MyTools.CtrMultiples.ToString() + "" + impressionCol + "");
            sqlStr.Append(",");
            sqlStr.Append(costCol + "" + clickCol + "");
            sqlStr.Append(",");
            // ID is selected because the inner rows are grouped by ID below.
            sqlStr.Append(@"`ID`");
            sqlStr.Append(" ");
            sqlStr.Append(@" FROM " + JW_WindowsRpt.TableName + " ");

            List<SqlWhere> DateWhereList = new List<SqlWhere>();

            // The date conditions depend on whether the range touches today, compared as short
            // date strings. If the start date is today, only the ReportDate equality condition is
            // used. If only the end date is today, that equality is joined by AND to a BETWEEN
            // from the start date to the day before. Otherwise a single BETWEEN covers start to
            // end.
            if (aStartDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                SqlWhere SWE0 = GetWhereEqual(ESqlConnectionSign.None, @"`ReportDate`", "");
                DateWhereList.Add(SWE0);
            }
            else if (aEndDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                SqlWhere SWE0 = GetWhereEqual(ESqlConnectionSign.None, @"`ReportDate`", "");
                DateWhereList.Add(SWE0);

                // For example, a range starting three days ago and ending today becomes BETWEEN
                // start and yesterday, alongside the equality condition. aEndDate is a value copy,
                // so the caller's date is not changed.
                aEndDate = aEndDate.AddDays(-1);
                SqlWhere SW5 = GetWhereBetweenAnd(ESqlConnectionSign.And, @"`ReportDate`", aStartDate, aEndDate);
                DateWhereList.Add(SW5);
            }
            else
            {
                SqlWhere SW5 = GetWhereBetweenAnd(ESqlConnectionSign.None, @"`ReportDate`", aStartDate, aEndDate);
                DateWhereList.Add(SW5);
            }

            // The inner query is grouped by the ID column of JW_WindowsRpt.
            List<SqlGroup> GroupList = new List<SqlGroup>();
            SqlGroup SG0 = new SqlGroup();
            SG0.ColumnName = @"`ID`";
            SG0.TableName = JW_WindowsRpt.TableName;
            GroupList.Add(SG0);

            // Only the date conditions go into the inner query here. The caller's aWhere is
            // applied to the outer query further down.
            SqlClauseBuilder.AppendWhere(sqlStr, DateWhereList, ParameterList);
            SqlClauseBuilder.AppendGroupBy(sqlStr, GroupList);

            //查询 添加
            StringBuilder SpotSQL = new StringBuilder();
            SpotSQL.Append(@"SELECT ");
            SpotSQL.Append("" + JW_Windows.TableName + "");
            SpotSQL.Append(",");
            SpotSQL.Append("");
            SpotSQL.Append(",");
            SpotSQL.Append("");
            SpotSQL.Append(",");
            SpotSQL.Append("");
            SpotSQL.Append(",");
            SpotSQL.Append("");
            SpotSQL.Append(",");
            SpotSQL.Append("");
            SpotSQL.Append(" ");
            SpotSQL.Append(@" FROM " + JW_Windows.TableName + " ");
            SpotSQL.Append("" + sqlStr.ToString() + "");
            SpotSQL.Append("" + JW_Windows.TableName + "");

            // The caller's where conditions are appended after the embedded inner text, and their
            // parameters join the same ParameterList as the date parameters.
            SqlClauseBuilder.AppendWhere(SpotSQL, aWhere, ParameterList);

            // The outer query is grouped by the ID of JW_Windows and then sorted with the caller's
            // sorts, in that order.
            List<SqlGroup> SpotGroupList = new List<SqlGroup>();
            SqlGroup SG1 = new SqlGroup();
            SG1.ColumnName = @"`ID`";
            SG1.TableName = JW_Windows.TableName;
            SpotGroupList.Add(SG1);

            SqlClauseBuilder.AppendGroupBy(SpotSQL, SpotGroupList);
            SqlClauseBuilder.AppendOrderBy(SpotSQL, aSorts);

            SpotSQL.Append(";");

            // ChangedParameter runs on the complete list, after both where levels have added their
            // parameters and before the list is attached to the command.
            DataReaderManager.ChangedParameter(ParameterList);

            DbCommand comm = new SQLiteCommand();
            comm.Connection = aConn;
            comm.CommandText = SpotSQL.ToString();
            comm.Parameters.AddRange(ParameterList.ToArray());

            return comm;
        }
    }
}
