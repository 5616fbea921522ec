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
using Sql;


namespace Editor.DalSQLite.EditorDB
{
    public  partial class DLinks : DBasic, ILinks
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            var strBuilder = new StringBuilder();
            var parms = new List<SQLiteParameter>();

            strBuilder.Append(@" select ");
            // A null or empty column list selects every column of the links table.
            if (aColumns == null || aColumns.Length == 0)
            {
                strBuilder.Append(JW_Links.TableName + ".* ");
            }
            else
            {
                foreach (SqlColumn col in aColumns)
                {
                    // Columns without a table name are written bare, so they resolve against the
                    // tables in the from clause.
                    if (string.IsNullOrEmpty(col.TableName))
                    {
                        strBuilder.Append(col.ColumnName + " , ");
                    }
                    else
                    {
                        strBuilder.Append(col.TableName + "." + col.ColumnName + " , ");
                    }

                }
                strBuilder.Remove(strBuilder.Length - 3, 3);
            }

            strBuilder.Append(" from " + JW_Links.TableName + " ");
            // Filter values go into parms so they are bound as parameters instead of being written
            // into the text.
            SqlClauseBuilder.AppendWhere(strBuilder, aWhere, parms);
            SqlClauseBuilder.AppendGroupBy(strBuilder, aGroups);
            SqlClauseBuilder.AppendOrderBy(strBuilder, aSorts);

            strBuilder.Append(" ;");
            // The command is tied to the caller's connection, which must be a SQLiteConnection or
            // the cast throws. The caller owns opening the connection and disposing the command.
            var cmd = new SQLiteCommand();
            cmd.Connection = (SQLiteConnection)aConn;
            cmd.CommandText = strBuilder.ToString();
            cmd.Parameters.AddRange(parms.ToArray());
            return cmd;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {
            // With no columns to set there is no valid update, so a command of only a terminator
            // is returned and callers can still run it as a no-op.
            if (aColumns == null || aColumns.Length == 0)
            {
                var basis = new SQLiteCommand();
                basis.Connection = (SQLiteConnection)aConn;
                basis.CommandText = " ;";
                return basis;
            }

            var strBuilder = new StringBuilder();
            var parms = new List<SQLiteParameter>();
            strBuilder.Append(@" update " + JW_Links.TableName + " set ");
            foreach (string col in aColumns)
            {
                // Each column is bound to a parameter named after it, so the caller must add a
                // matching "@" plus column value to the returned command before running it. Only
                // the filter and uuid parameters are added here.
                strBuilder.Append(col + " = @" + col + " , ");
            }
            strBuilder.Remove(strBuilder.Length - 3, 3);
            SqlClauseBuilder.AppendWhere(strBuilder, aWhere, parms);
            strBuilder.Append(" ;");

            var cmd = new SQLiteCommand();
            cmd.Connection = (SQLiteConnection)aConn;
            cmd.CommandText = strBuilder.ToString();
            cmd.Parameters.AddRange(parms.ToArray());
            return cmd;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn,long aUuid,  params string[] aColumns)
        {
            // Same no-op guard as the filtered update: no columns means nothing to set.
            if (aColumns == null || aColumns.Length == 0)
            {
                var basis = new SQLiteCommand();
                basis.Connection = (SQLiteConnection)aConn;
                basis.CommandText = " ;";
                return basis;
            }

            var strBuilder = new StringBuilder();
            var parms = new List<SQLiteParameter>();
            strBuilder.Append(@" update " + JW_Links.TableName + " set ");
            foreach (string col in aColumns)
            {
                strBuilder.Append(col + " = @" + col + " , ");
            }
            strBuilder.Remove(strBuilder.Length - 3, 3);

            // The row is chosen by uuid alone, so the filter list is not consulted in this
            // overload.
            strBuilder.Append(" where " + nameof(JW_Links.UUID) + " = @" + nameof(JW_Links.UUID));
            strBuilder.Append(" ;");
            parms.Add(new SQLiteParameter() { ParameterName = "@" + nameof(JW_Links.UUID), Value = aUuid});
            var cmd = new SQLiteCommand();
            cmd.Connection = (SQLiteConnection)aConn;
            cmd.CommandText = strBuilder.ToString();
            cmd.Parameters.AddRange(parms.ToArray());
            return cmd;
        }


