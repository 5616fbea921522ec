/*
 * Builds, without running them, SQLite commands for the JW_Android table: a replace statement over
 * a fixed column list, a select with an optional column list and where, group and order clauses,
 * and two update statements that set named columns, filtered either by a where list or by a single
 * UUID. Each method casts the given DbConnection to SQLiteConnection and binds it to the new
 * command, so any other connection type throws InvalidCastException. The where, group-by and
 * order-by text comes from Sql.SqlClauseBuilder. The only parameters added here are the where
 * parameters and the UUID, so the caller must add the value parameters named in the SQL.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Text;
using Editor.DalSQLite.Basic;
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DAndroid : DBasic, IAndroid
    {
        #region Command
        /// <summary>
        /// NoInlining makes the JIT keep this method as its own call, so it shows up as its own
        /// frame in stack traces.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            var result = new StringBuilder();
            // In SQLite, replace into is short for insert or replace: if the new row clashes with
            // an existing row on a unique or primary key, the old row is deleted and the new one
            // is inserted.
            result.Append("replace into " + JW_Android.TableName + "(");
            result.Append("Uuid");
            result.Append(",");
            result.Append("ParentUuid");
            result.Append(",");
            result.Append("Uuid2");
            result.Append(",");
            result.Append("ParamId");
            result.Append(",");
            result.Append("VariableId");
            result.Append(",");
            result.Append("PackageName");
            result.Append(",");
            result.Append("ProgramPackageName");
            result.Append(",");
            result.Append("ComponentName");
            result.Append(",");
            result.Append("ComponentType");
            result.Append(",");
            result.Append("Action");
            result.Append(",");
            result.Append("DataScheme");
            result.Append(",");
            result.Append("DataAuthority");
            result.Append(",");
            result.Append("DataPath");
            result.Append(",");
            result.Append("MimeType");
            result.Append(",");
            result.Append("Categorys");
            result.Append(",");
            result.Append("Extras");
            result.Append(",");
            result.Append("ActionLocationId");
            result.Append(",");
            result.Append("ActionPositionType");
            result.Append(",");
            result.Append("ActionPositionX");
            result.Append(",");
            result.Append("ActionPositionY");
            result.Append(",");
            result.Append("ActionSwipePositionDuration");
            result.Append(",");
            result.Append("ActionSwipePositionX");
            result.Append(",");
            result.Append("ActionSwipePositionY");
            result.Append(",");
            result.Append("ActionDelay");
            result.Append(",");
            result.Append("ActionTimeout");
            result.Append(",");
            result.Append("ValWatchingType");
            result.Append(",");
            result.Append("ResourceId");
            result.Append(",");
            result.Append("LocationResults");
            result.Append(") values (");
            // Placeholders follow the column list one for one and in the same order; adding or
            // moving a column means changing both lists together.
            result.Append("@Uuid");
            result.Append(",");
            result.Append("@ParentUuid");
            result.Append(",");
            result.Append("@Uuid2");
            result.Append(",");
            result.Append("@ParamId");
            result.Append(",");
            result.Append("@VariableId");
            result.Append(",");
            result.Append("@PackageName");
            result.Append(",");
            result.Append("@ProgramPackageName");
            result.Append(",");
            result.Append("@ComponentName");
            result.Append(",");
            result.Append("@ComponentType");
            result.Append(",");
            result.Append("@Action");
            result.Append(",");
            result.Append("@DataScheme");
            result.Append(",");
            result.Append("@DataAuthority");
            result.Append(",");
            result.Append("@DataPath");
            result.Append(",");
            result.Append("@MimeType");
            result.Append(",");
            result.Append("@Categorys");
            result.Append(",");
            result.Append("@Extras");
            result.Append(",");
            result.Append("@ActionLocationId");
            result.Append(",");
            result.Append("@ActionPositionType");
            result.Append(",");
            result.Append("@ActionPositionX");
            result.Append(",");
            result.Append("@ActionPositionY");
            result.Append(",");
            result.Append("@ActionSwipePositionDuration");
            result.Append(",");
            result.Append("@ActionSwipePositionX");
            result.Append(",");
            result.Append("@ActionSwipePositionY");
            result.Append(",");
            result.Append("@ActionDelay");
            result.Append(",");
            result.Append("@ActionTimeout");
            result.Append(",");
            result.Append("@ValWatchingType");
            result.Append(",");
            result.Append("@ResourceId");
            result.Append(",");
            result.Append("@LocationResults");
            result.Append(")");
            result.Append(";");
            // The command has no parameters, so every @Name above must be added by the caller
            // before it is executed.
            var cmd = new SQLiteCommand();
            cmd.Connection = (SQLiteConnection)aConn;
            cmd.CommandText = result.ToString();
            return cmd;
        }

        /// <summary>
        /// Builds "select cols from JW_Android", then adds where, group by and order by in that
        /// order, which is the order SQL syntax needs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts,
            List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            var sb = new StringBuilder();
            var parameters = new List<SQLiteParameter>();
            sb.Append("select ");
            // If no columns are given, every column of the Android table is selected; it is
            // qualified with the table name, so the command reads JW_Android.* and not a bare
            // star.
            if (aColumns == null || aColumns.Length == 0)
            {
                sb.Append(JW_Android.TableName + ".* ");
            }
            else
            {
                foreach (var col in aColumns)
                {
                    // A column with no table name is written bare; otherwise it is qualified, for
                    // example TableName "T" and ColumnName "Uuid" give "T.Uuid,".
                    if (string.IsNullOrEmpty(col.TableName))
                    {
                        sb.Append(col.ColumnName + ",");
                    }
                    else
                    {
                        sb.Append(col.TableName + "." + col.ColumnName + ",");
                    }
                }

                // Removes the trailing comma left by the loop, so the columns A and T.B turn
                // "select A,T.B," into "select A,T.B".
                sb.Remove(sb.Length - 1, 1);
            }

            sb.Append(" from " + JW_Android.TableName + " ");
            // The parameters list is passed in empty and only this call receives it before it is
            // attached to the command, so any where values must arrive through it.
            Sql.SqlClauseBuilder.AppendWhere(sb, aWhere, parameters);
            Sql.SqlClauseBuilder.AppendGroupBy(sb, aGroups);
            Sql.SqlClauseBuilder.AppendOrderBy(sb, aSorts);
            sb.Append(";");
            var cmd = new SQLiteCommand();
            cmd.Connection = (SQLiteConnection)aConn;
            cmd.CommandText = sb.ToString();
            cmd.Parameters.AddRange(parameters.ToArray());
            return cmd;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {
            // With no columns to set, the command text is just ";", so running it changes no rows
            // and the where list is ignored.
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand()
                {
                    Connection = (SQLiteConnection)aConn,
                    CommandText = ";"
                };
            }

            var sb = new StringBuilder();
            var parameters = new List<SQLiteParameter>();
            sb.Append("update " + JW_Android.TableName + " set ");
            foreach (var col in aColumns)
            {
                // Each name goes into the SQL text as it is and also names its placeholder, so
                // ["PackageName","Action"] gives "PackageName=@PackageName,Action=@Action"; the
                // caller must add a parameter for each one.
                sb.Append(col + "=@" + col + ",");
            }

            // Drops the comma after the last assignment before the where clause is appended.
            sb.Remove(sb.Length - 1, 1);
            Sql.SqlClauseBuilder.AppendWhere(sb, aWhere, parameters);
            sb.Append(";");
            var cmd = new SQLiteCommand();
            cmd.Connection = (SQLiteConnection)aConn;
            cmd.CommandText = sb.ToString();
            cmd.Parameters.AddRange(parameters.ToArray());
            return cmd;
        }

        /// <summary>
        /// Same as the overload above, except that the filter is fixed to one row key, UUID, whose
        /// value is passed in and bound as a parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns)
        {
            // Empty or null columns give a ";" command here as well, so no row is updated even
            // though a UUID was given.
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand()
                {
                    Connection = (SQLiteConnection)aConn,
                    CommandText = ";"
                };
            }

            var sb = new StringBuilder();
            var parameters = new List<SQLiteParameter>();
            sb.Append("update " + JW_Android.TableName + " set ");
            foreach (var col in aColumns)
            {
                sb.Append(col + "=@" + col + ",");
            }

            sb.Remove(sb.Length - 1, 1);
            // UUID is bound as a parameter, so the caller must not also list a UUID parameter for
            // the set columns.
            sb.Append(" where UUID=@UUID");
            sb.Append(";");
            // The UUID is bound as a value and not written into the SQL text, so the same text
            // serves any row key.
            parameters.Add(new SQLiteParameter() { ParameterName = "UUID", Value = aUuid });
            var cmd = new SQLiteCommand();
            cmd.Connection = (SQLiteConnection)aConn;
            cmd.CommandText = sb.ToString();
            cmd.Parameters.AddRange(parameters.ToArray());
            return cmd;
        }
        #endregion
    }
}
