using System.Data.Common;
using Editor.Domain.EditorDB;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// 数据上传: the commands UploadWorkHelper runs on the rows the platform took (no piece held them;
    /// UploadCommandBuilder builds them).
    /// </summary>
    public partial class DShortGuides
    {
        /// <summary>
        /// 数据上传(新增): the row gets its online ID, its plan's and group's; its online copies take its values; tagged Default.
        /// </summary>
        public DbCommand GetUploadAddCommand(DbConnection aConn, long aUuid, long aID, long aPlanID, long aGroupID)
        {
            return UploadCommandBuilder.GetAddCommand(aConn, JW_ShortGuides.TableName, aUuid, aID, aPlanID, aGroupID);
        }

        /// <summary>
        /// 数据上传(修改): the row's online copies take its values; tagged Default.
        /// </summary>
        public DbCommand GetUploadUpdateCommand(DbConnection aConn, long aUuid)
        {
            return UploadCommandBuilder.GetUpdateCommand(aConn, JW_ShortGuides.TableName, aUuid);
        }
    }
}
