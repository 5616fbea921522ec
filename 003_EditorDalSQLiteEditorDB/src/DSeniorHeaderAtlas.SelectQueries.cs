/*
 * Builds SQLite select commands that join the senior header atlas table to the plan and group
 * tables on Plan_Key and Group_Key. Each method writes SQL text into a StringBuilder and collects
 * parameters in a list. It then hands filtering, grouping and sorting to Sql.SqlClauseBuilder in
 * that fixed order, and returns an unexecuted SQLiteCommand bound to the given connection.
 * GetSelectFullCommand also left-joins a grouped subquery over the report table, filtered by a
 * date window relative to today, so atlas rows can carry computed report fields.
 * GetSelectUnionComm returns a fixed, narrower column set.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Text;
using Pro.Common;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// 各高层图集表数据库层
    /// </summary>
    public partial class DSeniorHeaderAtlas : DBasic, ISeniorHeaderAtlas
    {
        /// <summary>
        /// 获取联合查询的指令
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aWhere"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectUnionCommand(DbConnection aConn, List<SqlWhere> aWhere = null
            , List<SqlSort> aSorts = null, List<SqlGroup> aGroups = null, params SqlColumn[] aColumns)
        {
            // Parameters produced by the where clause are gathered in ocmdParas and attached to
            // the command at the end, so the SQL text and its parameters stay in step.
            StringBuilder strSql = new StringBuilder();
            List<SQLiteParameter> ocmdParas = new List<SQLiteParameter>(); 
            strSql.Append("select ");

            #region 拼接要查询的字段组成的字符串
            // With no columns requested, every atlas column is selected; the trailing comma is
            // needed because the plan and group columns are always appended after it.
            if (aColumns == null || aColumns.Length == 0)
            {
                strSql.Append(" " + JW_SeniorHeaderAtlas.TableName + ".*, ");
            }
            else
            {
                foreach (SqlColumn acolumn in aColumns)
                {
                    // A column without a table name is written bare; otherwise it is qualified as
                    // table.column. Every entry ends in a comma because the fixed plan and group
                    // columns follow.
                    if (string.IsNullOrEmpty(acolumn.TableName))
                    {
                        strSql.Append(acolumn.ColumnName + ",");
                        continue;
                    }
                    strSql.Append(" " + acolumn.TableName + "." + acolumn.ColumnName + ",");
                }
            }
            strSql.Append(" " + JW_Plan.TableName + ".Plan_Name,");
            strSql.Append(" " + JW_Plan.TableName + ".Plan_Project_Name,");
            strSql.Append(" " + JW_Plan.TableName + ".Plan_Number,");
            strSql.Append(" " + JW_Group.TableName + ".CreateOffice,");
            strSql.Append(" " + JW_Group.TableName + ".GroupNumber,");
            // Key is the last fixed column and carries no trailing comma, so the from clause can
            // follow directly.
            strSql.Append(" " + JW_Group.TableName + ".Key");
            #endregion

            #region 拼接要查询的表的字符串
            strSql.Append(" from  ");
            strSql.Append(" " + JW_SeniorHeaderAtlas.TableName + "");
            #endregion

            #region 联合查询--计划表 检索条件
            // Inner joins drop atlas rows whose Plan_Key or Group_Key has no matching row in the
            // plan or group table.
            strSql.Append(" inner join " + JW_Plan.TableName + "");
            strSql.Append(" on " + JW_SeniorHeaderAtlas.TableName + ".Plan_Key=" + JW_Plan.TableName + ".Key ");
            #endregion

            #region 联合查询成果--任务组表 检索条件
            strSql.Append(" inner join " + JW_Group.TableName + "");
            strSql.Append(" on " + JW_SeniorHeaderAtlas.TableName + ".Group_Key=" + JW_Group.TableName + ".Key ");
            #endregion

            #region 拼接查询的where条件
            // Clauses must be appended as where, then group by, then order by, matching SQL
            // grammar; changing the order of these calls yields invalid SQL.
            Sql.SqlClauseBuilder.AppendWhere(strSql, aWhere, ocmdParas);
            #endregion
            
            #region 拼接分组查询
            Sql.SqlClauseBuilder.AppendGroupBy(strSql, aGroups);
            #endregion
            
            #region 拼接查询的排序条件
            Sql.SqlClauseBuilder.AppendOrderBy(strSql, aSorts);
            #endregion
           
            strSql.Append(";");

            // The command is neither executed nor disposed here; it is returned bound to aConn
            // with the collected parameters attached.
            DbCommand ocmd = new SQLiteCommand();
            ocmd.Connection = aConn;
            ocmd.CommandText = strSql.ToString();
            ocmd.Parameters.AddRange(ocmdParas.ToArray());
            return ocmd;
        }

        /// <summary>
        /// 获取全省联合查询的指令
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate,
            List<SqlWhere> aWhere = null, List<SqlSort> aSorts = null, List<SqlGroup> aGroups = null,
            params SqlColumn[] aColumns)
        {
            // One parameter list is shared by the report subquery and the outer query, so the
            // parameters of both filters travel on the single returned command.
            List<SQLiteParameter> ocmdParas = new List<SQLiteParameter>();
            StringBuilder strWhere = new StringBuilder();
            strWhere.Append(" select ");

            #region 地图分幅编号
            // These three qualified fragments are reused both for the plain aliased columns and
            // for the two concatenated columns below.
            string houseCode = " " + JW_SeniorHeaderAtlasRpt.TableName + "." + JW_SeniorHeaderAtlasRpt.ColumnHighGradeNumber;
            string sheetCode = " " + JW_SeniorHeaderAtlasRpt.TableName + "." + JW_SeniorHeaderAtlasRpt.ColumnOfficeName;
            string sheet2Code = " " + JW_SeniorHeaderAtlasRpt.TableName + "." + JW_SeniorHeaderAtlasRpt.ColumnOriginalScale;

            strWhere.Append(houseCode + " as " + JW_SeniorHeaderAtlasRpt.ColumnHighGradeNumber);
            strWhere.Append(",");
            // OfficeName is exposed as highNumber and OriginalScale as lowNumber; the outer query
            // reads them back through the t2 alias under these names.
            strWhere.Append(sheetCode + " as highNumber");
            strWhere.Append(",");
            strWhere.Append(sheet2Code + " as lowNumber");
            strWhere.Append(",");
            // The SQLite || operator joins text. For example, a row with HighGradeNumber 12 and
            // OriginalScale 500 gives 12/, then the text of MyTools.CtrMultiples, then 500, with
            // no separator before the scale. The multiplier is written into the SQL text, not
            // passed as a parameter.
            strWhere.Append(houseCode + " ||  '/' ||  " + MyTools.CtrMultiples.ToString() + " || " + sheet2Code + " as areaCount");
            strWhere.Append(",");
            // For example, office name North and number 12 give North-12.
            strWhere.Append(sheetCode + " || '-' || " + houseCode + " as modelCount");
            strWhere.Append(",");
            // The report file name is also the grouping column added below, so the subquery yields
            // one row per report file name.
            strWhere.Append(JW_SeniorHeaderAtlasRpt.ColumnReportFileName);
            #endregion

            strWhere.Append(" from  ");
            strWhere.Append(" " + JW_SeniorHeaderAtlasRpt.TableName + "");
            ISeniorHeaderAtlasRpt oRptDal = new DSeniorHeaderAtlasRpt();
            List<SqlWhere> aListWhere = new List<SqlWhere>();
            // The date window is chosen by comparing short date strings with today's. A start of
            // today adds only an equality test on ColumnDesc with a null value. An end of today
            // adds that test and also a between test joined by OR, after pulling the end back one
            // day. Any other window uses a plain between test on ColumnDesc.
            if (aStartDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                SqlWhere aWhereEqual = oRptDal.GetWhereEqual(ESqlConnectionSign.And,
                 JW_SeniorHeaderAtlasRpt.ColumnDesc, null);
                aListWhere.Add(aWhereEqual);
            }
            else if (aEndDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                SqlWhere aWhereEqual = oRptDal.GetWhereEqual(ESqlConnectionSign.And,
                JW_SeniorHeaderAtlasRpt.ColumnDesc, null);
                aListWhere.Add(aWhereEqual);
                // Example: a start three days ago and an end of today make the between range run
                // from three days ago through yesterday, leaving today to the equality test.
                aEndDate = aEndDate.AddDays(-1);
                SqlWhere aWhereBetweenAnd = oRptDal.GetWhereBetweenAnd(ESqlConnectionSign.OR,
               JW_SeniorHeaderAtlasRpt.ColumnDesc, aStartDate, aEndDate);
                aListWhere.Add(aWhereBetweenAnd);
            }
            else
            {
                SqlWhere aWhereBetweenAnd = oRptDal.GetWhereBetweenAnd(ESqlConnectionSign.And,
                JW_SeniorHeaderAtlasRpt.ColumnDesc, aStartDate, aEndDate);
                aListWhere.Add(aWhereBetweenAnd);
            }

            List<SqlGroup> aListGroup = new List<SqlGroup>();
            SqlGroup aGroupReportFileName = new SqlGroup();
            aGroupReportFileName.ColumnName = JW_SeniorHeaderAtlasRpt.ColumnReportFileName;
            aGroupReportFileName.TableName = JW_SeniorHeaderAtlasRpt.TableName;
            aListGroup.Add(aGroupReportFileName);

            // The subquery's where and group by are appended to strWhere here, before it is
            // embedded below, so its parameters enter ocmdParas ahead of the outer filter's.
            Sql.SqlClauseBuilder.AppendWhere(strWhere, aListWhere, ocmdParas);
            Sql.SqlClauseBuilder.AppendGroupBy(strWhere, aListGroup);

            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select ");

            #region 拼接要查询的字段组成的字符串
            // Column selection repeats the rule in GetSelectUnionCommand: all atlas columns when
            // none are given, otherwise each requested column with a trailing comma.
            if (aColumns == null || aColumns.Length == 0)
            {
                strSql.Append(" " + JW_SeniorHeaderAtlas.TableName + ".*, ");
            }
            else
            {
                foreach (SqlColumn acolumn in aColumns)
                {
                    if (string.IsNullOrEmpty(acolumn.TableName))
                    {
                        strSql.Append(acolumn.ColumnName + ",");
                        continue;
                    }
                    strSql.Append(" " + acolumn.TableName + "." + acolumn.ColumnName + ",");
                }
            }
            strSql.Append(" " + JW_Plan.TableName + ".Plan_Name,");
            strSql.Append(" " + JW_Plan.TableName + ".Plan_Project_Name,");
            strSql.Append(" " + JW_Plan.TableName + ".Plan_Number,");
            strSql.Append(" " + JW_Group.TableName + ".CreateOffice,");
            strSql.Append(" " + JW_Group.TableName + ".GroupNumber,");
            // Unlike GetSelectUnionCommand, Key ends in a comma here because the t2 columns
            // follow.
            strSql.Append(" " + JW_Group.TableName + ".Key,");

            // These read the subquery's aliases by name; the report file name selected in the
            // subquery is not carried into the outer select.
            strSql.Append(" t2." + JW_SeniorHeaderAtlasRpt.ColumnHighGradeNumber + ",");
            strSql.Append(" t2.highNumber,");
            strSql.Append(" t2.lowNumber,");
            strSql.Append(" t2.areaCount,");
            strSql.Append(" t2.modelCount ");
            #endregion

            #region 拼接要查询的表的字符串
            strSql.Append(" from  ");
            strSql.Append(" " + JW_SeniorHeaderAtlas.TableName + "");
            #endregion

            #region 联合查询--计划表 检索条件
            strSql.Append(" inner join " + JW_Plan.TableName + "");
            strSql.Append(" on " + JW_SeniorHeaderAtlas.TableName + ".Plan_Key=" + JW_Plan.TableName + ".Key ");
            #endregion

            #region 联合查询成果--任务组表 检索条件
            strSql.Append(" inner join " + JW_Group.TableName + "");
            strSql.Append(" on " + JW_SeniorHeaderAtlas.TableName + ".Group_Key=" + JW_Group.TableName + ".Key ");
            #endregion

            #region 联合查询fy
            // A left join keeps atlas rows that have no report match, leaving their t2 columns
            // null. Rows match on HighGradeNumber in both tables, and if the subquery returns
            // several rows for one number, the atlas row repeats once per match.
            strSql.Append(" left join (" + strWhere.ToString() + ")as t2 ");
            strSql.Append(" on " + JW_SeniorHeaderAtlas.TableName + "." + JW_SeniorHeaderAtlas.ColumnHighGradeNumber + "" +
                "=t2." + JW_SeniorHeaderAtlasRpt.ColumnHighGradeNumber + "");
            #endregion

            #region 拼接查询的where条件
            // The caller's filter, grouping and sorting apply to the outer query after all joins,
            // and its parameters are appended after the subquery's.
            Sql.SqlClauseBuilder.AppendWhere(strSql, aWhere, ocmdParas);
            #endregion

            #region 拼接分组查询
            Sql.SqlClauseBuilder.AppendGroupBy(strSql, aGroups);
            #endregion

            #region 拼接查询的排序条件
            Sql.SqlClauseBuilder.AppendOrderBy(strSql, aSorts);
            #endregion

            strSql.Append(";");

            DbCommand ocmd = new SQLiteCommand();
            ocmd.Connection = aConn;
            ocmd.CommandText = strSql.ToString();
            ocmd.Parameters.AddRange(ocmdParas.ToArray());
            return ocmd;
        }

        /// <summary>
        /// 获取联合查询的指令
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aWhere"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectUnionComm(DbConnection aConn, List<SqlWhere> aWhere = null,
            List<SqlSort> aSorts = null, List<SqlGroup> aGroups = null)
        {
            // Unlike the other builders, the column list is fixed: five atlas columns plus the
            // plan name and group number, with no caller-supplied columns.
            List<SQLiteParameter> ocmdParas = new List<SQLiteParameter>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select ");

            #region 拼接要查询的字段组成的字符串

            strSql.Append(" " + JW_SeniorHeaderAtlas.TableName + ".Area ,");
            strSql.Append(" " + JW_SeniorHeaderAtlas.TableName + ".Description ,");
            strSql.Append(" " + JW_SeniorHeaderAtlas.TableName + ".HighGradeNumber ,");
            strSql.Append(" " + JW_SeniorHeaderAtlas.TableName + ".LowerLimit ,");
            strSql.Append(" " + JW_SeniorHeaderAtlas.TableName + ".OriginalScale ,");

            strSql.Append(" " + JW_Plan.TableName + ".Plan_Name,");
            // GroupNumber ends the list without a comma, so the from clause can follow directly.
            strSql.Append(" " + JW_Group.TableName + ".GroupNumber");
            #endregion

            #region 拼接要查询的表的字符串
            strSql.Append(" from  " + JW_SeniorHeaderAtlas.TableName);
            #endregion

            #region 联合查询--计划表 检索条件
            // The same inner joins as the other builders apply, so atlas rows without a matching
            // plan or group are left out.
            strSql.Append(" inner join " + JW_Plan.TableName + "");
            strSql.Append(" on " + JW_SeniorHeaderAtlas.TableName + ".Plan_Key=" + JW_Plan.TableName + ".Key ");
            #endregion

            #region 联合查询成果--任务组表 检索条件
            strSql.Append(" inner join " + JW_Group.TableName + "");
            strSql.Append(" on " + JW_SeniorHeaderAtlas.TableName + ".Group_Key=" + JW_Group.TableName + ".Key ");
            #endregion

            #region 拼接查询的where条件
            // Filtering, grouping and sorting go through the same builder calls in the same order
            // as in the other methods, and the command is returned unexecuted.
            Sql.SqlClauseBuilder.AppendWhere(strSql, aWhere, ocmdParas);
            #endregion

            #region 拼接分组查询
            Sql.SqlClauseBuilder.AppendGroupBy(strSql, aGroups);
            #endregion

            #region 拼接查询的排序条件
            Sql.SqlClauseBuilder.AppendOrderBy(strSql, aSorts);
            #endregion

            strSql.Append(";");

            DbCommand ocmd = new SQLiteCommand();
            ocmd.Connection = aConn;
            ocmd.CommandText = strSql.ToString();
            ocmd.Parameters.AddRange(ocmdParas.ToArray());
            return ocmd;
        }
    }
}
