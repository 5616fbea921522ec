using System.Data.Common;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorDB;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// Account数据操作类: the account row's upload command (no file held it; UploadCommandBuilder builds it).
    /// </summary>
    public partial class DAccount : DBasic, IAccount
    {
        /// <summary>
        /// 数据上传(修改): the account's online copies take its values; tagged Default.
        /// </summary>
        public DbCommand GetUploadUpdateCommand(DbConnection aConn, long aUuid)
        {
            return UploadCommandBuilder.GetUpdateCommand(aConn, JW_Account.TableName, aUuid);
        }
    }
}
