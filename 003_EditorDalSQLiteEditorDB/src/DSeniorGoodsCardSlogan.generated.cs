/*
 * Builds ready-to-run SQLite commands against the single table named by
 * JW_SeniorGoodsCardSlogan.TableName: a SELECT, UPDATEs of chosen columns, and restores that reset
 * a fixed set of row-state columns. Each restore and update has two forms, one filtered by a list
 * of SqlWhere conditions and one aimed at one row by its uuid key. Every method writes SQL text
 * into a StringBuilder, trims the trailing comma from its column list, and adds a WHERE clause
 * either through Sql.SqlClauseBuilder or as a fixed "uuid = @UUID". It then copies the collected
 * parameters into a new SQLiteCommand bound to the given connection. Nothing is executed here; the
 * caller runs the returned command.
 */
using System;
using System.Data.Common;
using System.Data.SQLite;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.CompilerServices;
using Editor.DalInterface.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.Domain.EditorDB;
using Editor.DalSQLite.Basic;
using Pro.Common;
//  恢复  缩小范围的警告
#pragma warning restore 1591

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    ///     数据提供类
    /// </summary>
    public partial class DSeniorGoodsCardSlogan
    {
        #region 获取数据库数据


#pragma warning restore 1591
        /// <summary>
        /// Every public method in this class carries NoInlining, so each stays its own stack frame
        /// rather than being merged into its caller by the JIT.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // sB collects the statement text and pList the values it refers to; both go into the
            // command only at the end.
            StringBuilder sB = new StringBuilder();
            List<SQLiteParameter> pList = new List<SQLiteParameter>();
            sB.Append("SELECT ");
            //  添加需要获取的列名
            if (aColumns == null || aColumns.Length == 0)
            {
                // With no columns requested the query selects every column of the table, qualified
                // by the table name, for example "SELECT T.* ".
                sB.Append(JW_SeniorGoodsCardSlogan.TableName + ".* ");
            }
            else
            {
                foreach (var temCol in aColumns)
                {
                    // A column without a table name is written bare; otherwise it is qualified.
                    // For columns (no table, "a") and ("T", "b") the list becomes "a,T.b," before
                    // trimming.
                    if (string.IsNullOrEmpty(temCol.TableName))
                    {
                        sB.Append(temCol.ColumnName + ",");
                    }
                    else
                    {
                        sB.Append(temCol.TableName + "." + temCol.ColumnName + ",");
                    }
                }
                // Drops the comma left after the last column. This is only reached when aColumns
                // has at least one entry, so a character is always there to remove.
                sB.Remove(sB.Length - 1, 1);
            }
            sB.Append(" FROM " + JW_SeniorGoodsCardSlogan.TableName + " ");
            // pList is handed over so the filter values that belong to the WHERE clause end up in
            // the same list that becomes the command's parameters. The clauses are added as WHERE,
            // then GROUP BY, then ORDER BY, which is the order SQL requires.
            Sql.SqlClauseBuilder.AppendWhere(sB, aWhere, pList);
            Sql.SqlClauseBuilder.AppendGroupBy(sB, aGroups);
            Sql.SqlClauseBuilder.AppendOrderBy(sB, aSorts);
            // The terminator is added after every clause, so nothing may be appended to sB past
            // this point.
            sB.Append(";");
            // The command is typed as DbCommand but is always a SQLiteCommand; the connection is
            // assigned without a cast here.
            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = sB.ToString();
            // Parameters are copied last, once AppendWhere has had its chance to fill pList.
            cmd.Parameters.AddRange(pList.ToArray());
            return cmd;
        }

        /// <summary>
        ///     返回修改数据的命令对象
        /// </summary>
        /// <param name="aColumns">需要修改的列名</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {
            // With no columns there is nothing to SET, and "UPDATE t SET" with an empty list is
            // not valid SQL, so a command holding only ";" is returned. On this path aConn is cast
            // to SQLiteConnection, so it must be one.
            if (aColumns == null || aColumns.Length == 0)
            {
                //  返回一个空的执行语句
                return new SQLiteCommand()
                {
                    Connection = (SQLiteConnection)aConn,
                    CommandText = ";"
                };
            }

            StringBuilder sql = new StringBuilder();
            List<SQLiteParameter> pList = new List<SQLiteParameter>();
            sql.Append("UPDATE " + JW_SeniorGoodsCardSlogan.TableName + " SET ");
            foreach (var temCol in aColumns)
            {
                // Each column is bound to a parameter of the same name, so {"x","y"} gives "SET
                // x=@x,y=@y,". Column names go into the SQL text exactly as given.
                sql.Append(temCol + "=@" + temCol + ",");
            }
            // Removes the comma after the last assignment, which the empty check above guarantees
            // exists.
            sql.Remove(sql.Length - 1, 1);
            // pList holds only filter parameters. Values for the @column placeholders are not
            // added here; they must be put on the returned command before it runs.
            Sql.SqlClauseBuilder.AppendWhere(sql, aWhere, pList);
            sql.Append(";");
            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = sql.ToString();
            cmd.Parameters.AddRange(pList.ToArray());
            return cmd;
        }

        /// <summary>
        ///     返回修改数据的命令对象(基于主键)
        /// </summary>
        /// <param name="aUuid">主键</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, Int64 aUuid, params string[] aColumns)
        {
            // Same empty-column shortcut and SQLiteConnection cast as the filtered overload.
            if (aColumns == null || aColumns.Length == 0)
            {
                //  返回一个空的执行语句
                return new SQLiteCommand()
                {
                    Connection = (SQLiteConnection)aConn,
                    CommandText = ";"
                };
            }

            StringBuilder sql = new StringBuilder();
            List<SQLiteParameter> pList = new List<SQLiteParameter>();
            sql.Append("UPDATE " + JW_SeniorGoodsCardSlogan.TableName + " SET ");
            foreach (var temCol in aColumns)
            {
                sql.Append(temCol + "=@" + temCol + ",");
            }
            // Trims the final comma so the fixed key clause follows directly, for example "UPDATE
            // t SET x=@x WHERE uuid = @UUID;".
            sql.Remove(sql.Length - 1, 1);
            // Targets a single row by its primary key. This overload needs no filter parameters,
            // so the key (named UUID, as the callers set it) is the only entry in pList.
            sql.Append(" WHERE uuid = @UUID;");
            // Only the key is bound here; the caller supplies values for the SET placeholders, as
            // in the filtered overload.
            pList.Add(new SQLiteParameter()
            {
                ParameterName = "UUID",
                Value = aUuid,
            });
            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = sql.ToString();
            cmd.Parameters.AddRange(pList.ToArray());
            return cmd;
        }

        /// <summary>
        ///     返回还原（清除删除标识）数据的命令对象
        /// </summary>
        /// <param name="aWhere">数据筛选条件</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            // Restoring writes the same fixed list of nineteen row-state columns whatever the
            // filter, each as "name=@name".
            StringBuilder sql = new StringBuilder();
            List<SQLiteParameter> pList = new List<SQLiteParameter>();
            sql.Append("UPDATE " + JW_SeniorGoodsCardSlogan.TableName + " SET ");
            sql.Append("bRowInvalid" + "=@" + "bRowInvalid" + ",");
            sql.Append("tRowDeleted" + "=@" + "tRowDeleted" + ",");
            sql.Append("sRowInvalidRemarks" + "=@" + "sRowInvalidRemarks" + ",");
            // Though split across three appends, this yields "tRowDataUpdated=@tRowDataUpdated,"
            // like the other entries.
            sql.Append("tRowDataUpdated" + "=@");
            sql.Append("tRowDataUpdated");
            sql.Append(",");
            sql.Append("bDeptRowInvalid");
            sql.Append("=");
            sql.Append("@bDeptRowInvalid");
            sql.Append(",");
            sql.Append("tDeptRowDeleted");
            sql.Append("=");
            sql.Append("@tDeptRowDeleted");
            sql.Append(",");
            sql.Append("sDeptInvalidRemarks");
            sql.Append("=");
            sql.Append("@sDeptInvalidRemarks");
            sql.Append(",");
            sql.Append("tDeptLastEdit");
            sql.Append("=");
            sql.Append("@tDeptLastEdit");
            sql.Append(",");
            sql.Append("bVendorRowInvalid");
            sql.Append("=");
            sql.Append("@bVendorRowInvalid");
            sql.Append(",");
            sql.Append("tVendorRowDeleted");
            sql.Append("=");
            sql.Append("@tVendorRowDeleted");
            sql.Append(",");
            sql.Append("dVendorRowDeletedDate");
            sql.Append("=");
            sql.Append("@dVendorRowDeletedDate");
            sql.Append(",");
            sql.Append("sVendorInvalidRemarks");
            sql.Append("=");
            sql.Append("@sVendorInvalidRemarks");
            sql.Append(",");
            sql.Append("tVendorLastEdit");
            sql.Append("=");
            sql.Append("@tVendorLastEdit");
            sql.Append(",");
            sql.Append("iServerState");
            sql.Append("=");
            sql.Append("@iServerState");
            sql.Append(",");
            sql.Append("dLastSynchronous");
            sql.Append("=");
            sql.Append("@dLastSynchronous");
            sql.Append(",");
            sql.Append("sLogRecord");
            sql.Append("=");
            sql.Append("@sLogRecord");
            sql.Append(",");
            sql.Append("iWinFormStyle");
            sql.Append("=");
            sql.Append("@iWinFormStyle");
            sql.Append(",");
            sql.Append("tLastEdit");
            sql.Append("=");
            sql.Append("@tLastEdit");
            sql.Append(",");
            sql.Append("tLastVisit");
            sql.Append("=");
            sql.Append("@tLastVisit");
            sql.Append(",");

            // Removes the comma after "@tLastVisit", the last assignment in the list.
            sql.Remove(sql.Length - 1, 1);
            // The filter is appended before the restore values, so any filter parameters come
            // first in pList.
            Sql.SqlClauseBuilder.AppendWhere(sql, aWhere, pList);
            sql.Append(";");
            // Values are added here for four of the placeholders: both invalid flags set to 0,
            // tRowDeleted, and tLastEdit set to the current time from MyTools.CurrentDateTime.
            pList.Add(new SQLiteParameter()
            {
                ParameterName = "@bRowInvalid",
                Value = 0
            });
            pList.Add(new SQLiteParameter()
            {
                ParameterName = "@bDeptRowInvalid",
                Value = 0
            });
            pList.Add(new SQLiteParameter()
            {
                ParameterName = "@tRowDeleted",
                Value = string.Empty
            });
            // The timestamp is taken when the command is built, not when it runs, so a command
            // built early and executed later records the earlier time.
            pList.Add(new SQLiteParameter()
            {
                ParameterName = "@tLastEdit",
                Value = MyTools.CurrentDateTime()
            });
            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = sql.ToString();
            cmd.Parameters.AddRange(pList.ToArray());
            return cmd;
        }

        /// <summary>
        ///     返回还原（清除删除标识）数据的命令对象(基于主键)
        /// </summary>
        /// <param name="aUuid">主键</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, Int64 aUuid)
        {
            // Builds the same SET list as the filtered restore. The two methods must be kept
            // identical if a column is added or removed.
            StringBuilder sql = new StringBuilder();
            List<SQLiteParameter> pList = new List<SQLiteParameter>();
            sql.Append("UPDATE " + JW_SeniorGoodsCardSlogan.TableName + " SET ");
            sql.Append("bRowInvalid" + "=@" + "bRowInvalid" + ",");
            sql.Append("tRowDeleted" + "=@" + "tRowDeleted" + ",");
            sql.Append("sRowInvalidRemarks" + "=@" + "sRowInvalidRemarks" + ",");
            sql.Append("tRowDataUpdated" + "=@");
            sql.Append("tRowDataUpdated");
            sql.Append(",");
            sql.Append("bDeptRowInvalid");
            sql.Append("=");
            sql.Append("@bDeptRowInvalid");
            sql.Append(",");
            sql.Append("tDeptRowDeleted");
            sql.Append("=");
            sql.Append("@tDeptRowDeleted");
            sql.Append(",");
            sql.Append("sDeptInvalidRemarks");
            sql.Append("=");
            sql.Append("@sDeptInvalidRemarks");
            sql.Append(",");
            sql.Append("tDeptLastEdit");
            sql.Append("=");
            sql.Append("@tDeptLastEdit");
            sql.Append(",");
            sql.Append("bVendorRowInvalid");
            sql.Append("=");
            sql.Append("@bVendorRowInvalid");
            sql.Append(",");
            sql.Append("tVendorRowDeleted");
            sql.Append("=");
            sql.Append("@tVendorRowDeleted");
            sql.Append(",");
            sql.Append("dVendorRowDeletedDate");
            sql.Append("=");
            sql.Append("@dVendorRowDeletedDate");
            sql.Append(",");
            sql.Append("sVendorInvalidRemarks");
            sql.Append("=");
            sql.Append("@sVendorInvalidRemarks");
            sql.Append(",");
            sql.Append("tVendorLastEdit");
            sql.Append("=");
            sql.Append("@tVendorLastEdit");
            sql.Append(",");
            sql.Append("iServerState");
            sql.Append("=");
            sql.Append("@iServerState");
            sql.Append(",");
            sql.Append("dLastSynchronous");
            sql.Append("=");
            sql.Append("@dLastSynchronous");
            sql.Append(",");
            sql.Append("sLogRecord");
            sql.Append("=");
            sql.Append("@sLogRecord");
            sql.Append(",");
            sql.Append("iWinFormStyle");
            sql.Append("=");
            sql.Append("@iWinFormStyle");
            sql.Append(",");
            sql.Append("tLastEdit");
            sql.Append("=");
            sql.Append("@tLastEdit");
            sql.Append(",");
            sql.Append("tLastVisit");
            sql.Append("=");
            sql.Append("@tLastVisit");
            sql.Append(",");

            // The comma after the last assignment is trimmed before the fixed key clause, so the
            // statement ends "...tLastVisit=@tLastVisit WHERE uuid = @UUID;".
            sql.Remove(sql.Length - 1, 1);
            // Unlike the filtered form, no clause builder is used, so pList holds only the restore
            // values and the key.
            sql.Append(" WHERE uuid = @UUID;");
            pList.Add(new SQLiteParameter()
            {
                ParameterName = "@bRowInvalid",
                Value = 0
            });
            pList.Add(new SQLiteParameter()
            {
                ParameterName = "@bDeptRowInvalid",
                Value = 0
            });
            pList.Add(new SQLiteParameter()
            {
                ParameterName = "@tRowDeleted",
                Value = string.Empty
            });
            pList.Add(new SQLiteParameter()
            {
                ParameterName = "@tLastEdit",
                Value = MyTools.CurrentDateTime()
            });
            // The key (named UUID, as the callers set it) is added last. The order does not matter because parameters are matched by
            // name.
            pList.Add(new SQLiteParameter()
            {
                ParameterName = "UUID",
                Value = aUuid,
            });
            // The returned command holds the four restore values and the key, matched to the SQL
            // text by name.
            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = sql.ToString();
            cmd.Parameters.AddRange(pList.ToArray());
            return cmd;
        }
#pragma warning restore 1591

        #endregion
    }
}
