using System.Data.Common;
using Editor.Domain.EditorDB;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// 数据上传: the commands UploadWorkHelper runs on the rows the platform took (no piece held them;
    /// UploadCommandBuilder builds them).
    /// </summary>
    public partial class DGroup
    {
        /// <summary>
        /// 数据上传(修改): the row's online copies take its values; tagged Default.
        /// </summary>
        public DbCommand GetUploadUpdateCommand(DbConnection aConn, long aUuid)
        {
            return UploadCommandBuilder.GetUpdateCommand(aConn, JW_Group.TableName, aUuid);
        }
    }
}
