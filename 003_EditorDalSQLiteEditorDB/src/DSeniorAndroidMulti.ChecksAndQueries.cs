using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Editor.DalInterface.Basic;
using Editor.DalSQLite.Basic;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.Domain.EditorDB;
using Editor.DalInterface.EditorDB;
using Pro.Common;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    ///  酒店安卓广告表   
    /// </summary>
    public partial class DSeniorAndroidMulti : DBasic, ISeniorAndroidMulti
    {

        /// <summary>
        /// Returns no command, so callers must handle null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRepeatValidCommand(DbConnection aConn, long aParentUUID)
        {
            return null;
        }

        /// <summary>
        /// Returns no command, so callers must handle null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetConflictValidCommand(DbConnection aConn, long aParentUUID)
        {
            return null;
        }

        // The union and full selects read another product's columns (PlanVoice, PlanSign, PlanSecondPowerAmplifier, GroupNumber,
        // MediaTotal, PlayRate ...) that no part has: they stay out of the build.
#if ANDROIDMULTI_OTHER_PRODUCT_COLUMNS
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectUnionCommand(
            DbConnection aConn,
            List<SqlWhere> aWhere,
            List<SqlSort> aSorts,
            List<SqlGroup> aGroups,
            params Domain.SQL.Model.SqlColumn[] aColumns)
        {
            StringBuilder sql = new StringBuilder();
            List<SQLiteParameter> para = new List<SQLiteParameter>();

            sql.Append("SELECT ");
            // Passing no columns selects every column of the main table. Given columns carry their
            // own trailing comma, so the fixed plan and group columns can always follow without a
            // separator check.
            if (aColumns == null || aColumns.Length == 0)
            {
                sql.Append("T." + JW_SeniorAndroidMulti.TableName + ".*,");
            }
            else
            {
                foreach (var item in aColumns)
                {
                    if (string.IsNullOrEmpty(item.TableName))
                    {
                        // A column with no table name is emitted bare, which lets callers pass
                        // expressions or aliases.
                        sql.Append(item.ColumnName + ",");
                    }
                    else
                    {
                        sql.Append("T." + item.TableName + "." + item.ColumnName + ",");
                    }
                }
            }
            sql.Append("T" + "." + JW_Plan.TableName + "." + JW_Plan.Sign + " AS " + JW_SeniorAndroidMulti.PlanSign);
            sql.Append(",");
            sql.Append("T" + "." + JW_Plan.TableName + "." + JW_Plan.Voice + " AS " + JW_SeniorAndroidMulti.PlanVoice);
            sql.Append(",");
            sql.Append("T" + "." + JW_Plan.TableName + "." + JW_Plan.PowerAmplifierCode + " AS " + JW_SeniorAndroidMulti.PlanSecondPowerAmplifier);
            sql.Append(",");
            sql.Append("T" + "." + JW_Group.TableName + "." + JW_Group.Name + " AS " + JW_SeniorAndroidMulti.GroupNumber);
            sql.Append(",");
            sql.Append("T" + "." + JW_Group.TableName + "." + JW_Group.Remark + " AS " + JW_SeniorAndroidMulti.GroupRemark);
            sql.Append(",");
            sql.Append("T" + "." + JW_Group.TableName + "." + JW_Group.BeginDate + " AS " + JW_SeniorAndroidMulti.GroupBeginDate);
            sql.Append(",");
            sql.Append("T" + "." + JW_Group.TableName + "." + JW_Group.EndDate + " AS " + JW_SeniorAndroidMulti.GroupEndDate);
            sql.Append(" ");

            sql.Append(" FROM " + JW_SeniorAndroidMulti.TableName + " T ");

            // LEFT JOIN keeps entries whose plan or group is missing, with NULL in the joined
            // columns.
            sql.Append(" LEFT JOIN " + JW_Plan.TableName + " ON ");
            sql.Append("T." + JW_SeniorAndroidMulti.TableName + "." + JW_SeniorAndroidMulti.PlanUUID + " = " + JW_Plan.TableName + "." + JW_Plan.UUID);

            sql.Append(" LEFT JOIN " + JW_Group.TableName + " ON ");
            sql.Append("T." + JW_SeniorAndroidMulti.TableName + "." + JW_SeniorAndroidMulti.GroupUUID + " = " + JW_Group.TableName + "." + JW_Group.UUID);

            // The where clause must come before the sort and group clauses in the generated text,
            // so the order of these three calls matters.
            SqlCreateFactory.WhereSqlCreate.AppendWhere(sql, aWhere, para);//循环拼接where、参数
            SqlCreateFactory.GroupSqlCreate.AppendGroup(sql, aGroups);
            SqlCreateFactory.SortSqlCreate.AppendSort(sql, aSorts);//循环拼接排序
            sql.Append(";");

            // The command is bound to the caller's connection, and the caller owns opening the
            // connection and disposing the command.
            DbCommand mCmd = (DbCommand)new SQLiteCommand();
            mCmd.Connection = aConn;
            mCmd.CommandText = sql.ToString();
            mCmd.Parameters.AddRange(para.ToArray());
            return mCmd;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectFullCommand(
            DbConnection aConn,
            DateTime aStartDate,
            DateTime aEndDate,
            List<SqlWhere> aWhere,
            List<SqlSort> aSorts,
            List<SqlGroup> aGroups,
            params Domain.SQL.Model.SqlColumn[] aColumns)
        {
            List<SQLiteParameter> para = new List<SQLiteParameter>();
            StringBuilder sql = new StringBuilder();

            sql.Append("SELECT ");

            string viewName = "T" + "." + JW_SeniorAndroidMultiRpt.TableName + "." + JW_SeniorAndroidMultiRpt.PlayCount;
            string subViewName = "T" + "." + JW_SeniorAndroidMultiRpt.TableName + "." + JW_SeniorAndroidMultiRpt.MediaID;
            string exViewName = "T" + "." + JW_SeniorAndroidMultiRpt.TableName + "." + JW_SeniorAndroidMultiRpt.FileSize;
            sql.Append(viewName + " AS " + JW_SeniorAndroidMultiRpt.PlayCount);
            sql.Append(",");
            sql.Append(subViewName + " AS " + JW_SeniorAndroidMultiRpt.MediaID);
            sql.Append(",");
            sql.Append(exViewName + " AS " + JW_SeniorAndroidMultiRpt.FileSize);
            sql.Append(",");
            // Each PlayCount is scaled by MyTools.CtrMultiples before dividing by FileSize, and
            // the result is exposed as PlayRate. A zero FileSize makes the division yield NULL in
            // SQLite rather than raising an error.
            sql.Append(viewName + " * " + MyTools.CtrMultiples.ToString() + " / " + exViewName + " AS PlayRate");
            sql.Append(",");
            sql.Append(subViewName + " + " + viewName + " AS MediaTotal");
            sql.Append(",");
            sql.Append(JW_SeniorAndroidMultiRpt.PersonCount);
            sql.Append(" ");
            sql.Append(" FROM " + JW_SeniorAndroidMultiRpt.TableName + " T ");

            ISeniorAndroidMultiRpt mDal = new DSeniorAndroidMultiRpt();
            List<SqlWhere> mSqlWhere_S1 = new List<SqlWhere>();

            //条件
            if (aStartDate.ToShortDateString() == DateTime.Now.ToShortDateString())
            {
                SqlWhere mWhere = mDal.GetWhereEqual(ESqlConnectionSign.And, JW_SeniorAndroidMultiRpt.Crttm, EditorUtil.Today);
                mSqlWhere_S1.Add(mWhere);

            }
            else if (aEndDate.ToShortDateString() == DateTime.Now.ToShortDateString())
            {
                SqlWhere mWhere1 = mDal.GetWhereEqual(ESqlConnectionSign.And, JW_SeniorAndroidMultiRpt.Crttm, EditorUtil.Today);
                mSqlWhere_S1.Add(mWhere1);

                // When the range ends today, today's rows are taken by the equality condition and
                // the day is dropped from the BETWEEN range. The range condition is joined with
                // OR, so either condition alone admits a row. This also shortens the caller's
                // aEndDate only inside this method, since DateTime is passed by value.
                aEndDate = aEndDate.AddDays(-1);
                SqlWhere mWhere2 = mDal.GetWhereBetweenAnd(ESqlConnectionSign.OR, JW_SeniorAndroidMultiRpt.Crttm, aStartDate, aEndDate);
                mSqlWhere_S1.Add(mWhere2);

            }
            else
            {
                SqlWhere mWhere = mDal.GetWhereBetweenAnd(ESqlConnectionSign.And, JW_SeniorAndroidMultiRpt.Crttm, aStartDate, aEndDate);
                mSqlWhere_S1.Add(mWhere);
            }

            List<SqlGroup> mSqlGroup_S1 = new List<SqlGroup>();
            var mGroup = new SqlGroup();
            mGroup.ColumnName = JW_SeniorAndroidMultiRpt.PersonCount;
            mGroup.TableName = JW_SeniorAndroidMultiRpt.TableName;
            mSqlGroup_S1.Add(mGroup);

            // The statistics subquery takes only its own date conditions and the PersonCount
            // grouping. The caller's filters, sorts and groups are applied later to the outer
            // query. Both calls write into the same parameter list, so every parameter ends up on
            // the one command.
            SqlCreateFactory.WhereSqlCreate.AppendWhere(sql, mSqlWhere_S1, para);//循环拼接where、参数
            SqlCreateFactory.GroupSqlCreate.AppendGroup(sql, mSqlGroup_S1);

            StringBuilder fullSql = new StringBuilder();
            fullSql.Append("SELECT ");
            if (aColumns == null || aColumns.Length == 0)
            {
                fullSql.Append("T." + JW_SeniorAndroidMulti.TableName + ".*,");
            }
            else
            {
                foreach (var item in aColumns)
                {
                    if (string.IsNullOrEmpty(item.TableName))
                    {
                        fullSql.Append(item.ColumnName + ",");
                    }
                    else
                    {
                        fullSql.Append("T." + item.TableName + "." + item.ColumnName + ",");
                    }
                }
            }
            fullSql.Append("T" + "." + JW_Plan.TableName + "." + JW_Plan.Sign + " AS " + JW_SeniorAndroidMulti.PlanSign);
            fullSql.Append(",");
            fullSql.Append("T" + "." + JW_Plan.TableName + "." + JW_Plan.Voice + " AS " + JW_SeniorAndroidMulti.PlanVoice);
            fullSql.Append(",");
            fullSql.Append("T" + "." + JW_Plan.TableName + "." + JW_Plan.PowerAmplifierCode + " AS " + JW_SeniorAndroidMulti.PlanSecondPowerAmplifier);
            fullSql.Append(",");
            fullSql.Append("T" + "." + JW_Group.TableName + "." + JW_Group.Name + " AS " + JW_SeniorAndroidMulti.GroupNumber);
            fullSql.Append(",");
            fullSql.Append("T" + "." + JW_Group.TableName + "." + JW_Group.Remark + " AS " + JW_SeniorAndroidMulti.GroupRemark);
            fullSql.Append(",");
            fullSql.Append("T" + "." + JW_Group.TableName + "." + JW_Group.BeginDate + " AS " + JW_SeniorAndroidMulti.GroupBeginDate);
            fullSql.Append(",");
            fullSql.Append("T" + "." + JW_Group.TableName + "." + JW_Group.EndDate + " AS " + JW_SeniorAndroidMulti.GroupEndDate);
            // The plan and group columns are built the same way as in GetSelectUnionCommand. Only
            // the R columns are added here. PersonCount is selected in the subquery but not read
            // out.
            fullSql.Append(",");
            fullSql.Append("R." + JW_SeniorAndroidMultiRpt.PlayCount);
            fullSql.Append(",");
            fullSql.Append("R." + JW_SeniorAndroidMultiRpt.MediaID);
            fullSql.Append(",");
            fullSql.Append("R." + JW_SeniorAndroidMultiRpt.FileSize);
            fullSql.Append(",");
            fullSql.Append("R.PlayRate");
            fullSql.Append(",");
            fullSql.Append("R.MediaTotal");
            fullSql.Append(" ");

            fullSql.Append(" FROM " + JW_SeniorAndroidMulti.TableName + " T ");

            fullSql.Append(" LEFT JOIN " + JW_Plan.TableName + " ON ");
            fullSql.Append("T." + JW_SeniorAndroidMulti.TableName + "." + JW_SeniorAndroidMulti.PlanUUID + " = " + JW_Plan.TableName + "." + JW_Plan.UUID);

            fullSql.Append(" LEFT JOIN " + JW_Group.TableName + " ON ");
            fullSql.Append("T." + JW_SeniorAndroidMulti.TableName + "." + JW_SeniorAndroidMulti.GroupUUID + " = " + JW_Group.TableName + "." + JW_Group.UUID);

            // The inner query has no terminating semicolon, so it can be embedded here as a
            // derived table.
            fullSql.Append(" LEFT JOIN (" + sql.ToString() + ") R ON ");
            // The statistics subquery is matched on its PersonCount column against the entry UUID,
            // because the subquery is grouped by PersonCount. An entry with no statistics rows in
            // the date range still appears, with NULL in every R column.
            fullSql.Append("T." + JW_SeniorAndroidMulti.TableName + "." + JW_SeniorAndroidMulti.UUID + " = R." + JW_SeniorAndroidMultiRpt.PersonCount);

            SqlCreateFactory.WhereSqlCreate.AppendWhere(fullSql, aWhere, para);//循环拼接where、参数
            SqlCreateFactory.GroupSqlCreate.AppendGroup(fullSql, aGroups);
            SqlCreateFactory.SortSqlCreate.AppendSort(fullSql, aSorts);//循环拼接排序
            fullSql.Append(";");

            DbCommand mCmd = (DbCommand)new SQLiteCommand();
            mCmd.Connection = aConn;
            mCmd.CommandText = fullSql.ToString();
            mCmd.Parameters.AddRange(para.ToArray());
            return mCmd;
        }
#endif
    }
}
