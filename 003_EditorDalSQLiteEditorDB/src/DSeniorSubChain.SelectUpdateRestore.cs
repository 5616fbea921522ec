/*
 * Builds SQLite commands against the JW_SeniorSubChain table for selects, column updates and
 * restores. Each method assembles SQL text in a StringBuilder and gathers parameters in a list,
 * then copies that list onto a new SQLiteCommand bound to the caller's connection.
 * SqlClauseBuilder appends the WHERE, GROUP BY and ORDER BY clauses and adds any WHERE parameters
 * to the same list. No method opens, executes or disposes anything, so the caller owns both the
 * returned command and its connection.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Text;
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.DalSQLite.Basic;
using Pro.Common;


namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// JW_SeniorSubChain(JW_SeniorSubChain建表语句)。
    /// </summary> 
    public partial class DSeniorSubChain : DBasic, ISeniorSubChain
    {
        /// <summary>
        /// Returns a SELECT over JW_SeniorSubChain, optionally filtered, grouped and sorted, with
        /// either all columns or only the listed ones.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectCommand(DbConnection aConn
        , List<SqlWhere> aWhere
        , List<SqlSort> aSorts
        , List<SqlGroup> aGroups
        , params SqlColumn[] aColumns)
        {
            StringBuilder mSql = new StringBuilder();
            List<SQLiteParameter> mParams = new List<SQLiteParameter>();
            mSql.Append("SELECT ");
            // A null or empty column list falls back to selecting every column of the table.
            if (aColumns == null || aColumns.Length == 0)
            {
                mSql.Append(JW_SeniorSubChain.TableName + ".* ");
            }
            else
            {
                foreach (SqlColumn mColumn in aColumns)
                {
                    // A column with no table name is emitted bare; otherwise it is qualified as
                    // table.column.
                    if (string.IsNullOrEmpty(mColumn.TableName))
                    {
                        mSql.Append(mColumn.ColumnName + ",");
                    }
                    else
                    {
                        mSql.Append(mColumn.TableName + "." + mColumn.ColumnName + ",");
                    }
                }
                // Drops the trailing comma left by the loop, so columns name (no table) and type
                // (table T) give "SELECT name,T.type".
                mSql.Remove(mSql.Length - 1, 1);
            }
            mSql.Append(" FROM " + JW_SeniorSubChain.TableName + " ");
            // The clauses are appended in the order SQL requires: WHERE, then GROUP BY, then ORDER
            // BY.
            Sql.SqlClauseBuilder.AppendWhere(mSql, aWhere, mParams);
            Sql.SqlClauseBuilder.AppendGroupBy(mSql, aGroups);
            Sql.SqlClauseBuilder.AppendOrderBy(mSql, aSorts);
            mSql.Append(";");
            DbCommand mComm = new SQLiteCommand();
            mComm.Connection = aConn;
            mComm.CommandText = mSql.ToString();
            mComm.Parameters.AddRange(mParams.ToArray());
            return mComm;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn
        , List<SqlWhere> aWhere
        , params string[] aColumns)
        {
            // With no columns there is nothing to SET, so the returned command's text is just ";"
            // and it changes no rows.
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = ";" };
            }
            StringBuilder mSql = new StringBuilder();
            List<SQLiteParameter> mParams = new List<SQLiteParameter>();
            mSql.Append("UPDATE " + JW_SeniorSubChain.TableName + " SET ");
            foreach (string mColumn in aColumns)
            {
                mSql.Append(mColumn + "=@" + mColumn + ",");
            }
            // Removes the comma after the last "col=@col" pair so the SET list ends cleanly before
            // WHERE.
            mSql.Remove(mSql.Length - 1, 1);
            Sql.SqlClauseBuilder.AppendWhere(mSql, aWhere, mParams);
            mSql.Append(";");
            DbCommand mComm = new SQLiteCommand();
            mComm.Connection = aConn;
            mComm.CommandText = mSql.ToString();
            mComm.Parameters.AddRange(mParams.ToArray());
            return mComm;
        }

        /// <summary>
        /// Same as the filtered update, but it targets a single row by its uuid instead of a list
        /// of conditions.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn
        , long aUuid
        , params string[] aColumns)
        {
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = ";" };
            }
            StringBuilder mSql = new StringBuilder();
            List<SQLiteParameter> mParams = new List<SQLiteParameter>();
            mSql.Append("UPDATE " + JW_SeniorSubChain.TableName + " SET ");
            foreach (string mColumn in aColumns)
            {
                mSql.Append(mColumn + "=@" + mColumn + ",");
            }
            //update後不自動變動jmodify
            mSql.Remove(mSql.Length - 1, 1);
            // The row key is read under UUID, the name its callers set for each row.
            mSql.Append(" WHERE uuid = @UUID ");
            mSql.Append(";");
            // The name is given without "@", and it binds to the @UUID placeholder in the WHERE
            // clause.
            mParams.Add(new SQLiteParameter() { ParameterName = "UUID", Value = aUuid });
            DbCommand mComm = new SQLiteCommand();
            mComm.Connection = aConn;
            mComm.CommandText = mSql.ToString();
            mComm.Parameters.AddRange(mParams.ToArray());
            return mComm;
        }

        /// <summary>
        /// Resets the matched rows: type and matchType become 0, name becomes an empty string, and
        /// jmodify is stamped with the current time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn
        , List<SqlWhere> aWhere)
        {
            StringBuilder mSql = new StringBuilder();
            List<SQLiteParameter> mParams = new List<SQLiteParameter>();
            mSql.Append("UPDATE " + JW_SeniorSubChain.TableName + " SET ");
            mSql.Append("type = @atype, ");
            mSql.Append("matchType = @amatchType, ");
            mSql.Append("name = @aname, ");
            mSql.Append("jmodify = @ajmodify,");
            // The last SET item is written with a trailing comma and trimmed here, so the four
            // assignments end before the WHERE clause.
            mSql.Remove(mSql.Length - 1, 1);
            Sql.SqlClauseBuilder.AppendWhere(mSql, aWhere, mParams);
            mSql.Append(";");
            mParams.Add(new SQLiteParameter() { ParameterName = "atype", Value = 0});
            mParams.Add(new SQLiteParameter() { ParameterName = "amatchType", Value = 0});
            mParams.Add(new SQLiteParameter() { ParameterName = "aname", Value = string.Empty });
            // jmodify takes its value when the command is built, not when it is executed.
            mParams.Add(new SQLiteParameter() { ParameterName = "ajmodify", Value = MyTools.CurrentDateTime() });
            DbCommand mComm = new SQLiteCommand();
            mComm.Connection = aConn;
            mComm.CommandText = mSql.ToString();
            mComm.Parameters.AddRange(mParams.ToArray());
            return mComm;
        }

        
        /// <summary>
        /// Applies the same reset as the filtered restore, but to the one row whose uuid equals
        /// aUuid.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn
        , long aUuid)
        {
            StringBuilder mSql = new StringBuilder();
            List<SQLiteParameter> mParams = new List<SQLiteParameter>();
            mSql.Append("UPDATE " + JW_SeniorSubChain.TableName + " SET ");
            mSql.Append("type = @atype, ");
            mSql.Append("matchType = @amatchType, ");
            mSql.Append("name = @aname, ");
            mSql.Append("jmodify = @ajmodify,");

            mSql.Remove(mSql.Length - 1, 1);
            mSql.Append(" WHERE uuid = @mminuuid ");
            mSql.Append(";");
            mParams.Add(new SQLiteParameter() { ParameterName = "atype", Value = 0 });
            mParams.Add(new SQLiteParameter() { ParameterName = "amatchType", Value = 0 });
            mParams.Add(new SQLiteParameter() { ParameterName = "aname", Value = string.Empty });
            mParams.Add(new SQLiteParameter() { ParameterName = "ajmodify", Value = MyTools.CurrentDateTime() });

            // Binds the row key to the @mminuuid placeholder in the WHERE clause; the reset values
            // above are the same as in the filtered restore.
            mParams.Add(new SQLiteParameter() { ParameterName = "mminuuid", Value = aUuid });
            DbCommand mComm = new SQLiteCommand();
            mComm.Connection = aConn;
            mComm.CommandText = mSql.ToString();
            mComm.Parameters.AddRange(mParams.ToArray());
            return mComm;
        }
    }
}
