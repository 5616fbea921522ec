/*
 * Builds unexecuted SQLite commands that pair an INSERT INTO the SeniorHunter table with a SELECT
 * clause, one overload filtered by a caller-supplied list of SqlWhere conditions and one by a
 * single uuid. Each overload assembles SQL text in a StringBuilder and collects SQLiteParameter
 * objects in a parallel list. It then binds both to a new SQLiteCommand on the caller's
 * connection. Running and disposing the command is left to the caller.
 */
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Text;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DSeniorHunter : DBasic, ISeniorHunter
    {
        #region GetCommand
        /// <summary>
        /// NoInlining stops the JIT from folding this method into its callers, so it keeps its own
        /// stack frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            StringBuilder sbxSql = new StringBuilder();
            List<SQLiteParameter> lstParam = new List<SQLiteParameter>();

            sbxSql.Append(" INSERT INTO [" + JW_SeniorHunter.TableName + "] (");
            sbxSql.Append("[uuid],");
            sbxSql.Append("[code],");
            sbxSql.Append("[createTime],");
            sbxSql.Append("[responseTime],");
            sbxSql.Append("[direction],");
            sbxSql.Append("[handDetails],");
            sbxSql.Append("[shaBanState],");
            sbxSql.Append("[address],");
            sbxSql.Append("[picPath],");
            sbxSql.Append("[analysisResult],");
            sbxSql.Append("[typeScreen],");
            sbxSql.Append("[typeStatistics],");
            sbxSql.Append("[isBreak],");
            sbxSql.Append("[creatUser]) ");
            sbxSql.Append(" SELECT ");
            // Drops the last character of the text so far; after " SELECT " that is the trailing
            // space, so the builder ends in "SELECT".
            sbxSql.Remove(sbxSql.Length - 1, 1);

            // The builder and the parameter list are passed together, so any SQL text and
            // parameters added from aWhere end up in the same command.
            Sql.SqlClauseBuilder.AppendWhere(sbxSql, aWhere, lstParam);

            sbxSql.Append(" WHERE uuid= @uuid ");
            // These parameters are added with fixed values whether or not the SQL text names them:
            // @uuid is 0 and @creatUser is an empty string.
            lstParam.Add(new SQLiteParameter() { ParameterName = "@uuid", Value = 0 });
            lstParam.Add(new SQLiteParameter() { ParameterName = "@isBreak", Value = 0 });
            lstParam.Add(new SQLiteParameter() { ParameterName = "@creatUser", Value = string.Empty });
            // The timestamp is taken when the command is built, not when it runs, so a command
            // built once and run later carries the earlier time.
            lstParam.Add(new SQLiteParameter() { ParameterName = "@updateTime", Value = MyTools.CurrentDateTime() });

            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = sbxSql.ToString();
            cmd.Parameters.AddRange(lstParam.ToArray());

            return cmd;
        }

        /// <summary>
        /// Same INSERT header as the list-based overload, but the row is chosen by the aUuid
        /// argument instead of a SqlWhere list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, long aUuid)
        {
            StringBuilder sbxSql = new StringBuilder();
            List<SQLiteParameter> lstParam = new List<SQLiteParameter>();

            sbxSql.Append(" INSERT INTO [" + JW_SeniorHunter.TableName + "] (");
            sbxSql.Append("[uuid],");
            sbxSql.Append("[code],");
            sbxSql.Append("[createTime],");
            sbxSql.Append("[responseTime],");
            sbxSql.Append("[direction],");
            sbxSql.Append("[handDetails],");
            sbxSql.Append("[shaBanState],");
            sbxSql.Append("[address],");
            sbxSql.Append("[picPath],");
            sbxSql.Append("[analysisResult],");
            sbxSql.Append("[typeScreen],");
            sbxSql.Append("[typeStatistics],");
            sbxSql.Append("[isBreak],");
            sbxSql.Append("[creatUser]) ");
            sbxSql.Append(" SELECT ");
            sbxSql.Remove(sbxSql.Length - 1, 1);

            // Two conditions are appended: @Uuid is bound to aUuid further down, while @uuid keeps
            // the fixed value 0.
            sbxSql.Append(" WHERE uuid=@Uuid ");
            sbxSql.Append(" WHERE uuid= @uuid ");
            lstParam.Add(new SQLiteParameter() { ParameterName = "@uuid", Value = 0 });
            lstParam.Add(new SQLiteParameter() { ParameterName = "@isBreak", Value = 0 });
            lstParam.Add(new SQLiteParameter() { ParameterName = "@creatUser", Value = string.Empty });
            lstParam.Add(new SQLiteParameter() { ParameterName = "@updateTime", Value = MyTools.CurrentDateTime() });
            // This is the only parameter that carries the caller's uuid.
            lstParam.Add(new SQLiteParameter() { ParameterName = "@Uuid", Value = aUuid });

            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = sbxSql.ToString();
            cmd.Parameters.AddRange(lstParam.ToArray());

            return cmd;
        }
        #endregion
    }
}
