using Pro.Common;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Text;
using Editor.DalInterface;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorDB;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// 神级圣手表，数据表操作类
    /// </summary>
    public partial class DSeniorNavigationSupremacy : DBasic, ISeniorNavigationSupremacy
    {

        /// <summary>
        /// 获取Select命名对象
        /// </summary>
        /// <param name="aConn">数据库连接对象</param>
        /// <param name="aWhere">查询条件</param>
        /// <param name="aSorts">排序对象</param>
        /// <param name="aGroups">分组对象</param>
        /// <param name="aColumns">查询列</param>
        /// <returns>配好的命令对象</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder sql = new StringBuilder();
            List<SQLiteParameter> paramsList = new List<SQLiteParameter>();
            // DISTINCT collapses identical result rows, so a narrow column list can return fewer
            // rows than the table holds.
            sql.Append("SELECT DISTINCT ");
            if (aColumns == null || aColumns.Length == 0)
            {
                // A null or empty column list selects every column of this table.
                sql.Append(JW_SeniorNavigationSupremacy.TableName + ".*");//如果没有传入列参数，那么就是查询全部
            }
            else
            {
                foreach (SqlColumn column in aColumns)//如果传入了列参数，那么就是查询参数中指定的列
                {
                    // A column without a table name is written unqualified, and its name must be
                    // unique among the tables in the query.
                    if (string.IsNullOrEmpty(column.TableName))
                        sql.Append(column.ColumnName + ",");
                    else
                        sql.Append(column.TableName + "." + column.ColumnName + ",");
                }
                // Drops the trailing comma after the last column. The loop always ran at least
                // once here, so there is a comma to remove.
                sql.Remove(sql.Length - 1, 1);
            }
            sql.Append(" FROM " + JW_SeniorNavigationSupremacy.TableName + " ");


            // Condition values go in as parameters collected in paramsList. Grouping and sorting
            // are appended after the condition in this order.
            Sql.SqlClauseBuilder.AppendWhere(sql, aWhere, paramsList);
            Sql.SqlClauseBuilder.AppendGroupBy(sql, aGroups);
            Sql.SqlClauseBuilder.AppendOrderBy(sql, aSorts);
            sql.Append(";");

            // The command is only built, never executed. The caller runs and disposes it.
            DbCommand command = new SQLiteCommand();
            command.Connection = aConn;
            command.CommandText = sql.ToString();
            command.Parameters.AddRange(paramsList.ToArray());
            return command;
        }

        /// <summary>
        /// 获取Update命令对象
        /// </summary>
        /// <param name="aConn">数据库连接对象</param>
        /// <param name="aWhere">查询条件</param>
        /// <param name="aColumns">需要更新的列</param>
        /// <returns>配好的命令对象</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn,List<SqlWhere> aWhere, params string[] aColumns)
        {
            // No columns means nothing to update, so a command holding only ";" is returned.
            if (aColumns == null || aColumns.Length == 0)//如果没有要更新的列，那么什么也不做
            {
                // The connection is cast here, so it must be a SQLiteConnection, or this throws
                // InvalidCastException.
                return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = ";" };
            }

            StringBuilder sql = new StringBuilder();
            List<SQLiteParameter> paramsList = new List<SQLiteParameter>();
            sql.Append("UPDATE " + JW_SeniorNavigationSupremacy.TableName + " SET ");
            foreach (string column in aColumns)//拼接要更新的列
            {
                // Each column is bound to a parameter of the same name, for example
                // "X_Buildings_Uuid0= @X_Buildings_Uuid0". The caller must add those values before
                // running the command. Column names go into the SQL text as they are, so they must
                // be real column names.
                sql.Append(column + "= @" + column + ",");
            }
            // Drops the trailing comma after the last SET item.
            sql.Remove(sql.Length - 1, 1);

            // Only the condition parameters are added here. The column values come from the
            // caller.
            Sql.SqlClauseBuilder.AppendWhere(sql, aWhere, paramsList);
            sql.Append(";");

            DbCommand command = new SQLiteCommand();
            command.Connection = aConn;
            command.CommandText = sql.ToString();
            command.Parameters.AddRange(paramsList.ToArray());
            return command;
        }
        /// <summary>
        /// 获取Update命令对象(由于大部分表都是使用uuid作为主键的,因此了以下方法方便使用)
        /// </summary>
        /// <param name="aConn">数据库连接对象</param>
        /// <param name="aUuid">Uuid列的值</param>
        /// <param name="aColumns">需要更新的列</param>
        /// <returns>配好的命令对象</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns)
        {
            // Same empty-column rule as the overload that takes conditions. The connection must
            // also be a SQLiteConnection.
            if (aColumns == null || aColumns.Length == 0)//如果没有要更新的列，那么什么也不做
            {
                return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = ";" };
            }

            StringBuilder sql = new StringBuilder();
            List<SQLiteParameter> paramsList = new List<SQLiteParameter>();
            sql.Append("UPDATE " + JW_SeniorNavigationSupremacy.TableName + " SET ");
            foreach (string column in aColumns)//拼接要更新的列
            {
                sql.Append(column + "= @" + column + ",");
            }
            sql.Remove(sql.Length - 1, 1);

            // Targets exactly one entry by its Uuid key.
            sql.Append(" WHERE Uuid = @UUID");
            sql.Append(";");

            // Named as its callers set it (SetParameter(cmd, "UUID", ...)).
            paramsList.Add(new SQLiteParameter() { ParameterName = "UUID", Value = aUuid });

            DbCommand command = new SQLiteCommand();
            command.Connection = aConn;
            command.CommandText = sql.ToString();
            command.Parameters.AddRange(paramsList.ToArray());
            return command;
        }

        
        
