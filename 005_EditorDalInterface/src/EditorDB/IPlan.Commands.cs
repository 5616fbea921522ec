using System.Data.Common;

namespace Editor.DalInterface.EditorDB
{
    /// <summary>
    /// Plan 数据操作接口: the commands of DPlan that the editor's logic (BPlan) calls and IPlan.cs does not list.
    /// </summary>
    public partial interface IPlan
    {
        DbCommand GetReplaceCommand(DbConnection aConn);
        DbCommand GetDefaultTagCommand(DbConnection aConn, long aUuid);
        DbCommand GetUploadAddCommand(DbConnection aConn, long aUuid, long aID);
        DbCommand GetUploadUpdateChildIDCommand(DbConnection aConn, long aUuid, long aID);
        // 数据上传 (UploadWorkHelper)
        DbCommand GetUploadUpdateCommand(DbConnection aConn, long aUuid);
    }
}
