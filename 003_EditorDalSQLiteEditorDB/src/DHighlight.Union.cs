using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Text;

using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Sql;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// Highlight数据操作类: the grid's selects that BHighlight.EditBackupList runs and that no piece of DHighlight
    /// holds: each row with its plan's and group's name, pause and online status (PName, PPause,
    /// PPlanOnlineStatus, GName, GPause, GGroupOnlineStatus), and with the report figures.
    /// </summary>
    public partial class DHighlight
    {
        /// <summary>
        /// 关联查询: the rows (aColumns, or all) with their plan's and group's values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectUnionCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            var oPars = new List<SQLiteParameter>();
            var sbCmd = new StringBuilder();
            AppendUnionSelect(sbCmd, aColumns);
            sbCmd.Append(" FROM " + JW_Highlight.TableName);
            AppendUnionJoins(sbCmd);
            AppendClauses(sbCmd, aWhere, aSorts, aGroups, oPars);
            return UnionCommand(aConn, sbCmd, oPars);
        }

        /// <summary>
        /// 完整查询: as GetSelectUnionCommand, with each row's report figures summed over the dates
        /// from aStartDate to aEndDate: RClick, RImpression, RCost, RCtr (clicks times
        /// MyTools.CtrMultiples over impressions) and RCpc (cost over clicks).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            var oPars = new List<SQLiteParameter>
            {
                new SQLiteParameter { ParameterName = "RptStart", Value = aStartDate.Date },
                new SQLiteParameter { ParameterName = "RptEnd", Value = aEndDate.Date.AddDays(1) },
            };
            var sbCmd = new StringBuilder();
            AppendUnionSelect(sbCmd, aColumns);
            sbCmd.Append(", IFNULL(Rpt.Click,0) AS RClick, IFNULL(Rpt.Impression,0) AS RImpression, IFNULL(Rpt.Cost,0) AS RCost");
            sbCmd.Append(", CASE WHEN Rpt.Impression > 0 THEN Rpt.Click * " + Pro.Common.MyTools.CtrMultiples.ToString(System.Globalization.CultureInfo.InvariantCulture) + " * 1.0 / Rpt.Impression ELSE 0 END AS RCtr");
            sbCmd.Append(", CASE WHEN Rpt.Click > 0 THEN Rpt.Cost * 1.0 / Rpt.Click ELSE 0 END AS RCpc");
            sbCmd.Append(" FROM " + JW_Highlight.TableName);
            AppendUnionJoins(sbCmd);
            sbCmd.Append(" LEFT JOIN (SELECT ID, SUM(Click) AS Click, SUM(Impression) AS Impression, SUM(Cost) AS Cost FROM " + JW_HighlightRpt.TableName
                + " WHERE ReportDate >= @RptStart AND ReportDate < @RptEnd GROUP BY ID) Rpt ON Rpt.ID = " + JW_Highlight.TableName + ".ID");
            AppendClauses(sbCmd, aWhere, aSorts, aGroups, oPars);
            return UnionCommand(aConn, sbCmd, oPars);
        }

        private static void AppendUnionSelect(StringBuilder aCmd, SqlColumn[] aColumns)
        {
            aCmd.Append("SELECT ");
            if (aColumns == null || aColumns.Length == 0)
            {
                aCmd.Append(JW_Highlight.TableName + ".*");
            }
            else
            {
                var lColumns = new List<string>();
                foreach (SqlColumn oColumn in aColumns)
                {
                    lColumns.Add(JW_Highlight.TableName + "." + oColumn.ColumnName);
                }
                aCmd.Append(string.Join(",", lColumns));
            }
            string sPlan = JW_Plan.TableName, sGroup = JW_Group.TableName;
            aCmd.Append(", " + sPlan + ".Name AS PName, " + sPlan + ".Pause AS PPause, " + sPlan + ".OnlineStatus AS PPlanOnlineStatus");
            aCmd.Append(", " + sGroup + ".Name AS GName, " + sGroup + ".Pause AS GPause, " + sGroup + ".OnlineStatus AS GGroupOnlineStatus");
        }

        private static void AppendUnionJoins(StringBuilder aCmd)
        {
            aCmd.Append(" LEFT JOIN " + JW_Plan.TableName + " ON " + JW_Plan.TableName + ".UUID = " + JW_Highlight.TableName + ".PlanUUID");
            aCmd.Append(" LEFT JOIN " + JW_Group.TableName + " ON " + JW_Group.TableName + ".UUID = " + JW_Highlight.TableName + ".GroupUUID");
        }

        private static void AppendClauses(StringBuilder aCmd, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, List<SQLiteParameter> aPars)
        {
            // the joined tables share column names: a filter without a table is the highlight's
            if (aWhere != null)
            {
                foreach (SqlWhere oWhere in aWhere)
                {
                    if (string.IsNullOrEmpty(oWhere.TableName))
                    {
                        oWhere.TableName = JW_Highlight.TableName;
                    }
                }
            }
            SqlClauseBuilder.AppendWhere(aCmd, aWhere, aPars);
            SqlClauseBuilder.AppendGroupBy(aCmd, aGroups);
            SqlClauseBuilder.AppendOrderBy(aCmd, aSorts);
            aCmd.Append(";");
        }

        private static DbCommand UnionCommand(DbConnection aConn, StringBuilder aCmd, List<SQLiteParameter> aPars)
        {
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = aCmd.ToString();
            oRst.Parameters.AddRange(aPars.ToArray());
            return oRst;
        }
    }
}
