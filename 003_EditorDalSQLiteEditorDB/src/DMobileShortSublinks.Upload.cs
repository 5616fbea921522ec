using System.Data.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DMobileShortSublinks
    {
        /// <summary>
        /// 数据上传(新增): the row gets its online ID, its plan's and group's; its online copies take its values; tagged Default.
        /// (DMobileShortSublinks.TagUploadWhere's pair is written for another product's columns and stays under #if.)
        /// </summary>
        public DbCommand GetUploadAddCommand(DbConnection aConn, long aUuid, long aID, long aPlanID, long aGroupID)
        {
            return UploadCommandBuilder.GetAddCommand(aConn, JW_MobileShortSublinks.TableName, aUuid, aID, aPlanID, aGroupID);
        }

        /// <summary>
        /// 数据上传(修改): the row's online copies take its values; tagged Default.
        /// </summary>
        public DbCommand GetUploadUpdateCommand(DbConnection aConn, long aUuid)
        {
            return UploadCommandBuilder.GetUpdateCommand(aConn, JW_MobileShortSublinks.TableName, aUuid);
        }

        /// <summary>
        /// 上传后刷新上线状态 (UploadWorkHelper runs it on each row of an update it saved; no piece held it):
        /// the online status follows the row's pause.
        /// </summary>
        public DbCommand GetSortDeleteCommand(DbConnection aConn, long aUuid)
        {
            return UploadCommandBuilder.GetStatusCommand(aConn, JW_MobileShortSublinks.TableName, aUuid, EOnlineStatus.FengWu_Passed, EOnlineStatus.FengWu_Pause);
        }
    }
}
