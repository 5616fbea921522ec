/*
 * Builds a parameterized SQLite INSERT statement for the JW_SeniorAndroidDetail table and wraps it
 * in a command bound to the caller's connection. The column list and the VALUES list are written
 * in the same order, and each column has a placeholder of the same name. The returned command has
 * only its text and connection set. The caller must add a value for every placeholder before
 * executing it.
 */
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorDB;
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Text;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DSeniorAndroidDetail : DBasic, ISeniorAndroidDetail
    {
        /// <summary>
        /// 获取数据插入的“数据库命令对象”
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <returns>“数据库命令对象”</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetInsertCommand(DbConnection aConn)
        {
            StringBuilder sbSQL = new StringBuilder();
            // The table name is concatenated into the text, not bound, because SQL parameters can
            // only stand for values, not for table identifiers.
            sbSQL.Append(" INSERT INTO " + JW_SeniorAndroidDetail.TableName + "(");
// The position of each column here must match its placeholder in the VALUES list. Adding or
// removing a column means editing both lists at the same position.
sbSQL.Append(" ID");
sbSQL.Append(", Seq");
sbSQL.Append(", BatchNo");
sbSQL.Append(", PkgName");
sbSQL.Append(", SDKIndex");
sbSQL.Append(", VerVersionName");
sbSQL.Append(", VerVersionCode");
sbSQL.Append(", VerSignatureMD5");
sbSQL.Append(", InPkgSignatureMD5");
sbSQL.Append(", NOInPkgSignatureMD5");
sbSQL.Append(", UsesPermission");
sbSQL.Append(", Permissions");
sbSQL.Append(", Features");
sbSQL.Append(", MethodName");
sbSQL.Append(", ClassIndex");
sbSQL.Append(", FullPathClassName");
sbSQL.Append(", ClassComDesc");
sbSQL.Append(", PkgIndex");
sbSQL.Append(", FullPathPkgName");
sbSQL.Append(", PkgComDesc");
sbSQL.Append(", OneClassIndex");
sbSQL.Append(", OneFullPathClassName");
sbSQL.Append(", OneClassComDesc");
sbSQL.Append(", TwoClassIndex");
sbSQL.Append(", TwoFullPathClassName");
sbSQL.Append(", TwoClassComDesc");
sbSQL.Append(", ParameterPkgName");
sbSQL.Append(", Note1");
sbSQL.Append(", Note2");
sbSQL.Append(", Note3");
sbSQL.Append(", Note4");
sbSQL.Append(", Note5");
sbSQL.Append(", Ver");
sbSQL.Append(", IsActive");
sbSQL.Append(", UsrCreate");
sbSQL.Append(", TmCreate");
sbSQL.Append(", UsrModify");
sbSQL.Append(", TmModify");
sbSQL.Append(", OpType");
sbSQL.Append(", UsrAudit");
sbSQL.Append(", TmAudit");
sbSQL.Append(" ) VALUES(");
// Each placeholder is named after its column, so callers add parameters using these exact names,
// including the @ prefix.
sbSQL.Append(" @ID");
sbSQL.Append(", @Seq");
sbSQL.Append(", @BatchNo");
sbSQL.Append(", @PkgName");
sbSQL.Append(", @SDKIndex");
sbSQL.Append(", @VerVersionName");
sbSQL.Append(", @VerVersionCode");
sbSQL.Append(", @VerSignatureMD5");
sbSQL.Append(", @InPkgSignatureMD5");
sbSQL.Append(", @NOInPkgSignatureMD5");
sbSQL.Append(", @UsesPermission");
sbSQL.Append(", @Permissions");
sbSQL.Append(", @Features");
sbSQL.Append(", @MethodName");
sbSQL.Append(", @ClassIndex");
sbSQL.Append(", @FullPathClassName");
sbSQL.Append(", @ClassComDesc");
sbSQL.Append(", @PkgIndex");
sbSQL.Append(", @FullPathPkgName");
sbSQL.Append(", @PkgComDesc");
sbSQL.Append(", @OneClassIndex");
sbSQL.Append(", @OneFullPathClassName");
sbSQL.Append(", @OneClassComDesc");
sbSQL.Append(", @TwoClassIndex");
sbSQL.Append(", @TwoFullPathClassName");
sbSQL.Append(", @TwoClassComDesc");
sbSQL.Append(", @ParameterPkgName");
sbSQL.Append(", @Note1");
sbSQL.Append(", @Note2");
sbSQL.Append(", @Note3");
sbSQL.Append(", @Note4");
sbSQL.Append(", @Note5");
sbSQL.Append(", @Ver");
sbSQL.Append(", @IsActive");
sbSQL.Append(", @UsrCreate");
sbSQL.Append(", @TmCreate");
sbSQL.Append(", @UsrModify");
sbSQL.Append(", @TmModify");
sbSQL.Append(", @OpType");
sbSQL.Append(", @UsrAudit");
sbSQL.Append(", @TmAudit");
sbSQL.Append(" )");

            // No parameters, transaction or timeout are set here. The connection is attached but
            // not opened.
            DbCommand dbCommand = new SQLiteCommand();
            dbCommand.Connection = aConn;
            dbCommand.CommandText = sbSQL.ToString();

            // The command is handed to the caller, who then owns it and is responsible for
            // disposing it.
            return dbCommand;
        }
    }
}
