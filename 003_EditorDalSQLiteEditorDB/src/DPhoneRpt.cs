/*
 * Builds SQLite commands and query conditions for the phone report table, implementing IPhoneRpt
 * on top of DBasic. The command builders return SQL text with @-named placeholders; the insert,
 * replace and update commands carry no values until a SetParameter overload binds them from a
 * JW_PhoneRpt, so callers build the command first and bind second. The condition, sort, group and
 * column helpers wrap inherited DBasic factories with TableName, producing the lists that the
 * select, update and delete builders pass to SqlClauseBuilder. GetSelectFullCommand joins per-ID
 * report totals for a date range onto the phone table. Commands are returned unexecuted; only
 * GetMax runs SQL itself.
 */
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Text;
using System.Data.Common;
using Editor.DalSQLite.Basic;
using Editor.DalSQLite.Manager;
using Pro.Common;
using Sql;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
	/// [DAL] 广告报表(表JW_PhoneRpt) 对象数据处理
	/// </summary>
	public class DPhoneRpt : DBasic, IPhoneRpt
    {
        /// <summary>
        /// Set once in the constructor from JW_PhoneRpt.TableName; GetMax and the condition, sort,
        /// group and column helpers read it, while the command builders use JW_PhoneRpt.TableName
        /// directly, so both always name the same table.
        /// </summary>
        private readonly string TableName;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DPhoneRpt()
        {
            TableName = JW_PhoneRpt.TableName;
        }

        // ------------------------- 执行语句 -------------------------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            StringBuilder sbSql = new StringBuilder();
            // The trailing space keeps the table name apart from whatever clause SqlClauseBuilder
            // appends next.
            sbSql.Append("Delete From " + JW_PhoneRpt.TableName + " ");
            // 条件语句
            List<SQLiteParameter> listParam = new List<SQLiteParameter>();
            // Conditions are rendered into sbSql and any values they need are collected into
            // listParam, which is attached to the command only after the SQL text is complete.
            SqlClauseBuilder.AppendWhere(sbSql, aWhere, listParam);

            sbSql.Append(";");
            DbCommand comm = new SQLiteCommand(); // 创建Command对象
            comm.Connection = aConn;
            comm.CommandText = sbSql.ToString();
            comm.Parameters.AddRange(listParam.ToArray());

            return comm;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteCommand(DbConnection aConn, long aUuid)
        {
            StringBuilder sbSql = new StringBuilder();

            sbSql.Append("Delete From " + JW_PhoneRpt.TableName + " ");

            // Deletes by key alone: the single placeholder @ID is bound to aUuid two lines below,
            // so no caller-built conditions are involved.
            string sWhere = " Where ID=@ID";
            sbSql.Append(sWhere);

            List<SQLiteParameter> listParam = new List<SQLiteParameter>();
            listParam.Add(new SQLiteParameter { ParameterName = "ID", Value = aUuid });

            sbSql.Append(";");
            DbCommand comm = new SQLiteCommand(); // 创建Command对象
            comm.Connection = aConn;
            comm.CommandText = sbSql.ToString();
            comm.Parameters.AddRange(listParam.ToArray());

            return comm;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetInsertCommand(DbConnection aConn)
        {
            StringBuilder sbSql = new StringBuilder();

            // The nine column names and the nine placeholders must stay in the same order and in
            // step with the two SetParameter overloads, which bind values under these same column
            // names.
            sbSql.Append("Insert Into " + JW_PhoneRpt.TableName + " (");
            sbSql.Append("ID");
            sbSql.Append(",Click");
            sbSql.Append(",Cost");
            sbSql.Append(",Impression");
            sbSql.Append(",Cpc");
            sbSql.Append(",Ctr");
            sbSql.Append(",ReportDate");
            sbSql.Append(",DeviceType");
            sbSql.Append(",LastUpdateTime");
            sbSql.Append(") Values (");
            sbSql.Append("@ID");
            sbSql.Append(",@Click");
            sbSql.Append(",@Cost");
            sbSql.Append(",@Impression");
            sbSql.Append(",@Cpc");
            sbSql.Append(",@Ctr");
            sbSql.Append(",@ReportDate");
            sbSql.Append(",@DeviceType");
            sbSql.Append(",@LastUpdateTime");
            sbSql.Append(")");
            sbSql.Append(";");

            // No parameters are attached here; the caller must call SetParameter(comm, data)
            // before executing, or every placeholder is left unbound.
            DbCommand comm = new SQLiteCommand(); // 创建Command对象
            comm.Connection = aConn;
            comm.CommandText = sbSql.ToString();

            return comm;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            StringBuilder sbSql = new StringBuilder();

            // Same column and placeholder list as GetInsertCommand, but SQLite's Insert Or Replace
            // deletes any existing row that conflicts on a unique or primary key and inserts this
            // one instead of failing; values are likewise bound later through SetParameter.
            sbSql.Append("Insert Or Replace Into " + JW_PhoneRpt.TableName + " (");
            sbSql.Append("ID");
            sbSql.Append(",Click");
            sbSql.Append(",Cost");
            sbSql.Append(",Impression");
            sbSql.Append(",Cpc");
            sbSql.Append(",Ctr");
            sbSql.Append(",ReportDate");
            sbSql.Append(",DeviceType");
            sbSql.Append(",LastUpdateTime");
            sbSql.Append(") Values (");
            sbSql.Append("@ID");
            sbSql.Append(",@Click");
            sbSql.Append(",@Cost");
            sbSql.Append(",@Impression");
            sbSql.Append(",@Cpc");
            sbSql.Append(",@Ctr");
            sbSql.Append(",@ReportDate");
            sbSql.Append(",@DeviceType");
            sbSql.Append(",@LastUpdateTime");
            sbSql.Append(")");
            sbSql.Append(";");

            DbCommand comm = new SQLiteCommand(); // 创建Command对象
            comm.Connection = aConn;
            comm.CommandText = sbSql.ToString();

            return comm;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            DbCommand comm = new SQLiteCommand(); // 创建Command对象
            comm.Connection = aConn;

            StringBuilder sbSql = new StringBuilder();
            List<SQLiteParameter> listParam = new List<SQLiteParameter>();

            sbSql.Append("Select ");
            //- 字段语句
            if (aColumns == null || aColumns.Length == 0)
            {
                sbSql.Append($"{JW_PhoneRpt.TableName}.* ");
            }
            else
            {
                // Each column is written as Table.Column when it carries a table name and as a
                // bare name otherwise, each followed by a comma; e.g. Click from a named table
                // plus Cost without one gives "T.Click,Cost," before the trim.
                foreach (var column in aColumns)
                {
                    if (string.IsNullOrEmpty(column.TableName))
                    {
                        sbSql.Append(column.ColumnName + ",");
                    }
                    else
                    {
                        sbSql.Append(column.TableName + "." + column.ColumnName + ",");
                    }
                }

                // Drops the comma left after the last column; the list is known to be non-empty on
                // this branch, so there is always one to remove.
                sbSql.Remove(sbSql.Length - 1, 1);
            }


            // The leading space separates the From keyword from the last selected column.
            sbSql.Append(" From " + JW_PhoneRpt.TableName + " ");

            // 条件语句
            SqlClauseBuilder.AppendWhere(sbSql, aWhere, listParam);

            // 分组语句
            SqlClauseBuilder.AppendGroupBy(sbSql, aGroups);

            // 排序语句
            SqlClauseBuilder.AppendOrderBy(sbSql, aSorts);

            // WHERE, GROUP BY and ORDER BY are appended in the order SQL requires them, and the
            // statement is closed only after all three.
            sbSql.Append(";");
            comm.CommandText = sbSql.ToString();
            comm.Parameters.AddRange(listParam.ToArray());

            return comm;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {
            // With no columns to set there is no valid Update statement, so a command whose text
            // is only ";" is returned instead; aConn must be a SQLiteConnection because of the
            // cast.
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = ";" };
            }

            StringBuilder sbSql = new StringBuilder();
            List<SQLiteParameter> listParam = new List<SQLiteParameter>();
            sbSql.Append("Update " + JW_PhoneRpt.TableName + " Set ");
            foreach (var column in aColumns)
            {
                // Each column is assigned from a placeholder of the same name, e.g. Click and Cost
                // give "Set Click=@Click,Cost=@Cost" once the trailing comma is removed; those
                // values are expected to be bound with SetParameter(comm, model, columns) using
                // the same column names.
                sbSql.Append(column + "=@" + column + ",");
            }
            sbSql.Remove(sbSql.Length - 1, 1);

            // 条件语句
            SqlClauseBuilder.AppendWhere(sbSql, aWhere, listParam);

            sbSql.Append(";");
            DbCommand comm = new SQLiteCommand(); // 创建Command对象
            comm.Connection = aConn;
            comm.CommandText = sbSql.ToString();
            comm.Parameters.AddRange(listParam.ToArray());

            return comm;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns)
        {
            // Same empty-column guard as the condition-based overload: the returned command holds
            // only ";".
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = ";" };
            }

            StringBuilder sbSql = new StringBuilder();
            List<SQLiteParameter> listParam = new List<SQLiteParameter>();
            sbSql.Append("Update " + JW_PhoneRpt.TableName + " Set ");
            foreach (var column in aColumns)
            {
                sbSql.Append(column + "=@" + column + ",");
            }
            sbSql.Remove(sbSql.Length - 1, 1);

            // The key condition replaces caller conditions; @ID is bound to aUuid here, while the
            // Set placeholders still need SetParameter.
            string sWhere = " Where ID=@ID";
            sbSql.Append(sWhere);

            sbSql.Append(";");
            listParam.Add(new SQLiteParameter { ParameterName = "ID", Value = aUuid });

            DbCommand comm = new SQLiteCommand(); // 创建Command对象
            comm.Connection = aConn;
            comm.CommandText = sbSql.ToString();
            comm.Parameters.AddRange(listParam.ToArray());

            return comm;
        }

        // ------------------------- 执行语句 -------------------------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public long GetMax(DbConnection aConn, string aColumn)
        {
            // The column name is inserted into the SQL text as given, not as a parameter; the
            // scalar result is converted to long by MyConvert.ToLong.
            string sql = string.Format("select max({0}) from {1}", aColumn, TableName);
            return MyConvert.ToLong(ExecuteScalar(aConn, sql));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            // Every condition helper passes TableName, false and an empty tag to the inherited
            // GetWhere and differs only in the search sign and value it supplies.
            return GetWhere(TableName, aColumnName, aConnectionSign, ESqlSearchSign.Equal, aValue, false, "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            return GetWhere(TableName, aColumnName, aConnectionSign, ESqlSearchSign.UnEqual, aValue, false, "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, long aLeft, long aRight)
        {
            // The two bounds are packed into a two-element array, lower bound first, as the single
            // value GetWhere receives for BetweenAnd; the string, int and double overloads below
            // do the same.
            long[] tVal = new long[] { aLeft, aRight };
            return GetWhere(TableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, tVal, false, "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, string aLeft, string aRight)
        {
            string[] tVal = new string[] { aLeft, aRight };
            return GetWhere(TableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, tVal, false, "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, int aLeft, int aRight)
        {
            int[] tVal = new int[] { aLeft, aRight };
            return GetWhere(TableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, tVal, false, "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, double aLeft, double aRight)
        {
            double[] tVal = new double[] { aLeft, aRight };
            return GetWhere(TableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, tVal, false, "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, DateTime aLeft, DateTime aRight)
        {
            // The lower bound is formatted with FormatDate and the upper with FormatDateTime, so
            // the two ends of the range are written in different formats.
            string[] tVal = new string[] { SqlClauseBuilder.FormatDate(aLeft), SqlClauseBuilder.FormatDateTime(aRight) };
            return GetWhere(TableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, tVal, false, "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            // aValue must not be null, since ToArray is called on it directly; the list is passed
            // as an array of values for the Contain sign.
            return GetWhere(TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            return GetWhere(TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            return GetWhere(TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            return GetWhere(TableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            return GetWhere(TableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            return GetWhere(TableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
        {
            // This overload passes no value and hands aTag to GetWhere instead of a list of
            // values.
            return GetWhere(TableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, null, false, aTag);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereCustom(ESqlConnectionSign aConnectionSign, string aTag)
        {
            // A custom condition has no column name; its text travels entirely in aTag.
            return GetWhere(TableName, "", aConnectionSign, ESqlSearchSign.Custom, null, false, aTag);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {
            // The value is trimmed, each single quote is doubled and the result is wrapped in
            // quotes, so "  O'Neil " becomes 'O''Neil'; no wildcard characters are added, so
            // callers supply any they need, and a null aValue throws on Trim.
            string value = "\'" + aValue.Trim().Replace("'", "''") + "\'";
            return GetWhere(TableName, aColumnName, aConnectionSign, ESqlSearchSign.Like, value, false, "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotExists(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
        {
            // Like the tag-based NotContain, the condition passes no value and relies on aTag.
            return GetWhere(TableName, aColumnName, aConnectionSign, ESqlSearchSign.NotExists, null, false, aTag);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {
            // Quoted and escaped exactly as in GetWhereLike, e.g. "a'b" becomes 'a''b'.
            string value = "\'" + aValue.Trim().Replace("'", "''") + "\'";
            return GetWhere(TableName, aColumnName, aConnectionSign, ESqlSearchSign.NotLike, value, false, "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlSort GetSort(string aColumnName, ESqlOrder aOrder)
        {
            return GetSort(TableName, aColumnName, aOrder);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlGroup GetGroup(string aColumnName)
        {
            return GetGroup(TableName, aColumnName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlColumn[] GetColumns(params string[] aColumnName)
        {
            // Returning null rather than an empty array makes GetSelectCommand fall back to
            // selecting all columns.
            if (aColumnName == null || aColumnName.Length == 0)
            {
                return null;
            }
            List<SqlColumn> list = new List<SqlColumn>();
            foreach (string column in aColumnName)
            {
                // Each name is qualified with this table, so GetSelectCommand writes it as
                // Table.Column.
                SqlColumn sqlColumn = GetColumn(TableName, column);
                list.Add(sqlColumn);
            }
            return list.ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetParameter(DbCommand aComm, JW_PhoneRpt aData)
        {
            // Binds all nine columns, matching the placeholder list of the insert and replace
            // commands, so it must run after GetInsertCommand or GetReplaceCommand and before
            // execution.
            SetParameter(aComm, Editor.Domain.EditorDB.TableColumn.CPhoneRpt.ID, aData.SqlGetID());
            SetParameter(aComm, Editor.Domain.EditorDB.TableColumn.CPhoneRpt.Click, aData.SqlGetClick());
            SetParameter(aComm, Editor.Domain.EditorDB.TableColumn.CPhoneRpt.Cost, aData.SqlGetCost());
            SetParameter(aComm, Editor.Domain.EditorDB.TableColumn.CPhoneRpt.Impression, aData.SqlGetImpression());
            SetParameter(aComm, Editor.Domain.EditorDB.TableColumn.CPhoneRpt.Cpc, aData.SqlGetCpc());
            SetParameter(aComm, Editor.Domain.EditorDB.TableColumn.CPhoneRpt.Ctr, aData.SqlGetCtr());
            SetParameter(aComm, Editor.Domain.EditorDB.TableColumn.CPhoneRpt.ReportDate, aData.SqlGetReportDate());
            SetParameter(aComm, Editor.Domain.EditorDB.TableColumn.CPhoneRpt.DeviceType, aData.SqlGetDeviceType());
            SetParameter(aComm, Editor.Domain.EditorDB.TableColumn.CPhoneRpt.LastUpdateTime, aData.SqlGetLastUpdateTime());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetParameter(DbCommand aComm, JW_PhoneRpt aModel, params string[] aColumns)
        {
            // Binds only the named columns, for use with the column-limited update commands; names
            // are matched case-sensitively and any name outside the nine cases is skipped without
            // error, while a null aColumns throws in the foreach.
            foreach (string column in aColumns)
            {
                switch (column)
                {
                    case "ID":
                        SetParameter(aComm, Editor.Domain.EditorDB.TableColumn.CPhoneRpt.ID, aModel.SqlGetID());
                        break;
                    case "Click":
                        SetParameter(aComm, Editor.Domain.EditorDB.TableColumn.CPhoneRpt.Click, aModel.SqlGetClick());
                        break;
                    case "Cost":
                        SetParameter(aComm, Editor.Domain.EditorDB.TableColumn.CPhoneRpt.Cost, aModel.SqlGetCost());
                        break;
                    case "Impression":
                        SetParameter(aComm, Editor.Domain.EditorDB.TableColumn.CPhoneRpt.Impression, aModel.SqlGetImpression());
                        break;
                    case "Cpc":
                        SetParameter(aComm, Editor.Domain.EditorDB.TableColumn.CPhoneRpt.Cpc, aModel.SqlGetCpc());
                        break;
                    case "Ctr":
                        SetParameter(aComm, Editor.Domain.EditorDB.TableColumn.CPhoneRpt.Ctr, aModel.SqlGetCtr());
                        break;
                    case "ReportDate":
                        SetParameter(aComm, Editor.Domain.EditorDB.TableColumn.CPhoneRpt.ReportDate, aModel.SqlGetReportDate());
                        break;
                    case "DeviceType":
                        SetParameter(aComm, Editor.Domain.EditorDB.TableColumn.CPhoneRpt.DeviceType, aModel.SqlGetDeviceType());
                        break;
                    case "LastUpdateTime":
                        SetParameter(aComm, Editor.Domain.EditorDB.TableColumn.CPhoneRpt.LastUpdateTime, aModel.SqlGetLastUpdateTime());
                        break;
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            List<SQLiteParameter> listParam = new List<SQLiteParameter>();
            StringBuilder sbSqlRpt = new StringBuilder();

            sbSqlRpt.Append("Select ");
            // The inner query totals clicks, cost and impressions per report ID; the sum
            // expressions are kept as strings so the ratio columns below can reuse them.
            string sClickSum = "SUM(" + JW_PhoneRpt.TableName + ".Click)";
            string sCostSum = "SUM(" + JW_PhoneRpt.TableName + ".Cost)";
            string sImpressionSum = "SUM(" + JW_PhoneRpt.TableName + ".Impression)";
            sbSqlRpt.Append(sClickSum + " AS ClickCount");
            sbSqlRpt.Append(",");
            sbSqlRpt.Append(sCostSum + " AS Spend");
            sbSqlRpt.Append(",");
            sbSqlRpt.Append(sImpressionSum + " AS Shows");
            sbSqlRpt.Append(",");
            // CTR is total clicks times MyTools.CtrMultiples divided by total impressions, and
            // AvgCPC is total cost divided by total clicks; SQLite returns NULL when dividing by
            // zero, e.g. 5 clicks over 0 impressions gives a NULL CTR, and if both operands are
            // integers the division truncates.
            sbSqlRpt.Append(sClickSum + "*" + MyTools.CtrMultiples.ToString() + "/" + sImpressionSum + " AS CTR");
            sbSqlRpt.Append(",");
            sbSqlRpt.Append(sCostSum + "/" + sClickSum + " AS AvgCPC");
            sbSqlRpt.Append(",");
            sbSqlRpt.Append("ID");
            sbSqlRpt.Append(" ");
            sbSqlRpt.Append(" FROM " + JW_PhoneRpt.TableName + " ");

            // A second instance is used only to build the date conditions, which come out
            // qualified with the same report table name.
            IPhoneRpt IPhoneRpt = new DPhoneRpt();

            List<SqlWhere> lstWhereRpt = new List<SqlWhere>();

            // Dates are compared as short-date strings against today's: a start date of today
            // keeps only rows whose ReportDate equals "0" and ignores the end date entirely.
            if (aStartDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                // The report-date column is the one the phone report table names (CPhoneRpt).
                SqlWhere mRptWhere = IPhoneRpt.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CPhoneRpt.ReportDate, "0");
                lstWhereRpt.Add(mRptWhere);
            }
            else if (aEndDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                // When only the end date is today, rows with ReportDate "0" are OR'd with a dated
                // range whose end is moved back one day, so a five-day span ending today reads
                // four dated days plus the "0" rows.
                SqlWhere mRptWhere = IPhoneRpt.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CPhoneRpt.ReportDate, "0");
                lstWhereRpt.Add(mRptWhere);
                aEndDate = aEndDate.AddDays(-1);
                SqlWhere mRptWhere1 = IPhoneRpt.GetWhereBetweenAnd(ESqlConnectionSign.OR, Editor.Domain.EditorDB.TableColumn.CPhoneRpt.ReportDate, aStartDate, aEndDate);
                lstWhereRpt.Add(mRptWhere1);
            }
            else
            {
                // Neither bound is today, so only the plain dated range applies, joined with And.
                SqlWhere mRptWhere1 = IPhoneRpt.GetWhereBetweenAnd(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CPhoneRpt.ReportDate, aStartDate, aEndDate);
                lstWhereRpt.Add(mRptWhere1);
            }

            List<SqlGroup> lstGroupsRpt = new List<SqlGroup>();
            // Grouping the inner query by ID produces one total row per ID, which is what the
            // outer join matches on.
            SqlGroup mGroupRpt = new SqlGroup();
            mGroupRpt.ColumnName = "ID";
            mGroupRpt.TableName = JW_PhoneRpt.TableName;
            lstGroupsRpt.Add(mGroupRpt);

            // Parameters from the date conditions go into the same listParam the outer WHERE uses,
            // because the subquery text is inlined into one command.
            SqlClauseBuilder.AppendWhere(sbSqlRpt, lstWhereRpt, listParam);
            SqlClauseBuilder.AppendGroupBy(sbSqlRpt, lstGroupsRpt);

            StringBuilder sbSqlAll = new StringBuilder();
            sbSqlAll.Append("SELECT ");
            sbSqlAll.Append(" " + JW_Phone.TableName + ".*");
            sbSqlAll.Append(",");
            // IFNULL turns NULL totals into 0, covering phones with no report rows in the range,
            // which the LEFT JOIN leaves NULL, as well as ratios that were NULL from division by
            // zero.
            sbSqlAll.Append("IFNULL(Rpt.ClickCount, 0) AS ClickCount");
            sbSqlAll.Append(",");
            sbSqlAll.Append("IFNULL(Rpt.Spend, 0) AS Spend");
            sbSqlAll.Append(",");
            sbSqlAll.Append("IFNULL(Rpt.Shows, 0) AS Shows");
            sbSqlAll.Append(",");
            sbSqlAll.Append("IFNULL(Rpt.CTR, 0) AS CTR");
            sbSqlAll.Append(",");
            sbSqlAll.Append("IFNULL(Rpt.AvgCPC, 0) AS AvgCPC");
            sbSqlAll.Append(" ");
            sbSqlAll.Append(" FROM " + JW_Phone.TableName + " ");
            // LEFT JOIN keeps every phone row even when the subquery has no matching ID.
            sbSqlAll.Append(" LEFT JOIN (" + sbSqlRpt.ToString() + ") AS Rpt");
            sbSqlAll.Append(" ON Rpt.ID = " + JW_Phone.TableName + ".ID ");

            // 条件语句
            SqlClauseBuilder.AppendWhere(sbSqlAll, aWhere, listParam);

            // 分组语句
            List<SqlGroup> lstGroups = new List<SqlGroup>();
            SqlGroup mGroup = new SqlGroup();
            // The outer query is grouped by the phone table's ID so each phone appears once in the
            // result.
            mGroup.ColumnName = "ID";
            mGroup.TableName = JW_Phone.TableName;
            lstGroups.Add(mGroup);
            SqlClauseBuilder.AppendGroupBy(sbSqlAll, lstGroups);

            // 排序语句
            SqlClauseBuilder.AppendOrderBy(sbSqlAll, aSorts);

            sbSqlAll.Append(";");
            // Runs once every parameter from both WHERE clauses is in listParam and just before
            // they are attached to the command.
            DataReaderManager.ChangedParameter(listParam);
            DbCommand comm = new SQLiteCommand(); // 创建Command对象
            comm.Connection = aConn;
            comm.CommandText = sbSqlAll.ToString();
            comm.Parameters.AddRange(listParam.ToArray());

            return comm;

        }

    }
}
