/*
 * Builds, without running it, a SQLite SELECT command that lists JW_Group rows together with their
 * JW_Plan columns and four derived tables, one each over JW_CustomRpt, JW_ConvRpt, JW_TrackingRpt
 * and JW_GroupRpt. Each derived table is filtered by a jw_OffLineDate window and, unless the
 * device type is All, by jw_DeviceType. Each is then grouped by jw_PlanId so the outer LEFT JOINs
 * on jw_PlanId can attach it. Every WHERE clause, the four inner ones and the caller's outer one,
 * writes into one shared parameter list that is attached to the command at the end. The caller
 * gets back a command bound to its connection and is left to execute and dispose it.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.DalInterface.EditorDB;
using Editor.DalInterface.EditorReport;
using Editor.DalSQLite.Basic;
using Sql;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DGroup : DBasic, IGroup
	{		
		/// <summary>
		/// 获取完整的Select命令
		/// </summary>
		/// <param name="aConn">SQL连接对象</param>
		/// <param name="aDeviceType">生产类型：挤出、印刷、制袋</param>
		/// <param name="aStartDate">开始时间，以下线时间为参考</param>
		/// <param name="aEndDate">结束时间，以下线时间为参考</param>
		/// <param name="aWhere">查询条件，默认无查询条件</param>
		/// <param name="aSorts">排序字段，默认无排序</param>
		/// <param name="aGroups">分组字段，默认无分组</param>		
		/// <param name="aColumns">选择列清单</param>
		/// <returns>命令对象</returns>
        public DbCommand GetSelectFullCommand( DbConnection aConn,DateTime aStartDate, DateTime aEndDate, EDeviceType aDeviceType, List<SqlWhere> aWhere,List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // Shared by every SqlClauseBuilder.AppendWhere call below, so the parameters of the
            // four subqueries and of the caller's conditions all land in this one list. Their
            // order in it follows the order the sections are built: custom, conversion, tracking,
            // group, then the caller's.
            List<SQLiteParameter> lSList = new List<SQLiteParameter>();
            #region 生成Cmd的SQL语句
            // First derived table: the nine jw_GroupRowsNum columns of JW_CustomRpt, renamed to
            // jw_CustomRowsNum through jw_CustomRowsNumH, plus jw_PlanId.
            StringBuilder lSBSql = new StringBuilder();
            lSBSql.Append("Select ");

            string lSGroupRowsNum = Editor.Domain.EditorDB.JW_CustomRpt.TableName + ".jw_GroupRowsNum";
            string lSGroupRowsNumA = Editor.Domain.EditorDB.JW_CustomRpt.TableName + ".jw_GroupRowsNumA";
            string lSGroupRowsNumB = Editor.Domain.EditorDB.JW_CustomRpt.TableName + ".jw_GroupRowsNumB";
            string lSGroupRowsNumC = Editor.Domain.EditorDB.JW_CustomRpt.TableName + ".jw_GroupRowsNumC";
            string lSGroupRowsNumD = Editor.Domain.EditorDB.JW_CustomRpt.TableName + ".jw_GroupRowsNumD";
            string lSGroupRowsNumE = Editor.Domain.EditorDB.JW_CustomRpt.TableName + ".jw_GroupRowsNumE";
            string lSGroupRowsNumF = Editor.Domain.EditorDB.JW_CustomRpt.TableName + ".jw_GroupRowsNumF";
            string lSGroupRowsNumG = Editor.Domain.EditorDB.JW_CustomRpt.TableName + ".jw_GroupRowsNumG";
            string lSGroupRowsNumH = Editor.Domain.EditorDB.JW_CustomRpt.TableName + ".jw_GroupRowsNumH";

            // These aliases are the names the outer SELECT reads back through the subquery's
            // alias, so renaming one here means renaming it in the outer column list too.
            lSBSql.Append(lSGroupRowsNum + " as jw_CustomRowsNum");
            lSBSql.Append(",");
            lSBSql.Append(lSGroupRowsNumA + " as jw_CustomRowsNumA");
            lSBSql.Append(",");
            lSBSql.Append(lSGroupRowsNumB + " as jw_CustomRowsNumB");
            lSBSql.Append(",");
            lSBSql.Append(lSGroupRowsNumC + " as jw_CustomRowsNumC");
            lSBSql.Append(",");
            lSBSql.Append(lSGroupRowsNumD + " as jw_CustomRowsNumD");
            lSBSql.Append(",");
            lSBSql.Append(lSGroupRowsNumE + " as jw_CustomRowsNumE");
            lSBSql.Append(",");
            lSBSql.Append(lSGroupRowsNumF + " as jw_CustomRowsNumF");
            lSBSql.Append(",");
            lSBSql.Append(lSGroupRowsNumG + " as jw_CustomRowsNumG");
            lSBSql.Append(",");
            lSBSql.Append(lSGroupRowsNumH + " as jw_CustomRowsNumH");
            lSBSql.Append(",");
            // jw_PlanId keeps its own name because it is the join key: the outer ON clause refers
            // to it as alias.jw_PlanId.
            lSBSql.Append("jw_PlanId");
            lSBSql.Append(" ");
            // The trailing space matters, since the WHERE and GROUP BY text is appended straight
            // after the table name.
            lSBSql.Append("From " + Editor.Domain.EditorDB.JW_CustomRpt.TableName + " ");

            //自定义报表条件
            ICustomRpt lSDBasic = new DCustomRpt();
            // The DCustomRpt instance is used only for its condition-building helpers; the
            // conditions themselves are collected in this local list.
            List<SqlWhere> lSWhereList1 = new List<SqlWhere>();
            // Window on jw_OffLineDate from aStartDate to aEndDate. The conversion and tracking
            // subqueries use the same window, while the group subquery chooses its date condition
            // by comparing the window ends with today.
            SqlWhere lSWhereItem1 = lSDBasic.GetWhereBetweenAnd(ESqlConnectionSign.And, "jw_OffLineDate", aStartDate, aEndDate);
            lSWhereList1.Add(lSWhereItem1);

            // With EDeviceType.All no device filter is added and rows of every device type in the
            // window are kept. Any other value adds an equality on jw_DeviceType using the enum's
            // integer value.
            if (aDeviceType != EDeviceType.All)
            {
                SqlWhere lSWhereItem2 = lSDBasic.GetWhereEqual(ESqlConnectionSign.And, "jw_DeviceType", (int)aDeviceType);
                lSWhereList1.Add(lSWhereItem2);
            }
            List<SqlGroup> lSGroupList1 = new List<SqlGroup>();
            // Grouping by jw_PlanId leaves one row per plan id, so the LEFT JOIN adds at most one
            // row of these columns per JW_Group row. SQLite accepts the ungrouped columns in the
            // select list and takes their values from one row of each group.
            SqlGroup lSGroupItem1 = new SqlGroup()
            {
                ColumnName = "jw_PlanId",
                TableName = Editor.Domain.EditorDB.JW_CustomRpt.TableName,
            };
            lSGroupList1.Add(lSGroupItem1);
            // WHERE goes in before GROUP BY, so the conditions decide which report rows take part
            // in the grouping.
            SqlClauseBuilder.AppendWhere(lSBSql, lSWhereList1, lSList);
            SqlClauseBuilder.AppendGroupBy(lSBSql, lSGroupList1);

           // Second derived table: only the plan id of each JW_ConvRpt group in the window, also
           // exposed as jw_ConvPlanId. After the LEFT JOIN that column is NULL for group rows
           // whose plan has no conversion row in the window.
           StringBuilder  lSBSql1 = new StringBuilder();
            lSBSql1.Append("Select ");
            string lSPlanId = Editor.Domain.EditorDB.JW_ConvRpt.TableName + ".jw_PlanId";
            lSBSql1.Append(lSPlanId + " as jw_ConvPlanId");
            lSBSql1.Append(",");
            lSBSql1.Append("jw_PlanId");
            lSBSql1.Append(" ");
            lSBSql1.Append("From " + Editor.Domain.EditorDB.JW_ConvRpt.TableName + " ");

            //转换报表条件
            IConvRpt lSDBasic1 = new Editor.DalSQLite.EditorReport.DConvRpt();
            List<SqlWhere> lSWhereList2 = new List<SqlWhere>();
            SqlWhere lSWhereItem3 = lSDBasic1.GetWhereBetweenAnd(ESqlConnectionSign.And, "jw_OffLineDate", aStartDate, aEndDate);
            lSWhereList2.Add(lSWhereItem3);
            if (aDeviceType != EDeviceType.All)
            {
                SqlWhere lSWhereItem2 = lSDBasic1.GetWhereEqual(ESqlConnectionSign.And, "jw_DeviceType", (int)aDeviceType);
                lSWhereList2.Add(lSWhereItem2);
            }
            List<SqlGroup> lSGroupList2 = new List<SqlGroup>();
            SqlGroup lSGroupItem2 = new SqlGroup()
            {
                ColumnName = "jw_PlanId",
                TableName = Editor.Domain.EditorDB.JW_ConvRpt.TableName,
            };
            lSGroupList2.Add(lSGroupItem2);
            // This subquery's conditions add their parameters to the shared list after those of
            // the custom subquery.
            SqlClauseBuilder.AppendWhere(lSBSql1, lSWhereList2, lSList);
            SqlClauseBuilder.AppendGroupBy(lSBSql1, lSGroupList2);

            // Third derived table: the eighteen jw_TrackingNum columns of JW_TrackingRpt, renamed
            // to jw_TrackingRowsNum through jw_TrackingRowsNumQ, one row per plan.
            StringBuilder lSBSql2 = new StringBuilder();
            lSBSql2.Append("Select ");
            string lSTrackingNum = Editor.Domain.EditorDB.JW_TrackingRpt.TableName + ".jw_TrackingNum";
            string lSTrackingNumA = Editor.Domain.EditorDB.JW_TrackingRpt.TableName + ".jw_TrackingNumA";
            string lSTrackingNumB = Editor.Domain.EditorDB.JW_TrackingRpt.TableName + ".jw_TrackingNumB";
            string lSTrackingNumC = Editor.Domain.EditorDB.JW_TrackingRpt.TableName + ".jw_TrackingNumC";
            string lSTrackingNumD = Editor.Domain.EditorDB.JW_TrackingRpt.TableName + ".jw_TrackingNumD";
            string lSTrackingNumE = Editor.Domain.EditorDB.JW_TrackingRpt.TableName + ".jw_TrackingNumE";
            string lSTrackingNumF = Editor.Domain.EditorDB.JW_TrackingRpt.TableName + ".jw_TrackingNumF";
            string lSTrackingNumG = Editor.Domain.EditorDB.JW_TrackingRpt.TableName + ".jw_TrackingNumG";
            string lSTrackingNumH = Editor.Domain.EditorDB.JW_TrackingRpt.TableName + ".jw_TrackingNumH";
            string lSTrackingNumI = Editor.Domain.EditorDB.JW_TrackingRpt.TableName + ".jw_TrackingNumI";
            string lSTrackingNumJ = Editor.Domain.EditorDB.JW_TrackingRpt.TableName + ".jw_TrackingNumJ";
            string lSTrackingNumK = Editor.Domain.EditorDB.JW_TrackingRpt.TableName + ".jw_TrackingNumK";
            string lSTrackingNumL = Editor.Domain.EditorDB.JW_TrackingRpt.TableName + ".jw_TrackingNumL";
            string lSTrackingNumM = Editor.Domain.EditorDB.JW_TrackingRpt.TableName + ".jw_TrackingNumM";
            string lSTrackingNumN = Editor.Domain.EditorDB.JW_TrackingRpt.TableName + ".jw_TrackingNumN";
            string lSTrackingNumO = Editor.Domain.EditorDB.JW_TrackingRpt.TableName + ".jw_TrackingNumO";
            string lSTrackingNumP = Editor.Domain.EditorDB.JW_TrackingRpt.TableName + ".jw_TrackingNumP";
            string lSTrackingNumQ = Editor.Domain.EditorDB.JW_TrackingRpt.TableName + ".jw_TrackingNumQ";

            // As with the custom subquery, these aliases must match the jw_TrackingRowsNum names
            // listed in the outer SELECT.
            lSBSql2.Append(lSTrackingNum + " as jw_TrackingRowsNum");
            lSBSql2.Append(",");
            lSBSql2.Append(lSTrackingNumA + " as jw_TrackingRowsNumA");
            lSBSql2.Append(",");
            lSBSql2.Append(lSTrackingNumB + " as jw_TrackingRowsNumB");
            lSBSql2.Append(",");
            lSBSql2.Append(lSTrackingNumC + " as jw_TrackingRowsNumC");
            lSBSql2.Append(",");
            lSBSql2.Append(lSTrackingNumD + " as jw_TrackingRowsNumD");
            lSBSql2.Append(",");
            lSBSql2.Append(lSTrackingNumE + " as jw_TrackingRowsNumE");
            lSBSql2.Append(",");
            lSBSql2.Append(lSTrackingNumF + " as jw_TrackingRowsNumF");
            lSBSql2.Append(",");
            lSBSql2.Append(lSTrackingNumG + " as jw_TrackingRowsNumG");
            lSBSql2.Append(",");
            lSBSql2.Append(lSTrackingNumH + " as jw_TrackingRowsNumH");
            lSBSql2.Append(",");
            lSBSql2.Append(lSTrackingNumI + " as jw_TrackingRowsNumI");
            lSBSql2.Append(",");
            lSBSql2.Append(lSTrackingNumJ + " as jw_TrackingRowsNumJ");
            lSBSql2.Append(",");
            lSBSql2.Append(lSTrackingNumK + " as jw_TrackingRowsNumK");
            lSBSql2.Append(",");
            lSBSql2.Append(lSTrackingNumL + " as jw_TrackingRowsNumL");
            lSBSql2.Append(",");
            lSBSql2.Append(lSTrackingNumM + " as jw_TrackingRowsNumM");
            lSBSql2.Append(",");
            lSBSql2.Append(lSTrackingNumN + " as jw_TrackingRowsNumN");
            lSBSql2.Append(",");
            lSBSql2.Append(lSTrackingNumO + " as jw_TrackingRowsNumO");
            lSBSql2.Append(",");
            lSBSql2.Append(lSTrackingNumP + " as jw_TrackingRowsNumP");
            lSBSql2.Append(",");
            lSBSql2.Append(lSTrackingNumQ + " as jw_TrackingRowsNumQ");
            lSBSql2.Append(",");
            lSBSql2.Append("jw_PlanId");
            lSBSql2.Append(" ");
            lSBSql2.Append("From " + Editor.Domain.EditorDB.JW_TrackingRpt.TableName + " ");
            //生产报表条件
            Editor.DalInterface.EditorDB.ITrackingRpt lSDBasic3 = new DTrackingRpt();
            // Filtered the same way as the first two subqueries: the offline date within the
            // window, plus the device type when it is not All.
            List<SqlWhere> lSWhereList3 = new List<SqlWhere>();
            SqlWhere lSWhereItem4 = lSDBasic3.GetWhereBetweenAnd(ESqlConnectionSign.And, "jw_OffLineDate", aStartDate, aEndDate);
            lSWhereList3.Add(lSWhereItem4);
            if (aDeviceType != EDeviceType.All)
            {
                SqlWhere lSWhereItem2 = lSDBasic3.GetWhereEqual(ESqlConnectionSign.And, "jw_DeviceType", (int)aDeviceType);
                lSWhereList3.Add(lSWhereItem2);
            }
            
            List<SqlGroup> lSGroupList3 = new List<SqlGroup>();
            SqlGroup lSGroupItem3 = new SqlGroup()
            {
                ColumnName = "jw_PlanId",
                TableName = Editor.Domain.EditorDB.JW_TrackingRpt.TableName,
            };
            lSGroupList3.Add(lSGroupItem3);
            SqlClauseBuilder.AppendWhere(lSBSql2, lSWhereList3, lSList);
            SqlClauseBuilder.AppendGroupBy(lSBSql2, lSGroupList3);

            // Fourth derived table over JW_GroupRpt: the three jw_GroupNum columns of each plan
            // and two values computed from them.
            StringBuilder lSBSql3 = new StringBuilder();
            lSBSql3.Append("Select ");
            string lSGroupNumA = Editor.Domain.EditorDB.JW_GroupRpt.TableName + ".jw_GroupNumA";
            string lSGroupNumB = Editor.Domain.EditorDB.JW_GroupRpt.TableName + ".jw_GroupNumB";
            string lSGroupNumC = Editor.Domain.EditorDB.JW_GroupRpt.TableName + ".jw_GroupNumC";
            lSBSql3.Append(lSGroupNumA + " as jw_GroupNumA");
            lSBSql3.Append(",");
            lSBSql3.Append(lSGroupNumB + " as jw_GroupNumB");
            lSBSql3.Append(",");
            lSBSql3.Append(lSGroupNumC + " as jw_GroupNumC");
            lSBSql3.Append(",");
            // jw_CtrMultiples is jw_GroupNumA times the CtrMultiples constant, written into the
            // text via ToString, divided by jw_GroupNumC. Multiplying first keeps precision when
            // the columns hold integers. With GroupNumA 3, a constant of 100 and GroupNumC 4,
            // SQLite gives 300 / 4 = 75, where 3 / 4 * 100 would give 0. A GroupNumC of 0 makes
            // SQLite return NULL.
            lSBSql3.Append(lSGroupNumA + " * " + Pro.Common.MyTools.CtrMultiples.ToString() + " / " + lSGroupNumC + " as jw_CtrMultiples");
            lSBSql3.Append(",");
            // jw_GroupNumD is jw_GroupNumB divided by jw_GroupNumA. With integer values SQLite
            // truncates, so 25 / 10 gives 2, and a jw_GroupNumA of 0 gives NULL.
            lSBSql3.Append(lSGroupNumB + " / " + lSGroupNumA + " as jw_GroupNumD");
            lSBSql3.Append(",");
            lSBSql3.Append("jw_PlanId");
            lSBSql3.Append(" ");
            lSBSql3.Append("From " + Editor.Domain.EditorDB.JW_GroupRpt.TableName + " ");
            //分切条件，默认时间范围为开始时间与结束时间
            IGroupRpt lSDBasic2 = new DGroupRpt();
            // The date condition here depends on whether today is at either end of the window. The
            // dates and DateTime.Now are compared through ToShortDateString, so only the calendar
            // day counts and the time of day is ignored.
            List<SqlWhere> lSWhereList4 = new List<SqlWhere>();
            // Start day is today: the window is not used at all, and aEndDate plays no part. The
            // only date condition is GetWhereEqual on jw_OffLineDate with the text "not null".
            if (aStartDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                //当天
                SqlWhere lSWhereItem5 = lSDBasic2.GetWhereEqual(ESqlConnectionSign.And, "jw_OffLineDate", "not null");
                lSWhereList4.Add(lSWhereItem5);
            }
            else if (aEndDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                //当天
                // 最早到最后1天前
                SqlWhere lSWhereItem5 = lSDBasic2.GetWhereEqual(ESqlConnectionSign.And, "jw_OffLineDate", "not null");
                lSWhereList4.Add(lSWhereItem5);
                // End day is today but start day is not: the "not null" condition comes first, and
                // a range from aStartDate to the day before aEndDate is attached with
                // ESqlConnectionSign.OR. For example, a window starting three days ago and ending
                // today gives a range from three days ago to yesterday.
                SqlWhere lSWhereItem7 = lSDBasic2.GetWhereBetweenAnd(ESqlConnectionSign.OR, "jw_OffLineDate", aStartDate, aEndDate.AddDays(-1d));
                lSWhereList4.Add(lSWhereItem7);
            }
            else
            {
                // 最早到最后
                SqlWhere lSWhereItem7 = lSDBasic2.GetWhereBetweenAnd(ESqlConnectionSign.And, "jw_OffLineDate", aStartDate, aEndDate);
                // Neither end is today: the same full window as the other three subqueries.
                lSWhereList4.Add(lSWhereItem7);
            }
            // The device filter is added after the date conditions, connected with And, so when
            // the end day is today it follows the OR-connected range.
            if (aDeviceType != EDeviceType.All)
            {
                SqlWhere lSWhereItem2 = lSDBasic2.GetWhereEqual(ESqlConnectionSign.And, "jw_DeviceType", (int)aDeviceType);
                lSWhereList4.Add(lSWhereItem2);
            }
            List<SqlGroup> lSGroupList4 = new List<SqlGroup>();
            SqlGroup lSGroupItem4 = new SqlGroup()
            {
                ColumnName = "jw_PlanId",
                TableName = Editor.Domain.EditorDB.JW_GroupRpt.TableName,
            };
            lSGroupList4.Add(lSGroupItem4);
            // This subquery's parameters follow those of the tracking subquery in the shared list.
            SqlClauseBuilder.AppendWhere(lSBSql3, lSWhereList4, lSList);
            SqlClauseBuilder.AppendGroupBy(lSBSql3, lSGroupList4);


            // Outer query: JW_Group is the driving table, and LEFT JOINs keep its rows when a plan
            // or a derived table has no matching jw_PlanId.
            StringBuilder lSBSql5 = new StringBuilder();
            // The caller's columns come first; with aColumns null or empty, every JW_Group column
            // is selected through JW_Group.*.
            lSBSql5.Append("select ");

            //添加列
            if (aColumns != null && aColumns.Length > 0)
            {
                // Each caller column is written as Table.Column, or as the bare name when
                // TableName is empty, always followed by a comma; the fixed columns that follow
                // close the list.
                foreach (var lSColumn in aColumns)
                {
                    if (string.IsNullOrEmpty(lSColumn.TableName))
                        lSBSql5.Append(lSColumn.ColumnName + ",");
                    else
                        lSBSql5.Append(lSColumn.TableName + "." + lSColumn.ColumnName + ",");
                }
            }
            else
            {
                // 分纸表所有列
                lSBSql5.Append(Editor.Domain.EditorDB.JW_Group.TableName + ".*,");
            }
            // Plan columns are added whatever the caller chose; they come back NULL for group rows
            // with no matching JW_Plan row.
            lSBSql5.Append(Editor.Domain.EditorDB.JW_Plan.TableName + ".jw_PutOrderNum,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_Plan.TableName + ".jw_MachineNum,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_Plan.TableName + ".jw_CpWidth,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_Plan.TableName + ".jw_CpLen,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_Plan.TableName + ".jw_Cp,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_Plan.TableName + ".jw_CpAreaUnitA,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_Plan.TableName + ".jw_CpWeight,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_Plan.TableName + ".jw_CpAreaUnitB,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_Plan.TableName + ".jw_CpRowsNum,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_Plan.TableName + ".jw_Sequence,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_Plan.TableName + ".jw_StdWidth,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_Plan.TableName + ".jw_StdLen,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_Plan.TableName + ".jw_StdAreaUnit,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_Plan.TableName + ".jw_OnLineDate,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_Plan.TableName + ".jw_StdAreaPiece,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_Plan.TableName + ".jw_OnLinePlanState,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_Plan.TableName + ".jw_AdditionalCondition,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_Plan.TableName + ".jw_OrderMemo,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_Plan.TableName + ".jw_PlanState,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_Plan.TableName + ".jw_BomInterfaceDataNo,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_Plan.TableName + ".jw_OnLineFirstRollNo,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_Plan.TableName + ".jw_OnLineLastRollNo,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_Plan.TableName + ".jw_PlanWorker,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_Plan.TableName + ".jw_PlanMemo,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_Plan.TableName + ".jw_PlanDate,");

            // These names are the aliases given inside the derived tables, read through the
            // table-name alias each subquery receives in its LEFT JOIN.
            lSBSql5.Append(Editor.Domain.EditorDB.JW_CustomRpt.TableName + ".jw_CustomRowsNum,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_CustomRpt.TableName + ".jw_CustomRowsNumA,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_CustomRpt.TableName + ".jw_CustomRowsNumB,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_CustomRpt.TableName + ".jw_CustomRowsNumC,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_CustomRpt.TableName + ".jw_CustomRowsNumD,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_CustomRpt.TableName + ".jw_CustomRowsNumE,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_CustomRpt.TableName + ".jw_CustomRowsNumF,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_CustomRpt.TableName + ".jw_CustomRowsNumG,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_CustomRpt.TableName + ".jw_CustomRowsNumH,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_ConvRpt.TableName + ".jw_ConvPlanId,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_TrackingRpt.TableName + ".jw_TrackingRowsNum,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_TrackingRpt.TableName + ".jw_TrackingRowsNumA,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_TrackingRpt.TableName + ".jw_TrackingRowsNumB,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_TrackingRpt.TableName + ".jw_TrackingRowsNumC,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_TrackingRpt.TableName + ".jw_TrackingRowsNumD,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_TrackingRpt.TableName + ".jw_TrackingRowsNumE,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_TrackingRpt.TableName + ".jw_TrackingRowsNumF,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_TrackingRpt.TableName + ".jw_TrackingRowsNumG,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_TrackingRpt.TableName + ".jw_TrackingRowsNumH,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_TrackingRpt.TableName + ".jw_TrackingRowsNumI,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_TrackingRpt.TableName + ".jw_TrackingRowsNumJ,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_TrackingRpt.TableName + ".jw_TrackingRowsNumK,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_TrackingRpt.TableName + ".jw_TrackingRowsNumL,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_TrackingRpt.TableName + ".jw_TrackingRowsNumM,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_TrackingRpt.TableName + ".jw_TrackingRowsNumN,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_TrackingRpt.TableName + ".jw_TrackingRowsNumO,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_TrackingRpt.TableName + ".jw_TrackingRowsNumP,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_TrackingRpt.TableName + ".jw_TrackingRowsNumQ,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_GroupRpt.TableName + ".jw_GroupNumA,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_GroupRpt.TableName + ".jw_GroupNumB,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_GroupRpt.TableName + ".jw_GroupNumC,");
            // Computed columns of the group subquery are read back by their aliases, like stored
            // ones.
            lSBSql5.Append(Editor.Domain.EditorDB.JW_GroupRpt.TableName + ".jw_CtrMultiples,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_GroupRpt.TableName + ".jw_GroupNumD,");
            // Each joined subquery's plan id is returned under its own alias, so a NULL shows
            // which derived table had no row for the plan. The JW_GroupRpt plan id appears twice,
            // as jw_PlanId1 and jw_PlanId2.
            lSBSql5.Append(Editor.Domain.EditorDB.JW_CustomRpt.TableName + ".jw_PlanId as jw_CustomPlanId,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_ConvRpt.TableName + ".jw_PlanId as jw_ConvPlanId1,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_TrackingRpt.TableName + ".jw_PlanId as jw_TrackingPlanId,");
            lSBSql5.Append(Editor.Domain.EditorDB.JW_GroupRpt.TableName + ".jw_PlanId as jw_PlanId1,");
            // Last select item: it ends with a space instead of a comma, so FROM follows directly.
            lSBSql5.Append(Editor.Domain.EditorDB.JW_GroupRpt.TableName + ".jw_PlanId as jw_PlanId2 ");

            lSBSql5.Append("From " + Editor.Domain.EditorDB.JW_Group.TableName + " ");
            // JW_Plan is joined on jw_PlanId; group rows without a plan stay in the result.
            lSBSql5.Append("Left Join " + Editor.Domain.EditorDB.JW_Plan.TableName + " On ");
            lSBSql5.Append(
                Editor.Domain.EditorDB.JW_Group.TableName + ".jw_PlanId=" + Editor.Domain.EditorDB.JW_Plan.TableName +
                ".jw_PlanId ");
            // Each subquery is wrapped in parentheses and given its report table's name as alias,
            // which is the name the select list above uses. In the text the joins run group,
            // conversion, custom, tracking.
            lSBSql5.Append("Left Join (" + lSBSql3.ToString() + ")" + " " + Editor.Domain.EditorDB.JW_GroupRpt.TableName + " On " +
                        Editor.Domain.EditorDB.JW_Group.TableName + ".jw_PlanId=" + Editor.Domain.EditorDB.JW_GroupRpt.TableName +
                        ".jw_PlanId ");
            lSBSql5.Append("Left Join (" + lSBSql1.ToString() + ")" + " " + Editor.Domain.EditorDB.JW_ConvRpt.TableName + " On " +
                       Editor.Domain.EditorDB.JW_Group.TableName + ".jw_PlanId=" + Editor.Domain.EditorDB.JW_ConvRpt.TableName +
                       ".jw_PlanId ");
            lSBSql5.Append("Left Join (" + lSBSql.ToString() + ")" + " " + Editor.Domain.EditorDB.JW_CustomRpt.TableName + " On " +
                Editor.Domain.EditorDB.JW_Group.TableName + ".jw_PlanId=" + Editor.Domain.EditorDB.JW_CustomRpt.TableName +
                ".jw_PlanId ");
            lSBSql5.Append("Left Join (" + lSBSql2.ToString() + ")" + " " + Editor.Domain.EditorDB.JW_TrackingRpt.TableName + " On " +
                       Editor.Domain.EditorDB.JW_Group.TableName + ".jw_PlanId=" + Editor.Domain.EditorDB.JW_TrackingRpt.TableName +
                       ".jw_PlanId ");

            //增加通用查询条件
            SqlClauseBuilder.AppendWhere(lSBSql5, aWhere, lSList);

            // This is appended before ORDER BY. SQLite needs GROUP BY before ORDER BY, so a
            // non-empty aGroups together with aSorts produces clauses in that order.
            SqlClauseBuilder.AppendGroupBy(lSBSql5, aGroups);
            //增加排序
            SqlClauseBuilder.AppendOrderBy(lSBSql5, aSorts);

            // Appended after any GROUP BY and ORDER BY, so at most 200 rows come back, taken after
            // sorting when aSorts is given.
            lSBSql5.Append(" Limit 200");//限制查询的数据量，防止内存溢出
            #endregion
            // The command is created but neither executed nor disposed here, so the caller owns
            // it.
            DbCommand lSCmd = new SQLiteCommand();
            lSCmd.Connection = aConn;
            // The text holds the table and column names and the inlined CtrMultiples constant,
            // while lSList holds whatever parameters the AppendWhere calls produced.
            lSCmd.CommandText = lSBSql5.ToString();
            // Attaches every parameter gathered, including those of the four subqueries, so the
            // derived tables' conditions receive their values along with the caller's.
            lSCmd.Parameters.AddRange(lSList.ToArray());
            return lSCmd;
        }
    }
}
