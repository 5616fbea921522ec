
/*
 * Builds SQLite query commands for the senior check-up detail table and returns them unexecuted,
 * bound to the caller's connection. Both builders select the detail columns plus plan and group
 * columns through left joins on P3 and P1, then append caller-supplied where, group and order
 * clauses via SqlClauseBuilder, whose parameters are attached to the returned command. The full
 * query also left-joins a rate subquery on the report table, grouped by service code and filtered
 * by a date range. The duplicate and conflict check commands return null.
 */
namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// 老年人体检 所有方法
    /// </summary>
    public partial class DSeniorIosDetail : Editor.DalSQLite.Basic.DBasic, Editor.DalInterface.EditorDB.ISeniorIosDetail, Editor.DalInterface.Basic.IBasic
    {
        /// <summary>
        /// 检测重复行
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aParentUUID"></param>
        /// <returns></returns>
        public System.Data.Common.DbCommand GetRepeatValidCommand(System.Data.Common.DbConnection aConn, long aParentUUID)
        {
            return null;
        }
        /// <summary>
        /// 数据冲突检测
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aParentUUID"></param>
        /// <returns></returns>
        public System.Data.Common.DbCommand GetConflictValidCommand(System.Data.Common.DbConnection aConn, long aParentUUID)
        {
            return null;
        }
        #region UNION所用方法
        /// <summary>
        /// 获取 定义的UNION语句
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aWhere"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        public System.Data.Common.DbCommand GetSelectUnionCommand(
            System.Data.Common.DbConnection aConn,
            System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlWhere> aWhere,
            System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlSort> aSorts,
            System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlGroup> aGroups,
            params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            // The SQL text and its parameter list are built side by side, so that AppendWhere can
            // add placeholders to the text and their values to the list in matching order.
            System.Text.StringBuilder sql = new System.Text.StringBuilder();
            System.Collections.Generic.List<System.Data.SQLite.SQLiteParameter> sqlParam =
                new System.Collections.Generic.List<System.Data.SQLite.SQLiteParameter>();

            sql.Append("select");
            // With no columns given, every detail column is taken; the trailing comma is always
            // followed by the fixed plan and group columns appended below.
            if (aColumns == null || aColumns.Length == 0)
            {
                sql.Append(" " + Editor.Domain.EditorDB.JW_SeniorIosDetail.TableName + ".*,");
            }
            else
            {
                // Each caller column is qualified with its table name when one is set, otherwise
                // written bare; each one ends with a comma because fixed columns always follow.
                foreach (Editor.Domain.SQL.Model.SqlColumn column in aColumns)
                {
                    if (string.IsNullOrEmpty(column.TableName))
                    {
                        sql.Append(column.ColumnName + ",");
                    }
                    else
                    {
                        sql.Append(" " + column.TableName + "." + column.ColumnName + ",");
                    }
                }
            }
            // The same plan PNAME is returned under three aliases, so readers expecting
            // SchemaName, FirstName or FamilyName all get the plan name.
            sql.Append(" " + Editor.Domain.EditorDB.JW_Plan.TableName + ".PNAME as SchemaName");
            sql.Append(",");
            sql.Append(" " + Editor.Domain.EditorDB.JW_Plan.TableName + ".PNAME as FirstName");
            sql.Append(",");
            sql.Append(" " + Editor.Domain.EditorDB.JW_Plan.TableName + ".PNAME as FamilyName");
            sql.Append(",");
            sql.Append(" " + Editor.Domain.EditorDB.JW_Group.TableName + ".GDNAME");
            sql.Append(",");
            sql.Append(" " + Editor.Domain.EditorDB.JW_Group.TableName + ".GDSERVICECODE");
            sql.Append(",");
            sql.Append(" " + Editor.Domain.EditorDB.JW_Group.TableName + ".GDNAME");
            sql.Append(" ");

            // Left joins keep every detail row even when no plan or group row matches; the joined
            // columns are then null.
            sql.Append(" from " + Editor.Domain.EditorDB.JW_SeniorIosDetail.TableName);
            sql.Append(" left join " + Editor.Domain.EditorDB.JW_Plan.TableName);
            sql.Append(" on " + Editor.Domain.EditorDB.JW_SeniorIosDetail.TableName + ".P3 = " + Editor.Domain.EditorDB.JW_Plan.TableName + ".PUUID");
            sql.Append(" left join " + Editor.Domain.EditorDB.JW_Group.TableName);
            sql.Append(" on " + Editor.Domain.EditorDB.JW_SeniorIosDetail.TableName + ".P1 = " + Editor.Domain.EditorDB.JW_Group.TableName + ".PUUID");

            //声明 条件语句 排序语句;  列变量已经声明过来
            Sql.SqlClauseBuilder.AppendWhere(sql, aWhere, sqlParam);
            //统计
            Sql.SqlClauseBuilder.AppendGroupBy(sql, aGroups);
            Sql.SqlClauseBuilder.AppendOrderBy(sql, aSorts);
            // Clause order matters: where, then group by, then order by, as SQL requires.
            sql.Append(";");

            // The command is returned unexecuted on the caller's connection with all collected
            // parameters attached.
            System.Data.Common.DbCommand result = new System.Data.SQLite.SQLiteCommand();
            result.Connection = aConn;
            result.CommandText = sql.ToString();
            result.Parameters.AddRange(sqlParam.ToArray());
            return result;
        }
        #endregion
        #region 单表-查询所用方法
        /// <summary>
        /// 获取 自定义查询命令
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aStartDate"></param>
        /// <param name="aEndDate"></param>
        /// <param name="aWhere"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        public System.Data.Common.DbCommand GetSelectFullCommand(
            System.Data.Common.DbConnection aConn,
            System.DateTime aStartDate, System.DateTime aEndDate,
            System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlWhere> aWhere,
            System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlSort> aSorts,
            System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlGroup> aGroups,
            params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            // One parameter list is shared by the inner rate subquery and the outer query, because
            // both end up in a single command text and must be bound together.
            System.Collections.Generic.List<System.Data.SQLite.SQLiteParameter> sqlParam =
                new System.Collections.Generic.List<System.Data.SQLite.SQLiteParameter>();
            System.Text.StringBuilder sql = new System.Text.StringBuilder();
            // The text built in sql is the rate subquery and never a command of its own, so it
            // gets no semicolon.
            sql.Append("select");
            #region RATE查询语句
            string columnName1 = " " + Editor.Domain.EditorDB.JW_SeniorIosDetailRpt.TableName + ".RATE";
            string columnNameC = " " + Editor.Domain.EditorDB.JW_SeniorIosDetailRpt.TableName + ".RATECOUNT";
            string columnName2 = " " + Editor.Domain.EditorDB.JW_SeniorIosDetailRpt.TableName + ".SD0901R";
            sql.Append(columnName1 + " as RATE");
            sql.Append(",");
            sql.Append(columnNameC + " as RATECOUNT");
            sql.Append(",");
            sql.Append(columnName2 + " as IRATE");
            sql.Append(",");
            // ISRATE is 1 when RATE exceeds MyTools.CtrMultiples and SD0901R is 0, otherwise 0.
            // SQLite evaluates the comparisons before AND. For example, with CtrMultiples 2, RATE
            // 3 and SD0901R 0, ISRATE is 1.
            sql.Append(columnName1 + ">" + Pro.Common.MyTools.CtrMultiples.ToString() + " and" + columnName2 + "=0 as ISRATE");
            sql.Append(",");
            // ISRATECOUNT is 1 only when both RATECOUNT and RATE are positive.
            sql.Append(columnNameC + ">0 and" + columnName1 + ">0 as ISRATECOUNT");
            sql.Append(",");
            sql.Append("GDSERVICECODE");
            sql.Append(" ");
            sql.Append(" from " + Editor.Domain.EditorDB.JW_SeniorIosDetailRpt.TableName);
            #endregion
            // The report DAL instance is used only to build where conditions through its
            // interface.
            Editor.DalInterface.EditorDB.ISeniorIosDetailRpt rpt = new DSeniorIosDetailRpt();
            System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlWhere> RateWhere =
                new System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlWhere>();
            // Dates are compared by their short-date text in the current culture, so only the day
            // counts. If the start is today, only the RDDATESTR/INDATESTR equality condition is
            // used and the range is ignored.
            if (aStartDate.ToShortDateString().Equals(System.DateTime.Now.ToShortDateString()))
            {
                Editor.Domain.SQL.Model.SqlWhere where = rpt.GetWhereEqual(
                  Editor.Domain.SQL.Enum.ESqlConnectionSign.And,
                  "RDDATESTR",
                  "INDATESTR");
                RateWhere.Add(where);
            }
            else if (aEndDate.ToShortDateString().Equals(System.DateTime.Now.ToShortDateString()))
            {
                Editor.Domain.SQL.Model.SqlWhere where = rpt.GetWhereEqual(
                   Editor.Domain.SQL.Enum.ESqlConnectionSign.And,
                   "RDDATESTR",
                   "INDATESTR");
                RateWhere.Add(where);

                // When the end is today, the range is cut back to yesterday and joined to the
                // equality condition with OR. For example, start the 1st and end the 5th (today)
                // gives the equality condition OR RDDATESTR between the 1st and the 4th.
                aEndDate = aEndDate.AddDays(-1d);
                Editor.Domain.SQL.Model.SqlWhere where2 = rpt.GetWhereBetweenAnd
                    (Editor.Domain.SQL.Enum.ESqlConnectionSign.OR,
                    "RDDATESTR", aStartDate, aEndDate);
                RateWhere.Add(where2);
            }
            else
            {
                // When neither bound is today, only the plain range from start to end applies.
                Editor.Domain.SQL.Model.SqlWhere where = rpt.GetWhereBetweenAnd(
                    Editor.Domain.SQL.Enum.ESqlConnectionSign.And,
                    "RDDATESTR", aStartDate, aEndDate);
                RateWhere.Add(where);
            }
            // Grouping the subquery by the report table's GDSERVICECODE gives one rate row per
            // service code.
            System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlGroup> RateGroup =
                    new System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlGroup>();
            Editor.Domain.SQL.Model.SqlGroup rateGroupModel = new Editor.Domain.SQL.Model.SqlGroup();
            rateGroupModel.ColumnName = "GDSERVICECODE";
            rateGroupModel.TableName = Editor.Domain.EditorDB.JW_SeniorIosDetailRpt.TableName;
            RateGroup.Add(rateGroupModel);
            //声明 条件语句 排序语句;  列变量已经声明过来
            Sql.SqlClauseBuilder.AppendWhere(sql, RateWhere, sqlParam);
            //统计
            Sql.SqlClauseBuilder.AppendGroupBy(sql, RateGroup);

            // sql1 is the outer query and reuses the same column and join layout as
            // GetSelectUnionCommand.
            System.Text.StringBuilder sql1 = new System.Text.StringBuilder();
            sql1.Append("select");
            if (aColumns == null || aColumns.Length == 0)
            {
                sql1.Append(" " + Editor.Domain.EditorDB.JW_SeniorIosDetail.TableName + ".*,");
            }
            else
            {
                foreach (Editor.Domain.SQL.Model.SqlColumn column in aColumns)
                {
                    if (string.IsNullOrEmpty(column.TableName))
                    {
                        sql1.Append(column.ColumnName + ",");
                    }
                    else
                    {
                        sql1.Append(" " + column.TableName + "." + column.ColumnName + ",");
                    }
                }
            }

            sql1.Append(" " + Editor.Domain.EditorDB.JW_Plan.TableName + ".PNAME as SchemaName");
            sql1.Append(",");
            sql1.Append(" " + Editor.Domain.EditorDB.JW_Plan.TableName + ".PNAME as FirstName");
            sql1.Append(",");
            sql1.Append(" " + Editor.Domain.EditorDB.JW_Plan.TableName + ".PNAME as FamilyName");
            sql1.Append(",");
            sql1.Append(" " + Editor.Domain.EditorDB.JW_Group.TableName + ".GDNAME");
            sql1.Append(",");
            sql1.Append(" " + Editor.Domain.EditorDB.JW_Group.TableName + ".GDSERVICECODE");
            sql1.Append(",");
            sql1.Append(" " + Editor.Domain.EditorDB.JW_Group.TableName + ".GDNAME");
            sql1.Append(",");
            // The RJ columns come from the rate subquery; they are null for detail rows with no
            // matching service code.
            sql1.Append(" RJ.RATE");
            sql1.Append(",");
            sql1.Append(" RJ.RATECOUNT");
            sql1.Append(",");
            sql1.Append(" RJ.IRATE");
            sql1.Append(",");
            sql1.Append(" RJ.ISRATE");
            sql1.Append(",");
            sql1.Append(" RJ.ISRATECOUNT");
            sql1.Append(" ");

            sql1.Append(" from " + Editor.Domain.EditorDB.JW_SeniorIosDetail.TableName);
            sql1.Append(" left join " + Editor.Domain.EditorDB.JW_Plan.TableName);
            sql1.Append(" on " + Editor.Domain.EditorDB.JW_SeniorIosDetail.TableName + ".P3 = " + Editor.Domain.EditorDB.JW_Plan.TableName + ".PUUID");
            sql1.Append(" left join " + Editor.Domain.EditorDB.JW_Group.TableName);
            sql1.Append(" on " + Editor.Domain.EditorDB.JW_SeniorIosDetail.TableName + ".P1 = " + Editor.Domain.EditorDB.JW_Group.TableName + ".PUUID");
            // The subquery text is embedded inline. Its where parameters were already added to
            // sqlParam ahead of the outer ones, which matches the order their placeholders appear
            // in the final text.
            sql1.Append("  LEFT JOIN (" + sql.ToString() + ") AS RJ");
            // Detail rows are matched to rates by P5 against the service code. Because the
            // subquery has one row per code, this join does not duplicate detail rows.
            sql1.Append(" on " + Editor.Domain.EditorDB.JW_SeniorIosDetail.TableName + ".P5 = RJ.GDSERVICECODE ");
            //声明 条件语句 排序语句;  列变量已经声明过来
            Sql.SqlClauseBuilder.AppendWhere(sql1, aWhere, sqlParam);
            //统计
            Sql.SqlClauseBuilder.AppendGroupBy(sql1, aGroups);
            Sql.SqlClauseBuilder.AppendOrderBy(sql1, aSorts);
            sql1.Append(";");
            // The command is returned unexecuted; the single parameter list covers placeholders
            // from both query levels.
            System.Data.Common.DbCommand result = new System.Data.SQLite.SQLiteCommand();
            result.Connection = aConn;
            result.CommandText = sql1.ToString();
            result.Parameters.AddRange(sqlParam.ToArray());
            return result;
        }
        #endregion
    }
}
