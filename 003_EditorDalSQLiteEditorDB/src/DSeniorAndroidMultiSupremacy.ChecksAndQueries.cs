using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DSeniorAndroidMultiSupremacy : DBasic, ISeniorAndroidMultiSupremacy
    {
        /// <summary>
        /// 查看是是否有已经录入过的重复单号
        /// </summary>
        /// <param name="aParentUUID">当天白单母单UUID</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRepeatValidCommand(DbConnection aConn, long aParentUUID)
        {
            return null;
        }

        /// <summary>
        /// 查看是否有冲突单，与订单冲突
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetConflictValidCommand(DbConnection aConn, long aParentUUID)
        {
            return null;
        }

        // The union and full selects read another product's columns (JW_Plan.GroupName/GroupEndTime/GroupNameGroup,
        // JW_Group.GroupID/GroupDIYName, a ParentUUID join, report F12/SpindleQuantity/PulledLength/SliceNumber/RTime)
        // that no table holds: kept under #if; this component's are in DSeniorAndroidMultiSupremacy.Table.cs.
#if ANDROIDMULTISUPREMACY_OTHER_PRODUCT_COLUMNS
        /// <summary>
        /// 获取联合统计
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectUnionCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder lsb = new StringBuilder();
            List<SQLiteParameter> lparams = new List<SQLiteParameter>();

            lsb.Append("SELECT ");

            // When no columns are given, every column of the record table is selected. The plan
            // and group columns are always appended after it.
            if (aColumns == null || aColumns.Length == 0)
            {
                lsb.Append(JW_SeniorAndroidMultiSupremacy.TableName + ".*, ");
            }
            else
            {
                foreach (SqlColumn item in aColumns)
                {
                    if (string.IsNullOrEmpty(item.TableName))
                    {
                        lsb.Append(item.ColumnName + ",");
                    }
                    else
                    {
                        lsb.Append(item.TableName + "." + item.ColumnName + ",");
                    }
                }                
            }
            // Each caller-supplied column ends with a comma, so this fixed list must always follow
            // it. Otherwise the SELECT list would end in a dangling comma.
            lsb.Append(JW_Plan.TableName + ".GroupName,");
            lsb.Append(JW_Plan.TableName + ".GroupEndTime,");
            lsb.Append(JW_Plan.TableName + ".GroupNameGroup,");
            lsb.Append(JW_Group.TableName + ".GroupID,");
            lsb.Append(JW_Group.TableName + ".GroupDIYName,");
            lsb.Append(JW_Group.TableName + ".GroupName");
            lsb.Append(" ");

            lsb.Append(" FROM " + JW_SeniorAndroidMultiSupremacy.TableName);
            lsb.Append(" LEFT JOIN " + JW_Plan.TableName);
            lsb.Append(" ON " + JW_SeniorAndroidMultiSupremacy.TableName + ".ParentUUID=" + JW_Plan.TableName + ".UUID");
            lsb.Append(" LEFT JOIN " + JW_Group.TableName);
            lsb.Append(" ON " + JW_SeniorAndroidMultiSupremacy.TableName + ".ParentUUID=" + JW_Group.TableName + ".ParentUUID");

            // The WHERE clause must come before ORDER BY and GROUP BY in the text. The order of
            // these calls sets the clause order in the SQL.
            Sql.SqlClauseBuilder.AppendWhere(lsb, aWhere, lparams);
            Sql.SqlClauseBuilder.AppendGroupBy(lsb, aGroups);
            Sql.SqlClauseBuilder.AppendOrderBy(lsb, aSorts);

            lsb.Append(";");

            DbCommand lcmd = new SQLiteCommand();
            lcmd.Connection = aConn;
            lcmd.CommandText = lsb.ToString();
            lcmd.Parameters.AddRange(lparams.ToArray());
            return lcmd;
        }

        /// <summary>
        /// 获取全部数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // This method builds a subquery of report totals per SliceNumber over a date range. It
            // then left-joins that subquery onto the same record, plan and group query that
            // GetSelectUnionCommand builds.
            List<SQLiteParameter> lparams = new List<SQLiteParameter>();
            StringBuilder lsb = new StringBuilder();
            lsb.Append("SELECT ");

            string lRptTable = JW_SeniorAndroidMultiSupremacyRpt.TableName;
            string lF12 = "SUM(" + lRptTable + ".F12)";
            string lSpindle = "SUM(" + lRptTable + ".SpindleQuantity)";
            string lPulled = "SUM(" + lRptTable + ".PulledLength)";

            lsb.Append(lF12 + " AS F12");
            lsb.Append(",");
            lsb.Append(lSpindle + " AS SpindleQuantity");
            lsb.Append(",");
            lsb.Append(lPulled + " AS PulledLength");
            lsb.Append(",");
            // F12Rate is total F12 times MyTools.CtrMultiples divided by total PulledLength. When
            // the summed PulledLength is zero or null, SQLite yields NULL for this column rather
            // than raising an error.
            lsb.Append(lF12 + "*" + MyTools.CtrMultiples.ToString() + "/" + lPulled + " AS F12Rate");
            lsb.Append(",");
            lsb.Append(lSpindle + "-" + lF12 + " AS SpindleRest");
            lsb.Append(",");
            lsb.Append("SliceNumber");
            lsb.Append(" ");
            lsb.Append(" FROM " + lRptTable);

            ISeniorAndroidMultiSupremacyRpt lRpt = new DSeniorAndroidMultiSupremacyRpt();
            List<SqlWhere> lwhere1 = new List<SqlWhere>();
            string lToday = DateTime.Now.ToShortDateString();

            // If the start date is today, the only filter is RTime equal to the literal "Today",
            // so aEndDate is ignored. The comparison uses the short date string of the current
            // culture, so the time of day has no effect.
            if (aStartDate.ToShortDateString().Equals(lToday))
            {
                lwhere1.Add(lRpt.GetWhereEqual(ESqlConnectionSign.OR, "RTime", "Today"));
            }
            else if (aEndDate.ToShortDateString().Equals(lToday))
            {
                // If only the end date is today, today's rows are selected by the "Today" marker,
                // and the rest of the range is moved back one day to end on yesterday. For
                // example, a range from the 3rd to today the 10th becomes "Today" or RTime between
                // the 3rd and the 9th.
                lwhere1.Add(lRpt.GetWhereEqual(ESqlConnectionSign.OR, "RTime", "Today"));
                // This change only affects the local copy of aEndDate, so the caller's value is
                // unchanged.
                aEndDate = aEndDate.AddDays(-1);
                lwhere1.Add(lRpt.GetWhereBetweenAnd(ESqlConnectionSign.And, "RTime", aStartDate, aEndDate));
            }
            else
            {
                // For a range with no today in it, only the between filter is used. The Or
                // connector is passed as for the first condition in the other branches.
                lwhere1.Add(lRpt.GetWhereBetweenAnd(ESqlConnectionSign.OR, "RTime", aStartDate, aEndDate));
            }

            List<SqlGroup> lgroup = new List<SqlGroup>();
            SqlGroup lSqlGroup = new SqlGroup();
            lSqlGroup.ColumnName = "SliceNumber";
            lSqlGroup.TableName = lRptTable;

            lgroup.Add(lSqlGroup);
            // The filter parameters for the report are added to lparams before the outer filters.
            // Both sets end up in the same command, because the subquery text is embedded in the
            // outer query.
            Sql.SqlClauseBuilder.AppendWhere(lsb, lwhere1, lparams);
            // Grouping by SliceNumber gives one total row per slice. This lets the join at Rpt
            // match each record to at most one report row.
            Sql.SqlClauseBuilder.AppendGroupBy(lsb, lgroup);

            StringBuilder lsbFull = new StringBuilder();
            lsbFull.Append("SELECT ");

            if (aColumns == null || aColumns.Length == 0)
            {
                lsbFull.Append(JW_SeniorAndroidMultiSupremacy.TableName + ".*, ");
            }
            else
            {
                foreach (SqlColumn item in aColumns)
                {
                    if (string.IsNullOrEmpty(item.TableName))
                    {
                        lsbFull.Append(item.ColumnName + ",");
                    }
                    else
                    {
                        lsbFull.Append(item.TableName + "." + item.ColumnName + ",");
                    }
                }
            }
            lsbFull.Append(JW_Plan.TableName + ".GroupName,");
            lsbFull.Append(JW_Plan.TableName + ".GroupEndTime,");
            lsbFull.Append(JW_Plan.TableName + ".GroupNameGroup,");
            lsbFull.Append(JW_Group.TableName + ".GroupID,");
            lsbFull.Append(JW_Group.TableName + ".GroupDIYName,");
            lsbFull.Append(JW_Group.TableName + ".GroupName,");
            // These columns come from the Rpt alias defined below. Their names have to match the
            // AS aliases in the subquery.
            lsbFull.Append("Rpt.F12,");
            lsbFull.Append("Rpt.SpindleQuantity,");
            lsbFull.Append("Rpt.PulledLength,");
            lsbFull.Append("Rpt.F12Rate,");
            lsbFull.Append("Rpt.SpindleRest");
            lsbFull.Append(" ");

            lsbFull.Append(" FROM " + JW_SeniorAndroidMultiSupremacy.TableName);
            lsbFull.Append(" LEFT JOIN " + JW_Plan.TableName);
            lsbFull.Append(" ON " + JW_SeniorAndroidMultiSupremacy.TableName + ".ParentUUID=" + JW_Plan.TableName + ".UUID");
            lsbFull.Append(" LEFT JOIN " + JW_Group.TableName);
            lsbFull.Append(" ON " + JW_SeniorAndroidMultiSupremacy.TableName + ".ParentUUID=" + JW_Group.TableName + ".ParentUUID");
            // The join is a LEFT JOIN, so records with no report rows in the range are still
            // returned, with null totals.
            lsbFull.Append(" LEFT JOIN (" + lsb.ToString() + ") AS Rpt");
            lsbFull.Append(" ON " + JW_SeniorAndroidMultiSupremacy.TableName + ".SliceNumber=Rpt.SliceNumber");

            Sql.SqlClauseBuilder.AppendWhere(lsbFull, aWhere, lparams);
            Sql.SqlClauseBuilder.AppendGroupBy(lsbFull, aGroups);
            Sql.SqlClauseBuilder.AppendOrderBy(lsbFull, aSorts);

            lsbFull.Append(";");

            DbCommand lcmd = new SQLiteCommand();
            lcmd.Connection = aConn;
            lcmd.CommandText = lsbFull.ToString();
            lcmd.Parameters.AddRange(lparams.ToArray());
            return lcmd;
        }
#endif
    }
}
