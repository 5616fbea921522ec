/*
 * Builds SQLite SELECT commands that read link rows inner-joined to the plan table on PlanID and
 * the group table on GroupID. Callers can pass filters, grouping, sorting and a column list. The
 * second method also joins a grouped subquery over the report table, filtered by a date range.
 * Each method gathers its parameters in one list that Sql.SqlClauseBuilder.AppendWhere fills, then
 * adds them to the command. Both methods return an unexecuted command bound to the given
 * connection, which must be a SQLiteConnection.
 */
namespace Editor.DalSQLite.EditorDB
{
    using Editor.DalInterface.Basic;
    using Editor.DalInterface.EditorDB;
    using Editor.DalSQLite.Basic;
    using Editor.Domain.Common;
    using Editor.Domain.EditorDB;
    using Editor.Domain.SQL.Enum;
    using Editor.Domain.SQL.Model;
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Data.SQLite;
    using System.Runtime.CompilerServices;
    using System.Text;

    public partial class DSeniorImgLink : DBasic, ISeniorImgLink, IBasic
    {
        /// <summary>
        /// Builds one query of link, plan and group columns. The caller's WHERE, GROUP BY and ORDER
        /// BY lists shape the result, and the caller runs and disposes the returned command.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectUnionCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder builder = new StringBuilder();
            // Filled by SqlClauseBuilder.AppendWhere while the WHERE text is written; parameter names in the SQL
            // and in this list must stay in step.
            List<SQLiteParameter> list = new List<SQLiteParameter>();
            builder.Append("SELECT ");
            // A null or empty column array selects every link-table column. Otherwise each
            // SqlColumn adds its own entry, and every entry ends in a comma because the fixed plan
            // and group columns always follow.
            if ((aColumns == null) || (aColumns.Length == 0))
            {
                builder.Append("JW_SeniorImgLink" + JW_SeniorImgLink.TableName + ".*,");
            }
            else
            {
                foreach (SqlColumn column in aColumns)
                {
                    // A column with no TableName is written bare, and SQLite resolves it against
                    // the joined tables.
                    if (string.IsNullOrEmpty(column.TableName))
                    {
                        builder.Append(column.ColumnName + ",");
                    }
                    else
                    {
                        builder.Append(string.Concat(new object[] { "JW_SeniorImgLink", column.TableName, ".", column.ColumnName, "," }));
                    }
                }
            }
            // These six plan and group columns are added whatever aColumns holds. The last one
            // ends without a comma, which is what lets every earlier entry end with one.
            builder.Append("JW_SeniorImgLink" + JW_Plan.TableName + ".ProjectCode");
            builder.Append(",");
            builder.Append("JW_SeniorImgLink" + JW_Plan.TableName + ".StationValueInit");
            builder.Append(",");
            builder.Append("JW_SeniorImgLink" + JW_Plan.TableName + ".StationMarkInit");
            builder.Append(",");
            builder.Append("JW_SeniorImgLink" + JW_Group.TableName + ".GroupValue");
            builder.Append(",");
            builder.Append("JW_SeniorImgLink" + JW_Group.TableName + ".WireFeedmechanismCode");
            builder.Append(",");
            builder.Append("JW_SeniorImgLink" + JW_Group.TableName + ".MainEquipmentCode");
            builder.Append(" ");
            builder.Append("FROM " + JW_SeniorImgLink.TableName + " JW_SeniorImgLink ");
            builder.Append("INNER JOIN " + JW_Plan.TableName + " ");
            builder.Append(" ON JW_SeniorImgLink." + JW_SeniorImgLink.TableName + ".PlanID = " + JW_Plan.TableName + ".ID ");
            builder.Append("INNER JOIN " + JW_Group.TableName + " ");
            builder.Append(" ON JW_SeniorImgLink." + JW_SeniorImgLink.TableName + ".GroupID = " + JW_Group.TableName + ".ID ");
            // The helpers append WHERE, then GROUP BY, then ORDER BY, in that order; the caller's
            // sort and group lists pass straight through.
            Sql.SqlClauseBuilder.AppendWhere(builder, aWhere, list);
            Sql.SqlClauseBuilder.AppendGroupBy(builder, aGroups);
            Sql.SqlClauseBuilder.AppendOrderBy(builder, aSorts);
            builder.Append(";");
            // The cast throws InvalidCastException when aConn is not a SQLiteConnection.
            DbCommand command = new SQLiteCommand {
                Connection = (SQLiteConnection)aConn,
                CommandText = builder.ToString()
            };
            // Parameters are added only after all clauses are built, so the list holds every value
            // that AppendWhere collected.
            command.Parameters.AddRange(list.ToArray());
            return command;
        }

