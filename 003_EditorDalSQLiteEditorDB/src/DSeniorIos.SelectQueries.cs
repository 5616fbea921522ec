/*
 * Builds SQLite select commands for the JW_SeniorIos table joined with JW_Plan and JW_Group,
 * assembling the SQL text from HString fragments and table-name constants. GetSelectUnionCommand
 * produces a single joined query. GetSelectFullCommand builds that query and also joins in an
 * inner grouped query over JW_SeniorIosRpt, whose date filter depends on whether the start or end
 * date is today. Caller-supplied where, group and sort lists are rendered through
 * Sql.SqlClauseBuilder, and where values become SQLiteParameter objects attached to the command.
 * Neither method opens the connection or runs the command; both return it to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DSeniorIos : DBasic, ISeniorIos
    {
        /// <summary>
        /// 获取联合查询对象
        /// </summary>
        /// <param name="aConn">数据库连接对象</param>
        /// <param name="aWhere">条件参数</param>
        /// <param name="aSorts">排序列参数</param>
        /// <param name="aGroups">分组参数</param>
        /// <param name="aColumns">返回的列集合</param>
        /// <returns>SQL Command</returns>
        public DbCommand GetSelectUnionCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // The SQL text and the parameter list are built up step by step and attached to the
            // command only at the end, so every fragment appended below ends up in one statement.
            var aSql = new StringBuilder();
            List<SQLiteParameter> aParams = new List<SQLiteParameter>();
            aSql.Append(HString.Ge);
            // With no columns (a null or empty array), one fragment qualified by the JW_SeniorIos
            // table name takes the place of the caller's column list.
            if (aColumns == null || aColumns.Length == 0)
            {
                aSql.Append(HString.Dot +
                            JW_SeniorIos.TableName + HString.Ca);
            }
            else
            {
                foreach (SqlColumn sqlColumn in aColumns)
                {
                    // A column with no table name is written bare; otherwise its table name is
                    // prefixed, so a column from any joined table can be chosen. Each entry ends
                    // with the HString.Co separator, and the fixed columns appended next rely on
                    // it.
                    if (string.IsNullOrEmpty(sqlColumn.TableName))
                    {
                        aSql.Append(sqlColumn.ColumnName +
                                    HString.Co);
                    }
                    else
                    {
                        aSql.Append(HString.Dot +
                                    sqlColumn.TableName +
                                    HString.Dt +
                                    sqlColumn.ColumnName +
                                    HString.Co);
                    }
                }
            }
            // Three JW_Plan columns and three JW_Group columns are always appended after the
            // caller's columns, whatever aColumns holds. Only the last of them has no separator
            // after it.
            aSql.Append(HString.Dot +
                        JW_Plan.TableName + HString.Dise);
            aSql.Append(HString.Co);

            aSql.Append(HString.Dot +
                        JW_Plan.TableName + HString.Ii);
            aSql.Append(HString.Co);

            aSql.Append(HString.Dot +
                        JW_Plan.TableName + HString.Dr);
            aSql.Append(HString.Co);

            aSql.Append(HString.Dot +
                        JW_Group.TableName + HString.Us);
            aSql.Append(HString.Co);

            aSql.Append(HString.Dot +
                        JW_Group.TableName + HString.M7);
            aSql.Append(HString.Co);

            aSql.Append(HString.Dot +
                        JW_Group.TableName + HString.Zi);
            aSql.Append(HString.Ib);

            // JW_SeniorIos is the base table. JW_Plan and then JW_Group are joined to it, each
            // with a condition built from the base table name and the joined table name.
            aSql.Append(HString.Ab + JW_SeniorIos.TableName + HString.Ud);
            aSql.Append(HString.Jn + JW_Plan.TableName + HString.Ex);
            aSql.Append(HString.Du + JW_SeniorIos.TableName + HString.Ns +
                        JW_Plan.TableName + HString.Rs);
            aSql.Append(HString.Jn + JW_Group.TableName + HString.Ex);
            aSql.Append(HString.Du + JW_SeniorIos.TableName + HString.Jt +
                        JW_Group.TableName + HString.Rs);
            // Where, group and sort clauses are appended in this order by SqlHelper; the
            // parameters it creates for the where list are attached to the command.
            Sql.SqlClauseBuilder.AppendWhere(aSql, aWhere, aParams);
            Sql.SqlClauseBuilder.AppendGroupBy(aSql, aGroups);
            Sql.SqlClauseBuilder.AppendOrderBy(aSql, aSorts);
            // The terminating fragment comes after the clauses from SqlClauseBuilder, so it closes
            // the whole statement.
            aSql.Append(HString.Sm);

            var aCmd = new SQLiteCommand();
            // The explicit cast throws InvalidCastException if aConn is not a SQLiteConnection;
            // the connection is not opened here.
            aCmd.Connection = (SQLiteConnection)aConn;
            aCmd.CommandText = aSql.ToString();
            // The parameters created by AppendWhere are added here, so the placeholders it wrote
            // into the text can be resolved when the command runs.
            aCmd.Parameters.AddRange(aParams.ToArray());
            return aCmd;
        }

        /// <summary>
        /// 获取联合完整查询对象
        /// </summary>
        /// <param name="aConn">数据库连接对象</param>
        /// <param name="aStartDate">起始日</param>
        /// <param name="aEndDate">结束日</param>
        /// <param name="aWhere">条件参数</param>
        /// <param name="aSorts">排序列参数</param>
        /// <param name="aGroups">分组参数</param>
        /// <param name="aColumns">返回的列集合</param>
        /// <returns>SQL Command</returns>
        public DbCommand GetSelectFullCommand(DbConnection aConn,DateTime aStartDate,DateTime aEndDate, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // This single list collects the parameters of the inner where and, later, of the outer
            // where, so the values of both queries end up on the one returned command.
            List<SQLiteParameter> aInnerParams = new List<SQLiteParameter>();
            
            var aInnerSql = new StringBuilder();
            aInnerSql.Append(HString.Ge);

            // Three names qualified by the JW_SeniorIosRpt table name are built once and reused in
            // the expressions selected below.
            var aInnerRptName = HString.Rp + JW_SeniorIosRpt.TableName + HString.Pd;
            var aInnerRptSeniorName = HString.Rp + JW_SeniorIosRpt.TableName + HString.Bs;
            var aInnerRptSeniorLocalName = HString.Rp + JW_SeniorIosRpt.TableName + HString.Hd;

            aInnerSql.Append(aInnerRptName + HString.De);
            aInnerSql.Append(HString.Co);

            aInnerSql.Append(aInnerRptSeniorName + HString.Dx);
            aInnerSql.Append(HString.Co);

            aInnerSql.Append(aInnerRptSeniorLocalName + HString.Zt);
            aInnerSql.Append(HString.Co);

            // MyTools.CtrMultiples is turned into text and embedded in the SQL rather than passed
            // as a parameter, so its value is fixed when the command is built.
            aInnerSql.Append(aInnerRptName + HString.Zx + MyTools.CtrMultiples.ToString() + HString.Jx +
                             aInnerRptSeniorLocalName + HString.Dh);
            aInnerSql.Append(HString.Co);

            aInnerSql.Append(aInnerRptSeniorName + HString.Sh +
                             aInnerRptName + HString.An);
            aInnerSql.Append(HString.Co);

            // HString.Av is selected last and is also the inner group column set up below, so the
            // inner query returns one row per value of that column.
            aInnerSql.Append(HString.Av);
            aInnerSql.Append(HString.Ib);

            aInnerSql.Append(HString.Ab + JW_SeniorIosRpt.TableName + HString.Ud);

            ISeniorIosRpt aIDb = new DSeniorIosRpt();
            List<SqlWhere> aInnerWhere = new List<SqlWhere>();
            // Dates are compared through ToShortDateString, so only the calendar day counts, not
            // the time of day. When aStartDate is today, aEndDate is ignored and only the equality
            // condition on HString.Sa is added.
            if (aStartDate.ToShortDateString().
                Equals(DateTime.Now.ToShortDateString()))
            {
                //当开始日期为含有当前日期，选择该日选修课表内容.
                SqlWhere aDateWhere = aIDb.GetWhereEqual(ESqlConnectionSign.And,
                    HString.Sa,
                    HString.Nw);
                aInnerWhere.Add(aDateWhere);
            }
            else if (aEndDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                //当结束日期为含有当前日期，选择该日选修课表内容.
                SqlWhere aDateWhere = aIDb.GetWhereEqual(ESqlConnectionSign.And,
                    HString.Sa,
                    HString.Nw);
                // A range ending today matches today through the equality condition and the
                // earlier days through a between condition joined with OR. For example, start
                // three days ago and end today gives a between range from three days ago to
                // yesterday. aEndDate is a value-type parameter, so the shift changes only the
                // local copy.
                aInnerWhere.Add(aDateWhere);
                //结束日期-1天
                aEndDate = aEndDate.AddDays(-1);
                SqlWhere aBetweenWhere = aIDb.GetWhereBetweenAnd(ESqlConnectionSign.OR,
                    HString.Sa,
                    aStartDate, aEndDate);
                aInnerWhere.Add(aBetweenWhere);
            }
            else
            {
                //选择给定时间段的内容.
                SqlWhere aBetweenWhere = aIDb.GetWhereBetweenAnd(ESqlConnectionSign.And,
                    HString.Sa,
                    aStartDate, aEndDate);
                // Every other range, whether it ends before or after today, uses one between
                // condition from aStartDate to aEndDate as given.
                aInnerWhere.Add(aBetweenWhere);
            }
            List<SqlGroup> aInnerGroup = new List<SqlGroup>();
            SqlGroup aInnerSqlG = new SqlGroup();
            aInnerSqlG.ColumnName = HString.Av;
            aInnerSqlG.TableName = JW_SeniorIosRpt.TableName;
            aInnerGroup.Add(aInnerSqlG);
            // The inner query gets only a where clause and a group clause, with no order clause
            // and no terminating fragment, because it is embedded inside the outer statement.
            Sql.SqlClauseBuilder.AppendWhere(aInnerSql, aInnerWhere, aInnerParams);
            Sql.SqlClauseBuilder.AppendGroupBy(aInnerSql, aInnerGroup);
            
            var aSql = new StringBuilder();
            aSql.Append(HString.Ge);
            // The column list is handled the same way as in GetSelectUnionCommand: a default
            // fragment when aColumns is null or empty, and a table prefix whenever TableName is
            // set.
            if (aColumns == null || aColumns.Length == 0)
            {
                aSql.Append(HString.Dot +
                            JW_SeniorIos.TableName + HString.Ca);
            }
            else
            {
                foreach (SqlColumn sqlColumn in aColumns)
                {
                    if (string.IsNullOrEmpty(sqlColumn.TableName))
                    {
                        aSql.Append(sqlColumn.ColumnName +
                                    HString.Co);
                    }
                    else
                    {
                        aSql.Append(HString.Dot +
                                    sqlColumn.TableName +
                                    HString.Dt +
                                    sqlColumn.ColumnName +
                                    HString.Co);
                    }
                }
            }
            aSql.Append(HString.Dot + JW_Plan.TableName + HString.Dise);
            aSql.Append(HString.Co);

            aSql.Append(HString.Dot + JW_Plan.TableName + HString.Ii);
            aSql.Append(HString.Co);

            aSql.Append(HString.Dot + JW_Plan.TableName + HString.Dr);
            aSql.Append(HString.Co);

            aSql.Append(HString.Dot + JW_Group.TableName + HString.Us);
            aSql.Append(HString.Co);

            aSql.Append(HString.Dot + JW_Group.TableName + HString.M7);
            aSql.Append(HString.Co);

            aSql.Append(HString.Dot + JW_Group.TableName + HString.Zi);

            // Five more fixed fragments follow the group columns, separated by HString.Co, before
            // the select list is closed.
            aSql.Append(HString.Co);
            aSql.Append(HString.Tr);
            aSql.Append(HString.Co);
            aSql.Append(HString.Cl);
            aSql.Append(HString.Co);
            aSql.Append(HString.Mz);
            aSql.Append(HString.Co);
            aSql.Append(HString.Yp);
            aSql.Append(HString.Co);
            aSql.Append(HString.Lg);

            aSql.Append(HString.Ib);

            aSql.Append(HString.Ab + JW_SeniorIos.TableName + HString.Ud);
            aSql.Append(HString.Jn + JW_Plan.TableName + HString.Ex);
            aSql.Append(HString.Du + JW_SeniorIos.TableName + HString.Ns +
                        JW_Plan.TableName + HString.Rs);
            aSql.Append(HString.Jn + JW_Group.TableName + HString.Ex);
            aSql.Append(HString.Du + JW_SeniorIos.TableName + HString.Jt +
                        JW_Group.TableName + HString.Rs);
            
            // The finished inner query text is wrapped between HString.Ft and HString.At and
            // linked to JW_SeniorIos by the condition on the next line, after the Plan and Group
            // joins.
            aSql.Append(HString.Ft + aInnerSql.ToString() + HString.At);
            aSql.Append(HString.Du + JW_SeniorIos.TableName + HString.Fp);
            // The outer where is written into the same aInnerParams list, so its parameters are
            // added after those of the inner where.
            Sql.SqlClauseBuilder.AppendWhere(aSql, aWhere, aInnerParams);
            Sql.SqlClauseBuilder.AppendGroupBy(aSql, aGroups);
            Sql.SqlClauseBuilder.AppendOrderBy(aSql, aSorts);
            aSql.Append(HString.Sm);

            var aCmd = new SQLiteCommand();
            aCmd.Connection = (SQLiteConnection)aConn;
            aCmd.CommandText = aSql.ToString();
            // All collected parameters, inner and outer together, are attached to the command in
            // the order they were created.
            aCmd.Parameters.AddRange(aInnerParams.ToArray());
            return aCmd;
        }
    }
}
