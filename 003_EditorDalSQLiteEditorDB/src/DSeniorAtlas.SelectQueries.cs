using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;

namespace Editor.DalSQLite.EditorDB {
    /// <summary>
    /// 高级资料表集
    /// </summary>
    public partial class DSeniorAtlas : Basic.DBasic, ISeniorAtlas {
        /// <summary>
        /// 表名: the atlas table, set by the constructor.
        /// </summary>
        private string mTableName;
        public DSeniorAtlas() {
            mTableName = JW_SeniorAtlas.TableName;
        }

        // The union and full selects read another product's columns (OpPointStart, KVOpSque, OpWay, GPS, SYS_RECEPTION, BASIC,
        // SPEC ...) that no part has: they stay out of the build (DSeniorAtlas.Table holds this table's).
#if ATLAS_OTHER_PRODUCT_COLUMNS
        /// <summary>
        /// 获取查询(左链接)带排序的命令
        /// </summary>
        /// <param name="aConn">连接</param>
        /// <param name="aWhere">查询条件</param>
        /// <param name="aSorts">排序</param>
        /// <param name="aGroups">分组</param>
        /// <param name="aColumns">要查询的字段，默认为所有字段(无排序,result.TableName有效)</param>
        /// <returns></returns>
        public DbCommand GetSelectUnionCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns) {
            var sqlTxt = new StringBuilder();
            var lstPara = new List<SQLiteParameter>();

            sqlTxt.Append("SELECT ");
            // With no columns given, all record and SPEC columns are selected. Otherwise each
            // column gets a trailing comma, because the fixed plan and group columns always
            // follow.
            if (aColumns == null || aColumns.Length == 0) {
                sqlTxt.Append("BASIC." + JW_SeniorAtlas.TableName + ".*, SPEC.*");
            } else {
                foreach (var column in aColumns) {
                    // A column without a table name is written bare, so it must be unambiguous
                    // across the joined tables or already be an alias.
                    if (string.IsNullOrEmpty(column.TableName)) {
                        sqlTxt.Append(column.ColumnName + ",");
                    } else {
                        sqlTxt.Append("BASIC." + column.TableName + "." + column.ColumnName + ",");
                    }
                }
            }

            // These plan and group columns are always appended, whatever aColumns holds. Callers
            // can therefore rely on these names being present in the result.
            sqlTxt.Append("BASIC." + JW_Plan.TableName + "." + JW_Plan.PlanName + ",");
            sqlTxt.Append(" ");
            sqlTxt.Append("BASIC." + JW_Plan.TableName + "." + JW_Plan.OpPointStart + " AS " + JW_Plan.OpPointStart + ",");
            sqlTxt.Append(" ");
            sqlTxt.Append("BASIC." + JW_Plan.TableName + "." + JW_Plan.OpPointEnd + " AS " + JW_Plan.OpPointEnd + ",");
            sqlTxt.Append(" ");
            sqlTxt.Append("BASIC." + JW_Group.TableName + "." + JW_Group.GroupName + ",");
            sqlTxt.Append(" ");
            sqlTxt.Append("BASIC." + JW_Group.TableName + "." + JW_Group.GroupDesc + " AS " + JW_Group.GroupDesc + ",");
            sqlTxt.Append(" ");
            // This is the last item in the select list, so it carries no trailing comma.
            sqlTxt.Append("BASIC." + JW_Group.TableName + "." + JW_Group.OpWay + " AS " + JW_Group.OpWay);
            sqlTxt.Append(" ");
            sqlTxt.Append(" FROM ");

            sqlTxt.Append(JW_SeniorAtlas.TableName);
            sqlTxt.Append(" AS " + "BASIC" + " ");
            // These are left joins, so a record with no matching plan or group is still returned,
            // with null plan and group fields.
            sqlTxt.Append(" LEFT JOIN " + JW_Plan.TableName);
            sqlTxt.Append(" AS " + "BASIC" + " ON ");
            sqlTxt.Append("BASIC.");
            sqlTxt.Append(JW_SeniorAtlas.TableName + "." + JW_SeniorAtlas.OpPlan + " = ");
            sqlTxt.Append("BASIC." + JW_Plan.TableName + "." + JW_Plan.KVOpSque + " ");
            sqlTxt.Append(" LEFT JOIN " + JW_Group.TableName);
            sqlTxt.Append(" AS " + "BASIC" + " ON");
            // The record's group column is named by JW_Plan.Group but compared with
            // JW_Group.GroupName. Groups are therefore matched by name, not by a key.
            sqlTxt.Append(" BASIC." + JW_SeniorAtlas.TableName + "." + JW_Plan.Group + "=");
            sqlTxt.Append("BASIC." + JW_Group.TableName + "." + JW_Group.GroupName);


            // Where parameters are collected in lstPara and bound to the command below, so filter
            // values are passed as parameters instead of being placed in the SQL text.
            Sql.SqlClauseBuilder.AppendWhere(sqlTxt, aWhere, lstPara);
            Sql.SqlClauseBuilder.AppendGroupBy(sqlTxt, aGroups);
            Sql.SqlClauseBuilder.AppendOrderBy(sqlTxt, aSorts);
            sqlTxt.Append(";");

            // The command is returned unopened, without a transaction. The caller owns the
            // connection and must dispose of the command.
            var comm = new SQLiteCommand();
            comm.Connection = (SQLiteConnection)aConn;
            comm.CommandText = sqlTxt.ToString();
            comm.Parameters.AddRange(lstPara.ToArray());
            return comm;
        }

