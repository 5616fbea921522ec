/*
 * Builds SQLite query commands that read JW_Android rows together with their LEFT-joined JW_Plan
 * and JW_Group columns. There are three variants: caller-chosen columns, caller-chosen columns
 * plus a grouped JW_AndroidRpt subquery filtered by date, and a fixed column list. Each method
 * writes SQL text into a StringBuilder between Code_HeadMove and Code_Tail. It then appends the
 * caller's filter, sort and grouping through SqlUtil, whose where step also fills the parameter
 * list. The result is a new SQLiteCommand bound to the given connection, returned without being
 * executed, so running and disposing it is left to the caller.
 */
using Pro.Common;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Runtime.CompilerServices;
using Editor.Domain.SQL.Enum;

namespace Editor.DalSQLite.EditorDB {
  /// <summary>JW_Android的数据访问</summary>
  public partial class DAndroid : DBasic, IAndroid {

    /// <summary> 联合查询,从表中读取数据</summary>
    /// <param name="aConn">数据库连接</param>
    /// <param name="aWhere">筛选条件</param>
    /// <param name="aSorts">排序规则</param>
    /// <param name="aGroups">分组</param>
    /// <param name="aColumns">查询的内容</param>
    /// <returns>查询命令</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public DbCommand GetSelectUnionCommand(DbConnection aConn,List<SqlWhere> aWhere,List<SqlSort> aSorts,List<SqlGroup> aGroups,params SqlColumn[] aColumns) {
      // Collects the parameters that SqlUtil.WhereReloading creates for the filter values, so that
      // they can be attached to the command at the end.
      StringBuilder lSb = new StringBuilder();
      List<SQLiteParameter> lParameters = new List<SQLiteParameter>();

      //代码头
      lSb.Append($"{Code_HeadMove}");
      // With a null or empty column array every JW_Android column is selected. Each branch leaves
      // a trailing ", " because the fixed plan and group columns below always follow.
      if (aColumns == null || aColumns.Length == 0) {
        lSb.Append($" {JW_Android.TableName}.*, ");
      } else {
        foreach (SqlColumn lItem in aColumns) {
          // A column without a table name is written bare, so SQLite resolves it by name across
          // all three joined tables.
          if (string.IsNullOrEmpty(lItem.TableName)) {
            lSb.Append($"{lItem.ColumnName}, ");
          } else {
            lSb.Append($" {lItem.TableName}.{lItem.ColumnName}, ");
          }
        }
      }
      // The plan and group columns are always appended, whatever the caller asked for.
      lSb.Append($" {JW_Plan.TableName}.{JW_Plan.Field.Content}");
      lSb.Append(", ");
      lSb.Append($" {JW_Plan.TableName}.{JW_Plan.Field.ID}");
      lSb.Append(", ");
      lSb.Append($" {JW_Plan.TableName}.{JW_Plan.Field.JW_Group}");
      lSb.Append(", ");
      lSb.Append($" {JW_Group.TableName}.{JW_Group.Field.Name}");
      lSb.Append(", ");
      lSb.Append($" {JW_Group.TableName}.{JW_Group.Field.ID}");
      lSb.Append(", ");
      lSb.Append($" {JW_Group.TableName}.{JW_Group.Field.JW_Group}");
      lSb.Append(" ");
      // LEFT JOIN keeps JW_Android rows that have no matching plan or group, with NULL in those
      // columns.
      lSb.Append($" FROM {JW_Android.TableName} ");
      lSb.Append($"LEFT JOIN {JW_Plan.TableName} ");
      lSb.Append($" ON {JW_Android.TableName}.{JW_Android.Field.Plan} = {JW_Plan.TableName}.{JW_Plan.Field.ID} ");
      lSb.Append($"LEFT JOIN {JW_Group.TableName} ");
      lSb.Append($" ON {JW_Android.TableName}.{JW_Android.Field.JW_Group} = {JW_Group.TableName}.{JW_Group.Field.ID} ");

      // Filter, sort and grouping are appended in this order, after the joins. Only the where step
      // adds parameters.
      SqlUtil.WhereReloading(lSb,aWhere,lParameters);
      SqlUtil.SortReloading(lSb,aSorts);
      SqlUtil.GroupReloading(lSb,aGroups);
      //代码尾
      lSb.Append($" {Code_Tail}");

