using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Data.Common;
using System.Text;
using Pro.Common;
using Editor.DalInterface.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using Editor.Domain.EditorDB;
using System.Runtime.CompilerServices;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DSeniorSupremeGoods : DalSQLite.Basic.DBasic, ISeniorSupremeGoods
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRepeatValidCommand(DbConnection aConn, long aParentUUID)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetConflictValidCommand(DbConnection aConn, long aParentUUID)
        {
            return null;
        }

        // The union and full selects read a land survey's columns (AreaSum, HarvestVolumeSum, AmountPerCtrSum, GroupPK ...)
        // that no part has: they stay out of the build.
#if SUPREMEGOODS_OTHER_PRODUCT_COLUMNS
        /// <summary>
        /// Lists premium-goods rows joined to their plan and group, with caller-supplied filter,
        /// sort and grouping.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectUnionCommand(DbConnection aConn,
            List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder lSql = new StringBuilder();
            List<SQLiteParameter> lParamList = new List<SQLiteParameter>();

            lSql.Append("SELECT ");
            if (aColumns == null || aColumns.Length == 0)
            {
                lSql.Append("" + JW_SeniorSupremeGoods.TableName + ".*,");
            }
            else
            {
                foreach (SqlColumn lCol in aColumns)
                {
                    if (string.IsNullOrEmpty(lCol.TableName))
                    {
                        lSql.Append(lCol.ColumnName + ",");
                    }
                    else
                    {
                        lSql.Append("" + lCol.TableName + "." + lCol.ColumnName + ",");
                    }
                }
            }
            // Caller columns each end with a comma, so the fixed plan and group columns follow
            // directly. The last one has no comma because FROM comes next.
            lSql.Append("" + JW_Plan.TableName + "." + JW_Plan.enumColumns.PlanDate.ToString() + ",");
            lSql.Append("" + JW_Plan.TableName + "." + JW_Plan.enumColumns.Cargoes.ToString() + ",");
            lSql.Append("" + JW_Plan.TableName + "." + JW_Plan.enumColumns.Area.ToString() + ",");
            lSql.Append("" + JW_Group.TableName + "." + JW_Group.enumColumns.GroupName + ",");
            lSql.Append("" + JW_Group.TableName + "." + JW_Group.enumColumns.District + ",");
            lSql.Append("" + JW_Group.TableName + "." + JW_Group.enumColumns.Organization);

            lSql.Append("");
            lSql.Append(" FROM ");
            lSql.Append("" + JW_SeniorSupremeGoods.TableName + "");
            lSql.Append(" INNER JOIN ");
            lSql.Append("" + JW_Plan.TableName + "");
            lSql.Append(" ON ");
            // These are inner joins, so a goods row without a matching plan or group row is left
            // out.
            lSql.Append("" + JW_SeniorSupremeGoods.TableName + "." + JW_SeniorSupremeGoods.enumColumns.Plan_Key.ToString() + "");
            lSql.Append(" = ");
            lSql.Append("" + JW_Plan.TableName + "." + JW_Plan.enumColumns.ParentPK.ToString() + "");

            lSql.Append(" INNER JOIN ");
            lSql.Append("" + JW_Group.TableName + "");
            lSql.Append(" ON ");
            lSql.Append("" + JW_SeniorSupremeGoods.TableName + ".GroupPK");
            lSql.Append(" = ");
            lSql.Append("" + JW_Group.TableName + "." + JW_Group.enumColumns.ParentPK.ToString() + "");

            // The WHERE clause fills lParamList, and those parameters are attached to the command
            // below.
            DalSQLite.Function.FBasic.AppendWhereSQL(lSql, aWhere, lParamList);
            DalSQLite.Function.FBasic.AppendGroupSQL(lSql, aGroups);
            DalSQLite.Function.FBasic.AppendSortSQL(lSql, aSorts);
            lSql.Append(";");

            DbCommand lCmd = new SQLiteCommand();
            lCmd.Connection = aConn;
            lCmd.CommandText = lSql.ToString();
            lCmd.Parameters.AddRange(lParamList.ToArray());

            return lCmd;
        }

        /// <summary>
        /// Lists the same joined rows as GetSelectUnionCommand, plus report totals per period
        /// within the date range. Records without report rows in that range are dropped by the
        /// inner join to the totals.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate,
            List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            List<SQLiteParameter> lParamList = new List<SQLiteParameter>();
            StringBuilder lSql = new StringBuilder();

            lSql.Append("SELECT ");
            // Each aggregate expression is built once and reused in the ratio columns, so the
            // ratios use the same sums that are returned.
            string lHarvestVolumeTable = "SUM(" + JW_SeniorSupremeGoodsRpt.TableName + "." + JW_SeniorSupremeGoodsRpt.enumColumns.HarvestVolume.ToString() + ")";
            string lAmountTable = "SUM(" + JW_SeniorSupremeGoodsRpt.TableName + "." + JW_SeniorSupremeGoodsRpt.enumColumns.Amount.ToString() + ")";
            string lAreaTable = "SUM(" + JW_SeniorSupremeGoodsRpt.TableName + ".Area)";
            lSql.Append(lHarvestVolumeTable + " AS HarvestVolumeSum,");
            lSql.Append(lAmountTable + " AS AmountSum,");
            lSql.Append(lAreaTable + " AS AreaSum,");
            // Harvest volume per area, scaled by CtrMultiples. With a volume sum of 300 and an
            // area sum of 60 this gives 5 times CtrMultiples. SQLite returns NULL when the area
            // sum is 0, and it truncates when both operands are integers.
            lSql.Append(lHarvestVolumeTable + "*" + MyTools.CtrMultiples.ToString() + "/" + lAreaTable + " AS CtrPerAcreSum,");
            // Amount per unit of harvest volume. The result is NULL when the volume sum is 0.
            lSql.Append(lAmountTable + "/" + lHarvestVolumeTable + " AS AmountPerCtrSum,");
            lSql.Append(JW_SeniorSupremeGoodsRpt.enumColumns.Time.ToString());
            lSql.Append("");
            lSql.Append(" FROM ");
            lSql.Append("" + JW_SeniorSupremeGoodsRpt.TableName + "");

            ISeniorSupremeGoodsRpt lRpt = new DSeniorSupremeGoodsRpt();
            List<SqlWhere> lDateWhereList = new List<SqlWhere>();
            // Dates are compared by their short-date text in the current culture, so only the
            // calendar day matters. If the range starts today, only today's rows are taken and
            // aEndDate is not used.
            if (aStartDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                SqlWhere lDateWhere = lRpt.GetWhereEqual(ESqlConnectionSign.And, JW_SeniorSupremeGoodsRpt.enumColumns.Time.ToString(), Global_Variable.CURDATE_Format1);
                lDateWhereList.Add(lDateWhere);
            }
            else if (aEndDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                // If the range ends today, today is matched by equality and the earlier days by
                // BETWEEN, joined with OR. With a start on the 1st and today on the 10th, this is
                // Time = today OR Time BETWEEN the 1st and the 9th.
                SqlWhere lDateCurDate = lRpt.GetWhereEqual(ESqlConnectionSign.And, JW_SeniorSupremeGoodsRpt.enumColumns.Time.ToString(), Global_Variable.CURDATE_Format1);
                lDateWhereList.Add(lDateCurDate);
                // The end date is moved back one day so today is matched only by the equality
                // test.
                aEndDate = aEndDate.AddDays(-1);
                SqlWhere lDateBetween = lRpt.GetWhereBetweenAnd(ESqlConnectionSign.OR, JW_SeniorSupremeGoodsRpt.enumColumns.Time.ToString(), aStartDate, aEndDate);
                lDateWhereList.Add(lDateBetween);
            }
            else
            {
                SqlWhere lDateBetween = lRpt.GetWhereBetweenAnd(ESqlConnectionSign.And, JW_SeniorSupremeGoodsRpt.enumColumns.Time.ToString(), aStartDate, aEndDate);
                lDateWhereList.Add(lDateBetween);
            }
            List<SqlGroup> lSqlGroupList = new List<SqlGroup>();
            SqlGroup lWhereGroup = new SqlGroup();
            // Grouping by Time gives one totals row per period. The outer join matches on that
            // period.
            lWhereGroup.ColumnName = JW_SeniorSupremeGoodsRpt.enumColumns.Time.ToString();
            lWhereGroup.TableName = JW_SeniorSupremeGoodsRpt.TableName;
            lSqlGroupList.Add(lWhereGroup);

            //主查询WHERE
            FBasic.AppendWhereSQL(lSql, lDateWhereList, lParamList);
            // The derived query's date parameters enter lParamList before the outer WHERE adds its
            // own, the same order in which they appear in the final text.
            FBasic.AppendGroupSQL(lSql, lSqlGroupList);

            //查询字段
            StringBuilder lSql1 = new StringBuilder();
            lSql1.Append("SELECT ");
            if (aColumns == null || aColumns.Length == 0)
            {
                lSql1.Append("" + JW_SeniorSupremeGoods.TableName + ".*,");
            }
            else
            {
                foreach (SqlColumn lCol in aColumns)
                {
                    if (string.IsNullOrEmpty(lCol.TableName))
                    {
                        lSql1.Append(lCol.ColumnName + ",");
                    }
                    else
                    {
                        lSql1.Append("" + lCol.TableName + "." + lCol.ColumnName + ",");
                    }
                }
            }
            lSql1.Append("" + JW_Plan.TableName + "." + JW_Plan.enumColumns.PlanDate.ToString() + ",");
            lSql1.Append("" + JW_Plan.TableName + "." + JW_Plan.enumColumns.Cargoes.ToString() + ",");
            lSql1.Append("" + JW_Plan.TableName + "." + JW_Plan.enumColumns.Area.ToString() + ",");
            lSql1.Append("" + JW_Group.TableName + "." + JW_Group.enumColumns.GroupName + ",");
            lSql1.Append("" + JW_Group.TableName + "." + JW_Group.enumColumns.District + ",");
            lSql1.Append("" + JW_Group.TableName + "." + JW_Group.enumColumns.Organization + ",");
            // These columns come from the derived table aliased test, so the alias here must stay
            // the same as the one in the join below.
            lSql1.Append("test.AmountSum,");
            lSql1.Append("test.HarvestVolumeSum,");
            lSql1.Append("test.AreaSum,");
            lSql1.Append("test.CtrPerAcreSum,");
            lSql1.Append("test.AmountPerCtrSum");
            lSql1.Append("");
            lSql1.Append(" FROM ");
            lSql1.Append("" + JW_SeniorSupremeGoods.TableName + "");

            lSql1.Append(" INNER JOIN ");
            lSql1.Append("" + JW_Plan.TableName + "");
            lSql1.Append(" ON ");
            lSql1.Append("" + JW_SeniorSupremeGoods.TableName + "." + JW_SeniorSupremeGoods.enumColumns.Plan_Key.ToString() + "");
            lSql1.Append(" = ");
            lSql1.Append("" + JW_Plan.TableName + "." + JW_Plan.enumColumns.ParentPK.ToString() + "");

            lSql1.Append(" INNER JOIN ");
            lSql1.Append("" + JW_Group.TableName + "");
            lSql1.Append(" ON ");
            lSql1.Append("" + JW_SeniorSupremeGoods.TableName + ".GroupPK");
            lSql1.Append(" = ");
            lSql1.Append("" + JW_Group.TableName + "." + JW_Group.enumColumns.ParentPK.ToString() + "");

            //内连接
            lSql1.Append(" INNER JOIN (" + lSql.ToString() + ")");
            lSql1.Append(" AS test");
            // Report periods are matched to each record's GrowingPeriod, so a record only gets the
            // totals for its own period.
            lSql1.Append(" ON test." + JW_SeniorSupremeGoodsRpt.enumColumns.Time.ToString() + "");
            lSql1.Append(" = ");
            lSql1.Append("" + JW_SeniorSupremeGoods.TableName + "." + JW_SeniorSupremeGoods.enumColumns.GrowingPeriod.ToString() + "");

            FBasic.AppendWhereSQL(lSql1, aWhere, lParamList);
            FBasic.AppendGroupSQL(lSql1, aGroups);
            FBasic.AppendSortSQL(lSql1, aSorts);
            lSql1.Append(";");

            DbCommand lCmd = new SQLiteCommand();
            lCmd.Connection = aConn;
            lCmd.CommandText = lSql1.ToString();
            lCmd.Parameters.AddRange(lParamList.ToArray());

            return lCmd;
        }
#endif
    }
}
