using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using Editor.Domain.EditorDB;
using Editor.DalInterface.EditorDB;
using System.Data.SqlClient;
using System.Data.SQLite;
using Editor.DalSQLite.Basic;
using System.Runtime.CompilerServices;
using Editor.Domain;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DSeniorHolography : DBasic, ISeniorHolography
    {
        /// <summary> 
        /// 获取更新命令 
        /// </summary> 
        /// <param name="aConn">业务连接</param> 
        /// <param name="aWhere">查询条件集合</param> 
        /// <param name="aColumns">array column</param> 
        /// <returns>更新命令</returns> 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {
            // 验证 
            if (aColumns == null || aColumns.Length == 0) return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = @"select 1" };
            // Reaching this point means at least one column was given. An empty or null column
            // list returns a plain "select 1" command instead, so callers always get a command
            // they can run.
            StringBuilder zSql = new StringBuilder();
            List<SQLiteParameter> zParameters = new List<SQLiteParameter>();

            // 组装命令 
            zSql.Append(@"Update " + JW_SeniorHolography.TableName + @" SET ");
            foreach (var item in aColumns)
            {
                // Each column binds to a parameter named "@" plus the column name. This method
                // adds no values for these columns, so the caller must add a parameter under
                // exactly that name for every column passed. Column names go into the SQL text as
                // given, so they must be column names of this table.
                zSql.Append(item + "=@" + item + @",");
            }
            // Drops the trailing comma from the last pair. The guard above ensures at least one
            // column, so one comma always exists. For columns A and B, "A=@A,B=@B," becomes
            // "A=@A,B=@B".
            zSql.Remove(zSql.Length - 1, 1);

            // 加入条件 
            DBaseUtil.InitWhere(zSql, aWhere, zParameters);

            // 追加条件 
            zSql.Append(@"select 1");

            // The command only gets a connection. Any transaction has to be set by the caller.
            DbCommand zCommand = new SQLiteCommand();
            zCommand.Connection = aConn;
            zCommand.CommandText = zSql.ToString();
            // Only the filter parameters from InitWhere are attached here. Values for the SET
            // columns are added by the caller to the returned command.
            zCommand.Parameters.AddRange(zParameters.ToArray());
            return zCommand;
        }

        /// <summary> 
        /// 获取更新命令 
        /// </summary> 
        /// <param name="aConn">业务连接</param> 
        /// <param name="aUuid">主键</param> 
        /// <param name="aColumns">array column</param> 
        /// <returns>更新命令</returns> 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, Int64 aUuid, params string[] aColumns)
        {
            // 验证 
            if (aColumns == null || aColumns.Length == 0) return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = @"select 1" };
            // Reaching this point means at least one column was given; an empty list yields a
            // "select 1" command instead.
            StringBuilder zSql = new StringBuilder();
            List<SQLiteParameter> zParameters = new List<SQLiteParameter>();

            // 组装命令 
            zSql.Append(@"Update " + JW_SeniorHolography.TableName + @" SET ");
            foreach (var item in aColumns)
            {
                // Each column binds to "@" plus its own name. The caller must supply a value for
                // each one; only the key parameter is added here.
                zSql.Append(item + "=@" + item + @",");
            }
            // Drops the trailing comma from the last pair. The guard above ensures at least one
            // column, so one comma always exists.
            zSql.Remove(zSql.Length - 1, 1);

            // 追加条件 
            zSql.Append(" Where " + JW_SeniorHolography.JW_UUID + "=@" + JW_SeniorHolography.JW_UUID);

            // 追加条件 
            zSql.Append(@";select 1");
            // 追加参数 
            zParameters.Add(new SQLiteParameter() { ParameterName = "@" + JW_SeniorHolography.JW_UUID, Value = aUuid });

            // The command only gets a connection. Any transaction has to be set by the caller.
            DbCommand zCommand = new SQLiteCommand();
            zCommand.Connection = aConn;
            zCommand.CommandText = zSql.ToString();
            // Only the key parameter is attached here; values for the SET columns are added by the
            // caller.
            zCommand.Parameters.AddRange(zParameters.ToArray());
            return zCommand;
        }

