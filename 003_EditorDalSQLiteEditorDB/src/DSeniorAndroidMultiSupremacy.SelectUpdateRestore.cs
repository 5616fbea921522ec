/*
 * Builds SQLite select, update and restore commands for the table named by
 * JW_SeniorAndroidMultiSupremacy.TableName. Each method assembles SQL text in a StringBuilder,
 * collects parameters in a list, and returns an unexecuted SQLiteCommand bound to the given
 * connection. Overloads that take a where list hand the WHERE, GROUP BY and ORDER BY text and
 * their parameters to Sql.SqlClauseBuilder. The UUID overloads write a fixed WHERE on the UUID
 * column instead. The restore commands map stored flag codes 3 and 4 back to 0 and 1, strip
 * '_delete_' markers, and add or strip an '_inuse_' marker on mMAC based on the recomputed flags.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Text;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorDB;
using Editor.Domain.EditorDB.TableColumn;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// 数据层访问接口
    /// </summary>
    public partial class DSeniorAndroidMultiSupremacy : DBasic, ISeniorAndroidMultiSupremacy
    {
        #region SQL指令
        /// <summary>
        /// 获取查询命令
        /// </summary>
        /// <param name="aConn">连接</param>
        /// <param name="aWhere">条件</param>
        /// <param name="aSorts">排序</param>
        /// <param name="aGroups">分组</param>
        /// <param name="aColumns">列名</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // lSb accumulates the statement text, and lParamList collects the parameters that
            // AppendWhere creates, so both end up on the same command.
            StringBuilder lSb = new StringBuilder();
            List<SQLiteParameter> lParamList = new List<SQLiteParameter>();

            lSb.Append("SELECT ");

            // With no columns requested, every column of the table is selected through TableName.*
            // .
            if (aColumns == null || aColumns.Length == 0)
            {
                lSb.Append(JW_SeniorAndroidMultiSupremacy.TableName + ".* ");
            }
            else
            {
                // Each column is written as Table.Column when it carries a table name and as a
                // bare name otherwise, followed by a comma; for example (a, x) and (null, y) give
                // "a.x,y,".
                foreach (var lColumn in aColumns)
                {
                    if (string.IsNullOrEmpty(lColumn.TableName))
                    {
                        lSb.Append(lColumn.ColumnName + ",");
                    }
                    else
                    {
                        lSb.Append(lColumn.TableName +"." + lColumn.ColumnName + ",");
                    }
                }
                // Drops the trailing comma left by the loop; the column array is non-empty here,
                // so at least one comma exists.
                lSb.Remove(lSb.Length - 1, 1);
            }

            lSb.Append(" FROM " + JW_SeniorAndroidMultiSupremacy.TableName + " ");

            // WHERE must come before GROUP BY, and GROUP BY before ORDER BY, so these calls run in
            // this order after FROM.
            Sql.SqlClauseBuilder.AppendWhere(lSb, aWhere, lParamList);
            Sql.SqlClauseBuilder.AppendGroupBy(lSb, aGroups);
            Sql.SqlClauseBuilder.AppendOrderBy(lSb, aSorts);

            lSb.Append(";");
            // The command is returned without being executed; running and disposing it is left to
            // the caller.
            DbCommand lCmd = new SQLiteCommand();
            lCmd.Connection = aConn;
            lCmd.CommandText = lSb.ToString();
            lCmd.Parameters.AddRange(lParamList.ToArray());
            return lCmd;

        }

        /// <summary>
        /// 获取更新语句
        /// </summary>
        /// <param name="aConn">连接</param>
        /// <param name="aWhere">条件</param>
        /// <param name="aColumns">列名</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {
            // With no columns there is nothing to SET, so a command whose whole text is ";" is
            // returned instead. The cast requires aConn to be a SQLiteConnection, otherwise it
            // throws InvalidCastException.
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = ";", };
            }

            StringBuilder lSb = new StringBuilder();
            List<SQLiteParameter> lParamList = new List<SQLiteParameter>();

            lSb.Append("UPDATE " + JW_SeniorAndroidMultiSupremacy.TableName + " SET ");
            foreach (string lStr in aColumns)
            {
                // Each column is assigned from a parameter of the same name, so "mName" gives
                // "mName = @mName,". Only WHERE parameters are added below, so the caller must add
                // the @column values to the returned command before running it.
                lSb.Append(lStr + " = @" + lStr + ",");
            }
            // Removes the final comma so the SET list ends cleanly before the WHERE text.
            lSb.Remove(lSb.Length - 1, 1);

            Sql.SqlClauseBuilder.AppendWhere(lSb, aWhere, lParamList);

            lSb.Append(";");
            DbCommand lCmd = new SQLiteCommand();
            lCmd.Connection = aConn;
            lCmd.CommandText = lSb.ToString();
            lCmd.Parameters.AddRange(lParamList.ToArray());
            return lCmd;

        }

        /// <summary>
        /// 获取更新语句
        /// </summary>
        /// <param name="aConn">连接</param>
        /// <param name="aUuid">Uuid</param>
        /// <param name="aColumns">列名</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns)
        {
            // Returns the same ";" command as the where overload when there are no columns, with
            // the same SQLiteConnection cast requirement.
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = ";", };
            }

            StringBuilder lSb = new StringBuilder();
            List<SQLiteParameter> lParamList = new List<SQLiteParameter>();

            lSb.Append("UPDATE " + JW_SeniorAndroidMultiSupremacy.TableName + " SET ");
            foreach (string lStr in aColumns)
            {
                lSb.Append(lStr + " = @" + lStr + ",");
            }
            lSb.Remove(lSb.Length - 1, 1);

            // Limits the update to the row or rows whose UUID column equals aUuid.
            lSb.Append(" WHERE " + CSeniorAndroidMultiSupremacy.UUID + " = @" + CSeniorAndroidMultiSupremacy.UUID +" ");

            lSb.Append(";");

            // The UUID value is the only parameter this method adds; the SET values still come
            // from the caller.
            lParamList.Add(new SQLiteParameter(CSeniorAndroidMultiSupremacy.UUID, aUuid));


            DbCommand lCmd = new SQLiteCommand();
            lCmd.Connection = aConn;
            lCmd.CommandText = lSb.ToString();
            lCmd.Parameters.AddRange(lParamList.ToArray());
            return lCmd;

        }

        /// <summary>
        /// 获取恢复命令
        /// </summary>
        /// <param name="aConn">连接</param>
        /// <param name="aWhere">条件</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            StringBuilder lSb = new StringBuilder();
            List<SQLiteParameter> lParamList = new List<SQLiteParameter>();

            // Only the flag, name, order, MAC and timestamp columns listed below are rewritten;
            // the rows affected are chosen by aWhere.
            lSb.Append("UPDATE " + JW_SeniorAndroidMultiSupremacy.TableName + " SET ");

            // SQLite evaluates every right-hand expression against the row as it was before the
            // update, so each CASE here reads old values. Code 3 becomes 0, code 4 becomes 1, and
            // any other value becomes 0.
            lSb.Append(
                " mAllowCalculate = CASE mAllowCalculate WHEN 3 THEN 0   WHEN 4 THEN 1    ELSE 0 END, ");
            lSb.Append(
                " mIsEnable       = CASE mIsEnable WHEN 3 THEN 0   WHEN 4 THEN 1    ELSE 0 END, ");
          // For mIsDisable, 3 becomes 0 and 4 becomes 1. For 2 it follows the old mAllowCalculate,
          // mapping 3 to 0, 4 to 1 and anything else to 3. For any other value it follows the old
          // mAllowCalculate, mapping 3 to 0, 4 to 1 and anything else to 0. For example,
          // mIsDisable 2 with mAllowCalculate 5 gives 3.
          lSb.Append(
          " mIsDisable      = CASE mIsDisable    WHEN 3 THEN 0   WHEN 4 THEN 1   WHEN 2 THEN CASE mAllowCalculate    WHEN 3 THEN 0    WHEN 4 THEN 1    ELSE 3 END ELSE CASE mAllowCalculate    WHEN 3 THEN 0    WHEN 4 THEN 1    ELSE 0 END END, ");
          lSb.Append(
          " mIsDelete       = CASE mIsDelete     WHEN 3 THEN 0   WHEN 4 THEN 1    ELSE 0 END, ");
          // mIsDelete is read before its own update, so only rows whose old mIsDelete was 3 lose
          // every '_delete_' in mName, mOrderId and mOrderNo; all other rows keep these values.
          lSb.Append(
          " mName           = CASE mIsDelete WHEN 3 THEN REPLACE ( mName, '_delete_', '' )         ELSE mName END, ");
          lSb.Append(
          " mOrderId        = CASE mIsDelete WHEN 3 THEN REPLACE ( mOrderId, '_delete_', '' )      ELSE mOrderId END, ");
          lSb.Append(
          " mOrderNo       = CASE mIsDelete WHEN 3 THEN REPLACE ( mOrderNo, '_delete_', '' )       ELSE mOrderNo END, ");

          // mMAC cannot see the new flag values, so it repeats the mAllowCalculate and mIsDisable
          // expressions inline. If exactly one new value is 1, '_inuse_' is removed. If both are
          // 1, mMAC is kept. Otherwise '_inuse_' is appended unless mMAC is empty. For example,
          // old mAllowCalculate 3 and mIsDisable 2 give 0 and 0, so 'abc' becomes 'abc_inuse_'.
          // Any change to the flag expressions above must be copied here.
          lSb.Append(
          " mMAC            = CASE WHEN ((CASE mAllowCalculate WHEN 3 THEN 0 WHEN 4 THEN 1 ELSE 0 END) = 1 AND (CASE mIsDisable WHEN 3 THEN 0 WHEN 4 THEN 1 WHEN 2 THEN CASE mAllowCalculate WHEN 3 THEN 0 WHEN 4 THEN 1 ELSE 3 END ELSE CASE mAllowCalculate WHEN 3 THEN 0 WHEN 4 THEN 1 ELSE 0 END END) != 1 ) THEN REPLACE ( mMAC, '_inuse_', '' )        WHEN ((CASE mAllowCalculate WHEN 3 THEN 0 WHEN 4 THEN 1 ELSE 0 END) != 1 AND (CASE mIsDisable WHEN 3 THEN 0 WHEN 4 THEN 1 WHEN 2 THEN CASE mAllowCalculate WHEN 3 THEN 0 WHEN 4 THEN 1 ELSE 3 END ELSE CASE mAllowCalculate WHEN 3 THEN 0 WHEN 4 THEN 1 ELSE 0 END END) = 1) THEN REPLACE ( mMAC, '_inuse_', '' ) WHEN ((CASE mAllowCalculate WHEN 3 THEN 0 WHEN 4 THEN 1 ELSE 0 END) = 1 AND (CASE mIsDisable WHEN 3 THEN 0 WHEN 4 THEN 1 WHEN 2 THEN CASE mAllowCalculate WHEN 3 THEN 0 WHEN 4 THEN 1 ELSE 3 END ELSE CASE mAllowCalculate WHEN 3 THEN 0 WHEN 4 THEN 1 ELSE 0 END END) = 1) THEN mMAC WHEN ((CASE mAllowCalculate WHEN 3 THEN 0 WHEN 4 THEN 1 ELSE 0 END) != 1 AND (CASE mIsDisable WHEN 3 THEN 0 WHEN 4 THEN 1 WHEN 2 THEN CASE mAllowCalculate WHEN 3 THEN 0 WHEN 4 THEN 1 ELSE 3 END ELSE CASE mAllowCalculate WHEN 3 THEN 0 WHEN 4 THEN 1 ELSE 0 END END) != 1) THEN CASE mMAC WHEN '' THEN mMAC ELSE mMAC || '_inuse_' END     ELSE CASE mMAC WHEN '' THEN mMAC ELSE mMAC || '_inuse_' END END ,");
                  lSb.Append(
                  " mLastUpdateTime = @mLastUpdateTime ");
                  // Trims the trailing space after the last assignment before the WHERE text is
                  // appended.
                  lSb.Remove(lSb.Length - 1, 1);

            // AppendWhere writes the filter and adds its parameters to the same list as the
            // timestamp below.
            Sql.SqlClauseBuilder.AppendWhere(lSb, aWhere, lParamList);

            lSb.Append(";");


            lParamList.Add(new SQLiteParameter() { ParameterName = "@temp1", Value = 0 });

            lParamList.Add(new SQLiteParameter() { ParameterName = "@temp2", Value = 0 });

            lParamList.Add(new SQLiteParameter("@temp3", string.Empty));

            // The timestamp is taken when the command is built, not when it runs, so a command
            // kept and run later records the earlier time.
            lParamList.Add(new SQLiteParameter("@mLastUpdateTime", MyTools.CurrentDateTime()));

            DbCommand lCmd = new SQLiteCommand();
            lCmd.Connection = aConn;
            lCmd.CommandText = lSb.ToString();
            lCmd.Parameters.AddRange(lParamList.ToArray());
            return lCmd;
        }

        /// <summary>
        /// Runs the same restore update as the where overload, limited to the row or rows whose
        /// UUID equals aUuid.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, long aUuid)
        {
            StringBuilder lSb = new StringBuilder();
            List<SQLiteParameter> lParamList = new List<SQLiteParameter>();

            lSb.Append("UPDATE " + JW_SeniorAndroidMultiSupremacy.TableName + " SET ");

            // These assignments repeat the where overload's mappings exactly; an edit to one
            // overload must be made to both so that restores behave the same either way.
            lSb.Append(" mAllowCalculate = CASE mAllowCalculate WHEN 3 THEN 0   WHEN 4 THEN 1    ELSE 0 END, ");
            lSb.Append(" mIsEnable       = CASE mIsEnable WHEN 3 THEN 0   WHEN 4 THEN 1    ELSE 0 END, ");
            lSb.Append(" mIsDisable      = CASE mIsDisable    WHEN 3 THEN 0   WHEN 4 THEN 1   WHEN 2 THEN CASE mAllowCalculate    WHEN 3 THEN 0    WHEN 4 THEN 1    ELSE 3 END ELSE CASE mAllowCalculate    WHEN 3 THEN 0    WHEN 4 THEN 1    ELSE 0 END END, ");
            lSb.Append(" mIsDelete       = CASE mIsDelete     WHEN 3 THEN 0   WHEN 4 THEN 1    ELSE 0 END, ");
            lSb.Append(" mName           = CASE mIsDelete WHEN 3 THEN REPLACE ( mName, '_delete_', '' )         ELSE mName END, ");
            lSb.Append(" mOrderId        = CASE mIsDelete WHEN 3 THEN REPLACE ( mOrderId, '_delete_', '' )      ELSE mOrderId END, ");
            lSb.Append(" mOrderNo       = CASE mIsDelete WHEN 3 THEN REPLACE ( mOrderNo, '_delete_', '' )       ELSE mOrderNo END, ");

            // Same inline recomputation of the new mAllowCalculate and mIsDisable as above,
            // deciding whether '_inuse_' is stripped, kept or appended.
            lSb.Append(" mMAC            = CASE WHEN ((CASE mAllowCalculate WHEN 3 THEN 0 WHEN 4 THEN 1 ELSE 0 END) = 1 AND (CASE mIsDisable WHEN 3 THEN 0 WHEN 4 THEN 1 WHEN 2 THEN CASE mAllowCalculate WHEN 3 THEN 0 WHEN 4 THEN 1 ELSE 3 END ELSE CASE mAllowCalculate WHEN 3 THEN 0 WHEN 4 THEN 1 ELSE 0 END END) != 1 ) THEN REPLACE ( mMAC, '_inuse_', '' )        WHEN ((CASE mAllowCalculate WHEN 3 THEN 0 WHEN 4 THEN 1 ELSE 0 END) != 1 AND (CASE mIsDisable WHEN 3 THEN 0 WHEN 4 THEN 1 WHEN 2 THEN CASE mAllowCalculate WHEN 3 THEN 0 WHEN 4 THEN 1 ELSE 3 END ELSE CASE mAllowCalculate WHEN 3 THEN 0 WHEN 4 THEN 1 ELSE 0 END END) = 1) THEN REPLACE ( mMAC, '_inuse_', '' ) WHEN ((CASE mAllowCalculate WHEN 3 THEN 0 WHEN 4 THEN 1 ELSE 0 END) = 1 AND (CASE mIsDisable WHEN 3 THEN 0 WHEN 4 THEN 1 WHEN 2 THEN CASE mAllowCalculate WHEN 3 THEN 0 WHEN 4 THEN 1 ELSE 3 END ELSE CASE mAllowCalculate WHEN 3 THEN 0 WHEN 4 THEN 1 ELSE 0 END END) = 1) THEN mMAC WHEN ((CASE mAllowCalculate WHEN 3 THEN 0 WHEN 4 THEN 1 ELSE 0 END) != 1 AND (CASE mIsDisable WHEN 3 THEN 0 WHEN 4 THEN 1 WHEN 2 THEN CASE mAllowCalculate WHEN 3 THEN 0 WHEN 4 THEN 1 ELSE 3 END ELSE CASE mAllowCalculate WHEN 3 THEN 0 WHEN 4 THEN 1 ELSE 0 END END) != 1) THEN CASE mMAC WHEN '' THEN mMAC ELSE mMAC || '_inuse_' END     ELSE CASE mMAC WHEN '' THEN mMAC ELSE mMAC || '_inuse_' END END ,");
            lSb.Append(" mLastUpdateTime = @mLastUpdateTime ");
            // Removes the trailing space after the last assignment.
            lSb.Remove(lSb.Length - 1, 1);

            // Binds the filter to the UUID parameter added at the end of the list.
            lSb.Append(" WHERE " + CSeniorAndroidMultiSupremacy.UUID + " = @" + CSeniorAndroidMultiSupremacy.UUID);

            lSb.Append(";");


            lParamList.Add(new SQLiteParameter() { ParameterName = "@temp1", Value = 0 });

            lParamList.Add(new SQLiteParameter() { ParameterName = "@temp2", Value = 0 });

            lParamList.Add(new SQLiteParameter("@temp3", string.Empty));

            // The time is captured here, at build time.
            lParamList.Add(new SQLiteParameter("@mLastUpdateTime", MyTools.CurrentDateTime()));

            // Supplies aUuid for the UUID placeholder in the WHERE clause.
            lParamList.Add(new SQLiteParameter(CSeniorAndroidMultiSupremacy.UUID, aUuid));

            DbCommand lCmd = new SQLiteCommand();
            lCmd.Connection = aConn;
            lCmd.CommandText = lSb.ToString();
            lCmd.Parameters.AddRange(lParamList.ToArray());
            return lCmd;
        }
        #endregion
    }


}
