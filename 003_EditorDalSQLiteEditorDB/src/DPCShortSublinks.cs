/*
 * Builds SQLite DELETE commands for the PCShortSublinks table, either from a list of SqlWhere
 * conditions or from a single UUID. Each overload builds the SQL text in a StringBuilder, collects
 * SQLiteParameter values alongside it, and returns an unexecuted command bound to the caller's
 * connection.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.EditorDB.TableColumn;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System.Data.SQLite;
using System.Data.Common;
using System.Runtime.CompilerServices;
using Editor.DalSQLite.Basic;
using Sql;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>PCShortSublinks数据访问层</summary>
    /// <seealso cref="Editor.DalSQLite.Basic.DBasic" />
    /// <seealso cref="Editor.DalInterface.EditorDB.IPCShortSublinks" />
    public partial class DPCShortSublinks : DBasic, IPCShortSublinks
    {
        private readonly string tableName;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            //【SQL语句部分】
            StringBuilder sb = new StringBuilder();
            sb.Append("DELETE FROM " + JW_PCShortSublinks.TableName + " ");

            //【参数部分】
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();
            // SqlClauseBuilder.AppendWhere supplies both the filter text and its parameters, which
            // keeps the SQL and paramList in step.
            SqlClauseBuilder.AppendWhere(sb, aWhere, paramList);
            //组装SQL语句（将参数都加入到SQL语句）
            sb.Append(";");

            // The command is returned without being run, so the caller must execute and dispose of
            // it.
            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = sb.ToString();
            cmd.Parameters.AddRange(paramList.ToArray());
            return cmd;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteCommand(DbConnection aConn, long aUuid)
        {
            //【SQL语句部分】
            StringBuilder sb = new StringBuilder();
            sb.Append("DELETE FROM " + JW_PCShortSublinks.TableName + " ");

            //【参数部分】
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();
            // The UUID is bound through the @Uuid placeholder, not concatenated, and its name must
            // match the parameter added below.
            sb.Append("WHERE " + CPCShortSublinks.UUID + "=@Uuid");

            //组装SQL语句（将参数都加入到SQL语句）
            sb.Append(";");
            paramList.Add(new SQLiteParameter() { ParameterName = "@Uuid", Value = aUuid });

            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = sb.ToString();
            cmd.Parameters.AddRange(paramList.ToArray());
            return cmd;
        }
    }
}