      DbCommand lRetCmmd = new SQLiteCommand();
      lRetCmmd.Connection = aConn;
      lRetCmmd.CommandText = lSb.ToString();
      // The parameter list is copied into the command, so the placeholders written by the where
      // step are bound when it runs.
      lRetCmmd.Parameters.AddRange(lParameters.ToArray());
      return lRetCmmd;

    }
    /// <summary> 联合查询,从表中读取数据</summary>
    /// <param name="aConn">数据库连接</param>
    /// <param name="aStartDate">开始日期</param>
    /// <param name="aEndDate">结束日期</param>
    /// <param name="aWhere">筛选条件</param>
    /// <param name="aSorts">排序规则</param>
    /// <param name="aGroups">分组</param>
    /// <param name="aColumns">查询的内容</param>
    /// <returns>查询命令</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public DbCommand GetSelectFullCommand(DbConnection aConn,DateTime aStartDate,DateTime aEndDate,List<SqlWhere> aWhere,List<SqlSort> aSorts,List<SqlGroup> aGroups,params SqlColumn[] aColumns) {
      // This one list gathers parameters from both the inner report filter and the outer caller
      // filter, in that order, for the single returned command.
      List<SQLiteParameter> lParameters = new List<SQLiteParameter>();
      StringBuilder lSb = new StringBuilder();
      //代码头
      lSb.Append($"{Code_HeadMove}");
      // Holds qualified column references that are reused several times in the inner report select
      // below.
      var l表1 = $" {JW_AndroidRpt.TableName}.{JW_AndroidRpt.Field.子系统}";
      var l表2 = $" {JW_AndroidRpt.TableName}.{JW_AndroidRpt.Field.时间}";
      var l表3 = $" {JW_AndroidRpt.TableName}.{JW_AndroidRpt.Field.机号}";
      lSb.Append($"{l表1} AS {JW_AndroidRpt.Field.子系统}");
      lSb.Append(", ");
      lSb.Append($"{l表2} AS {JW_AndroidRpt.Field.时间}");
      lSb.Append(", ");
      lSb.Append($"{l表3} AS 相关机号");
      lSb.Append(", ");
      // Derives one number from subsystem and machine number. For subsystem 2, machine 5 and
      // multiplier M, the value is 2*M+5.
      lSb.Append($"{l表1} * {MyTools.CtrMultiples} + {l表3} AS {JW_AndroidRpt.Field.总线点}");
      lSb.Append(", ");
      // Joins time and subsystem with "_" into one text key by SQLite string concatenation. For
      // example, time t and subsystem 3 give "t_3".
      lSb.Append($"{l表2} || '_' || {l表1} AS 相关键");
      lSb.Append(", ");
      // The machine number is also selected under its own name, besides the 相关机号 alias above.
      lSb.Append(JW_AndroidRpt.Field.机号);
      lSb.Append(" ");
      lSb.Append($" FROM {JW_AndroidRpt.TableName} ");

      // The report DAL is used only to build SqlWhere objects for the inner query.
      IAndroidRpt lDalAndroidRpt = new DAndroidRpt();
      List<SqlWhere> lWhere = new List<SqlWhere>();

