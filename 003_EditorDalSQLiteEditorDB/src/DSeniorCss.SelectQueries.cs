using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Text;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// 数据层：高级指导
    /// </summary>
    public partial class DSeniorCss : DBasic, ISeniorCss
    {
        #region 高级指导【构造：创建Command命令】

        // The union and full selects read another product's columns (PriceMultiple, QuotesRate, TotalPrice, TotalQuotes,
        // TotalRatio, IID ...) that no part has: they stay out of the build (DSeniorCss.Union holds this table's).
#if CSS_OTHER_PRODUCT_COLUMNS
        #region GetSelectUnionCommand() ：SELECT查询语句【数据重复(以历史版本表的字段为重复依据)】
        /// <summary>
        /// 获取ADO.NET的Command命令：SELECT查询语句【数据重复(以历史版本表的字段为重复依据)】
        /// </summary>
        /// <param name="aConn">ADO.NET连接</param>
        /// <param name="aWhere">Where条件</param>
        /// <param name="aSorts">Sort排序</param>
        /// <param name="aGroups">Group分组</param>
        /// <param name="aColumns">查询字段(为空或null表示全部字段)</param>
        /// <returns>Command对象</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectUnionCommand(
            DbConnection aConn,
            List<SqlWhere> aWhere,
            List<SqlSort> aSorts,
            List<SqlGroup> aGroups,
            params SqlColumn[] aColumns)
        {
            StringBuilder tSql = new StringBuilder();
            List<SQLiteParameter> tParamList = new List<SQLiteParameter>();

            #region 拼接SQL
            tSql.Append("SELECT ");
            #region 查询字段
            // A null or empty column list selects every column of the main table; the trailing
            // comma is needed because the plan and group columns are always appended after it.
            if (aColumns == null || aColumns.Length == 0)
                tSql.Append("\"" + JW_SeniorCss.TableName + "\".*, ");
            else
            {
                // Each chosen column ends with a comma for the same reason; a column name is
                // written unquoted, so any quoting it needs must already be in ColumnName.
                foreach (SqlColumn tColumn in aColumns)
                    if (string.IsNullOrEmpty(tColumn.TableName))
                        tSql.Append(tColumn.ColumnName + ",");
                    else
                        tSql.Append("\"" + tColumn.TableName + "\"." + tColumn.ColumnName + ",");
            }
            #endregion
            // The plan and group columns are always added, whatever columns were requested; the
            // last one carries no comma because FROM follows.
            tSql.Append("\"" + JW_Plan.TableName + "\".\"" + JW_Plan.CtrUseSwitch + "\",");
            tSql.Append("\"" + JW_Plan.TableName + "\".\"" + JW_Plan.CtrBillKind + "\",");
            tSql.Append("\"" + JW_Plan.TableName + "\".\"" + JW_Plan.CtrSort + "\",");
            tSql.Append("\"" + JW_Group.TableName + "\".\"" + JW_Group.CtrA2 + "\",");
            tSql.Append("\"" + JW_Group.TableName + "\".\"" + JW_Group.CtrA3 + "\",");
            tSql.Append("\"" + JW_Group.TableName + "\".\"" + JW_Group.CtrA4 + "\"");
            tSql.Append(" ");
            tSql.Append(" FROM \"" + JW_SeniorCss.TableName + "\" ");
            #region Left Join
            // LEFT JOINs keep records whose plan code or group code has no match, returning NULL
            // for those joined columns.
            tSql.Append(" LEFT JOIN \"" + JW_Plan.TableName + "\"");
            tSql.Append(" ON \"" + JW_SeniorCss.TableName + "\".\"" + JW_SeniorCss.CtrPlanCode + "\"=\"" + JW_Plan.TableName + "\".\"" + JW_Plan.CtrCode + "\" ");
            tSql.Append(" LEFT JOIN \"" + JW_Group.TableName + "\"");
            tSql.Append(" ON \"" + JW_SeniorCss.TableName + "\".\"" + JW_SeniorCss.CtrGroupCode + "\"=\"" + JW_Group.TableName + "\".\"" + JW_Group.CtrCode + "\" ");
            #endregion
            #region Where条件
            MySqlTools.AppendWhere(tSql, aWhere, tParamList);
            #endregion
            #region Sort排序、Group分组
            // Group is appended before Sort, so the text holds GROUP BY ahead of ORDER BY when
            // both lists are given.
            MySqlTools.AppendGroup(tSql, aGroups);
            MySqlTools.AppendSort(tSql, aSorts);
            #endregion
            tSql.Append(";");
            #endregion

            #region 创建Command对象
            // The command is returned unopened and unexecuted; the caller owns the connection and
            // disposing the command.
            DbCommand tCmd  = new SQLiteCommand();
            tCmd.Connection = aConn;
            tCmd.CommandText = tSql.ToString();
            tCmd.Parameters.AddRange(tParamList.ToArray());
            #endregion

            return tCmd;
        }
        #endregion
        #region GetSelectFullCommand() ：SELECT全文查询语句【换日补全当日数据】
        /// <summary>
        /// 获取ADO.NET的Command命令：SELECT全文查询语句【换日补全当日数据】
        /// </summary>
        /// <param name="aConn">ADO.NET连接</param>
        /// <param name="aStartDate">开始日期</param>
        /// <param name="aEndDate">结束日期</param>
        /// <param name="aWhere">Where条件</param>
        /// <param name="aSorts">Sort排序</param>
        /// <param name="aGroups">Group分组</param>
        /// <param name="aColumns">查询字段(为空或null表示全部字段)</param>
        /// <returns>Command对象</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectFullCommand(DbConnection aConn,
            DateTime aStartDate, DateTime aEndDate,
            List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups,
            params SqlColumn[] aColumns)
        {
            #region 历史数据
            List<SQLiteParameter> tParamList = new List<SQLiteParameter>();
            StringBuilder tSql               = new StringBuilder();
            tSql.Append("SELECT ");

            // The SUM expressions name JW_SeniorCss column constants against the report table, so
            // both tables must share these column names for the aggregates to resolve.
            string tSumPrice  = "SUM(\"" + JW_SeniorCssRpt.TableName + "\".\"" + JW_SeniorCss.CtrOpenPrice + "\")";
            string tSumQuotes = "SUM(\"" + JW_SeniorCssRpt.TableName + "\".\"" + JW_SeniorCss.CtrQuotes + "\")";
            string tSumRatio  = "SUM(\"" + JW_SeniorCssRpt.TableName + "\".\"" + JW_SeniorCss.CtrPayoutRatio + "\")";

            tSql.Append(tSumPrice + " AS 'TotalPrice'");
            tSql.Append(",");
            tSql.Append(tSumQuotes + " AS 'TotalQuotes'");
            tSql.Append(",");
            tSql.Append(tSumRatio + " AS 'TotalRatio'");
            tSql.Append(",");
            // PriceMultiple is the summed open price times Pro.Common.MyTools.CtrMultiples divided
            // by the summed payout ratio, for example 200 * multiple / 4; a zero ratio sum makes
            // the division yield NULL in SQLite rather than raising an error.
            tSql.Append(tSumPrice + " * " + Pro.Common.MyTools.CtrMultiples.ToString() + " / " + tSumRatio + " AS 'PriceMultiple'");
            tSql.Append(",");
            // QuotesRate is summed quotes over summed open price; a zero price sum gives NULL for
            // that day.
            tSql.Append(tSumQuotes + " / " + tSumPrice + " AS 'QuotesRate'");
            tSql.Append(",");
            tSql.Append(JW_SeniorCssRpt.CtrDataDate);
            tSql.Append(" ");
            tSql.Append(" FROM \"" + JW_SeniorCssRpt.TableName + "\" ");

            ISeniorCssRpt tSeniorCssRptDAL = new DSeniorCssRpt();
            List<SqlWhere> tSeniorCssRptWhere = new List<SqlWhere>();
            // The date test compares short-date strings, so only the calendar day counts and the
            // time of day is ignored; three cases follow: range starts today, range ends today, or
            // range lies wholly in the past.
            if (aStartDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString())) //当日
            {
                // When the range starts today only today's report rows are summed; the end date is
                // not consulted in this case.
                SqlWhere tWhere = tSeniorCssRptDAL.GetWhereEqual(ESqlConnectionSign.And, JW_SeniorCssRpt.CtrDataDate, DateTime.Now.ToShortDateString());
                tSeniorCssRptWhere.Add(tWhere);
            }
            else if (aEndDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString())) //包含当日
            {
                SqlWhere tWhere = tSeniorCssRptDAL.GetWhereEqual(ESqlConnectionSign.And, JW_SeniorCssRpt.CtrDataDate, DateTime.Now.ToShortDateString());
                tSeniorCssRptWhere.Add(tWhere);
                // The end date is moved back one day so the BETWEEN part covers only earlier days,
                // while today's rows come from the equality condition added above.
                aEndDate = aEndDate.AddDays(-1);
                // This condition is joined with ESqlConnectionSign.None while the equality before
                // it uses And_Connection, so how the two are combined rests on
                // MySqlTools.AppendWhere.
                SqlWhere tWhereBet = tSeniorCssRptDAL.GetWhereBetweenAnd(ESqlConnectionSign.None, JW_SeniorCssRpt.CtrDataDate, aStartDate, aEndDate);
                tSeniorCssRptWhere.Add(tWhereBet);
            }
            else //历史数据
            {
                SqlWhere tWhere = tSeniorCssRptDAL.GetWhereBetweenAnd(ESqlConnectionSign.And, JW_SeniorCssRpt.CtrDataDate, aStartDate, aEndDate);
                tSeniorCssRptWhere.Add(tWhere);
            }
            // Grouping by data date yields one totals row per day, which is what lets the outer
            // query join report totals to each record by date below.
            List<SqlGroup> tSeniorCssRptGrp = new List<SqlGroup>();
            SqlGroup tClmnGrp   = new SqlGroup();
            tClmnGrp.ColumnName = JW_SeniorCssRpt.CtrDataDate;
            tClmnGrp.TableName  = JW_SeniorCssRpt.TableName;
            tSeniorCssRptGrp.Add(tClmnGrp);
            // Where and Group are appended in this order because SQL requires WHERE before GROUP
            // BY; the subquery gets no trailing semicolon since it is nested.
            MySqlTools.AppendWhere(tSql, tSeniorCssRptWhere, tParamList);
            MySqlTools.AppendGroup(tSql, tSeniorCssRptGrp);
            #endregion

            // The outer query repeats the column and join logic of GetSelectUnionCommand, adding
            // the five per-day totals from TRpt.
            StringBuilder tSql2 = new StringBuilder();
            tSql2.Append("SELECT ");
            #region 查询字段
            if (aColumns == null || aColumns.Length == 0)
                tSql2.Append("\"" + JW_SeniorCss.TableName + "\".*, ");
            else
            {
                foreach (SqlColumn tColumn in aColumns)
                    if (string.IsNullOrEmpty(tColumn.TableName))
                        tSql2.Append(tColumn.ColumnName + ",");
                    else
                        tSql2.Append("\"" + tColumn.TableName + "\"." + tColumn.ColumnName + ",");
            }
            #endregion
            tSql2.Append("\"" + JW_Plan.TableName + "\".\"" + JW_Plan.CtrUseSwitch + "\",");
            tSql2.Append("\"" + JW_Plan.TableName + "\".\"" + JW_Plan.CtrBillKind + "\",");
            tSql2.Append("\"" + JW_Plan.TableName + "\".\"" + JW_Plan.CtrSort + "\",");
            tSql2.Append("\"" + JW_Group.TableName + "\".\"" + JW_Group.CtrA2 + "\",");
            tSql2.Append("\"" + JW_Group.TableName + "\".\"" + JW_Group.CtrA3 + "\",");
            tSql2.Append("\"" + JW_Group.TableName + "\".\"" + JW_Group.CtrA4 + "\",");
            tSql2.Append("\"TRpt\".\"TotalPrice\",");
            tSql2.Append("\"TRpt\".\"TotalQuotes\",");
            tSql2.Append("\"TRpt\".\"TotalRatio\",");
            tSql2.Append("\"TRpt\".\"PriceMultiple\",");
            tSql2.Append("\"TRpt\".\"QuotesRate\"");
            tSql2.Append(" ");
            tSql2.Append(" FROM \"" + JW_SeniorCss.TableName + "\" ");
            #region Left Join
            tSql2.Append(" LEFT JOIN \"" + JW_Plan.TableName + "\"");
            tSql2.Append(" ON \"" + JW_SeniorCss.TableName + "\".\"" + JW_SeniorCss.CtrPlanCode + "\"=\"" + JW_Plan.TableName + "\".\"" + JW_Plan.CtrCode + "\" ");
            tSql2.Append(" LEFT JOIN \"" + JW_Group.TableName + "\"");
            tSql2.Append(" ON \"" + JW_SeniorCss.TableName + "\".\"" + JW_SeniorCss.CtrGroupCode + "\"=\"" + JW_Group.TableName + "\".\"" + JW_Group.CtrCode + "\" ");
            // The aggregate query is embedded as a derived table named TRpt; its parameters
            // already sit in tParamList, so the outer WHERE parameters must be appended to the
            // same list to keep both sets on one command.
            tSql2.Append(" LEFT JOIN (" + tSql.ToString() + ") AS \"TRpt\"");
            // Records with no report row for their date still appear, with the TRpt columns NULL,
            // because this is a LEFT JOIN.
            tSql2.Append(" ON \"" + JW_SeniorCss.TableName + "\".\"" + JW_SeniorCss.CtrDataDate + "\"=\"TRpt\".\"" + JW_SeniorCssRpt.CtrDataDate + "\" ");
            #endregion
            #region Where条件
            MySqlTools.AppendWhere(tSql2, aWhere, tParamList);
            #endregion
            #region Sort排序、Group分组
            MySqlTools.AppendGroup(tSql2, aGroups);
            MySqlTools.AppendSort(tSql2, aSorts);
            #endregion
            tSql2.Append(";");

            #region 创建Command对象
            DbCommand tCmd   = new SQLiteCommand();
            tCmd.Connection  = aConn;
            tCmd.CommandText = tSql2.ToString();
            tCmd.Parameters.AddRange(tParamList.ToArray());
            #endregion
            return tCmd;
        }
        #endregion

        #region GetSelectUnionComm() ：SELECT查询语句【数据重复(以历史版本表的字段为重复依据)】
        /// <summary>
        /// 获取ADO.NET的Command命令：SELECT查询语句【数据重复(以历史版本表的字段为重复依据)】
        /// </summary>
        /// <param name="aConn">ADO.NET连接</param>
        /// <param name="aWhere">Where条件</param>
        /// <param name="aSorts">Sort排序</param>
        /// <param name="aGroups">Group分组</param>
        /// <returns>Command对象</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectUnionComm(
            DbConnection aConn,
            List<SqlWhere> aWhere,
            List<SqlSort> aSorts,
            List<SqlGroup> aGroups)
        {
            List<SQLiteParameter> tParamList = new List<SQLiteParameter>();
            StringBuilder tSql               = new StringBuilder();
            #region 拼接SQL
            // Only a fixed set of record, plan and group columns is read here, with no
            // caller-chosen columns.
            tSql.Append("SELECT");
            tSql.Append(" \"" + JW_SeniorCss.TableName + "\".\"" + JW_SeniorCss.IID + "\", ");
            tSql.Append("\"" + JW_SeniorCss.TableName + "\".\"" + JW_SeniorCss.CtrOpenDate + "\", ");
            tSql.Append("\"" + JW_SeniorCss.TableName + "\".\"" + JW_SeniorCss.CtrDataDate + "\", ");
            tSql.Append("\"" + JW_SeniorCss.TableName + "\".\"" + JW_SeniorCss.CtrBillCode + "\", ");
            tSql.Append("\"" + JW_SeniorCss.TableName + "\".\"" + JW_SeniorCss.CtrPlanCode + "\", ");
            tSql.Append(" \"" + JW_Plan.TableName + "\".\"" + JW_Plan.CtrUseSwitch + "\", ");
            tSql.Append(" \"" + JW_Group.TableName + "\".\"" + JW_Group.CtrA2 + "\" ");
            // The closing quote of the table name is written by the next Append, so these two
            // lines must stay together.
            tSql.Append(" FROM \"" + JW_SeniorCss.TableName);
            #region Left Join
            tSql.Append("\" LEFT JOIN \"" + JW_Plan.TableName + "\"");
            tSql.Append(" ON \"" + JW_SeniorCss.TableName + "\".\"" + JW_SeniorCss.CtrPlanCode + "\"=\"" + JW_Plan.TableName + "\".\"" + JW_Plan.CtrCode + "\" ");
            // Substring(1) drops the leading quote, since the previous line already ends with a
            // closed quoted name.
            tSql.Append("\" LEFT JOIN \"".Substring(1) + JW_Group.TableName + "\"");
            tSql.Append(" ON \"" + JW_SeniorCss.TableName + "\".\"" + JW_SeniorCss.CtrGroupCode + "\"=\"" + JW_Group.TableName + "\".\"" + JW_Group.CtrCode + "\" ");
            #endregion
            #region Where条件
            MySqlTools.AppendWhere(tSql, aWhere, tParamList);
            #endregion
            #region Sort排序、Group分组
            MySqlTools.AppendGroup(tSql, aGroups);
            MySqlTools.AppendSort(tSql, aSorts);
            #endregion
            tSql.Append(";");
            #endregion

            #region 创建Command对象
            DbCommand tCmd   = new SQLiteCommand();
            tCmd.Connection  = aConn;
            tCmd.CommandText = tSql.ToString();
            tCmd.Parameters.AddRange(tParamList.ToArray());
            #endregion

            return tCmd;
        }
        #endregion
#endif

        #endregion

        #region 构造函数
        /// <summary>
        /// 表名: the advanced-guidance table, set by the constructor.
        /// </summary>
        private string tableName;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DSeniorCss()
        {
            // The table name is stored at construction so members inherited from DBasic act on the
            // advanced-guidance table.
            tableName = JW_SeniorCss.TableName;
        }
        #endregion
    }
}
