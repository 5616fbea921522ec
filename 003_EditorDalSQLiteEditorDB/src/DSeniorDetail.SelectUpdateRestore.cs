/*
 * Builds SQLite commands against the JW_SeniorDetail table for selecting, updating and restoring
 * rows. Each method writes the statement text into a StringBuilder, gathers SQLiteParameter
 * objects alongside it, and returns a command bound to the caller's connection without executing
 * it, so opening, running and disposing stay with the caller. The filtered variants pass WHERE,
 * GROUP BY and ORDER BY writing to Sql.SqlClauseBuilder, while the UUID variants write a fixed
 * UUID match themselves. The update methods add no parameters for the @column placeholders they
 * write.
 */
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DSeniorDetail : Basic.DBasic, ISeniorDetail
    {
        /// <summary>
        /// Builds a SELECT over JW_SeniorDetail: a null or empty column array selects the table's
        /// star columns, otherwise each SqlColumn is written as ColumnName, or as
        /// TableName.ColumnName when it carries a table name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder sb = new StringBuilder();
            List<SQLiteParameter> pars = new List<SQLiteParameter>();

            sb.Append("SELECT ");
            if (aColumns == null || aColumns.Length == 0)
            {
                sb.Append(JW_SeniorDetail.TableName + ".* ");
            }
            else
            {
                // Example: a column A with TableName "T" and a column B with no table give
                // "T.A,B," here, and the Remove below trims the final comma to "T.A,B".
                foreach (SqlColumn col in aColumns)
                {
                    if (string.IsNullOrEmpty(col.TableName))
                    {
                        sb.Append(col.ColumnName + ",");
                    }
                    else
                    {
                        sb.Append(col.TableName + "." + col.ColumnName + ",");
                    }
                }
                sb.Remove(sb.Length - 1, 1);
            }
            sb.Append(" FROM " + JW_SeniorDetail.TableName + "  ");
            // The clauses go in the order SQL requires (WHERE, then GROUP BY, then ORDER BY), and
            // pars is passed in so any parameters created for the WHERE conditions are attached to
            // the command below.
            Sql.SqlClauseBuilder.AppendWhere(sb, aWhere, pars);
            Sql.SqlClauseBuilder.AppendGroupBy(sb, aGroups);
            Sql.SqlClauseBuilder.AppendOrderBy(sb, aSorts);
            sb.Append(" ; "); //加分号可以实现多条件sql语句
            DbCommand command = new SQLiteCommand();
            command.Connection = aConn;
            command.CommandText = sb.ToString();
            command.Parameters.AddRange(pars.ToArray());
            return command;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {
            // With no columns there is no SET list to write, so a command holding only " ; " is
            // returned instead of broken UPDATE text; the direct cast means aConn must be an
            // SQLiteConnection on this path.
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand { Connection = (SQLiteConnection)aConn, CommandText = " ; " };
            }

            StringBuilder sb = new StringBuilder();
            List<SQLiteParameter> pars = new List<SQLiteParameter>();

            sb.Append("UPDATE " + JW_SeniorDetail.TableName + " SET ");
            foreach (string col in aColumns)
            {
                // Example: columns Remark1 and Operater give
                // "Remark1=@Remark1,Operater=@Operater," and the Remove below drops the trailing
                // comma.
                sb.Append(col + "=@" + col + ",");
            }
            sb.Remove(sb.Length - 1, 1);
            Sql.SqlClauseBuilder.AppendWhere(sb, aWhere, pars);
            sb.Append(" ; "); //加分号可以实现多条件sql语句
            DbCommand command = new SQLiteCommand();
            command.Connection = aConn;
            command.CommandText = sb.ToString();
            command.Parameters.AddRange(pars.ToArray());
            return command;
        }


        /// <summary>
        /// Same as the filtered overload but matches rows by UUID; the only parameter added is
        /// UUID, bound to aUuid.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns)
        {
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand { Connection = (SQLiteConnection)aConn, CommandText = " ; " };
            }

            StringBuilder sb = new StringBuilder();
            List<SQLiteParameter> pars = new List<SQLiteParameter>();

            sb.Append("UPDATE " + JW_SeniorDetail.TableName + " SET ");
            foreach (string col in aColumns)
            {
                sb.Append(col + "=@" + col + ",");
            }
            sb.Remove(sb.Length - 1, 1);
            // Appended only after the trailing comma is removed, so the WHERE follows the last
            // assignment directly.
            sb.Append(" Where UUID=@UUID");
            sb.Append(" ; "); //加分号可以实现多条件sql语句
            pars.Add(new SQLiteParameter { ParameterName = "UUID", Value = aUuid });
            DbCommand command = new SQLiteCommand();
            command.Connection = aConn;
            command.CommandText = sb.ToString();
            command.Parameters.AddRange(pars.ToArray());
            return command;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            StringBuilder sb = new StringBuilder();
            List<SQLiteParameter> pars = new List<SQLiteParameter>();

            sb.Append("UPDATE " + JW_SeniorDetail.TableName + " SET ");
			sb.Append("BodyType" + "=@" + "BodyType"+",");
			sb.Append("MeasureUnit" + "=@" + "MeasureUnit"+",");
			sb.Append("Remark1" + "=@" + "Remark1"+",");
			sb.Append("Remark2" + "=@" + "Remark2"+",");
			sb.Append("Remark3" + "=@" + "Remark3"+",");
			sb.Append("Remark4" + "=@" + "Remark4"+",");
			sb.Append("Remark5" + "=@" + "Remark5"+",");
			sb.Append("Remark6" + "=@" + "Remark6"+",");
			sb.Append("Remark7" + "=@" + "Remark7"+",");
			sb.Append("Remark8" + "=@" + "Remark8"+",");
			sb.Append("Remark9" + "=@" + "Remark9"+",");
			sb.Append("Remark10" + "=@" + "Remark10"+",");
			sb.Append("Operater" + "=@" + "Operater"+",");
			sb.Append("Xgsj" + "=@" + "Xgsj"+",");
            // Removes the comma left after the Xgsj assignment before the WHERE clause is added.
            sb.Remove(sb.Length - 1, 1);
            Sql.SqlClauseBuilder.AppendWhere(sb, aWhere, pars);
            sb.Append(" ; "); //加分号可以实现多条件sql语句
            // Four parameters are added once the text is complete: IsDelete and SyncFlag as 0,
            // SyncTime as an empty string, and ChangeTime from MyTools.CurrentDateTime(),
            // evaluated when the command is built rather than when it runs.
            pars.Add(new SQLiteParameter { ParameterName = "IsDelete", Value = 0 });
            pars.Add(new SQLiteParameter { ParameterName = "SyncFlag", Value = 0 });
            pars.Add(new SQLiteParameter { ParameterName = "SyncTime", Value = string.Empty });
            pars.Add(new SQLiteParameter { ParameterName = "ChangeTime", Value = MyTools.CurrentDateTime() });
            DbCommand command = new SQLiteCommand();
            command.Connection = aConn;
            command.CommandText = sb.ToString();
            command.Parameters.AddRange(pars.ToArray());
            return command;
        }

        /// <summary>
        /// UUID version of the restore command: the same fixed fourteen-column SET list and the
        /// same four added parameters, with the rows matched by UUID instead of a WHERE list.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, long aUuid)
        {
            StringBuilder sb = new StringBuilder();
            List<SQLiteParameter> pars = new List<SQLiteParameter>();

            sb.Append("UPDATE " + JW_SeniorDetail.TableName + " SET ");
			sb.Append("BodyType" + "=@" + "BodyType"+",");
			sb.Append("MeasureUnit" + "=@" + "MeasureUnit"+",");
			sb.Append("Remark1" + "=@" + "Remark1"+",");
			sb.Append("Remark2" + "=@" + "Remark2"+",");
			sb.Append("Remark3" + "=@" + "Remark3"+",");
			sb.Append("Remark4" + "=@" + "Remark4"+",");
			sb.Append("Remark5" + "=@" + "Remark5"+",");
			sb.Append("Remark6" + "=@" + "Remark6"+",");
			sb.Append("Remark7" + "=@" + "Remark7"+",");
			sb.Append("Remark8" + "=@" + "Remark8"+",");
			sb.Append("Remark9" + "=@" + "Remark9"+",");
			sb.Append("Remark10" + "=@" + "Remark10"+",");
			sb.Append("Operater" + "=@" + "Operater"+",");
			sb.Append("Xgsj" + "=@" + "Xgsj"+",");
            sb.Remove(sb.Length - 1, 1);
            sb.Append(" Where UUID=@UUID");
            sb.Append(" ; "); //加分号可以实现多条件sql语句
            pars.Add(new SQLiteParameter { ParameterName = "IsDelete", Value = 0 });
            pars.Add(new SQLiteParameter { ParameterName = "SyncFlag", Value = 0 });
            pars.Add(new SQLiteParameter { ParameterName = "SyncTime", Value = string.Empty });
            pars.Add(new SQLiteParameter { ParameterName = "ChangeTime", Value = MyTools.CurrentDateTime() });

            // UUID is bound to aUuid for the fixed UUID=@UUID match written above.
            pars.Add(new SQLiteParameter { ParameterName = "UUID", Value = aUuid });
            DbCommand command = new SQLiteCommand();
            command.Connection = aConn;
            command.CommandText = sb.ToString();
            command.Parameters.AddRange(pars.ToArray());
            return command;
        }
    }
}
