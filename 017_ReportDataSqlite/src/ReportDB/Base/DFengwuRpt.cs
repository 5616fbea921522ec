///==============================================================================
///   Report.DataSqlite/ReportDB/Base/DFengwuRpt.cs
///--
///   創 建 時 間： 2022-08-10
///   最後修改時間： 2022-08-10 (C#)
///   用　　　 途：  Report.DataSqlite/ReportDB/Base/DFengwuRpt.cs.
///--
///   @建立時間：2022-08-10
///   @表名：FengwuRpt
///   @說明：
///==============================================================================

using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Text;
using Pro.Common;
using Report.DataInterface.ReportDB.Basic;
using Report.DataSqlite.Base;
using Report.Model;
using Report.Model.Common;
using Report.Model.ReportDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using SqlClauseBuilders;
using log4net;

namespace Report.DataSqlite.ReportDB.Base
{
    /// <summary>
    /// 表名：FengwuRpt
    /// 說明：
    /// </summary>
    public class DFengwuRpt : DBasic, IFengwuRpt{ 
        private readonly string mTableName;

        /// <summary>
        /// 獲得刪除語句 (SqlCommand)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere) {

            // AppendWhereClause writes the condition text and, at the same time, adds a
            // SQLiteParameter to lParams for each where value. The parameters are attached only
            // after the text is complete, so the list must be built before the command is.
            var lSql = new StringBuilder();
            lSql.Append("DELETE FROM " + MFengwuRpt.TableName + "");
            var lParams = new List<SQLiteParameter>();
            SqlClauseBuilder.AppendWhereClause(lSql, aWhere, lParams);
            lSql.Append(";");