        /// <summary>
        /// Builds the report subquery in builder first, then embeds its text as the derived table
        /// SrInfoSchedule in the outer query held in builder2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // This list is shared by both WHERE clauses. The subquery's date filter adds its
            // parameters first and the caller's aWhere adds its parameters after, so their order
            // follows the order of the SQL text.
            List<SQLiteParameter> list = new List<SQLiteParameter>();
            StringBuilder builder = new StringBuilder();
            builder.Append("SELECT ");
            string str = "JW_SeniorImgLinkRpt" + JW_SeniorImgLinkRpt.TableName;
            string str2 = "JW_SeniorImgLinkRpt" + JW_SeniorImgLinkRpt.TableName;
            string str3 = "JW_SeniorImgLinkRpt" + JW_SeniorImgLinkRpt.TableName;
            builder.Append(str + ".StartSrInfoID");
            builder.Append(",");
            builder.Append(str2 + ".EndSrInfoID");
            builder.Append(",");
            builder.Append(str3 + ".RightCameraAcquisitionTime as ActStartTime");
            builder.Append(",");
            // ActEndTime is computed inside SQL. The current value of
            // Pro.Common.MyTools.CtrMultiples is written into the statement as literal text rather
            // than passed as a parameter.
            builder.Append(str + ".RightCameraAcquisitionTime + " + Pro.Common.MyTools.CtrMultiples.ToString() + " * " + str3 + ".RightCameraAcquisitionTime as ActEndTime");
            builder.Append(",");
            builder.Append(str2 + ".RightCameraAcquisitionTime - " + str + ".RightCameraAcquisitionTime as PlanStartTime");
            builder.Append(",");
            // SrTotalMilePost is left unqualified. It is also the grouping column, so the subquery
            // yields one row per milepost value.
            builder.Append("SrTotalMilePost");
            builder.Append(" ");
            builder.Append("FROM " + JW_SeniorImgLinkRpt.TableName + " JW_SeniorImgLink ");
            ISeniorImgLinkRpt rpt = new DSeniorImgLinkRpt();
            List<SqlWhere> list2 = new List<SqlWhere>();
            // Dates are compared as current-culture short date strings against today, so only the
            // day counts and not the time. If the start date is today, the filter is only
            // RightCameraAcquisitionTime equal to "0". If the end date is today, the filter is
            // that equality or a between-range. In every other case it is a plain between-range
            // from aStartDate to aEndDate.
            if (aStartDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                SqlWhere item = rpt.GetWhereEqual(ESqlConnectionSign.And, "RightCameraAcquisitionTime", "0");
                list2.Add(item);
            }
            else if (aEndDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                SqlWhere where3 = rpt.GetWhereEqual(ESqlConnectionSign.And, "RightCameraAcquisitionTime", "0");
                list2.Add(where3);
                // When the end date is today, the range end moves back one day and keeps its time
                // of day. For a range from day 1 to today on day 5, the between-range covers day 1
                // to day 4, and the "0" equality is ORed with it.
                aEndDate = aEndDate.AddDays(-1.0);
                // The OR connector joins this range to the equality above, so a row matching
                // either condition passes.
                SqlWhere where4 = rpt.GetWhereBetweenAnd(ESqlConnectionSign.OR, "RightCameraAcquisitionTime", aStartDate, aEndDate);
                list2.Add(where4);
            }
            else
            {
                SqlWhere where5 = rpt.GetWhereBetweenAnd(ESqlConnectionSign.And, "RightCameraAcquisitionTime", aStartDate, aEndDate);
                list2.Add(where5);
            }
            // The subquery always groups by the report table's SrTotalMilePost. This grouping is
            // fixed and separate from the caller's aGroups.
            List<SqlGroup> list3 = new List<SqlGroup>();
            SqlGroup group = new SqlGroup {
                ColumnName = "SrTotalMilePost",
                TableName = JW_SeniorImgLinkRpt.TableName
            };
            list3.Add(group);
            // The subquery gets WHERE and GROUP BY but no ORDER BY. The caller's sort applies only
            // to the outer query.
            Sql.SqlClauseBuilder.AppendWhere(builder, list2, list);
            Sql.SqlClauseBuilder.AppendGroupBy(builder, list3);
            StringBuilder builder2 = new StringBuilder();
            builder2.Append("SELECT ");
            if ((aColumns == null) || (aColumns.Length == 0))
            {
                builder2.Append("JW_SeniorImgLink" + JW_SeniorImgLink.TableName + ".*,");
            }
            else
            {
                foreach (SqlColumn column in aColumns)
                {
                    if (string.IsNullOrEmpty(column.TableName))
                    {
                        builder2.Append(column.ColumnName + ",");
                    }
                    else
                    {
                        builder2.Append(string.Concat(new object[] { "JW_SeniorImgLink", column.TableName, ".", column.ColumnName, "," }));
                    }
                }
            }
            builder2.Append("JW_SeniorImgLink" + JW_Plan.TableName + ".ProjectCode");
            builder2.Append(",");
            builder2.Append("JW_SeniorImgLink" + JW_Plan.TableName + ".StationValueInit");
            builder2.Append(",");
            builder2.Append("JW_SeniorImgLink" + JW_Plan.TableName + ".StationMarkInit");
            builder2.Append(",");
            builder2.Append("JW_SeniorImgLink" + JW_Group.TableName + ".GroupValue");
            builder2.Append(",");
            builder2.Append("JW_SeniorImgLink" + JW_Group.TableName + ".WireFeedmechanismCode");
            builder2.Append(",");
            builder2.Append("JW_SeniorImgLink" + JW_Group.TableName + ".MainEquipmentCode");
            builder2.Append(",");
            // Fields from the derived table follow the plan and group columns. Callers reading by
            // position must allow for them after their own selected columns.
            builder2.Append("SrInfoSchedule.ActStartTime");
            builder2.Append(",");
            builder2.Append("SrInfoSchedule.ActEndTime");
            builder2.Append(",");
            builder2.Append("SrInfoSchedule.PlanStartTime");
            builder2.Append(",");
            builder2.Append("SrInfoSchedule.PlanEndTime");
            builder2.Append(",");
            builder2.Append("SrInfoSchedule.SrTotalMilePost");
            builder2.Append(" ");
            builder2.Append("FROM " + JW_SeniorImgLink.TableName + " JW_SeniorImgLink ");
            builder2.Append("INNER JOIN " + JW_Plan.TableName + " ");
            builder2.Append(" ON JW_SeniorImgLink." + JW_SeniorImgLink.TableName + ".PlanID = " + JW_Plan.TableName + ".ID ");
            builder2.Append("INNER JOIN " + JW_Group.TableName + " ");
            builder2.Append(" ON JW_SeniorImgLink." + JW_SeniorImgLink.TableName + ".GroupID = " + JW_Group.TableName + ".ID ");
            // The subquery is pasted into the outer text as written. Its parameter placeholders
            // stay in the SQL, and their values are already in the shared list.
            builder2.Append("INNER JOIN (" + builder.ToString() + ") SrInfoSchedule ");
            // The inner join keeps only link rows whose SrTotalMilePost has a matching grouped row
            // in SrInfoSchedule. A link row with no match in the date-filtered report data is
            // dropped.
            builder2.Append(" ON JW_SeniorImgLink." + JW_SeniorImgLink.TableName + ".SrTotalMilePost = SrInfoSchedule.SrTotalMilePost ");
            // The caller's filters apply to the outer joined result, after the subquery's date
            // filter has already limited SrInfoSchedule.
            Sql.SqlClauseBuilder.AppendWhere(builder2, aWhere, list);
            Sql.SqlClauseBuilder.AppendGroupBy(builder2, aGroups);
            Sql.SqlClauseBuilder.AppendOrderBy(builder2, aSorts);
            builder2.Append(";");
            DbCommand command = new SQLiteCommand {
                Connection = (SQLiteConnection)aConn,
                CommandText = builder2.ToString()
            };
            // This one call adds the parameters from both the subquery's date filter and the
            // caller's outer filters.
            command.Parameters.AddRange(list.ToArray());
            return command;
        }
    }
}
