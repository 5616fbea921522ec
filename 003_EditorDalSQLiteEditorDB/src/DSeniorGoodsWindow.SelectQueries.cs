/*
 * Builds SQLite select commands for senior goods window rows, each left-joined to its plan and
 * group so that plan and directory columns come back with the row. GetSelectUnionCommand returns
 * just that joined row set. GetSelectFullCommand first builds an aggregate query over the report
 * table, grouped by window ID and limited to a date range. It then left-joins that query as the
 * subquery multashTab, so each window row also carries its summed counts. The base class helpers
 * render caller conditions, grouping and sorting, and also fill the parameter list handed to the
 * command.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DSeniorGoodsWindow : DBasic, ISeniorGoodsWindow
    {
        /// <summary>
        /// Builds the joined select, with the caller's columns first, or every window column when
        /// none are given, and returns a command bound to aConn that carries the parameters from
        /// aWhere.
        /// </summary>
        public DbCommand GetSelectUnionCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            var sbSql = new StringBuilder(); List<SQLiteParameter> pars = new List<SQLiteParameter>();
            sbSql.Append("select ");
            #region select
            // Every column entry ends with a comma, so the first fixed plan column below is
            // appended without a leading one; a column without a table name is written bare.
            if (aColumns == null || aColumns.Length == 0)
            { sbSql.Append(" " + JW_SeniorGoodsWindow.TableName + ".*,"); }
            else
            {
                foreach (var item in aColumns)
                    if (string.IsNullOrEmpty(item.TableName)) sbSql.Append("" + item.ColumnName + ",");
                    else
                        sbSql.Append("" + item.TableName + "." + item.ColumnName + ",");
            }
            #endregion

            sbSql.Append("" + JW_Plan.TableName + ".OrderNumber");
            sbSql.Append("," + JW_Plan.TableName + ".PlanName");
            sbSql.Append("," + JW_Plan.TableName + ".ColourCode");
            sbSql.Append("," + JW_Plan.TableName + ".ColourSample");

            sbSql.Append("," + JW_Group.TableName + ".DirectoryName");
            sbSql.Append("," + JW_Group.TableName + ".DirectoryCode");
            sbSql.Append("," + JW_Group.TableName + ".CheckCode");
            
            // Left joins keep window rows whose PlanId or GroupID has no match, and their plan and
            // group columns come back null.
            sbSql.Append($" from {JW_SeniorGoodsWindow.TableName} left join {JW_Plan.TableName}  ON {JW_SeniorGoodsWindow.TableName}.PlanId = {JW_Plan.TableName}.Id ");
            sbSql.Append($" left join {JW_Group.TableName} on {JW_SeniorGoodsWindow.TableName}.GroupID={JW_Group.TableName}.Id");

            // The clauses are appended in SQL order: where, then group by, then order by.
            GetWhereString(sbSql, aWhere, pars);//------------------------生成添加条件
            GetGroupString(sbSql, aGroups);
            GetSortString(sbSql, aSorts);//-------------生成添加排序
            sbSql.Append(";");
            var Cmd = new SQLiteCommand();
            Cmd.Connection = (SQLiteConnection)aConn;
            Cmd.CommandText = sbSql.ToString();
            Cmd.Parameters.AddRange(pars.ToArray());
            return Cmd;
        }
        /// <summary>
        /// Builds the same joined select as GetSelectUnionCommand plus five count columns taken
        /// from per-window report sums within the date range; windows without report rows in that
        /// range get null counts.
        /// </summary>
        public DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            List<SQLiteParameter> pars = new List<SQLiteParameter>(); var sbSql = new StringBuilder();
            sbSql.Append("select ");
            // The three sum expressions are kept as strings so the derived prompt columns can
            // reuse them.
            string colSum = $"sum({JW_SeniorGoodsWindowRpt.TableName}.RecCount)";
            string colMSum = $"sum({JW_SeniorGoodsWindowRpt.TableName}.RecCountM)";
            string colMallSum = $"sum({JW_SeniorGoodsWindowRpt.TableName}.RecCountMall)";
            sbSql.Append(colSum+$" as RecCount");
            sbSql.Append($",{colMSum} as RecCountM");
            sbSql.Append($",{colMallSum} as RecCountMall");
            // PromptCount is the RecCount sum times MyTools.CtrMultiples plus the RecCountMall
            // sum; PromptCountM adds the RecCountM and RecCount sums, so sums of 4 and 3 give 7.
            sbSql.Append($",{colSum}*{MyTools.CtrMultiples}+{colMallSum} as PromptCount");
            sbSql.Append($",{colMSum}+{colSum} as PromptCountM");
            sbSql.Append("," + JW_SeniorGoodsWindowRpt.ColumnNameOfSeniorGoodsWindowID);
            sbSql.Append(" from " + JW_SeniorGoodsWindowRpt.TableName + "");
            ISeniorGoodsWindowRpt d = new DSeniorGoodsWindowRpt();
            var whs = new List<SqlWhere>();
            // When the start date is today, the report rows are limited to today's creation date
            // alone, and aEndDate is not used.
            if (aStartDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                SqlWhere swEqu = d.GetWhereEqual(ESqlConnectionSign.None, JW_SeniorGoodsWindowRpt.ColumnNameOfCreateDate, DateTime.Now.ToShortDateString());
                whs.Add(swEqu);
            }
            else if (aEndDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {     
                // When the range ends today, today's rows are matched by equality and ORed with a
                // between on the earlier days; aEndDate is first moved back one day, so a start
                // three days back covers start through yesterday.
                SqlWhere swEqu = d.GetWhereEqual(ESqlConnectionSign.None, JW_SeniorGoodsWindowRpt.ColumnNameOfCreateDate, DateTime.Now.ToShortDateString());
                whs.Add(swEqu);
                aEndDate = aEndDate.AddDays(-1);
                SqlWhere swBetweenAnd = d.GetWhereBetweenAnd(ESqlConnectionSign.OR, JW_SeniorGoodsWindowRpt.ColumnNameOfCreateDate, aStartDate,aEndDate);
                whs.Add(swBetweenAnd);
            }
            else
            {
                // When neither end is today, one between condition covers the whole range.
                SqlWhere swBetweenAnd = d.GetWhereBetweenAnd(ESqlConnectionSign.None, JW_SeniorGoodsWindowRpt.ColumnNameOfCreateDate, aStartDate, aEndDate);
                whs.Add(swBetweenAnd);
            }
            // Grouping by the window ID gives one aggregate row per window, which the outer join
            // matches on Id.
            var lstGroup = new List<SqlGroup>();
            var plGroup = new SqlGroup();
            plGroup.ColumnName = JW_SeniorGoodsWindowRpt.ColumnNameOfSeniorGoodsWindowID; plGroup.TableName = JW_SeniorGoodsWindowRpt.TableName;
            lstGroup.Add(plGroup);

            // The inner query's parameters go into pars first and the outer conditions add to the
            // same list later, so one AddRange binds both.
            GetWhereString(sbSql, whs, pars);//------------------------生成添加条件
            GetGroupString(sbSql, lstGroup);
            var sbSqlTemp = new StringBuilder();
            sbSqlTemp.Append("select ");
            #region select
            if (aColumns == null || aColumns.Length == 0)
            { sbSqlTemp.Append(" " + JW_SeniorGoodsWindow.TableName + ".*,"); }
            else
            {
                foreach (var item in aColumns)
                    if (string.IsNullOrEmpty(item.TableName)) sbSqlTemp.Append("" + item.ColumnName + ",");
                    else
                        sbSqlTemp.Append("" + item.TableName + "." + item.ColumnName + ",");
            }
            #endregion

            sbSqlTemp.Append("" + JW_Plan.TableName + ".OrderNumber");
            sbSqlTemp.Append("," + JW_Plan.TableName + ".PlanName");
            sbSqlTemp.Append("," + JW_Plan.TableName + ".ColourCode");
            sbSqlTemp.Append("," + JW_Plan.TableName + ".ColourSample");

            sbSqlTemp.Append("," + JW_Group.TableName + ".DirectoryName");
            sbSqlTemp.Append("," + JW_Group.TableName + ".DirectoryCode");
            sbSqlTemp.Append("," + JW_Group.TableName + ".CheckCode");
            // These aliases come from the inner query's select list and must match its "as" names.
            sbSqlTemp.Append(",multashTab.RecCount");
            sbSqlTemp.Append(",multashTab.PromptCount");
            sbSqlTemp.Append(",multashTab.RecCountM");
            sbSqlTemp.Append(",multashTab.PromptCountM");
            sbSqlTemp.Append(",multashTab.RecCountMall");

            sbSqlTemp.Append($" from {JW_SeniorGoodsWindow.TableName}");
            sbSqlTemp.Append($" left join {JW_Plan.TableName} ON {JW_SeniorGoodsWindow.TableName}.PlanId = {JW_Plan.TableName}.Id");
            sbSqlTemp.Append($" left join {JW_Group.TableName} ON {JW_SeniorGoodsWindow.TableName}.GroupID = {JW_Group.TableName}.Id");
            // The aggregate SQL is embedded as text; the semicolon is appended only after the
            // outer clauses.
            sbSqlTemp.Append($" left join ({sbSql.ToString()}) multashTab");
            sbSqlTemp.Append($" ON {JW_SeniorGoodsWindow.TableName}.Id = multashTab.{JW_SeniorGoodsWindowRpt.ColumnNameOfSeniorGoodsWindowID}");

            // Caller conditions, grouping and sorting apply to the outer joined rows, not to the
            // report sums.
            GetWhereString(sbSqlTemp, aWhere, pars);//------------------------生成添加条件
            GetGroupString(sbSqlTemp, aGroups);
            GetSortString(sbSqlTemp, aSorts);//-------------生成添加排序
            sbSqlTemp.Append(";");
            var Cmd = new SQLiteCommand();
            Cmd.Connection = (SQLiteConnection)aConn;
            Cmd.CommandText = sbSqlTemp.ToString();
            Cmd.Parameters.AddRange(pars.ToArray());
            return Cmd;
        }

    }
}
