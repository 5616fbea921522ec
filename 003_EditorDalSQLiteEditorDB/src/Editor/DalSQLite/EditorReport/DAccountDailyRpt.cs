/*
 * Builds SQLite commands and clause objects for the table named by JW_AccountDailyRpt.TableName,
 * with no state beyond that name. Callers first make SqlWhere, SqlSort, SqlGroup and SqlColumn
 * objects with the Get* helpers, then pass them to the select, delete or update builders, which
 * return a command on the given connection that has not been run. Insert, replace and column-list
 * update commands hold placeholders only. Their values must be attached afterwards with
 * SetParameter before the caller runs the command.
 */
using System.Data.Common;
using System.Data.SQLite;
using System.Text;
using Editor.Domain.EditorReport;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.DalInterface.EditorReport;
using Editor.DalSQLite.Basic;
using System.Collections.Generic;
using System;
using System.Runtime.CompilerServices;
using Pro.Common;
using Sql;
namespace Editor.DalSQLite.EditorReport
{
public class DAccountDailyRpt : DBasic, IAccountDailyRpt
{
/// <summary>
/// Holds the same table name that the command builders read straight from
/// JW_AccountDailyRpt.TableName; the Get* helpers and GetMax use this field instead.
/// </summary>
private readonly string _tableName;
[MethodImpl(MethodImplOptions.NoInlining)]
public DAccountDailyRpt()
{
_tableName = Editor.Domain.EditorReport.JW_AccountDailyRpt.TableName;
}
[MethodImpl(MethodImplOptions.NoInlining)]
public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere)
{
StringBuilder stringBuilder = new StringBuilder();
stringBuilder.Append("Delete from ");
stringBuilder.Append(JW_AccountDailyRpt.TableName);
stringBuilder.Append(" ");
List<SQLiteParameter> list = new List<SQLiteParameter>();
SqlClauseBuilder.AppendWhere(stringBuilder, aWhere, list);
stringBuilder.Append(";");
DbCommand dbCommand = new SQLiteCommand();
dbCommand.Connection = aConn;
dbCommand.CommandText = stringBuilder.ToString();
dbCommand.Parameters.AddRange(list.ToArray());
return dbCommand;
}
[MethodImpl(MethodImplOptions.NoInlining)]
public DbCommand GetDeleteCommand(DbConnection aConn, long aUuid)
{
StringBuilder stringBuilder = new StringBuilder();
stringBuilder.Append("Delete from ");
stringBuilder.Append(JW_AccountDailyRpt.TableName);
stringBuilder.Append(" ");
List<SQLiteParameter> list = new List<SQLiteParameter>();
stringBuilder.Append("where ");
stringBuilder.Append("Uuid=@Uuid");
stringBuilder.Append(";");
list.Add(new SQLiteParameter
{
ParameterName = "@Uuid",
Value = aUuid
});
DbCommand dbCommand = new SQLiteCommand();
dbCommand.Connection = aConn;
dbCommand.CommandText = stringBuilder.ToString();
dbCommand.Parameters.AddRange(list.ToArray());
return dbCommand;
}
[MethodImpl(MethodImplOptions.NoInlining)]
public DbCommand GetInsertCommand(DbConnection aConn)
{
StringBuilder stringBuilder = new StringBuilder();
stringBuilder.Append("Insert into ");
stringBuilder.Append(JW_AccountDailyRpt.TableName);
stringBuilder.Append(" (");
stringBuilder.Append("Click");
stringBuilder.Append(",");
stringBuilder.Append("Cost");
stringBuilder.Append(",");
stringBuilder.Append("Impression");
stringBuilder.Append(",");
stringBuilder.Append("Cpc");
stringBuilder.Append(",");
stringBuilder.Append("Ctr");
stringBuilder.Append(",");
stringBuilder.Append("ReportDate");
stringBuilder.Append(",");
stringBuilder.Append("DeviceType");
stringBuilder.Append(",");
stringBuilder.Append("LastUpdateTime");
stringBuilder.Append(",");
stringBuilder.Append("Uuid");
stringBuilder.Append(",");
stringBuilder.Append("Channel");
stringBuilder.Append(",");
stringBuilder.Append("AccountId");
stringBuilder.Append(",");
stringBuilder.Append("AccountName");
stringBuilder.Append(",");
stringBuilder.Append("Conversion");
stringBuilder.Append(",");
stringBuilder.Append("ConversionRate");
stringBuilder.Append(",");
stringBuilder.Append("PlaceType");
stringBuilder.Append(",");
stringBuilder.Append("PlaceType1");
stringBuilder.Append(")");
stringBuilder.Append(" values (");
stringBuilder.Append("@Click");
stringBuilder.Append(",");
stringBuilder.Append("@Cost");
stringBuilder.Append(",");
stringBuilder.Append("@Impression");
stringBuilder.Append(",");
stringBuilder.Append("@Cpc");
stringBuilder.Append(",");
stringBuilder.Append("@Ctr");
stringBuilder.Append(",");
stringBuilder.Append("@ReportDate");
stringBuilder.Append(",");
stringBuilder.Append("@DeviceType");
stringBuilder.Append(",");
stringBuilder.Append("@LastUpdateTime");
stringBuilder.Append(",");
// Uuid gets the SQLite expression zeroblob(16), a 16-byte blob of zeros, rather than a parameter.
// No value is bound for it.
stringBuilder.Append("zeroblob(16)");
stringBuilder.Append(",");
stringBuilder.Append("@Channel");
stringBuilder.Append(",");
stringBuilder.Append("@AccountId");
stringBuilder.Append(",");
stringBuilder.Append("@AccountName");
stringBuilder.Append(",");
stringBuilder.Append("@Conversion");
stringBuilder.Append(",");
stringBuilder.Append("@ConversionRate");
stringBuilder.Append(",");
stringBuilder.Append("@PlaceType");
stringBuilder.Append(",");
stringBuilder.Append("@PlaceType1");
stringBuilder.Append(")");
stringBuilder.Append(";");
// No parameters are attached here. The caller must add them, for example through SetParameter,
// before running the command. That overload binds Click through LastUpdateTime from the model.
DbCommand dbCommand = new SQLiteCommand();
dbCommand.Connection = aConn;
dbCommand.CommandText = stringBuilder.ToString();
return dbCommand;
}
[MethodImpl(MethodImplOptions.NoInlining)]
public DbCommand GetReplaceCommand(DbConnection aConn)
{
StringBuilder stringBuilder = new StringBuilder();
stringBuilder.Append("Replace into ");
stringBuilder.Append(JW_AccountDailyRpt.TableName);
stringBuilder.Append(" (");
stringBuilder.Append("Click");
stringBuilder.Append(",");
stringBuilder.Append("Cost");
stringBuilder.Append(",");
stringBuilder.Append("Impression");
stringBuilder.Append(",");
stringBuilder.Append("Cpc");
stringBuilder.Append(",");
stringBuilder.Append("Ctr");
stringBuilder.Append(",");
stringBuilder.Append("ReportDate");
stringBuilder.Append(",");
stringBuilder.Append("DeviceType");
stringBuilder.Append(",");
stringBuilder.Append("LastUpdateTime");
stringBuilder.Append(",");
stringBuilder.Append("Uuid");
stringBuilder.Append(",");
stringBuilder.Append("Channel");
stringBuilder.Append(",");
stringBuilder.Append("AccountId");
stringBuilder.Append(",");
stringBuilder.Append("AccountName");
stringBuilder.Append(",");
stringBuilder.Append("Conversion");
stringBuilder.Append(",");
stringBuilder.Append("ConversionRate");
stringBuilder.Append(",");
stringBuilder.Append("PlaceType");
stringBuilder.Append(",");
stringBuilder.Append("PlaceType1");
stringBuilder.Append(")");
stringBuilder.Append(" values (");
stringBuilder.Append("@Click");
stringBuilder.Append(",");
stringBuilder.Append("@Cost");
stringBuilder.Append(",");
stringBuilder.Append("@Impression");
stringBuilder.Append(",");
stringBuilder.Append("@Cpc");
stringBuilder.Append(",");
stringBuilder.Append("@Ctr");
stringBuilder.Append(",");
stringBuilder.Append("@ReportDate");
stringBuilder.Append(",");
stringBuilder.Append("@DeviceType");
stringBuilder.Append(",");
stringBuilder.Append("@LastUpdateTime");
stringBuilder.Append(",");
stringBuilder.Append("zeroblob(16)");
stringBuilder.Append(",");
stringBuilder.Append("@Channel");
stringBuilder.Append(",");
stringBuilder.Append("@AccountId");
stringBuilder.Append(",");
stringBuilder.Append("@AccountName");
stringBuilder.Append(",");
stringBuilder.Append("@Conversion");
stringBuilder.Append(",");
stringBuilder.Append("@ConversionRate");
stringBuilder.Append(",");
stringBuilder.Append("@PlaceType");
stringBuilder.Append(",");
stringBuilder.Append("@PlaceType1");
stringBuilder.Append(")");
stringBuilder.Append(";");
DbCommand dbCommand = new SQLiteCommand();
dbCommand.Connection = aConn;
dbCommand.CommandText = stringBuilder.ToString();
return dbCommand;
}
[MethodImpl(MethodImplOptions.NoInlining)]
public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
{
StringBuilder stringBuilder = new StringBuilder();
List<SQLiteParameter> list = new List<SQLiteParameter>();
stringBuilder.Append("Select ");
// A null or empty column list selects every column of the table. GetColumns returns null for no
// names, so its result can be passed straight through.
if (aColumns == null || aColumns.Length == 0)
{
stringBuilder.Append(JW_AccountDailyRpt.TableName + ".* ");
}
else
{
SqlColumn[] array = aColumns;
// Each column is written qualified when it carries a table name and bare otherwise. For example,
// Click with no table and Cost with table T give "Click,T.Cost," before the trailing comma is
// trimmed.
foreach (SqlColumn sqlColumn in array)
{
if (string.IsNullOrEmpty(sqlColumn.TableName))
{
stringBuilder.Append(sqlColumn.ColumnName + ",");
}
else
{
stringBuilder.Append(sqlColumn.TableName + "." + sqlColumn.ColumnName + ",");
}
}
// Drops the comma left after the last column. This is safe here only because the branch runs when
// at least one column was given.
stringBuilder.Remove(stringBuilder.Length - 1, 1);
}
stringBuilder.Append(" from " + JW_AccountDailyRpt.TableName + " ");
// The filter appends its own parameters to list, which are added to the command below; the clause
// order here is where, then group, then order.
SqlClauseBuilder.AppendWhere(stringBuilder, aWhere, list);
SqlClauseBuilder.AppendGroupBy(stringBuilder, aGroups);
SqlClauseBuilder.AppendOrderBy(stringBuilder, aSorts);
stringBuilder.Append(";");
DbCommand dbCommand = new SQLiteCommand();
dbCommand.Connection = aConn;
dbCommand.CommandText = stringBuilder.ToString();
dbCommand.Parameters.AddRange(list.ToArray());
return dbCommand;
}
[MethodImpl(MethodImplOptions.NoInlining)]
public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
{
// With nothing to set, the method returns a command whose text is just ";". The cast makes a
// connection that is not a SQLiteConnection throw InvalidCastException.
if (aColumns == null || aColumns.Length == 0)
{
return new SQLiteCommand
{
Connection = (SQLiteConnection)aConn,
CommandText = ";"
};
}
StringBuilder stringBuilder = new StringBuilder();
List<SQLiteParameter> list = new List<SQLiteParameter>();
stringBuilder.Append("Update " + JW_AccountDailyRpt.TableName + " Set ");
// Each name is written both as the column and as its parameter name. For example, ("Cost","Ctr")
// gives "Set Cost=@Cost,Ctr=@Ctr". The names go into the SQL text unchanged, so they must be exact
// column names.
foreach (string text in aColumns)
{
stringBuilder.Append(text + "=@" + text + ",");
}
stringBuilder.Remove(stringBuilder.Length - 1, 1);
// Only the filter's own parameters are attached. Values for the @column placeholders still have to
// be bound, for example with SetParameter(aComm, aModel, aColumns) using the same names.
SqlClauseBuilder.AppendWhere(stringBuilder, aWhere, list);
stringBuilder.Append(";");
DbCommand dbCommand = new SQLiteCommand();
dbCommand.Connection = aConn;
dbCommand.CommandText = stringBuilder.ToString();
dbCommand.Parameters.AddRange(list.ToArray());
return dbCommand;
}
[MethodImpl(MethodImplOptions.NoInlining)]
public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns)
{
// Same empty-column shortcut and cast as the filter-based overload.
if (aColumns == null || aColumns.Length == 0)
{
return new SQLiteCommand
{
Connection = (SQLiteConnection)aConn,
CommandText = ";"
};
}
StringBuilder stringBuilder = new StringBuilder();
List<SQLiteParameter> list = new List<SQLiteParameter>();
stringBuilder.Append("Update " + JW_AccountDailyRpt.TableName + " Set ");
foreach (string text in aColumns)
{
stringBuilder.Append(text + "=@" + text + ",");
}
stringBuilder.Remove(stringBuilder.Length - 1, 1);
// The row is chosen by Uuid alone, so at most the rows with that Uuid change.
stringBuilder.Append(" where ");
stringBuilder.Append("Uuid=@Uuid");
stringBuilder.Append(";");
list.Add(new SQLiteParameter
{
ParameterName = "@Uuid",
Value = aUuid
});
DbCommand dbCommand = new SQLiteCommand();
dbCommand.Connection = aConn;
dbCommand.CommandText = stringBuilder.ToString();
dbCommand.Parameters.AddRange(list.ToArray());
return dbCommand;
}
[MethodImpl(MethodImplOptions.NoInlining)]
public long GetMax(DbConnection aConn, string aColumn)
{
// The column name is formatted straight into the SQL text, not passed as a parameter. On an empty
// table SQLite's Max yields NULL, so the result then depends on how MyConvert.ToLong handles that
// value.
string commandText = string.Format("Select Max({0}) from {1};", aColumn, _tableName);
return MyConvert.ToLong(ExecuteScalar(aConn, commandText));
}
[MethodImpl(MethodImplOptions.NoInlining)]
public SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
{
// All the filter helpers below pass this table's name to the inherited GetWhere with a fixed
// search sign, so callers only pick the column, the value and how the condition joins the ones
// before it.
return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.Equal, aValue);
}
[MethodImpl(MethodImplOptions.NoInlining)]
public SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
{
return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.UnEqual, aValue);
}
[MethodImpl(MethodImplOptions.NoInlining)]
public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, long aLeft, long aRight)
{
// The two bounds are packed into one array in the order low, high. GetWhere receives them as a
// single value for the BetweenAnd sign.
long[] aValue = new long[2] { aLeft, aRight };
return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, aValue);
}
[MethodImpl(MethodImplOptions.NoInlining)]
public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, string aLeft, string aRight)
{
string[] aValue = new string[2] { aLeft, aRight };
return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, aValue);
}
[MethodImpl(MethodImplOptions.NoInlining)]
public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, int aLeft, int aRight)
{
int[] aValue = new int[2] { aLeft, aRight };
return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, aValue);
}
[MethodImpl(MethodImplOptions.NoInlining)]
public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, double aLeft, double aRight)
{
double[] aValue = new double[2] { aLeft, aRight };
return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, aValue);
}
[MethodImpl(MethodImplOptions.NoInlining)]
public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, DateTime aLeft, DateTime aRight)
{
// The lower bound is formatted by FormatDate and the upper by FormatDateTime, so the two ends of
// the range are written by different helpers before being compared as strings.
string[] aValue = new string[2]
{
SqlClauseBuilder.FormatDate(aLeft),
SqlClauseBuilder.FormatDateTime(aRight)
};
return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, aValue);
}
[MethodImpl(MethodImplOptions.NoInlining)]
public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
{
// The list is copied to an array for GetWhere. A null list throws NullReferenceException here,
// before any SQL is built.
return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray());
}
[MethodImpl(MethodImplOptions.NoInlining)]
public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
{
return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray());
}
[MethodImpl(MethodImplOptions.NoInlining)]
public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
{
return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray());
}
[MethodImpl(MethodImplOptions.NoInlining)]
public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
{
return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray());
}
[MethodImpl(MethodImplOptions.NoInlining)]
public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
{
return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray());
}
[MethodImpl(MethodImplOptions.NoInlining)]
public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
{
return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray());
}
[MethodImpl(MethodImplOptions.NoInlining)]
public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
{
// This form passes no values; the condition comes from aTag, with the extra false argument passed
// to GetWhere as well.
return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, null, false, aTag);
}
[MethodImpl(MethodImplOptions.NoInlining)]
public SqlWhere GetWhereCustom(ESqlConnectionSign aConnectionSign, string aTag)
{
// The column name is empty because the whole condition comes from aTag under the Custom sign.
return GetWhere(_tableName, "", aConnectionSign, ESqlSearchSign.Custom, null, false, aTag);
}
[MethodImpl(MethodImplOptions.NoInlining)]
public SqlWhere GetWhereLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
{
// Trims the value and wraps it in % wildcards, so "  abc " becomes "%abc%" and matches any text
// containing abc. A null aValue throws at Trim.
string text = "%" + aValue.Trim() + "%";
return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.Like, text);
}
[MethodImpl(MethodImplOptions.NoInlining)]
public SqlWhere GetWhereNotExists(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
{
// Like the tag-based NotContain, this passes no values and hands aTag to GetWhere for the
// NotExists sign.
return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.NotExists, null, false, aTag);
}
[MethodImpl(MethodImplOptions.NoInlining)]
public SqlWhere GetWhereNotLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
{
// Uses the same trimming and % wrapping as GetWhereLike, under the NotLike sign.
string text = "%" + aValue.Trim() + "%";
return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.NotLike, text);
}
[MethodImpl(MethodImplOptions.NoInlining)]
public SqlSort GetSort(string aColumnName, ESqlOrder aOrder)
{
// Delegates to the inherited three-argument GetSort with this table's name, and the result is
// meant for the aSorts list of GetSelectCommand.
return GetSort(_tableName, aColumnName, aOrder);
}
[MethodImpl(MethodImplOptions.NoInlining)]
public SqlGroup GetGroup(string aColumnName)
{
return GetGroup(_tableName, aColumnName);
}
[MethodImpl(MethodImplOptions.NoInlining)]
public SqlColumn[] GetColumns(params string[] aColumnName)
{
// Returns null rather than an empty array, which GetSelectCommand reads as "all columns".
if (aColumnName == null || aColumnName.Length == 0)
{
return null;
}
List<SqlColumn> list = new List<SqlColumn>();
// Each name becomes a SqlColumn tied to this table, so GetSelectCommand writes it qualified with
// the table name.
foreach (string aColumnName2 in aColumnName)
{
SqlColumn column = GetColumn(_tableName, aColumnName2);
list.Add(column);
}
return list.ToArray();
}
[MethodImpl(MethodImplOptions.NoInlining)]
public void SetParameter(DbCommand aComm, JW_AccountDailyRpt aData)
{
SetParameter(aComm, "Click", aData.SqlGetClick());
SetParameter(aComm, "Cost", aData.SqlGetCost());
SetParameter(aComm, "Impression", aData.SqlGetImpression());
SetParameter(aComm, "Cpc", aData.SqlGetCpc());
SetParameter(aComm, "Ctr", aData.SqlGetCtr());
SetParameter(aComm, "ReportDate", aData.SqlGetReportDate());
SetParameter(aComm, "DeviceType", aData.SqlGetDeviceType());
SetParameter(aComm, "LastUpdateTime", aData.SqlGetLastUpdateTime());
}
[MethodImpl(MethodImplOptions.NoInlining)]
public void SetParameter(DbCommand aComm, JW_AccountDailyRpt aModel, params string[] aColumns)
{
string[] array = aColumns;
// Binds only the listed columns. This matches the placeholders that GetUpdateCommand writes for
// the same names, so the same array should be passed to both.
foreach (string key in array)
{
// The string switch is case-sensitive. A name that differs in case or is not one of the eight
// cases below binds no parameter and raises no error.
switch (key)
{
case "Click":
SetParameter(aComm, "Click", aModel.SqlGetClick());
break;
case "Cost":
SetParameter(aComm, "Cost", aModel.SqlGetCost());
break;
case "Impression":
SetParameter(aComm, "Impression", aModel.SqlGetImpression());
break;
case "Cpc":
SetParameter(aComm, "Cpc", aModel.SqlGetCpc());
break;
case "Ctr":
SetParameter(aComm, "Ctr", aModel.SqlGetCtr());
break;
case "ReportDate":
SetParameter(aComm, "ReportDate", aModel.SqlGetReportDate());
break;
case "DeviceType":
SetParameter(aComm, "DeviceType", aModel.SqlGetDeviceType());
break;
case "LastUpdateTime":
SetParameter(aComm, "LastUpdateTime", aModel.SqlGetLastUpdateTime());
break;
}
}
}
}
}
