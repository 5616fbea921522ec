/*
 * Builds SQLite commands for the senior booking table: a select with optional column list, where,
 * group and sort clauses; updates of named columns picked by a where list or by uuid; and restore
 * updates that write a fixed column list. Each method assembles SQL text in a StringBuilder,
 * collects SQLiteParameter objects in a list, then creates a new SQLiteCommand on the given
 * connection carrying that text and those parameters. Where text and its parameters come from
 * Sql.SqlClauseBuilder.AppendWhere, which writes into the same builder and list. No state is
 * shared between calls, and every method returns an unexecuted command, so running and disposing
 * it falls to the caller.
 */
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Text;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DSeniorBooking : Basic.DBasic, Editor.DalInterface.EditorDB.ISeniorBooking
    {
        /// <summary>
        /// Builds a select on the table; the parameter list is attached only after all clauses are
        /// appended, so the values AppendWhere produces travel with the text it wrote.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder sb = new StringBuilder();
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();
            sb.Append("select ");
            // A null or empty column array selects every column of the table through TableName.*.
            if (aColumns == null || aColumns.Length == 0)
            {
                sb.Append(JW_SeniorBooking.TableName + ".*");
            }
            else
            {
                foreach (SqlColumn c in aColumns)
                {
                    // A column with no table name is written bare; otherwise it is qualified as
                    // table.column.
                    if (string.IsNullOrEmpty(c.TableName))
                    {
                        sb.Append(c.ColumnName + ",");
                    }
                    else
                    {
                        sb.Append(c.TableName + "." + c.ColumnName + ",");
                    }
                }
                // Drops the comma left after the last column, e.g. columns a and T.b give "a,T.b,"
                // which becomes "a,T.b".
                sb.Remove(sb.Length - 1, 1);
            }
            // The trailing space keeps the table name apart from whatever clause is appended next.
            sb.Append(" from " + JW_SeniorBooking.TableName + " ");
            // The where clause is added first, then group and then sort, and each helper appends
            // in that order. Changing the order changes the clause order in the SQL text.
            Sql.SqlClauseBuilder.AppendWhere(sb, aWhere, paramList);
            Sql.SqlClauseBuilder.AppendGroupBy(sb, aGroups);
            Sql.SqlClauseBuilder.AppendOrderBy(sb, aSorts);
            sb.Append(";");
            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = sb.ToString();
            cmd.Parameters.AddRange(paramList.ToArray());
            return cmd;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {
            // With no columns the returned command's text is only ";", so nothing is updated. The
            // connection is cast to SQLiteConnection, which throws InvalidCastException for any
            // other connection type.
            if (aColumns == null || aColumns.Length == 0)
            {
                return new System.Data.SQLite.SQLiteCommand()
                {
                    Connection = (System.Data.SQLite.SQLiteConnection)aConn,
                    CommandText = ";",
                };
            }
            StringBuilder sb = new StringBuilder();
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();
            sb.Append("update " + JW_SeniorBooking.TableName + " set ");
            foreach (string c in aColumns)
            {
                sb.Append(c + "=@" + c + ",");
            }
            // Removes the trailing comma; the guard above ensures at least one column was written,
            // so the removed character is always that comma.
            sb.Remove(sb.Length - 1, 1);
            Sql.SqlClauseBuilder.AppendWhere(sb, aWhere, paramList);
            sb.Append(";");
            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = sb.ToString();
            cmd.Parameters.AddRange(paramList.ToArray());
            return cmd;
        }

        /// <summary>
        /// Same set list as the where-list overload, but the target row is chosen by uuid and the
        /// only parameter bound here is uuid itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns)
        {
            // Empty or null column input returns a ";" command, as in the other overload, with the
            // same cast on the connection.
            if (aColumns == null || aColumns.Length == 0)
            {
                return new System.Data.SQLite.SQLiteCommand()
                {
                    Connection = (System.Data.SQLite.SQLiteConnection)aConn,
                    CommandText = ";",
                };
            }
            StringBuilder sb = new StringBuilder();
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();
            sb.Append("update " + JW_SeniorBooking.TableName + " set ");
            foreach (string c in aColumns)
            {
                sb.Append(c + "=@" + c + ",");
            }
            sb.Remove(sb.Length - 1, 1);
            sb.Append(" where uuid=@uuid");
            sb.Append(";");
            paramList.Add(new SQLiteParameter() { ParameterName = "uuid", Value = aUuid });
            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = sb.ToString();
            cmd.Parameters.AddRange(paramList.ToArray());
            return cmd;
        }

        /// <summary>
        /// Restore for rows matched by aWhere: the set list names 24 columns, from status through
        /// supportObject, in a fixed order. Values bound in this method are status 0, flag 0, an
        /// empty householdName and lastModifyTime; the where parameters come from AppendWhere.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            StringBuilder sb = new StringBuilder();
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();
            sb.Append("update " + JW_SeniorBooking.TableName + " set ");
            sb.Append("status=@status");
            sb.Append(",flag=@flag");
            sb.Append(",compasterUuid=@compasterUuid");
            sb.Append(",householdName=@householdName");
            sb.Append(",idCard=@idCard");
            sb.Append(",householdType=@householdType");
            sb.Append(",addrProvince=@addrProvince");
            sb.Append(",addrCity=@addrCity");
            sb.Append(",addrDistrict=@addrDistrict");
            sb.Append(",addrTown=@addrTown");
            sb.Append(",addrVillage=@addrVillage");
            sb.Append(",addrGroup=@addrGroup");
            sb.Append(",addrDetailed=@addrDetailed");
            sb.Append(",contactware=@contactware");
            sb.Append(",contactTel=@contactTel");
            sb.Append(",householdPopulation=@householdPopulation");
            sb.Append(",inComputer=@inComputer");
            sb.Append(",shareProjectCombine=@shareProjectCombine");
            sb.Append(",projectLabel=@projectLabel");
            sb.Append(",projectTotalMoney=@projectTotalMoney");
            sb.Append(",beneficiarySource=@beneficiarySource");
            sb.Append(",beneficiarySourceTypeOther=@beneficiarySourceTypeOther");
            sb.Append(",priorityGrade=@priorityGrade");
            sb.Append(",supportObject=@supportObject");
            sb.Remove(sb.Length - 1, 1);
            // AppendWhere runs before the fixed values are added, so in the final parameter
            // collection the where parameters come first.
            Sql.SqlClauseBuilder.AppendWhere(sb, aWhere, paramList);
            sb.Append(";");
            // Status and flag are both bound to 0, and householdName to an empty string.
            paramList.Add(new SQLiteParameter() { ParameterName = "status", Value = 0 });
            paramList.Add(new SQLiteParameter() { ParameterName = "flag", Value = 0 });
            paramList.Add(new SQLiteParameter() { ParameterName = "householdName", Value = "" });
            // The timestamp is read once when the command is built, not when it executes, so a
            // command reused later keeps that earlier value.
            paramList.Add(new SQLiteParameter() { ParameterName = "lastModifyTime", Value = MyTools.CurrentDateTime() });
            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = sb.ToString();
            cmd.Parameters.AddRange(paramList.ToArray());
            return cmd;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, long aUuid)
        {
            StringBuilder sb = new StringBuilder();
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();
            sb.Append("update " + JW_SeniorBooking.TableName + " set ");
            sb.Append("status=@status");
            sb.Append(",flag=@flag");
            sb.Append(",compasterUuid=@compasterUuid");
            sb.Append(",householdName=@householdName");
            sb.Append(",idCard=@idCard");
            sb.Append(",householdType=@householdType");
            sb.Append(",addrProvince=@addrProvince");
            sb.Append(",addrCity=@addrCity");
            sb.Append(",addrDistrict=@addrDistrict");
            sb.Append(",addrTown=@addrTown");
            sb.Append(",addrVillage=@addrVillage");
            sb.Append(",addrGroup=@addrGroup");
            sb.Append(",addrDetailed=@addrDetailed");
            sb.Append(",contactware=@contactware");
            sb.Append(",contactTel=@contactTel");
            sb.Append(",householdPopulation=@householdPopulation");
            sb.Append(",inComputer=@inComputer");
            sb.Append(",shareProjectCombine=@shareProjectCombine");
            sb.Append(",projectLabel=@projectLabel");
            sb.Append(",projectTotalMoney=@projectTotalMoney");
            sb.Append(",beneficiarySource=@beneficiarySource");
            sb.Append(",beneficiarySourceTypeOther=@beneficiarySourceTypeOther");
            sb.Append(",priorityGrade=@priorityGrade");
            sb.Append(",supportObject=@supportObject");
            sb.Remove(sb.Length - 1, 1);
            sb.Append(" where uuid=@uuid");
            sb.Append(";");
            paramList.Add(new SQLiteParameter() { ParameterName = "status", Value = 0 });
            paramList.Add(new SQLiteParameter() { ParameterName = "flag", Value = 0 });
            paramList.Add(new SQLiteParameter() { ParameterName = "householdName", Value = "" });
            paramList.Add(new SQLiteParameter() { ParameterName = "lastModifyTime", Value = MyTools.CurrentDateTime() });
            // The uuid parameter is added after the fixed values, so it is last in the command's
            // parameter collection.
            paramList.Add(new SQLiteParameter() { ParameterName = "uuid", Value = aUuid });
            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = sb.ToString();
            cmd.Parameters.AddRange(paramList.ToArray());
            return cmd;
        }

    }
}
