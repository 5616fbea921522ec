/*
 * Builds a SQLite REPLACE statement for the senior booking table and wraps it in a command bound
 * to the given connection. The command carries only SQL text with named placeholders. The caller
 * must add a value for each placeholder and then run the command.
 */
using Editor.Domain.EditorDB;
using System.Data.Common;
using System.Text;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using System.Runtime.CompilerServices;
using System.Data.SQLite;
namespace Editor.DalSQLite.EditorDB
{
    public partial class DSeniorBooking:DBasic, ISeniorBooking
    {
        /// <summary>
        /// NoInlining stops the JIT from inlining this method into its callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            StringBuilder sbSql = new StringBuilder();
			// In SQLite, REPLACE inserts the row, or deletes any existing row that clashes on a
			// unique or primary key and then inserts this one.
			sbSql.Append("replace into " + JW_SeniorBooking.TableName + "(");
			sbSql.Append("SeniorBookingID,");
			sbSql.Append("CompID,");
			sbSql.Append("PID,");
			sbSql.Append("DID,");
			sbSql.Append("Qty,");
			sbSql.Append("Status,");
			sbSql.Append("Notes,");
			sbSql.Append("State,");
			sbSql.Append("CrtDID,");
			sbSql.Append("CrtLevel,");
			sbSql.Append("CrtDate,");
			sbSql.Append("UpdDID,");
			sbSql.Append("UpdDate,");
			sbSql.Append("PkgType,");
			sbSql.Append("OptUid,");
			sbSql.Append("OptName,");
			sbSql.Append("OptDate,");
			sbSql.Append("OptDomain,");
			sbSql.Append("FlowId,");
			sbSql.Append("FlowStep,");
			sbSql.Append("FlowInst,");
			sbSql.Append("FlowInstPrev,");
			sbSql.Append("IsAudit,");
			sbSql.Append("AuditUid,");
			sbSql.Append("AuditDate,");
			sbSql.Append("AuditPosition,");
			sbSql.Append("BatchNo");
			sbSql.Append(") values (");
			// Placeholders pair with the columns above by position, so both lists must change
			// together. The last entry in each list has no trailing comma.
			sbSql.Append("@SeniorBookingID,");
			sbSql.Append("@CompID,");
			sbSql.Append("@PID,");
			sbSql.Append("@DID,");
			sbSql.Append("@Qty,");
			sbSql.Append("@Status,");
			sbSql.Append("@Notes,");
			sbSql.Append("@State,");
			sbSql.Append("@CrtDID,");
			sbSql.Append("@CrtLevel,");
			sbSql.Append("@CrtDate,");
			sbSql.Append("@UpdDID,");
			sbSql.Append("@UpdDate,");
			sbSql.Append("@PkgType,");
			sbSql.Append("@OptUid,");
			sbSql.Append("@OptName,");
			sbSql.Append("@OptDate,");
			sbSql.Append("@OptDomain,");
			sbSql.Append("@FlowId,");
			sbSql.Append("@FlowStep,");
			sbSql.Append("@FlowInst,");
			sbSql.Append("@FlowInstPrev,");
			sbSql.Append("@IsAudit,");
			sbSql.Append("@AuditUid,");
			sbSql.Append("@AuditDate,");
			sbSql.Append("@AuditPosition,");
			sbSql.Append("@BatchNo");
			sbSql.Append(")");

            // The connection is used as given and is not opened here. The caller owns the command
            // and disposes of it.
            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = sbSql.ToString();

            return cmd;
        }

	}
}