#if DSENIORNAVIGATIONSUPREMACY_BUILDINGS
        // Another product's restore: it clears Buildings_Uuid0..3, Name_TextEffect_Uuid*, Name_EditorModel_Uuid ...
        // columns that no navigation-supremacy table holds; the restore over this table's columns is written in
        // DSeniorNavigationSupremacy.Table.cs.
        /// <summary>
        /// 获取还原命令对象
        /// </summary>
        /// <param name="aConn">数据库连接对象</param>
        /// <param name="aWhere">查询条件</param>
        /// <returns>配好的命令对象</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            StringBuilder sql = new StringBuilder();
            List<SQLiteParameter> paramsList = new List<SQLiteParameter>();
            // Resets an entry by clearing its settings to NULL. The row itself is kept, and rows
            // are chosen by the given conditions.
            sql.Append("UPDATE " + JW_SeniorNavigationSupremacy.TableName + " SET ");
            
			// Slots 0, 1 and 2 each clear the building, its following, independent and wait flags,
			// its X, Y and Z position, radius, colour and label. Slot 3 clears only the building.
			// The editor model name is cleared last.
			sql.Append("Buildings_Uuid0=NULL,");
			sql.Append("IsFollowing_Buildings_Uuid0=NULL,");
			sql.Append("IsIndependent_Buildings_Uuid0=NULL,");
			sql.Append("IsWait_Buildings_Uuid0=NULL,");
			sql.Append("X_Buildings_Uuid0=NULL,");
			sql.Append("Y_Buildings_Uuid0=NULL,");
			sql.Append("Z_Buildings_Uuid0=NULL,");
			sql.Append("Radius_Buildings_Uuid0=NULL,");
			sql.Append("HexadecimalColor_Buildings_Uuid0=NULL,");
			sql.Append("Name_TextEffect_Uuid0=NULL,");
			sql.Append("Buildings_Uuid1=NULL,");
			sql.Append("IsFollowing_Buildings_Uuid1=NULL,");
			sql.Append("IsIndependent_Buildings_Uuid1=NULL,");
			sql.Append("IsWait_Buildings_Uuid1=NULL,");
			sql.Append("X_Buildings_Uuid1=NULL,");
			sql.Append("Y_Buildings_Uuid1=NULL,");
			sql.Append("Z_Buildings_Uuid1=NULL,");
			sql.Append("Radius_Buildings_Uuid1=NULL,");
			sql.Append("HexadecimalColor_Buildings_Uuid1=NULL,");
			sql.Append("Name_TextEffect_Uuid1=NULL,");
			sql.Append("Buildings_Uuid2=NULL,");
			sql.Append("IsFollowing_Buildings_Uuid2=NULL,");
			sql.Append("IsIndependent_Buildings_Uuid2=NULL,");
			sql.Append("IsWait_Buildings_Uuid2=NULL,");
			sql.Append("X_Buildings_Uuid2=NULL,");
			sql.Append("Y_Buildings_Uuid2=NULL,");
			sql.Append("Z_Buildings_Uuid2=NULL,");
			sql.Append("Radius_Buildings_Uuid2=NULL,");
			sql.Append("HexadecimalColor_Buildings_Uuid2=NULL,");
			sql.Append("Name_TextEffect_Uuid2=NULL,");
			sql.Append("Buildings_Uuid3=NULL,");
			sql.Append("Name_EditorModel_Uuid=NULL,");
            // Drops the trailing comma after the last SET item.
            sql.Remove(sql.Length - 1, 1);

            // Without matching conditions, the reset applies to whatever rows the condition text
            // selects.
            Sql.SqlClauseBuilder.AppendWhere(sql, aWhere, paramsList);
            sql.Append(";");

            paramsList.Add(new SQLiteParameter() { ParameterName = "Home_Uuid", Value = 0 });
            paramsList.Add(new SQLiteParameter() { ParameterName = "Memo_Allow", Value = 0 });
            paramsList.Add(new SQLiteParameter() { ParameterName = "Memo_Content", Value = string.Empty });
            paramsList.Add(new SQLiteParameter() { ParameterName = "Memo_UpdateDate", Value = MyTools.CurrentDateTime() });

            DbCommand command = new SQLiteCommand();
            command.Connection = aConn;
            command.CommandText = sql.ToString();
            command.Parameters.AddRange(paramsList.ToArray());
            return command;
           
        }
        
        /// <summary>
        /// 获取还原命令对象(由于大部分表都是使用uuid作为主键的,因此了以下方法方便使用)
        /// </summary>
        /// <param name="aConn">数据库连接对象</param>
        /// <param name="aUuid">Uuid列的值</param>
        /// <returns>配好的命令对象</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, long aUuid)
        {
            StringBuilder sql = new StringBuilder();
            List<SQLiteParameter> paramsList = new List<SQLiteParameter>();
            // Same reset as the overload that takes conditions, limited to one entry by Uuid.
            sql.Append("UPDATE " + JW_SeniorNavigationSupremacy.TableName + " SET ");
            
			// Keep this column list in step with the overload that takes conditions, so both reset
			// the same settings.
			sql.Append("Buildings_Uuid0=NULL,");
			sql.Append("IsFollowing_Buildings_Uuid0=NULL,");
			sql.Append("IsIndependent_Buildings_Uuid0=NULL,");
			sql.Append("IsWait_Buildings_Uuid0=NULL,");
			sql.Append("X_Buildings_Uuid0=NULL,");
			sql.Append("Y_Buildings_Uuid0=NULL,");
			sql.Append("Z_Buildings_Uuid0=NULL,");
			sql.Append("Radius_Buildings_Uuid0=NULL,");
			sql.Append("HexadecimalColor_Buildings_Uuid0=NULL,");
			sql.Append("Name_TextEffect_Uuid0=NULL,");
			sql.Append("Buildings_Uuid1=NULL,");
			sql.Append("IsFollowing_Buildings_Uuid1=NULL,");
			sql.Append("IsIndependent_Buildings_Uuid1=NULL,");
			sql.Append("IsWait_Buildings_Uuid1=NULL,");
			sql.Append("X_Buildings_Uuid1=NULL,");
			sql.Append("Y_Buildings_Uuid1=NULL,");
			sql.Append("Z_Buildings_Uuid1=NULL,");
			sql.Append("Radius_Buildings_Uuid1=NULL,");
			sql.Append("HexadecimalColor_Buildings_Uuid1=NULL,");
			sql.Append("Name_TextEffect_Uuid1=NULL,");
			sql.Append("Buildings_Uuid2=NULL,");
			sql.Append("IsFollowing_Buildings_Uuid2=NULL,");
			sql.Append("IsIndependent_Buildings_Uuid2=NULL,");
			sql.Append("IsWait_Buildings_Uuid2=NULL,");
			sql.Append("X_Buildings_Uuid2=NULL,");
			sql.Append("Y_Buildings_Uuid2=NULL,");
			sql.Append("Z_Buildings_Uuid2=NULL,");
			sql.Append("Radius_Buildings_Uuid2=NULL,");
			sql.Append("HexadecimalColor_Buildings_Uuid2=NULL,");
			sql.Append("Name_TextEffect_Uuid2=NULL,");
			sql.Append("Buildings_Uuid3=NULL,");
			sql.Append("Name_EditorModel_Uuid=NULL,");
            // Drops the trailing comma before the WHERE clause.
            sql.Remove(sql.Length - 1, 1);
            sql.Append(" WHERE Uuid = @Uuid");
            sql.Append(";");

            paramsList.Add(new SQLiteParameter() { ParameterName = "Home_Uuid", Value = 0 });
            paramsList.Add(new SQLiteParameter() { ParameterName = "Memo_Allow", Value = 0 });
            paramsList.Add(new SQLiteParameter() { ParameterName = "Memo_Content", Value = string.Empty });
            paramsList.Add(new SQLiteParameter() { ParameterName = "Memo_UpdateDate", Value = MyTools.CurrentDateTime() });
            // Binds @Uuid in the WHERE clause. Without it, the command has no value for the key.
            paramsList.Add(new SQLiteParameter() { ParameterName = "Uuid", Value = aUuid });

            DbCommand command = new SQLiteCommand();
            command.Connection = aConn;
            command.CommandText = sql.ToString();
            command.Parameters.AddRange(paramsList.ToArray());
            return command;
           
        }
#endif
    }
}
