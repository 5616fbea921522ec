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
    /// Android数据操作类: the full select that BAndroid's grid and list readers run with the report shown
    /// (DAndroid.SelectQueries's is written over another product's machine columns).
    /// </summary>
    public partial class DAndroid
    {
        /// <summary>
        /// 完整查询: GetSelectUnionComm's rows, with each row's report figures (JW_AndroidRpt) summed over
        /// the dates from aStartDate to aEndDate: Click, Impression, Cost.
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
            sbCmd.Append("SELECT " + JW_Android.TableName + ".*," + JW_Plan.TableName + ".Name AS " + JW_Android.__Cols.ProName + "," + JW_Plan.TableName + ".Name AS " + JW_Android.__Cols.PlanName + "," + JW_Group.TableName + ".Name AS " + JW_Android.__Cols.GroupName);
            sbCmd.Append(", Rpt.Click AS Click, Rpt.Impression AS Impression, Rpt.Cost AS Cost FROM " + JW_Android.TableName);
            sbCmd.Append(" LEFT JOIN " + JW_Plan.TableName + " ON " + JW_Plan.TableName + ".UUID=" + JW_Android.TableName + ".PlanUUID");
            sbCmd.Append(" LEFT JOIN " + JW_Group.TableName + " ON " + JW_Group.TableName + ".UUID=" + JW_Android.TableName + ".GroupUUID");
            sbCmd.Append(" LEFT JOIN (SELECT ID, SUM(Click) AS Click, SUM(Impression) AS Impression, SUM(Cost) AS Cost FROM " + JW_AndroidRpt.TableName);
            sbCmd.Append(" WHERE ReportDate >= @RptStart AND ReportDate < @RptEnd GROUP BY ID) Rpt ON Rpt.ID = " + JW_Android.TableName + ".ID ");
            if (aWhere != null)
            {
                foreach (SqlWhere oWhere in aWhere)
                {
                    if (string.IsNullOrEmpty(oWhere.TableName))
                    {
                        oWhere.TableName = JW_Android.TableName;
                    }
                }
            }
            SqlClauseBuilder.AppendWhere(sbCmd, aWhere, oPars);
            SqlClauseBuilder.AppendGroupBy(sbCmd, aGroups);
            SqlClauseBuilder.AppendOrderBy(sbCmd, aSorts);
            sbCmd.Append(";");
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = sbCmd.ToString();
            oRst.Parameters.AddRange(oPars.ToArray());
            return oRst;
        }
    }
}
