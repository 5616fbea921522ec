/*
 * Builds, but does not run, SQLite UPDATE commands that restore rows of the JW_Android table. One
 * overload takes a list of SqlWhere conditions and the other takes a UUID. Both build the same SET
 * list of ? placeholders in a StringBuilder, add a fixed set of named SQLiteParameter values, and
 * bind the command to the caller's connection. The caller gets a new command each time and decides
 * when to run and dispose it.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Text;
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;

namespace Editor.DalSQLite.EditorDB
{

    /// <summary>
    /// <para>描述 : JW_Android的数据访问类</para>
    /// </summary>
    public partial class DAndroid : DalSQLite.Basic.DBasic, IAndroid
    {

        #region 恢复表数据
        /// <summary>
        /// 生成恢复JW_Android表数据的命令
        /// </summary>
        /// <param name="aConn">SQL连接</param>
        /// <param name="aWhere">查询条件</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            // The SQL text and its parameter list are kept side by side so that a helper can add
            // clause text and the values it needs together.
            StringBuilder sb = new StringBuilder(); // 存放连接的SQL语句
            List<SQLiteParameter> li = new List<SQLiteParameter>();

            #region 生成一般恢复的SQL
            // 生成恢复的基础SQL
            sb.Append($@"UPDATE {JW_Android.TableName} SET ");
            // Sixteen columns follow, each set to a ? placeholder.
            sb.Append(@"ISVALID = ?, ");
            sb.Append(@"ISSYSSAVE = ?, ");
            sb.Append(@"OPERUSER = ?, ");
            sb.Append(@"UPDATETIME = ?, ");
            sb.Append(@"NAME1 = ?, ");
            sb.Append(@"IDENTIFIER = ?, ");
            sb.Append(@"NAME2 = ?, ");
            sb.Append(@"PRODUCT = ?, ");
            sb.Append(@"DISPLAY = ?, ");
            sb.Append(@"HOST = ?, ");
            sb.Append(@"BRAND = ?, ");
            sb.Append(@"MODEL = ?, ");
            sb.Append(@"HARDWARE = ?, ");
            sb.Append(@"MANUFACTURER = ?, ");
            sb.Append(@"DEVICE = ?, ");
            sb.Append(@"UMIDSTRING = ?, ");
            // Drops only the last character, the space after the final comma, so "...UMIDSTRING =
            // ?, " becomes "...UMIDSTRING = ?,".
            sb.Remove(sb.Length - 1, 1);

            // Both sb and li are passed, so the helper can write the aWhere conditions into the
            // SQL and their values into the same list before the fixed clause below.
            Sql.SqlClauseBuilder.AppendWhere(sb, aWhere, li);
            // This fixed clause comes after whatever AppendWhere wrote.
            sb.Append(@" WHERE UUID = 0");
            #endregion

            string sSql = sb.ToString();

            // These four fixed parameters come after any that AppendWhere added. ADDTIMES and
            // EDITTIMES are 0, REMARK is empty, and ADDTIME is stamped when the command is built,
            // not when it runs.
            li.Add(new SQLiteParameter() { ParameterName = "ADDTIMES", Value = 0 });
            li.Add(new SQLiteParameter() { ParameterName = "EDITTIMES", Value = 0 });
            li.Add(new SQLiteParameter() { ParameterName = "REMARK", Value = string.Empty });
            li.Add(new SQLiteParameter() { ParameterName = "ADDTIME", Value = Pro.Common.MyTools.CurrentDateTime() });
            DbCommand cmd;

            // The command is tied to aConn but is not opened or executed here.
            cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = sSql;
            cmd.Parameters.AddRange(li.ToArray());

            return cmd;
        }

        /// <summary>
        /// 生成按UUID恢复JW_Android表数据的命令
        /// </summary>
        /// <param name="aConn">SQL连接</param>
        /// <param name="aUuid">要更新的条件</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, long aUuid)
        {
            StringBuilder sb = new StringBuilder(); // 存放连接的SQL语句
            List<SQLiteParameter> li = new List<SQLiteParameter>();

            #region 生成一般恢复的SQL
            // 生成恢复的基础SQL
            sb.Append($@"UPDATE {JW_Android.TableName} SET ");
            sb.Append(@"ISVALID = ?, ");
            sb.Append(@"ISSYSSAVE = ?, ");
            sb.Append(@"OPERUSER = ?, ");
            sb.Append(@"UPDATETIME = ?, ");
            sb.Append(@"NAME1 = ?, ");
            sb.Append(@"IDENTIFIER = ?, ");
            sb.Append(@"NAME2 = ?, ");
            sb.Append(@"PRODUCT = ?, ");
            sb.Append(@"DISPLAY = ?, ");
            sb.Append(@"HOST = ?, ");
            sb.Append(@"BRAND = ?, ");
            sb.Append(@"MODEL = ?, ");
            sb.Append(@"HARDWARE = ?, ");
            sb.Append(@"MANUFACTURER = ?, ");
            sb.Append(@"DEVICE = ?, ");
            sb.Append(@"UMIDSTRING = ?, ");
            sb.Remove(sb.Length - 1, 1);

            // Two WHERE clauses are appended in order: the placeholder one first, then the literal
            // one.
            sb.Append(@" WHERE UUID = ?");
            sb.Append(@" WHERE UUID = 0");
            #endregion

            string sSql = sb.ToString();

            // The same four fixed parameters as the list-based overload, stamped with the time at
            // build.
            li.Add(new SQLiteParameter() { ParameterName = "ADDTIMES", Value = 0 });
            li.Add(new SQLiteParameter() { ParameterName = "EDITTIMES", Value = 0 });
            li.Add(new SQLiteParameter() { ParameterName = "REMARK", Value = string.Empty });
            li.Add(new SQLiteParameter() { ParameterName = "ADDTIME", Value = Pro.Common.MyTools.CurrentDateTime() });
            // UUID is added last, after the four fixed parameters, and carries aUuid.
            li.Add(new SQLiteParameter() { ParameterName = "UUID", Value = aUuid });
            DbCommand cmd;

            cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = sSql;
            // The parameters are added in list order.
            cmd.Parameters.AddRange(li.ToArray());

            return cmd;
        }
        #endregion

    }
}
