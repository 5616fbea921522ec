/*
 * Builds SQLite SELECT commands over JW_SeniorTagText, left-joined to JW_Plan and JW_Group so that
 * each row also carries plan and group fields. GetSelectUnionCommand returns only that joined
 * list. GetSelectFullCommand also joins a grouped subquery over JW_SeniorTagTextRpt that totals
 * highlight counts per plan within a date range. Both methods build the SQL in a StringBuilder and
 * let SqlHandler append the caller's WHERE, GROUP BY and sort clauses while it collects
 * parameters. They return an unexecuted command bound to the given connection.
 */
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using System.Linq;
using Editor.Domain.SQL.Enum;
using System.Runtime.CompilerServices;
using Editor.Domain.EditorDB;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DSeniorTagText: Basic.DBasic, DalInterface.EditorDB.ISeniorTagText
    {
        /// <summary>
        /// Returns the tag-text rows with fixed plan and group columns appended after the caller's
        /// column list; the caller's filters, groups and sorts go straight to SqlHandler.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectUnionCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder aSB = new StringBuilder();
            List<System.Data.SQLite.SQLiteParameter> aParams = new List<System.Data.SQLite.SQLiteParameter>();
            aSB.Append($"SELECT ");
            // With a null or empty column list, every column of JW_SeniorTagText is selected.
            if (aColumns == null || aColumns.Length == 0)
            {
                aSB.Append($" {JW_SeniorTagText.TableName}.* ,");
            }
            else
            {
                // Each requested column is written with a trailing comma, and the fixed plan
                // column that follows absorbs the last one, so two columns give "a , b ,
                // JW_Plan.Des ..." with no dangling comma.
                foreach (var item in aColumns)
                {
                    // A column with no table name is written bare, so it must be unique across the
                    // three joined tables or SQLite rejects it as ambiguous.
                    if (string.IsNullOrEmpty(item.TableName))
                    {
                        aSB.Append($"{item.ColumnName} ,");
                    }
                    else
                    {
                        aSB.Append($" {item.TableName}.{item.ColumnName} ,");
                    }
                }
            }
            //添加JW_Plan表名称
            aSB.Append($" {JW_Plan.TableName}.{JW_Plan.Des} {JW_Plan.TableName}{JW_Plan.Des} ");
            // Each joined column is aliased as its table name joined directly to its column name,
            // so the plan and group SortNumber columns come back under distinct names.
            aSB.Append($",");
            aSB.Append($" {JW_Plan.TableName}.{JW_Plan.SortNumber} {JW_Plan.TableName}{JW_Plan.SortNumber} ");
            aSB.Append($",");
            aSB.Append($" {JW_Plan.TableName}.{JW_Plan.SFSZPng} {JW_Plan.TableName}{JW_Plan.SFSZPng} ");
            aSB.Append($",");
            aSB.Append($" {JW_Group.TableName}.{JW_Group.Name} {JW_Group.TableName}{JW_Group.Name} ");
            aSB.Append($",");
            aSB.Append($" {JW_Group.TableName}.{JW_Group.SortNumber} {JW_Group.TableName}{JW_Group.SortNumber} ");
            aSB.Append($",");
            aSB.Append($" {JW_Group.TableName}.{JW_Group.DES} {JW_Group.TableName}{JW_Group.DES} ");
            aSB.Append($" ");
            // LEFT JOINs keep tag-text rows whose plan or group GUID has no match; those rows get
            // nulls in the appended columns.
            aSB.Append($" FROM {JW_SeniorTagText.TableName} ");
            //添加JW_Plan表名称
            aSB.Append($" LEFT JOIN {JW_Plan.TableName} ON {JW_SeniorTagText.TableName}.{JW_SeniorTagText.JW_PlanGUID} ={JW_Plan.TableName}.{JW_Plan.Guid}");
            //添加JW_Group表名称
            aSB.Append($" LEFT JOIN {JW_Group.TableName} ON {JW_SeniorTagText.TableName}.{JW_SeniorTagText.JW_GroupGUID} ={JW_Group.TableName}.{JW_Group.Guid}");
            // The order WHERE, then GROUP BY, then sort is fixed by SqlHandler's call order here.
            // Any filtering by the caller sees all joined columns.
            SqlHandler.AddWhere(aSB, aWhere, aParams);
            SqlHandler.AddGroup(aSB, aGroups);
            SqlHandler.AddSort(aSB, aSorts);
            aSB.Append($";");


            // The command is only built here; aConn must be open before it is executed, and the
            // caller owns and disposes the command.
            System.Data.Common.DbCommand aCmd = new System.Data.SQLite.SQLiteCommand();
            aCmd.Connection = aConn;
            aCmd.CommandText = aSB.ToString();
            aCmd.Parameters.AddRange(aParams.ToArray());
            return aCmd;
        }
        /// <summary>
        /// Builds the same joined select as GetSelectUnionCommand and adds per-plan highlight
        /// totals taken from a report subquery limited to the date range.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            List<System.Data.SQLite.SQLiteParameter> aParams = new List<System.Data.SQLite.SQLiteParameter>();
            StringBuilder aSB = new StringBuilder();
            aSB.Append($"SELECT ");
            // These SUM expressions are reused in the derived columns below, so each total is
            // recomputed inside the formulas rather than referenced by alias.
            string aHightLightCount = $"SUM({JW_SeniorTagTextRpt.TableName}.{JW_SeniorTagTextRpt.HighLightCount})";
            string aAuthorHightLightCount = $"SUM({JW_SeniorTagTextRpt.TableName}.{JW_SeniorTagTextRpt.AuthorHightLightCount})";
            string aAuditHightLightCount = $"SUM({JW_SeniorTagTextRpt.TableName}.{JW_SeniorTagTextRpt.AuditHightLightCount})";
            aSB.Append($"{aHightLightCount} {JW_SeniorTagTextRpt.HighLightCount} ");
            aSB.Append($",");
            aSB.Append($"{aAuthorHightLightCount} {JW_SeniorTagTextRpt.AuthorHightLightCount} ");
            aSB.Append($",");
            aSB.Append($"{aAuditHightLightCount} {JW_SeniorTagTextRpt.AuditHightLightCount} ");
            aSB.Append($",");
            // HighLightSum is the summed HighLightCount times CtrMultiples minus the summed
            // AuditHightLightCount; with sums 5 and 2 it is 5 times CtrMultiples minus 2.
            aSB.Append($"{aHightLightCount} * {Pro.Common.MyTools.CtrMultiples.ToString()} - {aAuditHightLightCount} {JW_SeniorTagTextRpt.HighLightSum} ");
            aSB.Append($",");
            // AuthorHightLightSum is the summed author count minus the summed highlight count, so
            // sums of 8 and 5 give 3.
            aSB.Append($"{aAuthorHightLightCount} - {aHightLightCount} {JW_SeniorTagTextRpt.AuthorHightLightSum} ");
            aSB.Append($",");
            // The plan GUID is selected so that the outer query can join each total back to its
            // plan.
            aSB.Append(JW_SeniorTagTextRpt.JW_PlanGUID);
            aSB.Append($" ");
            aSB.Append($" FROM {JW_SeniorTagTextRpt.TableName} ");


            // This instance is used only to build the WHERE objects for the date filter.
            DalInterface.EditorDB.ISeniorTagTextRpt aDalRpt = new DSeniorTagTextRpt();
            List<SqlWhere> aSqlWheres = new List<SqlWhere>();

            // Dates are compared as short-date strings against today, so only the calendar day
            // matters; when the start is today, the end date is ignored and only the "NowStart"
            // equality filter applies.
            if (aStartDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                SqlWhere aWhere1 = aDalRpt.GetWhereEqual(ESqlConnectionSign.And, JW_SeniorTagTextRpt.SHFXGDate, "NowStart");
                aSqlWheres.Add(aWhere1);
            }
            else if (aEndDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                // When only the end is today, rows match "NowStart" OR fall between the start and
                // the day before today.
                SqlWhere aWhere1 = aDalRpt.GetWhereEqual(ESqlConnectionSign.And, JW_SeniorTagTextRpt.SHFXGDate, "NowStart");
                aSqlWheres.Add(aWhere1);
                // Moving the end back one day keeps today's rows out of the BETWEEN range, because
                // the "NowStart" condition already covers them.
                aEndDate = aEndDate.AddDays(-1);
                SqlWhere aWhere2 = aDalRpt.GetWhereBetweenAnd(ESqlConnectionSign.OR, JW_SeniorTagTextRpt.SHFXGDate, aStartDate, aEndDate);
                aSqlWheres.Add(aWhere2);
            }
            else
            {
                // When neither date is today, a plain BETWEEN over SHFXGDate applies.
                SqlWhere aWhere1 = aDalRpt.GetWhereBetweenAnd(ESqlConnectionSign.And, JW_SeniorTagTextRpt.SHFXGDate, aStartDate, aEndDate);
                aSqlWheres.Add(aWhere1);
            }

            List<SqlGroup> aSqlGroups = new List<SqlGroup>();

            // Grouping by plan GUID yields one total row per plan, which keeps the later join from
            // duplicating tag-text rows.
            SqlGroup aGroup = new SqlGroup();
            aGroup.ColumnName = JW_SeniorTagTextRpt.JW_PlanGUID;
            aGroup.TableName = JW_SeniorTagTextRpt.TableName;
            aSqlGroups.Add(aGroup);

            // The subquery's date parameters go into aParams first, and the outer WHERE adds to
            // the same list, so the single command carries both sets.
            SqlHandler.AddWhere(aSB, aSqlWheres, aParams);
            SqlHandler.AddGroup(aSB, aSqlGroups);

            //从报表里获取各项高亮数量
            StringBuilder aReportSB = new StringBuilder();
            aReportSB.Append($"SELECT ");
            if (aColumns == null || aColumns.Length == 0)
            {
                aReportSB.Append($" {JW_SeniorTagText.TableName}.* ,");
            }
            else
            {
                foreach (var item in aColumns)
                {
                    if (string.IsNullOrEmpty(item.TableName))
                    {
                        aReportSB.Append($"{item.ColumnName} ,");
                    }
                    else
                    {
                        aReportSB.Append($" {item.TableName}.{item.ColumnName} ,");
                    }
                }
            }
            //添加JW_Plan表名称
            aReportSB.Append($" {JW_Plan.TableName}.{JW_Plan.Des} {JW_Plan.TableName}{JW_Plan.Des} ");
            aReportSB.Append($",");
            aReportSB.Append($" {JW_Plan.TableName}.{JW_Plan.SortNumber} {JW_Plan.TableName}{JW_Plan.SortNumber} ");
            aReportSB.Append($",");
            aReportSB.Append($" {JW_Plan.TableName}.{JW_Plan.SFSZPng} {JW_Plan.TableName}{JW_Plan.SFSZPng} ");
            aReportSB.Append($",");
            aReportSB.Append($" {JW_Group.TableName}.{JW_Group.Name} {JW_Group.TableName}{JW_Group.Name} ");
            aReportSB.Append($",");
            aReportSB.Append($" {JW_Group.TableName}.{JW_Group.SortNumber} {JW_Group.TableName}{JW_Group.SortNumber} ");
            aReportSB.Append($",");
            aReportSB.Append($" {JW_Group.TableName}.{JW_Group.DES} {JW_Group.TableName}{JW_Group.DES} ");
            aReportSB.Append($",");
            // The outer query reads the subquery totals under the aliases BGGS, BGJRGS, ZCGS,
            // ZCJRGS and SHJRGS.
            aReportSB.Append($" {nameof(JW_SeniorTagTextRpt.HighLightSum)} BGGS ");
            aReportSB.Append($",");
            aReportSB.Append($" {nameof(JW_SeniorTagTextRpt.HighLightCount)} BGJRGS ");
            aReportSB.Append($",");
            aReportSB.Append($" {nameof(JW_SeniorTagTextRpt.AuthorHightLightSum)} ZCGS ");
            aReportSB.Append($",");
            aReportSB.Append($" {nameof(JW_SeniorTagTextRpt.AuthorHightLightCount)} ZCJRGS ");
            aReportSB.Append($",");
            aReportSB.Append($" {nameof(JW_SeniorTagTextRpt.AuditHightLightCount)} SHJRGS ");
            aReportSB.Append($" ");
            aReportSB.Append($" FROM {JW_SeniorTagText.TableName} ");
            //添加JW_Plan表名称
            aReportSB.Append($" LEFT JOIN {JW_Plan.TableName} ON {JW_SeniorTagText.TableName}.{JW_SeniorTagText.JW_PlanGUID} ={JW_Plan.TableName}.{JW_Plan.Guid}");
            //添加JW_Group表名称
            aReportSB.Append($" LEFT JOIN {JW_Group.TableName} ON {JW_SeniorTagText.TableName}.{JW_SeniorTagText.JW_GroupGUID} ={JW_Group.TableName}.{JW_Group.Guid}");
            // The grouped report SQL is inlined as the derived table rpt, with no semicolon. Plans
            // without report rows in the range get null totals.
            aReportSB.Append($" LEFT JOIN ( {aSB.ToString()} ) rpt ON {JW_SeniorTagText.TableName}.{JW_SeniorTagText.JW_PlanGUID} =rpt.{JW_SeniorTagTextRpt.JW_PlanGUID}");
            // The caller's WHERE, GROUP BY and sort clauses apply to the outer query, after all
            // joins, including rpt.
            SqlHandler.AddWhere(aReportSB, aWhere, aParams);
            SqlHandler.AddGroup(aReportSB, aGroups);
            SqlHandler.AddSort(aReportSB, aSorts);
            aReportSB.Append($";");

            // The command is returned unexecuted, as in GetSelectUnionCommand.
            System.Data.Common.DbCommand aCmd = new System.Data.SQLite.SQLiteCommand();
            aCmd.Connection = aConn;
            aCmd.CommandText = aReportSB.ToString();
            aCmd.Parameters.AddRange(aParams.ToArray());
            return aCmd;
        }

    }
}
