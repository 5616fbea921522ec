/*
 * Builds SQLite commands and query fragments for the JW_SublinkRpt report table, and binds model
 * values to them. The command builders produce DELETE, INSERT, REPLACE, SELECT and UPDATE text,
 * and SqlClauseBuilder gathers the filter values into a parameter list. The column values of
 * INSERT, REPLACE and UPDATE are left as named placeholders, which the SetParameter overloads fill
 * from a JW_SublinkRpt model afterward. The Where, Sort, Group and Column helpers tag each
 * fragment with this table's name so callers can pass it back into the builders.
 * GetSelectFullCommand joins JW_Sublink to per-ID totals of report rows within a date range.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;

using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.DalSQLite.Manager;

using Pro.Common;

using Sql;

namespace Editor.DalSQLite.EditorDB
{
	/// <summary>
	/// Data access for the report table, built on DBasic. The shared GetWhere, GetSort, GetGroup,
	/// GetColumn, SetParameter and ExecuteScalar helpers come from DBasic.
	/// </summary>
	public class DSublinkRpt : DBasic, ISublinkRpt
	{
		#region Field

		/// <summary>
		/// Table name handed to the DBasic helpers, so every fragment this class creates is
		/// qualified with the report table. It holds the same value as JW_SublinkRpt.TableName,
		/// which the command builders use directly.
		/// </summary>
		private readonly string cTableNameEm;

		#endregion

		#region Constructor

		public DSublinkRpt()
			: base()
		{
			cTableNameEm = JW_SublinkRpt.TableName;
		}

		#endregion

		#region Interface

		#region DeleteCMD

		/// <summary>
		/// Deletes the rows matched by the caller's conditions. SqlClauseBuilder.AppendWhere writes
		/// the clause and adds each condition's value to lstParams, and those values are then
		/// attached to the command.
		/// </summary>
		public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere)
		{
			var comm = new StringBuilder();
			comm.Append($@"DELETE FROM {JW_SublinkRpt.TableName}");

			var lstParams = new List<SQLiteParameter>();
			SqlClauseBuilder.AppendWhere(comm, aWhere, lstParams);

			comm.Append(";");

			var oComm = new SQLiteCommand();
			oComm.Connection = (SQLiteConnection)aConn;
			oComm.CommandText = comm.ToString();

			oComm.Parameters.AddRange(lstParams.ToArray());
			return oComm;
		}

		public DbCommand GetDeleteCommand(DbConnection aConn, long aUuid)
		{
			var comm = new StringBuilder();
			comm.Append($@"DELETE FROM {JW_SublinkRpt.TableName}");

			var lstParams = new List<SQLiteParameter>();

			comm.Append(@" WHERE");
			comm.Append(@" ID=@ID");
			comm.Append(";");
			lstParams.Add(new SQLiteParameter { ParameterName = @"ID", Value = aUuid });

			var oComm = new SQLiteCommand();
			oComm.Connection = (SQLiteConnection)aConn;
			oComm.CommandText = comm.ToString();

			oComm.Parameters.AddRange(lstParams.ToArray());
			return oComm;
		}

		#endregion

		#region InsertCMD

		/// <summary>
		/// The nine columns and placeholders must stay in the same order and use the same names as
		/// in SetParameter(aComm, aData). No parameters are attached here, so the values must be
		/// bound through that method before the command is executed.
		/// </summary>
		public DbCommand GetInsertCommand(DbConnection aConn)
		{
			var comm = new StringBuilder();
			comm.Append($@"INSERT INTO {JW_SublinkRpt.TableName}(");
			comm.Append(@"ID");
			comm.Append(@", Click");
			comm.Append(@", Cost");
			comm.Append(@", Impression");
			comm.Append(@", Cpc");
			comm.Append(@", Ctr");
			comm.Append(@", ReportDate");
			comm.Append(@", DeviceType");
			comm.Append(@", LastUpdateTime");
			comm.Append(@") VALUES(");
			comm.Append(@"@ID");
			comm.Append(@", @Click");
			comm.Append(@", @Cost");
			comm.Append(@", @Impression");
			comm.Append(@", @Cpc");
			comm.Append(@", @Ctr");
			comm.Append(@", @ReportDate");
			comm.Append(@", @DeviceType");
			comm.Append(@", @LastUpdateTime");
			comm.Append(@");");

			var oComm = new SQLiteCommand();
			oComm.Connection = (SQLiteConnection)aConn;
			oComm.CommandText = comm.ToString();

			return oComm;
		}

		#endregion

		#region ReplaceCMD

		/// <summary>
		/// Same column list as the insert. SQLite's REPLACE INTO deletes any row whose ID or other
		/// unique key conflicts and then inserts, so the row ends up with exactly these values. As
		/// with the insert, the values are bound afterward through SetParameter.
		/// </summary>
		public DbCommand GetReplaceCommand(DbConnection aConn)
		{
			var comm = new StringBuilder();
			comm.Append($@"REPLACE INTO {JW_SublinkRpt.TableName}(");
			comm.Append(@"ID");
			comm.Append(@", Click");
			comm.Append(@", Cost");
			comm.Append(@", Impression");
			comm.Append(@", Cpc");
			comm.Append(@", Ctr");
			comm.Append(@", ReportDate");
			comm.Append(@", DeviceType");
			comm.Append(@", LastUpdateTime");
			comm.Append(@") VALUES(");
			comm.Append(@"@ID");
			comm.Append(@", @Click");
			comm.Append(@", @Cost");
			comm.Append(@", @Impression");
			comm.Append(@", @Cpc");
			comm.Append(@", @Ctr");
			comm.Append(@", @ReportDate");
			comm.Append(@", @DeviceType");
			comm.Append(@", @LastUpdateTime");
			comm.Append(@");");

			var oComm = new SQLiteCommand();
			oComm.Connection = (SQLiteConnection)aConn;
			oComm.CommandText = comm.ToString();

			return oComm;
		}

		#endregion

		#region SelectCMD

		/// <summary>
		/// Each entry in aColumns is written as TableName.ColumnName, or as a bare ColumnName when
		/// the table name is empty.
		/// </summary>
		public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
		{
			var comm = new StringBuilder();
			var lstParams = new List<SQLiteParameter>();

			comm.Append("SELECT");
			// No columns selects every column of the table. This includes the null that GetColumns
			// returns for an empty list.
			if (aColumns == null || 0 == aColumns.Length)
			{
				comm.Append($@" {JW_SublinkRpt.TableName}.*");
			}
			else
			{
				foreach (var oColumn in aColumns)
				{
					if (string.IsNullOrEmpty(oColumn.TableName))
						comm.Append($@" {oColumn.ColumnName},");
					else
						comm.Append($@" {oColumn.TableName}.{oColumn.ColumnName},");
				}
				// Drops the trailing comma left by the loop. For example, columns Click (no table)
				// and Cost (with a table) first produce " Click, T.Cost," and end as " Click,
				// T.Cost".
				comm.Remove(comm.Length - 1, 1);
			}

			comm.Append($@" FROM {JW_SublinkRpt.TableName}");

			SqlClauseBuilder.AppendWhere(comm, aWhere, lstParams);
			// GROUP BY is appended before ORDER BY, so passing both sorts and groups produces
			// clauses in that order.
			SqlClauseBuilder.AppendGroupBy(comm, aGroups);
			SqlClauseBuilder.AppendOrderBy(comm, aSorts);

			comm.Append(";");

			var oComm = new SQLiteCommand();
			oComm.Connection = (SQLiteConnection)aConn;
			oComm.CommandText = comm.ToString();

			oComm.Parameters.AddRange(lstParams.ToArray());
			return oComm;
		}

		#endregion

		#region UpdateCMD

		public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
		{
			// With no columns to set, the returned command's text is just ";", so running it
			// changes nothing.
			if (aColumns == null || 0 == aColumns.Length)
				return new SQLiteCommand { Connection = (SQLiteConnection)aConn, CommandText = ";" };

			var comm = new StringBuilder();
			var lstParams = new List<SQLiteParameter>();

			comm.Append($@"UPDATE {JW_SublinkRpt.TableName} SET ");

			foreach (string sColumn in aColumns)
			{
				comm.Append($@"{sColumn}=@{sColumn},");
			}
			// Removes the last comma. For example, columns Click and Cost give "SET
			// Click=@Click,Cost=@Cost".
			comm.Remove(comm.Length - 1, 1);

			SqlClauseBuilder.AppendWhere(comm, aWhere, lstParams);

			comm.Append(";");

			var oComm = new SQLiteCommand();
			oComm.Connection = (SQLiteConnection)aConn;
			oComm.CommandText = comm.ToString();

			oComm.Parameters.AddRange(lstParams.ToArray());
			return oComm;
		}

		public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns)
		{
			if (aColumns == null || 0 == aColumns.Length)
				return new SQLiteCommand { Connection = (SQLiteConnection)aConn, CommandText = ";" };

			var comm = new StringBuilder();
			var lstParams = new List<SQLiteParameter>();

			comm.Append($@"UPDATE {JW_SublinkRpt.TableName} SET ");

			foreach (string sColumn in aColumns)
			{
				comm.Append($@"{sColumn}=@{sColumn},");
			}
			comm.Remove(comm.Length - 1, 1);

			comm.Append(@" WHERE");
			comm.Append(@" ID=@ID");
			comm.Append(";");
			lstParams.Add(new SQLiteParameter { ParameterName = @"ID", Value = aUuid });

			var oComm = new SQLiteCommand();
			oComm.Connection = (SQLiteConnection)aConn;
			oComm.CommandText = comm.ToString();

			oComm.Parameters.AddRange(lstParams.ToArray());
			return oComm;
		}

		#endregion

		#region Max

		/// <summary>
		/// The column name is formatted straight into the SQL text. The scalar that ExecuteScalar
		/// returns is converted with MyConvert.ToLong.
		/// </summary>
		public long GetMax(DbConnection aConn, string aColumn)
		{
			string sComm = string.Format(@"SELECT MAX({0}) FROM {1};", aColumn, cTableNameEm);
			return MyConvert.ToLong(ExecuteScalar(aConn, sComm));
		}

		#endregion

		#region Where

		public SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
		{
			return GetWhere(cTableNameEm, aColumnName, aConnectionSign, ESqlSearchSign.Equal, aValue);
		}

		public SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
		{
			return GetWhere(cTableNameEm, aColumnName, aConnectionSign, ESqlSearchSign.UnEqual, aValue);
		}

		/// <summary>
		/// Each BetweenAnd overload wraps its two bounds in a two-element array of its own type,
		/// left first, and passes it as the condition value.
		/// </summary>
		public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, long aLeft, long aRight)
		{
			long[] aZone = new long[] { aLeft, aRight };
			return GetWhere(cTableNameEm, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, aZone);
		}

		public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, string aLeft, string aRight)
		{
			string[] aZone = new string[] { aLeft, aRight };
			return GetWhere(cTableNameEm, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, aZone);
		}

		public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, int aLeft, int aRight)
		{
			int[] aZone = new int[] { aLeft, aRight };
			return GetWhere(cTableNameEm, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, aZone);
		}

		public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, double aLeft, double aRight)
		{
			double[] aZone = new double[] { aLeft, aRight };
			return GetWhere(cTableNameEm, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, aZone);
		}

		/// <summary>
		/// Both date bounds are turned into strings by SqlClauseBuilder before being wrapped, so
		/// the comparison on the column is made with text values.
		/// </summary>
		public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, System.DateTime aLeft, System.DateTime aRight)
		{
			string[] aZone = new string[] { SqlClauseBuilder.FormatDate(aLeft), SqlClauseBuilder.FormatDateTime(aRight) };
			return GetWhere(cTableNameEm, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, aZone);
		}

		/// <summary>
		/// The list is copied to an array. A null list throws NullReferenceException on ToArray.
		/// </summary>
		public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
		{
			return GetWhere(cTableNameEm, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray());
		}

		public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
		{
			return GetWhere(cTableNameEm, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray());
		}

		public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
		{
			return GetWhere(cTableNameEm, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray());
		}

		public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
		{
			return GetWhere(cTableNameEm, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray());
		}

		public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
		{
			return GetWhere(cTableNameEm, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray());
		}

		public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
		{
			return GetWhere(cTableNameEm, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray());
		}

		/// <summary>
		/// Unlike the list overloads, this one passes no value. The condition text is carried in
		/// aTag instead.
		/// </summary>
		public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
		{
			return GetWhere(cTableNameEm, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, null, false, aTag);
		}

		/// <summary>
		/// A custom condition has an empty column name, and the whole clause comes from aTag.
		/// </summary>
		public SqlWhere GetWhereCustom(ESqlConnectionSign aConnectionSign, string aTag)
		{
			return GetWhere(cTableNameEm, "", aConnectionSign, ESqlSearchSign.Custom, null, false, aTag);
		}

		/// <summary>
		/// Trims the value and wraps it in % wildcards, so "  abc " matches any value containing
		/// "abc". A null aValue throws on Trim.
		/// </summary>
		public SqlWhere GetWhereLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
		{
			string sValue = $@"%{aValue.Trim()}%";
			return GetWhere(cTableNameEm, aColumnName, aConnectionSign, ESqlSearchSign.Like, sValue);
		}

		public SqlWhere GetWhereNotExists(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
		{
			return GetWhere(cTableNameEm, aColumnName, aConnectionSign, ESqlSearchSign.NotExists, null, false, aTag);
		}

		public SqlWhere GetWhereNotLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
		{
			string sValue = $@"%{aValue.Trim()}%";
			return GetWhere(cTableNameEm, aColumnName, aConnectionSign, ESqlSearchSign.NotLike, sValue);
		}

		#endregion

		#region Sort

		public SqlSort GetSort(string aColumnName, ESqlOrder aOrder)
		{
			return GetSort(cTableNameEm, aColumnName, aOrder);
		}

		#endregion

		#region Group

		public SqlGroup GetGroup(string aColumnName)
		{
			return GetGroup(cTableNameEm, aColumnName);
		}

		#endregion

		#region Column

		/// <summary>
		/// Returns null rather than an empty array for no names. GetSelectCommand treats that null
		/// as "select all columns".
		/// </summary>
		public SqlColumn[] GetColumns(params string[] aColumnName)
		{
			if (aColumnName == null || 0 == aColumnName.Length)
				return null;

			var lstColumns = new List<SqlColumn>();

			foreach (string sColumn in aColumnName)
			{
				SqlColumn oColumn = GetColumn(cTableNameEm, sColumn);
				lstColumns.Add(oColumn);
			}

			return lstColumns.ToArray();
		}

		#endregion

		#region Parameter

		/// <summary>
		/// Binds all nine values used by the INSERT and REPLACE commands. Each value comes from the
		/// model's SqlGet accessor for that column.
		/// </summary>
		public void SetParameter(DbCommand aComm, JW_SublinkRpt aData)
		{
			SetParameter(aComm, @"ID", aData.SqlGetID());
			SetParameter(aComm, @"Click", aData.SqlGetClick());
			SetParameter(aComm, @"Cost", aData.SqlGetCost());
			SetParameter(aComm, @"Impression", aData.SqlGetImpression());
			SetParameter(aComm, @"Cpc", aData.SqlGetCpc());
			SetParameter(aComm, @"Ctr", aData.SqlGetCtr());
			SetParameter(aComm, @"ReportDate", aData.SqlGetReportDate());
			SetParameter(aComm, @"DeviceType", aData.SqlGetDeviceType());
			SetParameter(aComm, @"LastUpdateTime", aData.SqlGetLastUpdateTime());
		}

		/// <summary>
		/// Binds only the listed columns, which matches the SET list built by GetUpdateCommand. A
		/// name that matches no case is skipped without error.
		/// </summary>
		public void SetParameter(DbCommand aComm, JW_SublinkRpt aModel, params string[] aColumns)
		{
			foreach (string sColumn in aColumns)
			{
				switch (sColumn)
				{
					case @"ID":
						SetParameter(aComm, @"ID", aModel.SqlGetID());
						break;
					case @"Click":
						SetParameter(aComm, @"Click", aModel.SqlGetClick());
						break;
					case @"Cost":
						SetParameter(aComm, @"Cost", aModel.SqlGetCost());
						break;
					case @"Impression":
						SetParameter(aComm, @"Impression", aModel.SqlGetImpression());
						break;
					case @"Cpc":
						SetParameter(aComm, @"Cpc", aModel.SqlGetCpc());
						break;
					case @"Ctr":
						SetParameter(aComm, @"Ctr", aModel.SqlGetCtr());
						break;
					case @"ReportDate":
						SetParameter(aComm, @"ReportDate", aModel.SqlGetReportDate());
						break;
					case @"DeviceType":
						SetParameter(aComm, @"DeviceType", aModel.SqlGetDeviceType());
						break;
					case @"LastUpdateTime":
						SetParameter(aComm, @"LastUpdateTime", aModel.SqlGetLastUpdateTime());
						break;
				}
			} //end for
		}

		#endregion

		#region GetSelectFullCommand

		/// <summary>
		/// Returns one row per JW_Sublink ID with the report totals over the date range. The report
		/// rows are summed in a subquery grouped by ID, and that subquery is inner-joined to
		/// JW_Sublink, so sublinks with no report rows in the range are left out.
		/// </summary>
		public DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
		{
			List<SQLiteParameter> aParameters = new List<SQLiteParameter>();
			//建立子查詢
			StringBuilder subBuilder = new StringBuilder();
			subBuilder.Append("SELECT");
			string sSumClick = $@" Sum({JW_SublinkRpt.TableName}.Click)";
			string sSumCost = $@" Sum({JW_SublinkRpt.TableName}.Cost)";
			string sSumImpression = $@" Sum({JW_SublinkRpt.TableName}.Impression)";
			subBuilder.Append($@"{sSumClick} as Click");
			subBuilder.Append(",");
			subBuilder.Append($@"{sSumCost} as Cost");
			subBuilder.Append(",");
			subBuilder.Append($@"{sSumImpression} as Impression");
			subBuilder.Append(",");
			// Click-through rate is total clicks times MyTools.CtrMultiples divided by total
			// impressions, computed after summing rather than averaging per-row rates. With 30
			// clicks, 1200 impressions and a multiple of 100, this gives 30*100/1200 = 2.5. The
			// click sum is cast to REAL so the division is not truncated, and zero impressions give
			// NULL.
			subBuilder.Append($@" CAST({sSumClick} AS REAL) * {Pro.Common.MyTools.CtrMultiples}/{sSumImpression} as Ctr");
			subBuilder.Append(",");
			// Cost per click is total cost over total clicks. Under SQLite, zero clicks makes this
			// division return NULL.
			subBuilder.Append($@"{sSumCost}/{sSumClick} as Cpc");
			subBuilder.Append(",");
			subBuilder.Append(@"ID");
			subBuilder.Append(" ");
			// No semicolon is added to the subquery because it is embedded in the main statement.
			subBuilder.Append($@"From {JW_SublinkRpt.TableName}");

			//Create Where
			ISublinkRpt DbsqlWhere = new DSublinkRpt();

			List<SqlWhere> WhereArray = new List<SqlWhere>();
			List<SqlGroup> GroupArray;

			// The dates are compared to today as short-date strings under the current culture. If
			// the range starts today, only rows whose ReportDate equals RemainsTime.ReportDate are
			// counted.
			if (aStartDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
			{
				SqlWhere OcaSqlWhere = DbsqlWhere.GetWhereEqual(ESqlConnectionSign.And, @"ReportDate", $"{RemainsTime.ReportDate}");
				WhereArray.Add(OcaSqlWhere);
			}
			else if (aEndDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
			{
				SqlWhere OcaSqlWhere = DbsqlWhere.GetWhereEqual(ESqlConnectionSign.And, @"ReportDate", $"{RemainsTime.ReportDate}");
				WhereArray.Add(OcaSqlWhere);
				aEndDate = aEndDate.AddDays(-1);

				SqlWhere OcaSqlWhereB = DbsqlWhere.GetWhereBetweenAnd(ESqlConnectionSign.OR, @"ReportDate", aStartDate, aEndDate);
				WhereArray.Add(OcaSqlWhereB);
			}
			else
			{
				// When neither end is today, a plain BETWEEN on the range is used.
				SqlWhere OcaSqlWhere = DbsqlWhere.GetWhereBetweenAnd(ESqlConnectionSign.And, @"ReportDate", aStartDate, aEndDate);
				WhereArray.Add(OcaSqlWhere);
			}

			GroupArray = new List<SqlGroup>();
			SqlGroup MainGroup = new SqlGroup();
			MainGroup.ColumnName = @"ID";
			MainGroup.TableName = JW_SublinkRpt.TableName;
			GroupArray.Add(MainGroup);

			// The subquery's condition values and, later, the main query's values go into the same
			// aParameters list, so one command carries both sets.
			SqlClauseBuilder.AppendWhere(subBuilder, WhereArray, aParameters);
			SqlClauseBuilder.AppendGroupBy(subBuilder, GroupArray);

			//建立 Main Command
			StringBuilder mainBuilder = new StringBuilder();
			mainBuilder.Append("SELECT");
			// Ctr and Cpc come from the summed totals in the subquery, not from stored per-row
			// rates.
			mainBuilder.Append($@" {JW_Sublink.TableName}.ID as ID");
			mainBuilder.Append(",");
			mainBuilder.Append(@" SumRpt.Click as Click");
			mainBuilder.Append(",");
			mainBuilder.Append(@" SumRpt.Cost as Cost");
			mainBuilder.Append(",");
			mainBuilder.Append(@" SumRpt.Impression as Impression");
			mainBuilder.Append(",");
			mainBuilder.Append(@" SumRpt.Cpc as Cpc");
			mainBuilder.Append(",");
			mainBuilder.Append(@" SumRpt.Ctr as Ctr");
			mainBuilder.Append(" ");
			mainBuilder.Append($@"From {JW_Sublink.TableName}");
			mainBuilder.Append($@" join ({subBuilder}) as SumRpt");
			mainBuilder.Append($@" on SumRpt.ID = {JW_Sublink.TableName}.ID");

			// The caller's conditions filter the joined result of the main query, not the report
			// rows before they are summed.
			SqlClauseBuilder.AppendWhere(mainBuilder, aWhere, aParameters);

			List<SqlGroup> GroupArrayFB = new List<SqlGroup>();
			SqlGroup OcaSqlGroupFB = new SqlGroup();
			OcaSqlGroupFB.ColumnName = @"ID";
			OcaSqlGroupFB.TableName = JW_Sublink.TableName;
			GroupArrayFB.Add(OcaSqlGroupFB);

			// GROUP BY is appended before ORDER BY here, the same order used by GetSelectCommand.
			SqlClauseBuilder.AppendGroupBy(mainBuilder, GroupArrayFB);
			SqlClauseBuilder.AppendOrderBy(mainBuilder, aSorts);

			mainBuilder.Append(";");

			// Applied to the combined parameter list just before the parameters are attached to
			// the command.
			DataReaderManager.ChangedParameter(aParameters);

			DbCommand oComm = new SQLiteCommand();
			oComm.Connection = aConn;
			oComm.CommandText = mainBuilder.ToString();
			oComm.Parameters.AddRange(aParameters.ToArray());
			return oComm;
		}

		#endregion
		#endregion
	}
}
