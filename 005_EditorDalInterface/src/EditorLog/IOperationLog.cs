/*
 * Declares the statement-building contract for JW_OperationLog rows. Every method that takes a
 * DbConnection returns a DbCommand for the caller to run, except GetMax, which returns an Int64
 * directly. Filters, sorts, groups and column lists come from this same interface's GetWhere,
 * GetSort, GetGroup and GetColumns factories. They are then handed to the select, update, delete
 * and restore builders.
 */
using System;
using System.Data.Common;
using System.Collections.Generic;

using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using Editor.Domain.EditorLog;

namespace Editor.DalInterface.EditorLog
{
	public interface IOperationLog : Basic.IBasic
	{
		/// <summary>
		/// Takes no model, so the returned command gets its row values only through SetParameter,
		/// which must be called on it before it runs; the same holds for GetReplaceCommand.
		/// </summary>
		DbCommand GetInsertCommand(DbConnection aConn);
		DbCommand GetReplaceCommand(DbConnection aConn);
		DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere);
		/// <summary>
		/// The Int64 overloads of delete, update and restore take a single aUuid value in place of
		/// a SqlWhere list.
		/// </summary>
		DbCommand GetDeleteCommand(DbConnection aConn, Int64 aUuid);
		/// <summary>
		/// aColumns is a params array of column names; the three-argument SetParameter takes the
		/// same kind of list, so a caller naming columns here can name the same ones there.
		/// </summary>
		DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns);
		DbCommand GetUpdateCommand(DbConnection aConn, Int64 aUuid, params string[] aColumns);
		DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts,List<SqlGroup> aGroups, params SqlColumn[] aColumns);
		DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere);
		DbCommand GetRestoreCommand(DbConnection aConn, Int64 aUuid);
		/// <summary>
		/// Copy and delete-re-add both take two Int64 values, aSUUID then aUUID; since both have
		/// the same type, the compiler does not catch them being swapped.
		/// </summary>
		DbCommand GetCopyCommand(DbConnection aConn, Int64 aSUUID, Int64 aUUID);
		DbCommand GetDeleteReAddCommand(DbConnection aConn, Int64 aSUUID, Int64 aUUID);
		/// <summary>
		/// One overload takes a list of Int64 values and the other a single Int64 in aIndex.
		/// </summary>
		DbCommand GetDefaultTagCommand(DbConnection aConn, List<Int64> aIndexs);
		DbCommand GetDefaultTagCommand(DbConnection aConn, Int64 aIndex);
		/// <summary>
		/// aUuid and aID are both Int64, so argument order is not checked by the compiler.
		/// </summary>
		DbCommand GetUploadAddCommand(DbConnection aConn, Int64 aUuid, Int64 aID);
		DbCommand GetUploadUpdateCommand(DbConnection aConn, Int64 aUuid);
		Int64 GetMax(DbConnection aConn, string aColumn);
		void SetParameter(DbCommand aComm, JW_OperationLog aModel);
		void SetParameter(DbCommand aComm, JW_OperationLog aModel, params string[] aColumns);
		/// <summary>
		/// Each GetWhere method returns one SqlWhere and takes an ESqlConnectionSign first; the
		/// results are collected into the List&lt;SqlWhere&gt; that the command builders accept.
		/// </summary>
		SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue);
		SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue);
		/// <summary>
		/// Contain and NotContain have list overloads for string, Int64 and int values; NotContain
		/// and NotExists also take a plain string aTag.
		/// </summary>
		SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue);
		SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<Int64> aValue);
		SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue);
		SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue);
		SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<Int64> aValue);
		SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue);
		SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag);
		SqlWhere GetWhereLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue);
		SqlWhere GetWhereNotLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue);
		/// <summary>
		/// Five BetweenAnd overloads differ only by bound type: DateTime, string, Int64, int and
		/// double. Both bounds always share one type.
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
		/// Takes the same filter, sort, group and column arguments as GetSelectCommand, as does
		/// GetSixtyDayBeforeCommand.
		/// </summary>
		DbCommand GetSelectIndexCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);
		DbCommand GetSixtyDayBeforeCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);
	}
}