        // The restore commands write another product's link columns (Ishide, Iscover, Source, Star, StarDisplayColor,
        // ExpandTime, ...), which JW_Links does not have: they stay out of the build.
#if LINKS_OTHER_COLUMNS
        /// <summary>
        /// Returns recycled links matched by the filter to view. The flag is doubled, the cover and
        /// the star, source and display styling columns are zeroed, the source is emptied, the
        /// expand time is stamped and the recycle flag is cleared.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {

            var strBuilder = new StringBuilder();
            var parms = new List<SQLiteParameter>();
            strBuilder.Append(@" update " + JW_Links.TableName + " set ");
            // Doubling keeps a zero flag at zero and moves any other value to a new one, so 1
            // becomes 2 and 2 becomes 4; it is not a reset, and running the restore twice on the
            // same rows doubles the value again.
            strBuilder.Append(JW_Links.Ishide + @" = " + JW_Links.Ishide + @" * 2 , ");
            strBuilder.Append(JW_Links.Iscover + @" = 0 , ");
            // The source is bound to an empty string rather than written as 0 like the display
            // columns around it.
            strBuilder.Append(JW_Links.Source + @" = @" + JW_Links.Source + @" , ");
            strBuilder.Append(JW_Links.Star + @" = 0 , ");
            strBuilder.Append(JW_Links.StarDisplayColor + @" = 0 , ");
            strBuilder.Append(JW_Links.SourceColor + @" = 0 , ");
            strBuilder.Append(JW_Links.SourceTimeFormat + @" = 0 , ");
            strBuilder.Append(JW_Links.SourceTimeFont + @" = 0 , ");
            strBuilder.Append(JW_Links.SourceTimeFontColor + @" = 0 , ");
            strBuilder.Append(JW_Links.SourceTimefontNote + @" = 0 , ");
            strBuilder.Append(JW_Links.Display + @" = 0 , ");
            strBuilder.Append(JW_Links.DisplayColor + @" = 0 , ");
            strBuilder.Append(JW_Links.DisplayFont + @" = 0 , ");
            strBuilder.Append(JW_Links.DisplayFontColor + @" = 0 , ");
            strBuilder.Append(JW_Links.DisplayFontNote + @" = 0 , ");
            strBuilder.Append(JW_Links.DisplayHotkeyColor + @" = 0 , ");
            strBuilder.Append(JW_Links.DisplayHotkeyFocus + @" = 0 , ");
            strBuilder.Append(JW_Links.DisplayHotkeyFont + @" = 0 , ");
            strBuilder.Append(JW_Links.DisplayHotkeyFontColor + @" = 0 , ");
            strBuilder.Append(JW_Links.DisplayHotkeyFontNote + @" = 0 , ");
            strBuilder.Append(JW_Links.DisplayClusterColor + @" = 0 , ");
            strBuilder.Append(JW_Links.DisplayClusterFontColor + @" = 0 , ");
            // The expand time is bound from a parameter added after the filter clause, which
            // records when the links were restored.
            strBuilder.Append(JW_Links.ExpandTime + @" = @" + JW_Links.ExpandTime + @" , ");
            // The recycle flag is cleared last with no trailing comma so the set list ends cleanly
            // before the filter clause.
            strBuilder.Append(JW_Links.Recycle + @" = 0 ");
            // This removes only the trailing space after the recycle assignment.
            strBuilder.Remove(strBuilder.Length - 1, 1);

