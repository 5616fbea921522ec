/*
 * Builds SQLite commands, without running them, that read slogan rows together with their plan and
 * group through LEFT JOINs. GetSelectUnionCommand builds that joined query with the caller's
 * columns, filters, grouping and sorting. GetSelectFullCommand builds the same outer query and
 * also LEFT JOINs a grouped subquery over the report table. That subquery is limited to a date
 * range and supplies per-id report fields and two computed values. In both methods, WHERE
 * parameters are gathered into one list and attached to the returned command, which is bound to
 * the caller's connection.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// 数据访问类:剪彩材料标语
    /// </summary>
    public partial class DSeniorGoodsCardSlogan : DBasic, ISeniorGoodsCardSlogan
    {
        /// <summary>
        /// 获取联合查询命令,如果为spDataReader，请手动关闭,GetSelectUnionCommand
        /// </summary>
        /// <param name="aConn">连接对象</param>
        /// <param name="aWhere">where对象列表</param>
        /// <param name="aSorts">排序对象列表</param>
        /// <param name="aGroups">分组对象列表</param>
        /// <param name="aColumns">指定查询的列，为空时查询所有</param>
        /// <returns></returns>
        public DbCommand GetSelectUnionCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder sbSql = new StringBuilder();
            List<SQLiteParameter> sqlPars = new List<SQLiteParameter>();
            // The statement opens with Constant.S_SqlParame and the column list follows it
            // directly, so each column piece below ends in a comma except the last one.
            sbSql.Append(Constant.S_SqlParame);
            // With no columns given, all slogan table columns are selected. Otherwise each
            // SqlColumn is added in order and qualified with T1 and its table only when TableName
            // is set, so an empty TableName passes the name through bare.
            if (aColumns == null || aColumns.Length == 0)
            {
                sbSql.Append("T1." + JW_SeniorGoodsCardSlogan.TableName + ".*,");
            }
            else
            {
                foreach (SqlColumn item in aColumns)
                {
                    if (string.IsNullOrEmpty(item.TableName))
                        sbSql.Append(item.ColumnName + ",");
                    else
                        sbSql.Append("T1." + item.TableName + "." + item.ColumnName + ",");
                }
            }
            // Plan and group columns always follow the chosen ones. The group id is exposed under
            // the plan's GroupId name, and the plan bar code gets a _p suffix.
            sbSql.Append(" T1." + JW_Plan.TableName + "." + JW_Plan.Id + " AS " + JW_Plan.Id+",");
            sbSql.Append(" T1." + JW_Plan.TableName + "." + JW_Plan.BarCode + " AS " + JW_Plan.BarCode + "_p,");
            sbSql.Append(" T1." + JW_Plan.TableName + "." + JW_Plan.ZqSeconds + " AS " + JW_Plan.ZqSeconds + ",");
            sbSql.Append(" T1." + JW_Group.TableName + "." + JW_Group.Id + " AS " + JW_Plan.GroupId + ",");
            sbSql.Append(" T1." + JW_Group.TableName + "." + JW_Group.ParentId + " AS " + JW_Group.ParentId + ",");
            sbSql.Append(" T1." + JW_Group.TableName + ".Name AS GroupName");
            sbSql.Append(" ");
            sbSql.Append(" FROM  " + JW_SeniorGoodsCardSlogan.TableName + " T1 ");
            // LEFT JOINs keep slogan rows that have no matching plan or group; those columns come
            // back as NULL.
            sbSql.Append(" LEFT JOIN " + JW_Plan.TableName + " ON");
            sbSql.Append(" " + JW_SeniorGoodsCardSlogan.TableName + ".PlanId = " + JW_Plan.TableName + "." + JW_Plan.Id);
            sbSql.Append(" LEFT JOIN " + JW_Group.TableName + " ON");
            sbSql.Append(" " + JW_SeniorGoodsCardSlogan.TableName + "." + JW_SeniorGoodsCardSlogan.GroupId + " = " + JW_Group.TableName + "." + JW_Group.Id);
            // Appends WHERE, GROUP BY and ORDER BY in that order. WHERE parameters are collected
            // into sqlPars.
            WhereBuilder.G_Instance.CreateSqlWhere(sbSql, aWhere, sqlPars);
            GroupByBuilder.G_Instance.CreateSqlGroup(sbSql, aGroups);
            OrderByBuilder.G_Instance.CreateSqlSort(sbSql, aSorts);
            // The statement is closed with Constant.S_SqlEnd and wrapped in a new SQLiteCommand on
            // aConn; nothing is executed here.
            sbSql.Append(Constant.S_SqlEnd);
            DbCommand rCmd = new SQLiteCommand();
            rCmd.Connection = aConn;
            rCmd.CommandText = sbSql.ToString();
            rCmd.Parameters.AddRange(sqlPars.ToArray());
            return rCmd;
        }

        /// <summary>
        /// 获取联合查询命令,如果为spDataReader，请手动关闭
        /// </summary>
        /// <param name="aConn">连接对象</param>
        /// <param name="aStartDate">开始日期</param>
        /// <param name="aEndDate">结束日期</param>
        /// <param name="aWhere">where对象列表</param>
        /// <param name="aSorts">排序对象列表</param>
        /// <param name="aGroups">分组对象列表</param>
        /// <param name="aColumns">指定查询的列，为空时查询所有</param>
        /// <returns></returns>
        public DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // sbSql becomes a subquery over the report table, then partSqlA becomes the outer
            // query that joins it. Both add WHERE parameters to this one list, inner ones first.
            List<SQLiteParameter> sqlPars = new List<SQLiteParameter>();
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(Constant.S_SqlParame);
            //查询
            string dateField = "T1." + JW_SeniorGoodsCardSloganRpt.TableName + "." + JW_SeniorGoodsCardSloganRpt.CreateTime;
            string dateNullField = "T1." + JW_SeniorGoodsCardSloganRpt.TableName + "." + JW_SeniorGoodsCardSloganRpt.VideoupTime;
            string sloganField = "T1." + JW_SeniorGoodsCardSloganRpt.TableName + "." + JW_SeniorGoodsCardSloganRpt.ESlogan;
            sbSql.Append(dateField + " as " + JW_SeniorGoodsCardSloganRpt.CreateTime + "_r,");
            sbSql.Append(dateNullField + " as " + JW_SeniorGoodsCardSloganRpt.VideoupTime + "_r,");
            sbSql.Append(sloganField + " as " + JW_SeniorGoodsCardSloganRpt.ESlogan + "_r,");
            // istrue is CreateTime times CtrMultiples plus ESlogan, with the multiplier inlined as
            // text when the command is built. For example, a multiplier of 10, a CreateTime of 5
            // and an ESlogan of 3 give 53.
            sbSql.Append(dateField + " * " + CtrMultiples.ToString() + " + " + sloganField + " as istrue,");
            // isPush takes SQLite's comparison result: 1 when VideoupTime is greater than
            // CreateTime, 0 when it is not, and NULL if either value is NULL.
            sbSql.Append(dateNullField + " > " + dateField + " as isPush,");
            // This is the report table's unqualified Id column; the outer join matches slogans on
            // it.
            sbSql.Append(JW_SeniorGoodsCardSlogan.Id);
            sbSql.Append(" ");
            // 定义表
            string fromTable = " FROM " + JW_SeniorGoodsCardSloganRpt.TableName + " As T1 ";
            sbSql.Append(fromTable);
            // 查询条件
            ISeniorGoodsCardSloganRpt rptDal = new DSeniorGoodsCardSloganRpt();
            List<SqlWhere> listWhere = new List<SqlWhere>();
            // The inner filter comes from the dates only, because aWhere applies to the outer
            // query. Dates are compared as short date strings, so only the day counts, and the
            // start-date test wins when both dates are today.
            if (aStartDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                // When the start date is today, CreateTime is compared for equality with
                // Constant.S_SqlAllField and the end date is not used.
                SqlWhere where = rptDal.GetWhereEqual(ESqlConnectionSign.And, JW_SeniorGoodsCardSloganRpt.CreateTime, Constant.S_SqlAllField);
                listWhere.Add(where);
            }
            else if (aEndDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                SqlWhere where = rptDal.GetWhereEqual(ESqlConnectionSign.And, JW_SeniorGoodsCardSloganRpt.CreateTime, Constant.S_SqlAllField);
                listWhere.Add(where);
                // When the end date is today, the same equality is added and the range end moves
                // back one day, so a range ending today ends yesterday. Only the local aEndDate
                // changes.
                aEndDate = aEndDate.AddDays(-1);
                // Connected with ESqlConnectionSign.And rather than AND.
                SqlWhere whereTime1 = rptDal.GetWhereBetweenAnd(ESqlConnectionSign.And, JW_SeniorGoodsCardSloganRpt.CreateTime, aStartDate, aEndDate);
                listWhere.Add(whereTime1);
            }
            else
            {
                // When neither date is today, CreateTime must fall between the two dates as
                // passed.
                SqlWhere whereTime = rptDal.GetWhereBetweenAnd(ESqlConnectionSign.And, JW_SeniorGoodsCardSloganRpt.CreateTime, aStartDate, aEndDate);
                listWhere.Add(whereTime);
            }

            // Grouping by the report table's Id gives one subquery row per id. The other selected
            // columns are bare columns, whose values SQLite takes from one row of each group.
            List<SqlGroup> li_Groups = new List<SqlGroup>();
            SqlGroup group = new SqlGroup();
            group.ColumnName = JW_SeniorGoodsCardSlogan.Id;
            group.TableName = JW_SeniorGoodsCardSloganRpt.TableName;
            li_Groups.Add(group);

            // This finishes the subquery text, whose parameters now sit in sqlPars ahead of the
            // outer ones.
            WhereBuilder.G_Instance.CreateSqlWhere(sbSql, listWhere, sqlPars);
            GroupByBuilder.G_Instance.CreateSqlGroup(sbSql, li_Groups);
            //partByA部分
            StringBuilder partSqlA = new StringBuilder();
            partSqlA.Append(Constant.S_SqlParame);
            // The column list and joins mirror GetSelectUnionCommand, except that GroupName ends
            // with a comma here because the RptTime columns follow.
            if (aColumns == null || aColumns.Length == 0)
            {
                partSqlA.Append("T1." + JW_SeniorGoodsCardSlogan.TableName + ".*,");
            }
            else
            {
                foreach (SqlColumn item in aColumns)
                {
                    if (string.IsNullOrEmpty(item.TableName))
                        partSqlA.Append(item.ColumnName + ",");
                    else
                        partSqlA.Append("T1." + item.TableName + "." + item.ColumnName + ",");
                }
            }
            partSqlA.Append(" T1." + JW_Plan.TableName + "." + JW_Plan.Id + " AS " + JW_Plan.Id + ",");
            partSqlA.Append(" T1." + JW_Plan.TableName + "." + JW_Plan.BarCode + " AS " + JW_Plan.BarCode + "_p,");
            partSqlA.Append(" T1." + JW_Plan.TableName + "." + JW_Plan.ZqSeconds + " AS " + JW_Plan.ZqSeconds + ",");
            partSqlA.Append(" T1." + JW_Group.TableName + "." + JW_Group.Id + " AS " + JW_Plan.GroupId + ",");
            partSqlA.Append(" T1." + JW_Group.TableName + "." + JW_Group.ParentId + " AS " + JW_Group.ParentId + ",");
            partSqlA.Append(" T1." + JW_Group.TableName + ".Name AS GroupName,");
            partSqlA.Append("RptTime." + JW_SeniorGoodsCardSloganRpt.CreateTime + "_r,");
            partSqlA.Append("RptTime." + JW_SeniorGoodsCardSloganRpt.VideoupTime + "_r,");
            partSqlA.Append("RptTime." + JW_SeniorGoodsCardSloganRpt.ESlogan + "_r,");
            partSqlA.Append("RptTime.istrue,");
            partSqlA.Append("RptTime.isPush");
            partSqlA.Append(" ");
            partSqlA.Append(" FROM  " + JW_SeniorGoodsCardSlogan.TableName + " T1 ");
            partSqlA.Append(" LEFT JOIN " + JW_Plan.TableName + " ON");
            partSqlA.Append(" " + JW_SeniorGoodsCardSlogan.TableName + ".PlanId = " + JW_Plan.TableName + "." + JW_Plan.Id);
            partSqlA.Append(" LEFT JOIN " + JW_Group.TableName + " ON");
            partSqlA.Append(" " + JW_SeniorGoodsCardSlogan.TableName + "." + JW_SeniorGoodsCardSlogan.GroupId + " = " + JW_Group.TableName + "." + JW_Group.Id);
            // The subquery text is embedded directly. Because it is a LEFT JOIN, slogans with no
            // report row in the range still appear, with NULL RptTime fields.
            partSqlA.Append(" LEFT JOIN ( " + sbSql.ToString() + " ) AS RptTime ON");
            partSqlA.Append(" " + JW_SeniorGoodsCardSlogan.TableName + "." + JW_SeniorGoodsCardSlogan.Id + " = RptTime." + JW_SeniorGoodsCardSlogan.Id);
            // aWhere, aGroups and aSorts apply only to the outer query, and its where parameters
            // are appended after the inner ones in sqlPars.
            WhereBuilder.G_Instance.CreateSqlWhere(partSqlA, aWhere, sqlPars);
            GroupByBuilder.G_Instance.CreateSqlGroup(partSqlA, aGroups);
            OrderByBuilder.G_Instance.CreateSqlSort(partSqlA, aSorts);
            partSqlA.Append(Constant.S_SqlEnd);
            DbCommand rCmd = new SQLiteCommand();
            rCmd.Connection = aConn;
            rCmd.CommandText = partSqlA.ToString();
            rCmd.Parameters.AddRange(sqlPars.ToArray());
            return rCmd;
        }
    }
}