            var lCmd = new SQLiteCommand();
            lCmd.Connection = (SQLiteConnection) aConn;
            lCmd.CommandText = lSql.ToString();
            lCmd.Parameters.AddRange(lParams.ToArray());
            return lCmd;
        }
       /// <summary>
       /// 獲得刪除語句
       /// </summary>
       [MethodImpl(MethodImplOptions.NoInlining)]
       public DbCommand GetDeleteCommand(DbConnection aConn, long aUuid) {

             // Targets only rows whose uuid column equals aUuid. The SQL text uses @ plus the
             // column name, and the parameter is registered under the bare column name.
             var lSql = new StringBuilder();
             lSql.Append("DELETE FROM " + MFengwuRpt.TableName + "");
             var lParams = new List<SQLiteParameter>();
             lSql.Append(" WHERE " + MFengwuRpt.CLUUid + "=@" + MFengwuRpt.CLUUid);
             lSql.Append(";");

             lParams.Add(new SQLiteParameter() { ParameterName = MFengwuRpt.CLUUid, Value = aUuid});

             var lCmd = new SQLiteCommand();
             lCmd.Connection = (SQLiteConnection) aConn;
             lCmd.CommandText = lSql.ToString();
             lCmd.Parameters.AddRange(lParams.ToArray());
             return lCmd;
       }
       /// <summary>
       /// 獲得插入語句
       /// </summary>
       [MethodImpl(MethodImplOptions.NoInlining)]
       public DbCommand GetInsertCommand(DbConnection aConn) {

            // The column list and the placeholder list name the same fourteen columns in the same
            // order. Adding or removing a column means editing both lists here, the two lists in
            // GetReplaceCommand and both SetParameter overloads.
            var lSql = new StringBuilder();
            lSql.Append("INSERT INTO " + MFengwuRpt.TableName + " (");
            lSql.Append(MFengwuRpt.CLUUid);
            lSql.Append(",");
            lSql.Append(MFengwuRpt.CLUFengwuId);
            lSql.Append(",");
            lSql.Append(MFengwuRpt.CLUFengwuType);
            lSql.Append(",");
            lSql.Append(MFengwuRpt.CLUPlanId);
            lSql.Append(",");
            lSql.Append(MFengwuRpt.CLUPlanName);
            lSql.Append(",");
            lSql.Append(MFengwuRpt.CLUGroupId);
            lSql.Append(",");
            lSql.Append(MFengwuRpt.CLUGroupName);
            lSql.Append(",");
            lSql.Append(MFengwuRpt.CLURDate);
            lSql.Append(",");
            lSql.Append(MFengwuRpt.CLURType);
            lSql.Append(",");
            lSql.Append(MFengwuRpt.CLURCost);
            lSql.Append(",");
            lSql.Append(MFengwuRpt.CLURImpression);
            lSql.Append(",");
            lSql.Append(MFengwuRpt.CLURClick);
            lSql.Append(",");
            lSql.Append(MFengwuRpt.CLURCpc);
            lSql.Append(",");
            lSql.Append(MFengwuRpt.CLURCtr);
            lSql.Append(") VALUES (");
            lSql.Append("@" + MFengwuRpt.CLUUid);
            lSql.Append(",");
            lSql.Append("@" + MFengwuRpt.CLUFengwuId);
            lSql.Append(",");
            lSql.Append("@" + MFengwuRpt.CLUFengwuType);
            lSql.Append(",");
            lSql.Append("@" + MFengwuRpt.CLUPlanId);
            lSql.Append(",");
            lSql.Append("@" + MFengwuRpt.CLUPlanName);
            lSql.Append(",");
            lSql.Append("@" + MFengwuRpt.CLUGroupId);
            lSql.Append(",");
            lSql.Append("@" + MFengwuRpt.CLUGroupName);
            lSql.Append(",");
            lSql.Append("@" + MFengwuRpt.CLURDate);
            lSql.Append(",");
            lSql.Append("@" + MFengwuRpt.CLURType);
            lSql.Append(",");
            lSql.Append("@" + MFengwuRpt.CLURCost);
            lSql.Append(",");
            lSql.Append("@" + MFengwuRpt.CLURImpression);
            lSql.Append(",");
            lSql.Append("@" + MFengwuRpt.CLURClick);
            lSql.Append(",");
            lSql.Append("@" + MFengwuRpt.CLURCpc);
            lSql.Append(",");
            lSql.Append("@" + MFengwuRpt.CLURCtr);
            lSql.Append(")");
            lSql.Append(";");

             // The command is returned with only its text and connection and no parameters, so
             // SetParameter(aComm, aData) has to run on it before it is executed.
             var lCmd = new SQLiteCommand();
             lCmd.Connection = (SQLiteConnection) aConn;
             lCmd.CommandText = lSql.ToString();
             return lCmd;
       }
       /// <summary>
       /// 獲得插入語句
       /// </summary>
       [MethodImpl(MethodImplOptions.NoInlining)]
       public DbCommand GetReplaceCommand(DbConnection aConn) {

            // Writes the same fourteen columns and placeholders as GetInsertCommand. With REPLACE
            // INTO, SQLite first deletes any existing row that conflicts on a unique or primary
            // key and then inserts, so a conflicting row is overwritten instead of causing an
            // error.
            var lSql = new StringBuilder();
            lSql.Append("REPLACE INTO " + MFengwuRpt.TableName + " (");
            lSql.Append(MFengwuRpt.CLUUid);
            lSql.Append(",");
            lSql.Append(MFengwuRpt.CLUFengwuId);
            lSql.Append(",");
            lSql.Append(MFengwuRpt.CLUFengwuType);
            lSql.Append(",");
            lSql.Append(MFengwuRpt.CLUPlanId);
            lSql.Append(",");
            lSql.Append(MFengwuRpt.CLUPlanName);
            lSql.Append(",");
            lSql.Append(MFengwuRpt.CLUGroupId);
            lSql.Append(",");
            lSql.Append(MFengwuRpt.CLUGroupName);
            lSql.Append(",");
            lSql.Append(MFengwuRpt.CLURDate);
            lSql.Append(",");
            lSql.Append(MFengwuRpt.CLURType);
            lSql.Append(",");
            lSql.Append(MFengwuRpt.CLURCost);
            lSql.Append(",");
            lSql.Append(MFengwuRpt.CLURImpression);
            lSql.Append(",");
            lSql.Append(MFengwuRpt.CLURClick);
            lSql.Append(",");
            lSql.Append(MFengwuRpt.CLURCpc);
            lSql.Append(",");
            lSql.Append(MFengwuRpt.CLURCtr);
            lSql.Append(") VALUES (");
            lSql.Append("@" + MFengwuRpt.CLUUid);
            lSql.Append(",");
            lSql.Append("@" + MFengwuRpt.CLUFengwuId);
            lSql.Append(",");
            lSql.Append("@" + MFengwuRpt.CLUFengwuType);
            lSql.Append(",");
            lSql.Append("@" + MFengwuRpt.CLUPlanId);
            lSql.Append(",");
            lSql.Append("@" + MFengwuRpt.CLUPlanName);
            lSql.Append(",");
            lSql.Append("@" + MFengwuRpt.CLUGroupId);
            lSql.Append(",");
            lSql.Append("@" + MFengwuRpt.CLUGroupName);
            lSql.Append(",");
            lSql.Append("@" + MFengwuRpt.CLURDate);
            lSql.Append(",");
            lSql.Append("@" + MFengwuRpt.CLURType);
            lSql.Append(",");
            lSql.Append("@" + MFengwuRpt.CLURCost);
            lSql.Append(",");
            lSql.Append("@" + MFengwuRpt.CLURImpression);
            lSql.Append(",");
            lSql.Append("@" + MFengwuRpt.CLURClick);
            lSql.Append(",");
            lSql.Append("@" + MFengwuRpt.CLURCpc);
            lSql.Append(",");
            lSql.Append("@" + MFengwuRpt.CLURCtr);
            lSql.Append(")");
            lSql.Append(";");

             var lCmd = new SQLiteCommand();
             lCmd.Connection = (SQLiteConnection) aConn;
             lCmd.CommandText = lSql.ToString();
             return lCmd;
       }
       /// <summary>
       /// 查詢內容 (SqlCommand)
       /// </summary>
       [MethodImpl(MethodImplOptions.NoInlining)]
       public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns) {

            // When aColumns is null or empty, the query selects table.*. Otherwise each column is
            // written as table.column, or as the bare column name when its TableName is empty, and
            // every column is followed by a comma.
            var lSql = new StringBuilder();
            var lParams = new List<SQLiteParameter>();
            lSql.Append("SELECT ");
            if (aColumns == null || aColumns.Length == 0) {
                lSql.Append(MFengwuRpt.TableName + ".*");
            } else {
                foreach (var mColumn in aColumns) {
                    if (string.IsNullOrEmpty(mColumn.TableName)) {
                        lSql.Append(mColumn.ColumnName + ",");
                    } else {
                        lSql.Append(mColumn.TableName + "." + mColumn.ColumnName + ",");
                    }
                }
                // Removes the comma written after the last column. This is reached only when at
                // least one column was written, so the text always ends in that comma here;
                // columns a and b give "SELECT a,b," and then "SELECT a,b".
                lSql.Remove(lSql.Length - 1, 1);
            }

            lSql.Append(" FROM " + MFengwuRpt.TableName + "");
            // The clauses are appended in the order SQL requires: WHERE, then GROUP BY, then ORDER
            // BY. Only the where clause contributes parameters.
            SqlClauseBuilder.AppendWhereClause(lSql, aWhere, lParams);
            SqlClauseBuilder.AppendGroupByClause(lSql, aGroups);
            SqlClauseBuilder.AppendOrderByClause(lSql, aSorts);
            lSql.Append(";");

            var lCmd = new SQLiteCommand();
            lCmd.Connection = (SQLiteConnection) aConn;
            lCmd.CommandText = lSql.ToString();
            lCmd.Parameters.AddRange(lParams.ToArray());
            return lCmd;
        }
       /// <summary>
       /// 獲得修改語句 (SqlCommand)
       /// </summary>
       [MethodImpl(MethodImplOptions.NoInlining)]
       public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns) {
            // With no columns there is nothing to SET, so the returned command holds only ";" and
            // no UPDATE statement is built.
            if (aColumns == null || aColumns.Length == 0) {
                return new SQLiteCommand { Connection = (SQLiteConnection) aConn, CommandText = ";" };
            }

            var lSql = new StringBuilder();
            var lParams = new List<SQLiteParameter>();
            lSql.Append("UPDATE " + MFengwuRpt.TableName + " SET ");
            // Each column becomes name=@name, and only the where values are bound here. The SET
            // values are left for SetParameter(aComm, aModel, aColumns), called with the same
            // column names; columns a and b give "SET a=@a,b=@b," before the trailing comma is
            // removed.
            foreach (var mColumn in aColumns) {
                lSql.Append(mColumn + "=@" + mColumn + ",");
            }

            // Removes the comma after the last assignment. aColumns is known to be non-empty here,
            // so at least one comma is present.
            lSql.Remove(lSql.Length - 1, 1);
            SqlClauseBuilder.AppendWhereClause(lSql, aWhere, lParams);
            lSql.Append(";");

            var lCmd = new SQLiteCommand();
            lCmd.Connection = (SQLiteConnection) aConn;
            lCmd.CommandText = lSql.ToString();
            lCmd.Parameters.AddRange(lParams.ToArray());
            return lCmd;
        }
       /// <summary>
       /// 獲得修改語句
       /// </summary>
       [MethodImpl(MethodImplOptions.NoInlining)]
       public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns) {

             // Same early return as the where-list overload: an empty or null column list gives a
             // ";" command instead of an UPDATE.
             if (aColumns == null || aColumns.Length == 0) {
             	return new SQLiteCommand { Connection = (SQLiteConnection) aConn, CommandText = ";"  };
             }

             var lSql = new StringBuilder();
             var lParams = new List<SQLiteParameter>();
             lSql.Append("UPDATE " + MFengwuRpt.TableName + " SET ");
             foreach (var mColumn in aColumns) {
                 lSql.Append(mColumn + "=@" + mColumn + ",");
             }
             lSql.Remove(lSql.Length - 1, 1);
             // The row is picked by uuid alone. Its value is bound just below, while the SET
             // placeholders are left for SetParameter.
             lSql.Append(" WHERE " + MFengwuRpt.CLUUid + "=@" + MFengwuRpt.CLUUid);
             lSql.Append(";");

             lParams.Add(new SQLiteParameter() { ParameterName = MFengwuRpt.CLUUid, Value = aUuid});

             var lCmd = new SQLiteCommand();
             lCmd.Connection = (SQLiteConnection) aConn;
             lCmd.CommandText = lSql.ToString();
             lCmd.Parameters.AddRange(lParams.ToArray());
             return lCmd;
       }
       /// <summary>
       /// 获取字段值最大值
       /// </summary>
       [MethodImpl(MethodImplOptions.NoInlining)]
       public long GetMax(DbConnection aConn, string aColumn) {
             // IFNULL turns the NULL that MAX returns for an empty table, or for a column holding
             // only NULLs, into 0, so MyConvert.ToLong receives 0. The column and table names are
             // placed into the text directly, because SQLite cannot bind identifiers as
             // parameters.
             string mSql = string.Format("SELECT IFNULL(MAX({0}),0) FROM {1}", aColumn, mTableName);
             return MyConvert.ToLong(ExecuteScalar(aConn, mSql));
       }
       /// <summary>
       /// 得到where 表达式 相等
       /// </summary>
       [MethodImpl(MethodImplOptions.NoInlining)]
       public SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue){
             // Every where helper hands mTableName, the column, a search sign and the value to the
             // inherited GetWhere. aConnectionSign tells it how this condition joins the
             // conditions before it in the list.
             return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.Equal, aValue);
       }
       /// <summary>
       /// 得到where 表达式 不相等
       /// </summary>
       [MethodImpl(MethodImplOptions.NoInlining)]
       public SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue){
             return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.UnEqual, aValue);
       }
       /// <summary>
       /// 得到where 表达式 区间查找
       /// </summary>
       [MethodImpl(MethodImplOptions.NoInlining)]
       public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, long aLeft, long aRight) {
            // Both bounds go into a two-element array, lower bound first, which is passed as the
            // value of a BetweenAnd condition. The long, string, int and double overloads differ
            // only in the element type.
            var lParm = new long[2] { aLeft, aRight };
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, lParm);
       }
       /// <summary>
       /// 得到where 表达式 区间查找
       /// </summary>
       [MethodImpl(MethodImplOptions.NoInlining)]
       public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, string aLeft, string aRight) {
            var lParm = new string[2] { aLeft, aRight };
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, lParm);
       }
       /// <summary>
       /// 得到where 表达式 区间查找
       /// </summary>
       [MethodImpl(MethodImplOptions.NoInlining)]
       public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, int aLeft, int aRight) {
            var lParm = new int[2] { aLeft, aRight };
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, lParm);
       }
       /// <summary>
       /// 得到where 表达式 区间查找
       /// </summary>
       [MethodImpl(MethodImplOptions.NoInlining)]
       public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, double aLeft, double aRight) {
            var lParm = new double[2] { aLeft, aRight };
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, lParm);
       }
       /// <summary>
       /// 得到where 表达式 区间查找
       /// </summary>
       [MethodImpl(MethodImplOptions.NoInlining)]
       public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, DateTime aLeft, DateTime aRight) {
            // The DateTime bounds are turned into strings by SqlClauseBuilder before they are
            // packed, so the array passed on holds formatted text rather than DateTime values.
            var lParm = new string[2] { SqlClauseBuilder.FormatDateTimeValue(aLeft), SqlClauseBuilder.FormatDateValue(aRight) };
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, lParm);
       }
       /// <summary>
       /// 得到where 表达式 范围查找
       /// </summary>
       [MethodImpl(MethodImplOptions.NoInlining)]
       public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue){
             // The list is copied to an array for GetWhere. A null list throws here before any
             // condition is built, and an empty list passes an empty array on.
             return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray());
       }
       /// <summary>
       /// 得到where 表达式 范围查找
       /// </summary>
       [MethodImpl(MethodImplOptions.NoInlining)]
       public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue){
             return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray());
       }
       /// <summary>
       /// 得到where 表达式 范围查找
       /// </summary>
       [MethodImpl(MethodImplOptions.NoInlining)]
       public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue){
             return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray());
       }
       /// <summary>
       /// 得到where 表达式 范围非查找
       /// </summary>
       [MethodImpl(MethodImplOptions.NoInlining)]
       public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue){
             // Same shape as GetWhereContain with the NotContain sign. A null list throws on
             // ToArray.
             return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray());
       }
       /// <summary>
       /// 得到where 表达式 范围非查找
       /// </summary>
       [MethodImpl(MethodImplOptions.NoInlining)]
       public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue){
             return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray());
       }
       /// <summary>
       /// 得到where 表达式 范围非查找
       /// </summary>
       [MethodImpl(MethodImplOptions.NoInlining)]
       public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue){
             return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray());
       }
       /// <summary>
       /// 得到where 表达式 范围非查找
       /// </summary>
       [MethodImpl(MethodImplOptions.NoInlining)]
       public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag){
             // This overload passes no value array. It passes null as the value, false as the next
             // argument, and aTag as the text of the condition.
             return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, null, false, aTag);
       }
       /// <summary>
       /// 得到where 表达式 自定义
       /// </summary>
       [MethodImpl(MethodImplOptions.NoInlining)]
       public SqlWhere GetWhereCustom(ESqlConnectionSign aConnectionSign, string aTag){
             // The column name is empty, and the whole condition is carried by aTag under the
             // Custom sign.
             return GetWhere(mTableName, "", aConnectionSign, ESqlSearchSign.Custom, null, false, aTag);
       }
       /// <summary>
       /// 得到where 表达式 模糊查询
       /// </summary>
       [MethodImpl(MethodImplOptions.NoInlining)]
       public SqlWhere GetWhereLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue){
             // The value is trimmed and wrapped in % on both sides, so it matches anywhere in the
             // column: "  abc " becomes "%abc%". Any % or _ inside the value still act as LIKE
             // wildcards, and a null aValue throws on Trim.
             string lValue = "%" + aValue.Trim() + "%";
             return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.Like, lValue);
       }
       /// <summary>
       /// 得到where 表达式 检查是否存在
       /// </summary>
       [MethodImpl(MethodImplOptions.NoInlining)]
       public SqlWhere GetWhereNotExists(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag){
             // Like the tag overload of GetWhereNotContain, this passes null as the value and
             // hands aTag on as the condition text.
             return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotExists, null, false, aTag);
       }
       /// <summary>
       /// 得到where 表达式 模糊查询结束
       /// </summary>
       [MethodImpl(MethodImplOptions.NoInlining)]
       public SqlWhere GetWhereNotLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue){
             // Wrapped the same way as GetWhereLike, so rows whose column contains the trimmed
             // text anywhere are excluded. A null aValue throws on Trim.
             string lValue = "%" + aValue.Trim() + "%";
             return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotLike, lValue);
       }
       /// <summary>
       /// 得到排序
       /// </summary>
       [MethodImpl(MethodImplOptions.NoInlining)]
       public SqlSort GetSort(string aColumnName, ESqlOrder aOrder) {
         // Qualifies the sort column with this table's name through the inherited GetSort.
         return GetSort(mTableName, aColumnName, aOrder);
       }
       /// <summary>
       /// 得到分组
       /// </summary>
       [MethodImpl(MethodImplOptions.NoInlining)]
       public SqlGroup GetGroup(string aColumnName) {
         // Qualifies the group column with this table's name through the inherited GetGroup.
         return GetGroup(mTableName, aColumnName);
       }
       /// <summary>
       /// 得到 SQL 指定列
       /// </summary>
       [MethodImpl(MethodImplOptions.NoInlining)]
       public SqlColumn[] GetColumns(params string[] aColumnName) {
         // Returns null rather than an empty array when no names are given. GetSelectCommand and
         // GetSelectSingleCommand treat null and empty alike and select table.*.
         if (aColumnName == null || aColumnName.Length == 0) {
         	return null;
         }
         var lList = new List<SqlColumn>();
         foreach (string mName in aColumnName) {
             // Each name is paired with mTableName, so every returned column is table-qualified
             // and the select builders write it as table.column.
             SqlColumn lColumn = GetColumn(mTableName, mName);
             lList.Add(lColumn);
         }
         return lList.ToArray();
       }
       /// <summary>
       /// 设置参数
       /// </summary>
       [MethodImpl(MethodImplOptions.NoInlining)]
       public void SetParameter(DbCommand aComm, MFengwuRpt aData) {
             // Binds uuid and every report column, matching the REPLACE column
             // list.
             base.SetParameter(aComm, MFengwuRpt.CLUUid, aData.GetID());
             // This overload binds all fourteen names whatever the command text contains. That
             // suits commands from GetInsertCommand and GetReplaceCommand, while a partial UPDATE
             // uses the column overload below.
             base.SetParameter(aComm, MFengwuRpt.CLUFengwuId, aData.GetFengwuId());
             base.SetParameter(aComm, MFengwuRpt.CLUFengwuType, aData.GetFengwuType());
             base.SetParameter(aComm, MFengwuRpt.CLUPlanId, aData.GetPlanID());
             base.SetParameter(aComm, MFengwuRpt.CLUPlanName, aData.GetPlanName());
             base.SetParameter(aComm, MFengwuRpt.CLUGroupId, aData.GetGroupID());
             base.SetParameter(aComm, MFengwuRpt.CLUGroupName, aData.GetGroupName());
             base.SetParameter(aComm, MFengwuRpt.CLURDate, aData.GetRDate());
             base.SetParameter(aComm, MFengwuRpt.CLURType, aData.GetRType());
             base.SetParameter(aComm, MFengwuRpt.CLURCost, aData.GetRCost());
             base.SetParameter(aComm, MFengwuRpt.CLURImpression, aData.GetRImpression());
             base.SetParameter(aComm, MFengwuRpt.CLURClick, aData.GetRClick());
             base.SetParameter(aComm, MFengwuRpt.CLURCpc, aData.GetRCpc());
             base.SetParameter(aComm, MFengwuRpt.CLURCtr, aData.GetRCtr());
       }
       /// <summary>
       /// 设置参数
       /// </summary>
       [MethodImpl(MethodImplOptions.NoInlining)]
       public void SetParameter(DbCommand aComm, MFengwuRpt aModel, params string[] aColumns) {
             // Binds only the named columns, in the order given, so it pairs with GetUpdateCommand
             // called with the same aColumns. A name that matches none of the cases is skipped
             // without notice, and a null aColumns throws in the foreach.
             foreach (var lColumn in aColumns) {
                  switch (lColumn){
                  // These case labels compile only because the MFengwuRpt column names are
                  // constants. Each case binds the value from the model getter for that column.
                  case MFengwuRpt.CLUUid: base.SetParameter(aComm, MFengwuRpt.CLUUid, aModel.GetID()); break;
                  case MFengwuRpt.CLUFengwuId: base.SetParameter(aComm, MFengwuRpt.CLUFengwuId, aModel.GetFengwuId()); break;
                  case MFengwuRpt.CLUFengwuType: base.SetParameter(aComm, MFengwuRpt.CLUFengwuType, aModel.GetFengwuType()); break;
                  case MFengwuRpt.CLUPlanId: base.SetParameter(aComm, MFengwuRpt.CLUPlanId, aModel.GetPlanID()); break;
                  case MFengwuRpt.CLUPlanName: base.SetParameter(aComm, MFengwuRpt.CLUPlanName, aModel.GetPlanName()); break;
                  case MFengwuRpt.CLUGroupId: base.SetParameter(aComm, MFengwuRpt.CLUGroupId, aModel.GetGroupID()); break;
                  case MFengwuRpt.CLUGroupName: base.SetParameter(aComm, MFengwuRpt.CLUGroupName, aModel.GetGroupName()); break;
                  case MFengwuRpt.CLURDate: base.SetParameter(aComm, MFengwuRpt.CLURDate, aModel.GetRDate()); break;
                  case MFengwuRpt.CLURType: base.SetParameter(aComm, MFengwuRpt.CLURType, aModel.GetRType()); break;
                  case MFengwuRpt.CLURCost: base.SetParameter(aComm, MFengwuRpt.CLURCost, aModel.GetRCost()); break;
                  case MFengwuRpt.CLURImpression: base.SetParameter(aComm, MFengwuRpt.CLURImpression, aModel.GetRImpression()); break;
                  case MFengwuRpt.CLURClick: base.SetParameter(aComm, MFengwuRpt.CLURClick, aModel.GetRClick()); break;
                  case MFengwuRpt.CLURCpc: base.SetParameter(aComm, MFengwuRpt.CLURCpc, aModel.GetRCpc()); break;
                  case MFengwuRpt.CLURCtr: base.SetParameter(aComm, MFengwuRpt.CLURCtr, aModel.GetRCtr()); break;
                  }
             }
       }
       /// <summary>
       /// 獲得查詢語句 (SqlCommand)
       /// </summary>
       [MethodImpl(MethodImplOptions.NoInlining)]
       public DbCommand GetSelectSingleCommand(DbConnection aConn, BaseReportFileFilter fileFilter, List<long> IDs, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns) {
            // lParams receives only the parameters produced for the subquery's where clause. The
            // outer query adds group IDs as literal text, and the ORDER BY adds no parameters.
            var lParams = new List<SQLiteParameter>();

            // In SQLite, SUM over no rows is NULL, so IFNULL makes each total 0 when no rows
            // match. These expressions are reused inside the CTR and CPC columns below.
            var lClickSum = "IFNULL(SUM(" + MFengwuRpt.TableName + ".r_click), 0)";
            var lCostSum = "IFNULL(SUM(" + MFengwuRpt.TableName + ".r_cost), 0)";
            var lImpressionSum = "IFNULL(SUM(" + MFengwuRpt.TableName + ".r_impression), 0)";

            var sb_Select = new StringBuilder();
            sb_Select.Append("SELECT ");
            sb_Select.Append(lClickSum + " AS 'ECClick' ");
            sb_Select.Append(",");
            sb_Select.Append(lCostSum + " AS 'ECCost' ");
            sb_Select.Append(",");
            sb_Select.Append(lImpressionSum + " AS 'ECImpression' ");
            sb_Select.Append(",");
            // CTR is total clicks multiplied by MyTools.CtrMultiples and divided by total
            // impressions. When impressions total 0, SQLite returns NULL for the division instead
            // of raising an error.
            sb_Select.Append(lClickSum + " * " + MyTools.CtrMultiples.ToString() + " / " + lImpressionSum + " AS 'CTR'");
            sb_Select.Append(",");
            // CPC divides total cost by 100 and then by total clicks; for example, cost 1500 with
            // 5 clicks gives 1500 / 100 / 5 = 3. Zero clicks give NULL.
            sb_Select.Append(lCostSum + " / 100 / " + lClickSum + " AS 'CPC'");
            sb_Select.Append(",");
            // uuid is a bare column in an aggregate query, so SQLite takes it from one row of each
            // group. The outer join matches on it, so each result row is one table row that
            // carries its group's totals.
            sb_Select.Append(MFengwuRpt.CLUUid);
            sb_Select.Append("");
            sb_Select.Append(" FROM " + MFengwuRpt.TableName + "");

            var where = new List<SqlWhere>();

            // Totals are always computed per group id. A CreativeTypeReport splits them further by
            // fengwu type, and a single-day report also splits them by date, so with both options
            // on there is one total per group, type and day.
            var groupBy = new List<SqlGroup>();
            var group = new SqlGroup();
            group.ColumnName = MFengwuRpt.CLUGroupId;
            group.TableName = MFengwuRpt.TableName;
            groupBy.Add(group);
            if (fileFilter.ReportMold == ReportMold.CreativeTypeReport) {
                var subgroup = new SqlGroup();
                subgroup.ColumnName = MFengwuRpt.CLUFengwuType;
                subgroup.TableName = MFengwuRpt.TableName;
                groupBy.Add(subgroup);
            }
            if (fileFilter.IsSingleDay) {
                var subgroup = new SqlGroup();
                subgroup.ColumnName = MFengwuRpt.CLURDate;
                subgroup.TableName = MFengwuRpt.TableName;
                groupBy.Add(subgroup);                   
            }

            // A fresh DFengwuRpt is used only to build where conditions. Its constructor gives it
            // the same table name, so the conditions are qualified the same way.
            IFengwuRpt lWhere = new DFengwuRpt();
            // Dates are compared through ToShortDateString, so only the calendar day as formatted
            // by the current culture matters. If the start is today, a single equality of the date
            // column with the value "@by_d" is added, and EndDate and the range are not used.
            if (fileFilter.StartDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString())) {
                var lToday = lWhere.GetWhereEqual(ESqlConnectionSign.And, MFengwuRpt.CLURDate, "@by_d");
                where.Add(lToday);
            } else {
                var endDate = fileFilter.EndDate;
                // When the range ends today, the "@by_d" equality is added and the range's end
                // moves back one day, and both conditions are joined with OR. For example, a start
                // on the 1st and an end today on the 10th give the range 1st to 9th plus the
                // equality.
                if (fileFilter.EndDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString())) {
                    var lToday = lWhere.GetWhereEqual(ESqlConnectionSign.OR, MFengwuRpt.CLURDate, "@by_d");
                    where.Add(lToday);
                    endDate = DateTime.Now.AddDays(-1);
                }
                // The left bound is formatted as a date-time and the right bound as the end of its day. See
                // the DateTime overload of GetWhereBetweenAnd.
                var lRange = lWhere.GetWhereBetweenAnd(ESqlConnectionSign.OR, MFengwuRpt.CLURDate, fileFilter.StartDate, endDate);
                where.Add(lRange);
            }

            // A device condition is added only when a specific device is chosen. The enum's int
            // value is compared with the type column and joined with And.
            if (fileFilter.DeviceType != DeviceType.all) {
                var lDevice = lWhere.GetWhereEqual(ESqlConnectionSign.And, MFengwuRpt.CLURType, (int) fileFilter.DeviceType);
                where.Add(lDevice);
            }

            // The where and group clauses go into the subquery, so the date and device filters
            // shape the totals. The outer query is filtered only by IDs.
            SqlClauseBuilder.AppendWhereClause(sb_Select, where, lParams);
            SqlClauseBuilder.AppendGroupByClause(sb_Select, groupBy);

            var sb_Sql = new StringBuilder();
            sb_Sql.Append("SELECT ");
            // Every caller column is followed by a comma, because the fixed column list below
            // always follows; with no caller columns, table.* comes first.
            if (aColumns == null || aColumns.Length == 0) {
                sb_Sql.Append(" " + MFengwuRpt.TableName + ".*,");
            } else {
                foreach (var mColumn in aColumns) {
                    if (string.IsNullOrEmpty(mColumn.TableName)) {
                        sb_Sql.Append(mColumn.ColumnName + ",");
                    } else {
                        sb_Sql.Append(" " + mColumn.TableName + "." + mColumn.ColumnName + ",");
                    }
                }
            }

            // After the caller's columns come date, plan name, group name and fengwu type from the
            // joined table row, then the subquery totals under display aliases, then CTR and CPC.
            sb_Sql.Append(MFengwuRpt.CLURDate);
            sb_Sql.Append(",");
            sb_Sql.Append(MFengwuRpt.CLUPlanName);
            sb_Sql.Append(",");
            sb_Sql.Append(MFengwuRpt.CLUGroupName);
            sb_Sql.Append(",");
            sb_Sql.Append(MFengwuRpt.CLUFengwuType);
            sb_Sql.Append(",");
            sb_Sql.Append("ECCost AS '花费(V2.4)'");
            sb_Sql.Append(",");
            sb_Sql.Append("ECImpression AS '展现量(V2.4)'");
            sb_Sql.Append(",");
            sb_Sql.Append("ECClick AS '点击量(V2.4)'");
            sb_Sql.Append(",");
            sb_Sql.Append("CTR");
            sb_Sql.Append(",");
            sb_Sql.Append("CPC");
            sb_Sql.Append(" FROM " + MFengwuRpt.TableName + "");
            // The aggregate query becomes the derived table EC, and its cost, impression, click,
            // CTR and CPC columns are read through the aliases selected above.
            sb_Sql.Append(" INNER JOIN (" + sb_Select.ToString() + ") EC");
            sb_Sql.Append(" ON " + MFengwuRpt.TableName + "." + MFengwuRpt.CLUUid + "=EC." + MFengwuRpt.CLUUid);

            // IDs are written into the text as numbers, not as parameters; each is a long, so
            // ToString yields only digits and an optional minus sign. One ID gives "= 7", several
            // give "in (3,7,9)", and a null or empty list adds no filter.
            if (IDs != null && IDs.Count > 0) {
                if (IDs.Count == 1) {
                    sb_Sql.Append(" WHERE " + MFengwuRpt.CLUGroupId + "=" + IDs[0].ToString());
                } else {
                    String idsColumn = String.Empty;
                    // Joins the IDs with commas and puts none after the last one, so [3,7,9]
                    // becomes "3,7,9".
                    for (int i = 0; i < IDs.Count; i++) {
                        idsColumn += IDs[i].ToString();
                        if (i < IDs.Count - 1) {
                            idsColumn += ",";
                        }
                    }
                    sb_Sql.Append(" WHERE " + MFengwuRpt.CLUGroupId + " in (" + idsColumn + ")");
                }
            }

            // ORDER BY is appended after the outer WHERE, and unlike the other builders no closing
            // semicolon is written.
            SqlClauseBuilder.AppendOrderByClause(sb_Sql, aSorts);

            var lCmd = new SQLiteCommand();
            lCmd.Connection = (SQLiteConnection) aConn;
            lCmd.CommandText = sb_Sql.ToString();
            lCmd.Parameters.AddRange(lParams.ToArray());
            return lCmd;
        }
       /// <summary>
       /// 构造函数
       /// </summary>
       [MethodImpl(MethodImplOptions.NoInlining)]
       public DFengwuRpt() {
         // Sets the table name that every where, sort, group and column helper passes on. Those
         // helpers rely on an instance that was built through this constructor.
         mTableName = MFengwuRpt.TableName;
       }
    }
}
