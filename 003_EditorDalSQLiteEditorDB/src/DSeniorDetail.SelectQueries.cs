/*
 * Builds, without running them, SQLite SELECT commands over the senior-detail table inner-joined
 * to the plan and group tables, for callers that supply their own filters, grouping, sorting and
 * column list. Each method writes the SQL text into a StringBuilder and lets SqlClauseBuilder
 * append the WHERE, GROUP BY and ORDER BY pieces, collecting bound parameters into one list. It
 * then wraps the text and parameters in a SQLiteCommand on the given connection.
 * GetSelectFullCommand also left-joins a per-product subquery over the report table that sums
 * quantities within a date window. GetSelectUnionComm returns counts and totals instead of rows.
 */
using Sql;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DSeniorDetail : DBasic, ISeniorDetail
    {
        /// <summary>
        /// Returns the detail rows with their plan number, plan quantities and group fields, shaped
        /// by the caller's filters, grouping and sorting.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DbCommand GetSelectUnionCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder vSQL = new StringBuilder();

            // Filled by BuildWhere with the values behind the WHERE placeholders, then copied onto
            // the command.
            List<SQLiteParameter> vSQLiteParameter = new List<SQLiteParameter>();

            vSQL.Append("SELECT\r\n");

            // A null or empty column list selects every detail column. Each selected column ends
            // with a comma because the fixed plan and group columns always follow.
            if (aColumns == null || aColumns.Length == 0)
            {
                vSQL.Append("    " + JW_SeniorDetail.TableName + ".*,\r\n");
            }
            else
            {
                foreach (SqlColumn vColumn in aColumns)
                {
                    if (string.IsNullOrEmpty(vColumn.TableName))
                    {
                        // A column with no table name is written bare and unindented, so it can
                        // also carry an expression or alias the caller wrote into ColumnName.
                        vSQL.Append(vColumn.ColumnName + ",\r\n");
                    }
                    else
                    {
                        vSQL.Append("    " + vColumn.TableName + "." + vColumn.ColumnName + ",\r\n");
                    }
                }
            }
            vSQL.Append("    " + JW_Plan.TableName + ".PLAN_NO,\r\n");
            vSQL.Append("    " + JW_Plan.TableName + ".STOCK_PLAN_SY_QTY AS PLAN_QTY,\r\n");
            vSQL.Append("    " + JW_Plan.TableName + ".STOCK_PLAN_SY_QTYS AS PLAN_QTYS,\r\n");
            vSQL.Append("    " + JW_Group.TableName + ".CRAFT_PARA_NO,\r\n");
            vSQL.Append("    " + JW_Group.TableName + ".GROUP_STATUS,\r\n");
            // Last fixed column, so it has no trailing comma before FROM.
            vSQL.Append("    " + JW_Group.TableName + ".STAGE_GROUP\r\n");

            vSQL.Append("FROM " + JW_SeniorDetail.TableName + "\r\n");
            // Inner joins drop any detail row with no matching plan or group row.
            vSQL.Append("INNER JOIN " + JW_Plan.TableName + " ON " + JW_SeniorDetail.TableName + ".STOCK_PLAN_ACT_ID = " + JW_Plan.TableName + ".STOCK_PLAN_ACT_ID\r\n");
            vSQL.Append("INNER JOIN " + JW_Group.TableName + " ON " + JW_SeniorDetail.TableName + ".GROUP_ID = " + JW_Group.TableName + ".GROUP_ID\r\n");

            // The WHERE must come before GROUP BY and ORDER BY. The builder appends GROUP BY before
            // the sort, so both sorts and groups may be supplied.
            SqlClauseBuilder.BuildWhere(vSQL, aWhere, vSQLiteParameter);
            SqlClauseBuilder.BuildGroup(vSQL, aGroups);
            SqlClauseBuilder.BuildSort(vSQL, aSorts);
            vSQL.Append("\r\n");

            // The command is returned unexecuted; running and disposing it is left to the caller.
            DbCommand vCommand = new SQLiteCommand();
            vCommand.Connection = aConn;
            vCommand.CommandText = vSQL.ToString();
            vCommand.Parameters.AddRange(vSQLiteParameter.ToArray());

            return vCommand;
        }

        /// <summary>
        /// Same row shape as GetSelectUnionCommand, plus per-product report totals for the date
        /// window from aStartDate to aEndDate.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // This one list is passed to the subquery's BuildWhere first and the outer BuildWhere
            // second, so it holds both sets of values.
            List<SQLiteParameter> vSQLiteParameter = new List<SQLiteParameter>();

            StringBuilder vSQL = new StringBuilder();

            vSQL.Append("SELECT\r\n");

            string vAllSchma, vUAT, vRAC;

            // These three SUM expressions are reused as text in the ratios below, so each ratio is
            // worked out from the summed totals, not per row.
            vAllSchma = "    SUM(" + JW_SeniorDetailRpt.TableName + "." + EJW_SeniorDetailRpt.INPUT_QTY + ")";
            vUAT = "    SUM(" + JW_SeniorDetailRpt.TableName + "." + EJW_SeniorDetailRpt.OUTPUT_QTY + ")";
            vRAC = "    SUM(" + JW_SeniorDetailRpt.TableName + "." + EJW_SeniorDetailRpt.PASS_STATUS + ")";

            vSQL.Append(vAllSchma + " AS " + EJW_SeniorDetailRpt.INPUT_QTY + ",\r\n");
            vSQL.Append(vUAT + " AS " + EJW_SeniorDetailRpt.OUTPUT_QTY + ",\r\n");
            vSQL.Append(vRAC + " AS PASS_QTY,\r\n");
            // CTR_QTY is the summed input times MyTools.CtrMultiples, divided by the summed pass
            // status.
            vSQL.Append(vAllSchma + " * " + MyTools.CtrMultiples.ToString() + " / " + vRAC + " AS CTR_QTY,\r\n");
            // Multiplying by 1.0 makes SQLite divide in floating point. For example, 45 output
            // over 50 input gives 0.9 instead of the integer result 0.
            vSQL.Append(vUAT + " * 1.0 / " + vAllSchma + " AS PASS_RATE,\r\n");
            vSQL.Append(EJW_SeniorDetailRpt.PROD_NAME + "\r\n");

            vSQL.Append("FROM " + JW_SeniorDetailRpt.TableName + "\r\n");

            ISeniorDetailRpt vDbRpt = new DSeniorDetailRpt();
            List<SqlWhere> vViewWhere = new List<SqlWhere>();
            // Dates are compared as short date strings, so the time of day is ignored. A start
            // date of today keeps only rows whose CRE_TIME equals the integer value of
            // EJW_SeniorDetailRpt_CRE_TIME.U.
            if (aStartDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                SqlWhere vWhereViiw = vDbRpt.GetWhereEqual(ESqlConnectionSign.And, EJW_SeniorDetailRpt.CRE_TIME, ((int)EJW_SeniorDetailRpt_CRE_TIME.U).ToString());
                vViewWhere.Add(vWhereViiw);
            }
            else if (aEndDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                SqlWhere vWhereView = vDbRpt.GetWhereEqual(ESqlConnectionSign.And, EJW_SeniorDetailRpt.CRE_TIME, ((int)EJW_SeniorDetailRpt_CRE_TIME.U).ToString());
                vViewWhere.Add(vWhereView);
                // When the range ends today, rows qualify if CRE_TIME equals that U value OR falls
                // between the start and the day before the end. For example, a start three days
                // back and an end of today gives U rows plus rows from three days back up to
                // yesterday. DateTime is a value type, so this change does not reach the caller.
                aEndDate = aEndDate.AddDays(-1);
                SqlWhere vSqlWhereX = vDbRpt.GetWhereBetweenAnd(ESqlConnectionSign.OR, EJW_SeniorDetailRpt.CRE_TIME, aStartDate, aEndDate);
                vViewWhere.Add(vSqlWhereX);
            }
            else
            {
                // Neither date is today, so the whole range from start to end is used.
                SqlWhere vWhereView = vDbRpt.GetWhereBetweenAnd(ESqlConnectionSign.And, EJW_SeniorDetailRpt.CRE_TIME, aStartDate, aEndDate);
                vViewWhere.Add(vWhereView);
            }

            // Grouping by product name gives the subquery one row per product, which the outer
            // join matches on.
            List<SqlGroup> vSqlViewGroup = new List<SqlGroup>();
            SqlGroup vSqlGroup = new SqlGroup();
            vSqlGroup.ColumnName = EJW_SeniorDetailRpt.PROD_NAME;
            vSqlGroup.TableName = JW_SeniorDetailRpt.TableName;

            vSqlViewGroup.Add(vSqlGroup);
            SqlClauseBuilder.BuildWhere(vSQL, vViewWhere, vSQLiteParameter);
            SqlClauseBuilder.BuildGroup(vSQL, vSqlViewGroup);

            StringBuilder vBuilder = new StringBuilder();
            vBuilder.Append("SELECT\r\n");

            if (aColumns == null || aColumns.Length == 0)
            {
                vBuilder.Append("    " + JW_SeniorDetail.TableName + ".*,\r\n");
            }
            else
            {
                foreach (SqlColumn vColumn in aColumns)
                {
                    if (string.IsNullOrEmpty(vColumn.TableName))
                    {
                        vBuilder.Append(vColumn.ColumnName + ",\r\n");
                    }
                    else
                    {
                        vBuilder.Append("    " + vColumn.TableName + "." + vColumn.ColumnName + ",\r\n");
                    }
                }
            }
            vBuilder.Append("    " + JW_Plan.TableName + ".PLAN_NO,\r\n");
            vBuilder.Append("    " + JW_Plan.TableName + ".STOCK_PLAN_SY_QTY AS PLAN_QTY,\r\n");
            vBuilder.Append("    " + JW_Plan.TableName + ".STOCK_PLAN_SY_QTYS AS PLAN_QTYS,\r\n");
            vBuilder.Append("    " + JW_Group.TableName + ".CRAFT_PARA_NO,\r\n");
            vBuilder.Append("    " + JW_Group.TableName + ".GROUP_STATUS,\r\n");
            vBuilder.Append("    " + JW_Group.TableName + ".STAGE_GROUP,\r\n");
            vBuilder.Append("    RPT." + EJW_SeniorDetailRpt.INPUT_QTY + ",\r\n");
            vBuilder.Append("    RPT." + EJW_SeniorDetailRpt.OUTPUT_QTY + ",\r\n");
            vBuilder.Append("    RPT.PASS_QTY,\r\n");
            vBuilder.Append("    RPT.CTR_QTY,\r\n");
            vBuilder.Append("    RPT.PASS_RATE\r\n");

            vBuilder.Append("FROM " + JW_SeniorDetail.TableName + "\r\n");
            vBuilder.Append("INNER JOIN " + JW_Plan.TableName + " ON " + JW_SeniorDetail.TableName + ".STOCK_PLAN_ACT_ID = " + JW_Plan.TableName + ".STOCK_PLAN_ACT_ID\r\n");
            vBuilder.Append("INNER JOIN " + JW_Group.TableName + " ON " + JW_SeniorDetail.TableName + ".GROUP_ID = " + JW_Group.TableName + ".GROUP_ID\r\n");
            // LEFT JOIN keeps detail rows whose product has no report row in the window; their RPT
            // columns come back null.
            vBuilder.Append("LEFT JOIN \r\n(" + vSQL.ToString() + ") RPT\r\n");
            // The detail table's product column is named with the report enum's PROD_NAME, so both
            // tables must share that column name.
            vBuilder.Append(" ON " + JW_SeniorDetail.TableName + "." + EJW_SeniorDetailRpt.PROD_NAME + " = RPT." + EJW_SeniorDetailRpt.PROD_NAME + "\r\n");

            // The caller's filters, grouping and sorting apply to the outer query only, not to the
            // report subquery.
            SqlClauseBuilder.BuildWhere(vBuilder, aWhere, vSQLiteParameter);
            SqlClauseBuilder.BuildGroup(vBuilder, aGroups);
            SqlClauseBuilder.BuildSort(vBuilder, aSorts);

            vBuilder.Append("\r\n");

            DbCommand vCommand = new SQLiteCommand();
            vCommand.Connection = aConn;
            vCommand.CommandText = vBuilder.ToString();
            vCommand.Parameters.AddRange(vSQLiteParameter.ToArray());

            return vCommand;
        }

        /// <summary>
        /// Returns aggregate figures over the joined rows: a single row, or one row per group when
        /// aGroups is given.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DbCommand GetSelectUnionComm(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups)
        {
            List<SQLiteParameter> vSQLiteParameter = new List<SQLiteParameter>();

            StringBuilder vSQL = new StringBuilder();

            vSQL.Append("SELECT\r\n");
            // SQLite evaluates a comparison as 1 or 0, so SUM over it counts the rows that match.
            // IN_XL counts rows with positive input, and HKKL counts rows with zero input.
            vSQL.Append("    SUM(" + JW_SeniorDetail.TableName + ".INPUT_QTY > 0) AS IN_XL,\r\n");
            vSQL.Append("    SUM(" + JW_SeniorDetail.TableName + ".OUTPUT_QTY > 0) AS PHZ_XL,\r\n");
            vSQL.Append("    SUM(" + JW_SeniorDetail.TableName + ".INPUT_QTY = 0) AS HKKL,\r\n");
            // HJSL and HGSL, by contrast, add up the actual input and output quantities.
            vSQL.Append("    SUM(" + JW_SeniorDetail.TableName + ".INPUT_QTY) AS HJSL,\r\n");
            vSQL.Append("    SUM(" + JW_SeniorDetail.TableName + ".OUTPUT_QTY) AS HGSL,\r\n");
            vSQL.Append("    SUM(" + JW_SeniorDetail.TableName + ".OUTPUT_QTY = 0) AS BAD_XL,\r\n");
            // The plan quantity is summed once per joined detail row, so a plan shared by several
            // detail rows is added several times.
            vSQL.Append("    SUM(" + JW_Plan.TableName + ".STOCK_PLAN_SY_QTY) AS PLAN_QTY,\r\n");
            // Counts the joined rows whose group status is 1; a group counts once for each of its
            // detail rows.
            vSQL.Append("    SUM(" + JW_Group.TableName + ".GROUP_STATUS = 1) AS GROUP_QTY\r\n");
            vSQL.Append("FROM " + JW_SeniorDetail.TableName);

            vSQL.Append("\r\nINNER JOIN " + JW_Plan.TableName + " ON " + JW_SeniorDetail.TableName + ".STOCK_PLAN_ACT_ID = " + JW_Plan.TableName + ".STOCK_PLAN_ACT_ID\r\n");
            vSQL.Append("\r\nINNER JOIN " + JW_Group.TableName + " ON " + JW_SeniorDetail.TableName + ".GROUP_ID = " + JW_Group.TableName + ".GROUP_ID\r\n");

            // The WHERE clause follows the joins, so filters can name columns from all three
            // tables.
            SqlClauseBuilder.BuildWhere(vSQL, aWhere, vSQLiteParameter);
            SqlClauseBuilder.BuildGroup(vSQL, aGroups);
            SqlClauseBuilder.BuildSort(vSQL, aSorts);
            vSQL.Append("\r\n");

            DbCommand vCommand = new SQLiteCommand();
            vCommand.Connection = aConn;
            vCommand.CommandText = vSQL.ToString();
            vCommand.Parameters.AddRange(vSQLiteParameter.ToArray());

            return vCommand;
        }
    }
}
