/*
 * Builds SQLite commands and query fragments for the MDBVersion table, whose rows carry
 * DatabaseID, DataBaseVer, ProgramVer and UpdateTime. Each Get...Command method assembles SQL text
 * in a StringBuilder, attaches any WHERE values it produced and the given connection, and returns
 * the command without executing it. Insert and replace commands come back with no values attached,
 * so the caller must bind them with SetParameter before executing. The helpers in the Other region
 * wrap the DBasic base builders with this table's name. They produce the SqlWhere, SqlSort,
 * SqlGroup and SqlColumn objects that the select, update and delete builders render through
 * SqlClauseBuilder.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Text;
using Report.Model.ReportDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using Report.DataInterface.ReportDB.Common;
using Report.DataSqlite.Base;
using SqlClauseBuilders;
 
namespace Report.DataSqlite.ReportDB.Common
{
 public class DDBVersion: DBasic , IDBVersion
 {
  /// <summary>
  /// Captured once at construction from MDBVersion.TableName. The helper methods use this field,
  /// while the command builders read MDBVersion.TableName directly, so both name the same table.
  /// </summary>
  private readonly string mTableName;
 
  [MethodImpl(MethodImplOptions.NoInlining)]
  public DDBVersion()
  {
   mTableName = MDBVersion.TableName;
  }
 
  /// <summary>
  /// Deletes the rows matching aWhere. SqlClauseBuilder.AppendWhereClause writes the condition into
  /// the text and collects its values into listPmt. Those values are then attached to the command
  /// so that the placeholders it emitted can be resolved.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere)
  {
   StringBuilder cmdText = new StringBuilder();
   cmdText.Append("Delete From " + MDBVersion.TableName + " ");
   //组装Where条件
   List<SQLiteParameter> listPmt = new List<SQLiteParameter>();
   SqlClauseBuilder.AppendWhereClause(cmdText, aWhere, listPmt);
   cmdText.Append("; ");
   DbCommand cmd = new SQLiteCommand();
   cmd.Connection = aConn;
   cmd.CommandText = cmdText.ToString();
   cmd.Parameters.AddRange(listPmt.ToArray());
   return cmd;
  }
 
  [MethodImpl(MethodImplOptions.NoInlining)]
  public DbCommand GetDeleteCommand(DbConnection aConn, long aUuid)
  {
   StringBuilder cmdText = new StringBuilder();
   cmdText.Append("Delete From " + MDBVersion.TableName + " ");
   //组装Where条件
   List<SQLiteParameter> listPmt = new List<SQLiteParameter>();
   cmdText.Append("Where ");
   cmdText.Append("[DatabaseID]=@paraDatabaseID ");
   cmdText.Append("; ");
   listPmt.Add(new SQLiteParameter{ParameterName = "@paraDatabaseID", Value = aUuid});
   DbCommand cmd = new SQLiteCommand();
   cmd.Connection = aConn;
   cmd.CommandText = cmdText.ToString();
   cmd.Parameters.AddRange(listPmt.ToArray());
   return cmd;
  }
 
  [MethodImpl(MethodImplOptions.NoInlining)]
  public DbCommand GetInsertCommand(DbConnection aConn)
  {
   StringBuilder cmdText = new StringBuilder();
   cmdText.Append("Insert Into " + MDBVersion.TableName + " (");
   cmdText.Append("[DatabaseID],");
   cmdText.Append("[DataBaseVer],");
   cmdText.Append("[ProgramVer],");
   cmdText.Append("[UpdateTime] ");
   cmdText.Append(") Values (");
   cmdText.Append("@paraDatabaseID,");
   cmdText.Append("@paraDataBaseVer,");
   cmdText.Append("@paraProgramVer,");
   cmdText.Append("@paraUpdateTime ");
   cmdText.Append("); ");
   DbCommand cmd = new SQLiteCommand();
   cmd.Connection = aConn;
   cmd.CommandText = cmdText.ToString();
   return cmd;
  }
 
  /// <summary>
  /// Uses the same column list and placeholders as the insert. SQLite's REPLACE first deletes any
  /// existing row that conflicts on a unique or primary key and then inserts, so the command acts
  /// as an upsert. Its values must still be bound with SetParameter.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public DbCommand GetReplaceCommand(DbConnection aConn)
  {
   StringBuilder cmdText = new StringBuilder();
   cmdText.Append("Replace Into " + MDBVersion.TableName + " (");
   cmdText.Append("[DatabaseID],");
   cmdText.Append("[DataBaseVer],");
   cmdText.Append("[ProgramVer],");
   cmdText.Append("[UpdateTime] ");
   cmdText.Append(") Values (");
   cmdText.Append("@paraDatabaseID,");
   cmdText.Append("@paraDataBaseVer,");
   cmdText.Append("@paraProgramVer,");
   cmdText.Append("@paraUpdateTime ");
   cmdText.Append("); ");
   DbCommand cmd = new SQLiteCommand();
   cmd.Connection = aConn;
   cmd.CommandText = cmdText.ToString();
   return cmd;
  }
 
  [MethodImpl(MethodImplOptions.NoInlining)]
  public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
  {
   var cmdText = new StringBuilder();
   var listPmt = new List<SQLiteParameter>();
   cmdText.Append("Select ");
   // When no columns are requested, every column is selected as "TableName.*". GetColumns returns
   // null for an empty request, and that null lands here.
   if(aColumns == null || aColumns.Length == 0)
   {
    cmdText.Append(MDBVersion.TableName + ".* ");
   }else{
    // Each column is written qualified when it has a table name and bare otherwise, followed by a
    // comma. For example, columns (no table, A) and (T, B) give "A,T.B," before the trailing comma
    // is removed.
    foreach(var column in aColumns)
    {
     if(string.IsNullOrEmpty(column.TableName))
     {
      cmdText.Append(column.ColumnName + ",");
     }else{
      cmdText.Append(column.TableName + "." + column.ColumnName + ",");
     }
    }
    // The loop ran at least once in this branch, so the text always ends in a comma, and this
    // removes it.
    cmdText.Remove(cmdText.Length - 1, 1);
   }
   // The clauses follow in WHERE, GROUP BY, ORDER BY order, as SQL requires. Only the WHERE step
   // adds parameters.
   cmdText.Append(" From " + MDBVersion.TableName + " ");
   //组装Where条件
   SqlClauseBuilder.AppendWhereClause(cmdText, aWhere, listPmt);
   //组装Groups条件
   SqlClauseBuilder.AppendGroupByClause(cmdText, aGroups);
   //组装Sorts条件
   SqlClauseBuilder.AppendOrderByClause(cmdText, aSorts);
   cmdText.Append("; ");
   DbCommand cmd = new SQLiteCommand();
   cmd.Connection = aConn;
   cmd.CommandText = cmdText.ToString();
   cmd.Parameters.AddRange(listPmt.ToArray());
   return cmd;
  }
 
  /// <summary>
  /// Updates the listed columns in rows matching aWhere. With no columns it returns a command whose
  /// whole text is "; ". That branch casts aConn to SQLiteConnection, so any other DbConnection
  /// type throws InvalidCastException there.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
  {
   if(aColumns == null || aColumns.Length == 0)
   {
    return new SQLiteCommand{Connection = (SQLiteConnection)aConn, CommandText = "; "};
   }
   StringBuilder cmdText = new StringBuilder();
   var listPmt = new List<SQLiteParameter>();
   cmdText.Append("Update " + MDBVersion.TableName + " Set ");
   // Each column becomes "col=@paracol"; for example, DataBaseVer yields
   // "DataBaseVer=@paraDataBaseVer". Only WHERE values are attached in this method, so the caller
   // must bind these SET placeholders.
   foreach(var column in aColumns)
   {
    cmdText.Append(column + "=@para" + column + ",");
   }
   // Strips the comma left after the last assignment.
   cmdText.Remove(cmdText.Length - 1, 1);
   //组装Where条件
   SqlClauseBuilder.AppendWhereClause(cmdText, aWhere, listPmt);
   cmdText.Append("; ");
   DbCommand cmd = new SQLiteCommand();
   cmd.Connection = aConn;
   cmd.CommandText = cmdText.ToString();
   cmd.Parameters.AddRange(listPmt.ToArray());
   return cmd;
  }
 
  [MethodImpl(MethodImplOptions.NoInlining)]
  public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns)
  {
   if(aColumns == null || aColumns.Length == 0)
   {
    return new SQLiteCommand{Connection = (SQLiteConnection)aConn, CommandText = "; "};
   }
   var cmdText = new StringBuilder();
   var listPmt = new List<SQLiteParameter>();
   cmdText.Append("Update " + MDBVersion.TableName + " Set ");
   foreach(var column in aColumns)
   {
    cmdText.Append(column + "=@para" + column + ",");
   }
   cmdText.Remove(cmdText.Length - 1, 1);
   //组装Where条件
   cmdText.Append(" Where ");
   cmdText.Append("[DatabaseID]=@paraDatabaseID ");
   cmdText.Append("; ");
   listPmt.Add(new SQLiteParameter{ParameterName = "@paraDatabaseID", Value = aUuid});
   DbCommand cmd = new SQLiteCommand();
   cmd.Connection = aConn;
   cmd.CommandText = cmdText.ToString();
   cmd.Parameters.AddRange(listPmt.ToArray());
   return cmd;
  }
 
  #region Other
  /// <summary>
  /// Reads the largest value of aColumn through the base ExecuteScalar and converts it with
  /// MyConvert.ToLong. The column name is formatted straight into the SQL text, so it must be a
  /// valid column expression.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public long GetMax(DbConnection aConn, string aColumn)
  {
   var sql = string.Format("Select Max({0}) From {1} ", aColumn, mTableName);
   return MyConvert.ToLong(ExecuteScalar(aConn, sql));
  }
 
  /// <summary>
  /// Each condition helper passes this table's name, the caller's connection sign and a fixed
  /// search sign to the base GetWhere.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
  {
   return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.Equal, aValue);
  }
 
  [MethodImpl(MethodImplOptions.NoInlining)]
  public SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
  {
   return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.UnEqual, aValue);
  }
 
  /// <summary>
  /// The numeric, string and DateTime overloads package the two bounds as a two-element array, left
  /// bound first.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, long aLeft, long aRight)
  {
   long[] values = {aLeft, aRight};
   return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, values);
  }
 
  [MethodImpl(MethodImplOptions.NoInlining)]
  public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, string aLeft, string aRight)
  {
   string[] values = {aLeft, aRight};
   return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, values);
  }
 
  [MethodImpl(MethodImplOptions.NoInlining)]
  public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, int aLeft, int aRight)
  {
   int[] values = {aLeft, aRight};
   return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, values);
  }
 
  [MethodImpl(MethodImplOptions.NoInlining)]
  public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, double aLeft, double aRight)
  {
   double[] values = {aLeft, aRight};
   return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, values);
  }
 
  /// <summary>
  /// Both DateTime bounds are turned into strings through SqlClauseBuilder formatters, so the
  /// condition carries a string array, as in the string overload.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, DateTime aLeft, DateTime aRight)
  {
   string[] values = {SqlClauseBuilder.FormatDateTimeValue(aLeft), SqlClauseBuilder.FormatDateValue(aRight)};
   return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, values);
  }
 
  /// <summary>
  /// The Contain and NotContain overloads copy the list into an array, so a null list throws at
  /// ToArray.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
  {
   return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray());
  }
 
  [MethodImpl(MethodImplOptions.NoInlining)]
  public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
  {
   return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray());
  }
 
  [MethodImpl(MethodImplOptions.NoInlining)]
  public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
  {
   return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray());
  }
 
  [MethodImpl(MethodImplOptions.NoInlining)]
  public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
  {
   return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray());
  }
 
  [MethodImpl(MethodImplOptions.NoInlining)]
  public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
  {
   return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray());
  }
 
  [MethodImpl(MethodImplOptions.NoInlining)]
  public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
  {
   return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray());
  }
 
  /// <summary>
  /// Carries no column and no value. aTag is passed through with the false flag, and the base
  /// GetWhere decides what that renders.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public SqlWhere GetWhereCustom(ESqlConnectionSign aConnectionSign, string aTag)
  {
   return GetWhere(mTableName, "", aConnectionSign, ESqlSearchSign.Custom, null, false, aTag);
  }
 
  /// <summary>
  /// Trims the value and wraps it in % on both sides, so "  abc " becomes "%abc%" and matches any
  /// text containing abc. A null aValue throws at Trim.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public SqlWhere GetWhereLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
  {
   string valueStr = "%"+aValue.Trim()+"%";
   return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.Like, valueStr);
  }
 
  /// <summary>
  /// Like the custom condition, it passes aTag and no value, but it keeps the column name.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public SqlWhere GetWhereNotExists(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
  {
   return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotExists, null, false, aTag);
  }
 
  /// <summary>
  /// Uses the same trimming and % wrapping as GetWhereLike, with the NotLike sign.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public SqlWhere GetWhereNotLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
  {
   string valueStr = "%"+aValue.Trim()+"%";
   return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotLike, valueStr);
  }
 
  /// <summary>
  /// The sort and group helpers qualify the column with this table's name through the base
  /// builders.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public SqlSort GetSort(string aColumnName, ESqlOrder aOrder)
  {
   return GetSort(mTableName, aColumnName, aOrder);
  }
 
  [MethodImpl(MethodImplOptions.NoInlining)]
  public SqlGroup GetGroup(string aColumnName)
  {
   return GetGroup(mTableName, aColumnName);
  }
 
  /// <summary>
  /// Wraps each name, in order, as a SqlColumn of this table. Null or empty input returns null,
  /// which GetSelectCommand reads as select all.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public SqlColumn[] GetColumns(params string[] aColumnName)
  {
   if(aColumnName == null || aColumnName.Length == 0)
   {
    return null;
   }
   var listSqlColumn = new List<SqlColumn>();
   foreach(var name in aColumnName)
   {
    var column = GetColumn(mTableName, name);
    listSqlColumn.Add(column);
   }
   return listSqlColumn.ToArray();
  }
 
  /// <summary>
  /// Binds all four placeholders from the model. Use it after GetInsertCommand or
  /// GetReplaceCommand, whose text names exactly these four.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public void SetParameter(DbCommand aComm, MDBVersion aData)
  {
   SetParameter(aComm, "@paraDatabaseID", aData.GetDatabaseID());
   SetParameter(aComm, "@paraDataBaseVer", aData.GetDataBaseVer());
   SetParameter(aComm, "@paraProgramVer", aData.GetProgramVer());
   SetParameter(aComm, "@paraUpdateTime", aData.GetUpdateTime());
  }
 
  [MethodImpl(MethodImplOptions.NoInlining)]
  public void SetParameter(DbCommand aComm, MDBVersion aModel, params string[] aColumns)
  {
   foreach(var column in aColumns)
   {
    if(column == "@paraDatabaseID") SetParameter(aComm, "@paraDatabaseID", aModel.GetDatabaseID());
    if(column == "@paraDataBaseVer") SetParameter(aComm, "@paraDataBaseVer", aModel.GetDataBaseVer());
    if(column == "@paraProgramVer") SetParameter(aComm, "@paraProgramVer", aModel.GetProgramVer());
    if(column == "@paraUpdateTime") SetParameter(aComm, "@paraUpdateTime", aModel.GetUpdateTime());
   }
  }
  #endregion
 }
}
