/*
 * Builds SQLite commands and query pieces for the JW_LogRpt table, whose two written columns are
 * CLogRpt.ReportDate and CLogRpt.Status. Each Get...Command method builds SQL text in a
 * StringBuilder and lets SqlClauseBuilder append any where, group and order clauses along with
 * their SQLiteParameter values. It then returns an SQLiteCommand tied to the caller's connection
 * without running it. The Where, Sort, Group and Column helpers make the SqlWhere, SqlSort,
 * SqlGroup and SqlColumn objects those methods take, tied to this table through the inherited
 * DBasic builders. Insert, replace and update commands leave their value placeholders unbound, so
 * the caller must fill them, for example with SetParameter, before running them.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Text;
using Editor.Domain.SQL.Model;
using System.Data.Common;
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.EditorDB.TableColumn;
using Editor.Domain.SQL.Enum;
using Editor.DalSQLite.Basic;
using Pro.Common;
using Sql;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// 日志报表
    /// </summary>
    public class DLogRpt : DBasic, ILogRpt
    {
        #region ========  初始化  ========

        /// <summary>
        /// Table name used by GetMax, the Where helpers and GetColumns; it is set once in the
        /// constructor, so it holds the same value as JW_LogRpt.TableName, which the command
        /// builders read directly.
        /// </summary>
        readonly string mTableName;
        public DLogRpt()
        {
            mTableName = JW_LogRpt.TableName;
        }
        #endregion

        #region ========  接口  ========
        #region Get 获取命令 

        /// <summary>
        ///  获取删除命令
        /// </summary>
        /// <param name="aWhere">条行</param>
        public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            // Deletes the rows matched by aWhere. The statement is "Delete From <table> " followed
            // by whatever AppendWhere writes, and then ";".
            var vSb = new StringBuilder();
            vSb.Append("Delete From " + JW_LogRpt.TableName + " ");

            var vParams = new List<SQLiteParameter>();

            // AppendWhere is given vParams to fill, and everything it adds there is attached to
            // the command below. Values from the conditions are therefore bound as parameters, not
            // spliced into the text.
            SqlClauseBuilder.AppendWhere(vSb, aWhere, vParams);

            vSb.Append(";");

            var comm = new SQLiteCommand();
            {
                // The explicit cast throws InvalidCastException if aConn is not an
                // SQLiteConnection; a null connection passes through as null.
                comm.Connection = (SQLiteConnection)aConn;
                comm.CommandText = vSb.ToString();

                comm.Parameters.AddRange(vParams.ToArray());
            }
            return (DbCommand)comm;
        }
        /// <summary>
        ///  获取删除命令
        /// </summary>
        /// <param name="aUuid">user_id</param>
        public DbCommand GetDeleteCommand(DbConnection aConn, long aUuid)
        {
            // Deletes by a single key: the long argument is bound as the value compared against
            // the CLogRpt.ReportDate column, not against any other column.
            var vSb = new StringBuilder();
            vSb.Append("Delete From " + JW_LogRpt.TableName + " ");

            var vParams = new List<SQLiteParameter>();
            // The placeholder is "$" plus the column name, and the parameter added below uses
            // exactly that name, so the two must stay spelled alike for SQLite to bind the value.
            vSb.Append($"Where  {CLogRpt.ReportDate} = ${CLogRpt.ReportDate} ");
            vSb.Append(";");

            vParams.Add(new SQLiteParameter()
            {
                ParameterName = $"${CLogRpt.ReportDate}",
                Value = aUuid
            });

            var comm = new SQLiteCommand();
            {
                comm.Connection = (SQLiteConnection)aConn;
                comm.CommandText = vSb.ToString();

                comm.Parameters.AddRange(vParams.ToArray());
            }
            return (DbCommand)comm;
        }
        /// <summary>
        ///  获取插入命令
        /// </summary>
        public DbCommand GetInsertCommand(DbConnection aConn)
        {
            // Builds "Insert Into <table>(ReportDate,Status) Values ($ReportDate,$Status);". No
            // parameters are attached, so the caller must add values named $ReportDate and
            // $Status, for instance through SetParameter(aComm, aData), before running it.
            var vSb = new StringBuilder();
            vSb.Append("Insert Into " + JW_LogRpt.TableName + "(");
            vSb.Append($"{CLogRpt.ReportDate}");
            vSb.Append(",");
            vSb.Append($"{CLogRpt.Status}");
            vSb.Append(") Values (");
            vSb.Append($"${CLogRpt.ReportDate}");
            vSb.Append(",");
            vSb.Append($"${CLogRpt.Status}");
            vSb.Append(")");
            vSb.Append(";");

            var comm = new SQLiteCommand();
            {
                comm.Connection = (SQLiteConnection)aConn;
                comm.CommandText = vSb.ToString();
            }
            return comm;
        }
        /// <summary>
        /// 获取插入/替换命令
        /// </summary>
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            // Same text as the insert command but starting with "Replace Into". SQLite's REPLACE
            // deletes any row that clashes on a unique or primary key and then inserts this one.
            // As with insert, both placeholders are left for the caller to bind.
            var vSb = new StringBuilder();
            vSb.Append("Replace Into " + JW_LogRpt.TableName + "(");
            vSb.Append($"{CLogRpt.ReportDate}");
            vSb.Append(",");
            vSb.Append($"{CLogRpt.Status}");
            vSb.Append(") Values (");
            vSb.Append($"${CLogRpt.ReportDate}");
            vSb.Append(",");
            vSb.Append($"${CLogRpt.Status}");
            vSb.Append(")");
            vSb.Append(";");

            var comm = new SQLiteCommand();
            {
                comm.Connection = (SQLiteConnection)aConn;
                comm.CommandText = vSb.ToString();
            }
            return comm;
        }
        /// <summary>
        ///  获取查询命令
        /// </summary>
        /// <param name="aWhere">条行</param>
        /// <param name="aSorts">排序</param>
        /// <param name="aGroups">分组</param>
        /// <param name="aColumns">列</param>
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // Clauses are emitted in the order SQLite requires: column list, From, Where, Group
            // By, Order By. Swapping the AppendGroupBy and AppendOrderBy calls would produce
            // invalid SQL.
            var vSb = new StringBuilder();
            var vParams = new List<SQLiteParameter>();

            vSb.Append("Select ");
            //列
            if ((aColumns == null) || (aColumns.Length == 0))
            {
                vSb.Append(JW_LogRpt.TableName + ".* ");
            }
            else
            {
                foreach (SqlColumn vColumn in aColumns)
                {
                    // A column with no table name is written bare, and one with a table name is
                    // qualified. For example, table "t" and column "c" give "t.c,", while column
                    // "c" alone gives "c,".
                    if (string.IsNullOrEmpty(vColumn.TableName))
                    {
                        vSb.Append(vColumn.ColumnName + ",");
                    }
                    else
                    {
                        vSb.Append(vColumn.TableName + "." + vColumn.ColumnName + ",");
                    }
                }
                // Drops the trailing comma left by the loop, so two columns "a","b" give "Select
                // a,b" rather than "Select a,b,". A space is then appended so the column list
                // stays apart from "From".
                vSb.Remove(vSb.Length - 1, 1);
                vSb.Append(" ");
            }
            //表
            vSb.Append("From " + JW_LogRpt.TableName + " ");

            // Where values gathered here are the only parameters this command carries; group and
            // sort clauses add none.
            SqlClauseBuilder.AppendWhere(vSb, aWhere, vParams);

            SqlClauseBuilder.AppendGroupBy(vSb, aGroups);
            SqlClauseBuilder.AppendOrderBy(vSb, aSorts);

            vSb.Append(";");

            var comm = new SQLiteCommand();
            {
                comm.Connection = (SQLiteConnection)aConn;
                comm.CommandText = vSb.ToString();

                comm.Parameters.AddRange(vParams.ToArray());
            }
            return (DbCommand)comm;
        }
        /// <summary>
        ///  获取修改命令
        /// </summary>
        /// <param name="aWhere">条行</param>
        /// <param name="aColumns">列</param>
        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {
            // With no columns to set there is nothing to update, so the returned command's text is
            // a lone ";" rather than an Update statement.
            if ((aColumns == null) || (aColumns.Length == 0))
            {
                return new SQLiteCommand()
                {
                    Connection = (SQLiteConnection)aConn,
                    CommandText = ";"
                };
            }

            var vSb = new StringBuilder();
            var vParams = new List<SQLiteParameter>();

            vSb.Append("Update " + JW_LogRpt.TableName + " Set ");
            // Each column gets a placeholder of the same name: "Status" gives "Status=$Status,".
            // These values are not bound here, so the caller must supply one parameter per listed
            // column, for example through SetParameter(aComm, aModel, aColumns).
            foreach (string vColumnName in aColumns)
            {
                vSb.Append(vColumnName + "=$" + vColumnName + ",");
            }
            // Removes the comma after the last assignment; for columns "A","B" the text becomes
            // "Update <table> Set A=$A,B=$B".
            vSb.Remove(vSb.Length - 1, 1);

            // Only the where-clause values are added to vParams here; the $column values from the
            // Set list are still unbound when the command is returned.
            SqlClauseBuilder.AppendWhere(vSb, aWhere, vParams);

            vSb.Append(";");

            var comm = new SQLiteCommand();
            {
                comm.Connection = (SQLiteConnection)aConn;
                comm.CommandText = vSb.ToString();

                comm.Parameters.AddRange(vParams.ToArray());
            }
            return (DbCommand)comm;
        }
        /// <summary>
        ///  获取修改命令
        /// </summary>
        /// <param name="aUuid">user_id</param>
        /// <param name="aColumns">列</param>
        public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns)
        {
            // Same empty-column early return as the other update overload: the command holds only
            // ";".
            if ((aColumns == null) || (aColumns.Length == 0))
            {
                return new SQLiteCommand()
                {
                    Connection = (SQLiteConnection)aConn,
                    CommandText = ";"
                };
            }

            var vSb = new StringBuilder();
            var vParams = new List<SQLiteParameter>();

            vSb.Append("Update " + JW_LogRpt.TableName + " Set ");

            foreach (string vColumnName in aColumns)
            {
                vSb.Append(vColumnName + "=$" + vColumnName + ",");
            }
            vSb.Remove(vSb.Length - 1, 1);

            // The leading space separates the Where from the last assignment, because the comma
            // removal above leaves no trailing space. With column "Status" the result is "Update
            // <table> Set Status=$Status Where  ReportDate = $ReportDate ;".
            vSb.Append($" Where  {CLogRpt.ReportDate} = ${CLogRpt.ReportDate} ");
            vSb.Append(";");

            // The long argument is bound to $ReportDate for the Where clause. If aColumns also
            // lists ReportDate, the Set clause uses the same placeholder name, so both positions
            // refer to one parameter name.
            vParams.Add(new SQLiteParameter()
            {
                ParameterName = $"${CLogRpt.ReportDate}",
                Value = aUuid
            });

            var comm = new SQLiteCommand();
            {
                comm.Connection = (SQLiteConnection)aConn;
                comm.CommandText = vSb.ToString();

                comm.Parameters.AddRange(vParams.ToArray());
            }
            return (DbCommand)comm;
        }
        #endregion

        #region Other 其它
        /// <summary>
        /// 获取指定列的最大值
        /// </summary>
        public long GetMax(DbConnection aConn, string aColumn)
        {
            // The column name is formatted straight into the text rather than bound, since SQL
            // parameters can only carry values, not identifiers. The query returns one scalar, max
            // over all rows, which ExecuteScalar fetches and MyConvert.ToLong turns into a long.
            var vSql = string.Format("Select max({0}) From {1} ", aColumn, mTableName);
            return MyConvert.ToLong(ExecuteScalar(aConn, vSql));
        }
        #endregion

        #region Where
        /// <summary>
        /// 等于
        /// </summary>
        /// <param name="aConnectionSign">连接标记</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aValue">值</param>
        public SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            // Each Where helper forwards to the inherited GetWhere with this table's name, the
            // given connection sign and a fixed search sign; only the value shape differs between
            // them.
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.Equal, aValue);
        }
        /// <summary>
        /// 不等于
        /// </summary>
        /// <param name="aConnectionSign">连接标记</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aValue">值</param>
        public SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.UnEqual, aValue);
        }
        /// <summary>
        /// 之间 and
        /// </summary>
        /// <param name="aConnectionSign">连接标记</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aLeft">左</param>
        /// <param name="aRight">右</param>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, long aLeft, long aRight)
        {
            // The two bounds are packed into a two-element array, left first, so GetWhere receives
            // them as one value in that order.
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, new long[] { aLeft, aRight });
        }
        /// <summary>
        /// 之间 and
        /// </summary>
        /// <param name="aConnectionSign">连接标记</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aLeft">左</param>
        /// <param name="aRight">右</param>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, string aLeft, string aRight)
        {
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, new string[] { aLeft, aRight });
        }
        /// <summary>
        /// 之间 and
        /// </summary>
        /// <param name="aConnectionSign">连接标记</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aLeft">左</param>
        /// <param name="aRight">右</param>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, int aLeft, int aRight)
        {
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, new int[] { aLeft, aRight });
        }
        /// <summary>
        /// 之间 and
        /// </summary>
        /// <param name="aConnectionSign">连接标记</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aLeft">左</param>
        /// <param name="aRight">右</param>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, double aLeft, double aRight)
        {
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, new double[] { aLeft, aRight });
        }
        /// <summary>
        /// 之间 and
        /// </summary>
        /// <param name="aConnectionSign">连接标记</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aLeft">左</param>
        /// <param name="aRight">右</param>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, DateTime aLeft, DateTime aRight)
        {
            // The left bound is formatted by FormatDate and the right bound by FormatDateTime, so
            // the two ends of the range go through different formatting helpers before being
            // packed as strings.
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, new string[] { SqlClauseBuilder.FormatDate(aLeft), SqlClauseBuilder.FormatDateTime(aRight) });
        }
        /// <summary>
        /// 包含列表 in
        /// </summary>
        /// <param name="aConnectionSign">连接标记</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aValue">值列表</param>
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            // The list is copied to an array before being handed over. A null list throws
            // NullReferenceException here, because ToArray is called on it.
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray());
        }
        /// <summary>
        /// 包含列表 in
        /// </summary>
        /// <param name="aConnectionSign">连接标记</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aValue">值列表</param>
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray());
        }
        /// <summary>
        /// 包含列表 in
        /// </summary>
        /// <param name="aConnectionSign">连接标记</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aValue">值列表</param>
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray());
        }
        /// <summary>
        /// 不包含列表 not in
        /// </summary>
        /// <param name="aConnectionSign">连接标记</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aValue">值列表</param>
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray());
        }
        /// <summary>
        /// 不包含列表 not in
        /// </summary>
        /// <param name="aConnectionSign">连接标记</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aValue">值列表</param>
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray());
        }
        /// <summary>
        /// 不包含列表 not in
        /// </summary>
        /// <param name="aConnectionSign">连接标记</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aValue">值列表</param>
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray());
        }
        /// <summary>
        /// 不包含列表 not in
        /// </summary> 
        /// <param name="aConnectionSign">连接标记</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aTag">自定义标记</param>
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
        {
            // Passes no value list: the constraint is carried by aTag, with null as the value and
            // false for the flag parameter of GetWhere.
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, null, false, aTag);
        }
        /// <summary>
        /// 自定义(自由发挥)
        /// </summary>
        /// <param name="aConnectionSign">连接标记</param>
        /// <param name="aTag">自定义标记</param>
        public SqlWhere GetWhereCustom(ESqlConnectionSign aConnectionSign, string aTag)
        {
            // The column name is empty because a custom condition is described entirely by aTag.
            return GetWhere(mTableName, "", aConnectionSign, ESqlSearchSign.Custom, null, false, aTag);
        }
        /// <summary>
        /// 包含 like
        /// </summary>
        /// <param name="aConnectionSign">连接标记</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aValue">值</param>
        public SqlWhere GetWhereLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {
            // Trims the text and wraps it in %, so "  abc " becomes "%abc%", which matches any
            // value containing "abc". Any % or _ inside aValue is not escaped and still acts as a
            // LIKE wildcard. A null aValue throws at Trim.
            var vValue = "%" + aValue.Trim() + "%";
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.Like, vValue);
        }
        /// <summary>
        /// 存在 not exists
        /// </summary>
        /// <param name="aConnectionSign">连接标记</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aTag">自定义标记</param>
        public SqlWhere GetWhereNotExists(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
        {
            // Like the tagged NotContain, the condition comes from aTag with a null value and
            // false for the flag.
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotExists, null, false, aTag);
        }
        /// <summary>
        /// 不包含 not like
        /// </summary>
        /// <param name="aConnectionSign">连接标记</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aValue">值</param>
        public SqlWhere GetWhereNotLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {
            // Same wrapping as GetWhereLike ("x" becomes "%x%"), so rows whose value contains the
            // trimmed text are excluded.
            var vValue = "%" + aValue.Trim() + "%";
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotLike, vValue);
        }
        #endregion

        #region Sort
        /// <summary>
        /// 设置排序
        /// </summary>
        /// <param name="aColumnName">字段名</param>
        /// <param name="aOrder">顺序</param>
        public SqlSort GetSort(string aColumnName, ESqlOrder aOrder)
        {
            // Qualifies the sort with this table's name, which AppendOrderBy later uses when
            // GetSelectCommand builds the Order By clause.
            return GetSort(JW_LogRpt.TableName, aColumnName, aOrder);
        }
        #endregion

        #region Group
        /// <summary>
        /// 设置分组
        /// </summary>
        /// <param name="aColumnName">字段名</param>
        public SqlGroup GetGroup(string aColumnName)
        {
            // Qualifies the group column with this table's name for AppendGroupBy in
            // GetSelectCommand.
            return GetGroup(JW_LogRpt.TableName, aColumnName);
        }
        #endregion

        #region Column
        /// <summary>
        /// 获取列名
        /// </summary>
        /// <param name="aColumnName">列名列表</param>
        public SqlColumn[] GetColumns(params string[] aColumnName)
        {
            // Null or empty input yields null rather than an empty array, which GetSelectCommand
            // reads as "select all columns".
            if ((aColumnName == null) || (aColumnName.Length == 0))
            {
                return null;
            }

            var vColumnList = new List<SqlColumn>();
            foreach (string vColumnName in aColumnName)
            {
                // Every column is tied to mTableName, so GetSelectCommand writes each one as
                // "<table>.<name>".
                SqlColumn vColumn = GetColumn(mTableName, vColumnName);
                vColumnList.Add(vColumn);
            }

            return vColumnList.ToArray();
        }
        #endregion

        #region Parameter 处理sqlCommand
        /// <summary>
        /// 设置参数
        /// </summary>
        public void SetParameter(DbCommand aComm
            , JW_LogRpt aData)
        {
            // Binds both columns of the insert and replace statements, with values taken from the
            // model's SqlGet accessors. This overload sets ReportDate and Status no matter which
            // placeholders the command actually contains.
            SetParameter(aComm, CLogRpt.ReportDate, aData.SqlGetReportDate());
            SetParameter(aComm, CLogRpt.Status, aData.SqlGetStatus());
        }
        /// <summary>
        /// 设置参数
        /// </summary>
        public void SetParameter(DbCommand aComm
            , JW_LogRpt aModel
            , params string[] aColumns)
        {
            // Binds only the listed columns, matching the names passed to GetUpdateCommand. A null
            // array throws in the foreach.
            foreach (string item in aColumns)
            {
                // The match is an exact, case-sensitive string comparison against the CLogRpt
                // constants. A name that matches neither case is skipped silently, so its
                // placeholder stays unbound.
                switch (item)
                {
                    case CLogRpt.ReportDate:
                        SetParameter(aComm, CLogRpt.ReportDate, aModel.SqlGetReportDate());
                        break;
                    case CLogRpt.Status:
                        SetParameter(aComm, CLogRpt.Status, aModel.SqlGetStatus());
                        break;
                }
            }
        }
        #endregion
        #endregion
    }
}
