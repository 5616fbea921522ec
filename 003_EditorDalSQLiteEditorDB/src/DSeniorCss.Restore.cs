/*
 * Builds, without running, SQLite SELECT commands that read stored JW_SeniorCss rows so an object
 * can be put back to its state before an update. Both overloads write the same sixteen-column list
 * after the head from Pub.GetSqlSelectHead, strip the trailing comma, add a row filter and the
 * condition c_xtrjlx = 0, then bind parameters and return a command tied to the given connection.
 * The first overload filters by a list of SqlWhere conditions; the second matches one uuid.
 * Running the returned command is left to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

using Editor.Domain.SQL.Model;
using Pro.Common;
using Editor.Domain.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.DalInterface.EditorDB;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// 数据操作实现类:JW_SeniorCss
    /// </summary>
    public partial class DSeniorCss : DBasic, ISeniorCss
    {
        #region === 还原 =========================================

        /// <summary>
        /// 把当前对象恢复至执行update-set操作(字段_已修改)之前的状态
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            // Holds the SQL text; every column is appended with a trailing comma so the list can
            // be closed with one removal afterwards.
            StringBuilder sbSql = new StringBuilder();
            List<SQLiteParameter> sqlParms = new List<SQLiteParameter>();

            // 对象恢复(SQL)
            sbSql.Append(Pub.GetSqlSelectHead(JW_SeniorCss.TableName));
            // This column list must stay in step with the list in the uuid overload below.
            sbSql.Append("[uuid],");
            sbSql.Append("[uuid_title],");
            sbSql.Append("[uuid_pcss],");
            sbSql.Append("[uuid_target],");
            sbSql.Append("[shuom],");
            sbSql.Append("[fenzu],");
            sbSql.Append("[value_from],");
            sbSql.Append("[value_from_fuj],");
            sbSql.Append("[value_to],");
            sbSql.Append("[value_fuj],");
            sbSql.Append("[night],");
            sbSql.Append("[pinyin],");
            sbSql.Append("[renyuan],");
            sbSql.Append("[shx_is_warn],");
            sbSql.Append("[shx_warn_name],");
            sbSql.Append("[shx_warn_path],");
            // Drops the comma after the last column, e.g. "[shx_warn_path]," becomes
            // "[shx_warn_path]"; a column added later must also end with a comma, or this would
            // cut its last character.
            sbSql.Remove(sbSql.Length - 1, 1);
            // The conditions in aWhere are written into the SQL, and their parameter values are
            // collected in sqlParms alongside the fixed ones added below.
            Sql.SqlClauseBuilder.AppendWhere(sbSql, aWhere, sqlParms);

            // This starts with "and", so the SQL is valid only if a where clause already precedes
            // it.
            sbSql.Append(" and (c_xtrjlx = @c_xtrjlx)");
            // Binds @c_xtrjlx to 0, so only rows whose c_xtrjlx is 0 are returned.
            sqlParms.Add(new SQLiteParameter() { ParameterName = "@c_xtrjlx", Value = 0 });
            sqlParms.Add(new SQLiteParameter() { ParameterName = "@c_xtbbh", Value = 0 });
            sqlParms.Add(new SQLiteParameter() { ParameterName = "@c_bzbbh", Value = string.Empty });
            sqlParms.Add(new SQLiteParameter() { ParameterName = "@cj_sj", Value = MyTools.CurrentDateTime() });
            // The command is attached to aConn but not executed, so the connection's state is the
            // caller's concern.
            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = sbSql.ToString();
            cmd.Parameters.AddRange(sqlParms.ToArray());
            return cmd;
        }

        /// <summary>
        /// 把当前对象恢复至执行update-set操作(字段_已修改)之前的状态
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, Int64 aUuid)
        {
            StringBuilder sbSql = new StringBuilder();
            List<SQLiteParameter> sqlParms = new List<SQLiteParameter>();

            // 对象恢复(SQL)
            sbSql.Append(Pub.GetSqlSelectHead(JW_SeniorCss.TableName));
            sbSql.Append("[uuid],");
            sbSql.Append("[uuid_title],");
            sbSql.Append("[uuid_pcss],");
            sbSql.Append("[uuid_target],");
            sbSql.Append("[shuom],");
            sbSql.Append("[fenzu],");
            sbSql.Append("[value_from],");
            sbSql.Append("[value_from_fuj],");
            sbSql.Append("[value_to],");
            sbSql.Append("[value_fuj],");
            sbSql.Append("[night],");
            sbSql.Append("[pinyin],");
            sbSql.Append("[renyuan],");
            sbSql.Append("[shx_is_warn],");
            sbSql.Append("[shx_warn_name],");
            sbSql.Append("[shx_warn_path],");
            sbSql.Remove(sbSql.Length - 1, 1);
            // Here the table and the uuid filter are written as literal text instead of through
            // the where-clause builder.
            sbSql.Append(" from [JW_SeniorCss] where [uuid]=@uuid");
            sbSql.Append(" and (c_xtrjlx = @c_xtrjlx)");
            sqlParms.Add(new SQLiteParameter() { ParameterName = "@c_xtrjlx", Value = 0 });
            sqlParms.Add(new SQLiteParameter() { ParameterName = "@c_xtbbh", Value = 0 });
            sqlParms.Add(new SQLiteParameter() { ParameterName = "@c_bzbbh", Value = string.Empty });
            sqlParms.Add(new SQLiteParameter() { ParameterName = "@cj_sj", Value = MyTools.CurrentDateTime() });
            // The aUuid value fills the @uuid placeholder in the where clause above.
            sqlParms.Add(new SQLiteParameter() { ParameterName = "@uuid", Value = aUuid });
            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = sbSql.ToString();
            cmd.Parameters.AddRange(sqlParms.ToArray());
            return cmd;
        }
        #endregion
    }
}
