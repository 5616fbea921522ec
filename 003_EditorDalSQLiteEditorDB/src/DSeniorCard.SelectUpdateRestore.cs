/*
 * Builds unexecuted SQLite commands for the JW_SeniorCard table. It makes a SELECT with an
 * optional column list plus WHERE, GROUP BY and ORDER BY, and UPDATE commands that set named
 * columns, filtered either by SqlWhere conditions or by Uuid. It also makes "restore" UPDATEs that
 * null the key and lock columns, reset EditState to 0, empty SourceData and stamp WriteDate. Each
 * method writes SQL text into a StringBuilder and lets the shared Sql.SqlClauseBuilder helpers
 * append clauses and their parameters. The result is bound to the given connection and returned
 * for the caller to execute.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Text;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Pro.Common;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DSeniorCard : Editor.DalSQLite.Basic.DBasic, ISeniorCard, IBasic
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            var sb = new System.Text.StringBuilder();
            List<SQLiteParameter> sqlParameters = new List<SQLiteParameter>();

            sb.Append("SELECT ");
            // With a null or empty column array, every column is selected, qualified by the table
            // name, as "SELECT <table>.* ".
            if (aColumns == null || aColumns.Length == 0)
            {
                sb.Append(JW_SeniorCard.TableName + ".* ");
            }
            else
            {
                // Each column is written with a trailing comma and prefixed with its table only
                // when TableName is non-empty, e.g. (TableName "A", ColumnName "X") then
                // (TableName "", ColumnName "B") gives "A.X,B,".
                foreach (var r in aColumns)
                {
                    if (string.IsNullOrEmpty(r.TableName))
                    {
                        sb.Append(r.ColumnName + ",");
                    }
                    else
                    {
                        sb.Append(r.TableName + "." + r.ColumnName + ",");
                    }
                }
                // Drops the last comma, so the example becomes "A.X,B"; the non-empty check above
                // guarantees there is a comma to remove.
                sb.Remove(sb.Length - 1, 1);
            }

            sb.Append(" FROM " + JW_SeniorCard.TableName + " ");

            // AppendWhere writes the filter text and adds its parameters to sqlParameters, which
            // are only attached to the command at the end.
            Sql.SqlClauseBuilder.AppendWhere(sb, aWhere, sqlParameters);
            // Group is appended before sort, so when both are given the text reads GROUP BY before
            // ORDER BY.
            Sql.SqlClauseBuilder.AppendGroupBy(sb, aGroups);
            Sql.SqlClauseBuilder.AppendOrderBy(sb, aSorts);

            sb.Append(";");

            // The command is neither opened nor executed here; running it is left to the caller.
            DbCommand r1 = new SQLiteCommand();
            r1.Connection = aConn;
            r1.CommandText = sb.ToString();
            r1.Parameters.AddRange(sqlParameters.ToArray());
            return r1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {
            // With no columns there is nothing to SET, so a command whose text is just ";" is
            // returned; this path casts aConn to SQLiteConnection, which throws for any other
            // connection type.
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = ";" };
            }
            var sb = new System.Text.StringBuilder();
            List<SQLiteParameter> sqlParameters = new List<SQLiteParameter>();

            sb.Append("UPDATE " + JW_SeniorCard.TableName + " SET ");

            // Each name is used as both the column and the parameter name, e.g. columns Name and
            // Age give "Name=@Name,Age=@Age".
            foreach (var r in aColumns)
            {
                sb.Append(r + "=@" + r + ",");
            }
            sb.Remove(sb.Length - 1, 1);

            // Only the WHERE parameters are added, so the caller must add a value for every
            // @column placeholder before executing.
            Sql.SqlClauseBuilder.AppendWhere(sb, aWhere, sqlParameters);

            sb.Append(";");

            DbCommand r1 = new SQLiteCommand();
            r1.Connection = aConn;
            r1.CommandText = sb.ToString();
            r1.Parameters.AddRange(sqlParameters.ToArray());
            return r1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns)
        {
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = ";" };
            }
            var sb = new System.Text.StringBuilder();
            List<SQLiteParameter> sqlParameters = new List<SQLiteParameter>();

            sb.Append("UPDATE " + JW_SeniorCard.TableName + " SET ");

            foreach (var r in aColumns)
            {
                sb.Append(r + "=@" + r + ",");
            }
            sb.Remove(sb.Length - 1, 1);

            // The row is selected by Uuid alone; the Uuid parameter is the only one added, so the
            // @column values again come from the caller.
            sb.Append(" WHERE Uuid=@Uuid");

            sb.Append(";");

            sqlParameters.Add(new SQLiteParameter { ParameterName = "Uuid", Value = aUuid });

            DbCommand r1 = new SQLiteCommand();
            r1.Connection = aConn;
            r1.CommandText = sb.ToString();
            r1.Parameters.AddRange(sqlParameters.ToArray());
            return r1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            var sb = new System.Text.StringBuilder();
            List<SQLiteParameter> sqlParameters = new List<SQLiteParameter>();

            // Restore resets the matched rows: KeyID, ParentKeyID and the three lock columns
            // become NULL, while EditState, WriteDate and SourceData get parameter values below.
            sb.Append("UPDATE " + JW_SeniorCard.TableName + " SET ");
            sb.Append("KeyID=NULL,");			/* 键 */
            sb.Append("ParentKeyID=NULL,");			/* 父键 */
            sb.Append("EditState=@EditState,");			/* 编辑状态【0=无变化】【1=已修改】【2=已添加】 */
            sb.Append("WriteDate=@WriteDate,");			/* 服务器写入时间 */
            sb.Append("LockKey=NULL,");			/* 【服务器内部使用】修改锁定KEY */
            sb.Append("LockInfo=NULL,");			/* 【服务器内部使用】锁定描述信息 */
            sb.Append("LockDate=NULL,");			/* 【服务器内部使用】锁定时间 */
            sb.Append("SourceData=@SourceData,");			/* 原始数据 */
            // Removes the comma left after SourceData so the WHERE clause follows a valid SET
            // list.
            sb.Remove(sb.Length - 1, 1);

            Sql.SqlClauseBuilder.AppendWhere(sb, aWhere, sqlParameters);

            sb.Append(";");

            // Parameters are bound by name, so adding them after the WHERE parameters does not
            // affect matching; EditState 0 means unchanged per the column comment.
            sqlParameters.Add(new SQLiteParameter { ParameterName = "EditState", Value = 0 });			/* 编辑状态【0=无变化】【1=已修改】【2=已添加】 */
            sqlParameters.Add(new SQLiteParameter { ParameterName = "SourceData", Value = string.Empty });			/* 原始数据 */
            // WriteDate is read once when the command is built, so re-executing the same command
            // reuses that timestamp.
            sqlParameters.Add(new SQLiteParameter { ParameterName = "WriteDate", Value = MyTools.CurrentDateTime() });			/* 服务器写入时间 */
            DbCommand r1 = new SQLiteCommand();
            r1.Connection = aConn;
            r1.CommandText = sb.ToString();
            r1.Parameters.AddRange(sqlParameters.ToArray());
            return r1;
        }

        /// <summary>
        /// Same reset as the conditional restore, but restricted to the single row with the given
        /// Uuid.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, long aUuid)
        {
            var sb = new System.Text.StringBuilder();
            List<SQLiteParameter> sqlParameters = new List<SQLiteParameter>();

            sb.Append("UPDATE " + JW_SeniorCard.TableName + " SET ");
            sb.Append("KeyID=NULL,");			/* 键 */
            sb.Append("ParentKeyID=NULL,");			/* 父键 */
            sb.Append("EditState=@EditState,");			/* 编辑状态【0=无变化】【1=已修改】【2=已添加】 */
            sb.Append("WriteDate=@WriteDate,");			/* 服务器写入时间 */
            sb.Append("LockKey=NULL,");			/* 【服务器内部使用】修改锁定KEY */
            sb.Append("LockInfo=NULL,");			/* 【服务器内部使用】锁定描述信息 */
            sb.Append("LockDate=NULL,");			/* 【服务器内部使用】锁定时间 */
            sb.Append("SourceData=@SourceData,");			/* 原始数据 */
            sb.Remove(sb.Length - 1, 1);

            sb.Append(" WHERE Uuid=@Uuid");

            sb.Append(";");

            sqlParameters.Add(new SQLiteParameter { ParameterName = "EditState", Value = 0 });			/* 编辑状态【0=无变化】【1=已修改】【2=已添加】 */
            sqlParameters.Add(new SQLiteParameter { ParameterName = "SourceData", Value = string.Empty });			/* 原始数据 */
            sqlParameters.Add(new SQLiteParameter { ParameterName = "WriteDate", Value = MyTools.CurrentDateTime() });			/* 服务器写入时间 */
            // Uuid is added last; all four placeholders in the text are filled here, so this
            // command needs no caller parameters.
            sqlParameters.Add(new SQLiteParameter { ParameterName = "Uuid", Value = aUuid });

            DbCommand r1 = new SQLiteCommand();
            r1.Connection = aConn;
            r1.CommandText = sb.ToString();
            r1.Parameters.AddRange(sqlParameters.ToArray());
            return r1;
        }
    }
}
