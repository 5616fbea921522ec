/*
 * Builds SQLite commands and query conditions for the JW_PCShortSublinksRpt table: delete, insert,
 * replace, select and update commands, plus SqlWhere, SqlSort, SqlGroup and SqlColumn descriptors
 * tied to that table's name. The command builders only create and return a command bound to the
 * given connection; apart from GetMax, nothing here executes SQL. Insert, replace and update
 * commands come back without their value parameters, so callers must fill them with one of the
 * SetParameter overloads before running them. The descriptors from the Where, Sort and Group
 * helpers are the lists that the select, update and delete builders hand to SqlClauseBuilder.
 * GetSelectFullCommand nests a date-filtered, grouped query on this table inside a query on
 * JW_PCShortSublinks.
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
	/// Implements IPCShortSublinksRpt on top of DBasic, whose GetWhere, GetSort, GetGroup,
	/// GetColumn and SetParameter helpers do the per-item work.
	/// </summary>
	public class DPCShortSublinksRpt : DBasic, IPCShortSublinksRpt
	{
        /// <summary>
        /// Set once in the constructor to JW_PCShortSublinksRpt.TableName; it is the table name
        /// stamped onto every descriptor built below.
        /// </summary>
        private readonly string TableNameStr;

        #region 通用 SQL 执行语句

        /// <summary>
        /// Deletes every row that matches aWhere; the WHERE text and its parameters both come from
        /// SqlClauseBuilder.AppendWhere.
        /// </summary>
        public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("DELETE FROM " + JW_PCShortSublinksRpt.TableName + " " );
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();
            // AppendWhere writes the clause into sb and adds a parameter to paramList for each
            // value it needs; paramList is attached to the command afterwards.
            SqlClauseBuilder.AppendWhere(sb, aWhere, paramList);
            sb.Append( ";");
            DbCommand comm = new SQLiteCommand();
            comm.Connection = (SQLiteConnection)aConn;
            comm.CommandText = sb.ToString();
            comm.Parameters.AddRange(paramList.ToArray());
            return comm;
        }

        /// <summary>
        /// Deletes the single row whose ID equals aUuid, passed as a parameter rather than spliced
        /// into the text.
        /// </summary>
        public DbCommand GetDeleteCommand(DbConnection aConn, long aUuid)
        {

            StringBuilder sb = new StringBuilder();
            sb.Append("DELETE FROM " + JW_PCShortSublinksRpt.TableName + " ");
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();
            sb.Append( " WHERE ID = @ID");
            sb.Append( ";");
            paramList.Add(new SQLiteParameter() { ParameterName = "ID", Value = aUuid});
            DbCommand comm = new SQLiteCommand();
            comm.Connection = (SQLiteConnection)aConn;
            comm.CommandText = sb.ToString();
            comm.Parameters.AddRange(paramList.ToArray());
            return comm;
        }

        public DbCommand GetInsertCommand( DbConnection aConn)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("INSERT INTO " + JW_PCShortSublinksRpt.TableName + " (");
            sb.Append("ID" );
            sb.Append( ", ");
            sb.Append("CLICK" );
            sb.Append( ", ");
            sb.Append("COST" );
            sb.Append( ", ");
            sb.Append("IMPRESSION" );
            sb.Append( ", ");
            sb.Append("CPC" );
            sb.Append( ", ");
            sb.Append("CTR" );
            sb.Append( ", ");
            sb.Append("REPORT_DATE" );
            sb.Append( ", ");
            sb.Append("DEVICE_TYPE" );
            sb.Append( ", ");
            sb.Append("LastUpdateTime");
            sb.Append( ") VALUES (");
            sb.Append("@ID");
            sb.Append( ", ");
            sb.Append("@CLICK");
            sb.Append( ", ");
            sb.Append("@COST");
            sb.Append( ", ");
            sb.Append("@IMPRESSION");
            sb.Append( ", ");
            sb.Append("@CPC");
            sb.Append( ", ");
            sb.Append("@CTR");
            sb.Append( ", ");
            sb.Append("@REPORT_DATE");
            sb.Append( ", ");
            sb.Append("@DEVICE_TYPE");
            sb.Append( ", ");
            sb.Append("@LastUpdateTime");
            sb.Append( ")");
            sb.Append( ";");
            // No parameters are attached here, so the command cannot run until SetParameter has
            // filled all nine placeholders.
            DbCommand comm = new SQLiteCommand();
            comm.Connection = (SQLiteConnection)aConn;
            comm.CommandText = sb.ToString();
            return comm;
        }

        /// <summary>
        /// Same columns and placeholders as the insert, but SQLite's REPLACE removes a conflicting
        /// row before inserting, so it also works as an upsert.
        /// </summary>
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("REPLACE INTO " + JW_PCShortSublinksRpt.TableName + " (");
            sb.Append("ID" );
            sb.Append( ", ");
            sb.Append("CLICK" );
            sb.Append( ", ");
            sb.Append("COST" );
            sb.Append( ", ");
            sb.Append("IMPRESSION" );
            sb.Append( ", ");
            sb.Append("CPC" );
            sb.Append( ", ");
            sb.Append("CTR" );
            sb.Append( ", ");
            sb.Append("REPORT_DATE" );
            sb.Append( ", ");
            sb.Append("DEVICE_TYPE" );
            sb.Append( ", ");
            sb.Append("LastUpdateTime");
            sb.Append( ") VALUES (");
            sb.Append("@ID");
            sb.Append( ", ");
            sb.Append("@CLICK");
            sb.Append( ", ");
            sb.Append("@COST");
            sb.Append( ", ");
            sb.Append("@IMPRESSION");
            sb.Append( ", ");
            sb.Append("@CPC");
            sb.Append( ", ");
            sb.Append("@CTR");
            sb.Append( ", ");
            sb.Append("@REPORT_DATE");
            sb.Append( ", ");
            sb.Append("@DEVICE_TYPE");
            sb.Append( ", ");
            sb.Append("@LastUpdateTime");
            sb.Append( ")");
            sb.Append( ";");
            DbCommand comm = new SQLiteCommand();
            comm.Connection = (SQLiteConnection)aConn;
            comm.CommandText = sb.ToString();
            return comm;
        }

        /// <summary>
        /// Reads rows through optional WHERE, GROUP BY and ORDER BY clauses. With columns { table
        /// T, "ID" } and { no table, "CLICK" } the text begins "SELECT T.ID, CLICK FROM …".
        /// </summary>
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder sb = new StringBuilder();
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();
            
            sb.Append("SELECT ");
            // An empty or null column list selects every column of the table. GetColumns returns
            // null when called with no names, which lands in this branch.
            if ( aColumns == null || aColumns.Length == 0)
            {
                sb.Append(JW_PCShortSublinksRpt.TableName + ".* ");
            }
            else
            {
                foreach (SqlColumn column in aColumns)
                {
                    // A column with no table name is written bare, so it can also hold an
                    // expression or alias the caller builds.
                    if ( string.IsNullOrEmpty(column.TableName))
                    {
                        sb.Append(column.ColumnName + ", ");
                    }
                    else
                    {
                        sb.Append(column.TableName + "." + column.ColumnName + ", ");
                    }
                }
                // The final comma and space are removed, so the column list ends cleanly before
                // " FROM".
                sb.Remove(sb.Length - 2, 2);
            }
            
            // The FROM clause always names this table; any joins would have to come from the
            // column or where text.
            sb.Append(" FROM " + JW_PCShortSublinksRpt.TableName + " ");
            SqlClauseBuilder.AppendWhere(sb, aWhere, paramList);
            // GROUP BY is added before ORDER BY. A caller who passes both sorts and groups gets
            // the clauses in that order.
            SqlClauseBuilder.AppendGroupBy(sb, aGroups);
            SqlClauseBuilder.AppendOrderBy(sb, aSorts);
            sb.Append( ";");
            DbCommand comm = new SQLiteCommand();
            comm.Connection = (SQLiteConnection)aConn;
            comm.CommandText = sb.ToString();
            comm.Parameters.AddRange(paramList.ToArray());
            return comm;
        }


        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {
            // With no columns a SET list cannot be formed.
            if ( aColumns == null || aColumns.Length == 0)
            {
                // The returned command's text is a lone semicolon, so running it changes no rows.
                return new SQLiteCommand {Connection = (SQLiteConnection) aConn, CommandText = ";"};
            }
            StringBuilder sb = new StringBuilder();
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();
            sb.Append("UPDATE " + JW_PCShortSublinksRpt.TableName + " SET ");
            foreach (string column in aColumns)
            {
                // Each column name is used both as the column and as its placeholder name, so it
                // must be a valid identifier.
                sb.Append(column + " = @" + column + ", ");
            }
            // As in the select, the trailing comma and space are dropped before
            // WHERE.
            sb.Remove(sb.Length - 2, 2);
            SqlClauseBuilder.AppendWhere(sb, aWhere, paramList);
            sb.Append( ";");
            DbCommand comm = new SQLiteCommand();
            comm.Connection = (SQLiteConnection)aConn;
            comm.CommandText = sb.ToString();
            comm.Parameters.AddRange(paramList.ToArray());
            return comm;
        }

        /// <summary>
        /// Same as the where-based update, but limited to the row with ID aUuid; the ID parameter
        /// is added here, while the SET values still come from SetParameter.
        /// </summary>
        public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns)
        {
            if ( aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand {Connection = (SQLiteConnection) aConn, CommandText = ";"};
            }
            StringBuilder sb = new StringBuilder();
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();
            sb.Append("UPDATE " + JW_PCShortSublinksRpt.TableName + " SET ");
            foreach (string column in aColumns)
            {
                sb.Append(column + " = @" + column + ", ");
            }
            // The SET list's trailing comma is dropped, and the WHERE clause is added right after it.
            sb.Remove(sb.Length - 2, 2);
            sb.Append(" WHERE ID = @ID");
            sb.Append( ";");
            // The ID parameter is added after the text is complete; SET placeholder values are not
            // in this list.
            paramList.Add(new SQLiteParameter() { ParameterName = "ID", Value = aUuid});
            DbCommand comm = new SQLiteCommand();
            comm.Connection = (SQLiteConnection)aConn;
            comm.CommandText = sb.ToString();
            comm.Parameters.AddRange(paramList.ToArray());
            return comm;
        }
        #endregion

        /// <summary>
        /// Returns the largest value in aColumn as a long, using the inherited ExecuteScalar on the
        /// given connection.
        /// </summary>
        public long GetMax(DbConnection aConn, string aColumn)
        {
            // The column name goes into the SQL text unchanged, so it must be a real column of the
            // table.
            string cmdStr = string.Format("SELECT MAX({0}) FROM {1}", aColumn, this.TableNameStr);
            return MyConvert.ToLong(ExecuteScalar(aConn, cmdStr));
        }

        #region Where

        /// <summary>
        /// Each Where helper passes this table's name, the caller's connection sign and a search
        /// sign to DBasic.GetWhere; only the sign and the value shape differ between helpers.
        /// </summary>
        public SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            return base.GetWhere(this.TableNameStr, aColumnName, aConnectionSign, ESqlSearchSign.Equal, aValue);
        }

        public SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            return base.GetWhere(this.TableNameStr, aColumnName, aConnectionSign, ESqlSearchSign.UnEqual, aValue);
        }

        /// <summary>
        /// The between overloads pack the bounds into a two-element array, lower bound first, for
        /// the BetweenAnd search sign.
        /// </summary>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, long aLeft, long aRight)
        {
            long[] arr = new long[] { aLeft, aRight};
            return base.GetWhere(this.TableNameStr, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, arr);
        }

        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, string aLeft, string aRight)
        {
            string[] arr = new string[] { aLeft, aRight};
            return base.GetWhere(this.TableNameStr, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, arr);
        }

        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, int aLeft, int aRight)
        {
            int[] arr = new int[] { aLeft, aRight};
            return base.GetWhere(this.TableNameStr, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, arr);
        }

        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, double aLeft, double aRight)
        {
            double[] arr = new double[] { aLeft, aRight};
            return base.GetWhere(this.TableNameStr, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, arr);
        }

        /// <summary>
        /// The DateTime bounds are turned into strings by SqlClauseBuilder before being packed, so
        /// the range compares formatted text.
        /// </summary>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, DateTime aLeft, DateTime aRight)
        {
            string[] arr = new string[] { SqlClauseBuilder.FormatDate(aLeft), SqlClauseBuilder.FormatDateTime(aRight) };
            return base.GetWhere(this.TableNameStr, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, arr);
        }

        /// <summary>
        /// Contain takes a list that is copied to an array for GetWhere; a null list throws at
        /// ToArray.
        /// </summary>
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            return base.GetWhere(this.TableNameStr, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray());
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            return base.GetWhere(this.TableNameStr, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray());
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            return base.GetWhere(this.TableNameStr, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray());
        }

        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            return base.GetWhere(this.TableNameStr, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray());
        }

        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            return base.GetWhere(this.TableNameStr, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray());
        }

        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            return base.GetWhere(this.TableNameStr, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray());
        }

        /// <summary>
        /// This overload passes no value; the condition text is carried in aTag, with false as the
        /// flag argument before it.
        /// </summary>
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
        {
            return base.GetWhere(this.TableNameStr, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, null, false, aTag);
        }

        /// <summary>
        /// A custom condition has no column name; its whole text comes from aTag.
        /// </summary>
        public SqlWhere GetWhereCustom(ESqlConnectionSign aConnectionSign, string aTag)
        {
            return base.GetWhere(this.TableNameStr, "", aConnectionSign, ESqlSearchSign.Custom, null, false, aTag);
        }

        /// <summary>
        /// The value is trimmed and wrapped in wildcards, so " abc " becomes "%abc%" and matches
        /// any text containing abc; a null value throws at Trim.
        /// </summary>
        public SqlWhere GetWhereLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {
            string likeValue = "%" + aValue.Trim() + "%";
            return base.GetWhere(this.TableNameStr, aColumnName, aConnectionSign, ESqlSearchSign.Like, likeValue);
        }

        /// <summary>
        /// Like the tag-based NotContain, the NotExists condition takes its text from aTag rather
        /// than from a value.
        /// </summary>
        public SqlWhere GetWhereNotExists(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
        {
            return base.GetWhere(this.TableNameStr, aColumnName, aConnectionSign, ESqlSearchSign.NotExists, null, false, aTag);
        }


        /// <summary>
        /// Same wildcard wrapping as GetWhereLike, used with the NotLike sign.
        /// </summary>
        public SqlWhere GetWhereNotLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {
            string likeValue = "%" + aValue.Trim() + "%";
            return base.GetWhere(this.TableNameStr, aColumnName, aConnectionSign, ESqlSearchSign.NotLike, likeValue);
        }
        #endregion

        #region Sort Group Column

        /// <summary>
        /// Sort and group descriptors are tied to this table so that SqlClauseBuilder can qualify
        /// the column.
        /// </summary>
        public SqlSort GetSort(string aColumnName, ESqlOrder aOrder)
        {
            return base.GetSort(this.TableNameStr, aColumnName, aOrder);
        }

        public SqlGroup GetGroup(string aColumnName)
        {
            return base.GetGroup(this.TableNameStr, aColumnName);
        }

        /// <summary>
        /// Turns plain column names into table-qualified SqlColumn descriptors for
        /// GetSelectCommand.
        /// </summary>
        public SqlColumn[] GetColumns(params string[] aColumnName)
        {
            // Returning null instead of an empty array makes GetSelectCommand fall back to
            // selecting all columns.
            if (aColumnName == null || aColumnName.Length == 0)
            {
                return null;
            }
            else
            {
                List<SqlColumn> columns = new List<SqlColumn>();
                foreach (string s in aColumnName)
                {
                    // Every column gets this table's name, so GetSelectCommand writes it as
                    // table.column.
                    SqlColumn column = GetColumn(this.TableNameStr, s);
                    columns.Add(column);
                }
                return columns.ToArray();
            }
        }
        #endregion

        #region Parameter Set

        /// <summary>
        /// SetParameter 添加参数到 aComm 
        /// </summary>
        /// <inheritdoc />

        public void SetParameter(DbCommand aComm, JW_PCShortSublinksRpt aData)
        {
            // Binds all nine columns that the insert and replace commands reference; each value
            // comes from the model's matching SqlGet accessor.
            base.SetParameter(aComm,"ID", aData.SqlGetID() );

            base.SetParameter(aComm,"CLICK", aData.SqlGetClick() );

            base.SetParameter(aComm,"COST", aData.SqlGetCost() );

            base.SetParameter(aComm,"IMPRESSION", aData.SqlGetImpression() );

            base.SetParameter(aComm,"CPC", aData.SqlGetCpc() );

            base.SetParameter(aComm,"CTR", aData.SqlGetCtr() );

            base.SetParameter(aComm,"REPORT_DATE", aData.SqlGetReportDate() );

            base.SetParameter(aComm,"DEVICE_TYPE", aData.SqlGetDeviceType() );

            base.SetParameter(aComm,"LastUpdateTime", aData.SqlGetLastUpdateTime() );
        }

        /// <summary>
        /// Binds only the named columns, to match an update built with the same list; a null
        /// aColumns throws in the loop.
        /// </summary>
        public void SetParameter(DbCommand aComm, JW_PCShortSublinksRpt aModel, params string[] aColumns)
        {
            foreach (string column in aColumns)
            {
                // Matching is case-sensitive and exact; a name with no case, such as "click",
                // binds nothing and leaves its placeholder unset.
                switch (column)
                {
                    case "ID":
                        base.SetParameter(aComm,"ID", aModel.SqlGetID() );
                        break;
                    case "CLICK":
                        base.SetParameter(aComm,"CLICK", aModel.SqlGetClick() );
                        break;
                    case "COST":
                        base.SetParameter(aComm,"COST", aModel.SqlGetCost() );
                        break;
                    case "IMPRESSION":
                        base.SetParameter(aComm,"IMPRESSION", aModel.SqlGetImpression() );
                        break;
                    case "CPC":
                        base.SetParameter(aComm,"CPC", aModel.SqlGetCpc() );
                        break;
                    case "CTR":
                        base.SetParameter(aComm,"CTR", aModel.SqlGetCtr() );
                        break;
                    case "REPORT_DATE":
                        base.SetParameter(aComm,"REPORT_DATE", aModel.SqlGetReportDate() );
                        break;
                    case "DEVICE_TYPE":
                        base.SetParameter(aComm,"DEVICE_TYPE", aModel.SqlGetDeviceType() );
                        break;
                    case "LastUpdateTime":
                        base.SetParameter(aComm,"LastUpdateTime", aModel.SqlGetLastUpdateTime() );
                        break;
                }
            }
        }

        #endregion

        #region 构造函数

        /// <summary>
        /// 默认构造函数，构造时给TableNameStr赋值
        /// </summary>
        /// <inheritdoc />
        public DPCShortSublinksRpt() : base()
        {
            // Fixes the table name before any helper is used; every descriptor method above
            // depends on it.
            this.TableNameStr = JW_PCShortSublinksRpt.TableName;
        }
        #endregion
        #region 业务逻辑

        /// <summary>
        /// Builds a two-level report query. An inner query on this table, filtered by REPORT_DATE
        /// and grouped by ID, is embedded in an outer query on JW_PCShortSublinks, which then takes
        /// the caller's filter, its own grouping and the caller's sort.
        /// </summary>
        public DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // One parameter list is shared by the inner date filter and the outer caller filter,
            // so both sets end up on the returned command.
            List<SQLiteParameter> par = new List<SQLiteParameter>();
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT ");

            // Three table-qualified prefixes are built from the same leading fragment and the
            // table name, differing only in the fragment that follows; the select items below are
            // built from them.
            string tNameNoSuffix = StringTable.StringTable.Get(6374) + JW_PCShortSublinksRpt.TableName + StringTable.StringTable.Get(7036);
            string tNameHaveSuffix = StringTable.StringTable.Get(6374) + JW_PCShortSublinksRpt.TableName + StringTable.StringTable.Get(6388);
            string tName = StringTable.StringTable.Get(6374) + JW_PCShortSublinksRpt.TableName + StringTable.StringTable.Get(23346);

            sb.Append(tNameNoSuffix + StringTable.StringTable.Get(7056));
            sb.Append(", ");
            sb.Append(tNameHaveSuffix + StringTable.StringTable.Get(6406));
            sb.Append(", ");
            sb.Append(tName + StringTable.StringTable.Get(23376));
            sb.Append(", ");
            // The current MyTools.CtrMultiples value is converted to text and spliced into this
            // select item, so it is fixed when the command is built.
            sb.Append(tNameNoSuffix + StringTable.StringTable.Get(23408) + Pro.Common.MyTools.CtrMultiples.ToString() + StringTable.StringTable.Get(23418) + tName + StringTable.StringTable.Get(23426));
            sb.Append(", ");
            sb.Append(tNameHaveSuffix + StringTable.StringTable.Get(23444) + tNameNoSuffix + StringTable.StringTable.Get(23454));
            sb.Append(", ");
            // ID is selected without a prefix so that the outer query can group and join on it.
            sb.Append("ID");
            sb.Append(" ");
            sb.Append(StringTable.StringTable.Get(6426) + JW_PCShortSublinksRpt.TableName + StringTable.StringTable.Get(6444));

            // A separate instance is created only to build the date conditions; it uses the same
            // table name as this one.
            IPCShortSublinksRpt pCShortSublinks = new DPCShortSublinksRpt();
            List<SqlWhere> whereFullCway = new List<SqlWhere>();
            // The dates are compared as short-date strings, so only the calendar day counts, not
            // the time of day. A start date of today drops the range and keeps only the
            // REPORT_DATE equality condition.
            if ((aStartDate.ToShortDateString()).Equals(DateTime.Now.ToShortDateString()))
            {
                SqlWhere where1 = pCShortSublinks.GetWhereEqual(ESqlConnectionSign.And, "REPORT_DATE", "2000-01-02");
                whereFullCway.Add(where1);

            }
            else if ( aEndDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                // When only the end date is today, the equality condition is kept and the range is
                // cut off one day earlier: start three days ago and end today gives start through
                // yesterday.
                SqlWhere where1 = pCShortSublinks.GetWhereEqual(ESqlConnectionSign.And, "REPORT_DATE", "2000-01-02");
                whereFullCway.Add(where1);
                aEndDate = aEndDate.AddDays(-1);
                // This condition is joined with ESqlConnectionSign.None rather than And, unlike
                // the other branches.
                SqlWhere where = pCShortSublinks.GetWhereBetweenAnd(ESqlConnectionSign.None, "REPORT_DATE", aStartDate, aEndDate);
                whereFullCway.Add(where);
            }
            else
            {
                // When neither date is today, the query uses a plain range with both ends as
                // given.
                SqlWhere where = pCShortSublinks.GetWhereBetweenAnd(ESqlConnectionSign.And, "REPORT_DATE", aStartDate, aEndDate);
                whereFullCway.Add(where);
            }
            // The inner query is grouped by the report table's ID, so it returns one row per ID
            // across the chosen dates.
            List<SqlGroup> groupFullCway = new List<SqlGroup>();
            SqlGroup groupCway = new SqlGroup();
            groupCway.ColumnName = "ID";
            groupCway.TableName = JW_PCShortSublinksRpt.TableName;
            groupFullCway.Add(groupCway);
            // The inner WHERE parameters go into par first; the outer ones from aWhere are
            // appended after them.
            SqlClauseBuilder.AppendWhere(sb, whereFullCway, par);
            SqlClauseBuilder.AppendGroupBy(sb, groupFullCway);

            // The outer query text is assembled from table-string fragments around
            // JW_PCShortSublinks' table name.
            StringBuilder sb2 = new StringBuilder();
            sb2.Append(StringTable.StringTable.Get(6530));
            sb2.Append(StringTable.StringTable.Get(6550) + JW_PCShortSublinks.TableName + StringTable.StringTable.Get(6558));
            sb2.Append(", ");
            sb2.Append(StringTable.StringTable.Get(23474));
            sb2.Append(", ");
            sb2.Append(StringTable.StringTable.Get(23538));
            sb2.Append(", ");
            sb2.Append(StringTable.StringTable.Get(23598));
            sb2.Append(", ");
            sb2.Append(StringTable.StringTable.Get(23682));
            sb2.Append(", ");
            sb2.Append(StringTable.StringTable.Get(23738));
            sb2.Append(" ");
            sb2.Append(StringTable.StringTable.Get(6426) + JW_PCShortSublinks.TableName + StringTable.StringTable.Get(6444));
            // The finished inner query text is placed between two fragments, making it a subquery
            // of the outer statement.
            sb2.Append(StringTable.StringTable.Get(6728) + sb.ToString() + StringTable.StringTable.Get(6766));
            sb2.Append(StringTable.StringTable.Get(6790) + JW_PCShortSublinks.TableName + StringTable.StringTable.Get(23794));
            // The caller's conditions apply to the outer query, after the join fragment, not to
            // the inner report rows.
            SqlClauseBuilder.AppendWhere(sb2, aWhere, par);
            // The outer grouping is on the parent table's ID and comes before ORDER BY, which
            // matches the order used in GetSelectCommand.
            List<SqlGroup> group003 = new List<SqlGroup>();
            SqlGroup group004 = new SqlGroup();
            group004.ColumnName = "ID";
            group004.TableName = JW_PCShortSublinks.TableName;
            group003.Add(group004);
            SqlClauseBuilder.AppendGroupBy(sb2, group003);
            SqlClauseBuilder.AppendOrderBy(sb2, aSorts);
            sb2.Append( ";");
            // The shared parameter list goes through DataReaderManager.ChangedParameter before it
            // is attached to the command.
            Editor.DalSQLite.Manager.DataReaderManager.ChangedParameter(par);

            DbCommand comm = new SQLiteCommand();
            comm.Connection = (SQLiteConnection)aConn;
            comm.CommandText = sb2.ToString();
            // Only the parameters collected in par are attached; aGroups and aColumns do not take
            // part in the built text.
            comm.Parameters.AddRange(par.ToArray());
            return comm;
        }


        #endregion
    }
}
