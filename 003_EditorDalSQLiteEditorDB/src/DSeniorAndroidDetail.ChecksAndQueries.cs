using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;


using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DSeniorAndroidDetail : DBasic, ISeniorAndroidDetail
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRepeatValidCommand(DbConnection aConn, Int64 aParentUUID)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetConflictValidCommand(DbConnection aConn, Int64 aParentUUID)
        {
            return null;
        }

        // The union and full selects read another product's columns (m_CN_DTUUID, m_CN_FID, m_CN_ParentUUID, SpeedRpt,
        // StateSeniorError ...) that no part has: they stay out of the build (DSeniorAndroidDetail.Table holds this table's).
#if ANDROIDDETAIL_OTHER_PRODUCT_COLUMNS
        /// <summary>
        /// 返回 JW_SeniorAndroidDetail 和 JW_Plan 联合的查询语句
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aWhere"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectUnionCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder vStr = new StringBuilder();
            List<SQLiteParameter> vSQLiteParams = new List<SQLiteParameter>();
            #region 数据查询
            vStr.Append(Environment.NewLine);
            vStr.Append("SELECT ");
            // Without explicit columns, all detail columns are selected. The trailing ", " lets
            // the fixed plan and group columns follow directly.
            if(aColumns == null || aColumns.Length == 0)
            {
                vStr.Append(JW_SeniorAndroidDetail.TableName + ".*, ");
            }
            else
            {
                // Each caller column ends with a comma for the same reason. A column without a
                // table name is emitted unqualified.
                foreach(SqlColumn vSqlColumn in aColumns)
                {
                    if(string.IsNullOrEmpty(vSqlColumn.TableName))
                    {
                        vStr.Append(vSqlColumn.ColumnName + ",");
                    }
                    else
                    {
                        vStr.Append(vSqlColumn.TableName + "."+ vSqlColumn.ColumnName + ",");
                    }
                }
            }
            vStr.Append(JW_Plan.TableName + "." + JW_Plan.m_CN_FID);
            vStr.Append(",");
            vStr.Append(JW_Plan.TableName + "." + JW_Plan.m_CN_BackColor);
            vStr.Append(",");
            vStr.Append(JW_Plan.TableName + "." + JW_Plan.m_CN_ForeColor);
            vStr.Append(",");
            vStr.Append(JW_Group.TableName + "." + JW_Group.m_CN_GROUPID);
            vStr.Append(",");
            vStr.Append(JW_Group.TableName + "." + JW_Group.m_CN_KSSJ);
            vStr.Append(",");
            vStr.Append(JW_Group.TableName + "." + JW_Group.m_CN_JSSJ);
            vStr.Append(Environment.NewLine);
            vStr.Append($" FROM { JW_SeniorAndroidDetail.TableName}  ");
            // Detail rows are matched to plans by ParentUUID = FID and to groups by DTUUID. Rows
            // without both a plan and a group are excluded by the inner joins.
            vStr.Append($" INNER JOIN {JW_Plan.TableName }  ON { JW_SeniorAndroidDetail.TableName }.{ JW_SeniorAndroidDetail.m_CN_ParentUUID }={ JW_Plan.TableName }.[{ JW_Plan.m_CN_FID }] ");
            vStr.Append($" INNER JOIN {JW_Group.TableName }  ON { JW_SeniorAndroidDetail.TableName }.{ JW_SeniorAndroidDetail.m_CN_DTUUID } = { JW_Group.TableName }.[{ JW_Group.m_CN_DTUUID }] ");
            // WHERE parameters are collected into vSQLiteParams and attached to the command below.
            // The group and sort clauses are appended in this fixed order after the filter.
            SqlBuilderHelper.AppendWhere(vStr, aWhere, vSQLiteParams);
            SqlBuilderHelper.AppendGroup(vStr, aGroups);
            SqlBuilderHelper.AppendSort(vStr, aSorts);
            vStr.Append(";");
            #endregion
            // The command is returned unexecuted on the caller's connection, and the caller owns
            // and disposes it.
            DbCommand vCommand = new SQLiteCommand();
            vCommand.Connection = aConn;
            vCommand.CommandText = vStr.ToString();
            vCommand.Parameters.AddRange(vSQLiteParams.ToArray());
            return vCommand;
        }

        /// <summary>
        /// 联合查询获取 JW_SeniorAndroidDetail 的集合
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            List<SQLiteParameter> vSQLiteParams = new List<SQLiteParameter>();
            #region 数据查询
            StringBuilder vStrSpeeds = new StringBuilder();
            vStrSpeeds.Append(Environment.NewLine);
            vStrSpeeds.Append("SELECT ");
            #region 1.Summary列，
            string vFlyLoop = "SUM(" + JW_SeniorAndroidDetailRpt.TableName + "." + JW_SeniorAndroidDetailRpt.m_CN_FLYLOOP + ")";
            string vInspectionLine = "SUM(" + JW_SeniorAndroidDetailRpt.TableName + "." + JW_SeniorAndroidDetailRpt.m_CN_INSPECTIONLINE + ")";
            string vRadius = "SUM(" + JW_SeniorAndroidDetailRpt.TableName + "." + JW_SeniorAndroidDetailRpt.m_CN_RADIUS + ")";
            // Each summary column is aliased to its bare name so that the outer query can refer to
            // it as SpeedRpt.<column>.
            vStrSpeeds.Append(vFlyLoop + " AS " + JW_SeniorAndroidDetailRpt.m_CN_FLYLOOP);
            vStrSpeeds.Append(",");
            vStrSpeeds.Append(vInspectionLine + " AS " + JW_SeniorAndroidDetailRpt.m_CN_INSPECTIONLINE);
            vStrSpeeds.Append(",");
            vStrSpeeds.Append(vRadius + " AS " + JW_SeniorAndroidDetailRpt.m_CN_RADIUS);
            #endregion

            #region 2. 正常和超限
            vStrSpeeds.Append(",");
            // StateSeniorNormal is FLYLOOP * CtrMultiples / RADIUS per speed group. If RADIUS is
            // 0, SQLite yields NULL rather than raising an error. If all operands are integers,
            // the result is truncated by integer division.
            vStrSpeeds.Append(vFlyLoop + " * " + Pro.Common.MyTools.CtrMultiples.ToString() + " / " + vRadius + " AS StateSeniorNormal");
            vStrSpeeds.Append(",");
            // StateSeniorError is INSPECTIONLINE / FLYLOOP. For example, 7 / 2 gives 3 when both
            // columns hold integers, and FLYLOOP = 0 gives NULL.
            vStrSpeeds.Append(vInspectionLine + " / " + vFlyLoop + " AS StateSeniorError");
            #endregion

            vStrSpeeds.Append(",");
            vStrSpeeds.Append(JW_SeniorAndroidDetailRpt.m_CN_SPEED);
            vStrSpeeds.Append(Environment.NewLine);
            vStrSpeeds.Append(" FROM " + JW_SeniorAndroidDetailRpt.TableName);

            //以该开始结束计划为条件 只返回 检测数据时间在开始结束时间内的数据集合
            ISeniorAndroidDetailRpt vIDSeniorAndroidDetailRpt = new DSeniorAndroidDetailRpt();
            List<SqlWhere> vSqlWheres = new List<SqlWhere>();

            // The date filter compares calendar dates only, using the current culture's short date
            // text. When the start date is today, only today's summary rows are used and aEndDate
            // is ignored.
            if(aStartDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                SqlWhere vStartCondition = vIDSeniorAndroidDetailRpt.GetWhereEqual(ESqlConnectionSign.And, JW_SeniorAndroidDetailRpt.m_CN_RQ, MySystemVariable.SecondToday);
                vSqlWheres.Add(vStartCondition);
            }
            else if(aEndDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                SqlWhere vStartCondition = vIDSeniorAndroidDetailRpt.GetWhereEqual(ESqlConnectionSign.And, JW_SeniorAndroidDetailRpt.m_CN_RQ, MySystemVariable.SecondToday);
                vSqlWheres.Add(vStartCondition);
                // This moves only the local copy of aEndDate back one day. Today is already
                // covered by the equality condition above.
                aEndDate = aEndDate.AddDays(-1);
                SqlWhere vYesConditions = vIDSeniorAndroidDetailRpt.GetWhereBetweenAnd(ESqlConnectionSign.OR, JW_SeniorAndroidDetailRpt.m_CN_RQ, aStartDate, aEndDate);
                vSqlWheres.Add(vYesConditions);
            }
            else
            {
                // When neither bound is today, the filter uses the plain range on RQ with both
                // ends as given.
                SqlWhere vNormalConditions = vIDSeniorAndroidDetailRpt.GetWhereBetweenAnd(ESqlConnectionSign.And, JW_SeniorAndroidDetailRpt.m_CN_RQ, aStartDate, aEndDate);
                vSqlWheres.Add(vNormalConditions);
            }

            // The summary rows are grouped by SPEED, so the subquery returns one row per speed.
            // This lets the outer join on speed match at most one summary row for each detail row.
            List<SqlGroup> vSqlGroups = new List<SqlGroup>();
            SqlGroup vSqlGroup = new SqlGroup();
            vSqlGroup.ColumnName = JW_SeniorAndroidDetailRpt.m_CN_SPEED;
            vSqlGroup.TableName = JW_SeniorAndroidDetailRpt.TableName;
            vSqlGroups.Add(vSqlGroup);

            // Parameters for the subquery's WHERE go into the same list as the outer WHERE's. The
            // subquery's are added first, matching their position in the final SQL text.
            SqlBuilderHelper.AppendWhere(vStrSpeeds, vSqlWheres, vSQLiteParams);
            SqlBuilderHelper.AppendGroup(vStrSpeeds, vSqlGroups);
            #endregion
            #region
            StringBuilder vStr = new StringBuilder();
            vStr.Append(Environment.NewLine);
            vStr.Append("SELECT ");
            if(aColumns == null || aColumns.Length == 0)
            {
                vStr.Append(JW_SeniorAndroidDetail.TableName + ".*, ");
            }
            else
            {
                foreach(SqlColumn vSqlColumn in aColumns)
                {
                    if(string.IsNullOrEmpty(vSqlColumn.TableName))
                    {
                        vStr.Append(vSqlColumn.ColumnName + ",");
                    }
                    else
                    {
                        vStr.Append(vSqlColumn.TableName + "." + vSqlColumn.ColumnName + ",");
                    }
                }
            }
            vStr.Append(JW_Plan.TableName + "." + JW_Plan.m_CN_FID);
            vStr.Append(",");
            vStr.Append(JW_Plan.TableName + "." + JW_Plan.m_CN_BackColor);
            vStr.Append(",");
            vStr.Append(JW_Plan.TableName + "." + JW_Plan.m_CN_ForeColor);
            vStr.Append(",");
            vStr.Append(JW_Group.TableName + "." + JW_Group.m_CN_GROUPID);
            vStr.Append(",");
            vStr.Append(JW_Group.TableName + "." + JW_Group.m_CN_KSSJ);
            vStr.Append(",");
            vStr.Append(JW_Group.TableName + "." + JW_Group.m_CN_JSSJ);
            vStr.Append(",");
            vStr.Append("SpeedRpt." + JW_SeniorAndroidDetailRpt.m_CN_FLYLOOP);
            vStr.Append(",");
            vStr.Append("SpeedRpt." + JW_SeniorAndroidDetailRpt.m_CN_INSPECTIONLINE);
            vStr.Append(",");
            vStr.Append("SpeedRpt." + JW_SeniorAndroidDetailRpt.m_CN_RADIUS);
            vStr.Append(",");
            vStr.Append("SpeedRpt.StateSeniorNormal");
            vStr.Append(",");
            vStr.Append("SpeedRpt.StateSeniorError");
            vStr.Append(Environment.NewLine);
            vStr.Append($" FROM { JW_SeniorAndroidDetail.TableName}  ");
            vStr.Append($" INNER JOIN { JW_Plan.TableName }  ON { JW_SeniorAndroidDetail.TableName }.{ JW_SeniorAndroidDetail.m_CN_ParentUUID }={ JW_Plan.TableName }.[{ JW_Plan.m_CN_FID }] ");
            vStr.Append($" INNER JOIN { JW_Group.TableName }  ON { JW_SeniorAndroidDetail.TableName }.{ JW_SeniorAndroidDetail.m_CN_DTUUID } = { JW_Group.TableName }.[{ JW_Group.m_CN_DTUUID }] ");
            // The speed summary is joined as a derived table aliased SpeedRpt. Because this is an
            // INNER JOIN, detail rows whose speed has no summary row in the date range are dropped
            // from the result, not returned with NULL statistics.
            vStr.Append(" INNER JOIN ( " + vStrSpeeds.ToString() + ") AS SpeedRpt ");
            vStr.Append(" ON " + JW_SeniorAndroidDetail.TableName + "." + JW_SeniorAndroidDetailRpt.m_CN_SPEED + " = SpeedRpt." + JW_SeniorAndroidDetailRpt.m_CN_SPEED + " ");
            SqlBuilderHelper.AppendWhere(vStr, aWhere, vSQLiteParams);
            SqlBuilderHelper.AppendGroup(vStr, aGroups);
            SqlBuilderHelper.AppendSort(vStr, aSorts);
            vStr.Append(";");
            #endregion
            DbCommand vCommand = new SQLiteCommand();
            vCommand.Connection = aConn;
            vCommand.CommandText = vStr.ToString();
            vCommand.Parameters.AddRange(vSQLiteParams.ToArray());
            return vCommand;
        }
#endif

    }
}
