/*
 * Builds SQLite commands for the JW_PCShortSublinks table: column-selective SELECTs, partial
 * UPDATEs and "restore" UPDATEs. None of them runs a command. Each builds the SQL text in a
 * StringBuilder, gathers parameters in a list, and returns a SQLiteCommand bound to the caller's
 * connection. Filtered variants pass their WHERE, GROUP BY and ORDER BY building to
 * SqlClauseBuilder, while key variants append a fixed UUID condition themselves. Values for most
 * SET placeholders are not bound here, so the caller must add them before executing.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Pro.Common;
using Sql;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DPCShortSublinks : DBasic, IPCShortSublinks
    {

        /// <summary>
        /// Returns a SELECT over JW_PCShortSublinks with optional projection, filter, grouping and
        /// sort, and any filter parameters already attached.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder m_sqlStr = new StringBuilder();
            List<SQLiteParameter> m_sqlparam = new List<SQLiteParameter>();
            m_sqlStr.Append(@"SELECT ");
            // With no columns requested, every column of the table is returned through a
            // table-qualified star.
            if (aColumns == null || aColumns.Length == 0)
            {
                m_sqlStr.Append(JW_PCShortSublinks.TableName + @".* ");
            }
            else
            {
                foreach (SqlColumn m_sqlCol in aColumns)
                {
                    // A column without a table name is written bare; one with a table name is
                    // qualified, so {Id} and {T, Name} give "Id,T.Name,".
                    if (string.IsNullOrEmpty(m_sqlCol.TableName))
                    {
                        m_sqlStr.Append(m_sqlCol.ColumnName + @",");
                    }
                    else
                    {
                        m_sqlStr.Append(m_sqlCol.TableName + @"." + m_sqlCol.ColumnName + @",");
                    }
                }
                // Every column was written with a trailing comma, so the last character is
                // dropped, turning "Id,T.Name," into "Id,T.Name".
                m_sqlStr.Remove(m_sqlStr.Length - 1, 1);
            }
            m_sqlStr.Append(@" FROM " + JW_PCShortSublinks.TableName + @" ");
            // The clauses are appended in the order SQL requires: WHERE, then GROUP BY, then ORDER
            // BY. Only the WHERE builder gets the parameter list, because it is the one step here
            // that can produce bound values.
            SqlClauseBuilder.AppendWhere(m_sqlStr, aWhere, m_sqlparam);
            SqlClauseBuilder.AppendGroupBy(m_sqlStr, aGroups);
            SqlClauseBuilder.AppendOrderBy(m_sqlStr, aSorts);
            m_sqlStr.Append(@"; ");
            DbCommand m_cmd = new SQLiteCommand();
            m_cmd.Connection = aConn;
            m_cmd.CommandText = m_sqlStr.ToString();
            m_cmd.Parameters.AddRange(m_sqlparam.ToArray());
            return m_cmd;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {
            // With nothing to set, the command text is just "; ", which touches no rows when
            // executed, instead of an UPDATE with an empty SET list.
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand
                {
                    Connection = (SQLiteConnection)aConn,
                    CommandText = @"; "
                };
            }

            StringBuilder m_sqlStr = new StringBuilder();
            List<SQLiteParameter> m_sqlparam = new List<SQLiteParameter>();
            m_sqlStr.Append(@"UPDATE " + JW_PCShortSublinks.TableName + @" SET ");
            foreach (string m_col in aColumns)
            {
                // Each name serves as both the column and the placeholder, so column Refs becomes
                // "Refs=@Refs". Names are inserted as given, without quoting.
                m_sqlStr.Append(m_col + @"=@" + m_col + @",");
            }
            // Drops the comma left by the last column, so "A=@A,B=@B," becomes "A=@A,B=@B".
            m_sqlStr.Remove(m_sqlStr.Length - 1, 1);
            // No WHERE is added here beyond what aWhere yields, so the rows touched depend
            // entirely on the filter list.
            SqlClauseBuilder.AppendWhere(m_sqlStr, aWhere, m_sqlparam);
            m_sqlStr.Append(@"; ");
            DbCommand m_cmd = new SQLiteCommand();
            m_cmd.Connection = aConn;
            m_cmd.CommandText = m_sqlStr.ToString();
            m_cmd.Parameters.AddRange(m_sqlparam.ToArray());
            return m_cmd;
        }

        /// <summary>
        /// Same SET building as the filtered overload, but limited to one row by its UUID.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns)
        {
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand
                {
                    Connection = (SQLiteConnection)aConn,
                    CommandText = @"; "
                };
            }

            StringBuilder m_sqlStr = new StringBuilder();
            List<SQLiteParameter> m_sqlparam = new List<SQLiteParameter>();
            m_sqlStr.Append(@"UPDATE " + JW_PCShortSublinks.TableName + @" SET ");
            foreach (string m_col in aColumns)
            {
                // As in the filtered overload, values for these column parameters must be added by
                // the caller. Only UUID is bound here.
                m_sqlStr.Append(m_col + @"=@" + m_col + @",");
            }
            m_sqlStr.Remove(m_sqlStr.Length - 1, 1);
            // Only the row whose UUID equals the key the caller binds (or aUuid) is updated.
            m_sqlStr.Append(@" WHERE UUID=@UUID");
            m_sqlStr.Append(@"; ");
            // The key is bound here, so the caller supplies only the column values.
            m_sqlparam.Add(new SQLiteParameter { ParameterName = @"UUID", Value = aUuid });
            DbCommand m_cmd = new SQLiteCommand();
            m_cmd.Connection = aConn;
            m_cmd.CommandText = m_sqlStr.ToString();
            m_cmd.Parameters.AddRange(m_sqlparam.ToArray());
            return m_cmd;
        }

        /// <summary>
        /// Builds an UPDATE that rewrites all twenty listed columns of the rows matched by aWhere
        /// and clears their deletion fields.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            StringBuilder m_sqlStr = new StringBuilder();
            List<SQLiteParameter> m_sqlparam = new List<SQLiteParameter>();
            m_sqlStr.Append(@"UPDATE " + JW_PCShortSublinks.TableName + @" SET ");
            m_sqlStr.Append(@"BoardID=@BoardID,");
            m_sqlStr.Append(@"Type=@Type,");
            m_sqlStr.Append(@"ShortLink=@ShortLink,");
            m_sqlStr.Append(@"LongLink=@LongLink,");
            m_sqlStr.Append(@"LongLinkHash=@LongLinkHash,");
            // From and To are bracket-quoted so SQLite reads them as column names and not as SQL
            // keywords.
            m_sqlStr.Append(@"[From]=@From,");
            m_sqlStr.Append(@"[To]=@To,");
            m_sqlStr.Append(@"PartedIn=@PartedIn,");
            m_sqlStr.Append(@"IsStop=@IsStop,");
            m_sqlStr.Append(@"LastClient=@LastClient,");
            m_sqlStr.Append(@"LastView=@LastView,");
            m_sqlStr.Append(@"ViewCount=@ViewCount,");
            m_sqlStr.Append(@"CreateAt=@CreateAt,");
            m_sqlStr.Append(@"CreateFrom=@CreateFrom,");
            m_sqlStr.Append(@"UpdateAt=@UpdateAt,");
            m_sqlStr.Append(@"UpdateFrom=@UpdateFrom,");
            m_sqlStr.Append(@"DeleteFlag=@DeleteFlag,");
            m_sqlStr.Append(@"DeleteAt=@DeleteAt,");
            m_sqlStr.Append(@"DeleteFrom=@DeleteFrom,");
            m_sqlStr.Append(@"Refs=@Refs,");
            // Removes the comma after Refs, the last assignment.
            m_sqlStr.Remove(m_sqlStr.Length - 1, 1);
            // The filter comes after the full SET list, and its parameters join the same list as
            // the four bound below.
            SqlClauseBuilder.AppendWhere(m_sqlStr, aWhere, m_sqlparam);
            m_sqlStr.Append(@"; ");
            // Only four of the twenty placeholders are bound here: DeleteFlag and DeleteFrom
            // become 0, DeleteAt becomes an empty string, and UpdateAt becomes the current time.
            // The other sixteen, BoardID through UpdateFrom and Refs, must be added by the caller.
            m_sqlparam.Add(new SQLiteParameter { ParameterName = @"DeleteFlag", Value = 0 });
            m_sqlparam.Add(new SQLiteParameter { ParameterName = @"DeleteFrom", Value = 0 });
            m_sqlparam.Add(new SQLiteParameter { ParameterName = @"DeleteAt", Value = string.Empty });
            // UpdateAt comes from MyTools.CurrentDateTime at build time, not at execution, so a
            // command built early and run later carries the earlier time.
            m_sqlparam.Add(new SQLiteParameter { ParameterName = @"UpdateAt", Value = MyTools.CurrentDateTime() });
            DbCommand m_cmd = new SQLiteCommand();
            m_cmd.Connection = aConn;
            m_cmd.CommandText = m_sqlStr.ToString();
            m_cmd.Parameters.AddRange(m_sqlparam.ToArray());
            return m_cmd;
        }

        /// <summary>
        /// Key-based counterpart of the filtered restore: the same SET list and the same four bound
        /// values, limited to one row by Uuid.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, long aUuid)
        {
            StringBuilder m_sqlStr = new StringBuilder();
            List<SQLiteParameter> m_sqlparam = new List<SQLiteParameter>();
            m_sqlStr.Append(@"UPDATE " + JW_PCShortSublinks.TableName + @" SET ");
            m_sqlStr.Append(@"BoardID=@BoardID,");
            m_sqlStr.Append(@"Type=@Type,");
            m_sqlStr.Append(@"ShortLink=@ShortLink,");
            m_sqlStr.Append(@"LongLink=@LongLink,");
            m_sqlStr.Append(@"LongLinkHash=@LongLinkHash,");
            m_sqlStr.Append(@"[From]=@From,");
            m_sqlStr.Append(@"[To]=@To,");
            m_sqlStr.Append(@"PartedIn=@PartedIn,");
            m_sqlStr.Append(@"IsStop=@IsStop,");
            m_sqlStr.Append(@"LastClient=@LastClient,");
            m_sqlStr.Append(@"LastView=@LastView,");
            m_sqlStr.Append(@"ViewCount=@ViewCount,");
            m_sqlStr.Append(@"CreateAt=@CreateAt,");
            m_sqlStr.Append(@"CreateFrom=@CreateFrom,");
            m_sqlStr.Append(@"UpdateAt=@UpdateAt,");
            m_sqlStr.Append(@"UpdateFrom=@UpdateFrom,");
            m_sqlStr.Append(@"DeleteFlag=@DeleteFlag,");
            m_sqlStr.Append(@"DeleteAt=@DeleteAt,");
            m_sqlStr.Append(@"DeleteFrom=@DeleteFrom,");
            m_sqlStr.Append(@"Refs=@Refs,");
            m_sqlStr.Remove(m_sqlStr.Length - 1, 1);
            // The condition and its parameter use the spelling Uuid, and the parameter added below
            // must match this placeholder.
            m_sqlStr.Append(@" WHERE Uuid=@Uuid");
            m_sqlStr.Append(@"; ");
            m_sqlparam.Add(new SQLiteParameter { ParameterName = @"DeleteFlag", Value = 0 });
            m_sqlparam.Add(new SQLiteParameter { ParameterName = @"DeleteFrom", Value = 0 });
            m_sqlparam.Add(new SQLiteParameter { ParameterName = @"DeleteAt", Value = string.Empty });
            m_sqlparam.Add(new SQLiteParameter { ParameterName = @"UpdateAt", Value = MyTools.CurrentDateTime() });
            // The key is bound after the restore values, so this command carries five parameters
            // before the caller adds the remaining sixteen.
            m_sqlparam.Add(new SQLiteParameter { ParameterName = @"Uuid", Value = aUuid });
            DbCommand m_cmd = new SQLiteCommand();
            m_cmd.Connection = aConn;
            m_cmd.CommandText = m_sqlStr.ToString();
            m_cmd.Parameters.AddRange(m_sqlparam.ToArray());
            return m_cmd;
        }
    }
}