            SqlClauseBuilder.AppendWhere(strBuilder, aWhere, parms);
            strBuilder.Append(" ;");
            parms.Add(new SQLiteParameter() { ParameterName = "@" + JW_Links.Ishide, Value = 0 });
            parms.Add(new SQLiteParameter() { ParameterName = "@" + JW_Links.Iscover, Value = 0 });
            parms.Add(new SQLiteParameter() { ParameterName = "@" + JW_Links.Source, Value = string.Empty });
            // The time is read when the command is built, not when it runs, so a command kept and
            // run later stamps the build time.
            parms.Add(new SQLiteParameter() { ParameterName = "@" + JW_Links.ExpandTime, Value = MyTools.CurrentDateTime() });
            var cmd = new SQLiteCommand();
            cmd.Connection = (SQLiteConnection)aConn;
            cmd.CommandText = strBuilder.ToString();
            cmd.Parameters.AddRange(parms.ToArray());
            return cmd;
        }

        /// <summary>
        /// Same restore as the filtered version, limited to the one row whose uuid matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn,long aUuid)
        {
            var strBuilder = new StringBuilder();
            var parms = new List<SQLiteParameter>();
            strBuilder.Append(@" update " + JW_Links.TableName + " set ");
            strBuilder.Append(JW_Links.Ishide + @" = " + JW_Links.Ishide + @" * 2 , ");
            strBuilder.Append(JW_Links.Iscover + @" = 0 , ");
            strBuilder.Append(JW_Links.Source + @" = @" + JW_Links.Source + @" , ");
            strBuilder.Append(JW_Links.Star + @" = 0 , ");
            strBuilder.Append(JW_Links.StarDisplayColor + @" = 0 , ");
            strBuilder.Append(JW_Links.SourceColor + @" = 0 , ");
            strBuilder.Append(JW_Links.SourceTimeFormat + @" = 0 , ");
            strBuilder.Append(JW_Links.SourceTimeFont + @" = 0 , ");
            strBuilder.Append(JW_Links.SourceTimeFontColor + @" = 0 , ");
            strBuilder.Append(JW_Links.SourceTimefontNote + @" = 0 , ");
            strBuilder.Append(JW_Links.Display + @" = 0 , ");
            strBuilder.Append(JW_Links.DisplayColor + @" = 0 , ");
            strBuilder.Append(JW_Links.DisplayFont + @" = 0 , ");
            strBuilder.Append(JW_Links.DisplayFontColor + @" = 0 , ");
            strBuilder.Append(JW_Links.DisplayFontNote + @" = 0 , ");
            strBuilder.Append(JW_Links.DisplayHotkeyColor + @" = 0 , ");
            strBuilder.Append(JW_Links.DisplayHotkeyFocus + @" = 0 , ");
            strBuilder.Append(JW_Links.DisplayHotkeyFont + @" = 0 , ");
            strBuilder.Append(JW_Links.DisplayHotkeyFontColor + @" = 0 , ");
            strBuilder.Append(JW_Links.DisplayHotkeyFontNote + @" = 0 , ");
            strBuilder.Append(JW_Links.DisplayClusterColor + @" = 0 , ");
            strBuilder.Append(JW_Links.DisplayClusterFontColor + @" = 0 , ");
            strBuilder.Append(JW_Links.ExpandTime + @" = @" + JW_Links.ExpandTime + @" , ");
            strBuilder.Append(JW_Links.Recycle + @" = 0 ");
            strBuilder.Remove(strBuilder.Length - 1, 1);
            // The uuid parameter is added after the fixed ones, and its name is taken from the
            // column name, as in the select.
            strBuilder.Append(" where " + JW_Links.Uuid + " = @" + JW_Links.Uuid);
            strBuilder.Append(" ;");
            parms.Add(new SQLiteParameter() { ParameterName = "@" + JW_Links.Ishide, Value = 0 });
            parms.Add(new SQLiteParameter() { ParameterName = "@" + JW_Links.Iscover, Value = 0 });
            parms.Add(new SQLiteParameter() { ParameterName = "@" + JW_Links.Source, Value = string.Empty });
            parms.Add(new SQLiteParameter() { ParameterName = "@" + JW_Links.ExpandTime, Value = MyTools.CurrentDateTime() });
            parms.Add(new SQLiteParameter() { ParameterName = "@" + JW_Links.Uuid, Value = aUuid});
            var cmd = new SQLiteCommand();
            cmd.Connection = (SQLiteConnection)aConn;
            cmd.CommandText = strBuilder.ToString();
            cmd.Parameters.AddRange(parms.ToArray());
            return cmd;
        }
#endif
    }
}
