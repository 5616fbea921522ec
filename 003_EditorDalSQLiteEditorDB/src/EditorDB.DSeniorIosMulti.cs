/*
 * Builds, but does not run, an INSERT command for the JW_SeniorIosMulti table on the given SQLite
 * connection. The column list and the VALUES list are appended piece by piece into one string,
 * with 48 column names matched by 48 positional ? placeholders. No parameters are attached, so a
 * caller must add exactly 48 values in the same order as the columns before executing it.
 */
using System.Linq;
using System.Text;
using Editor.DalInterface.Basic;
using Editor.DalSQLite.Basic;
using Editor.Domain;
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DSeniorIosMulti : DBasic, ISeniorIosMulti
    {

        /// <summary>
        /// NoInlining keeps the JIT from folding this method into its callers, so it always runs as
        /// its own stack frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetInsertCommand(DbConnection aConn)
        {
            StringBuilder vSBSql = new StringBuilder();
            // The table name is concatenated into the SQL text rather than bound, because SQLite
            // cannot take identifiers as parameters; only the values are bound.
            vSBSql.Append("INSERT INTO " + JW_SeniorIosMulti.TableName + " (");
            // Column order here defines parameter order: the first parameter added binds to Number
            // and the 48th binds to Remark.
            vSBSql.Append("Number,");
            vSBSql.Append("OldRecord,");
            vSBSql.Append("Company,");
            vSBSql.Append("OperGuid,");
            vSBSql.Append("CCommenGuid,");
            vSBSql.Append("CWMSGuid,");
            vSBSql.Append("CompanyGuid,");
            vSBSql.Append("AccoutingCompanyGuid,");
            vSBSql.Append("StoreHouseGuid,");
            vSBSql.Append("ProjectGuid,");
            vSBSql.Append("TransStampGuid,");
            vSBSql.Append("WorkStampGuid,");
            vSBSql.Append("OwnerGuid,");
            vSBSql.Append("CreatorID,");
            vSBSql.Append("CreateDay,");
            vSBSql.Append("CreateTime,");
            vSBSql.Append("LocaleID,");
            vSBSql.Append("ModifyUserID,");
            vSBSql.Append("ModifyTime,");
            vSBSql.Append("TransPC,");
            vSBSql.Append("ModifyPC,");
            vSBSql.Append("AuditUserID,");
            vSBSql.Append("AuditTime,");
            vSBSql.Append("AuditPC,");
            vSBSql.Append("RejectUserID,");
            vSBSql.Append("RejectTime,");
            vSBSql.Append("RejectPC,");
            vSBSql.Append("CloseUserID,");
            vSBSql.Append("CloseTime,");
            vSBSql.Append("ClosePC,");
            vSBSql.Append("RowGuid,");
            vSBSql.Append("RelatedBillType,");
            vSBSql.Append("TransStampID,");
            vSBSql.Append("WorkStampID,");
            vSBSql.Append("CostStampID,");
            vSBSql.Append("OwnerID,");
            vSBSql.Append("CreateName,");
            vSBSql.Append("ModifyUserName,");
            vSBSql.Append("AuditUserName,");
            vSBSql.Append("RejectUserName,");
            vSBSql.Append("CloseUserName,");
            vSBSql.Append("JwUserID,");
            vSBSql.Append("JwUserName,");
            vSBSql.Append("JWTime,");
            vSBSql.Append("JwPC,");
            vSBSql.Append("JwTransStampGuid,");
            vSBSql.Append("JwTransStampID,");
            // Remark has no trailing comma because it closes the column list, so adding a column
            // means adding a comma here and one more ? below.
            vSBSql.Append("Remark");
            vSBSql.Append(") VALUES (");
            // The ? marks are positional, so binding relies only on the order in which parameters
            // are added. Their count must stay equal to the 48 columns, or SQLite rejects the
            // statement.
            vSBSql.Append("?,");
            vSBSql.Append("?,");
            vSBSql.Append("?,");
            vSBSql.Append("?,");
            vSBSql.Append("?,");
            vSBSql.Append("?,");
            vSBSql.Append("?,");
            vSBSql.Append("?,");
            vSBSql.Append("?,");
            vSBSql.Append("?,");
            vSBSql.Append("?,");
            vSBSql.Append("?,");
            vSBSql.Append("?,");
            vSBSql.Append("?,");
            vSBSql.Append("?,");
            vSBSql.Append("?,");
            vSBSql.Append("?,");
            vSBSql.Append("?,");
            vSBSql.Append("?,");
            vSBSql.Append("?,");
            vSBSql.Append("?,");
            vSBSql.Append("?,");
            vSBSql.Append("?,");
            vSBSql.Append("?,");
            vSBSql.Append("?,");
            vSBSql.Append("?,");
            vSBSql.Append("?,");
            vSBSql.Append("?,");
            vSBSql.Append("?,");
            vSBSql.Append("?,");
            vSBSql.Append("?,");
            vSBSql.Append("?,");
            vSBSql.Append("?,");
            vSBSql.Append("?,");
            vSBSql.Append("?,");
            vSBSql.Append("?,");
            vSBSql.Append("?,");
            vSBSql.Append("?,");
            vSBSql.Append("?,");
            vSBSql.Append("?,");
            vSBSql.Append("?,");
            vSBSql.Append("?,");
            vSBSql.Append("?,");
            vSBSql.Append("?,");
            vSBSql.Append("?,");
            vSBSql.Append("?,");
            vSBSql.Append("?,");
            // The last placeholder carries no comma, which mirrors Remark in the column list.
            vSBSql.Append("?");
            vSBSql.Append(")");
            // The command is created with no parameters, so the caller must fill its Parameters
            // collection before executing it.
            DbCommand vCmd = new SQLiteCommand();
            // The connection is only assigned here. It is not opened and no transaction is set, so
            // both are left to the caller.
            vCmd.Connection = aConn;
            vCmd.CommandText = vSBSql.ToString();
            return vCmd;
        }
    }
}
