using System.Collections.Generic;
using System.Data.Common;
using Editor.Domain.SQL.Model;

namespace Editor.DalInterface.EditorDB
{
    /// <summary>
    /// Keyword 数据操作接口: the commands of DKeyword that the editor's logic (BKeyword) calls and IKeyword.cs does not list.
    /// </summary>
    public partial interface IKeyword
    {
        DbCommand GetInsertCommand(DbConnection aConn);
        DbCommand GetReplaceCommand(DbConnection aConn);
        DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere);
        DbCommand GetDeleteCommand(DbConnection aConn, long aUuid);
        DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);
        DbCommand GetDefaultTagCommand(DbConnection aConn, long aUuid);
        DbCommand GetSelectUnionComm(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups);
        DbCommand GetSelectUnionCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);
        DbCommand GetSelectUnionCommand(DbConnection aConn, List<List<long>> aUuids, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);
        void SetParameter(DbCommand aComm, string LocalStatus, string StatusDesc, Editor.Domain.CommEnum.ETagType Tag, System.DateTime LastUpdateTime);
        // 数据上传 (UploadWorkHelper)
        DbCommand GetUploadAddCommand(DbConnection aConn, long aUuid, long aID, long aPlanID, long aGroupID);
        DbCommand GetUploadUpdateCommand(DbConnection aConn, long aUuid);
        DbCommand GetUploadAddWithOutTabsCommand(DbConnection aConn, long aUuid, long aID, long aPlanID, long aGroupID);
    }
}
