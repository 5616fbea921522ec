/*
 * Builds SQLite delete commands for the links table without running them. Each overload joins SQL
 * text fragments from StringTable around JW_Links.TableName, collects SQLiteParameter values, and
 * returns a command bound to the caller's connection. One overload renders a list of SqlWhere
 * conditions through SqlClauseBuilder. The other filters by a single long key. Executing and
 * disposing the command is left to the caller.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Text;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Sql;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// 资源关系数据访问类
    /// </summary>
    public partial class DLinks : DBasic, ILinks
    {
        #region 删除
        /// <summary>
        /// 获取删除指令
        /// </summary>
        /// <param name="aConn">使用的连接</param>
        /// <param name="aWhere">删除条件</param>
        /// <returns>数据库执行指令</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            // The text is built in a fixed order: table prefix, a separator fragment, the
            // condition, then a closing fragment. AppendWhere writes into this same builder and
            // parameter list, so it has to run before the closing fragment is appended.
            StringBuilder rSql = new StringBuilder();
            rSql.Append(StringTable.StringTable.GetString(2154) + JW_Links.TableName);
            rSql.Append(StringTable.StringTable.GetString(18));
            List<SQLiteParameter> rLstPam = new List<SQLiteParameter>();
            // 组织条件
            SqlClauseBuilder.AppendWhere(rSql, aWhere, rLstPam);
            // 完成指令
            rSql.Append(StringTable.StringTable.GetString(2182));
            // Only the connection reference is set here, so aConn must still be usable when the
            // caller executes the command.
            DbCommand rCmd = new SQLiteCommand();
            rCmd.Connection = aConn;
            rCmd.CommandText = rSql.ToString();
            // 加入指令参数
            rCmd.Parameters.AddRange(rLstPam.ToArray());
            return rCmd;
        }
        /// <summary>
        /// 获取删除指令
        /// </summary>
        /// <param name="aConn">使用的连接</param>
        /// <param name="aUuid">主键编码</param>
        /// <returns>数据库执行指令</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteCommand(DbConnection aConn, long aUuid)
        {
            StringBuilder rSql = new StringBuilder();
            rSql.Append(StringTable.StringTable.GetString(2154) + JW_Links.TableName);
            rSql.Append(StringTable.StringTable.GetString(18));
            List<SQLiteParameter> rLstPam = new List<SQLiteParameter>();
            // 组织条件
            rSql.Append(StringTable.StringTable.GetString(5696));
            // 完成指令
            rSql.Append(StringTable.StringTable.GetString(2182));
            // The parameter name comes from StringTable and has to match the placeholder in the
            // condition fragment appended above, or aUuid would not bind.
            rLstPam.Add(new SQLiteParameter
            {
                ParameterName = StringTable.StringTable.GetString(5738),
                Value = aUuid
            });
            DbCommand rCmd = new SQLiteCommand();
            rCmd.Connection = aConn;
            rCmd.CommandText = rSql.ToString();
            // 加入指令参数
            rCmd.Parameters.AddRange(rLstPam.ToArray());
            return rCmd;
        }
        #endregion
    }
}