      // The dates are compared through ToShortDateString, so only the calendar day matters and the
      // time of day is ignored. If the start date is today, only the equality test on the time
      // field with "1" is used and the end date is not applied.
      if (aStartDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString())) {
        SqlWhere lW = lDalAndroidRpt.GetWhereEqual(ESqlConnectionSign.None,JW_AndroidRpt.Field.时间,"1");
        lWhere.Add(lW);
      } else if (aEndDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString())) {
        SqlWhere lW = lDalAndroidRpt.GetWhereEqual(ESqlConnectionSign.None,JW_AndroidRpt.Field.时间,"1");
        lWhere.Add(lW);

        // This changes only the local copy of the end date. For example, if the end date is today,
        // the range ends yesterday.
        aEndDate = aEndDate.AddDays(-1);

        SqlWhere dW = lDalAndroidRpt.GetWhereBetweenAnd(ESqlConnectionSign.And,JW_AndroidRpt.Field.时间,aStartDate,aEndDate);
        lWhere.Add(dW);

      } else {

        // Neither date is today, so the plain range from start to end is the only condition.
        SqlWhere dW = lDalAndroidRpt.GetWhereBetweenAnd(ESqlConnectionSign.None,JW_AndroidRpt.Field.时间,aStartDate,aEndDate);
        lWhere.Add(dW);
      }

      // The inner report rows are always grouped by machine number.
      var lGroup = new List<SqlGroup>();
      var Group = new SqlGroup();
      Group.ColumnName = JW_AndroidRpt.Field.机号;
      Group.TableName = JW_AndroidRpt.TableName;
      lGroup.Add(Group);
      // The inner filter is applied before the outer filter, so its parameters come first in the
      // shared list.
      SqlUtil.WhereReloading(lSb,lWhere,lParameters);
      SqlUtil.GroupReloading(lSb,lGroup);

      // The outer query repeats the column and join logic of GetSelectUnionCommand and adds the
      // report columns.
      StringBuilder lSubSql = new StringBuilder();
      //代码头
      lSubSql.Append($"{Code_HeadMove}");
      if (aColumns == null || aColumns.Length == 0) {
        lSubSql.Append($" {JW_Android.TableName}.*, ");
      } else {
        foreach (SqlColumn lItem in aColumns) {
          if (string.IsNullOrEmpty(lItem.TableName)) {
            lSubSql.Append($"{lItem.ColumnName}, ");
          } else {
            lSubSql.Append($" {lItem.TableName}.{lItem.ColumnName}, ");
          }
        }
      }
      lSubSql.Append($" {JW_Plan.TableName}.{JW_Plan.Field.Content}");
      lSubSql.Append(", ");
      lSubSql.Append($" {JW_Plan.TableName}.{JW_Plan.Field.ID}");
      lSubSql.Append(", ");
      lSubSql.Append($" {JW_Plan.TableName}.{JW_Plan.Field.JW_Group}");
      lSubSql.Append(", ");
      lSubSql.Append($" {JW_Group.TableName}.{JW_Group.Field.Name}");
      lSubSql.Append(", ");
      lSubSql.Append($" {JW_Group.TableName}.{JW_Group.Field.ID}");
      lSubSql.Append(", ");
      lSubSql.Append($" {JW_Group.TableName}.{JW_Group.Field.JW_Group}");
      lSubSql.Append(", ");
      lSubSql.Append($"相关报表2.{JW_AndroidRpt.Field.子系统}");
      lSubSql.Append(", ");
      lSubSql.Append($"相关报表2.{JW_AndroidRpt.Field.时间}");
      lSubSql.Append(", ");
      lSubSql.Append("相关报表2.相关机号");
      lSubSql.Append(", ");
      lSubSql.Append($"相关报表2.{JW_AndroidRpt.Field.总线点}");
      lSubSql.Append(", ");
      lSubSql.Append("相关报表2.相关键");
      lSubSql.Append(" ");
      lSubSql.Append($" FROM {JW_Android.TableName} ");
      lSubSql.Append($"LEFT JOIN {JW_Plan.TableName} ");
      lSubSql.Append($" ON {JW_Android.TableName}.{JW_Android.Field.Plan} = {JW_Plan.TableName}.{JW_Plan.Field.ID} ");
      lSubSql.Append($"LEFT JOIN {JW_Group.TableName} ");
      lSubSql.Append($" ON {JW_Android.TableName}.{JW_Android.Field.JW_Group} = {JW_Group.TableName}.{JW_Group.Field.ID} ");
      // The inner SQL is embedded as a subquery aliased 相关报表2, without Code_Tail.
      lSubSql.Append($" LEFT JOIN ({lSb.ToString()}) 相关报表2 ");
      // Rows are matched where the JW_Android group field equals the report's 相关机号. Android rows
      // without a matching report row keep NULL report columns.
      lSubSql.Append($" ON {JW_Android.TableName}.{JW_Android.Field.JW_Group} = 相关报表2.相关机号 ");

      // The caller's filter, sort and grouping apply to the outer query only, after the subquery
      // join.
      SqlUtil.WhereReloading(lSubSql,aWhere,lParameters);
      SqlUtil.SortReloading(lSubSql,aSorts);
      SqlUtil.GroupReloading(lSubSql,aGroups);
      //代码尾
      lSubSql.Append($" {Code_Tail}");

      // One command carries the combined SQL and the parameters from both levels.
      DbCommand lRetCmmd = new SQLiteCommand();
      lRetCmmd.Connection = aConn;
      lRetCmmd.CommandText = lSubSql.ToString();
      lRetCmmd.Parameters.AddRange(lParameters.ToArray());
      return lRetCmmd;

    }

    /// <summary> 联合查询,从表中读取数据</summary>
    /// <param name="aConn">数据库连接</param>
    /// <param name="aWhere">筛选条件</param>
    /// <param name="aSorts">排序规则</param>
    /// <param name="aGroups">分组</param>
    /// <returns>查询命令</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public DbCommand GetSelectUnionComm(DbConnection aConn,List<SqlWhere> aWhere,List<SqlSort> aSorts,List<SqlGroup> aGroups)
    {
      // This method takes no column argument, because its select list is fixed.
      List<SQLiteParameter> lParameters = new List<SQLiteParameter>();
      StringBuilder lSb = new StringBuilder();

      //代码头
      lSb.Append($" {Code_HeadMove}");
      // Selects a fixed set of JW_Android fields plus the plan content and the group name.
      lSb.Append($" {JW_Android.TableName}.{JW_Android.Field.Plan},");
      lSb.Append($" {JW_Android.TableName}.{JW_Android.Field.JW_Group},");
      // Only the first field in each of these lines carries the table prefix. The rest are
      // resolved by column name across the joined tables.
      lSb.Append($" {JW_Android.TableName}.{JW_Android.Field.Min}, {JW_Android.Field.Std}, {JW_Android.Field.Max},");
      lSb.Append($" {JW_Android.TableName}.{JW_Android.Field.AirPower}, {JW_Android.Field.Current},");
      lSb.Append($" {JW_Android.TableName}.{JW_Android.Field.ColorR}, {JW_Android.Field.ColorG}, {JW_Android.Field.ColorB},");
      lSb.Append($" {JW_Android.TableName}.{JW_Android.Field.DInput}, {JW_Android.Field.DOutput},");
      lSb.Append($" {JW_Android.TableName}.{JW_Android.Field.Optocoupler},");
      lSb.Append($" {JW_Plan.TableName}.{JW_Plan.Field.Content},");
      lSb.Append($" {JW_Group.TableName}.{JW_Group.Field.Name}");
      // The joins are the same as in GetSelectUnionCommand: JW_Android rows are kept even when the
      // plan or group is missing.
      lSb.Append($" FROM {JW_Android.TableName}");
      lSb.Append($" LEFT JOIN {JW_Plan.TableName} ");
      lSb.Append($"ON {JW_Android.TableName}.{JW_Android.Field.Plan} = {JW_Plan.TableName}.{JW_Plan.Field.ID} ");
      lSb.Append($" LEFT JOIN {JW_Group.TableName} ");
      lSb.Append($"ON {JW_Android.TableName}.{JW_Android.Field.JW_Group} = {JW_Group.TableName}.{JW_Group.Field.ID} ");
      // Filter, sort and grouping are appended in the same order as in the other methods, and the
      // filter parameters are collected into lParameters.
      SqlUtil.WhereReloading(lSb,aWhere,lParameters);
      SqlUtil.SortReloading(lSb,aSorts);
      SqlUtil.GroupReloading(lSb,aGroups);
      //代码尾
      lSb.Append($" {Code_Tail}");

      // Returns the command unexecuted, bound to the given connection and carrying the collected
      // parameters.
      DbCommand lRetCmmd = new SQLiteCommand();
      lRetCmmd.Connection = aConn;
      lRetCmmd.CommandText = lSb.ToString();
      lRetCmmd.Parameters.AddRange(lParameters.ToArray());
      return lRetCmmd;

    }

  }
}