        /// <summary>
        /// 查询(左链接)带排序的命令(方法聚合取最新接收日期记录)
        /// </summary>
        /// <param name="aConn">连接</param>
        /// <param name="aWhere">查询条件</param>
        /// <param name="aSorts">排序</param>
        /// <param name="aGroups">分组</param>
        /// <param name="aColumns">要查询的字段，默认为所有字段(无排序,result.TableName有效)</param>
        /// <returns></returns>
        public DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns) {
            var lstPara = new List<SQLiteParameter>();

            var tmpSql = new StringBuilder();
            tmpSql.Append("SELECT ");

            // These alias names are only written into the select list of the inner query. The FROM
            // clause aliases the report table as BASIC, so the Basic, Spec and GroupA prefixes
            // must resolve in SQLite for the subquery to run.
            string strGroupATableName = "T" + JW_SeniorAtlasRpt.TableName + "GroupA";
            string strTableAName = "T" + JW_SeniorAtlasRpt.TableName + "Basic";
            string strTableBName = "T" + JW_SeniorAtlasRpt.TableName + "Spec";

            tmpSql.Append(strGroupATableName + ".*, ");
            tmpSql.Append(" ");
            tmpSql.Append(strTableAName + ".*, ");
            tmpSql.Append(" ");
            tmpSql.Append(strTableBName + ".*, ");
            tmpSql.Append(" ");
            // The report count is scaled by MyTools.CtrMultiples and exposed under a name prefixed
            // with the Spec alias. This keeps it apart from the raw count column that RPT.* also
            // brings in.
            tmpSql.Append(strGroupATableName + "." + JW_SeniorAtlasRpt.SYS_RPT_COUNT + " * " + MyTools.CtrMultiples.ToString() + " AS " + strTableBName + JW_SeniorAtlasRpt.SYS_RPT_COUNT + ",");
            tmpSql.Append(" ");
            tmpSql.Append(strTableAName + "." + JW_SeniorAtlasRpt.SYS_RPT_HANDTIME + " AS " + strGroupATableName + JW_SeniorAtlasRpt.SYS_RPT_HANDTIME + ",");
            tmpSql.Append(" ");
            tmpSql.Append(JW_SeniorAtlasRpt.SYS_RECEPTION);
            tmpSql.Append(" ");
            tmpSql.Append(" FROM " + JW_SeniorAtlasRpt.TableName + " AS " + "BASIC" + " ");

            ISeniorAtlasRpt seniorAtlasRpt = new DSeniorAtlasRpt();
            var lstTmpWhere = new List<SqlWhere>();
            // Today's rows are matched by an empty SYS_RPT_HANDTIME rather than by a date range.
            // When the start date is today, only those rows are taken, whatever the end date is.
            if (aStartDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString())) {
                var tmpWhere = seniorAtlasRpt.GetWhereEqual(ESqlConnectionSign.And, JW_SeniorAtlasRpt.SYS_RPT_HANDTIME, string.Empty);
                lstTmpWhere.Add(tmpWhere);
            } else if (aEndDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString())) {
                var tmpWhere = seniorAtlasRpt.GetWhereEqual(ESqlConnectionSign.And, JW_SeniorAtlasRpt.SYS_RPT_HANDTIME, string.Empty);
                lstTmpWhere.Add(tmpWhere);
                // This shifts only the local copy of the end date. The caller's value is left
                // unchanged.
                aEndDate = aEndDate.AddDays(-1);
                var tmpWhere2 = seniorAtlasRpt.GetWhereBetweenAnd(ESqlConnectionSign.OR, JW_SeniorAtlasRpt.SYS_RPT_HANDTIME, aStartDate, aEndDate);
                lstTmpWhere.Add(tmpWhere2);
            } else {
                var tmpWhere = seniorAtlasRpt.GetWhereBetweenAnd(ESqlConnectionSign.And, JW_SeniorAtlasRpt.SYS_RPT_HANDTIME, aStartDate, aEndDate);
                lstTmpWhere.Add(tmpWhere);
            }

            // The report subquery is grouped by SYS_RECEPTION, so it yields one row per reception
            // value. The outer left join on that column then matches at most one report row per
            // record.
            var lstTmpGroup = new List<SqlGroup>();
            var groupItem = new SqlGroup();
            groupItem.ColumnName = JW_SeniorAtlasRpt.SYS_RECEPTION;
            groupItem.TableName = JW_SeniorAtlasRpt.TableName;
            lstTmpGroup.Add(groupItem);

            // The WHERE has to be appended before GROUP BY, because SQLite requires that order.
            // The parameters for the date filter go into the same list as the outer WHERE's
            // parameters, and that single list is attached to the final command.
            Sql.SqlClauseBuilder.AppendWhere(tmpSql, lstTmpWhere, lstPara);
            Sql.SqlClauseBuilder.AppendGroupBy(tmpSql, lstTmpGroup);

            var sqlTxt = new StringBuilder();
            sqlTxt.Append("SELECT ");

            if (aColumns == null || aColumns.Length == 0) {
                sqlTxt.Append("BASIC." + JW_SeniorAtlas.TableName + ".*,SPEC.*");
            } else {
                foreach (var column in aColumns) {
                    if (string.IsNullOrEmpty(column.TableName)) {
                        sqlTxt.Append(column.ColumnName + ",");
                    } else {
                        sqlTxt.Append("BASIC." + column.TableName + "." + column.ColumnName + ",");
                    }
                }
            }

            sqlTxt.Append("BASIC." + JW_Plan.TableName + "." + JW_Plan.PlanName + ",");
            sqlTxt.Append(" ");
            sqlTxt.Append("BASIC." + JW_Plan.TableName + "." + JW_Plan.OpPointStart + " AS " + JW_Plan.OpPointStart + ",");
            sqlTxt.Append(" ");
            sqlTxt.Append("BASIC." + JW_Plan.TableName + "." + JW_Plan.OpPointEnd + " AS " + JW_Plan.OpPointEnd + ",");
            sqlTxt.Append(" ");
            sqlTxt.Append("BASIC." + JW_Group.TableName + "." + JW_Group.GroupName + ",");
            sqlTxt.Append(" ");
            sqlTxt.Append("BASIC." + JW_Group.TableName + "." + JW_Group.GroupDesc + " AS " + JW_Group.GroupDesc + ",");
            sqlTxt.Append(" ");
            sqlTxt.Append("BASIC." + JW_Group.TableName + "." + JW_Group.OpWay + " AS " + JW_Group.OpWay + ",");
            sqlTxt.Append(" ");
            sqlTxt.Append("RPT." + JW_SeniorAtlasRpt.GPS + " AS " + JW_SeniorAtlasRpt.GPS + ",");
            sqlTxt.Append(" ");
            sqlTxt.Append("RPT." + JW_SeniorAtlasRpt.SYS_RECEPTION + " AS " + JW_SeniorAtlasRpt.SYS_RECEPTION + ",");
            sqlTxt.Append(" ");
            sqlTxt.Append("RPT." + JW_SeniorAtlasRpt.SYS_RPT_HANDTIME + " AS " + JW_SeniorAtlasRpt.SYS_RPT_HANDTIME + ",");
            sqlTxt.Append(" ");
            sqlTxt.Append("RPT." + JW_SeniorAtlasRpt.SYS_RPT_COUNT + " AS " + JW_SeniorAtlasRpt.SYS_RPT_COUNT + ",");
            sqlTxt.Append(" ");
            sqlTxt.Append("RPT.*");
            sqlTxt.Append(" ");
            sqlTxt.Append(" FROM " + JW_SeniorAtlas.TableName + " AS " + "BASIC" + " ");

            sqlTxt.Append(" LEFT JOIN " + JW_Plan.TableName + " AS " + "BASIC" + " ON ");
            sqlTxt.Append("BASIC." + JW_SeniorAtlas.TableName + "." + JW_SeniorAtlas.OpPlan + " = " + "BASIC." + JW_Plan.TableName + "." + JW_Plan.KVOpSque + " ");
            sqlTxt.Append(" LEFT JOIN " + JW_Group.TableName + " AS " + "BASIC" + " ON ");
            sqlTxt.Append("BASIC." + JW_SeniorAtlas.TableName + "." + JW_Plan.Group + "=" + "BASIC." + JW_Group.TableName + "." + JW_Group.GroupName);
            // The inner query is embedded as a derived table named RPT. Records with no report row
            // in the range still appear, with null report columns.
            sqlTxt.Append(" LEFT JOIN (" + tmpSql.ToString() + ") RPT ON ");
            // Records are joined to report rows by matching SYS_RECEPTION.
            sqlTxt.Append("BASIC." + JW_SeniorAtlas.TableName + "." + JW_SeniorAtlasRpt.SYS_RECEPTION + " = RPT." + JW_SeniorAtlasRpt.SYS_RECEPTION);


            // The outer WHERE, sort and group are appended after the joins and filter the final
            // rows. They are not applied inside the RPT subquery.
            Sql.SqlClauseBuilder.AppendWhere(sqlTxt, aWhere, lstPara);
            // AppendGroup runs before AppendSort here, and in both other methods. Any GROUP BY in
            // aGroups is therefore written before ORDER BY.
            Sql.SqlClauseBuilder.AppendGroupBy(sqlTxt, aGroups);
            Sql.SqlClauseBuilder.AppendOrderBy(sqlTxt, aSorts);
            sqlTxt.Append(";");

            var comm = new SQLiteCommand();
            comm.Connection = (SQLiteConnection)aConn;
            comm.CommandText = sqlTxt.ToString();
            comm.Parameters.AddRange(lstPara.ToArray());
            return comm;
        }

        /// <summary>
        /// 查询(左链接)带排序的命令
        /// </summary>
        /// <param name="aConn">连接</param>
        /// <param name="aWhere">查询条件</param>
        /// <param name="aSorts">排序</param>
        /// <param name="aGroups">分组</param>
        /// <returns></returns>
        public DbCommand GetSelectUnionComm(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups) {
            var lstPara = new List<SQLiteParameter>();

            var sqlTxt = new StringBuilder();
            sqlTxt.Append("SELECT ");
            sqlTxt.Append("BASIC." + JW_SeniorAtlas.TableName + ".*, ");
            // The plan and group fields here are read through the record table's name, not through
            // the joined tables.
            sqlTxt.Append("BASIC." + JW_SeniorAtlas.TableName + "." + JW_Plan.PlanName + ", ");
            sqlTxt.Append("BASIC." + JW_SeniorAtlas.TableName + "." + JW_Plan.OpPointStart + ", ");
            sqlTxt.Append("BASIC." + JW_SeniorAtlas.TableName + "." + JW_Plan.OpPointEnd + ", ");
            sqlTxt.Append("BASIC." + JW_SeniorAtlas.TableName + "." + JW_Group.GroupName + ", ");
            sqlTxt.Append("BASIC." + JW_Plan.TableName + "." + JW_Group.GroupDesc + ", ");
            sqlTxt.Append("BASIC." + JW_Group.TableName + "." + JW_Group.OpWay + " ");

            sqlTxt.Append(" FROM " + JW_SeniorAtlas.TableName);
            sqlTxt.Append(" AS " + "BASIC" + " ");
            // Unlike the other two methods, this uses inner joins. A record missing either its
            // plan or its group is left out of the result.
            sqlTxt.Append("INNER JOIN " + JW_Plan.TableName);
            sqlTxt.Append(" AS " + "BASIC" + " ON ");
            sqlTxt.Append("BASIC." + JW_SeniorAtlas.TableName + "." + JW_SeniorAtlas.OpPlan + " = ");
            sqlTxt.Append("BASIC." + JW_Plan.TableName + "." + JW_Plan.KVOpSque);

            sqlTxt.Append(" INNER JOIN " + JW_Group.TableName);
            sqlTxt.Append(" AS " + "BASIC" + " ON ");
            sqlTxt.Append("BASIC." + JW_SeniorAtlas.TableName + "." + JW_Plan.Group + " = ");
            sqlTxt.Append("BASIC." + JW_Group.TableName + "." + JW_Group.GroupName);
            sqlTxt.Append(" ");

            Sql.SqlClauseBuilder.AppendWhere(sqlTxt, aWhere, lstPara);
            Sql.SqlClauseBuilder.AppendGroupBy(sqlTxt, aGroups);
            Sql.SqlClauseBuilder.AppendOrderBy(sqlTxt, aSorts);
            sqlTxt.Append(";");

            var comm = new SQLiteCommand();
            comm.Connection = (SQLiteConnection)aConn;
            comm.CommandText = sqlTxt.ToString();
            comm.Parameters.AddRange(lstPara.ToArray());
            return comm;
        }
#endif
    }
}
