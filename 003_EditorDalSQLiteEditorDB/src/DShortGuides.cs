/*
 * Builds SQLite DELETE commands for the short-guides table, one from a list of WHERE conditions
 * and one for a single UUID. Both put the SQL text together in a StringBuilder, collect
 * SQLiteParameters next to it, and attach them to a new command on the given connection. The
 * command is returned without being run, so the caller executes it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorDB;
using Editor.Domain.EditorDB.TableColumn;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// 常用选项
    /// </summary>
    public partial class DShortGuides : DBasic, IShortGuides, IBasic
    {

        /// <summary>
        /// 获取删除命令
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aWhere"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            var xSb = new StringBuilder();
            // AppendWhere writes the WHERE together with the conditions from aWhere, as in the
            // other tables' delete commands.
            xSb.Append(SqlStatement.DeleteTable + JW_ShortGuides.TableName);
            // Passed to AppendWhere so the parameters it creates for the conditions end up on the
            // command.
            var xParam = new List<SQLiteParameter>();
            Sql.SqlClauseBuilder.AppendWhere(xSb, aWhere, xParam);
            xSb.Append(SqlStatement.EndStatement);
            // The cast throws InvalidCastException if aConn is not an SQLiteConnection.
            DbCommand xCmd = new SQLiteCommand
            {
                Connection = (SQLiteConnection)aConn,
                CommandText = xSb.ToString()
            };
            // Nothing here executes or disposes the command; that is left to the caller.
            xCmd.Parameters.AddRange(xParam.ToArray());
            return xCmd;
        }

        /// <summary>
        /// 获取删除指定编号的命令
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aUuid"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteCommand(DbConnection aConn, Int64 aUuid)
        {
            var xSb = new StringBuilder();
            // With aUuid = 42, the text ends in UUID=@UUID and 42 is bound to it, so the command
            // deletes the rows whose UUID column equals 42.
            xSb.Append(SqlStatement.DeleteTable + JW_ShortGuides.TableName + SqlStatement.Where);
            var xParam = new List<SQLiteParameter>();
            xSb.Append(CShortGuides.UUID + "=@" + CShortGuides.UUID);
            xSb.Append(SqlStatement.EndStatement);
            // The UUID is bound as a parameter value rather than written into the SQL text.
            xParam.Add(new SQLiteParameter() { ParameterName = CShortGuides.UUID, Value = aUuid });
            DbCommand xCmd = new SQLiteCommand
            {
                Connection = (SQLiteConnection)aConn,
                CommandText = xSb.ToString()
            };
            xCmd.Parameters.AddRange(xParam.ToArray());
            return xCmd;
        }
    }


}
