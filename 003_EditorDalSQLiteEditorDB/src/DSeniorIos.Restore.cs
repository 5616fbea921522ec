/*
 * Builds, but does not run, SQLite UPDATE commands that put rows of the JW_SeniorIos table back to
 * a reset state: iu_status and iu_local set to 0, iv_path emptied and iu_modify stamped with the
 * current time. Both overloads write the same SET list and bind the same four values. One takes
 * its filter from a SqlWhere list through SqlClauseBuilder.AppendWhere; the other matches a single
 * iu_uuid. The caller supplies the connection and then runs the returned command.
 */
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Text;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DSeniorIos : Basic.DBasic, ISeniorIos
    {
        #region 公有函数

        /// <summary>
        /// 获取还原的SQL命令
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aWhere">查询条件</param>
        /// <returns>SQL命令</returns>
        public DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            #region 1.01 声明变量

            StringBuilder ztSQL = new StringBuilder();
            List<SQLiteParameter> ztParam = new List<SQLiteParameter>();

            #endregion

            #region 1.02 添加语句

            //基本SQL语句
            ztSQL.Append(" UPDATE " + Editor.Domain.EditorDB.JW_SeniorIos.TableName + " SET");
            // Every assignment ends with a comma so fields can be added or removed uniformly; the
            // Remove below trims the last comma before the WHERE clause is appended.
            ztSQL.Append("  iu_status = @iu_status,");
            ztSQL.Append("iu_local = @iu_local,");
            ztSQL.Append("iv_path = @iv_path,");
            ztSQL.Append("iu_modify = @iu_modify,");

            //SQL语句结尾清理
            ztSQL.Remove(ztSQL.Length - 1, 1);

            //添加条件
            Sql.SqlClauseBuilder.AppendWhere(ztSQL, aWhere, ztParam);

            //设置参数
            ztParam.Add(new SQLiteParameter() { ParameterName = "@iu_status", Value = 0 });
            // AppendWhere has already put its condition parameters into ztParam, so these fixed
            // values go into the same list and reach the command in one AddRange call.
            ztParam.Add(new SQLiteParameter() { ParameterName = "@iu_local", Value = 0 });

            ztParam.Add(new SQLiteParameter() { ParameterName = "@iv_path", Value = string.Empty });
            // The timestamp is read when the command is built, not when it runs, so a command
            // executed later still records its build time.
            ztParam.Add(new SQLiteParameter() { ParameterName = "@iu_modify", Value = Pro.Common.MyTools.CurrentDateTime() });

            //创建命令
            DbCommand ztCmd = new SQLiteCommand();
            // The command is only bound to the caller's connection here, so the caller decides
            // when it runs and inside which transaction.
            ztCmd.Connection = aConn;
            ztCmd.CommandText = ztSQL.ToString();
            ztCmd.Parameters.AddRange(ztParam.ToArray());

            //返回
            return ztCmd;

            #endregion
        }

        /// <summary>
        /// 获取还原的SQL命令
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aUuid">编号</param>
        /// <returns>SQL命令</returns>
        public DbCommand GetRestoreCommand(DbConnection aConn, long aUuid)
        {
            #region 1.01 声明变量

            StringBuilder ztSQL = new StringBuilder();
            List<SQLiteParameter> ztParam = new List<SQLiteParameter>();

            #endregion

            #region 1.02 添加语句

            //基本SQL语句
            ztSQL.Append(" UPDATE " + Editor.Domain.EditorDB.JW_SeniorIos.TableName + " SET");
            // Same SET list as the other overload; only the WHERE clause differs.
            ztSQL.Append("  iu_status = @iu_status,");
            ztSQL.Append("iu_local = @iu_local,");
            ztSQL.Append("iv_path = @iv_path,");
            ztSQL.Append("iu_modify = @iu_modify,");

            //SQL语句结尾清理
            ztSQL.Remove(ztSQL.Length - 1, 1);

            //添加条件
            ztSQL.Append(" WHERE iu_uuid = @iu_uuid");

            //设置参数
            ztParam.Add(new SQLiteParameter() { ParameterName = "@iu_status", Value = 0 });
            ztParam.Add(new SQLiteParameter() { ParameterName = "@iu_local", Value = 0 });

            ztParam.Add(new SQLiteParameter() { ParameterName = "@iv_path", Value = string.Empty });
            ztParam.Add(new SQLiteParameter() { ParameterName = "@iu_modify", Value = Pro.Common.MyTools.CurrentDateTime() });

            // Only rows whose iu_uuid equals aUuid are updated, for example aUuid = 42 resets just
            // the row with uuid 42.
            ztParam.Add(new SQLiteParameter() { ParameterName = "@iu_uuid", Value = aUuid });

            //创建命令
            DbCommand ztCmd = new SQLiteCommand();
            ztCmd.Connection = aConn;
            ztCmd.CommandText = ztSQL.ToString();
            ztCmd.Parameters.AddRange(ztParam.ToArray());

            //返回
            return ztCmd;

            #endregion
        }

        #endregion
    }
}
