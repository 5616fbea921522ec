/*
 * Builds SQLite commands for one table: a whole-row replace, a filtered select, and two partial
 * updates, one filtered by a condition list and one by uuid. Each method builds the SQL text in a
 * StringBuilder and wraps it in a SQLiteCommand on the caller's connection. Filter conditions go
 * through the Sql.SqlClauseBuilder helpers, which also fill the parameter list attached to the
 * command. The methods do not create parameters for the replace values or the updated columns, so
 * the caller must add them with matching names before running the command.
 */
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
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

    /// <summary>
    /// 数据处理类
    /// </summary>
    public partial class DSeniorIndustryAdvancedStyle : Basic.DBasic, ISeniorIndustryAdvancedStyle
    {
        #region 获取 Replace 命令的方法
        /// <summary>
        /// Returns a command with no parameters attached; the caller must supply one value for
        /// every @ placeholder below, otherwise SQLite has nothing to bind. Because the statement
        /// is REPLACE, a row that conflicts with a unique key is deleted and the new row is
        /// inserted in its place, so every column is written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            StringBuilder mTxtSql = new StringBuilder();

            // The column list and the VALUES list below must stay in the same order and have the
            // same count. A column added to one and not the other puts values in the wrong columns
            // or makes the statement invalid.
            mTxtSql.Append("REPLACE INTO " + JW_SeniorIndustryAdvancedStyle.TableName + " (");
            mTxtSql.Append("uuid,");
            mTxtSql.Append("KJQJ,");
            mTxtSql.Append("VoucherID,");
            mTxtSql.Append("VoucherCode,");
            mTxtSql.Append("ShowStyle,");
            mTxtSql.Append("PIC_id,");
            mTxtSql.Append("PIc_detail,");
            mTxtSql.Append("PIC_detail_id,");
            mTxtSql.Append("PIC_filling,");
            mTxtSql.Append("PIC_filling_id,");
            mTxtSql.Append("PIC_joint,");
            mTxtSql.Append("PIC_joint_id,");
            mTxtSql.Append("PIC_sum,");
            mTxtSql.Append("PIC_sum_id,");
            mTxtSql.Append("PIC_mark,");
            mTxtSql.Append("PIC_mark_id,");
            mTxtSql.Append("PIC_mode,");
            mTxtSql.Append("PIC_mode_id,");
            mTxtSql.Append("PIC_number,");
            mTxtSql.Append("PIC_number_id,");
            mTxtSql.Append("PIC_number_type,");
            mTxtSql.Append("PIC_number_type_id,");
            mTxtSql.Append("PIC_part,");
            mTxtSql.Append("PIC_part_id,");
            mTxtSql.Append("PIC_price,");
            mTxtSql.Append("PIC_price_id,");
            mTxtSql.Append("PIC_salesman,");
            mTxtSql.Append("PIC_salesman_id,");
            mTxtSql.Append("PIC_customer,");
            mTxtSql.Append("PIC_customer_id,");
            mTxtSql.Append("PIC_Item,");
            mTxtSql.Append("PIC_Item_id,");
            mTxtSql.Append("PIC_Progress,");
            // The last column has no trailing comma, so the list closes cleanly at the parenthesis
            // that follows.
            mTxtSql.Append("PIC_Progress_id");
            mTxtSql.Append(") ");
            mTxtSql.Append("Values(");
            mTxtSql.Append("@uuid,");
            mTxtSql.Append("@KJQJ,");
            mTxtSql.Append("@VoucherID,");
            mTxtSql.Append("@VoucherCode,");
            mTxtSql.Append("@ShowStyle,");
            mTxtSql.Append("@PIC_id,");
            mTxtSql.Append("@PIc_detail,");
            mTxtSql.Append("@PIC_detail_id,");
            mTxtSql.Append("@PIC_filling,");
            mTxtSql.Append("@PIC_filling_id,");
            mTxtSql.Append("@PIC_joint,");
            mTxtSql.Append("@PIC_joint_id,");
            mTxtSql.Append("@PIC_sum,");
            mTxtSql.Append("@PIC_sum_id,");
            mTxtSql.Append("@PIC_mark,");
            mTxtSql.Append("@PIC_mark_id,");
            mTxtSql.Append("@PIC_mode,");
            mTxtSql.Append("@PIC_mode_id,");
            mTxtSql.Append("@PIC_number,");
            mTxtSql.Append("@PIC_number_id,");
            mTxtSql.Append("@PIC_number_type,");
            mTxtSql.Append("@PIC_number_type_id,");
            mTxtSql.Append("@PIC_part,");
            mTxtSql.Append("@PIC_part_id,");
            mTxtSql.Append("@PIC_price,");
            mTxtSql.Append("@PIC_price_id,");
            mTxtSql.Append("@PIC_salesman,");
            mTxtSql.Append("@PIC_salesman_id,");
            mTxtSql.Append("@PIC_customer,");
            mTxtSql.Append("@PIC_customer_id,");
            mTxtSql.Append("@PIC_Item,");
            mTxtSql.Append("@PIC_Item_id,");
            mTxtSql.Append("@PIC_Progress,");
            mTxtSql.Append("@PIC_Progress_id");
            mTxtSql.Append(");");

            // The explicit cast requires aConn to be an SQLiteConnection; any other DbConnection
            // throws InvalidCastException here.
            return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = mTxtSql.ToString() };
        }
        #endregion

        #region 获取 Select 命令的方法
        /// <summary>
        /// Builds SELECT ... From table, then adds the filter, grouping and sorting text in that
        /// order. Parameters created for the filter are attached to the command after the text is
        /// finished.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder mTxtSql = new StringBuilder();
            List<SQLiteParameter> mLstParameter = new List<SQLiteParameter>();

            mTxtSql.Append("SELECT ");
            // With no column list, every column of this table is selected, qualified by table name
            // as in "<table>.* ".
            if (aColumns == null || aColumns.Length == 0)
            {
                mTxtSql.Append(JW_SeniorIndustryAdvancedStyle.TableName + ".* ");
            }
            else
            {
                // Each name is written as text, not as a parameter. For example, columns ("",
                // "KJQJ") and ("T", "uuid") give "KJQJ,T.uuid,".
                foreach (SqlColumn column in aColumns)
                {
                    if (string.IsNullOrEmpty(column.TableName))
                    {
                        mTxtSql.Append(column.ColumnName + ",");
                    }
                    else
                    {
                        mTxtSql.Append(column.TableName + "." + column.ColumnName + ",");
                    }
                }
                // Drops the trailing comma added by the last loop pass. The list is known to be
                // non-empty here, so one character is always there to remove.
                mTxtSql.Remove(mTxtSql.Length - 1, 1);
            }
            mTxtSql.Append(" From " + JW_SeniorIndustryAdvancedStyle.TableName + " ");
            // The where helper writes the condition text and adds a matching parameter to
            // mLstParameter for each value it binds.
            Sql.SqlClauseBuilder.AppendWhere(mTxtSql, aWhere, mLstParameter);
            // Grouping is added before sorting, so the text reads GROUP BY ... ORDER BY. Any
            // change in these helpers must keep the statement valid for SQLite.
            Sql.SqlClauseBuilder.AppendGroupBy(mTxtSql, aGroups);
            Sql.SqlClauseBuilder.AppendOrderBy(mTxtSql, aSorts);
            mTxtSql.Append(";");

            DbCommand mRtnComm = new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = mTxtSql.ToString() };

            // The parameters are added only after the helpers have finished, so the list holds
            // every value the condition text refers to.
            mRtnComm.Parameters.AddRange(mLstParameter.ToArray());

            return mRtnComm;
        }
        #endregion

        #region 获取 Update 命令的方法
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public global::System.Data.Common.DbCommand GetUpdateCommand(global::System.Data.Common.DbConnection aConn, global::System.Collections.Generic.List<global::Editor.Domain.SQL.Model.SqlWhere> aWhere, params global::System.String[] aColumns)
        {
            //如果没有指定列名，直接返回
            if (aColumns == null || aColumns.Length == 0)
            {
                // With no columns there is nothing to set, so the returned command holds only ";".
                // It is still tied to the connection, so a caller can run it without first
                // checking the column list.
                return new global::System.Data.SQLite.SQLiteCommand() { Connection = (global::System.Data.SQLite.SQLiteConnection)aConn, CommandText = ";" };
            }
            //否则，构建 SQL 命令
            global::System.Text.StringBuilder mTxtSql = new global::System.Text.StringBuilder();
            global::System.Collections.Generic.List<global::System.Data.SQLite.SQLiteParameter> mLstParameter = new global::System.Collections.Generic.List<global::System.Data.SQLite.SQLiteParameter>();
            mTxtSql.Append("Update " + global::Editor.Domain.EditorDB.JW_SeniorIndustryAdvancedStyle.TableName + " Set ");
            foreach (string column in aColumns)
            {
                // For example, columns {"ShowStyle","KJQJ"} give
                // "ShowStyle=@ShowStyle,KJQJ=@KJQJ," before the trailing comma is removed.
                mTxtSql.Append(column + "=@" + column + ",");
            }
            mTxtSql.Remove(mTxtSql.Length - 1, 1);
            // The condition text is appended straight after the last assignment, so the helper's
            // output must begin with its own separator and keyword.
            Sql.SqlClauseBuilder.AppendWhere(mTxtSql, aWhere, mLstParameter);
            mTxtSql.Append(";");
            global::System.Data.Common.DbCommand mRtnComm = new global::System.Data.SQLite.SQLiteCommand() { Connection = (global::System.Data.SQLite.SQLiteConnection)aConn, CommandText = mTxtSql.ToString() };
            mRtnComm.Parameters.AddRange(mLstParameter.ToArray());
            return mRtnComm;
        }
        #endregion

        #region 获取 Update 命令的方法
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public global::System.Data.Common.DbCommand GetUpdateCommand(global::System.Data.Common.DbConnection aConn, global::System.Int64 aUuid, params global::System.String[] aColumns)
        {
            //如果没有指定列名，直接返回
            if (aColumns == null || aColumns.Length == 0)
            {
                return new global::System.Data.SQLite.SQLiteCommand() { Connection = (global::System.Data.SQLite.SQLiteConnection)aConn, CommandText = ";" };
            }
            //否则，构建 SQL 命令
            global::System.Text.StringBuilder mTxtSql = new global::System.Text.StringBuilder();
            global::System.Collections.Generic.List<global::System.Data.SQLite.SQLiteParameter> mLstParameter = new global::System.Collections.Generic.List<global::System.Data.SQLite.SQLiteParameter>();
            mTxtSql.Append("Update " + global::Editor.Domain.EditorDB.JW_SeniorIndustryAdvancedStyle.TableName + " Set ");
            foreach (string column in aColumns)
            {
                mTxtSql.Append(column + "=@" + column + ",");
            }
            mTxtSql.Remove(mTxtSql.Length - 1, 1);
            // The fixed filter limits the update to rows whose uuid equals aUuid.
            mTxtSql.Append(" Where uuid=@uuid");
            mTxtSql.Append(";");

            // Only the uuid value is bound here; the caller still has to add a value for each
            // updated column.
            mLstParameter.Add(new global::System.Data.SQLite.SQLiteParameter() { ParameterName = "uuid", Value = aUuid });

            global::System.Data.Common.DbCommand mRtnComm = new global::System.Data.SQLite.SQLiteCommand() { Connection = (global::System.Data.SQLite.SQLiteConnection)aConn, CommandText = mTxtSql.ToString() };
            mRtnComm.Parameters.AddRange(mLstParameter.ToArray());
            return mRtnComm;
        }
        #endregion
    }
}
