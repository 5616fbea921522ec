/*
 * Builds an INSERT command for the JW_SeniorDetail table on the given connection. It fills in 36
 * named placeholders but adds no parameters, so the caller must attach one value per placeholder
 * before executing it.
 */
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Pro.Common;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DSeniorDetail : Basic.DBasic, ISeniorDetail
    {
        /// <summary>
        /// The JIT compiler will not inline this method into its callers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DbCommand GetInsertCommand(DbConnection aConn)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("INSERT INTO " + JW_SeniorDetail.TableName + " ([TableName],[guid],[CreateDate],[CreateUserID],[SwitchState],");
            sb.Append("[LogicState],[DeleteState],[AuditState],[PublicState],[PrivateState],");
            sb.Append("[AuditUserID],[AuditDate],[SourceDatabase],[UpdateVersion],[UpdateTimestamp],");
            sb.Append("[ParentGuid],[ChildGuid],[SeniorName],[GuidePrice],[SalePrice],");
            sb.Append("[MarketPrice],[Weight],[IDPrefix],[MinID],[MaxID],");
            sb.Append("[CurID],[UnitID],[UnitGuid],[CreateDepartTypeID],[CreateDepartTypeGuid],");
            sb.Append("[CreateDepartTypeName],[AssociatedWH],[AssociatedWHGuid],[SellerID],[SellerGuid],[SortID]");
            // The placeholder names repeat the column names with an @ prefix, so parameters can be
            // named after their columns.
            sb.Append(") VALUES (@TableName,@guid,@CreateDate,@CreateUserID,@SwitchState,");
            sb.Append("@LogicState,@DeleteState,@AuditState,@PublicState,@PrivateState,");
            sb.Append("@AuditUserID,@AuditDate,@SourceDatabase,@UpdateVersion,@UpdateTimestamp,");
            sb.Append("@ParentGuid,@ChildGuid,@SeniorName,@GuidePrice,@SalePrice,");
            sb.Append("@MarketPrice,@Weight,@IDPrefix,@MinID,@MaxID,");
            sb.Append("@CurID,@UnitID,@UnitGuid,@CreateDepartTypeID,@CreateDepartTypeGuid,");
            sb.Append("@CreateDepartTypeName,@AssociatedWH,@AssociatedWHGuid,@SellerID,@SellerGuid,@SortID");
            sb.Append(");");

            // The command is bound to the connection but has no parameters or transaction set.
            DbCommand cmdRet = new SQLiteCommand();
            cmdRet.Connection = aConn;
            cmdRet.CommandText = sb.ToString();
            return cmdRet;
        }
    }
}
