/*
 * Builds SQLite commands that read rows from the JW_SeniorAndroid student table with plan and
 * group details attached by left joins, and returns them to the caller without running them. The
 * first method adds only the plan and group columns. The second also sums each student's reading
 * counters and derives two ratios over a date range in an aggregated subquery, then joins that
 * subquery on the student id. Both build a select list from the requested columns, add fixed
 * joins, and then append the caller's filters, grouping and sorting through helpers that fill one
 * SQLite parameter list.
 */
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Text;
using Editor.DalSQLite.Basic;
using Editor.Domain.SQL.Enum;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DSeniorAndroid : DBasic, ISeniorAndroid
    {
        /// <summary>
        /// 获取查询学生及其计划、班级信息的DbCommand
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectUnionCommand(DbConnection aConn,
            List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder strSql = new StringBuilder();
            // Collects the parameters produced by the where helper; they are attached to the
            // command in one batch at the end.
            List<SQLiteParameter> lstPars = new List<SQLiteParameter>();

            strSql.Append("SELECT ");  //获取查询返回查询条件的列
                                       //采集表中的指定列
            if (aColumns == null || aColumns.Length == 0)
            {
                // With a null or empty column array, every column of the student table is
                // selected; the trailing comma is consumed by the plan columns appended next.
                strSql.Append("A." + JW_SeniorAndroid.TableName + ".*,");
            }
            else
            {
                foreach (SqlColumn aColumn in aColumns)
                {
                    // A column without a table name is written exactly as given, unqualified.
                    if (string.IsNullOrEmpty(aColumn.TableName))
                    {
                        strSql.Append(aColumn.ColumnName + ",");
                    }
                    else
                    {
                        strSql.Append("A." + aColumn.TableName + "." + aColumn.ColumnName + ",");
                    }
                }
            }
            //计划
            strSql.Append("A." + JW_Plan.TableName + ".JW_PLAN_NAME,");
            strSql.Append("A." + JW_Plan.TableName + ".JW_PLAN_CODE,");
            strSql.Append("A." + JW_Plan.TableName + ".JW_PLAN_CTR_TEXT AS RCTR_TXT,");
            //班级
            strSql.Append("A." + JW_Group.TableName + ".JW_GROUP_NAME,");
            strSql.Append("A." + JW_Group.TableName + ".JW_GROUP_CODE,");
            // Last item of the select list, so it has no trailing comma before FROM.
            strSql.Append("A." + JW_Group.TableName + ".JW_GROUP_GRADE");

            strSql.Append(" FROM ");
            strSql.Append("A." + JW_SeniorAndroid.TableName + " AS A ");
            //计划
            strSql.Append("LEFT JOIN " + JW_Plan.TableName + " ON A." + JW_SeniorAndroid.TableName + ".JW_PLAN_CODE = ");
            strSql.Append(JW_Plan.TableName + ".JW_PLAN_CODE ");
            //班级
            strSql.Append("LEFT JOIN " + JW_Group.TableName + " ON A." + JW_SeniorAndroid.TableName + ".JW_GROUP_ID = ");
            // Both joins are LEFT JOINs, so a student with no matching plan code or group id is
            // still returned, with the plan and group columns NULL.
            strSql.Append(JW_Group.TableName + ".JW_GROUP_ID ");

            // Where, group and sort clauses are appended in this order, after the joins.
            Sql.SqlClauseBuilder.AppendWhere(strSql, aWhere, lstPars);
            SqlGroupBy(strSql, aGroups);
            Sql.SqlClauseBuilder.AppendOrderBy(strSql, aSorts);

            strSql.Append("WITH UR");
            DbCommand cmd = new SQLiteCommand();
            // The connection is only assigned here, not opened; the caller runs the command.
            cmd.Connection = aConn;
            cmd.CommandText = strSql.ToString();
            cmd.Parameters.AddRange(lstPars.ToArray());
            return cmd;
        }

        /// <summary>
        /// 获取查询学生及其计划、班级信息和指定时间段内阅读统计的DbCommand
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate,
            List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            List<SQLiteParameter> lstPars = new List<SQLiteParameter>();
            // The aggregate query is built first and later embedded as subquery A1 of the outer
            // statement.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT ");
            // Each sum is kept as a string so the two ratio columns below can reuse the same
            // expression.
            string strTxtRead = "SUM(A." + JW_SeniorAndroidRpt.TableName + ".CTR_TXT_READ)";
            string strRead = "SUM(A." + JW_SeniorAndroidRpt.TableName + ".CTR_READ)";
            string strTxt = "SUM(A." + JW_SeniorAndroidRpt.TableName + ".CTR_TXT)";
            strSql.Append(strTxtRead + " AS CTR_TXT_READ");
            strSql.Append(",");
            strSql.Append(strRead + " AS CTR_READ");
            strSql.Append(",");
            strSql.Append(strTxt + " AS CTR_TXT");
            strSql.Append(",");
            // For example, with summed CTR_TXT_READ 30 and CTR_TXT 60, this yields 30 ×
            // CtrMultiples / 60.
            strSql.Append(strTxtRead + " * " + MyTools.CtrMultiples.ToString() + " / " + strTxt + " AS CTR_TXT_RATE");
            strSql.Append(",");
            // For example, with summed CTR_READ 90 and CTR_TXT_READ 30, the average is 90 / 30 =
            // 3.
            strSql.Append(strRead + " / " + strTxtRead + " AS CTR_READ_AVG");
            strSql.Append(",");
            strSql.Append("JW_SENIORSTUDENT_ID");
            strSql.Append(" FROM ");
            strSql.Append("A." + JW_SeniorAndroidRpt.TableName + " AS A ");

            // This report DAL instance is used only to build the RDATE conditions.
            ISeniorAndroidRpt dal = new DSeniorAndroidRpt();

            List<SqlWhere> lstRtpWhere = new List<SqlWhere>();
            // ToShortDateString compares calendar days only, so the time of day in either date is
            // ignored.
            if (aStartDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                // When the start date is today, only the RDATE = "0" condition is used and
                // aEndDate has no effect.
                SqlWhere aWhereEqual1 = dal.GetWhereEqual(ESqlConnectionSign.And,
                    JW_SeniorAndroidRpt.RDATE, "0");
                lstRtpWhere.Add(aWhereEqual1);
            }
            else if (aEndDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                SqlWhere aWhereEqual1 = dal.GetWhereEqual(ESqlConnectionSign.And,
                    JW_SeniorAndroidRpt.RDATE, "0");
                lstRtpWhere.Add(aWhereEqual1);

                // When the range ends today, the past part stops one day earlier; for example, day
                // 1 to day 10 becomes BETWEEN day 1 and day 9, joined by OR to the RDATE = "0"
                // condition above.
                aEndDate = aEndDate.AddDays(-1);
                SqlWhere aWhere1 = dal.GetWhereBetweenAnd(ESqlConnectionSign.OR,
                    JW_SeniorAndroidRpt.RDATE, aStartDate, aEndDate);
                lstRtpWhere.Add(aWhere1);
            }
            else
            {
                // When neither date is today, the range is a plain BETWEEN from start to end.
                SqlWhere aWhere1 = dal.GetWhereBetweenAnd(ESqlConnectionSign.And,
                    JW_SeniorAndroidRpt.RDATE, aStartDate, aEndDate);
                lstRtpWhere.Add(aWhere1);
            }

            List<SqlGroup> lstRtpGroups = new List<SqlGroup>();
            SqlGroup aGroup = new SqlGroup();
            // Grouping by student id gives one aggregated row per student, which is the key the
            // outer join matches on.
            aGroup.ColumnName = "JW_SENIORSTUDENT_ID";
            aGroup.TableName = JW_SeniorAndroidRpt.TableName;
            lstRtpGroups.Add(aGroup);

            // These inner parameters go into lstPars before the outer ones below; because the
            // subquery text is embedded in the outer statement, both sets belong to the same
            // command.
            Sql.SqlClauseBuilder.AppendWhere(strSql, lstRtpWhere, lstPars);
            SqlGroupBy(strSql, lstRtpGroups);

            StringBuilder strReturnSql = new StringBuilder();
            strReturnSql.Append("SELECT ");  //获取查询返回查询条件的列
                                             //采集表中的指定列
            if (aColumns == null || aColumns.Length == 0)
            {
                // Same select-list rules as in GetSelectUnionCommand, applied to the outer query.
                strReturnSql.Append("A." + JW_SeniorAndroid.TableName + ".*,");
            }
            else
            {
                foreach (SqlColumn aColumn in aColumns)
                {
                    if (string.IsNullOrEmpty(aColumn.TableName))
                    {
                        strReturnSql.Append(aColumn.ColumnName + ",");
                    }
                    else
                    {
                        strReturnSql.Append("A." + aColumn.TableName + "." + aColumn.ColumnName + ",");
                    }
                }
            }
            //计划
            strReturnSql.Append("A." + JW_Plan.TableName + ".JW_PLAN_NAME,");
            strReturnSql.Append("A." + JW_Plan.TableName + ".JW_PLAN_CODE,");
            strReturnSql.Append("A." + JW_Plan.TableName + ".JW_PLAN_CTR_TEXT AS RCTR_TXT,");
            //班级
            strReturnSql.Append("A." + JW_Group.TableName + ".JW_GROUP_NAME,");
            strReturnSql.Append("A." + JW_Group.TableName + ".JW_GROUP_CODE,");
            // Unlike the union query, a comma follows here because the A1 statistics columns come
            // next.
            strReturnSql.Append("A." + JW_Group.TableName + ".JW_GROUP_GRADE,");
            //阅读统计
            strReturnSql.Append("A1.CTR_TXT_READ AS RCTR_TXT_READ,");
            strReturnSql.Append("A1.CTR_READ AS RCTR_READ,");
            strReturnSql.Append("A1.CTR_TXT AS RCTR_TXT_SUM,");
            strReturnSql.Append("A1.CTR_TXT_RATE AS RCTR_TXT_RATE,");
            strReturnSql.Append("A1.CTR_READ_AVG AS RCTR_READ_AVG");
            strReturnSql.Append(" FROM ");
            strReturnSql.Append("A." + JW_SeniorAndroid.TableName + " AS A ");
            //计划
            strReturnSql.Append("LEFT JOIN " + JW_Plan.TableName + " ON A." + JW_SeniorAndroid.TableName + ".JW_PLAN_CODE = ");
            strReturnSql.Append(JW_Plan.TableName + ".JW_PLAN_CODE ");
            //班级
            strReturnSql.Append("LEFT JOIN " + JW_Group.TableName + " ON A." + JW_SeniorAndroid.TableName + ".JW_GROUP_ID = ");
            strReturnSql.Append(JW_Group.TableName + ".JW_GROUP_ID ");
            // A plain JOIN, so students with no report rows matching the date conditions are left
            // out, unlike the left-joined plan and group data.
            strReturnSql.Append(" join (" + strSql.ToString() + ") AS A1 ");
            strReturnSql.Append(" ON A." + JW_SeniorAndroid.TableName + ".JW_SENIORSTUDENT_ID = A1.JW_SENIORSTUDENT_ID ");

            // The caller's filters, grouping and sorting apply to the outer query, after the
            // report rows have been aggregated in A1.
            Sql.SqlClauseBuilder.AppendWhere(strReturnSql, aWhere, lstPars);
            SqlGroupBy(strReturnSql, aGroups);
            Sql.SqlClauseBuilder.AppendOrderBy(strReturnSql, aSorts);
            strReturnSql.Append("WITH UR");
            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = strReturnSql.ToString();
            // The parameter list holds the subquery's parameters and then the outer query's
            // parameters.
            cmd.Parameters.AddRange(lstPars.ToArray());
            return cmd;
        }
    }
}
