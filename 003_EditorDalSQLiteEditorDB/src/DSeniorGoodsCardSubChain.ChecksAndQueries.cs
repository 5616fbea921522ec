using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DSeniorGoodsCardSubChain : Editor.DalSQLite.Basic.DBasic, Editor.DalInterface.EditorDB.ISeniorGoodsCardSubChain
    {
        /// <summary>
        /// 重複流程卡檢查, 檢查流程卡是否已存在系統中
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aParentUUID"></param>
        /// <returns></returns>
        public DbCommand GetRepeatValidCommand(DbConnection aConn, long aParentUUID)
        {
            return null;
        }

        /// <summary>
        /// 重覆明細項檢查, 檢查記錄重複性
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aParentUUID"></param>
        /// <returns></returns>
        public DbCommand GetConflictValidCommand(DbConnection aConn, long aParentUUID)
        {
            return null;
        }

        // The union and full selects read another product's columns (Component1..5, DisplayIndex, GroupCode, PCode ...)
        // that no part has: they stay out of the build (DSeniorGoodsCardSubChain.Union holds this table's).
#if GOODSCARDSUBCHAIN_OTHER_PRODUCT_COLUMNS
        /// <summary>
        /// 查詢子表與Union表聯合查詢全部資料
        /// select JW_SeniorGoodsCardSubChain.aFieldName1, JW_SeniorGoodsCardSubChain.aFieldName2,...
        /// from JW_SeniorGoodsCardSubChain
        /// left join JW_Plan on (JW_SeniorGoodsCardSubChain.PlanID=JW_Plan.UUID)
        /// left join JW_Group on (JW_SeniorGoodsCardSubChain.GroupID=JW_Group.UUID)
        /// and {0}
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aWhere"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        public DbCommand GetSelectUnionCommand(DbConnection aConn, List<SqlWhere> aWhere, 
            List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder mBuilder = new StringBuilder();
            List<SQLiteParameter> mParameters = new List<SQLiteParameter>();
            mBuilder.Append("select ");

            // With no columns given, every sub-chain column is selected; the plan and group
            // columns below are still added.
            if (aColumns == null || aColumns.Length == 0)
            {
                mBuilder.Append("[" + JW_SeniorGoodsCardSubChain.TableName + "].*, ");
            }
            else
            {
                // Each supplied column ends with a comma because the plan columns always follow;
                // column names are appended as given, without brackets.
                foreach (SqlColumn item in aColumns)
                {
                    if (string.IsNullOrEmpty(item.TableName))
                    {
                        mBuilder.Append(item.ColumnName + ",");
                    }
                    else
                    {
                        mBuilder.Append("[" + item.TableName + "]." + item.ColumnName + ",");
                    }
                }
            }

            mBuilder.Append("[" + JW_Plan.TableName + "].[Code] PCode,");
            mBuilder.Append("[" + JW_Plan.TableName + "].[Name] PName,");
            mBuilder.Append("[" + JW_Plan.TableName + "].[DisplayIndex] PDisplayIndex,");

            mBuilder.Append("[" + JW_Group.TableName + "].[Code] GroupCode,");
            mBuilder.Append("[" + JW_Group.TableName + "].[Name] GroupName,");
            mBuilder.Append("[" + JW_Group.TableName + "].[DisplayIndex] GroupDisplayIndex ");

            mBuilder.Append("from [" + JW_SeniorGoodsCardSubChain.TableName + "] ");
            // Left joins keep sub-chain rows whose PlanID or GroupID has no matching row; those
            // plan and group columns come back null.
            mBuilder.Append("left join [" + JW_Plan.TableName + "]  ");
            mBuilder.Append("on ([" + JW_SeniorGoodsCardSubChain.TableName + "].[PlanID]=[" + JW_Plan.TableName + "].[UUID]) ");
            mBuilder.Append("left join [" + JW_Group.TableName + "]  ");
            mBuilder.Append("on ([" + JW_SeniorGoodsCardSubChain.TableName + "].[GroupID]=[" + JW_Group.TableName + "].[UUID]) ");

            // Filters, then groups, then sorts are appended in this order, and the parameters
            // collected for the filters are attached to the command below.
            SqlBuilderHelper.AppendWheres(mBuilder, aWhere, mParameters);
            SqlBuilderHelper.AppendGroups(mBuilder, aGroups);
            SqlBuilderHelper.AppendSorts(mBuilder, aSorts);

            // The helper's suffix always closes the statement.
            mBuilder.Append(SqlBuilderHelper.CommandSuffix);

            // The command is returned unexecuted and holds no transaction; the caller opens the
            // connection and disposes the command.
            DbCommand mCommand = new SQLiteCommand();
            mCommand.Connection = aConn;
            mCommand.CommandText = mBuilder.ToString();
            mCommand.Parameters.AddRange(mParameters.ToArray());
            return mCommand;
        }

        /// <summary>
        /// 依日期區間查詢報表子查詢, 並與子表聯合查詢
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aStartDate"></param>
        /// <param name="aEndDate"></param>
        /// <param name="aWhere"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        public DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate,
            List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            List<SQLiteParameter> mParameters = new List<SQLiteParameter>();
            StringBuilder mBuilder = new StringBuilder();
            mBuilder.Append("select ");

            // These fragments stay open after their "then" branch; every use appends its own "else
            // ... end", and the same prefix is reused with different else values.
            string mC1 = "case when [" + JW_SeniorGoodsCardSubChainRpt.TableName + "].[Component1] like 'HG%' then 0 ";
            string mC2 = "case when [" + JW_SeniorGoodsCardSubChainRpt.TableName + "].[Component2] like 'HG%' then 0 ";
            // Ctr is 1 only when Component1 has text and Component2 is an empty string.
            string mCtr = "case when [" + JW_SeniorGoodsCardSubChainRpt.TableName + "].[Component1]!='' and [JW_SeniorGoodsCardSubChainRpt].[Component2] = ''";

            mBuilder.Append(mC1 + "else 1 end Component1,");
            mBuilder.Append(mC2 + "else 1 end Component2,");
            mBuilder.Append(mCtr + "then 1 else 0 end Ctr,");
            // Component4 is (0 or 2) plus CtrMultiples times Ctr: with CtrMultiples 3, Component1
            // not starting with HG and Ctr 1 this gives 2 + 3 = 5.
            mBuilder.Append(mC1 + "else 2 end + " + Pro.Common.MyTools.CtrMultiples.ToString() + " * " + mCtr + "then 1 else 0 end Component4,");
            // Component5 adds the two 0-or-2 values, so it is 0, 2 or 4.
            mBuilder.Append(mC2 + "else 2 end + " + mC1 + "else 2 end Component5,");

            mBuilder.Append("Number ");
            mBuilder.Append("from [" + JW_SeniorGoodsCardSubChainRpt.TableName + "] ");

            ISeniorGoodsCardSubChainRpt mRpt = new DSeniorGoodsCardSubChainRpt();

            List<SqlWhere> mRptWheres = new List<SqlWhere>();
            // Dates are compared by their short-date text in the current culture, so only the
            // calendar day matters; a start date of today takes only the row whose Number equals
            // the DateTime.MaxValue text and ignores the end date.
            if (aStartDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                SqlWhere mWhere = mRpt.GetWhereEqual(ESqlConnectionSign.And, "Number", DateTime.MaxValue.ToString());
                mRptWheres.Add(mWhere);
            }
            else if (aEndDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                SqlWhere mWhere = mRpt.GetWhereEqual(ESqlConnectionSign.And, "Number", DateTime.MaxValue.ToString());
                mRptWheres.Add(mWhere);

                // This changes only the local copy of the end date; the caller's value is not
                // affected.
                aEndDate = aEndDate.AddDays(-1);
                mWhere = mRpt.GetWhereBetweenAnd(ESqlConnectionSign.OR, "Number", aStartDate, aEndDate);
                mRptWheres.Add(mWhere);
            }
            else
            {
                // With neither date today, the whole range is read with a plain between clause on
                // Number.
                SqlWhere mWhere = mRpt.GetWhereBetweenAnd(ESqlConnectionSign.And, "Number", aStartDate, aEndDate);
                mRptWheres.Add(mWhere);
            }

            // The report rows are grouped by Number inside the subquery, before it is joined to
            // the sub-chain table.
            List<SqlGroup> mRptGroups = new List<SqlGroup>();
            SqlGroup mGroup = new SqlGroup();
            mGroup.ColumnName = "Number";
            mGroup.TableName = JW_SeniorGoodsCardSubChainRpt.TableName;
            mRptGroups.Add(mGroup);

            // Report filters go into the same parameter list as the caller's filters added later,
            // so every parameter lands on the single command.
            SqlBuilderHelper.AppendWheres(mBuilder, mRptWheres, mParameters);
            SqlBuilderHelper.AppendGroups(mBuilder, mRptGroups);

            StringBuilder mUnionBuilder = new StringBuilder();
            mUnionBuilder.Append("select ");
            // The column list matches GetSelectUnionCommand, with the five report columns from
            // trpt added after the group columns.
            if (aColumns == null || aColumns.Length == 0)
            {
                mUnionBuilder.Append("[" + JW_SeniorGoodsCardSubChain.TableName + "].*, ");
            }
            else
            {
                foreach (SqlColumn item in aColumns)
                {
                    if (string.IsNullOrEmpty(item.TableName))
                    {
                        mUnionBuilder.Append(item.ColumnName + ",");
                    }
                    else
                    {
                        mUnionBuilder.Append("[" + item.TableName + "]." + item.ColumnName + ",");
                    }
                }
            }

            mUnionBuilder.Append("[" + JW_Plan.TableName + "].[Code] PCode,");
            mUnionBuilder.Append("[" + JW_Plan.TableName + "].[Name] PName,");
            mUnionBuilder.Append("[" + JW_Plan.TableName + "].[DisplayIndex] PDisplayIndex,");
            mUnionBuilder.Append("[" + JW_Group.TableName + "].[Code] GroupCode,");
            mUnionBuilder.Append("[" + JW_Group.TableName + "].[Name] GroupName,");
            mUnionBuilder.Append("[" + JW_Group.TableName + "].[DisplayIndex] GroupDisplayIndex,");
            mUnionBuilder.Append("trpt.Component1,");
            mUnionBuilder.Append("trpt.Component2,");
            mUnionBuilder.Append("trpt.Ctr,");
            mUnionBuilder.Append("trpt.Component4,");
            mUnionBuilder.Append("trpt.Component5 ");
            mUnionBuilder.Append("from [" + JW_SeniorGoodsCardSubChain.TableName + "] ");
            mUnionBuilder.Append("left join [" + JW_Plan.TableName + "]  ");
            mUnionBuilder.Append("on ([" + JW_SeniorGoodsCardSubChain.TableName + "].[PlanID]=[" + JW_Plan.TableName + "].[UUID]) ");
            mUnionBuilder.Append("left join [" + JW_Group.TableName + "]  ");
            mUnionBuilder.Append("on ([" + JW_SeniorGoodsCardSubChain.TableName + "].[GroupID]=[" + JW_Group.TableName + "].[UUID]) ");

            // The report query is embedded as a derived table aliased trpt; its Component1 output
            // is a case result of 0 or 1, and this is what the join below matches against UUID.
            mUnionBuilder.Append(string.Format("inner join ({0}) trpt ", mBuilder.ToString()));
            // This is an inner join, so sub-chain rows with no matching report row are left out,
            // unlike the plan and group left joins.
            mUnionBuilder.Append("on ([" + JW_SeniorGoodsCardSubChain.TableName + "].UUID=trpt.Component1) ");

            // Caller filters, sorts and groups apply to the outer query only, after the report
            // subquery is fixed.
            SqlBuilderHelper.AppendWheres(mUnionBuilder, aWhere, mParameters);
            SqlBuilderHelper.AppendGroups(mUnionBuilder, aGroups);
            SqlBuilderHelper.AppendSorts(mUnionBuilder, aSorts);
            mUnionBuilder.Append(SqlBuilderHelper.CommandSuffix);

            DbCommand mCommand = new SQLiteCommand();
            mCommand.Connection = aConn;
            mCommand.CommandText = mUnionBuilder.ToString();
            mCommand.Parameters.AddRange(mParameters.ToArray());
            return mCommand;
        }
#endif
    }
}
