using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace Editor.DalInterface.EditorDB
{
    /// <summary>
    /// Idea 数据操作接口: the commands that DIdea builds for its table; running them is left to the caller.
    /// </summary>
    public interface IIdea : Basic.IBasic
    {
        DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere);
        DbCommand GetDeleteCommand(DbConnection aConn, long aUuid);
        DbCommand GetInsertCommand(DbConnection aConn);
        long GetMax(DbConnection aConn, string aColumn);
        void SetParameter(DbCommand aComm, JW_Idea aModel);
        void SetParameter(DbCommand aComm, JW_Idea aModel, params string[] aColumns);
        SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue);
        SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue);
        SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue);
        SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue);
        SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue);
        SqlWhere GetWhereNotLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue);
        DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);
        DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns);
        DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns);
        DbCommand GetRestoreCommand(DbConnection aConn, long aUuid);
        DbCommand GetDefaultTagCommand(DbConnection aConn, long aUuid);
        DbCommand GetDeleteReAddCommand(DbConnection aConn, long aSUUID, long aPlanUUID, long aPlanID, long aGroupUUID, long aGroupID, long aUUID);
        DbCommand GetCopyCommand(DbConnection aConn, long aSUUID, long aPlanUUID, long aPlanID, long aGroupUUID, long aGroupID, long aUUID);
        DbCommand GetSelectUnionComm(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups);
        // 数据上传 (UploadWorkHelper)
        DbCommand GetUploadAddCommand(DbConnection aConn, long aUuid, long aID, long aPlanID, long aGroupID);
        DbCommand GetUploadUpdateCommand(DbConnection aConn, long aUuid);
    }
}
