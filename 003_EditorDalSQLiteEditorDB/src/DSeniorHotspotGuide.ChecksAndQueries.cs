using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// Builds SQLite select commands for hotspot guides, each joined with its plan and group rows.
    /// </summary>
    public partial class DSeniorHotspotGuide : Basic.DBasic, ISeniorHotspotGuide
    {
        /// <summary>
        /// 获取某重合数存在性检验命令
        /// </summary>
        /// <param name="aConn">数据连接器</param>
        /// <param name="aParentUUID">PID</param>
        /// <returns>存在性检验命令</returns>
        public DbCommand GetRepeatValidCommand(DbConnection aConn, long aParentUUID)
        {
            return null;
        }

        /// <summary>
        /// 获取某重合数存在性检验命令
        /// </summary>
        /// <param name="aConn">数据连接器</param>
        /// <param name="aParentUUID">PID</param>
        /// <returns>存在性检验命令</returns>
        public DbCommand GetConflictValidCommand(DbConnection aConn, long aParentUUID)
        {
            return null;
        }

        // The union and full selects read columns that no part has (the plan's and group's Status, the report's PID, PID2,
        // PID3, EvaluationDate): they stay out of the build (DSeniorHotspotGuide.Union holds this table's).
#if HOTSPOTGUIDE_OTHER_PRODUCT_COLUMNS
        /// <summary>
        /// 根据where条件获取查询的命令
        /// </summary>
        /// <param name="aConn">数据库链接</param>
        /// <param name="aWhere">where条件</param>
        /// <param name="aSorts">排序</param>
        /// <param name="aGroups">分组</param>
        /// <param name="aColumns">查询字段集合</param>
        /// <returns>查询到的记录</returns>
        public DbCommand GetSelectUnionCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder lSqlStringBuilder = new StringBuilder();

            List<SQLiteParameter> lSqlParameters = new List<SQLiteParameter>();

            lSqlStringBuilder.Append("select ");
            // Every column branch ends with a comma because the plan and group columns always
            // follow.
            if (aColumns == null || aColumns.Length == 0)
            {
                // With no columns given, all guide columns are returned ahead of the plan and
                // group columns.
                lSqlStringBuilder.Append(" " + JW_SeniorHotspotGuide.TableName + ".*,");
            }
            else
            {
                foreach (SqlColumn lSqlColumn in aColumns)
                {
                    if (string.IsNullOrEmpty(lSqlColumn.TableName))
                    {
                        lSqlStringBuilder.Append(lSqlColumn.ColumnName + ",");
                    }
                    else
                    {
                        lSqlStringBuilder.Append(" " + lSqlColumn.TableName + "." + lSqlColumn.ColumnName + ",");
                    }
                }
            }
            lSqlStringBuilder.Append(" " + JW_Plan.TableName + "." + JW_Plan.ID);
            lSqlStringBuilder.Append(",");
            lSqlStringBuilder.Append(" " + JW_Plan.TableName + "." + JW_Plan.Name);
            lSqlStringBuilder.Append(",");
            lSqlStringBuilder.Append(" " + JW_Plan.TableName + "." + JW_Plan.Status);
            lSqlStringBuilder.Append(",");
            lSqlStringBuilder.Append(" " + JW_Group.TableName + "." + JW_Group.ID);
            lSqlStringBuilder.Append(",");
            lSqlStringBuilder.Append(" " + JW_Group.TableName + "." + JW_Group.Name);
            lSqlStringBuilder.Append(",");
            lSqlStringBuilder.Append(" " + JW_Group.TableName + "." + JW_Group.Status);
            lSqlStringBuilder.Append(" from ");
            lSqlStringBuilder.Append(" " + JW_SeniorHotspotGuide.TableName + " ");
            lSqlStringBuilder.Append(" left join " + JW_Plan.TableName + " on");
            // Plan and group rows are both matched on the guide's UUID. Left joins keep guides
            // that have neither, with those columns null.
            lSqlStringBuilder.Append(" " + JW_SeniorHotspotGuide.TableName + "." + JW_SeniorHotspotGuide.UUID + " = " + JW_Plan.TableName + "." + JW_Plan.ID + " ");
            lSqlStringBuilder.Append(" left join " + JW_Group.TableName + " on");
            lSqlStringBuilder.Append(" " + JW_SeniorHotspotGuide.TableName + "." + JW_SeniorHotspotGuide.UUID + " = " + JW_Group.TableName + "." + JW_Group.ID + " ");

            //WHERE
            SqlStringTools.FormatSqlWhere(lSqlStringBuilder, aWhere, lSqlParameters);

            SqlStringTools.FormatSqlGroupBy(lSqlStringBuilder, aGroups);

            //ORDERBY
            SqlStringTools.FormatSqlOrderBy(lSqlStringBuilder, aSorts);
            lSqlStringBuilder.Append(";");

            // The command is returned open to the caller, who executes and disposes it. Parameters
            // collected by the where formatter go on with it.
            DbCommand lCommandSelect = new SQLiteCommand();

            lCommandSelect.Connection = aConn;
            lCommandSelect.CommandText = lSqlStringBuilder.ToString();
            lCommandSelect.Parameters.AddRange(lSqlParameters.ToArray());

            return lCommandSelect;
        }

        /// <summary>
        /// 根据某一个or多个条件获取查询的命令
        /// </summary>
        /// <param name="aConn">数据库链接</param>
        /// <param name="aStartDate">开始时间</param>
        /// <param name="aEndDate">截至时间</param>
        /// <param name="aWhere">where条件</param>
        /// <param name="aSorts">排序</param>
        /// <param name="aGroups">分组</param>
        /// <param name="aColumns">查询字段集合</param>
        /// <returns>查询到的记录</returns>
        public DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            List<SQLiteParameter> lWhereSqlParameters = new List<SQLiteParameter>();
            //子查询
            StringBuilder lWhereSqlStringBuilder = new StringBuilder();
            lWhereSqlStringBuilder.Append("select ");
            // The report columns are qualified and summed over the range here for the arithmetic below and aliased back to
            // their bare names, so the outer query can read them as j.<name>.
            string lColumnUUID2 = " SUM(" + JW_SeniorHotspotGuideRpt.TableName + "." + JW_SeniorHotspotGuideRpt.PID2 + ")";
            string lColumnUUID3 = " SUM(" + JW_SeniorHotspotGuideRpt.TableName + "." + JW_SeniorHotspotGuideRpt.PID3 + ")";
            string lColumnUUID4 = " SUM(" + JW_SeniorHotspotGuideRpt.TableName + "." + JW_SeniorHotspotGuideRpt.ID + ")";
            lWhereSqlStringBuilder.Append(lColumnUUID2 + " AS " + JW_SeniorHotspotGuideRpt.PID2);
            lWhereSqlStringBuilder.Append(",");
            lWhereSqlStringBuilder.Append(lColumnUUID3 + " AS " + JW_SeniorHotspotGuideRpt.PID3);
            lWhereSqlStringBuilder.Append(",");
            lWhereSqlStringBuilder.Append(lColumnUUID4 + " AS " + JW_SeniorHotspotGuideRpt.ID);
            lWhereSqlStringBuilder.Append(",");
            // Ctr is PID2 times CtrMultiples divided by ID. If both operands are integers, SQLite
            // truncates the result: 5 * 100 / 200 gives 2. A zero ID yields NULL in SQLite rather
            // than an error.
            lWhereSqlStringBuilder.Append(lColumnUUID2 + " * " + Pro.Common.MyTools.CtrMultiples.ToString() + " / " + lColumnUUID4 + " AS Ctr");
            lWhereSqlStringBuilder.Append(",");
            // Rate is PID3 divided by PID2. A zero PID2 gives NULL, and integer operands truncate,
            // so 3 / 4 gives 0.
            lWhereSqlStringBuilder.Append(lColumnUUID3 + " / " + lColumnUUID2 + " AS Rate");
            lWhereSqlStringBuilder.Append(",");
            // PID is left unqualified because the outer join matches guide UUID against j.PID.
            lWhereSqlStringBuilder.Append(JW_SeniorHotspotGuideRpt.PID);
            lWhereSqlStringBuilder.Append(" from ");
            lWhereSqlStringBuilder.Append(" " + JW_SeniorHotspotGuideRpt.TableName + " ");

            ISeniorHotspotGuideRpt lDSeniorHotspotGuideRpt = new DSeniorHotspotGuideRpt();
            List<SqlWhere> lSqlWheres = new List<SqlWhere>();
            // Dates are compared by their short date strings, so only the calendar day counts and
            // the time of day is ignored. Today's rows are matched by EvaluationDate equal to "0",
            // not by a date range.
            if (aStartDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                // A range that starts today asks only for the "0" rows, whatever the end date is.
                SqlWhere lSqlWhere = lDSeniorHotspotGuideRpt.GetWhereEqual(ESqlConnectionSign.And, JW_SeniorHotspotGuideRpt.EvaluationDate, "0");
                lSqlWheres.Add(lSqlWhere);
            }
            else if (aEndDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                // A range ending today needs both today's "0" rows and the dated rows before
                // today.
                SqlWhere lSqlWhere = lDSeniorHotspotGuideRpt.GetWhereEqual(ESqlConnectionSign.And, JW_SeniorHotspotGuideRpt.EvaluationDate, "0");
                lSqlWheres.Add(lSqlWhere);
                // The end moves back one day so the dated range stops at yesterday, while today
                // comes from the "0" rows. For example, start on the 1st and end today on the 5th
                // gives EvaluationDate = "0" OR between the 1st and the 4th.
                aEndDate = aEndDate.AddDays(-1);//结束时间（减一天之后的数据信息）
                // This condition is joined with Or, so a row passes if it matches either
                // condition.
                SqlWhere lSqlWhere2 = lDSeniorHotspotGuideRpt.GetWhereBetweenAnd(ESqlConnectionSign.OR, JW_SeniorHotspotGuideRpt.EvaluationDate, aStartDate, aEndDate);
                lSqlWheres.Add(lSqlWhere2);
            }
            else
            {
                // A range that does not touch today is matched by dates alone.
                SqlWhere lSqlWhere = lDSeniorHotspotGuideRpt.GetWhereBetweenAnd(ESqlConnectionSign.And, JW_SeniorHotspotGuideRpt.EvaluationDate, aStartDate, aEndDate);
                lSqlWheres.Add(lSqlWhere);
            }

            // Grouping by PID gives one report row per guide, so the left join cannot duplicate
            // guide rows.
            List<SqlGroup> lSqlGroups = new List<SqlGroup>();
            SqlGroup lSqlGroup = new SqlGroup();
            lSqlGroup.ColumnName = JW_SeniorHotspotGuideRpt.PID;
            lSqlGroup.TableName = JW_SeniorHotspotGuideRpt.TableName;
            lSqlGroups.Add(lSqlGroup);

            //将where条件添加到子查询中
            SqlStringTools.FormatSqlWhere(lWhereSqlStringBuilder, lSqlWheres, lWhereSqlParameters);
            SqlStringTools.FormatSqlGroupBy(lWhereSqlStringBuilder, lSqlGroups);

            //主sql字符串
            StringBuilder lSqlStringBuilder = new StringBuilder();
            lSqlStringBuilder.Append("select ");
            if (aColumns == null || aColumns.Length == 0)
            {
                lSqlStringBuilder.Append(" " + JW_SeniorHotspotGuide.TableName + ".*,");
            }
            else
            {
                foreach (SqlColumn lSqlColumn in aColumns)
                {
                    if (string.IsNullOrEmpty(lSqlColumn.TableName))
                    {
                        lSqlStringBuilder.Append(lSqlColumn.ColumnName + ",");
                    }
                    else
                    {
                        lSqlStringBuilder.Append(" " + lSqlColumn.TableName + "." + lSqlColumn.ColumnName + ",");
                    }
                }
            }
            lSqlStringBuilder.Append(" " + JW_Plan.TableName + "." + JW_Plan.ID);
            lSqlStringBuilder.Append(",");
            lSqlStringBuilder.Append(" " + JW_Plan.TableName + "." + JW_Plan.Name);
            lSqlStringBuilder.Append(",");
            lSqlStringBuilder.Append(" " + JW_Plan.TableName + "." + JW_Plan.Status);
            lSqlStringBuilder.Append(",");
            lSqlStringBuilder.Append(" " + JW_Group.TableName + "." + JW_Group.ID);
            lSqlStringBuilder.Append(",");
            lSqlStringBuilder.Append(" " + JW_Group.TableName + "." + JW_Group.Name);
            lSqlStringBuilder.Append(",");
            lSqlStringBuilder.Append(" " + JW_Group.TableName + "." + JW_Group.Status);
            lSqlStringBuilder.Append(",");
            lSqlStringBuilder.Append(" j." + JW_SeniorHotspotGuideRpt.PID2);
            lSqlStringBuilder.Append(",");
            lSqlStringBuilder.Append(" j." + JW_SeniorHotspotGuideRpt.PID3);
            lSqlStringBuilder.Append(",");
            lSqlStringBuilder.Append(" j." + JW_SeniorHotspotGuideRpt.ID);
            lSqlStringBuilder.Append(",");
            lSqlStringBuilder.Append(" j.Ctr");
            lSqlStringBuilder.Append(",");
            lSqlStringBuilder.Append(" j.Rate");
            lSqlStringBuilder.Append(" from ");
            lSqlStringBuilder.Append(" " + JW_SeniorHotspotGuide.TableName + " ");
            lSqlStringBuilder.Append(" left join " + JW_Plan.TableName + " on");
            lSqlStringBuilder.Append(" " + JW_SeniorHotspotGuide.TableName + "." + JW_SeniorHotspotGuide.UUID + " = " + JW_Plan.TableName + "." + JW_Plan.ID + " ");
            lSqlStringBuilder.Append(" left join " + JW_Group.TableName + " on");
            lSqlStringBuilder.Append(" " + JW_SeniorHotspotGuide.TableName + "." + JW_SeniorHotspotGuide.UUID + " = " + JW_Group.TableName + "." + JW_Group.ID + " ");
            // A left join on the subquery keeps guides with no report rows in the range. Their j
            // columns come back null.
            lSqlStringBuilder.Append(" left join (" + lWhereSqlStringBuilder.ToString() + ") j on");
            lSqlStringBuilder.Append(" " + JW_SeniorHotspotGuide.TableName + "." + JW_SeniorHotspotGuide.UUID + " = j." + JW_SeniorHotspotGuideRpt.PID + " ");
            // The subquery's parameters are copied in first because its text comes before the
            // outer where in the final command. Both sets must travel on the same command.
            List<SQLiteParameter> lSqlParameters = new List<SQLiteParameter>(lWhereSqlParameters);

            //WHERE
            SqlStringTools.FormatSqlWhere(lSqlStringBuilder, aWhere, lSqlParameters);

            SqlStringTools.FormatSqlGroupBy(lSqlStringBuilder, aGroups);

            //ORDERBY
            SqlStringTools.FormatSqlOrderBy(lSqlStringBuilder, aSorts);
            lSqlStringBuilder.Append(";");
            DbCommand lCommandSelect = new SQLiteCommand();
            lCommandSelect.Connection = aConn;
            lCommandSelect.CommandText = lSqlStringBuilder.ToString();
            lCommandSelect.Parameters.AddRange(lSqlParameters.ToArray());
            return lCommandSelect;
        }
#endif
    }
}
