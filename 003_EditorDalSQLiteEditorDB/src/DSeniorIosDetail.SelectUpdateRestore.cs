using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Data.Common;
using System.Data.SQLite;
using Pro.Common;
using Editor.Domain;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// 表SeniorIosDetail的数据访问层。
    /// </summary>
    public partial class DSeniorIosDetail : DBasic, ISeniorIosDetail
    {
        #region - 组装DbCommand -

        /// <summary>
        /// 获取查询命令
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder vSql = new StringBuilder();
            List<SQLiteParameter> vSQLParams = new List<SQLiteParameter>();

            vSql.Append(@"SELECT ");

            // A null or empty column list selects every column of the table, so callers can pass
            // nothing to read whole rows.
            if (aColumns == null || aColumns.Length == 0)
            {
                vSql.Append(JW_SeniorIosDetail.TableName + @".* ");
            }
            else
            {
                foreach (SqlColumn vItem in aColumns)
                {
                    // Columns with no table name are written bare. Otherwise they are qualified as
                    // Table.Column so they stay unambiguous when the caller supplies names from
                    // other tables.
                    if (string.IsNullOrEmpty(vItem.TableName) == true)
                    {
                        vSql.Append(vItem.ColumnName + @", ");
                    }
                    else
                    {
                        vSql.Append(vItem.TableName + @"." + vItem.ColumnName + @", ");
                    }
                }
                vSql.Remove(vSql.Length - 2, 2);
            }

            vSql.Append(@" FROM " + JW_SeniorIosDetail.TableName + @" ");

            // AppendSqlWhere writes the filter into the text and also fills vSQLParams, so the
            // parameter list must exist before this call and be attached to the command
            // afterwards.
            Sql.SqlClauseBuilder.AppendWhere(vSql, aWhere, vSQLParams);

            Sql.SqlClauseBuilder.AppendGroupBy(vSql, aGroups);

            Sql.SqlClauseBuilder.AppendOrderBy(vSql, aSorts);

            vSql.Append(@";");

            DbCommand vCommand = new SQLiteCommand();
            vCommand.Connection = aConn;
            vCommand.CommandText = vSql.ToString();
            // Parameters are attached only after CommandText is set, because every placeholder
            // comes from the WHERE clause built above.
            vCommand.Parameters.AddRange(vSQLParams.ToArray());
            return vCommand;
        }

        /// <summary>
        /// 获取修改命令
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {
            // With no columns to change, this returns a command whose text is just ";" instead of
            // building an UPDATE with an empty SET list. Callers can then execute it without
            // special-casing.
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = @";" };
            }

            StringBuilder vSql = new StringBuilder();
            List<SQLiteParameter> vSQLParams = new List<SQLiteParameter>();

            vSql.Append(@"UPDATE " + JW_SeniorIosDetail.TableName + @" SET ");

            foreach (string vItem in aColumns)
            {
                // Each column is bound to a parameter of the same name, so Remark becomes
                // Remark=@Remark. The caller must add a parameter for every listed column, and the
                // names go straight into the SQL text, so they must be column names of this table.
                vSql.Append(vItem + @"=@" + vItem + @", ");
            }
            vSql.Remove(vSql.Length - 2, 2);

            // Only the filter parameters are collected here; the SET values come from the caller.
            Sql.SqlClauseBuilder.AppendWhere(vSql, aWhere, vSQLParams);

            vSql.Append(@";");

            DbCommand vCommand = new SQLiteCommand();
            vCommand.Connection = aConn;
            vCommand.CommandText = vSql.ToString();
            vCommand.Parameters.AddRange(vSQLParams.ToArray());
            return vCommand;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns)
        {
            // Same empty-column short cut as the filtered overload.
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = @";" };
            }
    
            StringBuilder vSql = new StringBuilder();
            List<SQLiteParameter> vSQLParams = new List<SQLiteParameter>();
    
            vSql.Append(@"UPDATE " + JW_SeniorIosDetail.TableName + @" SET ");
    
            foreach (string vItem in aColumns)
            {
                vSql.Append(vItem + @"=@" + vItem + @", ");
            }
            vSql.Remove(vSql.Length - 2, 2);
    
            // Updating by uuid narrows the change to the one record with that id, without needing
            // a SqlWhere list.
            vSql.Append(" WHERE uuid = @UUID ");
            vSql.Append(@";");
    
            // The parameter name must match the @UUID placeholder written above (and the name
            // under which the callers set each row's key).
            vSQLParams.Add(new SQLiteParameter() { ParameterName = @"UUID", Value = aUuid });
    
            DbCommand vCommand = new SQLiteCommand();
            vCommand.Connection = aConn;
            vCommand.CommandText = vSql.ToString();
            vCommand.Parameters.AddRange(vSQLParams.ToArray());
            return vCommand;
        }

        #endregion - 组装DbCommand -

