/*
 * Builds SQLite commands that read senior holography rows together with their plan and group rows,
 * and returns them bound to the caller's connection without running them. Each method assembles
 * the SQL text by string concatenation in a StringBuilder, then hands the caller's filter,
 * grouping and sort lists to SqlClauseBuilder, which appends those clauses and collects filter
 * parameters into a shared list. GetSelectFullCommand first builds an inner query over the
 * holography report table, filtered by a date window, and then nests it as a derived table aliased
 * `*` inside an outer query of the same shape as GetSelectUnionCommand. A new SQLiteCommand is
 * created on every call, and executing and disposing it are left to the caller.
 */
using Sql;
using Editor.DalInterface.EditorDB;
using Editor.Domain;
using Editor.Domain.EditorDB;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Text;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DSeniorHolography:Basic.DBasic, ISeniorHolography
    {
        /// <summary>
        /// 生成SQL指令(用于联合查询分组后AddRange的参数集合)
        /// </summary>
        /// <param name="aConn">数据连接</param>
        /// <param name="aWhere">查询条件</param>
        /// <param name="aSorts">排序集合</param>
        /// <param name="aGroups">分组集合</param>
        /// <param name="aColumns">指定查询的内容</param>
        /// <returns>SQL指令</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectUnionCommand(DbConnection aConn, List<Domain.SQL.Model.SqlWhere> aWhere, List<Domain.SQL.Model.SqlSort> aSorts, List<Domain.SQL.Model.SqlGroup> aGroups, params Domain.SQL.Model.SqlColumn[] aColumns)
        {
            #region 获取字段列名
            // Text and parameters grow side by side, and both are attached to the command only at
            // the end.
            StringBuilder _sql = new StringBuilder();
            List<SQLiteParameter> _params = new List<SQLiteParameter>();
            _sql.Append("SELECT *");

            // With no columns given, the holography table name is appended directly after SELECT
            // *. Otherwise each column gets a trailing comma so the fixed list below can follow
            // it.
            if (aColumns == null || aColumns.Length == 0)
            {
                _sql.Append("`" + Domain.EditorDB.JW_SeniorHolography.TableName + "`");
            }
            else
            {
                foreach (Domain.SQL.Model.SqlColumn _col in aColumns)
                {
                    if (string.IsNullOrEmpty(_col.TableName))
                    {
                        // A column with no table name goes in as written, without backticks.
                        _sql.Append(_col.ColumnName + ",");
                    }
                    else
                    {
                        _sql.Append("`" + _col.TableName + "`.`" + _col.ColumnName + ",");
                    }
                }
            }

            _sql.Append("`" + Domain.EditorDB.JW_Plan.TableName + "` ");

            _sql.Append(",");

            _sql.Append("`" + Domain.EditorDB.JW_Plan.TableName + "`");

            _sql.Append(",");

            _sql.Append("`" + Domain.EditorDB.JW_Plan.TableName + "`");

            _sql.Append(",");

            // The aliases give the group's Id, GradingClass and Sort distinct names in the result,
            // apart from any same-named columns the star expansion returns.
            _sql.Append("`" + Domain.EditorDB.JW_Group.TableName + "`.`Id` AS `AllId`");

            _sql.Append(",");

            _sql.Append("`" + Domain.EditorDB.JW_Group.TableName + "`.`GradingClass` AS `AllGradingClass`");

            _sql.Append(",");

            _sql.Append("`" + Domain.EditorDB.JW_Group.TableName + "`.`Sort` AS `AllSort`");

            _sql.Append("\n");

            #endregion

            #region 拼接查询
            // LEFT JOIN keeps a holography row even when no plan or group row matches, and in that
            // case the plan and group columns come back NULL.
            _sql.Append(" FROM `" + Domain.EditorDB.JW_SeniorHolography.TableName + "`");

            _sql.Append(" LEFT JOIN `" + Domain.EditorDB.JW_Plan.TableName + "`");

            _sql.Append(" ON `" + Domain.EditorDB.JW_SeniorHolography.TableName + "`.`RelationId` = `" + Domain.EditorDB.JW_Plan.TableName + "`.`Id`");

            _sql.Append(" LEFT JOIN `" + Domain.EditorDB.JW_Group.TableName + "`");

            _sql.Append(" ON `" + Domain.EditorDB.JW_SeniorHolography.TableName + "`.`GroupId` = `" + Domain.EditorDB.JW_Group.TableName + "`.`Id`");
            #endregion

            #region 拼接过滤条件及分组排序
            // Clauses are appended in this order: filter, then grouping, then sort. The filter
            // also adds its parameters to _params.
            SqlClauseBuilder.AppendWhere(_sql, aWhere, _params);
            SqlClauseBuilder.AppendGroup(_sql, aGroups);
            SqlClauseBuilder.AppendSort(_sql, aSorts);
            // The semicolon ends the statement, so nothing can be appended after this point.
            _sql.Append(";");
            #endregion

            // The command only takes the connection and does not open it.
            DbCommand _comm = new SQLiteCommand();
            _comm.Connection = aConn;
            _comm.CommandText = _sql.ToString();
            _comm.Parameters.AddRange(_params.ToArray());

            return _comm;
        }

        /// <summary>
        /// 生成SQL指令(用于联合查询AddRange的参数集合)
        /// </summary>
        /// <param name="aConn">数据连接</param>
        /// <param name="aStartDate">开始日期</param>
        /// <param name="aEndDate">结束日期</param>
        /// <param name="aWhere">查询条件</param>
        /// <param name="aSorts">排序集合</param>
        /// <param name="aGroups">分组集合</param>
        /// <param name="aColumns">指定查询的内容</param>
        /// <returns>SQL指令</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<Domain.SQL.Model.SqlWhere> aWhere, List<Domain.SQL.Model.SqlSort> aSorts, List<Domain.SQL.Model.SqlGroup> aGroups, params Domain.SQL.Model.SqlColumn[] aColumns)
        {
            List<SQLiteParameter> _params = new List<SQLiteParameter>();
            StringBuilder _sql = new StringBuilder();
            _sql.Append("SELECT *");
            // These three fragments hold the same text, and they are pieced together below into
            // the inner query's select list.
            string _sqlWtCol = " LEFT JOIN `" + Domain.EditorDB.JW_SeniorHolographyRpt.TableName + "`";
            string _sqlWmt = (" LEFT JOIN `" + Domain.EditorDB.JW_SeniorHolographyRpt.TableName + "`");
            string _sqlWp = (" LEFT JOIN `" + Domain.EditorDB.JW_SeniorHolographyRpt.TableName + "`");

            _sql.Append(_sqlWtCol + " UNION ALL");
            _sql.Append(",");
            _sql.Append(_sqlWmt + " UNION ALL");
            _sql.Append(",");
            _sql.Append(_sqlWp + " UNION ALL");
            _sql.Append(",");

            // CtrMultiples is converted with ToString and spliced in as literal text after LIMIT,
            // not passed as a parameter.
            _sql.Append(_sqlWtCol + " LIMIT " + Pro.Common.MyTools.CtrMultiples.ToString() + " UNION ALL" + _sqlWp + " UNION ALL");
            _sql.Append(",");
            _sql.Append(_sqlWmt + " LIMIT " + _sqlWtCol + " UNION ALL");
            _sql.Append(",");
            _sql.Append("*");
            _sql.Append("\n");
            _sql.Append(" FROM `" + Domain.EditorDB.JW_SeniorHolographyRpt.TableName + "`");

            #region 查询生成的数据
            // This report data-access object is used only to build the Date conditions below.
            ISeniorHolographyRpt _wtcrwi = new DSeniorHolographyRpt();
            List<Domain.SQL.Model.SqlWhere> _wtcragTwh = new List<Domain.SQL.Model.SqlWhere>();
            // Dates are compared through ToShortDateString, so time of day is ignored and the
            // current culture sets the format. Start is checked first, so when both start and end
            // fall on today, only the equality condition is added.
            if (aStartDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {

                Domain.SQL.Model.SqlWhere _where = _wtcrwi.GetWhereEqual(Domain.SQL.Enum.ESqlConnectionSign.And, "Date", "%%%%-%%-%%");
                _wtcragTwh.Add(_where);
            }
            else if (aEndDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                Domain.SQL.Model.SqlWhere _where = _wtcrwi.GetWhereEqual(Domain.SQL.Enum.ESqlConnectionSign.And, "Date", "%%%%-%%-%%");
                _wtcragTwh.Add(_where);
                // Example: with start five days ago and end today, the BETWEEN range runs from
                // five days ago to yesterday. It is joined by OR to the equality condition above
                // instead of And.
                aEndDate = aEndDate.AddDays(-1);
                Domain.SQL.Model.SqlWhere _twhere = _wtcrwi.GetWhereBetweenAnd(Domain.SQL.Enum.ESqlConnectionSign.OR, "Date", aStartDate, aEndDate);
                _wtcragTwh.Add(_twhere);
            }
            else
            {
                // Neither date is today, so the range is used as given and joined with And.
                Domain.SQL.Model.SqlWhere _wwt = _wtcrwi.GetWhereBetweenAnd(Domain.SQL.Enum.ESqlConnectionSign.And, "Date", aStartDate, aEndDate);
                _wtcragTwh.Add(_wwt);
            }

            List<Domain.SQL.Model.SqlGroup> _wtcragGrp = new List<Domain.SQL.Model.SqlGroup>();
            Domain.SQL.Model.SqlGroup _wtcwig = new Domain.SQL.Model.SqlGroup();
            // The inner query is grouped on the column named "*" of the report table.
            _wtcwig.ColumnName = "*";
            _wtcwig.TableName = Domain.EditorDB.JW_SeniorHolographyRpt.TableName;
            _wtcragGrp.Add(_wtcwig);

            // The inner query gets a filter and a grouping but no sort and no semicolon, because
            // its text is embedded at the LEFT JOIN below. Its parameters go into _params first,
            // ahead of the caller's.
            SqlClauseBuilder.AppendWhere(_sql, _wtcragTwh, _params);
            SqlClauseBuilder.AppendGroup(_sql, _wtcragGrp);
            #endregion


            #region 拼接固定where条件

            // The outer query repeats the same column list and joins as GetSelectUnionCommand,
            // then adds report columns read through the derived-table alias `*`.
            StringBuilder _wtcisaq = new StringBuilder();
            _wtcisaq.Append("SELECT *");

            if (aColumns == null || aColumns.Length == 0)
            {
                _wtcisaq.Append("`" + Domain.EditorDB.JW_SeniorHolography.TableName + "`");
            }
            else
            {
                foreach (Domain.SQL.Model.SqlColumn _col in aColumns)
                {
                    if (string.IsNullOrEmpty(_col.TableName))
                    {
                        _wtcisaq.Append(_col.ColumnName + ",");
                    }
                    else
                    {
                        _wtcisaq.Append("`" + _col.TableName + "`.`" + _col.ColumnName + ",");
                    }
                }
            }

            _wtcisaq.Append("`" + Domain.EditorDB.JW_Plan.TableName + "` ");

            _wtcisaq.Append(",");

            _wtcisaq.Append("`" + Domain.EditorDB.JW_Plan.TableName + "`");

            _wtcisaq.Append(",");

            _wtcisaq.Append("`" + Domain.EditorDB.JW_Plan.TableName + "`");

            _wtcisaq.Append(",");

            _wtcisaq.Append("`" + Domain.EditorDB.JW_Group.TableName + "`.`Id` AS `AllId`");

            _wtcisaq.Append(",");

            _wtcisaq.Append("`" + Domain.EditorDB.JW_Group.TableName + "`.`GradingClass` AS `AllGradingClass`");

            _wtcisaq.Append(",");

            _wtcisaq.Append("`" + Domain.EditorDB.JW_Group.TableName + "`.`Sort` AS `AllSort`");

            _wtcisaq.Append(",");

            // RelationId from the nested report rows is returned as Pg.
            _wtcisaq.Append("`*`.`RelationId` AS `Pg`");

            _wtcisaq.Append(",");

            // When no report row matches, the LEFT JOIN makes `*`.`Id` NULL, and NULL<>0 is not
            // true, so CASE falls through to the ELSE label. A report row whose Id is 0 gets the
            // same label.
            _wtcisaq.Append(@"(CASE WHEN `*`.`Id`<>0 THEN '已巡视' ELSE '无记录' END) AS `Patrol`");

            _wtcisaq.Append(",");

            _wtcisaq.Append("`*`.`Id` AS `RptId`");

            _wtcisaq.Append(",");

            _wtcisaq.Append("`*`.`ModifyDate` AS `RptModifyDate`");

            _wtcisaq.Append(",");

            // The report's Date column is returned under the alias RptModifyDateTime.
            _wtcisaq.Append("`*`.`Date` AS `RptModifyDateTime`");

            _wtcisaq.Append("\n");
            
            _wtcisaq.Append(" FROM `" + Domain.EditorDB.JW_SeniorHolography.TableName + "`");

            _wtcisaq.Append(" LEFT JOIN `" + Domain.EditorDB.JW_Plan.TableName + "`");

            _wtcisaq.Append(" ON `" + Domain.EditorDB.JW_SeniorHolography.TableName + "`.`RelationId` = `" + Domain.EditorDB.JW_Plan.TableName + "`.`Id`");

            _wtcisaq.Append(" LEFT JOIN `" + Domain.EditorDB.JW_Group.TableName + "`");

            _wtcisaq.Append(" ON `" + Domain.EditorDB.JW_SeniorHolography.TableName + "`.`GroupId` = `" + Domain.EditorDB.JW_Group.TableName + "`.`Id`");

            // The inner query text is inlined here as a derived table. Its parameters are already
            // in _params, so the outer query needs no further step for them.
            _wtcisaq.Append("\nLEFT JOIN(" + _sql.ToString() + ") AS `*`");
            // Each holography row is matched to the report rows whose RelationId equals its Id.
            _wtcisaq.Append(" ON `" + Domain.EditorDB.JW_SeniorHolography.TableName + "`.`Id` = `*`.`RelationId`");
            // The caller's filter, grouping and sort apply to the outer query only, and their
            // parameters are added after the inner query's.
            SqlClauseBuilder.AppendWhere(_wtcisaq, aWhere, _params);
            SqlClauseBuilder.AppendGroup(_wtcisaq, aGroups);
            SqlClauseBuilder.AppendSort(_wtcisaq, aSorts);
            _wtcisaq.Append(";");
            #endregion

            // All parameters collected from both levels go onto the one command.
            DbCommand _comm = new SQLiteCommand();
            _comm.Connection = aConn;
            _comm.CommandText = _wtcisaq.ToString();
            _comm.Parameters.AddRange(_params.ToArray());

            return _comm;
        }

        /// <summary>
        /// 生成SQL指令(用于联合查询AddRange的参数集合)
        /// </summary>
        /// <param name="aConn">数据连接</param>
        /// <param name="aWhere">查询条件</param>
        /// <param name="aSorts">排序集合</param>
        /// <param name="aGroups">分组集合</param>
        /// <returns>SQL指令</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectUnionComm(DbConnection aConn, List<Domain.SQL.Model.SqlWhere> aWhere, List<Domain.SQL.Model.SqlSort> aSorts, List<Domain.SQL.Model.SqlGroup> aGroups)
        {
            List<SQLiteParameter> _params = new List<SQLiteParameter>();
            StringBuilder _sql = new StringBuilder();

            // No column argument exists here, so a fixed run of LEFT JOIN fragments follows SELECT
            // * before the FROM clause.
            _sql.Append("SELECT *");
            _sql.Append(" LEFT JOIN `" + Domain.EditorDB.JW_SeniorHolography.TableName + "`");

            _sql.Append(" LEFT JOIN `" + Domain.EditorDB.JW_SeniorHolography.TableName + "`");

            _sql.Append(" LEFT JOIN `" + Domain.EditorDB.JW_SeniorHolography.TableName + "`");

            _sql.Append(" LEFT JOIN `" + Domain.EditorDB.JW_SeniorHolography.TableName + "`");

            _sql.Append(" LEFT JOIN `" + Domain.EditorDB.JW_SeniorHolography.TableName + "`");

            _sql.Append(" LEFT JOIN `" + Domain.EditorDB.JW_SeniorHolography.TableName + "`");

            _sql.Append(" LEFT JOIN `" + Domain.EditorDB.JW_Plan.TableName + "`");

            _sql.Append(" LEFT JOIN `" + Domain.EditorDB.JW_Group.TableName + "`");

            _sql.Append(" FROM " + Domain.EditorDB.JW_SeniorHolography.TableName);

            // These joins use the same keys as the other two builders: RelationId to plan Id, and
            // GroupId to group Id.
            _sql.Append(" LEFT JOIN `" + Domain.EditorDB.JW_Plan.TableName + "`");

            _sql.Append(" ON `" + Domain.EditorDB.JW_SeniorHolography.TableName + "`.`RelationId` = `" + Domain.EditorDB.JW_Plan.TableName + "`.`Id`");

            _sql.Append(" LEFT JOIN `" + Domain.EditorDB.JW_Group.TableName + "`");

            _sql.Append(" ON `" + Domain.EditorDB.JW_SeniorHolography.TableName + "`.`GroupId` = `" + Domain.EditorDB.JW_Group.TableName + "`.`Id`");

            // This uses the same clause order as the other builders: filter, grouping, then sort.
            SqlClauseBuilder.AppendWhere(_sql, aWhere, _params);
            SqlClauseBuilder.AppendGroup(_sql, aGroups);
            SqlClauseBuilder.AppendSort(_sql, aSorts);
            _sql.Append(";");

            // As in the other builders, the command is returned with the text and parameters set
            // but not executed.
            DbCommand _comm = new SQLiteCommand();
            _comm.Connection = aConn;
            _comm.CommandText = _sql.ToString();
            _comm.Parameters.AddRange(_params.ToArray());

            return _comm;
        }
    }

}
