using Editor.DalInterface.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.OleDb;
using System.Linq;
using System.Text;

namespace Editor.DalInterface.EditorDB
{
    /// <summary>
    /// Windows 数据操作接口: the commands that DWindows builds for its table; running them is left to the caller.
    /// </summary>
    public interface IWindows : Basic.IBasic
    {
        void SetParameter(DbCommand aComm, JW_Windows aModel, params string[] aColumns);
        DbCommand GetRepeatValidCommand(DbConnection aConn, long aParentUUID);
        DbCommand GetConflictValidCommand(DbConnection aConn, long aParentUUID);
        DbCommand GetSelectUnionCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);
        DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns);
        DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns);
        long GetMax(DbConnection aConn, string aColumn);
        SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue);
        SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue);
        SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue);
        SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue);
        SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue);
        DbCommand GetCopyCommand(DbConnection aConn, long aSUUID, long aPlanUUID, long aPlanID, long aGroupUUID, long aGroupID, long aUUID);
        DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);
        DbCommand GetInsertCommand(DbConnection aConn);
        DbCommand GetReplaceCommand(DbConnection aConn);
        DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere);
        void SetParameter(DbCommand aComm, JW_Windows aModel);
        DbCommand GetDefaultTagCommand(DbConnection aConn, long aUuid);
        DbCommand GetDeleteCommand(DbConnection aConn, long aUuid);
        DbCommand GetRestoreCommand(DbConnection aConn, long aUuid);
        DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, EDeviceType aDeviceType, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);
        // 数据上传 (UploadWorkHelper)
        DbCommand GetUploadUpdateCommand(DbConnection aConn, long aUuid);
    }
}