#if DSENIORIOSDETAIL_RECYCLEBIN
        // Another product's recycle-bin restore: it sets IosDatabaseID, IosText, CreateEmpNo, IsRecover, RecTime, RecUuid,
        // RecMac ... columns that no iOS-detail table holds (and binds none of them to a value); the restore over this
        // table's columns is written in DSeniorIosDetail.Table.cs.
        #region - 回收站 -

        /// <summary>
        /// 从回收站还原数据
        /// </summary>
        /// <param name="aConn">SQL连接</param>
        /// <param name="aWhere">查询条件</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            StringBuilder vSql = new StringBuilder();
            List<SQLiteParameter> vSQLParams = new List<SQLiteParameter>();

            vSql.Append(@"UPDATE " + JW_SeniorIosDetail.TableName + @" SET ");

            vSql.Append(@"IosDatabaseID");
            vSql.Append(@", ");
            vSql.Append(@"IosText");
            vSql.Append(@", ");
            vSql.Append(@"IosUpdatedbyVersion");
            vSql.Append(@", ");
            vSql.Append(@"CreateTime");
            vSql.Append(@", ");
            vSql.Append(@"CreateUuid");
            vSql.Append(@", ");
            vSql.Append(@"CreateEmpNo");
            vSql.Append(@", ");
            vSql.Append(@"UpdateTime");
            vSql.Append(@", ");
            vSql.Append(@"UpdateUuid");
            vSql.Append(@", ");
            vSql.Append(@"UpdateEmpNo");
            vSql.Append(@", ");
            vSql.Append(@"Remark");
            vSql.Append(@", ");
            vSql.Append(@"Uuid");
            vSql.Append(@", ");
            vSql.Append(@"IsRecover");
            vSql.Append(@", ");
            vSql.Append(@"RecTime");
            vSql.Append(@", ");
            vSql.Append(@"RecUuid");
            vSql.Append(@", ");
            vSql.Append(@"RecMac");
            vSql.Remove(vSql.Length - 1, 1);

            Sql.SqlClauseBuilder.AppendWhere(vSql, aWhere, vSQLParams);
            vSql.Append(@";");

            // The recycle-bin fields are bound to fixed values: IsRecover 0, RecUuid 0, RecMac
            // empty and RecTime the current time.
            vSQLParams.Add(new SQLiteParameter() { ParameterName = @"IsRecover", Value = 0 });
            vSQLParams.Add(new SQLiteParameter() { ParameterName = @"RecUuid", Value = 0 });
            vSQLParams.Add(new SQLiteParameter() { ParameterName = @"RecMac", Value = string.Empty });
            // RecTime is read when the command is built, not when it runs, so a command kept and
            // executed later carries the earlier time.
            vSQLParams.Add(new SQLiteParameter() { ParameterName = @"RecTime", Value = MyTools.CurrentDateTime() });

            DbCommand vCommand = new SQLiteCommand();
            vCommand.Connection = aConn;
            vCommand.CommandText = vSql.ToString();
            vCommand.Parameters.AddRange(vSQLParams.ToArray());
            return vCommand;
        }
        /// <summary>
        /// Restores a single record by its uuid, binding the same recycle-bin values as the
        /// filtered overload.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, long aUuid)
        {
            StringBuilder vSql = new StringBuilder();
            List<SQLiteParameter> vSQLParams = new List<SQLiteParameter>();
    
            vSql.Append(@"UPDATE " + JW_SeniorIosDetail.TableName + @" SET ");
            vSql.Append(@"IosDatabaseID");
            vSql.Append(@", ");
            vSql.Append(@"IosText");
            vSql.Append(@", ");
            vSql.Append(@"IosUpdatedbyVersion");
            vSql.Append(@", ");
            vSql.Append(@"CreateTime");
            vSql.Append(@", ");
            vSql.Append(@"CreateUuid");
            vSql.Append(@", ");
            vSql.Append(@"CreateEmpNo");
            vSql.Append(@", ");
            vSql.Append(@"UpdateTime");
            vSql.Append(@", ");
            vSql.Append(@"UpdateUuid");
            vSql.Append(@", ");
            vSql.Append(@"UpdateEmpNo");
            vSql.Append(@", ");
            vSql.Append(@"Remark");
            vSql.Append(@", ");
            vSql.Append(@"Uuid");
            vSql.Append(@", ");
            vSql.Append(@"IsRecover");
            vSql.Append(@", ");
            vSql.Append(@"RecTime");
            vSql.Append(@", ");
            vSql.Append(@"RecUuid");
            vSql.Append(@", ");
            vSql.Append(@"RecMac");
            vSql.Remove(vSql.Length - 1, 1);
            vSql.Append(@" WHERE uuid = @uuid ");
            vSql.Append(@";");
    
            // These four values match the filtered restore, so both overloads leave a restored row
            // in the same state.
            vSQLParams.Add(new SQLiteParameter() { ParameterName = @"IsRecover", Value = 0 });
            vSQLParams.Add(new SQLiteParameter() { ParameterName = @"RecUuid", Value = 0 });
            vSQLParams.Add(new SQLiteParameter() { ParameterName = @"RecMac", Value = string.Empty });
            vSQLParams.Add(new SQLiteParameter() { ParameterName = @"RecTime", Value = MyTools.CurrentDateTime() });
            // Bound last, alongside the recycle-bin values, to match the @uuid placeholder in the
            // WHERE clause.
            vSQLParams.Add(new SQLiteParameter() { ParameterName = @"uuid", Value = aUuid });
    
            DbCommand vCommand = new SQLiteCommand();
            vCommand.Connection = aConn;
            vCommand.CommandText = vSql.ToString();
            vCommand.Parameters.AddRange(vSQLParams.ToArray());
            return vCommand;
        }

        #endregion - 回收站 -
#endif
    }
}
