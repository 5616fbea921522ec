/*
 * Builds SQLite commands and query pieces for the custom report table named by
 * JW_CustomRpt.TableName. Each command builder returns a DbCommand bound to the caller's
 * connection and does not execute it. The filter, sort, group and column helpers pass this table's
 * name to base-class factories, and their results go back into the select, update and delete
 * builders. Insert and replace commands hold only placeholders, so the caller fills them with
 * SetParameter and a JW_CustomRpt model. A column-limited update pairs GetUpdateCommand with the
 * column-limited SetParameter using the same column list. The full-select builders join an entity
 * table to two grouped, date-filtered subqueries and collect every filter parameter in one shared
 * list.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Text;

using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.DalInterface.EditorDB;
using Editor.DalInterface.EditorReport;
using Editor.DalInterface;
using Editor.DalSQLite.Basic;
using Editor.DalSQLite.Manager;
using Pro.Common;
using Sql;
using JW_CustomRpt = Editor.Domain.EditorReport.JW_CustomRpt;

namespace Editor.DalSQLite.EditorDB
{
    // 自定义统计  
    public class DCustomRpt : DBasic, ICustomRpt
    {
        /// <summary>
        /// Holds the custom report table name used by GetMax and by the filter, sort, group and
        /// column helpers. The command builders read JW_CustomRpt.TableName directly, so both refer
        /// to the same table.
        /// </summary>
        private readonly string mTableName;

        public DCustomRpt()
        {
            mTableName = JW_CustomRpt.TableName;
        }

        #region GetXXXXCommand
        /// <summary>
        /// Deletes every row that matches aWhere. SqlClauseBuilder.AppendWhere writes the condition
        /// text and adds its values to lParams in the same call, so the parameter names in the text
        /// and in the attached list agree.
        /// </summary>
        public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            var lSql = new StringBuilder();
            var lParams = new List<SQLiteParameter>();

            lSql.Append("DELETE FROM " + JW_CustomRpt.TableName + " ");
            SqlClauseBuilder.AppendWhere(lSql, aWhere, lParams);
            lSql.Append(";");

            // The SQLite command is handled through its DbCommand base type to match the return
            // type. Nothing is executed here.
            var lComm = new SQLiteCommand() as DbCommand;
            lComm.Connection = aConn;
            lComm.CommandText = lSql.ToString();
            lComm.Parameters.AddRange(lParams.ToArray());
            return lComm;
        }

        /// <summary>
        /// Filters on the KeywordID column. aUuid is bound as the KeywordID parameter, so this
        /// removes every row whose KeywordID equals aUuid.
        /// </summary>
        public DbCommand GetDeleteCommand(DbConnection aConn, long aUuid)
        {
            var lSql = new StringBuilder();
            var lParams = new List<SQLiteParameter>();

            lSql.Append("DELETE FROM " + JW_CustomRpt.TableName + " ");
            lSql.Append("WHERE ");
            lSql.Append("[KeywordID]=@KeywordID;");
            lParams.Add(new SQLiteParameter() { ParameterName = "KeywordID", Value = aUuid });

            var lComm = new SQLiteCommand() as DbCommand;
            lComm.Connection = aConn;
            lComm.CommandText = lSql.ToString();
            lComm.Parameters.AddRange(lParams.ToArray());
            return lComm;
        }

        /// <summary>
        /// Lists twenty columns, each with a matching @ placeholder in the same order, but adds no
        /// parameters. The caller must bind all twenty with SetParameter(aComm, aData) before
        /// executing.
        /// </summary>
        public DbCommand GetInsertCommand(DbConnection aConn)
        {
            var lSql = new StringBuilder();

            lSql.Append("INSERT INTO " + JW_CustomRpt.TableName + "(");
            lSql.Append("[KeywordID],");
            lSql.Append("[PlanID],");
            lSql.Append("[GroupID],");
            lSql.Append("[IdeaID],");
            lSql.Append("[QueryWord],");
            lSql.Append("[ReportDate],");
            lSql.Append("[DeviceType],");
            lSql.Append("[UsefulConversation],");
            lSql.Append("[SumConversation],");
            lSql.Append("[UsefulCustomer],");
            lSql.Append("[SumCustomer],");
            lSql.Append("[Message],");
            lSql.Append("[SumMessage],");
            lSql.Append("[Reserved1],");
            lSql.Append("[Reserved2],");
            lSql.Append("[Reserved3],");
            lSql.Append("[Reserved4],");
            lSql.Append("[Reserved5],");
            lSql.Append("[Reserved6],");
            lSql.Append("[LastUpdateTime])");
            lSql.Append("VALUES (");
            lSql.Append("@KeywordID,");
            lSql.Append("@PlanID,");
            lSql.Append("@GroupID,");
            lSql.Append("@IdeaID,");
            lSql.Append("@QueryWord,");
            lSql.Append("@ReportDate,");
            lSql.Append("@DeviceType,");
            lSql.Append("@UsefulConversation,");
            lSql.Append("@SumConversation,");
            lSql.Append("@UsefulCustomer,");
            lSql.Append("@SumCustomer,");
            lSql.Append("@Message,");
            lSql.Append("@SumMessage,");
            lSql.Append("@Reserved1,");
            lSql.Append("@Reserved2,");
            lSql.Append("@Reserved3,");
            lSql.Append("@Reserved4,");
            lSql.Append("@Reserved5,");
            lSql.Append("@Reserved6,");
            lSql.Append("@LastUpdateTime);");

            var lComm = new SQLiteCommand() as DbCommand;
            lComm.Connection = aConn;
            lComm.CommandText = lSql.ToString();
            return lComm;
        }

        /// <summary>
        /// Uses the same column and placeholder list as the insert command. SQLite's REPLACE first
        /// deletes any existing row that conflicts with the new one on a unique or primary key
        /// constraint and then inserts, so saving the same key again overwrites the row instead of
        /// failing. Parameters are bound through SetParameter in the same way.
        /// </summary>
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            var lSql = new StringBuilder();

            lSql.Append("REPLACE INTO " + JW_CustomRpt.TableName + "(");
            lSql.Append("[KeywordID],");
            lSql.Append("[PlanID],");
            lSql.Append("[GroupID],");
            lSql.Append("[IdeaID],");
            lSql.Append("[QueryWord],");
            lSql.Append("[ReportDate],");
            lSql.Append("[DeviceType],");
            lSql.Append("[UsefulConversation],");
            lSql.Append("[SumConversation],");
            lSql.Append("[UsefulCustomer],");
            lSql.Append("[SumCustomer],");
            lSql.Append("[Message],");
            lSql.Append("[SumMessage],");
            lSql.Append("[Reserved1],");
            lSql.Append("[Reserved2],");
            lSql.Append("[Reserved3],");
            lSql.Append("[Reserved4],");
            lSql.Append("[Reserved5],");
            lSql.Append("[Reserved6],");
            lSql.Append("[LastUpdateTime])");
            lSql.Append("VALUES (");
            lSql.Append("@KeywordID,");
            lSql.Append("@PlanID,");
            lSql.Append("@GroupID,");
            lSql.Append("@IdeaID,");
            lSql.Append("@QueryWord,");
            lSql.Append("@ReportDate,");
            lSql.Append("@DeviceType,");
            lSql.Append("@UsefulConversation,");
            lSql.Append("@SumConversation,");
            lSql.Append("@UsefulCustomer,");
            lSql.Append("@SumCustomer,");
            lSql.Append("@Message,");
            lSql.Append("@SumMessage,");
            lSql.Append("@Reserved1,");
            lSql.Append("@Reserved2,");
            lSql.Append("@Reserved3,");
            lSql.Append("@Reserved4,");
            lSql.Append("@Reserved5,");
            lSql.Append("@Reserved6,");
            lSql.Append("@LastUpdateTime);");

            var lComm = new SQLiteCommand() as DbCommand;
            lComm.Connection = aConn;
            lComm.CommandText = lSql.ToString();
            return lComm;
        }

        /// <summary>
        /// With no columns given, this selects every column of this table. Otherwise each SqlColumn
        /// is written as TableName.ColumnName, or as the bare ColumnName when it has no table name,
        /// separated by commas. For example (TableName "T", ColumnName "A") and (ColumnName "B")
        /// give "SELECT T.A,B FROM ...". GetColumns returns null for an empty name list, which
        /// takes the first branch.
        /// </summary>
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            var lSql = new StringBuilder();
            var lParams = new List<SQLiteParameter>();

            lSql.Append("SELECT ");
            if (aColumns == null || aColumns.Length == 0)
            {
                lSql.Append(JW_CustomRpt.TableName + ".* ");
            }
            else
            {
                foreach (var item in aColumns)
                {
                    if (string.IsNullOrEmpty(item.TableName))
                    {
                        lSql.Append(item.ColumnName + ",");
                    }
                    else { lSql.Append(item.TableName + "." + item.ColumnName + ","); }
                }
                // Drops the comma written after the last column. This branch runs only with at
                // least one column, so there is always a comma to remove.
                lSql.Remove(lSql.Length - 1, 1);
            }
            lSql.Append(" FROM " + JW_CustomRpt.TableName + " ");
            // Clauses are appended in SQL order: WHERE, then GROUP BY, then ORDER BY. Only the
            // WHERE values go into lParams, which become the command's parameters.
            SqlClauseBuilder.AppendWhere(lSql, aWhere, lParams);
            SqlClauseBuilder.AppendGroupBy(lSql, aGroups);
            SqlClauseBuilder.AppendOrderBy(lSql, aSorts);
            lSql.Append(";");

            var lComm = new SQLiteCommand() as DbCommand;
            lComm.Connection = aConn;
            lComm.CommandText = lSql.ToString();
            lComm.Parameters.AddRange(lParams.ToArray());
            return lComm;
        }

        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {
            // With no columns there is nothing to set, so the method returns a command whose text
            // is only ";". aConn is cast to SQLiteConnection here, so any other connection type
            // throws InvalidCastException.
            if (aColumns == null || aColumns.Length == 0) { return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = ";" }; }

            var lSql = new StringBuilder();
            var lParams = new List<SQLiteParameter>();

            lSql.Append("UPDATE " + JW_CustomRpt.TableName + " SET ");
            foreach (var item in aColumns)
            {
                lSql.Append(item + "=@" + item + ",");
            }
            // Removes the comma after the last assignment. The early return guarantees there is at
            // least one assignment.
            lSql.Remove(lSql.Length - 1, 1);
            SqlClauseBuilder.AppendWhere(lSql, aWhere, lParams);
            lSql.Append(";");

            var lComm = new SQLiteCommand() as DbCommand;
            lComm.Connection = aConn;
            lComm.CommandText = lSql.ToString();
            lComm.Parameters.AddRange(lParams.ToArray());
            return lComm;
        }

        /// <summary>
        /// Works like the condition-based update, but the row filter is fixed to KeywordID equal to
        /// aUuid, and that parameter is bound here. The SET values still come from the
        /// column-limited SetParameter.
        /// </summary>
        public DbCommand GetUpdateCommand(DbConnection aConn, Int64 aUuid, params string[] aColumns)
        {
            if (aColumns == null || aColumns.Length == 0) { return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = ";" }; }

            var lSql = new StringBuilder();
            var lParams = new List<SQLiteParameter>();

            lSql.Append("UPDATE " + JW_CustomRpt.TableName + " SET ");
            foreach (var item in aColumns)
            {
                lSql.Append(item + "=@" + item + ",");
            }
            lSql.Remove(lSql.Length - 1, 1);
            lSql.Append(" WHERE ");
            lSql.Append("[KeywordID]=@KeywordID;");
            lParams.Add(new SQLiteParameter() { ParameterName = "KeywordID", Value = aUuid });

            var lComm = new SQLiteCommand() as DbCommand;
            lComm.Connection = aConn;
            lComm.CommandText = lSql.ToString();
            lComm.Parameters.AddRange(lParams.ToArray());
            return lComm;
        }
        #endregion

        #region 获取参数结果
        /// <summary>
        /// Puts aColumn into the statement text as Max(column) over this table. The single scalar
        /// result comes from the base class's ExecuteScalar on aConn and is converted with
        /// MyConvert.ToLong.
        /// </summary>
        public Int64 GetMax(DbConnection aConn, string aColumn)
        {
            string sql = string.Format("SELECT Max({0}) FROM {1}", aColumn, mTableName);
            return MyConvert.ToLong(ExecuteScalar(aConn, sql));
        }

        /// <summary>
        /// Each helper in this region passes this table's name, a search sign and the value to the
        /// base GetWhere, with false and an empty tag as the last two arguments. The resulting
        /// SqlWhere carries this table's name and can be given to the command builders' WHERE
        /// handling.
        /// </summary>
        public SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, Object aValue)
        {
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.Equal, aValue, false, "");
        }

        public SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign, string aColumnName, Object aValue)
        {
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.UnEqual, aValue, false, "");
        }

        /// <summary>
        /// Packs the two bounds into a two-element array in left, right order. The string, int,
        /// double and DateTime overloads do the same with their own element type.
        /// </summary>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, Int64 aLeft, Int64 aRight)
        {
            var lValue = new Int64[] { aLeft, aRight };
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, lValue, false, "");
        }

        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, string aLeft, string aRight)
        {
            var lValue = new string[] { aLeft, aRight };
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, lValue, false, "");
        }

        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, int aLeft, int aRight)
        {
            var lValue = new int[] { aLeft, aRight };
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, lValue, false, "");
        }

        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, double aLeft, double aRight)
        {
            var lValue = new double[] { aLeft, aRight };
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, lValue, false, "");
        }

        /// <summary>
        /// Formats the lower bound with FormatDate and the upper bound with FormatDateTime and
        /// passes both as strings. GetSelectFullCommand uses this overload for the custom report
        /// date range.
        /// </summary>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, DateTime aLeft, DateTime aRight)
        {
            var lValue = new string[] { SqlClauseBuilder.FormatDate(aLeft), SqlClauseBuilder.FormatDateTime(aRight) };
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, lValue, false, "");
        }

        /// <summary>
        /// Copies the list to an array before passing it on, so later changes to the list do not
        /// reach the SqlWhere. A null list throws NullReferenceException at ToArray.
        /// </summary>
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<Int64> aValue)
        {
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
        }

        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<Int64> aValue)
        {
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
        }

        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
        }

        /// <summary>
        /// This overload, GetWhereCustom and GetWhereNotExists pass no value and give the caller's
        /// aTag to GetWhere instead. GetWhereCustom also passes an empty column name.
        /// </summary>
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
        {
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, null, false, aTag);
        }

        public SqlWhere GetWhereCustom(ESqlConnectionSign aConnectionSign, string aTag)
        {
            return GetWhere(mTableName, "", aConnectionSign, ESqlSearchSign.Custom, null, false, aTag);
        }

        /// <summary>
        /// Trims the search text and wraps it in % on both sides, so " abc " becomes "%abc%" and
        /// matches any value that contains abc. A null aValue throws NullReferenceException at
        /// Trim. GetWhereNotLike builds the same pattern.
        /// </summary>
        public SqlWhere GetWhereLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {
            var lValue = "%" + aValue.Trim() + "%";
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.Like, lValue, false, "");
        }

        public SqlWhere GetWhereNotExists(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
        {
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotExists, null, false, aTag);
        }

        public SqlWhere GetWhereNotLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {
            var lValue = "%" + aValue.Trim() + "%";
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotLike, lValue, false, "");
        }

        /// <summary>
        /// The sort, group and column helpers also delegate to base factories, passing this table's
        /// name.
        /// </summary>
        public SqlSort GetSort(string aColumnName, ESqlOrder aOrder)
        {
            return GetSort(mTableName, aColumnName, aOrder);
        }

        public SqlGroup GetGroup(string aColumnName)
        {
            return GetGroup(mTableName, aColumnName);

        }

        /// <summary>
        /// Returns null rather than an empty array when no names are given, and GetSelectCommand
        /// treats null as "select every column". Otherwise it returns one SqlColumn per name, in
        /// the given order.
        /// </summary>
        public SqlColumn[] GetColumns(params string[] aColumnName)
        {
            if (aColumnName == null || aColumnName.Length == 0) { return null; }

            var lResult = new List<SqlColumn>();
            foreach (var item in aColumnName)
            {
                var lColumn = GetColumn(mTableName, item);
                lResult.Add(lColumn);
            }
            return lResult.ToArray();
        }
        #endregion

        #region 设置参数
        /// <summary>
        /// Binds all twenty values that the insert and replace commands expect, each read through
        /// the model's SqlGet accessor for that column. The parameter names match the placeholders
        /// without the @ sign.
        /// </summary>
        public void SetParameter(DbCommand aComm, JW_CustomRpt aData)
        {
            base.SetParameter(aComm, "KeywordID", aData.SqlGetKeywordID());
            base.SetParameter(aComm, "PlanID", aData.SqlGetPlanID());
            base.SetParameter(aComm, "GroupID", aData.SqlGetGroupID());
            base.SetParameter(aComm, "IdeaID", aData.SqlGetIdeaID());
            base.SetParameter(aComm, "QueryWord", aData.SqlGetQueryWord());
            base.SetParameter(aComm, "ReportDate", aData.SqlGetReportDate());
            base.SetParameter(aComm, "DeviceType", aData.SqlGetDeviceType());
            base.SetParameter(aComm, "UsefulConversation", aData.SqlGetUsefulConversation());
            base.SetParameter(aComm, "SumConversation", aData.SqlGetSumConversation());
            base.SetParameter(aComm, "UsefulCustomer", aData.SqlGetUsefulCustomer());
            base.SetParameter(aComm, "SumCustomer", aData.SqlGetSumCustomer());
            base.SetParameter(aComm, "Message", aData.SqlGetMessage());
            base.SetParameter(aComm, "SumMessage", aData.SqlGetSumMessage());
            base.SetParameter(aComm, "Reserved1", aData.SqlGetReserved1());
            base.SetParameter(aComm, "Reserved2", aData.SqlGetReserved2());
            base.SetParameter(aComm, "Reserved3", aData.SqlGetReserved3());
            base.SetParameter(aComm, "Reserved4", aData.SqlGetReserved4());
            base.SetParameter(aComm, "Reserved5", aData.SqlGetReserved5());
            base.SetParameter(aComm, "Reserved6", aData.SqlGetReserved6());
            base.SetParameter(aComm, "LastUpdateTime", aData.SqlGetLastUpdateTime());
        }

        /// <summary>
        /// Binds only the columns named in aColumns and is meant for update commands built with the
        /// same list. The switch matches names exactly and is case-sensitive, so an unknown or
        /// differently cased name is skipped silently and its placeholder stays unbound. A null
        /// aColumns throws at the foreach.
        /// </summary>
        public new void SetParameter(DbCommand aComm, JW_CustomRpt aModel, params string[] aColumns)
        {
            foreach (var item in aColumns)
            {
                switch (item)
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
                    case "UsefulConversation":
                        base.SetParameter(aComm, "UsefulConversation", aModel.SqlGetUsefulConversation());
                        break;
                    case "SumConversation":
                        base.SetParameter(aComm, "SumConversation", aModel.SqlGetSumConversation());
                        break;
                    case "UsefulCustomer":
                        base.SetParameter(aComm, "UsefulCustomer", aModel.SqlGetUsefulCustomer());
                        break;
                    case "SumCustomer":
                        base.SetParameter(aComm, "SumCustomer", aModel.SqlGetSumCustomer());
                        break;
                    case "Message":
                        base.SetParameter(aComm, "Message", aModel.SqlGetMessage());
                        break;
                    case "SumMessage":
                        base.SetParameter(aComm, "SumMessage", aModel.SqlGetSumMessage());
                        break;
                    case "Reserved1":
                        base.SetParameter(aComm, "Reserved1", aModel.SqlGetReserved1());
                        break;
                    case "Reserved2":
                        base.SetParameter(aComm, "Reserved2", aModel.SqlGetReserved2());
                        break;
                    case "Reserved3":
                        base.SetParameter(aComm, "Reserved3", aModel.SqlGetReserved3());
                        break;
                    case "Reserved4":
                        base.SetParameter(aComm, "Reserved4", aModel.SqlGetReserved4());
                        break;
                    case "Reserved5":
                        base.SetParameter(aComm, "Reserved5", aModel.SqlGetReserved5());
                        break;
                    case "Reserved6":
                        base.SetParameter(aComm, "Reserved6", aModel.SqlGetReserved6());
                        break;
                    case "LastUpdateTime":
                        base.SetParameter(aComm, "LastUpdateTime", aModel.SqlGetLastUpdateTime());
                        break;
                }
            }
        }
        #endregion

        /// <summary>
        /// Each of the four public full-select builders creates the report DAL for its level. It
        /// passes that report table's name, that DAL's GetWhereEqual and GetWhereBetweenAnd as
        /// delegates, the id column used to select and group the custom report rows, the entity
        /// table, and an empty join tail. Here the group report rows are grouped per GroupID and
        /// joined to JW_Group.
        /// </summary>
        public DbCommand GetGroupSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            IGroupRpt lRpt = new DGroupRpt();
            return GetSelectFullCommand(aConn, aStartDate, aEndDate, aWhere, aSorts,
                JW_GroupRpt.TableName, lRpt.GetWhereEqual, lRpt.GetWhereBetweenAnd,
                "GroupID", JW_Group.TableName, "");
        }

        /// <summary>
        /// Plan level: report rows come from JW_PlanRpt, custom rows are grouped by PlanID, and the
        /// outer table is JW_Plan.
        /// </summary>
        public DbCommand GetPlanSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            IPlanRpt lRpt = new DPlanRpt();
            return GetSelectFullCommand(aConn, aStartDate, aEndDate, aWhere, aSorts,
                JW_PlanRpt.TableName, lRpt.GetWhereEqual, lRpt.GetWhereBetweenAnd,
                "PlanID", JW_Plan.TableName, "");
        }

        /// <summary>
        /// Keyword level: report rows come from JW_KeywordRpt, custom rows are grouped by
        /// KeywordID, and the outer table is JW_Keyword.
        /// </summary>
        public DbCommand GetKeywordSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            IKeywordRpt lRpt = new DKeywordRpt();
            return GetSelectFullCommand(aConn, aStartDate, aEndDate, aWhere, aSorts,
                JW_KeywordRpt.TableName, lRpt.GetWhereEqual, lRpt.GetWhereBetweenAnd,
                "KeywordID", JW_Keyword.TableName, "");
        }

        /// <summary>
        /// Idea level: report rows come from JW_IdeaRpt, custom rows are grouped by IdeaID, and the
        /// outer table is JW_Idea.
        /// </summary>
        public DbCommand GetIdeaSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            IIdeaRpt lRpt = new DIdeaRpt();
            return GetSelectFullCommand(aConn, aStartDate, aEndDate, aWhere, aSorts,
                JW_IdeaRpt.TableName, lRpt.GetWhereEqual, lRpt.GetWhereBetweenAnd,
                "IdeaID", JW_Idea.TableName, "");
        }

        /// <summary>
        /// Builds one query from three parts that all write into the shared lParams. The first is a
        /// report subquery filtered by date and grouped. The second is a custom report subquery
        /// filtered by date and grouped by aCustomIdColumn. The third is an outer select on
        /// aTableName that joins both and applies the caller's filters, grouping and sorting. The
        /// date branch can move aEndDate back one day, and the custom subquery, built afterwards,
        /// sees that changed value.
        /// </summary>
        private DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<SqlWhere> aWhere, List<SqlSort> aSorts,
            string aRptTableName,
            Func<ESqlConnectionSign, string, object, SqlWhere> aRptWhereEqual,
            Func<ESqlConnectionSign, string, DateTime, DateTime, SqlWhere> aRptWhereBetweenAnd,
            string aCustomIdColumn, string aTableName, string aJoinTail)
        {
            // These string pieces are concatenated around table names and subqueries in several
            // parts. Changing one changes every part that uses it; for example lFromPrefix appears
            // in all three parts and lIdColumn in both the report and outer parts.
            string lIdColumn = "";
            string lSumPrefix = "";
            string lFromPrefix = "";
            string lFromSuffix = "";
            string lJoinPrefix = "";
            string lOnPrefix = "";

            var lParams = new List<SQLiteParameter>();

            // 报表：佣金与消费
            var lRptSql = new StringBuilder();
            lRptSql.Append("SELECT ");
            string lCommissionSql = lSumPrefix + aRptTableName + "";
            string lConsumpitionSql = lSumPrefix + aRptTableName + "";
            lRptSql.Append(lCommissionSql + " as Commission");
            lRptSql.Append(",");
            lRptSql.Append(lConsumpitionSql + " as Consumption");
            lRptSql.Append(",");
            lRptSql.Append(lIdColumn);
            lRptSql.Append(" ");
            lRptSql.Append(lFromPrefix + aRptTableName + lFromSuffix);

            var lRptWheres = new List<SqlWhere>();
            // Dates are compared with ToShortDateString against DateTime.Now, so only the local
            // calendar day counts, written in the current culture's format. When the range starts
            // today, the report part gets a single equality condition on ReportDate from the
            // report DAL, and aEndDate is left as given.
            if (aStartDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                lRptWheres.Add(aRptWhereEqual(ESqlConnectionSign.And, "ReportDate", ""));
            }
            else if (aEndDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                // When the range ends today but starts earlier, the report filter is an equality
                // condition joined by OR to a range from aStartDate to the day before aEndDate.
                // For example, a start three days ago and an end today give equality OR (three
                // days ago to yesterday).
                lRptWheres.Add(aRptWhereEqual(ESqlConnectionSign.And, "ReportDate", ""));
                // This reassignment lasts beyond the branch: the custom report range below also
                // ends the day before. In the example above, the custom part covers three days ago
                // to yesterday.
                aEndDate = aEndDate.AddDays(-1);
                lRptWheres.Add(aRptWhereBetweenAnd(ESqlConnectionSign.OR, "ReportDate", aStartDate, aEndDate));
            }
            else
            {
                // A range that does not end today and does not start today uses a plain range
                // condition from start to end.
                lRptWheres.Add(aRptWhereBetweenAnd(ESqlConnectionSign.And, "ReportDate", aStartDate, aEndDate));
            }
            var lRptGroups = new List<SqlGroup>();
            lRptGroups.Add(new SqlGroup() { ColumnName = lIdColumn, TableName = aRptTableName });
            // WHERE must come before GROUP BY in the text. The report date values become the first
            // entries in lParams.
            SqlClauseBuilder.AppendWhere(lRptSql, lRptWheres, lParams);
            SqlClauseBuilder.AppendGroupBy(lRptSql, lRptGroups);

            // 自定义统计
            var lCustomSql = new StringBuilder();
            lCustomSql.Append("SELECT ");
            // Nine column pieces and nine aliases are paired by index. Each pair is emitted with
            // the shared prefix and the custom table name and followed by a comma, so the id
            // column appended next closes the list without a trailing comma.
            string[] lCustomSumColumns = { "", "", "", "", "", "", "", "", "" };
            string[] lCustomSumAliases = { "", "", "", "", "", "", "", "", "" };
            for (int i = 0; i < lCustomSumColumns.Length; i++)
            {
                lCustomSql.Append(lSumPrefix + JW_CustomRpt.TableName + lCustomSumColumns[i] + lCustomSumAliases[i]);
                lCustomSql.Append(",");
            }
            lCustomSql.Append(aCustomIdColumn);
            lCustomSql.Append(" ");
            lCustomSql.Append(lFromPrefix + JW_CustomRpt.TableName + lFromSuffix);

            var lCustomWheres = new List<SqlWhere>();
            // Uses this class's own DateTime range helper, so the lower bound is formatted as a
            // date and the upper bound as a date and time. aEndDate may already have been moved
            // back one day.
            lCustomWheres.Add(GetWhereBetweenAnd(ESqlConnectionSign.And, "ReportDate", aStartDate, aEndDate));
            var lCustomGroups = new List<SqlGroup>();
            // Grouping on aCustomIdColumn of the custom table gives one row per distinct id value
            // for the outer join.
            lCustomGroups.Add(new SqlGroup() { ColumnName = aCustomIdColumn, TableName = JW_CustomRpt.TableName });
            // The custom subquery's date values are added to lParams after the report values.
            SqlClauseBuilder.AppendWhere(lCustomSql, lCustomWheres, lParams);
            SqlClauseBuilder.AppendGroupBy(lCustomSql, lCustomGroups);

            var lSql = new StringBuilder();
            lSql.Append("");
            lSql.Append("" + aTableName + "");
            // Fourteen entries follow the entity table piece in the select list, each preceded by
            // a comma.
            string[] lColumns = { "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
            foreach (var item in lColumns)
            {
                lSql.Append(",");
                lSql.Append(item);
            }
            lSql.Append(" ");
            // The outer FROM names aTableName. The report subquery and then the custom subquery
            // are spliced in as text after lJoinPrefix, each followed by its lOnPrefix condition,
            // and the second condition ends with aJoinTail.
            lSql.Append(lFromPrefix + aTableName + lFromSuffix);
            lSql.Append(lJoinPrefix + lRptSql.ToString() + "");
            lSql.Append(lOnPrefix + aTableName + "");
            lSql.Append(lJoinPrefix + lCustomSql.ToString() + "");
            lSql.Append(lOnPrefix + aTableName + aJoinTail);
            // The caller's filters are appended last, so their parameters follow both subqueries'
            // parameters in lParams. Grouping uses lIdColumn of aTableName, and the caller's sorts
            // come after it.
            SqlClauseBuilder.AppendWhere(lSql, aWhere, lParams);
            var lGroups = new List<SqlGroup>();
            lGroups.Add(new SqlGroup() { ColumnName = lIdColumn, TableName = aTableName });
            SqlClauseBuilder.AppendGroupBy(lSql, lGroups);
            SqlClauseBuilder.AppendOrderBy(lSql, aSorts);
            lSql.Append(";");

            // Called once on the complete parameter list, after every WHERE has been appended. It
            // therefore sees the report, custom and caller parameters together before they are
            // attached to the command.
            DataReaderManager.ChangedParameter(lParams);

            var lComm = new SQLiteCommand() as DbCommand;
            lComm.Connection = aConn;
            lComm.CommandText = lSql.ToString();
            lComm.Parameters.AddRange(lParams.ToArray());
            return lComm;
        }
    }
}
