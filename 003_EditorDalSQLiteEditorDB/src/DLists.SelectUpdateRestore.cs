using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Editor.DalInterface;
using Editor.Domain;
using Pro.Common;
using Sql;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DLists : Editor.DalSQLite.Basic.DBasic, Editor.DalInterface.EditorDB.ILists, Editor.DalInterface.Basic.IBasic
    {
        /// <summary>
        /// 获取查询命令
        /// </summary>
        public System.Data.Common.DbCommand GetSelectCommand(System.Data.Common.DbConnection aConn, List<Editor.Domain.SQL.Model.SqlWhere> aWhere, List<Editor.Domain.SQL.Model.SqlSort> aSorts, List<Editor.Domain.SQL.Model.SqlGroup> aGroups, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            StringBuilder sql = new StringBuilder();
            List<System.Data.SQLite.SQLiteParameter> params2 = new List<System.Data.SQLite.SQLiteParameter>();
            sql.Append("select ");
            // A null or empty column list selects every column of the lists table, qualified with
            // the table name.
            if (aColumns == null || aColumns.Length == 0)
                sql.Append(Editor.Domain.EditorDB.JW_Lists.TableName + ".*");
            else
            {
                foreach (Editor.Domain.SQL.Model.SqlColumn column in aColumns)
                {
                    // A column without a table name is emitted bare. Otherwise it is qualified as
                    // "table.column" so it stays unambiguous if the query text ever joins other
                    // tables.
                    if (string.IsNullOrEmpty(column.TableName))
                        sql.Append(column.ColumnName + ",");
                    else
                        sql.Append(column.TableName + "." + column.ColumnName + ",");
                }
                // Strips the trailing comma left by the loop. This is reached only when aColumns
                // has at least one entry, so there is always a comma to remove. For example,
                // "select a,b," becomes "select a,b".
                sql.Remove(sql.Length - 1, 1);
            }
            sql.Append(" from " + Editor.Domain.EditorDB.JW_Lists.TableName);
            // The clauses follow SQL grammar order: where, then group by, then order by. Filter
            // values go into params2 rather than into the text, so the parameter list must be
            // gathered before it is attached to the command below.
            SqlClauseBuilder.AppendWhere(sql, aWhere, params2);
            SqlClauseBuilder.AppendGroupBy(sql, aGroups);
            SqlClauseBuilder.AppendOrderBy(sql, aSorts);
            sql.Append(";");
            // The command is created unopened and bound to the caller's connection. The caller
            // owns the connection, plus any transaction, execution and disposal of the command.
            System.Data.Common.DbCommand cmd = new System.Data.SQLite.SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = sql.ToString();
            cmd.Parameters.AddRange(params2.ToArray());
            return cmd;
        }
        /// <summary>
        /// 获取更新命令
        /// </summary>
        public System.Data.Common.DbCommand GetUpdateCommand(System.Data.Common.DbConnection aConn, List<Editor.Domain.SQL.Model.SqlWhere> aWhere, params string[] aColumns)
        {
            // With no columns there is nothing to set, so the returned command's text is just ";".
            // Executing it touches no rows, and callers need not special-case an empty column
            // list.
            if (aColumns == null || aColumns.Length == 0)
                return new System.Data.SQLite.SQLiteCommand()
                {
                    Connection = (System.Data.SQLite.SQLiteConnection)aConn,
                    CommandText = ";"
                };
            StringBuilder sql = new StringBuilder();
            List<System.Data.SQLite.SQLiteParameter> params2 = new List<System.Data.SQLite.SQLiteParameter>();
            sql.Append("update " + Editor.Domain.EditorDB.JW_Lists.TableName + " set ");
            foreach (string column in aColumns)
            {
                // Each set column binds to a parameter named "@" plus the column name, for example
                // "name=@name". This method adds no values for those parameters, so the caller
                // must add one per column with exactly that name before executing.
                sql.Append(column + "=@" + column + ",");
            }
            // Removes the final comma of the set list. The guard above ensures at least one column
            // was appended.
            sql.Remove(sql.Length - 1, 1);
            // The where clause from aWhere is the only filter. An empty or null filter list, if
            // AppendWhere emits nothing for it, would update every row of the table.
            SqlClauseBuilder.AppendWhere(sql, aWhere, params2);
            sql.Append(";");
            System.Data.Common.DbCommand cmd = new System.Data.SQLite.SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = sql.ToString();
            cmd.Parameters.AddRange(params2.ToArray());
            return cmd;
        }
        /// <summary>
        /// 获取更新命令
        /// </summary>
        public System.Data.Common.DbCommand GetUpdateCommand(System.Data.Common.DbConnection aConn, Int64 aUuid, params string[] aColumns)
        {
            // Same empty-column rule as the filter overload: the returned command holds only ";"
            // and changes no rows.
            if (aColumns == null || aColumns.Length == 0)
                return new System.Data.SQLite.SQLiteCommand()
                {
                    Connection = (System.Data.SQLite.SQLiteConnection)aConn,
                    CommandText = ";"
                };
            StringBuilder sql = new StringBuilder();
            List<System.Data.SQLite.SQLiteParameter> params2 = new List<System.Data.SQLite.SQLiteParameter>();
            sql.Append("update " + Editor.Domain.EditorDB.JW_Lists.TableName + " set ");
            foreach (string column in aColumns)
            {
                // Each column binds to "@" plus its name, and the caller supplies those values. A
                // column literally named "uuid" would clash with the "@uuid" parameter added below
                // for the where clause.
                sql.Append(column + "=@" + column + ",");
            }
            // Removes the final comma so the set list ends cleanly before " where ".
            sql.Remove(sql.Length - 1, 1);
            sql.Append(" where ");
            // Targets a single row by its uuid. The value is bound through "@uuid" rather than
            // concatenated into the text.
            sql.Append("uuid=@uuid");
            sql.Append(";");
            // Bound as the Int64 passed in, matching the uuid compared in the where clause above.
            params2.Add(new System.Data.SQLite.SQLiteParameter() { ParameterName = "@uuid", Value = aUuid });
            System.Data.Common.DbCommand cmd = new System.Data.SQLite.SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = sql.ToString();
            cmd.Parameters.AddRange(params2.ToArray());
            return cmd;
        }
        // The restore commands write another product's sync and soft-delete columns (Column_Is_Deleted, Column_SyncState,
        // Column_Updator, ...), which JW_Lists does not have: they stay out of the build.
#if LISTS_SYNC_COLUMNS
        /// <summary>
        /// 获取还原Lists表项的命令，Is_Deleted被设置为0
        /// </summary>
        public System.Data.Common.DbCommand GetRestoreCommand(System.Data.Common.DbConnection aConn, List<Editor.Domain.SQL.Model.SqlWhere> aWhere)
        {
            StringBuilder sql = new StringBuilder();
            List<System.Data.SQLite.SQLiteParameter> params2 = new List<System.Data.SQLite.SQLiteParameter>();
            // Restore rewrites the deleted flag, the update time and all sync and box fields in
            // one statement, so a restored row comes back with its sync state reset in a single
            // write.
            sql.Append("update " + Editor.Domain.EditorDB.JW_Lists.TableName + " set ");
            sql.Append(Editor.Domain.EditorDB.JW_Lists.Column_Is_Deleted + "=@" + Editor.Domain.EditorDB.JW_Lists.Column_Is_Deleted + ",");
            sql.Append(Editor.Domain.EditorDB.JW_Lists.Column_SyncState + "=@" + Editor.Domain.EditorDB.JW_Lists.Column_SyncState + ",");
            sql.Append(Editor.Domain.EditorDB.JW_Lists.Column_SyncMsg + "=@" + Editor.Domain.EditorDB.JW_Lists.Column_SyncMsg + ",");
            sql.Append(Editor.Domain.EditorDB.JW_Lists.Column_UpdateTime + "=@" + Editor.Domain.EditorDB.JW_Lists.Column_UpdateTime + ",");
            sql.Append(Editor.Domain.EditorDB.JW_Lists.Column_Updator + "=@" + Editor.Domain.EditorDB.JW_Lists.Column_Updator + ",");
            sql.Append(Editor.Domain.EditorDB.JW_Lists.Column_Sync_Status + "=@" + Editor.Domain.EditorDB.JW_Lists.Column_Sync_Status + ",");
            sql.Append(Editor.Domain.EditorDB.JW_Lists.Column_Sync_Cur_Status + "=@" + Editor.Domain.EditorDB.JW_Lists.Column_Sync_Cur_Status + ",");
            sql.Append(Editor.Domain.EditorDB.JW_Lists.Column_Sync_RemoteKey + "=@" + Editor.Domain.EditorDB.JW_Lists.Column_Sync_RemoteKey + ",");
            sql.Append(Editor.Domain.EditorDB.JW_Lists.Column_Sync_Remark + "=@" + Editor.Domain.EditorDB.JW_Lists.Column_Sync_Remark + ",");
            sql.Append(Editor.Domain.EditorDB.JW_Lists.Column_Sync_Time + "=@" + Editor.Domain.EditorDB.JW_Lists.Column_Sync_Time + ",");
            sql.Append(Editor.Domain.EditorDB.JW_Lists.Column_Sync_Try_Count + "=@" + Editor.Domain.EditorDB.JW_Lists.Column_Sync_Try_Count + ",");
            sql.Append(Editor.Domain.EditorDB.JW_Lists.Column_Do_Sync_Status + "=@" + Editor.Domain.EditorDB.JW_Lists.Column_Do_Sync_Status + ",");
            sql.Append(Editor.Domain.EditorDB.JW_Lists.Column_Do_Sync_Cur_Status + "=@" + Editor.Domain.EditorDB.JW_Lists.Column_Do_Sync_Cur_Status + ",");
            sql.Append(Editor.Domain.EditorDB.JW_Lists.Column_Do_Sync_RemoteKey + "=@" + Editor.Domain.EditorDB.JW_Lists.Column_Do_Sync_RemoteKey + ",");
            sql.Append(Editor.Domain.EditorDB.JW_Lists.Column_Do_Sync_Remark + "=@" + Editor.Domain.EditorDB.JW_Lists.Column_Do_Sync_Remark + ",");
            sql.Append(Editor.Domain.EditorDB.JW_Lists.Column_Do_Sync_Time + "=@" + Editor.Domain.EditorDB.JW_Lists.Column_Do_Sync_Time + ",");
            sql.Append(Editor.Domain.EditorDB.JW_Lists.Column_Do_Sync_Try_Count + "=@" + Editor.Domain.EditorDB.JW_Lists.Column_Do_Sync_Try_Count + ",");
            sql.Append(Editor.Domain.EditorDB.JW_Lists.Column_Sync_TimeStamp + "=@" + Editor.Domain.EditorDB.JW_Lists.Column_Sync_TimeStamp + ",");
            sql.Append(Editor.Domain.EditorDB.JW_Lists.Column_Box_Is_Active01 + "=@" + Editor.Domain.EditorDB.JW_Lists.Column_Box_Is_Active01 + ",");
            sql.Append(Editor.Domain.EditorDB.JW_Lists.Column_Box_Is_Active02 + "=@" + Editor.Domain.EditorDB.JW_Lists.Column_Box_Is_Active02 + ",");
            sql.Append(Editor.Domain.EditorDB.JW_Lists.Column_Box_Is_Active03 + "=@" + Editor.Domain.EditorDB.JW_Lists.Column_Box_Is_Active03 + ",");
            sql.Append(Editor.Domain.EditorDB.JW_Lists.Column_Box_Is_Active04 + "=@" + Editor.Domain.EditorDB.JW_Lists.Column_Box_Is_Active04 + ",");
            sql.Append(Editor.Domain.EditorDB.JW_Lists.Column_Box_Is_Active05 + "=@" + Editor.Domain.EditorDB.JW_Lists.Column_Box_Is_Active05 + ",");
            sql.Append(Editor.Domain.EditorDB.JW_Lists.Column_Box_Is_Active06 + "=@" + Editor.Domain.EditorDB.JW_Lists.Column_Box_Is_Active06 + ",");
            sql.Append(Editor.Domain.EditorDB.JW_Lists.Column_Formatted_Value + "=@" + Editor.Domain.EditorDB.JW_Lists.Column_Formatted_Value + ",");
            sql.Append(Editor.Domain.EditorDB.JW_Lists.Column_De_Pin_Value + "=@" + Editor.Domain.EditorDB.JW_Lists.Column_De_Pin_Value + ",");
            sql.Append(Editor.Domain.EditorDB.JW_Lists.Column_Sort_Code + "=@" + Editor.Domain.EditorDB.JW_Lists.Column_Sort_Code + ",");
            // The space before the comma survives the comma removal below, so whatever is appended
            // next stays separated from "@uuid".
            sql.Append("uuid=@uuid ,");
            sql.Remove(sql.Length - 1, 1);
            // The filter is appended after the set list and its trailing comma have been
            // finalised, so the clause follows the last assignment directly.
            SqlClauseBuilder.AppendWhere(sql, aWhere, params2);
            sql.Append(";");
            // Restoring clears the deleted flag to 0 and resets the sync status to 0, so the row
            // is treated as not yet synced again.
            params2.Add(new System.Data.SQLite.SQLiteParameter() { ParameterName = "@" + Editor.Domain.EditorDB.JW_Lists.Column_Is_Deleted, Value = 0 });
            params2.Add(new System.Data.SQLite.SQLiteParameter() { ParameterName = "@" + Editor.Domain.EditorDB.JW_Lists.Column_Sync_Status, Value = 0 });

            // The sync remark is reset to an empty string. The update time is stamped with
            // MyTools.CurrentDateTime() at the moment the command is built, not when it runs.
            params2.Add(new System.Data.SQLite.SQLiteParameter() { ParameterName = "@" + Editor.Domain.EditorDB.JW_Lists.Column_Sync_Remark, Value = "" });
            params2.Add(new System.Data.SQLite.SQLiteParameter() { ParameterName = "@" + Editor.Domain.EditorDB.JW_Lists.Column_UpdateTime, Value = MyTools.CurrentDateTime() });

            System.Data.Common.DbCommand cmd = new System.Data.SQLite.SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = sql.ToString();
            cmd.Parameters.AddRange(params2.ToArray());
            return cmd;
        }

        /// <summary>
        /// 获取还原Lists表项的命令，Is_Deleted被设置为0
        /// </summary>
        public System.Data.Common.DbCommand GetRestoreCommand(System.Data.Common.DbConnection aConn, Int64 aUuid)
        {
            StringBuilder sql = new StringBuilder();
            List<System.Data.SQLite.SQLiteParameter> params2 = new List<System.Data.SQLite.SQLiteParameter>();
            // Same column list as the filter-based restore, but limited to the single row whose
            // uuid is aUuid.
            sql.Append("update " + Editor.Domain.EditorDB.JW_Lists.TableName + " set ");
            sql.Append(Editor.Domain.EditorDB.JW_Lists.Column_Is_Deleted + "=@" + Editor.Domain.EditorDB.JW_Lists.Column_Is_Deleted + ",");
            sql.Append(Editor.Domain.EditorDB.JW_Lists.Column_SyncState + "=@" + Editor.Domain.EditorDB.JW_Lists.Column_SyncState + ",");
            sql.Append(Editor.Domain.EditorDB.JW_Lists.Column_SyncMsg + "=@" + Editor.Domain.EditorDB.JW_Lists.Column_SyncMsg + ",");
            sql.Append(Editor.Domain.EditorDB.JW_Lists.Column_UpdateTime + "=@" + Editor.Domain.EditorDB.JW_Lists.Column_UpdateTime + ",");
            sql.Append(Editor.Domain.EditorDB.JW_Lists.Column_Updator + "=@" + Editor.Domain.EditorDB.JW_Lists.Column_Updator + ",");
            sql.Append(Editor.Domain.EditorDB.JW_Lists.Column_Sync_Status + "=@" + Editor.Domain.EditorDB.JW_Lists.Column_Sync_Status + ",");
            sql.Append(Editor.Domain.EditorDB.JW_Lists.Column_Sync_Cur_Status + "=@" + Editor.Domain.EditorDB.JW_Lists.Column_Sync_Cur_Status + ",");
            sql.Append(Editor.Domain.EditorDB.JW_Lists.Column_Sync_RemoteKey + "=@" + Editor.Domain.EditorDB.JW_Lists.Column_Sync_RemoteKey + ",");
            sql.Append(Editor.Domain.EditorDB.JW_Lists.Column_Sync_Remark + "=@" + Editor.Domain.EditorDB.JW_Lists.Column_Sync_Remark + ",");
            sql.Append(Editor.Domain.EditorDB.JW_Lists.Column_Sync_Time + "=@" + Editor.Domain.EditorDB.JW_Lists.Column_Sync_Time + ",");
            sql.Append(Editor.Domain.EditorDB.JW_Lists.Column_Sync_Try_Count + "=@" + Editor.Domain.EditorDB.JW_Lists.Column_Sync_Try_Count + ",");
            sql.Append(Editor.Domain.EditorDB.JW_Lists.Column_Do_Sync_Status + "=@" + Editor.Domain.EditorDB.JW_Lists.Column_Do_Sync_Status + ",");
            sql.Append(Editor.Domain.EditorDB.JW_Lists.Column_Do_Sync_Cur_Status + "=@" + Editor.Domain.EditorDB.JW_Lists.Column_Do_Sync_Cur_Status + ",");
            sql.Append(Editor.Domain.EditorDB.JW_Lists.Column_Do_Sync_RemoteKey + "=@" + Editor.Domain.EditorDB.JW_Lists.Column_Do_Sync_RemoteKey + ",");
            sql.Append(Editor.Domain.EditorDB.JW_Lists.Column_Do_Sync_Remark + "=@" + Editor.Domain.EditorDB.JW_Lists.Column_Do_Sync_Remark + ",");
            sql.Append(Editor.Domain.EditorDB.JW_Lists.Column_Do_Sync_Time + "=@" + Editor.Domain.EditorDB.JW_Lists.Column_Do_Sync_Time + ",");
            sql.Append(Editor.Domain.EditorDB.JW_Lists.Column_Do_Sync_Try_Count + "=@" + Editor.Domain.EditorDB.JW_Lists.Column_Do_Sync_Try_Count + ",");
            sql.Append(Editor.Domain.EditorDB.JW_Lists.Column_Sync_TimeStamp + "=@" + Editor.Domain.EditorDB.JW_Lists.Column_Sync_TimeStamp + ",");
            sql.Append(Editor.Domain.EditorDB.JW_Lists.Column_Box_Is_Active01 + "=@" + Editor.Domain.EditorDB.JW_Lists.Column_Box_Is_Active01 + ",");
            sql.Append(Editor.Domain.EditorDB.JW_Lists.Column_Box_Is_Active02 + "=@" + Editor.Domain.EditorDB.JW_Lists.Column_Box_Is_Active02 + ",");
            sql.Append(Editor.Domain.EditorDB.JW_Lists.Column_Box_Is_Active03 + "=@" + Editor.Domain.EditorDB.JW_Lists.Column_Box_Is_Active03 + ",");
            sql.Append(Editor.Domain.EditorDB.JW_Lists.Column_Box_Is_Active04 + "=@" + Editor.Domain.EditorDB.JW_Lists.Column_Box_Is_Active04 + ",");
            sql.Append(Editor.Domain.EditorDB.JW_Lists.Column_Box_Is_Active05 + "=@" + Editor.Domain.EditorDB.JW_Lists.Column_Box_Is_Active05 + ",");
            sql.Append(Editor.Domain.EditorDB.JW_Lists.Column_Box_Is_Active06 + "=@" + Editor.Domain.EditorDB.JW_Lists.Column_Box_Is_Active06 + ",");
            sql.Append(Editor.Domain.EditorDB.JW_Lists.Column_Formatted_Value + "=@" + Editor.Domain.EditorDB.JW_Lists.Column_Formatted_Value + ",");
            sql.Append(Editor.Domain.EditorDB.JW_Lists.Column_De_Pin_Value + "=@" + Editor.Domain.EditorDB.JW_Lists.Column_De_Pin_Value + ",");
            sql.Append(Editor.Domain.EditorDB.JW_Lists.Column_Sort_Code + "=@" + Editor.Domain.EditorDB.JW_Lists.Column_Sort_Code + ",");
            sql.Append("uuid=@uuid ,");
            sql.Remove(sql.Length - 1, 1);
            // "where " has no leading space of its own. It relies on the space left before the
            // comma in "uuid=@uuid ," once that comma is removed, giving "uuid=@uuid where
            // uuid=@uuid;". Dropping that space would fuse the two words.
            sql.Append("where ");
            sql.Append("uuid=@uuid");
            sql.Append(";");
            // Same reset values as the filter overload: deleted flag 0, sync status 0, empty sync
            // remark, update time taken when the command is built.
            params2.Add(new System.Data.SQLite.SQLiteParameter() { ParameterName = "@" + Editor.Domain.EditorDB.JW_Lists.Column_Is_Deleted, Value = 0 });
            params2.Add(new System.Data.SQLite.SQLiteParameter() { ParameterName = "@" + Editor.Domain.EditorDB.JW_Lists.Column_Sync_Status, Value = 0 });
            params2.Add(new System.Data.SQLite.SQLiteParameter() { ParameterName = "@" + Editor.Domain.EditorDB.JW_Lists.Column_Sync_Remark, Value = "" });
            params2.Add(new System.Data.SQLite.SQLiteParameter() { ParameterName = "@" + Editor.Domain.EditorDB.JW_Lists.Column_UpdateTime, Value = MyTools.CurrentDateTime() });

            // Supplies the row id used both in the set list and in the where clause. Both
            // occurrences share this single "@uuid" parameter.
            params2.Add(new System.Data.SQLite.SQLiteParameter() { ParameterName = "@uuid", Value = aUuid });
            System.Data.Common.DbCommand cmd = new System.Data.SQLite.SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = sql.ToString();
            cmd.Parameters.AddRange(params2.ToArray());
            return cmd;
        }
#endif
    }


}
