using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using Sql;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// Ios数据操作类: the union and report selects that BIos.EditBackupList's grid loads call through IIos (as
    /// DSublink's): the asked columns with the plan's and group's name, pause and online status
    /// (PName, PPause, PPlanOnlineStatus, GName, GPause, GGroupOnlineStatus), and with the report
    /// totals of JW_IosRpt between two dates (RClick, RCost, RImpression, RCtr, RCpc).
    /// </summary>
    public partial class DIos
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectUnionCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder sbCmd = new StringBuilder();
            List<SQLiteParameter> oPars = new List<SQLiteParameter>();
            sbCmd.Append("SELECT " + UnionColumns(aColumns) + " FROM " + JW_Ios.TableName + UnionJoins());
            SqlClauseBuilder.AppendWhere(sbCmd, aWhere, oPars);
            SqlClauseBuilder.AppendGroupBy(sbCmd, aGroups);
            SqlClauseBuilder.AppendOrderBy(sbCmd, aSorts);
            sbCmd.Append(";");
            return FullCommand(aConn, sbCmd.ToString(), oPars);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder sbCmd = new StringBuilder();
            List<SQLiteParameter> oPars = new List<SQLiteParameter>();
            List<SqlWhere> rptWheres = new List<SqlWhere>
            {
                GetWhere(JW_IosRpt.TableName, "ReportDate", ESqlConnectionSign.And, ESqlSearchSign.BetweenAnd, new string[2] { SqlClauseBuilder.FormatDate(aStartDate), SqlClauseBuilder.FormatDateTime(aEndDate) }, false, ""),
            };
            StringBuilder sbRpt = new StringBuilder();
            sbRpt.Append("SELECT ID,SUM(Click) AS RClick,SUM(Cost) AS RCost,SUM(Impression) AS RImpression,");
            sbRpt.Append("SUM(Click)*" + MyTools.CtrMultiples.ToString() + "/SUM(Impression) AS RCtr,SUM(Cost)/SUM(Click) AS RCpc");
            sbRpt.Append(" FROM " + JW_IosRpt.TableName + " ");
            SqlClauseBuilder.AppendWhere(sbRpt, rptWheres, oPars);
            sbRpt.Append(" GROUP BY ID");

            sbCmd.Append("SELECT " + UnionColumns(aColumns) + ",Rpt.RClick,Rpt.RCost,Rpt.RImpression,Rpt.RCtr,Rpt.RCpc");
            sbCmd.Append(" FROM " + JW_Ios.TableName + UnionJoins());
            sbCmd.Append(" LEFT JOIN (" + sbRpt.ToString() + ") Rpt ON " + JW_Ios.TableName + ".ID=Rpt.ID ");
            SqlClauseBuilder.AppendWhere(sbCmd, aWhere, oPars);
            SqlClauseBuilder.AppendGroupBy(sbCmd, aGroups);
            SqlClauseBuilder.AppendOrderBy(sbCmd, aSorts);
            sbCmd.Append(";");
            return FullCommand(aConn, sbCmd.ToString(), oPars);
        }

        private static string UnionColumns(SqlColumn[] aColumns)
        {
            string columns = aColumns == null || aColumns.Length == 0
                ? JW_Ios.TableName + ".*"
                : string.Join(",", aColumns.Select(c => string.IsNullOrEmpty(c.TableName) ? c.ColumnName : c.TableName + "." + c.ColumnName));
            return columns + "," + JW_Plan.TableName + ".Name AS PName," + JW_Plan.TableName + ".Pause AS PPause," + JW_Plan.TableName + ".OnlineStatus AS PPlanOnlineStatus,"
                + JW_Group.TableName + ".Name AS GName," + JW_Group.TableName + ".Pause AS GPause," + JW_Group.TableName + ".OnlineStatus AS GGroupOnlineStatus";
        }

        private static string UnionJoins()
        {
            return " LEFT JOIN " + JW_Plan.TableName + " ON " + JW_Ios.TableName + ".PlanUUID=" + JW_Plan.TableName + ".UUID"
                + " LEFT JOIN " + JW_Group.TableName + " ON " + JW_Ios.TableName + ".GroupUUID=" + JW_Group.TableName + ".UUID ";
        }

        private static DbCommand FullCommand(DbConnection aConn, string aText, List<SQLiteParameter> aPars)
        {
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = aText;
            oRst.Parameters.AddRange(aPars.ToArray());
            return oRst;
        }
    }
}
