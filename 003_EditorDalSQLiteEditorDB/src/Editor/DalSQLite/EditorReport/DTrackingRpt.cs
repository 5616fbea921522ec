/*
 * Builds SQLite commands that delete, insert, replace, select and update rows of the
 * JW_TrackingRpt table. It also makes the where, sort, group and column objects those commands
 * take, and binds a JW_TrackingRpt model's values to the named placeholders. The Get*Command
 * methods only write SQL text and attach any parameters a where clause yields; they never run the
 * command, and the caller executes it. For insert, replace and update, the caller must then call
 * one of the SetParameter overloads to supply the row values. The helper builders tag their
 * objects with SqlTableName, which the constructor sets once.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Data.OleDb;
using System.Linq;
using System.Text;

using Editor.Domain;
using Editor.Domain.SQL;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using Editor.DalInterface;
using Editor.DalInterface.EditorReport;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorReport;
using Editor.Domain.EditorReport.TableColumn;

using Pro.Common;
using System.Diagnostics;
using Sql;

namespace Editor.DalSQLite.EditorReport
{
  /// <summary>
  /// Implements ITrackingRpt on top of DBasic, whose GetWhere, GetSort, GetGroup, GetColumn,
  /// SetParameter and ExecuteScalar members these methods call. Every command is a SQLiteCommand
  /// bound to the connection it is given.
  /// </summary>
  public class DTrackingRpt : DBasic, ITrackingRpt
  {
    /// <summary>
    /// Holds JW_TrackingRpt.TableName for the helper builders and GetMax, while the command
    /// builders read JW_TrackingRpt.TableName directly, so both name the same table; it is
    /// readonly, so only the constructor can assign it.
    /// </summary>
    readonly string SqlTableName;

    #region Delete

    /// <summary>
    /// 刪除
    /// </summary>
    public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere)
    {
      // Deletes the rows matched by aWhere; whatever AppendWhere writes is the statement's only
      // filter.
      StringBuilder strSql = new StringBuilder();
      strSql.Append($"delete from {JW_TrackingRpt.TableName} ");

      List<SQLiteParameter> listParam = new List<SQLiteParameter>();

      // AppendWhere appends the clause text and fills listParam, which is attached to the command
      // only after the text is complete.
      SqlClauseBuilder.AppendWhere(strSql, aWhere, listParam);

      strSql.Append(";");

      DbCommand cmd = new SQLiteCommand();
      cmd.Connection = aConn;
      cmd.CommandText = strSql.ToString();
      // The parameters gathered by AppendWhere must go onto the same command whose text names
      // them, or those placeholders stay unbound.
      cmd.Parameters.AddRange(listParam.ToArray());


      // The command is returned unexecuted; the caller runs and disposes it.
      return cmd;
    }

    /// <summary>
    /// 刪除
    /// </summary>
    public DbCommand GetDeleteCommand(DbConnection aConn, long aUuid)
    {
      // Deletes by key: aUuid is matched against the CTrackingRpt.KeywordID column.
      StringBuilder strSql = new StringBuilder();
      strSql.Append($"delete from {JW_TrackingRpt.TableName} ");

      List<SQLiteParameter> listParam = new List<SQLiteParameter>();
      // The placeholder is the literal @KeywordID, not derived from CTrackingRpt.KeywordID, so it
      // must keep the same name as the parameter added below.
      strSql.Append($" where {CTrackingRpt.KeywordID}=@KeywordID");
      strSql.Append(";");

      // The parameter name omits the @ prefix, the same form the SetParameter calls in this class
      // use for names.
      listParam.Add(new SQLiteParameter()
      {
        ParameterName = "KeywordID",
        Value = aUuid,
      });

      DbCommand cmd = new SQLiteCommand();
      cmd.Connection = aConn;
      cmd.CommandText = strSql.ToString();
      cmd.Parameters.AddRange(listParam.ToArray());


      return cmd;
    }
    #endregion

    #region Insert

    /// <summary>
    /// Inserts one full row of 27 columns; the command carries no values, so SetParameter(cmd,
    /// data) must bind all 27 placeholders before it runs.
    /// </summary>
    public DbCommand GetInsertCommand(DbConnection aConn)
    {
      StringBuilder strSql = new StringBuilder();
      // The column list and the values list below must keep the same order and count, since SQL
      // pairs them by position.
      strSql.Append($"insert into {JW_TrackingRpt.TableName} (");
      strSql.Append($"{CTrackingRpt.KeywordID},");
      strSql.Append($"{CTrackingRpt.PlanID},");
      strSql.Append($"{CTrackingRpt.GroupID},");
      strSql.Append($"{CTrackingRpt.IdeaID},");
      strSql.Append($"{CTrackingRpt.QueryWord},");
      strSql.Append($"{CTrackingRpt.ReportDate},");
      strSql.Append($"{CTrackingRpt.DeviceType},");
      strSql.Append($"{CTrackingRpt.Clickwx},");
      strSql.Append($"{CTrackingRpt.Clickbtnwx},");
      strSql.Append($"{CTrackingRpt.Copywx},");
      strSql.Append($"{CTrackingRpt.Openwx},");
      strSql.Append($"{CTrackingRpt.Scanwx},");
      strSql.Append($"{CTrackingRpt.Submit},");
      strSql.Append($"{CTrackingRpt.Phone},");
      strSql.Append($"{CTrackingRpt.Download},");
      strSql.Append($"{CTrackingRpt.Register},");
      strSql.Append($"{CTrackingRpt.Login},");
      strSql.Append($"{CTrackingRpt.Consulting},");
      strSql.Append($"{CTrackingRpt.Cart},");
      strSql.Append($"{CTrackingRpt.Order},");
      strSql.Append($"{CTrackingRpt.Payment},");
      strSql.Append($"{CTrackingRpt.Signup},");
      strSql.Append($"{CTrackingRpt.Activity},");
      strSql.Append($"{CTrackingRpt.TConv1},");
      strSql.Append($"{CTrackingRpt.TConv2},");
      strSql.Append($"{CTrackingRpt.TConv3},");
      // The last column has no trailing comma, unlike the ones before it, so a column added after
      // it must add the comma.
      strSql.Append($"{CTrackingRpt.LastUpdateTime}");
      strSql.Append(") values (");
      // Each placeholder is @ plus the column constant, and the names passed to SetParameter must
      // match these.
      strSql.Append($"@{CTrackingRpt.KeywordID},");
      strSql.Append($"@{CTrackingRpt.PlanID},");
      strSql.Append($"@{CTrackingRpt.GroupID},");
      strSql.Append($"@{CTrackingRpt.IdeaID},");
      strSql.Append($"@{CTrackingRpt.QueryWord},");
      strSql.Append($"@{CTrackingRpt.ReportDate},");
      strSql.Append($"@{CTrackingRpt.DeviceType},");
      strSql.Append($"@{CTrackingRpt.Clickwx},");
      strSql.Append($"@{CTrackingRpt.Clickbtnwx},");
      strSql.Append($"@{CTrackingRpt.Copywx},");
      strSql.Append($"@{CTrackingRpt.Openwx},");
      strSql.Append($"@{CTrackingRpt.Scanwx},");
      strSql.Append($"@{CTrackingRpt.Submit},");
      strSql.Append($"@{CTrackingRpt.Phone},");
      strSql.Append($"@{CTrackingRpt.Download},");
      strSql.Append($"@{CTrackingRpt.Register},");
      strSql.Append($"@{CTrackingRpt.Login},");
      strSql.Append($"@{CTrackingRpt.Consulting},");
      strSql.Append($"@{CTrackingRpt.Cart},");
      strSql.Append($"@{CTrackingRpt.Order},");
      strSql.Append($"@{CTrackingRpt.Payment},");
      strSql.Append($"@{CTrackingRpt.Signup},");
      strSql.Append($"@{CTrackingRpt.Activity},");
      strSql.Append($"@{CTrackingRpt.TConv1},");
      strSql.Append($"@{CTrackingRpt.TConv2},");
      strSql.Append($"@{CTrackingRpt.TConv3},");
      strSql.Append($"@{CTrackingRpt.LastUpdateTime}");
      strSql.Append(");");

      // No parameters are attached here; binding is left to SetParameter.
      DbCommand cmd = new SQLiteCommand();
      cmd.Connection = aConn;
      cmd.CommandText = strSql.ToString();

      return cmd;
    }
    #endregion

    #region Replace

    /// <summary>
    /// SQLite treats REPLACE as INSERT OR REPLACE: a row that would break a uniqueness constraint
    /// first removes the existing conflicting row, and the new row is then inserted; otherwise it
    /// is a plain insert.
    /// </summary>
    public DbCommand GetReplaceCommand(DbConnection aConn)
    {
      StringBuilder strSql = new StringBuilder();
      strSql.Append($"replace into {JW_TrackingRpt.TableName} (");
      // Same 27 columns in the same order as the insert, so the same SetParameter(cmd, data) call
      // binds it.
      strSql.Append($"{CTrackingRpt.KeywordID},");
      strSql.Append($"{CTrackingRpt.PlanID},");
      strSql.Append($"{CTrackingRpt.GroupID},");
      strSql.Append($"{CTrackingRpt.IdeaID},");
      strSql.Append($"{CTrackingRpt.QueryWord},");
      strSql.Append($"{CTrackingRpt.ReportDate},");
      strSql.Append($"{CTrackingRpt.DeviceType},");
      strSql.Append($"{CTrackingRpt.Clickwx},");
      strSql.Append($"{CTrackingRpt.Clickbtnwx},");
      strSql.Append($"{CTrackingRpt.Copywx},");
      strSql.Append($"{CTrackingRpt.Openwx},");
      strSql.Append($"{CTrackingRpt.Scanwx},");
      strSql.Append($"{CTrackingRpt.Submit},");
      strSql.Append($"{CTrackingRpt.Phone},");
      strSql.Append($"{CTrackingRpt.Download},");
      strSql.Append($"{CTrackingRpt.Register},");
      strSql.Append($"{CTrackingRpt.Login},");
      strSql.Append($"{CTrackingRpt.Consulting},");
      strSql.Append($"{CTrackingRpt.Cart},");
      strSql.Append($"{CTrackingRpt.Order},");
      strSql.Append($"{CTrackingRpt.Payment},");
      strSql.Append($"{CTrackingRpt.Signup},");
      strSql.Append($"{CTrackingRpt.Activity},");
      strSql.Append($"{CTrackingRpt.TConv1},");
      strSql.Append($"{CTrackingRpt.TConv2},");
      strSql.Append($"{CTrackingRpt.TConv3},");
      strSql.Append($"{CTrackingRpt.LastUpdateTime}");
      strSql.Append(") values (");
      strSql.Append($"@{CTrackingRpt.KeywordID},");
      strSql.Append($"@{CTrackingRpt.PlanID},");
      strSql.Append($"@{CTrackingRpt.GroupID},");
      strSql.Append($"@{CTrackingRpt.IdeaID},");
      strSql.Append($"@{CTrackingRpt.QueryWord},");
      strSql.Append($"@{CTrackingRpt.ReportDate},");
      strSql.Append($"@{CTrackingRpt.DeviceType},");
      strSql.Append($"@{CTrackingRpt.Clickwx},");
      strSql.Append($"@{CTrackingRpt.Clickbtnwx},");
      strSql.Append($"@{CTrackingRpt.Copywx},");
      strSql.Append($"@{CTrackingRpt.Openwx},");
      strSql.Append($"@{CTrackingRpt.Scanwx},");
      strSql.Append($"@{CTrackingRpt.Submit},");
      strSql.Append($"@{CTrackingRpt.Phone},");
      strSql.Append($"@{CTrackingRpt.Download},");
      strSql.Append($"@{CTrackingRpt.Register},");
      strSql.Append($"@{CTrackingRpt.Login},");
      strSql.Append($"@{CTrackingRpt.Consulting},");
      strSql.Append($"@{CTrackingRpt.Cart},");
      strSql.Append($"@{CTrackingRpt.Order},");
      strSql.Append($"@{CTrackingRpt.Payment},");
      strSql.Append($"@{CTrackingRpt.Signup},");
      strSql.Append($"@{CTrackingRpt.Activity},");
      strSql.Append($"@{CTrackingRpt.TConv1},");
      strSql.Append($"@{CTrackingRpt.TConv2},");
      strSql.Append($"@{CTrackingRpt.TConv3},");
      strSql.Append($"@{CTrackingRpt.LastUpdateTime}");
      strSql.Append(");");

      // Like the insert, the command leaves its placeholders for the caller to bind.
      DbCommand cmd = new SQLiteCommand();
      cmd.Connection = aConn;
      cmd.CommandText = strSql.ToString();

      return cmd;
    }
    #endregion


    #region Select

    /// <summary>
    /// 取得查詢的command
    /// </summary>
    /// <param name="aConn">connection物件</param>
    /// <param name="aWhere">查詢的條件式</param>
    /// <param name="aSorts">0～n columns 要排序時的條件</param>
    /// <param name="aGroups">0～n columns 要群組時的條件</param>
    /// <param name="aColumns">0～n columns 要查詢的欄位</param>
    public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
    {
      // Assembles SELECT, FROM, WHERE, GROUP BY and ORDER BY in the order SQL requires; the three
      // optional clauses are delegated to SqlClauseBuilder.
      StringBuilder sbSql = new StringBuilder();
      List<SQLiteParameter> listParam = new List<SQLiteParameter>();

      //欄位
      sbSql.Append("SELECT ");

      // A null or empty column list selects every column of the table; GetColumns() with no names
      // returns null and so lands here.
      if (aColumns == null || aColumns.Length == 0)
      {
        sbSql.Append($"{JW_TrackingRpt.TableName}.* ");
      }
      else
      {
        foreach (SqlColumn column in aColumns)
        {
          // A column with no table name is written unqualified; those built by GetColumns always
          // carry SqlTableName and come out as Table.Column.
          if (string.IsNullOrEmpty(column.TableName))
            sbSql.Append($"{column.ColumnName},");
          else
            sbSql.Append($"{column.TableName}.{column.ColumnName},");
        }
        // Drops the trailing comma from the loop: columns a and b give "SELECT a,b," which becomes
        // "SELECT a,b".
        sbSql.Remove(sbSql.Length - 1, 1);
      }
      //表格來源
      sbSql.Append($" FROM {JW_TrackingRpt.TableName} ");

      //where條件
      SqlClauseBuilder.AppendWhere(sbSql, aWhere, listParam);

      //group 
      SqlClauseBuilder.AppendGroupBy(sbSql, aGroups);

      //sort排序
      SqlClauseBuilder.AppendOrderBy(sbSql, aSorts);

      sbSql.Append(";");

      DbCommand cmd = new SQLiteCommand();
      cmd.Connection = aConn;
      cmd.CommandText = sbSql.ToString();
      // Only the where clause yields parameters; group and sort add text alone.
      cmd.Parameters.AddRange(listParam.ToArray());

      return cmd;
    }
    #endregion

    #region Update

    /// <summary>
    /// 更新
    /// </summary>
    public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
    {
      // With no columns to set, the method returns a command whose text is only ";", so running it
      // changes no row; the cast throws InvalidCastException if aConn is not a SQLiteConnection.
      if (aColumns == null || aColumns.Length == 0)
      {
        return new SQLiteCommand()
        {
          Connection = (SQLiteConnection)aConn,
          CommandText = ";"
        };
      }

      StringBuilder strSql = new StringBuilder();
      List<SQLiteParameter> listParam = new List<SQLiteParameter>();

      strSql.Append($"update {JW_TrackingRpt.TableName} set ");

      foreach (string column in aColumns)
      {
        // Each name becomes col=@col: for Clickwx and Phone the text reads "update T set
        // Clickwx=@Clickwx,Phone=@Phone,". The values are bound later by SetParameter(cmd, model,
        // columns) with the same names.
        strSql.Append($"{column}=@{column},");
      }
      // Removes the comma left after the last assignment, before the where clause is appended.
      strSql.Remove(strSql.Length - 1, 1);

      // Rows are chosen only by what AppendWhere writes; its parameters join the command below
      // next to the set placeholders that the caller binds.
      SqlClauseBuilder.AppendWhere(strSql, aWhere, listParam);

      strSql.Append(";");

      DbCommand cmd = new SQLiteCommand();
      cmd.Connection = aConn;
      cmd.CommandText = strSql.ToString();
      cmd.Parameters.AddRange(listParam.ToArray());

      return cmd;
    }

    /// <summary>
    /// 更新
    /// </summary>
    public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns)
    {
      // Same empty-column shortcut and cast as the where-based overload.
      if (aColumns == null || aColumns.Length == 0)
      {
        return new SQLiteCommand()
        {
          Connection = (SQLiteConnection)aConn,
          CommandText = ";"
        };
      }

      StringBuilder strSql = new StringBuilder();
      List<SQLiteParameter> listParam = new List<SQLiteParameter>();

      strSql.Append($"update {JW_TrackingRpt.TableName} set ");

      foreach (string column in aColumns)
      {
        // Builds the same col=@col list as the where-based overload.
        strSql.Append($"{column}=@{column},");
      }
      strSql.Remove(strSql.Length - 1, 1);
      // The row is chosen by key, with aUuid compared against CTrackingRpt.KeywordID.
      strSql.Append($" where {CTrackingRpt.KeywordID}=@KeywordID");
      strSql.Append(";");

      // Only the key is bound here; the set values still need SetParameter.
      listParam.Add(new SQLiteParameter()
      {
        ParameterName = "KeywordID",
        Value = aUuid,
      });

      DbCommand cmd = new SQLiteCommand();
      cmd.Connection = aConn;
      cmd.CommandText = strSql.ToString();
      cmd.Parameters.AddRange(listParam.ToArray());

      return cmd;
    }
    #endregion


    /// <summary>
    /// 取得某欄位的最大值
    /// </summary>
    public long GetMax(DbConnection aConn, string aColumn)
    {
      // aColumn and the table name are pasted into the text as given, with no parameters; on an
      // empty table SQLite's max yields NULL, and the result then rests on how MyConvert.ToLong
      // converts that value.
      string strSql = string.Format("select max({0}) from {1}", aColumn, SqlTableName);
      return MyConvert.ToLong(ExecuteScalar(aConn, strSql));
    }

    #region 產生 SqlWhere 相關的方法
    /// <summary>
    /// Each where helper passes SqlTableName and a fixed search sign to DBasic.GetWhere;
    /// aConnectionSign tells how the condition joins the ones before it.
    /// </summary>
    public SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
    {
      return GetWhere(SqlTableName, aColumnName, aConnectionSign, ESqlSearchSign.Equal, aValue);
    }
    public SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
    {
      return GetWhere(SqlTableName, aColumnName, aConnectionSign, ESqlSearchSign.UnEqual, aValue);
    }
    public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, long aLeft, long aRight)
    {
      // BetweenAnd takes its bounds as a two-element array, lower bound first.
      long[] values = new long[] { aLeft, aRight };
      return GetWhere(SqlTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, values);

    }
    public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, string aLeft, string aRight)
    {
      string[] values = new string[] { aLeft, aRight };
      return GetWhere(SqlTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, values);
    }
    public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, int aLeft, int aRight)
    {
      int[] values = new int[] { aLeft, aRight };
      return GetWhere(SqlTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, values);
    }
    public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, double aLeft, double aRight)
    {
      double[] values = new double[] { aLeft, aRight };
      return GetWhere(SqlTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, values);
    }
    public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, DateTime aLeft, DateTime aRight)
    {
      // The lower bound is formatted with FormatDate and the upper with FormatDateTime, so the
      // column is compared against the strings those two formatters produce.
      string[] values = new string[] { SqlClauseBuilder.FormatDate(aLeft), SqlClauseBuilder.FormatDateTime(aRight) };
      return GetWhere(SqlTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, values);
    }
    public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
    {
      // The list is copied to an array with ToArray, so a null list throws NullReferenceException
      // here.
      return GetWhere(SqlTableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray());
    }
    public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
    {
      return GetWhere(SqlTableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray());
    }
    public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
    {
      return GetWhere(SqlTableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray());
    }
    public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
    {
      return GetWhere(SqlTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray());
    }
    public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
    {
      return GetWhere(SqlTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray());
    }
    public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
    {
      return GetWhere(SqlTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray());
    }
    public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
    {
      // This overload sends no value and passes its condition text in aTag.
      return GetWhere(SqlTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, null, aValueIsColumn: false, aTag: aTag);
    }
    public SqlWhere GetWhereCustom(ESqlConnectionSign aConnectionSign, string aTag)
    {
      // A custom condition has an empty column name and carries all its text in aTag.
      return GetWhere(SqlTableName, "", aConnectionSign, ESqlSearchSign.Custom, null, aValueIsColumn: false, aTag: aTag);
    }

    public SqlWhere GetWhereLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
    {
      // Trims the value and wraps it in %, so " abc " becomes "%abc%" and matches any text that
      // contains abc; a % or _ inside the value keeps its wildcard meaning, and a null value
      // throws on Trim.
      string temp = "%" + aValue.Trim() + "%";
      return GetWhere(SqlTableName, aColumnName, aConnectionSign, ESqlSearchSign.Like, temp);
    }
    public SqlWhere GetWhereNotExists(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
    {
      // Like the tag-based NotContain, no value is sent and the condition text travels in aTag.
      return GetWhere(SqlTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotExists, null, aValueIsColumn: false, aTag: aTag);
    }
    public SqlWhere GetWhereNotLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
    {
      // Built the same way as GetWhereLike, but passes the NotLike sign.
      string temp = "%" + aValue.Trim() + "%";
      return GetWhere(SqlTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotLike, temp);
    }
    #endregion

    #region GetSort 相關的方法
    public SqlSort GetSort(string aColumnName, ESqlOrder aOrder)
    {
      // Tags the sort with SqlTableName before it reaches AppendOrderBy.
      return GetSort(SqlTableName, aColumnName, aOrder);

    }
    #endregion

    #region GetGroup 相關的方法
    public SqlGroup GetGroup(string aColumnName)
    {
      // Tags the group with SqlTableName before it reaches AppendGroupBy.
      return GetGroup(SqlTableName, aColumnName);
    }
    #endregion

    #region GetColumns 相關的方法
    public SqlColumn[] GetColumns(params string[] aColumnName)
    {
      // Returns null for no names; GetSelectCommand reads that as "select every column".
      if (aColumnName == null || aColumnName.Length == 0) return null;

      List<SqlColumn> listColumns = new List<SqlColumn>();
      foreach (string column in aColumnName)
      {
        // Each name is qualified with SqlTableName, in the order given.
        SqlColumn temp = GetColumn(SqlTableName, column);
        listColumns.Add(temp);
      }
      return listColumns.ToArray();
    }
    #endregion


    #region 設定參數相關重載

    /// <summary>
    /// Binds all 27 insert and replace placeholders from the model's SqlGet accessors; names are
    /// given without @ and must match the column constants used in the command text.
    /// </summary>
    public void SetParameter(DbCommand aComm, JW_TrackingRpt aData)
    {
      base.SetParameter(aComm, "KeywordID", aData.SqlGetKeywordID());
      base.SetParameter(aComm, "PlanID", aData.SqlGetPlanID());
      base.SetParameter(aComm, "GroupID", aData.SqlGetGroupID());
      base.SetParameter(aComm, "IdeaID", aData.SqlGetIdeaID());
      base.SetParameter(aComm, "QueryWord", aData.SqlGetQueryWord());
      base.SetParameter(aComm, "ReportDate", aData.SqlGetReportDate());
      base.SetParameter(aComm, "DeviceType", aData.SqlGetDeviceType());
      base.SetParameter(aComm, "Clickwx", aData.SqlGetClickwx());
      base.SetParameter(aComm, "Clickbtnwx", aData.SqlGetClickbtnwx());
      base.SetParameter(aComm, "Copywx", aData.SqlGetCopywx());
      base.SetParameter(aComm, "Openwx", aData.SqlGetOpenwx());
      base.SetParameter(aComm, "Scanwx", aData.SqlGetScanwx());
      base.SetParameter(aComm, "Submit", aData.SqlGetSubmit());
      base.SetParameter(aComm, "Phone", aData.SqlGetPhone());
      base.SetParameter(aComm, "Download", aData.SqlGetDownload());
      base.SetParameter(aComm, "Register", aData.SqlGetRegister());
      base.SetParameter(aComm, "Login", aData.SqlGetLogin());
      base.SetParameter(aComm, "Consulting", aData.SqlGetConsulting());
      base.SetParameter(aComm, "Cart", aData.SqlGetCart());
      base.SetParameter(aComm, "Order", aData.SqlGetOrder());
      base.SetParameter(aComm, "Payment", aData.SqlGetPayment());
      base.SetParameter(aComm, "Signup", aData.SqlGetSignup());
      base.SetParameter(aComm, "Activity", aData.SqlGetActivity());
      base.SetParameter(aComm, "TConv1", aData.SqlGetTConv1());
      base.SetParameter(aComm, "TConv2", aData.SqlGetTConv2());
      base.SetParameter(aComm, "TConv3", aData.SqlGetTConv3());
      base.SetParameter(aComm, "LastUpdateTime", aData.SqlGetLastUpdateTime());
    }

    /// <summary>
    /// Binds only the listed columns, for use with GetUpdateCommand and the same column list.
    /// Matching is exact and case-sensitive, and a name outside the switch is skipped without
    /// error, which leaves its @ placeholder unbound. A null aColumns throws when the loop starts.
    /// </summary>
    public void SetParameter(DbCommand aComm, JW_TrackingRpt aModel, params string[] aColumns)
    {
      foreach (string column in aColumns)
      {
        switch (column)
        {
          case "KeywordID":
            base.SetParameter(aComm, "KeywordID", aModel.SqlGetKeywordID());
            break;
          case "PlanID":
            base.SetParameter(aComm, "PlanID", aModel.SqlGetPlanID());
            break;
          case "GroupID":
            base.SetParameter(aComm, "GroupID", aModel.SqlGetGroupID());
            break;
          case "IdeaID":
            base.SetParameter(aComm, "IdeaID", aModel.SqlGetIdeaID());
            break;
          case "QueryWord":
            base.SetParameter(aComm, "QueryWord", aModel.SqlGetQueryWord());
            break;
          case "ReportDate":
            base.SetParameter(aComm, "ReportDate", aModel.SqlGetReportDate());
            break;
          case "DeviceType":
            base.SetParameter(aComm, "DeviceType", aModel.SqlGetDeviceType());
            break;
          case "Clickwx":
            base.SetParameter(aComm, "Clickwx", aModel.SqlGetClickwx());
            break;
          case "Clickbtnwx":
            base.SetParameter(aComm, "Clickbtnwx", aModel.SqlGetClickbtnwx());
            break;
          case "Copywx":
            base.SetParameter(aComm, "Copywx", aModel.SqlGetCopywx());
            break;
          case "Openwx":
            base.SetParameter(aComm, "Openwx", aModel.SqlGetOpenwx());
            break;
          case "Scanwx":
            base.SetParameter(aComm, "Scanwx", aModel.SqlGetScanwx());
            break;
          case "Submit":
            base.SetParameter(aComm, "Submit", aModel.SqlGetSubmit());
            break;
          case "Phone":
            base.SetParameter(aComm, "Phone", aModel.SqlGetPhone());
            break;
          case "Download":
            base.SetParameter(aComm, "Download", aModel.SqlGetDownload());
            break;
          case "Register":
            base.SetParameter(aComm, "Register", aModel.SqlGetRegister());
            break;
          case "Login":
            base.SetParameter(aComm, "Login", aModel.SqlGetLogin());
            break;
          case "Consulting":
            base.SetParameter(aComm, "Consulting", aModel.SqlGetConsulting());
            break;
          case "Cart":
            base.SetParameter(aComm, "Cart", aModel.SqlGetCart());
            break;
          case "Order":
            base.SetParameter(aComm, "Order", aModel.SqlGetOrder());
            break;
          case "Payment":
            base.SetParameter(aComm, "Payment", aModel.SqlGetPayment());
            break;
          case "Signup":
            base.SetParameter(aComm, "Signup", aModel.SqlGetSignup());
            break;
          case "Activity":
            base.SetParameter(aComm, "Activity", aModel.SqlGetActivity());
            break;
          case "TConv1":
            base.SetParameter(aComm, "TConv1", aModel.SqlGetTConv1());
            break;
          case "TConv2":
            base.SetParameter(aComm, "TConv2", aModel.SqlGetTConv2());
            break;
          case "TConv3":
            base.SetParameter(aComm, "TConv3", aModel.SqlGetTConv3());
            break;
          case "LastUpdateTime":
            base.SetParameter(aComm, "LastUpdateTime", aModel.SqlGetLastUpdateTime());
            break;

        }
      }
    }


    #endregion

    /// <summary>
    /// Runs DBasic's parameterless constructor first, then fixes the table name used by the helper
    /// builders and GetMax.
    /// </summary>
    public DTrackingRpt() : base()
    {
      // A readonly field can only be set in a constructor or initializer, so this is the only
      // assignment it has.
      SqlTableName = JW_TrackingRpt.TableName;
    }
  }
}
