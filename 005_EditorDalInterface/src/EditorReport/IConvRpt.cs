/*
 * Declares the statement-building contract for JW_ConvRpt rows. It has the usual insert, replace,
 * delete, update, select and GetMax builders plus the filter, sort, group and column factories. It
 * adds four date-bounded select builders. Of the methods taking a DbConnection, only GetMax
 * returns a value rather than a DbCommand. Filters and sorts built here are passed as lists into
 * the command builders.
 */
using System;
using System.Data.Common;
using System.Collections.Generic;

using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using Editor.Domain.EditorReport;

namespace Editor.DalInterface.EditorReport
{
	public interface IConvRpt : Basic.IBasic
	{
		/// <summary>
		/// Takes no model, so the row values reach the command only through a later SetParameter
		/// call, as with GetReplaceCommand.
		/// </summary>
		DbCommand GetInsertCommand(DbConnection aConn);
		DbCommand GetReplaceCommand(DbConnection aConn);
		DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere);
		/// <summary>
		/// Delete and update take only a SqlWhere list; there is no overload keyed by a single
		/// Int64.
		/// </summary>
		DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns);
		DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts,List<SqlGroup> aGroups, params SqlColumn[] aColumns);
		/// <summary>
		/// Takes the column name as a string and returns an Int64 directly.
		/// </summary>
		Int64 GetMax(DbConnection aConn, string aColumn);
		void SetParameter(DbCommand aComm, JW_ConvRpt aModel);
		/// <summary>
		/// The column-list overload takes the same params string[] shape as GetUpdateCommand's
		/// aColumns.
		/// </summary>
		void SetParameter(DbCommand aComm, JW_ConvRpt aModel, params string[] aColumns);
		/// <summary>
		/// Each GetWhere method returns one SqlWhere and takes an ESqlConnectionSign first.
		/// </summary>
		SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue);
		SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue);
		SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue);
		SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<Int64> aValue);
		SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue);
		SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue);
		SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<Int64> aValue);
		SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue);
		/// <summary>
		/// The string aTag overload sits beside the list forms for string, Int64 and int.
		/// </summary>
		SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag);
		SqlWhere GetWhereLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue);
		SqlWhere GetWhereNotLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue);
		/// <summary>
		/// Five overloads, one per bound type: DateTime, string, Int64, int and double.
		/// </summary>
		SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, DateTime aLeft, DateTime aRight);
		SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, string aLeft, string aRight);
		SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, Int64 aLeft, Int64 aRight);
		SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, int aLeft, int aRight);
		SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, double aLeft, double aRight);
		SqlWhere GetWhereNotExists(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag);
		SqlWhere GetWhereCustom(ESqlConnectionSign aConnectionSign, string aTag);
		SqlSort GetSort(string aColumnName, ESqlOrder aOrder);
		SqlGroup GetGroup(string aColumnName);
		SqlColumn[] GetColumns(params string[] aColumnName);
		/// <summary>
		/// The four SelectFull builders share one signature: a DateTime start and end ahead of the
		/// usual filter, sort, group and column arguments. Both dates have the same type, so the
		/// compiler does not catch them being swapped.
		/// </summary>
		DbCommand GetPlanSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);
		DbCommand GetGroupSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);
		DbCommand GetKeywordSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);
		DbCommand GetIdeaSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);
	}
}
