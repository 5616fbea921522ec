using System.Collections.Generic;
using System.Data.Common;
using System.Text;

using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.DalSQLite.Basic;
using System.Data.SQLite;
using Pro.Common;
using System.Runtime.CompilerServices;
using Sql;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// 移动端短标题表数据访问对象。
    /// </summary>
    public partial class DMobileShortSublinks : DBasic, IMobileShortSublinks
    {
        /// <summary>
        /// 获取查询JW_MobileShortSublinks表数据的SQL命令。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder sMbSel = new StringBuilder();
            List<SQLiteParameter> lstPara = new List<SQLiteParameter>();
            sMbSel.Append("Select ");
            if (aColumns == null || aColumns.Length == 0)
            {
                // With no columns given, every column of the table is selected.
                sMbSel.Append(JW_MobileShortSublinks.TableName + ".*");
            }
            else
            {
                foreach (SqlColumn column in aColumns)
                {
                    if (string.IsNullOrEmpty(column.TableName))
                    {
                        // A column without a table name is written unqualified, so it must be
                        // unambiguous in the query.
                        sMbSel.Append(column.ColumnName + ",");
                    }
                    else
                    {
                        sMbSel.Append(column.TableName + "." + column.ColumnName + ",");
                    }
                }
                // Drops the trailing comma left by the last column.
                sMbSel.Remove(sMbSel.Length - 1, 1);
            }
            sMbSel.Append(" From " + JW_MobileShortSublinks.TableName);
            // AppendWhere both writes the WHERE text and collects its parameters into lstPara,
            // which are attached to the command below.
            SqlClauseBuilder.AppendWhere(sMbSel, aWhere, lstPara);
            // GROUP BY is appended before ORDER BY, so a query given both sorts and groups
            // produces clauses in the order SQLite requires.
            SqlClauseBuilder.AppendGroupBy(sMbSel, aGroups);
            SqlClauseBuilder.AppendOrderBy(sMbSel, aSorts);
            sMbSel.Append(";");

            // The connection is assigned but not opened here; opening it and disposing the command
            // are left to the caller.
            DbCommand command = new SQLiteCommand();
            command.Connection = aConn;
            command.CommandText = sMbSel.ToString();
            command.Parameters.AddRange(lstPara.ToArray());
            return command;
        }

        /// <summary>
        /// 获取按照条件更新JW_MobileShortSublinks表字段值的SQL命令。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {
            if (aColumns == null || aColumns.Length == 0)
            {
                // With no columns to set, a bare ";" command is returned instead of null, so the
                // caller can still run it and nothing is changed.
                return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = ";" };
            }

            StringBuilder sMbSel = new StringBuilder();
            List<SQLiteParameter> lstPara = new List<SQLiteParameter>();
            sMbSel.Append("UPDATE " + JW_MobileShortSublinks.TableName + " Set ");
            foreach (string column in aColumns)
            {
                // Each column name is used as both the target and the parameter name. For "Title"
                // this gives "Title=@Title", so the caller must add a parameter named Title to the
                // returned command.
                sMbSel.Append(column + "=@" + column + ",");
            }
            // Drops the trailing comma left by the last SET item.
            sMbSel.Remove(sMbSel.Length - 1, 1);

            // No parameter values for the SET list are added here, only those produced by the
            // WHERE filter. If aWhere yields no condition, the update reaches every row of the
            // table.
            SqlClauseBuilder.AppendWhere(sMbSel, aWhere, lstPara);
            sMbSel.Append(";");

            DbCommand command = new SQLiteCommand();
            command.Connection = aConn;
            command.CommandText = sMbSel.ToString();
            command.Parameters.AddRange(lstPara.ToArray());
            return command;
        }

        /// <summary>
        /// 获取按照Uuid更新JW_MobileShortSublinks表字段值的SQL命令。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns)
        {
            if (aColumns == null || aColumns.Length == 0)
            {
                // Same empty-column rule as the filter overload: a no-op ";" command is returned.
                return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = ";" };
            }

            StringBuilder sMbSel = new StringBuilder();
            List<SQLiteParameter> lstPara = new List<SQLiteParameter>();
            sMbSel.Append("UPDATE " + JW_MobileShortSublinks.TableName + " Set ");
            foreach (string column in aColumns)
            {
                sMbSel.Append(column + "=@" + column + ",");
            }
            sMbSel.Remove(sMbSel.Length - 1, 1);
            sMbSel.Append(" WHERE  UUID=@UUID");
            sMbSel.Append(";");
            // Added under the name "UUID" to match the @UUID placeholder in the WHERE text.
            lstPara.Add(new SQLiteParameter() { ParameterName = "UUID", Value = aUuid });

            DbCommand command = new SQLiteCommand();
            command.Connection = aConn;
            command.CommandText = sMbSel.ToString();
            command.Parameters.AddRange(lstPara.ToArray());
            return command;
        }

        // The restore commands name another product's soft-delete columns (DeleteMark, DeleteBy, CreatedMac, ...),
        // which JW_MobileShortSublinks does not have: they stay out of the build.
