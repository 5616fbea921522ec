using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace Editor.DalInterface.EditorDB
{
    /// <summary>
    /// Guides 数据操作接口: the commands that DGuides builds for its table; running them is left to the caller.
    /// </summary>
    public interface IGuides : Basic.IBasic
    {
        DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);
        DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns);
        System.Data.Common.DbCommand GetUpdateCommand(System.Data.Common.DbConnection aConn, long aUuid, params string[] aColumns);
        DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere);
        DbCommand GetRestoreCommand(DbConnection aConn, long aUuid);
        DbCommand GetDeleteReAddCommand(DbConnection aConn, long aSUUID, long aPlanUUID, long aPlanID, long aGroupUUID, long aGroupID, long aUUID);
        void SetParameter(DbCommand aComm, JW_Guides aModel, params string[] aColumns);
        DbCommand GetInsertCommand(DbConnection aConn);
        DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere);
        DbCommand GetDeleteCommand(DbConnection aConn, long aUuid);
        long GetMax(DbConnection aConn, string aColumn);
        SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue);
        SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue);
        SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue);
        SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue);
        SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue);
        DbCommand GetCopyCommand(DbConnection aConn, long aSUUID, long aPlanUUID, long aPlanID, long aGroupUUID, long aGroupID, long aUUID);
        DbCommand GetReplaceCommand(DbConnection aConn);
        DbCommand GetDefaultTagCommand(DbConnection aConn, long aUuid);
        int UpdateDefaultTag(DbConnection aConn, List<long> aUuids);
        DbCommand GetSelectUnionCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);
        DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, Editor.Domain.CommEnum.EDeviceType aDeviceType, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);
        void SetParameter(DbCommand aComm, JW_Guides aModel);
        DbCommand GetDefaultTagCommand(DbConnection aConn, List<long> aUuids);
        DbCommand GetConflictValidCommand(DbConnection aConn, long aParentUUID);
        // 数据上传 (UploadWorkHelper)
        DbCommand GetUploadAddCommand(DbConnection aConn, long aUuid, long aID, long aPlanID, long aGroupID);
        DbCommand GetUploadUpdateCommand(DbConnection aConn, long aUuid);
    }
}
