/*
 * Builds SQLite commands for the SeniorAtlas table without running them: a full-row
 * insert-or-replace, a select with an optional column list and clauses, and two updates over a
 * chosen column list. The first update is filtered by caller conditions, the second by uuid. Each
 * method assembles SQL text in a StringBuilder, creates a new SQLiteCommand bound to the given
 * connection and returns it to the caller. The methods share no state, so they can be called in
 * any order. The replace statement and the update SET lists contain placeholders only, so the
 * caller must add a parameter for each @name before executing.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;
using System.Text;

using System.Data.SQLite;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.DalSQLite.Basic;
using Editor.DalInterface.EditorDB;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DSeniorAtlas : DBasic, ISeniorAtlas
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            StringBuilder paraSql = new StringBuilder(0x2000);
            // In SQLite, INSERT OR REPLACE deletes an existing row that conflicts on a uniqueness
            // constraint and then inserts this one, so one command serves both insert and
            // overwrite.
            paraSql.Append("INSERT OR REPLACE INTO public.");
            paraSql.Append(JW_SeniorAtlas.TableName);
            paraSql.Append(" (");
            paraSql.Append(" uuid,");
            paraSql.Append(" pagename,");
            paraSql.Append(" pagestate,");
            paraSql.Append(" pageposition,");
            paraSql.Append(" ownervideo,");
            paraSql.Append(" relatedata,");
            paraSql.Append(" framemap,");
            paraSql.Append(" treeview,");
            paraSql.Append(" languageview,");
            paraSql.Append(" loadscene,");
            paraSql.Append(" loadpath,");
            paraSql.Append(" loadassetbundle,");
            paraSql.Append(" loadservice,");
            paraSql.Append(" loadedpath,");
            paraSql.Append(" isfacade,");
            paraSql.Append(" page,");
            paraSql.Append(" domain,");
            paraSql.Append(" logic,");
            paraSql.Append(" sql,");
            paraSql.Append(" viewmodel,");
            paraSql.Append(" viewmember,");
            paraSql.Append(" modeltreeview,");
            paraSql.Append(" responsehandler,");
            paraSql.Append(" pageuuid,");
            paraSql.Append(" requestid,");
            paraSql.Append(" isexecute,");
            paraSql.Append(" status,");
            paraSql.Append(" isoperated,");
            paraSql.Append(" isopend,");
            paraSql.Append(" isresponse,");
            paraSql.Append(" datastatus,");
            paraSql.Append(" timestamp");
            paraSql.Append(" )\n");
            // The VALUES list must match the column list above in count and order (32 entries
            // each); adding a column to only one list leaves the statement unable to run.
            paraSql.Append("VALUES (");
            paraSql.Append(" @uuid,");
            paraSql.Append(" @pagename,");
            paraSql.Append(" @pagestate,");
            paraSql.Append(" @pageposition,");
            paraSql.Append(" @ownervideo,");
            paraSql.Append(" @relatedata,");
            paraSql.Append(" @framemap,");
            paraSql.Append(" @treeview,");
            paraSql.Append(" @languageview,");
            paraSql.Append(" @loadscene,");
            paraSql.Append(" @loadpath,");
            paraSql.Append(" @loadassetbundle,");
            paraSql.Append(" @loadservice,");
            paraSql.Append(" @loadedpath,");
            paraSql.Append(" @isfacade,");
            paraSql.Append(" @page,");
            paraSql.Append(" @domain,");
            paraSql.Append(" @logic,");
            paraSql.Append(" @sql,");
            paraSql.Append(" @viewmodel,");
            paraSql.Append(" @viewmember,");
            paraSql.Append(" @modeltreeview,");
            paraSql.Append(" @responsehandler,");
            paraSql.Append(" @pageuuid,");
            paraSql.Append(" @requestid,");
            paraSql.Append(" @isexecute,");
            paraSql.Append(" @status,");
            paraSql.Append(" @isoperated,");
            paraSql.Append(" @isopend,");
            paraSql.Append(" @isresponse,");
            paraSql.Append(" @datastatus,");
            paraSql.Append(" @timestamp");
            paraSql.Append(" );");

            // No parameters are attached here; the caller must supply one per placeholder, from
            // @uuid through @timestamp, or the statement cannot bind its values.
            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = paraSql.ToString();
            return cmd;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder paraSql = new StringBuilder(0x2000);
            List<SQLiteParameter> paraList = new List<SQLiteParameter>(0x100);

            paraSql.Append("SELECT ");
            // A null or empty column array selects every column of the table instead of building a
            // list.
            if (aColumns == null || aColumns.Length == 0)
            {
                paraSql.Append(JW_SeniorAtlas.TableName + ".* ");
            }
            else
            {
                foreach (SqlColumn column in aColumns)
                {
                    if (string.IsNullOrEmpty(column.TableName))
                    {
                        paraSql.Append(column.ColumnName + ",");
                    }
                    else
                    {
                        paraSql.Append(column.TableName + "." + column.ColumnName + ",");
                    }
                }
                // Every column is written with a trailing comma, so the last character is dropped;
                // for example, column a with no table and column b of table t give "SELECT a,t.b".
                paraSql.Remove(paraSql.Length - 1, 1);
            }
            // The trailing space keeps the table name apart from whatever clause text the helpers
            // append next.
            paraSql.Append(" FROM " + JW_SeniorAtlas.TableName + " ");
            // The WHERE, group and sort clauses are appended in this fixed order. The WHERE helper
            // also collects the parameters that are bound below.
            Sql.SqlClauseBuilder.AppendWhere(paraSql, aWhere, paraList);
            Sql.SqlClauseBuilder.AppendGroupBy(paraSql, aGroups);
            Sql.SqlClauseBuilder.AppendOrderBy(paraSql, aSorts);
            paraSql.Append(";");

            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = paraSql.ToString();
            cmd.Parameters.AddRange(paraList.ToArray());
            return cmd;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {
            // With nothing to set, the method returns a command whose text is only ";" instead of
            // an incomplete "UPDATE ... SET"; the cast means aConn must be a SQLiteConnection,
            // otherwise an InvalidCastException is thrown.
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = ";" };
            }

            StringBuilder paraSql = new StringBuilder(0x2000);
            List<SQLiteParameter> paraList = new List<SQLiteParameter>(0x100);

            paraSql.Append("UPDATE " + JW_SeniorAtlas.TableName + " SET\n");
            foreach (string column in aColumns)
            {
                // Each column becomes "name= @name"; for example, pagename and status produce
                // "pagename= @pagename,status= @status" once the trailing comma is removed below.
                // This method adds no parameters for these values; it adds only those that the
                // WHERE helper collects.
                paraSql.Append(column + "= @" + column + ",");
            }
            paraSql.Remove(paraSql.Length - 1, 1);
            Sql.SqlClauseBuilder.AppendWhere(paraSql, aWhere, paraList);
            paraSql.Append(";");

            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = paraSql.ToString();
            cmd.Parameters.AddRange(paraList.ToArray());
            return cmd;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns)
        {
            // Same empty-column rule and connection cast as the condition-based overload above.
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = ";" };
            }

            StringBuilder paraSql = new StringBuilder(0x2000);
            List<SQLiteParameter> paraList = new List<SQLiteParameter>(0x100);

            paraSql.Append("UPDATE " + JW_SeniorAtlas.TableName + " SET\n");
            foreach (string column in aColumns)
            {
                paraSql.Append(column + "= @" + column + ",");
            }
            paraSql.Remove(paraSql.Length - 1, 1);
            // Unlike the other overload, the filter here is fixed to the UUID column, so at most
            // the rows with that uuid value are changed.
            paraSql.Append(" WHERE UUID = @UUID ");
            paraSql.Append(";");

            // Only UUID is bound here (under the name the callers set). The per-column values still come from the caller, and
            // UUID must not also appear in aColumns.
            paraList.Add(new SQLiteParameter() { ParameterName = "UUID", Value = aUuid });

            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = paraSql.ToString();
            cmd.Parameters.AddRange(paraList.ToArray());
            return cmd;
        }
    }
}
