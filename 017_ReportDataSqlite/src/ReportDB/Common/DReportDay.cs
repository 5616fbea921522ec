/*
 * Builds SQLite commands for the report-day table (delete, insert, replace, select and update) and
 * hands them back unexecuted, bound to the caller's connection. Helper methods create SqlWhere,
 * SqlSort, SqlGroup and SqlColumn objects tied to this table. Callers pass those objects into the
 * select, update and delete builders, where SqlClauseBuilder turns them into clause text plus
 * parameters. Insert, replace and column-list update commands carry only placeholders, so the
 * caller must fill them with the matching SetParameter overload before running them. GetMax is the
 * only method here that runs SQL itself.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Text;
using Pro.Common;
using Report.DataInterface.Basic;
using Report.DataInterface.ReportDB.Common;
using Report.DataSqlite.Base;
using Report.Model;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using SqlClauseBuilders;
using DEF = Report.Model.DEF;

namespace Report.DataSqlite.ReportDB.Common
{
    /// <summary>
    /// Data-access object for MReportDay rows; it inherits the generic where/sort/group/column
    /// factories and parameter setter from DBasic and specialises them to this one table.
    /// </summary>
    public class DReportDay : DBasic, IReportDay, IBasic
    {
        /// <summary>
        /// Table name captured once in the constructor; the helper factories and GetMax use it,
        /// while the command builders read MReportDay.TableName directly, which is the same value.
        /// </summary>
        private readonly string mTableName;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DReportDay()
        {
            mTableName = MReportDay.TableName;
        }

        #region 删除命令
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            StringBuilder vSql = new StringBuilder();

            vSql.Append(" DELETE FROM " + MReportDay.TableName + " ");

            List<SQLiteParameter> vParamList = new List<SQLiteParameter>();
            // The builder appends the WHERE text and pushes the matching parameters into
            // vParamList; those are attached to the command below, keeping each placeholder paired
            // with its value.
            SqlClauseBuilder.AppendWhereClause(vSql, aWhere, vParamList);

            vSql.Append(";");
            // The command is only assembled, not opened or executed; the caller owns the
            // connection and any transaction and runs the command itself.
            DbCommand vComm = new SQLiteCommand();
            vComm.Connection = aConn;
            vComm.CommandText = vSql.ToString();
            vComm.Parameters.AddRange(vParamList.ToArray());
            return vComm;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteCommand(DbConnection aConn, Int64 aUuid)
        {
            StringBuilder vSql = new StringBuilder();

            vSql.Append(" DELETE FROM " + MReportDay.TableName + " ");

            List<SQLiteParameter> vParamList = new List<SQLiteParameter>();
            vSql.Append(" WHERE Uuid = @Uuid");
            vSql.Append(";");

            vParamList.Add(new SQLiteParameter
            {
                ParameterName = MReportDay.fRType,
                Value = aUuid
            });

            DbCommand vComm = new SQLiteCommand();
            vComm.Connection = aConn;
            vComm.CommandText = vSql.ToString();
            vComm.Parameters.AddRange(vParamList.ToArray());
            return vComm;
        }
        #endregion

        #region 插入命令
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetInsertCommand(DbConnection aConn)
        {
            StringBuilder vSql = new StringBuilder();

            // Column order and placeholder order must match: RType goes to @RType and RDateTime to
            // @RDateTime. No parameter values are attached here; SetParameter(aComm, aData)
            // supplies them afterwards.
            vSql.Append(" INSERT INTO " + MReportDay.TableName + "(");
            vSql.Append(MReportDay.fRType);
            vSql.Append(",");
            vSql.Append(MReportDay.fRDateTime);
            vSql.Append(" ) VALUES (");
            vSql.Append(" @RType");
            vSql.Append(",");
            vSql.Append(" @RDateTime");
            vSql.Append(" )");
            vSql.Append(";");

            DbCommand vComm = new SQLiteCommand();
            vComm.Connection = aConn;
            vComm.CommandText = vSql.ToString();
            return vComm;
        }
        #endregion

        #region 替换命令
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            StringBuilder vSql = new StringBuilder();

            // In SQLite, REPLACE INTO deletes any existing row that breaks a unique or primary-key
            // constraint and then inserts the new row, so it acts as an upsert on those keys. Its
            // parameters are filled the same way as for the insert command.
            vSql.Append(" REPLACE INTO " + MReportDay.TableName + "(");
            vSql.Append(MReportDay.fRType);
            vSql.Append(",");
            vSql.Append(MReportDay.fRDateTime);
            vSql.Append(" ) VALUES (");
            vSql.Append(" @RType");
            vSql.Append(",");
            vSql.Append(" @RDateTime");
            vSql.Append(" )");
            vSql.Append(";");

            DbCommand vComm = new SQLiteCommand();
            vComm.Connection = aConn;
            vComm.CommandText = vSql.ToString();
            return vComm;
        }
        #endregion

        #region 查询命令
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder vSql = new StringBuilder();
            List<SQLiteParameter> vParamList = new List<SQLiteParameter>();

            vSql.Append(" SELECT ");
            //字段名
            if (aColumns == null || aColumns.Length == 0)
            {
                vSql.Append(MReportDay.TableName + ".*");
            }
            else
            {
                foreach (SqlColumn vSqlColumn in aColumns)
                {
                    // An unqualified column is written as given. For example, a column with
                    // TableName "T" and ColumnName "C" becomes "T.C,", which keeps names
                    // unambiguous when the same column exists in several tables.
                    if (String.IsNullOrEmpty(vSqlColumn.TableName))
                    {
                        vSql.Append(vSqlColumn.ColumnName + ",");
                    }
                    else
                    {
                        vSql.Append(vSqlColumn.TableName + "." + vSqlColumn.ColumnName + ",");
                    }
                }
                // Drops the trailing comma left by the loop, turning "A,B," into "A,B".
                vSql.Remove(vSql.Length - 1, 1);
            }
            vSql.Append(" FROM " + MReportDay.TableName + " ");

            // WHERE, GROUP BY and ORDER BY are appended in the order that SQL grammar requires;
            // changing the order of these three calls would yield an invalid statement.
            SqlClauseBuilder.AppendWhereClause(vSql, aWhere, vParamList);

            SqlClauseBuilder.AppendGroupByClause(vSql, aGroups);

            SqlClauseBuilder.AppendOrderByClause(vSql, aSorts);
            vSql.Append(";");

            DbCommand vComm = new SQLiteCommand();
            vComm.Connection = aConn;
            vComm.CommandText = vSql.ToString();
            vComm.Parameters.AddRange(vParamList.ToArray());
            return vComm;
        }
        #endregion

        #region 更新命令
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {
            // With nothing to set, a command whose text is only ";" is returned, so running it
            // changes no rows. The cast throws InvalidCastException if aConn is not an
            // SQLiteConnection.
            if (aColumns == null || aColumns.Length == 0)
                return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = ";" };

            StringBuilder vSql = new StringBuilder();
            List<SQLiteParameter> vParamList = new List<SQLiteParameter>();

            vSql.Append(" Update " + MReportDay.TableName + " Set ");
            foreach (string s in aColumns)
            {
                // Each column gets a placeholder named after itself, e.g. "RType = @RType,". The
                // SET values are not added here; SetParameter(aComm, model, columns) with the same
                // column list supplies them.
                vSql.Append(s + " = @" + s + ",");
            }
            // Removes the comma after the last assignment so that the WHERE clause follows a valid
            // SET list.
            vSql.Remove(vSql.Length - 1, 1);

            SqlClauseBuilder.AppendWhereClause(vSql, aWhere, vParamList);
            vSql.Append(";");

            DbCommand vComm = new SQLiteCommand();
            vComm.Connection = aConn;
            vComm.CommandText = vSql.ToString();
            vComm.Parameters.AddRange(vParamList.ToArray());
            return vComm;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, Int64 aUuid, params string[] aColumns)
        {
            // Same empty-column shortcut as the overload above: a no-op ";" command bound to the
            // cast connection.
            if (aColumns == null || aColumns.Length == 0)
                return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = ";" };

            StringBuilder vSql = new StringBuilder();
            List<SQLiteParameter> vParamList = new List<SQLiteParameter>();

            vSql.Append(" Update " + MReportDay.TableName + " Set ");
            foreach (string s in aColumns)
            {
                // Builds the same self-named SET placeholders as the where-list overload; the SET
                // values again come from SetParameter.
                vSql.Append(s + " = @" + s + ",");
            }
            vSql.Remove(vSql.Length - 1, 1);

            // Restricts the update to the row whose Uuid equals @Uuid, instead of using a
            // caller-built where list.
            vSql.Append(" WHERE Uuid = @Uuid");
            vSql.Append(";");

            vParamList.Add(new SQLiteParameter
            {
                ParameterName = MReportDay.fRType,
                Value = aUuid
            });

            DbCommand vComm = new SQLiteCommand();
            vComm.Connection = aConn;
            vComm.CommandText = vSql.ToString();
            vComm.Parameters.AddRange(vParamList.ToArray());
            return vComm;
        }
        #endregion

        #region 其它公共函数
        //得到表中某列最大值
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Int64 GetMax(DbConnection aConn, String aColumn)
        {
            // The column name is inserted directly into the SQL text. On an empty table SQL MAX
            // yields NULL, and the returned number is then whatever MyConvert.ToLong makes of that
            // result.
            string vSql = string.Format("Select MAX({0}) From {1}", aColumn, mTableName);

            return (MyConvert.ToLong(ExecuteScalar(aConn, vSql)));
        }
        #endregion

        #region 获得触发器操作语句
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, String aColumnName, Object aValue)
        {
            // The inherited GetWhere qualifies the condition with this table's name;
            // aConnectionSign decides how this condition joins the ones before it in the list.
            return (GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.Equal, aValue));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign, String aColumnName, Object aValue)
        {
            return (GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.UnEqual, aValue));
        }
        //范围 闭区间
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, String aColumnName, Int64 aLeft, Int64 aRight)
        {
            // SQL BETWEEN includes both ends, so bounds 1 and 5 match values 1 through 5; the two
            // bounds travel to GetWhere as a two-element array, lower bound first.
            Int64[] vArray = new Int64[] { aLeft, aRight };

            return (GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, vArray));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, String aColumnName, String aLeft, String aRight)
        {
            String[] vArray = new String[] { aLeft, aRight };

            return (GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, vArray));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, String aColumnName, Int32 aLeft, Int32 aRight)
        {
            Int32[] vArray = new Int32[] { aLeft, aRight };

            return (GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, vArray));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, String aColumnName, Double aLeft, Double aRight)
        {
            Double[] vArray = new Double[] { aLeft, aRight };

            return (GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, vArray));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, String aColumnName, DateTime aLeft, DateTime aRight)
        {
            // Because the stored values are text, the comparison is between strings, so the
            // formatted bounds only order correctly when they use the same layout as the stored
            // column.
            String[] vArray = new String[] { SqlClauseBuilder.FormatDateTimeValue(aLeft), SqlClauseBuilder.FormatDateValue(aRight) };//表存储的datetime格式问题，用字符存储

            return (GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, vArray));
        }
        //in范围
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign aConnectionSign, String aColumnName, List<Int64> aValue)
        {
            // ToArray throws if aValue is null; the list items become the value set of the IN
            // condition.
            return (GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray()));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign aConnectionSign, String aColumnName, List<Int32> aValue)
        {
            return (GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray()));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign aConnectionSign, String aColumnName, List<String> aValue)
        {
            return (GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray()));
        }
        //not in范围
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotContain(Editor.Domain.SQL.Enum.ESqlConnectionSign aConnectionSign, String aColumnName, List<Int32> aValue)
        {
            // Same shape as the Contain overloads but with NotContain, so rows whose column value
            // is in the list are excluded.
            return (GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray()));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotContain(Editor.Domain.SQL.Enum.ESqlConnectionSign aConnectionSign, String aColumnName, List<Int64> aValue)
        {
            return (GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray()));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotContain(Editor.Domain.SQL.Enum.ESqlConnectionSign aConnectionSign, String aColumnName, List<String> aValue)
        {
            return (GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray()));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereCustom(ESqlConnectionSign aConnectionSign, String aTag)
        {
            // No column or value is given; the condition text comes entirely from aTag, so the
            // caller is responsible for its syntax.
            return (GetWhere(mTableName, "", aConnectionSign, ESqlSearchSign.Custom, null, false, aTag));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereLike(ESqlConnectionSign aConnectionSign, String aColumnName, String aValue)
        {
            // The value is trimmed and then wrapped in DEF.SqlLike on both sides; for example "
            // abc " is trimmed to "abc" before wrapping. A null aValue throws
            // NullReferenceException at Trim.
            String vValue = Report.Model.DEF.SqlLike + aValue.Trim() + Report.Model.DEF.SqlLike;

            return (GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.Like, vValue));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotExists(ESqlConnectionSign aConnectionSign, String aColumnName, String aTag)
        {
            // Like the custom condition, NotExists takes its subquery text from aTag; the column
            // name and connection sign are passed along with it.
            return (GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotExists, null, false, aTag));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotLike(ESqlConnectionSign aConnectionSign, String aColumnName, String aValue)
        {
            // Built exactly like GetWhereLike, trimmed and wrapped the same way, but with NotLike,
            // so matching rows are excluded.
            String vValue = Report.Model.DEF.SqlLike + aValue.Trim() + Report.Model.DEF.SqlLike;

            return (GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotLike, vValue));
        }
        #endregion

        #region sort和group
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlSort GetSort(String aColumnName, ESqlOrder aOrder)
        {
            // Qualifies the sort column with this table's name so it stays unambiguous in the
            // ORDER BY clause.
            return (GetSort(mTableName, aColumnName, aOrder));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlGroup GetGroup(String aColumnName)
        {
            return (GetGroup(mTableName, aColumnName));
        }
        #endregion

        #region SqlColumn
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlColumn[] GetColumns(params String[] aColumnName)
        {
            // Returns null rather than an empty array, which GetSelectCommand reads as "select all
            // columns".
            if (aColumnName == null || aColumnName.Length == 0)
                return null;

            List<SqlColumn> vSqlColumnList = new List<SqlColumn>();
            foreach (string vName in aColumnName)
            {
                // Each name becomes a column qualified with this table, so the select builder
                // writes it as Table.Column.
                SqlColumn vSqlColumn = GetColumn(mTableName, vName);
                vSqlColumnList.Add(vSqlColumn);
            }
            return vSqlColumnList.ToArray();
        }
        #endregion
        #region SetParameter
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetParameter(DbCommand aComm, MReportDay aData)
        {
            // Fills both placeholders that the insert and replace commands expect; call it after
            // GetInsertCommand or GetReplaceCommand and before execution.
            base.SetParameter(aComm, MReportDay.fRType, aData.GetRType());
            base.SetParameter(aComm, MReportDay.fRDateTime, aData.GetRDateTime());
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetParameter(DbCommand aComm, MReportDay aModel, params String[] aColumns)
        {
            // Only the listed columns get values, mirroring the SET list of GetUpdateCommand.
            // Names that match neither constant are silently skipped, which leaves their
            // placeholders without values. The switch labels compile only because fRType and
            // fRDateTime are constants.
            foreach (string s in aColumns)
            {
                switch (s)
                {
                    case MReportDay.fRType:
                        base.SetParameter(aComm, MReportDay.fRType, aModel.GetRType());
                        break;
                    case MReportDay.fRDateTime:
                        base.SetParameter(aComm, MReportDay.fRDateTime, aModel.GetRDateTime());
                        break;
                }
            }
        }
        #endregion
    }
}