#if DSENIORHOLOGRAPHY_MARKDEL
        // Another product's restore: it clears a delete mark and resets JW_MarkDel, SortCode, Remark, JW_DeleteTime and
        // x_box_JHS/x_LAYER/x_SIZE/x_NOW_COST/... columns that no holography table holds; the restore over this table's
        // columns is written in DSeniorHolography.Commands.cs.
        /// <summary>
        /// Builds an update that brings back the records matching the filter by clearing the delete
        /// mark, stamping the update time and resetting the listed fields.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            StringBuilder zSql = new StringBuilder();
            List<SQLiteParameter> zParameters = new List<SQLiteParameter>();

            // 增加 
            zSql.Append(@"Update " + JW_SeniorHolography.TableName + @" SET ");
            // Every column in this list binds to a parameter of its own name. Any column here
            // whose parameter is not added below must be given a value on the returned command
            // before it runs.
            zSql.Append(JW_SeniorHolography.JW_MarkDel + "=@" + JW_SeniorHolography.JW_MarkDel + @",");
            zSql.Append(JW_SeniorHolography.SortCode + "=@" + JW_SeniorHolography.SortCode + @",");
            zSql.Append(JW_SeniorHolography.Remark + "=@" + JW_SeniorHolography.Remark + @",");
            zSql.Append(JW_SeniorHolography.JW_DeleteTime + "=@" + JW_SeniorHolography.JW_DeleteTime + @",");
            zSql.Append(JW_SeniorHolography.x_box_JHS + "=@" + JW_SeniorHolography.x_box_JHS + @",");
            zSql.Append(JW_SeniorHolography.x_LAYER + "=@" + JW_SeniorHolography.x_LAYER + @",");
            zSql.Append(JW_SeniorHolography.x_SIZE + "=@" + JW_SeniorHolography.x_SIZE + @",");
            zSql.Append(JW_SeniorHolography.x_NOW_COST + "=@" + JW_SeniorHolography.x_NOW_COST + @",");
            zSql.Append(JW_SeniorHolography.x_COUNT + "=@" + JW_SeniorHolography.x_COUNT + @",");
            zSql.Append(JW_SeniorHolography.x_SURFACE_TYPE + "=@" + JW_SeniorHolography.x_SURFACE_TYPE + @",");
            zSql.Append(JW_SeniorHolography.x_CARD_POSITION + "=@" + JW_SeniorHolography.x_CARD_POSITION + @",");
            zSql.Append(JW_SeniorHolography.x_CARD_COUNT + "=@" + JW_SeniorHolography.x_CARD_COUNT + @",");
            zSql.Append(JW_SeniorHolography.x_IS_WHL + "=@" + JW_SeniorHolography.x_IS_WHL + @",");
            zSql.Append(JW_SeniorHolography.x_WHL_COUNT + "=@" + JW_SeniorHolography.x_WHL_COUNT + @",");
            zSql.Append(JW_SeniorHolography.x_IS_YINWEI + "=@" + JW_SeniorHolography.x_IS_YINWEI + @",");
            zSql.Append(JW_SeniorHolography.x_YINWEI + "=@" + JW_SeniorHolography.x_YINWEI + @",");
            zSql.Append(JW_SeniorHolography.x_DESIGN_TYPE + "=@" + JW_SeniorHolography.x_DESIGN_TYPE + @",");
            zSql.Append(JW_SeniorHolography.x_IS_GLUE_PRECOAT + "=@" + JW_SeniorHolography.x_IS_GLUE_PRECOAT + @",");
            zSql.Append(JW_SeniorHolography.x_PLATEMAKING_UUID + "=@" + JW_SeniorHolography.x_PLATEMAKING_UUID + @",");
            zSql.Append(JW_SeniorHolography.x_IS_PLATEMAKING + "=@" + JW_SeniorHolography.x_IS_PLATEMAKING + @",");
            zSql.Append(JW_SeniorHolography.JW_LastUpdateTime + "=@" + JW_SeniorHolography.JW_LastUpdateTime + @",");
            zSql.Remove(zSql.Length - 1, 1);

            // 处理条件参数 
            DBaseUtil.InitWhere(zSql, aWhere, zParameters);

            zSql.Append(@"select 1");

            // 添加参数 
            zParameters.Add(new SQLiteParameter() { ParameterName = "@" + JW_SeniorHolography.JW_MarkDel, Value = 0 });
            // A restored record gets a zero size and an empty remark, and its delete mark set to
            // 0.
            zParameters.Add(new SQLiteParameter() { ParameterName = "@" + JW_SeniorHolography.x_SIZE, Value = 0 });
            zParameters.Add(new SQLiteParameter() { ParameterName = "@" + JW_SeniorHolography.Remark, Value = string.Empty });
            // The update time is taken when the command is built, not when it runs. A command kept
            // and run later records the earlier time.
            zParameters.Add(new SQLiteParameter() { ParameterName = "@" + JW_SeniorHolography.JW_LastUpdateTime, Value = MyTools.CurrentDateTime() });

            // The command only gets a connection; the caller sets any transaction and runs it.
            DbCommand zCommand = new SQLiteCommand();
            zCommand.Connection = aConn;
            zCommand.CommandText = zSql.ToString();
            zCommand.Parameters.AddRange(zParameters.ToArray());
            return zCommand;
        }

        /// <summary>
        /// Builds an update that brings back the single record with the given key, the same way as
        /// the filtered version.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, Int64 aUuid)
        {
            StringBuilder zSql = new StringBuilder();
            List<SQLiteParameter> zParameters = new List<SQLiteParameter>();

            // 增加 
            zSql.Append(@"Update " + JW_SeniorHolography.TableName + @" SET ");
            // Every column in this list binds to a parameter of its own name. Columns without a
            // parameter added below must be given a value on the returned command before it runs.
            zSql.Append(JW_SeniorHolography.JW_MarkDel + "=@" + JW_SeniorHolography.JW_MarkDel + @",");
            zSql.Append(JW_SeniorHolography.SortCode + "=@" + JW_SeniorHolography.SortCode + @",");
            zSql.Append(JW_SeniorHolography.Remark + "=@" + JW_SeniorHolography.Remark + @",");
            zSql.Append(JW_SeniorHolography.JW_DeleteTime + "=@" + JW_SeniorHolography.JW_DeleteTime + @",");
            zSql.Append(JW_SeniorHolography.x_box_JHS + "=@" + JW_SeniorHolography.x_box_JHS + @",");
            zSql.Append(JW_SeniorHolography.x_LAYER + "=@" + JW_SeniorHolography.x_LAYER + @",");
            zSql.Append(JW_SeniorHolography.x_SIZE + "=@" + JW_SeniorHolography.x_SIZE + @",");
            zSql.Append(JW_SeniorHolography.x_NOW_COST + "=@" + JW_SeniorHolography.x_NOW_COST + @",");
            zSql.Append(JW_SeniorHolography.x_COUNT + "=@" + JW_SeniorHolography.x_COUNT + @",");
            zSql.Append(JW_SeniorHolography.x_SURFACE_TYPE + "=@" + JW_SeniorHolography.x_SURFACE_TYPE + @",");
            zSql.Append(JW_SeniorHolography.x_CARD_POSITION + "=@" + JW_SeniorHolography.x_CARD_POSITION + @",");
            zSql.Append(JW_SeniorHolography.x_CARD_COUNT + "=@" + JW_SeniorHolography.x_CARD_COUNT + @",");
            zSql.Append(JW_SeniorHolography.x_IS_WHL + "=@" + JW_SeniorHolography.x_IS_WHL + @",");
            zSql.Append(JW_SeniorHolography.x_WHL_COUNT + "=@" + JW_SeniorHolography.x_WHL_COUNT + @",");
            zSql.Append(JW_SeniorHolography.x_IS_YINWEI + "=@" + JW_SeniorHolography.x_IS_YINWEI + @",");
            zSql.Append(JW_SeniorHolography.x_YINWEI + "=@" + JW_SeniorHolography.x_YINWEI + @",");
            zSql.Append(JW_SeniorHolography.x_DESIGN_TYPE + "=@" + JW_SeniorHolography.x_DESIGN_TYPE + @",");
            zSql.Append(JW_SeniorHolography.x_IS_GLUE_PRECOAT + "=@" + JW_SeniorHolography.x_IS_GLUE_PRECOAT + @",");
            zSql.Append(JW_SeniorHolography.x_PLATEMAKING_UUID + "=@" + JW_SeniorHolography.x_PLATEMAKING_UUID + @",");
            zSql.Append(JW_SeniorHolography.x_IS_PLATEMAKING + "=@" + JW_SeniorHolography.x_IS_PLATEMAKING + @",");
            zSql.Append(JW_SeniorHolography.JW_LastUpdateTime + "=@" + JW_SeniorHolography.JW_LastUpdateTime + @",");
            zSql.Remove(zSql.Length - 1, 1);

            // 追加条件 
            zSql.Append(" Where " + JW_SeniorHolography.JW_UUID + "=@" + JW_SeniorHolography.JW_UUID);

            // 追加条件 
            zSql.Append(@";select 1");
            // 添加参数 
            zParameters.Add(new SQLiteParameter() { ParameterName = "@" + JW_SeniorHolography.JW_MarkDel, Value = 0 });
            // A restored record gets a zero size and an empty remark, and its delete mark set to
            // 0.
            zParameters.Add(new SQLiteParameter() { ParameterName = "@" + JW_SeniorHolography.x_SIZE, Value = 0 });
            zParameters.Add(new SQLiteParameter() { ParameterName = "@" + JW_SeniorHolography.Remark, Value = string.Empty });
            // The update time is taken when the command is built, not when it runs.
            zParameters.Add(new SQLiteParameter() { ParameterName = "@" + JW_SeniorHolography.JW_LastUpdateTime, Value = MyTools.CurrentDateTime() });
            // Parameters are matched by name, so adding the key last does not affect binding.
            zParameters.Add(new SQLiteParameter() { ParameterName = "@" + JW_SeniorHolography.JW_UUID, Value = aUuid });


            // The command only gets a connection; the caller sets any transaction and runs it.
            DbCommand zCommand = new SQLiteCommand();
            zCommand.Connection = aConn;
            zCommand.CommandText = zSql.ToString();
            zCommand.Parameters.AddRange(zParameters.ToArray());
            return zCommand;
        }
#endif

    }
}
