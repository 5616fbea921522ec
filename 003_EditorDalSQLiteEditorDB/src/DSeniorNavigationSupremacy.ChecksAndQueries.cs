using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DSeniorNavigationSupremacy : DalSQLite.Basic.DBasic, ISeniorNavigationSupremacy
    {
        public DbCommand GetRepeatValidCommand(DbConnection aConn, long aParentUUID)
        {
            return null;
        }

        public DbCommand GetConflictValidCommand(DbConnection aConn, long aParentUUID)
        {
            return null;
        }

        public DbCommand GetSelectUnionCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {

            var strSQL = new StringBuilder();
            List<SQLiteParameter> pars = new List<SQLiteParameter>();

            strSQL.Append(" SELECT ");

            if (aColumns == null || aColumns.Length == 0)
            {
                // With no columns requested, every column of the navigation table is selected. The
                // trailing comma is always followed by the plan and group columns, so the list
                // never ends on a comma.
                strSQL.Append(" " + JW_SeniorNavigationSupremacy.TableName + ".*,");
            }
            else
            {
                foreach (var c in aColumns)
                {
                    if (String.IsNullOrEmpty(c.TableName))
                    {
                        // A column with no table name is written as given. The caller is
                        // responsible for making it unambiguous across the three joined tables.
                        strSQL.Append(c.ColumnName + ",");
                    }
                    else
                    {
                        strSQL.Append(" " + c.TableName + "." + c.ColumnName + ",");
                    }
                }
            }

            strSQL.Append(" " + JW_Plan.TableName + ".Name PName ");
            strSQL.Append(",");
            strSQL.Append(" " + JW_Plan.TableName + ".Pause PPause ");
            strSQL.Append(",");
            strSQL.Append(" " + JW_Plan.TableName + ".OnlineStatus PPlanOnlineStatus ");
            strSQL.Append(",");
            strSQL.Append(" " + JW_Group.TableName + ".Name GName ");
            strSQL.Append(",");
            strSQL.Append(" " + JW_Group.TableName + ".Pause GPause ");
            strSQL.Append(",");
            strSQL.Append(" " + JW_Group.TableName + ".OnlineStatus GGroupOnlineStatus ");

            strSQL.Append(" FROM ");
            strSQL.Append(" " + JW_SeniorNavigationSupremacy.TableName + " ");

            strSQL.Append(" INNER JOIN  " + JW_Plan.TableName + "");
            strSQL.Append(" ON " + JW_SeniorNavigationSupremacy.TableName + ".PlanUUID=" + JW_Plan.TableName + ".UUID");

            strSQL.Append(" INNER JOIN  " + JW_Group.TableName + "");
            strSQL.Append(" ON " + JW_SeniorNavigationSupremacy.TableName + ".GroupUUID=" + JW_Group.TableName + ".UUID");

            // Where is appended before group and then sort, and this call order decides the clause
            // order in the finished SQL text.
            Sql.SqlClauseBuilder.AppendWhere(strSQL, aWhere, pars);
            Sql.SqlClauseBuilder.AppendGroupBy(strSQL, aGroups);
            Sql.SqlClauseBuilder.AppendOrderBy(strSQL, aSorts);
            strSQL.Append(";");

            var res = new SQLiteCommand();
            // The cast gives null for a connection that is not an SQLiteConnection, and the
            // command is then returned with no connection attached.
            res.Connection = aConn as SQLiteConnection;
            res.CommandText = strSQL.ToString();

            // The parameters collected while appending the where conditions are attached here, so
            // they match the placeholders in CommandText.
            res.Parameters.AddRange(pars.ToArray());

            return res;
        }

#if NAVIGATIONSUPREMACY_OTHER_PRODUCT_REPORT
        // Written for another product's report columns (CtrAdet, PlanAdet, DoneAdet, a Status join,
        // CreateDate/MKullaniciAdi/MasterKod) that no table holds; the command the readers call stands
        // in DSeniorNavigationSupremacy.Table.cs.
        public DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            List<SQLiteParameter> pars = new List<SQLiteParameter>();
            var strSQL = new StringBuilder();

            strSQL.Append(" SELECT ");

            // These SUM expressions are reused in the RemainAdet and DiffAdet columns below, so
            // the derived values are computed from the same per-plan totals.
            var totalCount = " SUM(" + JW_SeniorNavigationSupremacyRpt.TableName + ".CtrAdet)";
            var totalPlan = " SUM(" + JW_SeniorNavigationSupremacyRpt.TableName + ".PlanAdet)";
            var totalDone = " SUM(" + JW_SeniorNavigationSupremacyRpt.TableName + ".DoneAdet)";

            strSQL.Append(totalCount + " CtrAdet ");
            strSQL.Append(",");
            strSQL.Append(totalPlan + " PlanAdet ");
            strSQL.Append(",");
            strSQL.Append(totalDone + " DoneAdet ");
            strSQL.Append(",");
            // RemainAdet multiplies the summed CtrAdet by MyTools.CtrMultiples before subtracting
            // DoneAdet, so with CtrAdet 4, a multiple of 3 and DoneAdet 5 the row shows 4*3-5 = 7.
            strSQL.Append(totalCount + " * " + MyTools.CtrMultiples.ToString() + " - " + totalDone + " RemainAdet ");
            strSQL.Append(",");
            // DiffAdet is planned minus counted: a PlanAdet of 10 with a CtrAdet of 4 gives 6.
            strSQL.Append(totalPlan + " - " + totalCount + " DiffAdet ");
            strSQL.Append(",");
            strSQL.Append("PlanNO");

            strSQL.Append(" FROM ");
            strSQL.Append(" " + JW_SeniorNavigationSupremacyRpt.TableName + " ");

            var caprrtsy1 = new DSeniorNavigationSupremacyRpt();

            //Because This View Is Here, I Am Going To Check What Is The Start And End Date
            //And React Accordingly

            var whare = new List<SqlWhere>();
            // Dates are compared by their short date text in the current culture, so the time of
            // day in aStartDate, aEndDate and DateTime.Now never affects which branch is taken.
            if (aStartDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                //This Means Watch Only Today Orders
                var _whr1 = caprrtsy1.GetWhereEqual(ESqlConnectionSign.And, "CreateDate", "DATE('now','localtime')");
                whare.Add(_whr1);
            }
            else if (aEndDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                //This Means Watch Today Orders
                //Previous Days Orders
                var _whr1 = caprrtsy1.GetWhereEqual(ESqlConnectionSign.And, "CreateDate", "DATE('now','localtime')");
                whare.Add(_whr1);

                // Today's rows are already matched by the DATE('now','localtime') condition, so
                // the range is cut back by one day. With a range of the 1st to the 10th, and the
                // 10th being today, it becomes today OR the 1st to the 9th.
                aEndDate=aEndDate.AddDays(-1);
                // This condition is joined with Or, so a report row passes when it is dated today
                // or falls inside the shortened range.
                var _whr2 =caprrtsy1.GetWhereBetweenAnd(ESqlConnectionSign.OR,"CreateDate",aStartDate,aEndDate);
                whare.Add(_whr2);
            }
            else
            {
                // When neither end of the range is today, one between condition covers the whole
                // range and no local-time clause is added.
                var _whr1 = caprrtsy1.GetWhereBetweenAnd(ESqlConnectionSign.And, "CreateDate", aStartDate, aEndDate);
                whare.Add(_whr1);
            }

            var groupby = new List<SqlGroup>();

            var _grp = new SqlGroup();
            _grp.ColumnName = "PlanNO";
            _grp.TableName = JW_SeniorNavigationSupremacyRpt.TableName;
            groupby.Add(_grp);
            // The report query takes its conditions only from the date filter built here. The
            // caller's aWhere goes to the outer query further down, and both write into the same
            // pars list, so every parameter ends up on one command.
            Sql.SqlClauseBuilder.AppendWhere(strSQL, whare, pars);
            Sql.SqlClauseBuilder.AppendGroupBy(strSQL, groupby);

            var strDailySQL = new StringBuilder();
            strDailySQL.Append(" SELECT ");

            if (aColumns == null || aColumns.Length == 0)
            {
                strDailySQL.Append(" " + JW_SeniorNavigationSupremacy.TableName + ".*,");
            }
            else
            {
                foreach (var c in aColumns)
                {
                    if (String.IsNullOrEmpty(c.TableName))
                    {
                        strDailySQL.Append(c.ColumnName + ",");
                    }
                    else
                    {
                        strDailySQL.Append(" " + c.TableName + "." + c.ColumnName + ",");
                    }
                }
            }

            strDailySQL.Append(" " + JW_Plan.TableName + ".LastPlanDate PlanDay ");
            strDailySQL.Append(",");
            strDailySQL.Append(" " + JW_Plan.TableName + ".NO PlanNO ");
            strDailySQL.Append(",");
            strDailySQL.Append(" " + JW_Plan.TableName + ".Name_CH PlanCaption ");
            strDailySQL.Append(",");
            strDailySQL.Append(" " + JW_Group.TableName + ".NO GroupNO ");
            strDailySQL.Append(",");
            strDailySQL.Append(" " + JW_Group.TableName + ".Name_CH GroupCaption ");
            strDailySQL.Append(",");
            strDailySQL.Append(" " + JW_Group.TableName + ".CXH ");
            strDailySQL.Append(",");
            // The outer select lists fixed placeholder columns (0 for CtrAdet and NULL for the
            // create fields), so these names always return the same values whatever totals the
            // subquery holds.
            strDailySQL.Append(" 0 CtrAdet ");
            strDailySQL.Append(",");
            strDailySQL.Append(" NULL CreateDate ");
            strDailySQL.Append(",");
            strDailySQL.Append(" NULL CreateTime ");
            strDailySQL.Append(",");
            strDailySQL.Append(" NULL MKullaniciAdi ");
            strDailySQL.Append(",");
            strDailySQL.Append(" NULL MasterKod ");


            strDailySQL.Append(" FROM ");
            strDailySQL.Append(" " + JW_SeniorNavigationSupremacy.TableName + " ");

            strDailySQL.Append(" INNER JOIN  " + JW_Plan.TableName + "");
            strDailySQL.Append(" ON " + JW_SeniorNavigationSupremacy.TableName + ".PlanUUID=" + JW_Plan.TableName + ".UUID");

            strDailySQL.Append(" INNER JOIN  " + JW_Group.TableName + "");
            strDailySQL.Append(" ON " + JW_SeniorNavigationSupremacy.TableName + ".GroupUUID=" + JW_Group.TableName + ".UUID");

            // The per-plan totals are placed in an unnamed subquery. The only join condition is
            // the navigation row's Status = 1, so each such row is paired with every grouped
            // report row, while rows with any other status get NULL for the joined columns.
            strDailySQL.Append(" LEFT JOIN (" + strSQL.ToString() + ") ");
            strDailySQL.Append(" ON " + JW_SeniorNavigationSupremacy.TableName + ".Status = 1 ");

            Sql.SqlClauseBuilder.AppendWhere(strDailySQL, aWhere, pars);
            Sql.SqlClauseBuilder.AppendGroupBy(strDailySQL, aGroups);
            Sql.SqlClauseBuilder.AppendOrderBy(strDailySQL, aSorts);

            strDailySQL.Append(";");

            var res = new SQLiteCommand();
            res.Connection = aConn as SQLiteConnection;
            res.CommandText = strDailySQL.ToString();

            res.Parameters.AddRange(pars.ToArray());

            return res;
        }
#endif
    }
}
