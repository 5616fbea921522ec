/*
 * Builds SQLite commands and query fragments for the JW_AccountRpt table, whose row is uuid,
 * click, cost, impression, cpc, ctr, reportDate, deviceType and __lastUpdateTime. The command
 * builders assemble SQL text with StringBuilder and return an SQLiteCommand bound to the caller's
 * connection. Where, order and group clauses come from SqlClauseBuilder. The insert, replace and
 * update commands only carry placeholders, so the caller must fill them afterwards through one of
 * the SetParameter overloads, using the same column names. The GetWhere, GetSort, GetGroup and
 * GetColumns helpers wrap the base class's builders with this table's name, giving pieces a caller
 * can pass back into GetSelectCommand, GetDeleteCommand or GetUpdateCommand.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using Editor.DalSQLite.Basic;
using Editor.DalInterface.EditorDB;
using System.Runtime.CompilerServices;
using System.Data.SQLite;
using Pro.Common;
using Editor.Domain.SQL;
using Editor.Domain.EditorDB;
using Sql;

namespace Editor.DalSQLite.EditorDB
{
/// <summary>
/// Table-specific data access for account report rows, built on DBasic's shared helpers
/// (ExecuteScalar, GetWhere, GetSort, GetGroup, GetColumn, SetParameter) and exposed through
/// IAccountRpt.
/// </summary>
public class DAccountRpt : DBasic,IAccountRpt
    {
/// <summary>
/// Holds the table name, assigned once in the constructor from JW_AccountRpt.TableName. The
/// condition, sort, group and column helpers and GetMax read this field, while the command builders
/// read the constant directly; both give the same text.
/// </summary>
private readonly string _tableName;
/// <summary>
/// Deletes rows matching the given conditions; AppendWhere writes the clause text and adds any
/// values it needs to the parameter list, which is then attached to the command so each placeholder
/// has a value.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
StringBuilder sql = new StringBuilder();
            sql.Append("delete from " + Editor.Domain.EditorDB.JW_AccountRpt.TableName + " ");

            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            SqlClauseBuilder.AppendWhere(sql, aWhere, parameters);

            sql.Append(";");

            DbCommand dbCommand = new SQLiteCommand();
            dbCommand.Connection = aConn;
            dbCommand.CommandText = sql.ToString();
            dbCommand.Parameters.AddRange(parameters.ToArray());
            return dbCommand;
}
[MethodImpl(MethodImplOptions.NoInlining)]
public DbCommand GetDeleteCommand(DbConnection aConn, long aUuid)
        {
StringBuilder sql = new StringBuilder();
            sql.Append("delete from " + Editor.Domain.EditorDB.JW_AccountRpt.TableName + " ");

            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            sql.Append(" where");
            sql.Append(" uuid = @uuid ");
            sql.Append(";");
            parameters.Add(new SQLiteParameter()
            {
ParameterName = "uuid",
                Value = aUuid
            });

            DbCommand dbCommand = new SQLiteCommand();
            dbCommand.Connection = aConn;
            dbCommand.CommandText = sql.ToString();
            dbCommand.Parameters.AddRange(parameters.ToArray());
            return dbCommand;
}
[MethodImpl(MethodImplOptions.NoInlining)]
public DbCommand GetInsertCommand(DbConnection aConn)
        {
// The column list and the values list must stay in the same order and count; adding a column means
// adding it to both, to GetReplaceCommand and to both SetParameter overloads.
StringBuilder sql = new StringBuilder();
            sql.Append("insert or replace into " + Editor.Domain.EditorDB.JW_AccountRpt.TableName + " (");
            sql.Append("uuid");
            sql.Append(",");
            sql.Append("click");
            sql.Append(",");
            sql.Append("cost");
            sql.Append(",");
            sql.Append("impression");
            sql.Append(",");
            sql.Append("cpc");
            sql.Append(",");
            sql.Append("ctr");
            sql.Append(",");
            sql.Append("reportDate");
            sql.Append(",");
            sql.Append("deviceType");
            sql.Append(",");
            sql.Append("__lastUpdateTime");
            sql.Append(") values (");
            sql.Append("@uuid");
            sql.Append(",");
            sql.Append("@click");
            sql.Append(",");
            sql.Append("@cost");
            sql.Append(",");
            sql.Append("@impression");
            sql.Append(",");
            sql.Append("@cpc");
            sql.Append(",");
            sql.Append("@ctr");
            sql.Append(",");
            sql.Append("@reportDate");
            sql.Append(",");
            sql.Append("@deviceType");
            sql.Append(",");
            sql.Append("@__lastUpdateTime");
            sql.Append(");");

            DbCommand dbCommand = new SQLiteCommand();
            dbCommand.Connection = aConn;
            dbCommand.CommandText = sql.ToString();
            return dbCommand;
}
/// <summary>
/// Same column and placeholder layout as GetInsertCommand, using SQLite's "replace into", which
/// behaves like "insert or replace". Values must again be supplied afterwards through SetParameter.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public DbCommand GetReplaceCommand(DbConnection aConn)
        {
StringBuilder sql = new StringBuilder();
            sql.Append("replace into " + Editor.Domain.EditorDB.JW_AccountRpt.TableName + " (");
            sql.Append("uuid");
            sql.Append(",");
            sql.Append("click");
            sql.Append(",");
            sql.Append("cost");
            sql.Append(",");
            sql.Append("impression");
            sql.Append(",");
            sql.Append("cpc");
            sql.Append(",");
            sql.Append("ctr");
            sql.Append(",");
            sql.Append("reportDate");
            sql.Append(",");
            sql.Append("deviceType");
            sql.Append(",");
            sql.Append("__lastUpdateTime");
            sql.Append(") values (");
            sql.Append("@uuid");
            sql.Append(",");
            sql.Append("@click");
            sql.Append(",");
            sql.Append("@cost");
            sql.Append(",");
            sql.Append("@impression");
            sql.Append(",");
            sql.Append("@cpc");
            sql.Append(",");
            sql.Append("@ctr");
            sql.Append(",");
            sql.Append("@reportDate");
            sql.Append(",");
            sql.Append("@deviceType");
            sql.Append(",");
            sql.Append("@__lastUpdateTime");
            sql.Append(");");

            DbCommand dbCommand = new SQLiteCommand();
            dbCommand.Connection = aConn;
            dbCommand.CommandText = sql.ToString();
            return dbCommand;
}
/// <summary>
/// Builds a select over this table with optional where, group and order parts. With null or empty
/// aColumns it selects every column of the table, which is what GetColumns yields when given no
/// names.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
StringBuilder sql = new StringBuilder();
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            sql.Append("select ");
            if (aColumns == null || aColumns.Length == 0)
            {
sql.Append(Editor.Domain.EditorDB.JW_AccountRpt.TableName + ".* ");
            }
            else
            {
                // Each column is written with its table prefix when it has one and followed by a
                // comma. For example a column "click" with no table and one "cost" with table name
                // T give "select click,T.cost," before the trim below.
                foreach (SqlColumn column in aColumns)
                {
                    if (string.IsNullOrEmpty(column.TableName))
                    {
sql.Append(column.ColumnName + ",");
}
else
{
                        sql.Append(column.TableName + "." + column.ColumnName + ",");
}
}

                // Drops the comma after the last column; this branch runs only when at least one
                // column was appended, so there is always a comma to remove.
                sql.Remove(sql.Length - 1, 1);
}

sql.Append(" from " + Editor.Domain.EditorDB.JW_AccountRpt.TableName + " ");
            // Condition values collected here are attached to the command at the end, so
            // placeholders and parameters stay paired.
            SqlClauseBuilder.AppendWhere(sql, aWhere, parameters);
            // Group is appended before sort, so the text comes out with the group-by part ahead of
            // the order-by part, as SQLite requires.
            SqlClauseBuilder.AppendGroupBy(sql, aGroups);
            SqlClauseBuilder.AppendOrderBy(sql, aSorts);
            sql.Append(";");

            DbCommand dbCommand = new SQLiteCommand();
            dbCommand.Connection = aConn;
            dbCommand.CommandText = sql.ToString();
            dbCommand.Parameters.AddRange(parameters.ToArray());
            return dbCommand;
}
/// <summary>
/// Builds an update of the named columns for rows matching aWhere. With no columns it returns a
/// command whose text is just ";", so executing it changes nothing; that path casts aConn to
/// SQLiteConnection, which throws InvalidCastException for any other connection type.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {
if (aColumns == null || aColumns.Length == 0)
            {
return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = ";" };
}
StringBuilder sql = new StringBuilder();
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            sql.Append("update " + Editor.Domain.EditorDB.JW_AccountRpt.TableName + " set ");
            // Each name becomes "name = @name"; for columns {"click","cost"} the text becomes "set
            // click = @click,cost = @cost" once the trailing comma is removed. These placeholders
            // get no values here; pass the same names to SetParameter(command, model, columns).
            foreach (string column in aColumns)
            {
sql.Append(column + " = @" + column + ",");
}
sql.Remove(sql.Length - 1, 1);
            SqlClauseBuilder.AppendWhere(sql, aWhere, parameters);

            sql.Append(";");

            DbCommand dbCommand = new SQLiteCommand();
            dbCommand.Connection = aConn;
            dbCommand.CommandText = sql.ToString();
            dbCommand.Parameters.AddRange(parameters.ToArray());
            return dbCommand;
}
/// <summary>
/// Same as the condition-based update, but limited to the row with the given uuid, whose value is
/// attached here as the "uuid" parameter. The other placeholders still need SetParameter with the
/// same column names.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns)
        {
if (aColumns == null || aColumns.Length == 0)
            {
return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = ";" };
}
StringBuilder sql = new StringBuilder();
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            sql.Append("update " + Editor.Domain.EditorDB.JW_AccountRpt.TableName + " set ");
            foreach (string column in aColumns)
            {
sql.Append(column + " = @" + column + ",");
}
sql.Remove(sql.Length - 1, 1);
            sql.Append(" where");
            sql.Append(" uuid = @uuid ");
            sql.Append(";");
            parameters.Add(new SQLiteParameter()
            {
ParameterName = "uuid",
                Value = aUuid
            });

            DbCommand dbCommand = new SQLiteCommand();
            dbCommand.Connection = aConn;
            dbCommand.CommandText = sql.ToString();
            dbCommand.Parameters.AddRange(parameters.ToArray());
            return dbCommand;
}
/// <summary>
/// Returns the largest value in aColumn across the whole table. The column name is placed into the
/// SQL text as given, and the scalar result is converted through MyConvert.ToLong.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public long GetMax(DbConnection aConn,string aColumn)
        {
var sql = string.Format("select max({0}) from {1};", aColumn, _tableName);
            return MyConvert.ToLong(ExecuteScalar(aConn, sql));
}
/// <summary>
/// Condition helpers from here on all delegate to the base GetWhere with this table's name, a
/// search sign, a value and a final text argument; aConnectionSign tells how the condition joins
/// those before it.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.Equal, aValue,false, "");
}
[MethodImpl(MethodImplOptions.NoInlining)]
public SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.UnEqual, aValue, false, "");
}
/// <summary>
/// Bounds are packed into a two-element array, lower first, which GetWhere receives as the value
/// for a between-and condition; the string, int and double overloads below use the same layout.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, long aLeft, long aRight)
        {
var value = new long[] { aLeft, aRight };
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, value, false, "");
}
[MethodImpl(MethodImplOptions.NoInlining)]
public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, string aLeft, string aRight)
        {
var value = new string[] { aLeft, aRight };
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, value, false, "");
}
[MethodImpl(MethodImplOptions.NoInlining)]
public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, int aLeft, int aRight)
        {
var value = new int[] { aLeft, aRight };
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, value, false, "");
}
[MethodImpl(MethodImplOptions.NoInlining)]
public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, double aLeft, double aRight)
        {
var value = new double[] { aLeft, aRight };
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, value, false, "");
}
/// <summary>
/// Both dates are turned into strings through SqlClauseBuilder before being passed on, so the value
/// is a string array like the string overload: the lower bound via FormatDate, the upper via
/// FormatDateTime.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, DateTime aLeft, DateTime aRight)
        {
var value = new string[]
            {
SqlClauseBuilder.FormatDate(aLeft),
                SqlClauseBuilder.FormatDateTime(aRight)
            };
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, value, false, "");
}
/// <summary>
/// The list is copied into an array as the value of an in-list condition; a null list throws
/// NullReferenceException at ToArray before GetWhere is reached.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
}
[MethodImpl(MethodImplOptions.NoInlining)]
public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
}
[MethodImpl(MethodImplOptions.NoInlining)]
public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
}
[MethodImpl(MethodImplOptions.NoInlining)]
public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
}
[MethodImpl(MethodImplOptions.NoInlining)]
public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
}
[MethodImpl(MethodImplOptions.NoInlining)]
public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
}
/// <summary>
/// This overload passes no value list; instead aTag carries the condition text GetWhere receives
/// for the not-contain case.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
        {
return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, null, false, aTag);
}
/// <summary>
/// A free-form condition: no column name and no value are given, so the whole condition rests on
/// the text in aTag.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public SqlWhere GetWhereCustom(ESqlConnectionSign aConnectionSign, string aTag)
        {
return GetWhere(_tableName, "", aConnectionSign, ESqlSearchSign.Custom, null, false, aTag);
}
/// <summary>
/// The trimmed value is wrapped in percent signs, so "  abc " becomes "%abc%" and the LIKE matches
/// any text containing abc anywhere. A null aValue throws at Trim.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public SqlWhere GetWhereLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {
var value = "%" + aValue.Trim() + "%";
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.Like, value, false, "");
}
/// <summary>
/// Like the custom condition, the not-exists case carries its text in aTag rather than in a value.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public SqlWhere GetWhereNotExists(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
        {
return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.NotExists, null, false, aTag);
}
/// <summary>
/// Uses the same "%value%" wrapping as GetWhereLike, so rows are excluded when the column contains
/// the trimmed text anywhere.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public SqlWhere GetWhereNotLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {
var value = "%" + aValue.Trim() + "%";
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.NotLike, value, false, "");
}
[MethodImpl(MethodImplOptions.NoInlining)]
public SqlSort GetSort(string aColumnName, ESqlOrder aOrder)
        {
return GetSort(_tableName, aColumnName, aOrder);
}
[MethodImpl(MethodImplOptions.NoInlining)]
public SqlGroup GetGroup(string aColumnName)
        {
return GetGroup(_tableName, aColumnName);
}
/// <summary>
/// Turns column names into SqlColumn objects tied to this table, keeping the given order. Null or
/// no names give null, which GetSelectCommand reads as "select every column".
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public SqlColumn[] GetColumns(params string[] aColumnName)
        {
if(aColumnName==null || aColumnName.Length == 0)
            {
return null;
}
List<SqlColumn> columns = new List<SqlColumn>();
            foreach (string name in aColumnName)
            {
SqlColumn column = GetColumn(_tableName, name);
                columns.Add(column);
}
return columns.ToArray();
}
/// <summary>
/// Fills the value of all nine placeholders from the row, matching the statements from
/// GetInsertCommand and GetReplaceCommand. The parameter names are written without the "@" used in
/// the SQL text.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public void SetParameter(DbCommand aComm, JW_AccountRpt aData)
        {
            SetParameter(aComm, "uuid", aData.SqlGetID());
            SetParameter(aComm, "click", aData.SqlGetClick());
            SetParameter(aComm, "cost", aData.SqlGetCost());
            SetParameter(aComm, "impression", aData.SqlGetImpression());
            SetParameter(aComm, "cpc", aData.SqlGetCpc());
            SetParameter(aComm, "ctr", aData.SqlGetCtr());
            SetParameter(aComm, "reportDate", aData.SqlGetReportDate());
            SetParameter(aComm, "deviceType", aData.SqlGetDeviceType());
            SetParameter(aComm, "__lastUpdateTime", aData.SqlGetLastUpdateTime());
}
/// <summary>
/// Fills only the named columns, for use with GetUpdateCommand and the same column list. Names not
/// listed in the switch are ignored without error, a repeated name is set again, and a null
/// aColumns throws when the loop starts.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public void SetParameter(DbCommand aComm, JW_AccountRpt aModel, params string[] aColumns)
        {
foreach (string column in aColumns)
            {
switch (column)
                {
case "uuid":
                        SetParameter(aComm, "uuid", aModel.SqlGetID());
break;
                    case "click":
                        SetParameter(aComm, "click", aModel.SqlGetClick());
break;
                    case "cost":
                        SetParameter(aComm, "cost", aModel.SqlGetCost());
break;
                    case "impression":
                        SetParameter(aComm, "impression", aModel.SqlGetImpression());
break;
                    case "cpc":
                        SetParameter(aComm, "cpc", aModel.SqlGetCpc());
break;
                    case "ctr":
                        SetParameter(aComm, "ctr", aModel.SqlGetCtr());
break;
                    case "reportDate":
                        SetParameter(aComm, "reportDate", aModel.SqlGetReportDate());
break;
                    case "deviceType":
                        SetParameter(aComm, "deviceType", aModel.SqlGetDeviceType());
break;
                    case "__lastUpdateTime":
                        SetParameter(aComm, "__lastUpdateTime", aModel.SqlGetLastUpdateTime());
break;
                    default:
break;
}
}
}
/// <summary>
/// Stores the table name in the field used by the condition, sort, group, column and GetMax
/// helpers.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public DAccountRpt()
        {
_tableName = Editor.Domain.EditorDB.JW_AccountRpt.TableName;
}
}
}
