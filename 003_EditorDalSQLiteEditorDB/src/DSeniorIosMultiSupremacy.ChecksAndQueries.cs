using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// JW_SeniorIosMultiSupremacy
    /// </summary>
    public partial class DSeniorIosMultiSupremacy
    {
        /// <summary>
        /// 获取重复数据命令
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aParentUUID"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DbCommand GetRepeatValidCommand(DbConnection aConn, Int64 aParentUUID)
        {
            // Always returns null, so callers get no duplicate-check command for this table.
            return(null);
        }

        /// <summary>
        /// 获取冲突数据的命令
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aParentUUID"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DbCommand GetConflictValidCommand(DbConnection aConn, Int64 aParentUUID)
        {
            // Always returns null, so callers get no conflict-check command for this table.
            return(null);
        }

        // The union and full selects read another product's columns (FUUID, FID, FCode, FPlanUID, FGroupUID, FCustID,
        // FCreateTime, FMultiples, FBingo ...) that no part has: they stay out of the build.
#if IOSMULTISUPREMACY_OTHER_PRODUCT_COLUMNS
        /// <summary>
        /// 薪火多至尊的参与数据查询
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aWhere"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DbCommand GetSelectUnionCommand(DbConnection aConn, List<Editor.Domain.SQL.Model.SqlWhere> aWhere, List<Editor.Domain.SQL.Model.SqlSort> aSorts, List<Editor.Domain.SQL.Model.SqlGroup> aGroups, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            StringBuilder lStrbSql = new StringBuilder();
            List<SQLiteParameter> lParms = new List<SQLiteParameter>();
            lStrbSql.Append(" SELECT ");
            // With no columns given, every column of the main table is selected. Otherwise each
            // listed column ends with a comma, because the fixed plan and group columns always
            // follow.
            if (aColumns == null || aColumns.Length == 0)
            {
                lStrbSql.Append("TT." + JW_SeniorIosMultiSupremacy.TableName + ".*,");
            }
            else
            {
                foreach (var lItem in aColumns)
                {
                    // A column without a table name goes in as written, so it may be an expression
                    // or alias.
                    if (string.IsNullOrEmpty(lItem.TableName))
                    {
                        lStrbSql.Append(lItem.ColumnName + ",");
                    }
                    else
                    {
                        lStrbSql.Append("TT." + lItem.TableName + "." + lItem.ColumnName + ",");
                    }
                }
            }
            // The plan and group columns are appended after the caller's columns. The group Code
            // and UUID get aliases so they stay apart from the same-named plan columns.
            lStrbSql.Append("TT." + JW_Plan.TableName + "." + JW_Plan.FID);
            lStrbSql.Append(",");
            lStrbSql.Append("TT." + JW_Plan.TableName + ".*");
            lStrbSql.Append(",");
            lStrbSql.Append("TT." + JW_Plan.TableName + "." + JW_Plan.FUUID);
            lStrbSql.Append(",");
            lStrbSql.Append("TT." + JW_Group.TableName + ".Code as " + JW_Group.FCode);
            lStrbSql.Append(",");
            lStrbSql.Append("TT." + JW_Group.TableName + ".UUID as " + JW_Group.FUUID);
            lStrbSql.Append(",");
            lStrbSql.Append("TT." + JW_Group.TableName + ".*");
            lStrbSql.Append(" FROM ");
            lStrbSql.Append(JW_SeniorIosMultiSupremacy.TableName);

            lStrbSql.Append(" INNER JOIN " + JW_Plan.TableName);
            lStrbSql.Append(" ON TT." + JW_SeniorIosMultiSupremacy.TableName + "." + JW_SeniorIosMultiSupremacy.FPlanUID + "=" + Editor.Domain.EditorDB.JW_Plan.TableName + "." + Editor.Domain.EditorDB.JW_Plan.FUUID);

            lStrbSql.Append(" INNER JOIN " + JW_Group.TableName);
            lStrbSql.Append(" ON TT." + JW_SeniorIosMultiSupremacy.TableName + "." + JW_SeniorIosMultiSupremacy.FGroupUID + "=" + Editor.Domain.EditorDB.JW_Group.TableName + "." + Editor.Domain.EditorDB.JW_Group.FUUID);

            // Where, then groups, then sorts is the order the clauses are written into the text.
            // Where parameters are collected into lParms here and attached to the command below.
            MyTools.CtrDbOper.SelectAppendWhere(lStrbSql, aWhere, lParms);
            MyTools.CtrDbOper.SelectAppendGourps(lStrbSql, aGroups);
            MyTools.CtrDbOper.SelectAppendSorts(lStrbSql, aSorts);
            lStrbSql.Append(")");

            // The command is built but not opened or disposed here. The caller owns it.
            DbCommand lCmdSelect = new System.Data.SQLite.SQLiteCommand();
            lCmdSelect.Connection = aConn;
            lCmdSelect.CommandText = lStrbSql.ToString();
            lCmdSelect.Parameters.AddRange(lParms.ToArray());

            return lCmdSelect;
        }

        /// <summary>
        /// 获取查询命令(全)
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aWhere"></param>
        /// <param name="aSorts"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate,
                                              List<Editor.Domain.SQL.Model.SqlWhere> aWhere, List<Editor.Domain.SQL.Model.SqlSort> aSorts
                                             , List<Editor.Domain.SQL.Model.SqlGroup> aGroups, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            // One parameter list serves both the inner report query and the outer query. Inner
            // where parameters are added first, then outer ones, in the order their placeholders
            // appear in the final text.
            List<SQLiteParameter> lParms = new List<SQLiteParameter>();

            StringBuilder lStrbSql = new StringBuilder();
            lStrbSql.Append(" SELECT ");
            // These are open fragments without the closing " AS INTEGER)". Each use below supplies
            // it, so the report columns are compared and multiplied as integers, not text.
            string lStrMultiples = "CAST(" + JW_SeniorIosMultiSupremacyRpt.TableName + "." + JW_SeniorIosMultiSupremacyRpt.FMultiples;
            string lStrTicket = "CAST(" + JW_SeniorIosMultiSupremacyRpt.TableName + "." + JW_SeniorIosMultiSupremacyRpt.FBingo;
            string lStrCustID = "CAST(" + JW_SeniorIosMultiSupremacyRpt.TableName + "." + JW_SeniorIosMultiSupremacyRpt.FCustID;
            lStrbSql.Append(lStrMultiples + " AS INTEGER) AS " + JW_SeniorIosMultiSupremacyRpt.FMultiples);
            lStrbSql.Append(",");
            lStrbSql.Append(lStrTicket + " AS INTEGER) AS " + JW_SeniorIosMultiSupremacyRpt.FBingo);
            lStrbSql.Append(",");
            lStrbSql.Append(lStrCustID + " AS INTEGER) AS " + JW_SeniorIosMultiSupremacyRpt.FCustID);
            lStrbSql.Append(",");
            // Multiples times CtrMultiples minus CustID. For example, with Multiples 3, CustID 2
            // and a CtrMultiples of 10, the value is 3*10-2 = 28.
            lStrbSql.Append(lStrMultiples + " AS INTEGER)*" + Pro.Common.MyTools.CtrMultiples.ToString() + "-" + lStrCustID + " AS INTEGER)");
            lStrbSql.Append(",");
            // Bingo times Multiples. For example, Bingo 4 and Multiples 3 give 12.
            lStrbSql.Append(lStrTicket + " AS INTEGER)*" + lStrMultiples + " AS INTEGER)");
            lStrbSql.Append(",");
            lStrbSql.Append(JW_SeniorIosMultiSupremacyRpt.FCustID);
            lStrbSql.Append(" FROM ");
            lStrbSql.Append(JW_SeniorIosMultiSupremacyRpt.TableName);

            ISeniorIosMultiSupremacyRpt lDSeniorIosMultiSupremacyRpt = new DSeniorIosMultiSupremacyRpt();
            List<Editor.Domain.SQL.Model.SqlWhere> lWheres = new List<Editor.Domain.SQL.Model.SqlWhere>();

            // Dates are compared as short-date strings in the current culture, so the time of day
            // is ignored. When the start is today, only today's report rows are used and the end
            // date plays no part.
            if (aStartDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                Editor.Domain.SQL.Model.SqlWhere lWhereTS = lDSeniorIosMultiSupremacyRpt.GetWhereEqual(Domain.SQL.Enum.ESqlConnectionSign.None, JW_SeniorIosMultiSupremacyRpt.FCreateTime, JW_SeniorIosMultiSupremacyRpt.TodayStr);
                lWheres.Add(lWhereTS);
            }
            else if (aEndDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                Editor.Domain.SQL.Model.SqlWhere lWhereTS = lDSeniorIosMultiSupremacyRpt.GetWhereEqual(Domain.SQL.Enum.ESqlConnectionSign.None, JW_SeniorIosMultiSupremacyRpt.FCreateTime, JW_SeniorIosMultiSupremacyRpt.TodayStr);
                lWheres.Add(lWhereTS);

                // For example, a range from the 1st to today the 10th becomes a between-range from
                // the 1st to the 9th, plus the today condition.
                aEndDate = aEndDate.AddDays(-1);
                // This condition is joined to the today condition with AND, per the sign passed
                // here.
                Editor.Domain.SQL.Model.SqlWhere lWhereRP = lDSeniorIosMultiSupremacyRpt.GetWhereBetweenAnd(Domain.SQL.Enum.ESqlConnectionSign.And, JW_SeniorIosMultiSupremacyRpt.FCreateTime, aStartDate, aEndDate);
                lWheres.Add(lWhereRP);
            }
            else
            {
                // Neither end is today, so only the plain range applies and its sign is NON as the
                // first condition.
                Editor.Domain.SQL.Model.SqlWhere lWhereRP = lDSeniorIosMultiSupremacyRpt.GetWhereBetweenAnd(Domain.SQL.Enum.ESqlConnectionSign.None, JW_SeniorIosMultiSupremacyRpt.FCreateTime, aStartDate, aEndDate);
                lWheres.Add(lWhereRP);
            }

            // The report rows are grouped by customer, so the subquery yields one row per CustID.
            List<Editor.Domain.SQL.Model.SqlGroup> lGroups = new List<Editor.Domain.SQL.Model.SqlGroup>();
            Editor.Domain.SQL.Model.SqlGroup lGroup = new Domain.SQL.Model.SqlGroup();
            lGroup.ColumnName = JW_SeniorIosMultiSupremacyRpt.FCustID;
            lGroup.TableName = JW_SeniorIosMultiSupremacyRpt.TableName;
            lGroups.Add(lGroup);
            // The inner where goes in before the inner group, since SQL needs WHERE ahead of GROUP
            // BY.
            MyTools.CtrDbOper.SelectAppendWhere(lStrbSql, lWheres, lParms);
            MyTools.CtrDbOper.SelectAppendGourps(lStrbSql, lGroups);

            StringBuilder lStrSql = new StringBuilder();
            lStrSql.Append(" SELECT ");
            if (aColumns == null || aColumns.Length == 0)
            {
                lStrSql.Append("TT." + JW_SeniorIosMultiSupremacy.TableName + ".*,");
            }
            else
            {
                foreach (var lItem in aColumns)
                {
                    if (string.IsNullOrEmpty(lItem.TableName))
                    {
                        lStrSql.Append(lItem.ColumnName + ",");
                    }
                    else
                    {
                        lStrSql.Append("TT." + lItem.TableName + "." + lItem.ColumnName + ",");
                    }
                }
            }
            lStrSql.Append("TT." + JW_Plan.TableName + "." + JW_Plan.FID);
            lStrSql.Append(",");
            lStrSql.Append("TT." + JW_Plan.TableName + ".*");
            lStrSql.Append(",");
            lStrSql.Append("TT." + JW_Plan.TableName + "." + JW_Plan.FUUID);
            lStrSql.Append(",");
            lStrSql.Append("TT." + JW_Group.TableName + ".Code as " + JW_Group.FCode);
            lStrSql.Append(",");
            lStrSql.Append("TT." + JW_Group.TableName + ".UUID as " + JW_Group.FUUID);
            lStrSql.Append(",");
            lStrSql.Append("TT." + JW_Group.TableName + ".*");
            lStrSql.Append(",");
            // CustID, Bingo and Multiples are taken from the grouped report subquery joined below.
            lStrSql.Append(JW_SeniorIosMultiSupremacyRpt.FCustID);
            lStrSql.Append(",");
            lStrSql.Append(JW_SeniorIosMultiSupremacyRpt.FBingo);
            lStrSql.Append(",");
            lStrSql.Append(JW_SeniorIosMultiSupremacyRpt.FMultiples);
            lStrSql.Append(" FROM ");
            lStrSql.Append(JW_SeniorIosMultiSupremacy.TableName);

            lStrSql.Append(" INNER JOIN " + JW_Plan.TableName);
            lStrSql.Append(" ON TT." + JW_SeniorIosMultiSupremacy.TableName + "." + JW_SeniorIosMultiSupremacy.FPlanUID + "=" + Editor.Domain.EditorDB.JW_Plan.TableName + "." + Editor.Domain.EditorDB.JW_Plan.FUUID);

            lStrSql.Append(" INNER JOIN " + JW_Group.TableName);
            lStrSql.Append(" ON TT." + JW_SeniorIosMultiSupremacy.TableName + "." + JW_SeniorIosMultiSupremacy.FGroupUID + "=" + Editor.Domain.EditorDB.JW_Group.TableName + "." + Editor.Domain.EditorDB.JW_Group.FUUID);

            // The grouped report query is joined as a subquery aliased TT, matched on the customer
            // id.
            lStrSql.Append(" INNER JOIN (" + lStrbSql.ToString() + ") AS TT");
            lStrSql.Append(" ON TT." + JW_SeniorIosMultiSupremacy.TableName + "." + JW_SeniorIosMultiSupremacyRpt.FCustID + "=" + JW_SeniorIosMultiSupremacyRpt.FCustID);

            // The caller's where, sorts and groups apply to the outer query only. Their parameters
            // are appended after the inner ones already in lParms.
            MyTools.CtrDbOper.SelectAppendWhere(lStrSql, aWhere, lParms);
            MyTools.CtrDbOper.SelectAppendGourps(lStrSql, aGroups);
            MyTools.CtrDbOper.SelectAppendSorts(lStrSql, aSorts);
            lStrSql.Append(")");

            DbCommand lCmdSelect = new System.Data.SQLite.SQLiteCommand();
            lCmdSelect.Connection = aConn;
            lCmdSelect.CommandText = lStrSql.ToString();
            lCmdSelect.Parameters.AddRange(lParms.ToArray());

            return lCmdSelect;
        }
#endif
    }
}
