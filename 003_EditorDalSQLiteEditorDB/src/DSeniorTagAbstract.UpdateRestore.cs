/*
 * Builds, but does not run, parameterized SQLite UPDATE commands against the JW_SeniorTagAbstract
 * table for the DSeniorTagAbstract data-access class. Each of the four methods writes the SET list
 * into a StringBuilder, adds a WHERE part, collects SQLiteParameter objects and returns a command
 * bound to the given connection. The WHERE part comes either from caller-supplied SqlWhere
 * conditions through SqlClauseBuilder.AppendWhere or from a single uuid. The caller executes the
 * command and supplies any SET values these methods do not bind themselves.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using Editor.Domain;
using Pro.Common;
using Editor.Domain.SQL.Model;
using Editor.Domain.EditorDB;
using System.Data.Common;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DSeniorTagAbstract : DBasic, ISeniorTagAbstract
    {
        /// <summary>
        /// Updates only the named columns for rows matching aWhere; only the WHERE values are bound
        /// here, so the caller must add a parameter named after each column before executing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params String[] aColumns)
        {
            // A null or empty column list gives a command with empty text rather than an UPDATE,
            // so nothing is built for the WHERE conditions either.
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand()
                {
                    Connection = (SQLiteConnection)aConn,
                    CommandText = ""
                };
            }

            StringBuilder sb = new StringBuilder();
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();

            //语句开始
            sb.Append("UPDATE " + JW_SeniorTagAbstract.TableName + " SET ");
            foreach (String col in aColumns)
            {
                // For columns "a" and "b" the loop yields "a = @a,b = @b," so each parameter name
                // equals its column name.
                sb.Append(col + " = @" + col + ",");
            }
            // Drops the comma left after the last column, since the SET list always ends with one
            // when at least one column was given.
            sb.Remove(sb.Length - 1, 1);

            //Where
            Sql.SqlClauseBuilder.AppendWhere(sb, aWhere, parameters);

            //语句结束
            sb.Append("");

            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = sb.ToString();
            cmd.Parameters.AddRange(parameters.ToArray());

            return cmd;
        }

        /// <summary>
        /// Same SET construction as the overload above, but restricted to a single row by its uuid,
        /// which is bound here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, Int64 aUuid, params String[] aColumns)
        {
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand()
                {
                    Connection = (SQLiteConnection)aConn,
                    CommandText = ""
                };
            }

            StringBuilder sb = new StringBuilder();
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();

            //语句开始
            sb.Append("UPDATE " + JW_SeniorTagAbstract.TableName + " SET ");
            foreach (String col in aColumns)
            {
                sb.Append(col + " = @" + col + ",");
            }
            sb.Remove(sb.Length - 1, 1);

            //Where
            sb.Append(" WHERE uuid = @uuid ");
            sb.Append("");
            // The parameter name has no "@" prefix while the SQL text uses "@uuid"; they refer to
            // the same parameter.
            parameters.Add(new SQLiteParameter() { ParameterName = "uuid", Value = aUuid });

            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = sb.ToString();
            cmd.Parameters.AddRange(parameters.ToArray());

            return cmd;
        }

        /// 恢复对象
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            // Restores the matching rows by clearing bDeleted and bHistory, emptying
            // pc_sync_version and stamping sync_date with the current time.
            StringBuilder sb = new StringBuilder();
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();

            //语句开始
            sb.Append("UPDATE " + JW_SeniorTagAbstract.TableName + " SET ");
            // The fourteen columns from specmode through gift_money_max_mode get no parameters in
            // this method, so the caller must add all of them before execution.
            sb.Append(" specmode = @specmode,");
            sb.Append(" samplemode = @samplemode,");
            sb.Append(" unsafe_unusual_condition = @unsafe_unusual_condition,");
            sb.Append(" auto_save_time = @auto_save_time,");
            sb.Append(" cpt_one = @cpt_one,");
            sb.Append(" cpt_mulct = @cpt_mulct,");
            sb.Append(" cpt_grid_edge = @cpt_grid_edge,");
            sb.Append(" cpt_format = @cpt_format,");
            sb.Append(" cpt_coupon_source = @cpt_coupon_source,");
            sb.Append(" cpt_cooperation_gift = @cpt_cooperation_gift,");
            sb.Append(" gift_money_max = @gift_money_max,");
            sb.Append(" gift_money_ratio_mode = @gift_money_ratio_mode,");
            sb.Append(" gift_money_ratio = @gift_money_ratio,");
            sb.Append(" gift_money_max_mode = @gift_money_max_mode,");
            sb.Append(" bDeleted = @bDeleted,");
            sb.Append(" bHistory = @bHistory,");
            sb.Append(" pc_sync_version = @pc_sync_version,");
            sb.Append(" sync_date = @sync_date,");
            // Removes the trailing comma after "@sync_date", the last entry in the fixed SET list.
            sb.Remove(sb.Length - 1, 1);

            //Where
            Sql.SqlClauseBuilder.AppendWhere(sb, aWhere, parameters);

            //语句结束
            sb.Append("");

            // These four values are fixed for every restore: both flags become 0 and the sync
            // version becomes an empty string.
            parameters.Add(new SQLiteParameter() { ParameterName = "bDeleted", Value = 0 });
            parameters.Add(new SQLiteParameter() { ParameterName = "bHistory", Value = 0 });
            parameters.Add(new SQLiteParameter() { ParameterName = "pc_sync_version", Value = String.Empty });
            // MyTools.CurrentDateTime() is read when the command is built, not when it is
            // executed.
            parameters.Add(new SQLiteParameter() { ParameterName = "sync_date", Value = MyTools.CurrentDateTime() });

            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = sb.ToString();
            cmd.Parameters.AddRange(parameters.ToArray());

            return cmd;
        }

        /// <summary>
        /// 恢复对象
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, Int64 aUuid)
        {
            // Same restore statement as the overload above, limited to the one row whose uuid is
            // given.
            StringBuilder sb = new StringBuilder();
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();

            //语句开始
            sb.Append("UPDATE " + JW_SeniorTagAbstract.TableName + " SET ");
            sb.Append(" specmode = @specmode,");
            sb.Append(" samplemode = @samplemode,");
            sb.Append(" unsafe_unusual_condition = @unsafe_unusual_condition,");
            sb.Append(" auto_save_time = @auto_save_time,");
            sb.Append(" cpt_one = @cpt_one,");
            sb.Append(" cpt_mulct = @cpt_mulct,");
            sb.Append(" cpt_grid_edge = @cpt_grid_edge,");
            sb.Append(" cpt_format = @cpt_format,");
            sb.Append(" cpt_coupon_source = @cpt_coupon_source,");
            sb.Append(" cpt_cooperation_gift = @cpt_cooperation_gift,");
            sb.Append(" gift_money_max = @gift_money_max,");
            sb.Append(" gift_money_ratio_mode = @gift_money_ratio_mode,");
            sb.Append(" gift_money_ratio = @gift_money_ratio,");
            sb.Append(" gift_money_max_mode = @gift_money_max_mode,");
            sb.Append(" bDeleted = @bDeleted,");
            sb.Append(" bHistory = @bHistory,");
            sb.Append(" pc_sync_version = @pc_sync_version,");
            sb.Append(" sync_date = @sync_date,");
            sb.Remove(sb.Length - 1, 1);
            // The WHERE clause goes after the comma removal, so the removed character is still the
            // comma after "@sync_date".
            sb.Append(" WHERE uuid = @uuid ");
            sb.Append("");

            parameters.Add(new SQLiteParameter() { ParameterName = "bDeleted", Value = 0 });
            parameters.Add(new SQLiteParameter() { ParameterName = "bHistory", Value = 0 });
            parameters.Add(new SQLiteParameter() { ParameterName = "pc_sync_version", Value = String.Empty });
            parameters.Add(new SQLiteParameter() { ParameterName = "sync_date", Value = MyTools.CurrentDateTime() });
            // Only the four restore values and the uuid are bound here; the fourteen settings
            // columns still need caller-supplied parameters.
            parameters.Add(new SQLiteParameter() { ParameterName = "uuid", Value = aUuid });

            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = sb.ToString();
            cmd.Parameters.AddRange(parameters.ToArray());

            return cmd;
        }
    }
}