#if MOBILESHORTSUBLINKS_SOFT_DELETE
        /// <summary>
        /// 获取按照条件恢复（否定逻辑删除标记）JW_MobileShortSublinks表数据的SQL命令。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            StringBuilder sMbSel = new StringBuilder();
            List<SQLiteParameter> lstPara = new List<SQLiteParameter>();
            // The restore command sets the delete mark, delete-by and reason back to 0/empty and
            // stamps DeleteTime with the current time. It also rewrites the modified and created
            // audit columns.
            sMbSel.Append("UPDATE " + JW_MobileShortSublinks.TableName + " Set ");
            sMbSel.Append(JW_MobileShortSublinks.DeleteMark + "=@" + JW_MobileShortSublinks.DeleteMark + ",");
            sMbSel.Append(JW_MobileShortSublinks.DeleteBy + "=@" + JW_MobileShortSublinks.DeleteBy + ",");
            sMbSel.Append(JW_MobileShortSublinks.DeleteReason + "=@" + JW_MobileShortSublinks.DeleteReason + ",");
            sMbSel.Append(JW_MobileShortSublinks.DeleteTime + "=@" + JW_MobileShortSublinks.DeleteTime + ",");
            sMbSel.Append(JW_MobileShortSublinks.LastModifiedBy + "=@" + JW_MobileShortSublinks.LastModifiedBy + ",");
            sMbSel.Append(JW_MobileShortSublinks.LastModifiedMac + "=@" + JW_MobileShortSublinks.LastModifiedMac + ",");
            sMbSel.Append(JW_MobileShortSublinks.LastModifiedIP + "=@" + JW_MobileShortSublinks.LastModifiedIP + ",");
            sMbSel.Append(JW_MobileShortSublinks.LastModifiedTime + "=@" + JW_MobileShortSublinks.LastModifiedTime + ",");
            sMbSel.Append(JW_MobileShortSublinks.CreatedBy + "=@" + JW_MobileShortSublinks.CreatedBy + ",");
            sMbSel.Append(JW_MobileShortSublinks.CreatedMac + "=@" + JW_MobileShortSublinks.CreatedMac + ",");
            sMbSel.Append(JW_MobileShortSublinks.CreatedIP + "=@" + JW_MobileShortSublinks.CreatedIP + ",");
            sMbSel.Append(JW_MobileShortSublinks.CreatedTime + "=@" + JW_MobileShortSublinks.CreatedTime + ",");
            // Drops the trailing comma left after the CreatedTime item.
            sMbSel.Remove(sMbSel.Length - 1, 1);

            SqlClauseBuilder.AppendWhere(sMbSel, aWhere, lstPara);
            sMbSel.Append(";");

            // Parameters are named without the '@' prefix used in the SQL text and are matched by
            // name. The filter parameters from AppendWhere are already in the list, so a filter on
            // DeleteMark, DeleteBy, DeleteReason or DeleteTime would add a second parameter of the
            // same name.
            lstPara.Add(new SQLiteParameter() { ParameterName = "DeleteMark", Value = 0 });
            lstPara.Add(new SQLiteParameter() { ParameterName = "DeleteBy", Value = 0 });
            lstPara.Add(new SQLiteParameter() { ParameterName = "DeleteReason", Value = string.Empty });
            // Only four of the twelve placeholders in the SET list get a value here. The Modified
            // and Created placeholders need parameters that the caller adds to the command before
            // it runs.
            lstPara.Add(new SQLiteParameter() { ParameterName = JW_MobileShortSublinks.DeleteTime, Value = MyTools.CurrentDateTime() });

            DbCommand command = new SQLiteCommand();
            command.Connection = aConn;
            command.CommandText = sMbSel.ToString();
            command.Parameters.AddRange(lstPara.ToArray());
            return command;
        }

        /// <summary>
        /// 获取按照UUID恢复（否定逻辑删除标记）JW_MobileShortSublinks表数据的SQL命令。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, long aUuid)
        {
            StringBuilder sMbSel = new StringBuilder();
            List<SQLiteParameter> lstPara = new List<SQLiteParameter>();
            sMbSel.Append("UPDATE " + JW_MobileShortSublinks.TableName + " Set ");
            // Same SET list as the filter overload; only the WHERE part differs, matching on UUID.
            sMbSel.Append(JW_MobileShortSublinks.DeleteMark + "=@" + JW_MobileShortSublinks.DeleteMark + ",");
            sMbSel.Append(JW_MobileShortSublinks.DeleteBy + "=@" + JW_MobileShortSublinks.DeleteBy + ",");
            sMbSel.Append(JW_MobileShortSublinks.DeleteReason + "=@" + JW_MobileShortSublinks.DeleteReason + ",");
            sMbSel.Append(JW_MobileShortSublinks.DeleteTime + "=@" + JW_MobileShortSublinks.DeleteTime + ",");
            sMbSel.Append(JW_MobileShortSublinks.LastModifiedBy + "=@" + JW_MobileShortSublinks.LastModifiedBy + ",");
            sMbSel.Append(JW_MobileShortSublinks.LastModifiedMac + "=@" + JW_MobileShortSublinks.LastModifiedMac + ",");
            sMbSel.Append(JW_MobileShortSublinks.LastModifiedIP + "=@" + JW_MobileShortSublinks.LastModifiedIP + ",");
            sMbSel.Append(JW_MobileShortSublinks.LastModifiedTime + "=@" + JW_MobileShortSublinks.LastModifiedTime + ",");
            sMbSel.Append(JW_MobileShortSublinks.CreatedBy + "=@" + JW_MobileShortSublinks.CreatedBy + ",");
            sMbSel.Append(JW_MobileShortSublinks.CreatedMac + "=@" + JW_MobileShortSublinks.CreatedMac + ",");
            sMbSel.Append(JW_MobileShortSublinks.CreatedIP + "=@" + JW_MobileShortSublinks.CreatedIP + ",");
            sMbSel.Append(JW_MobileShortSublinks.CreatedTime + "=@" + JW_MobileShortSublinks.CreatedTime + ",");
            sMbSel.Remove(sMbSel.Length - 1, 1);
            // The two spaces before UUID are harmless to SQLite. The UUID parameter is added last,
            // after the restore values, and is matched by name, not by position.
            sMbSel.Append(" WHERE  UUID=@UUID");
            sMbSel.Append(";");

            lstPara.Add(new SQLiteParameter() { ParameterName = "DeleteMark", Value = 0 });
            lstPara.Add(new SQLiteParameter() { ParameterName = "DeleteBy", Value = 0 });
            lstPara.Add(new SQLiteParameter() { ParameterName = "DeleteReason", Value = string.Empty });
            lstPara.Add(new SQLiteParameter() { ParameterName = JW_MobileShortSublinks.DeleteTime, Value = MyTools.CurrentDateTime() });
            lstPara.Add(new SQLiteParameter() { ParameterName = "UUID", Value = aUuid });

            DbCommand command = new SQLiteCommand();
            command.Connection = aConn;
            command.CommandText = sMbSel.ToString();
            command.Parameters.AddRange(lstPara.ToArray());
            return command;
        }
#endif
    }
}
