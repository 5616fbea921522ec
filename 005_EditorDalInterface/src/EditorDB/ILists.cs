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
using System.ComponentModel;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace Editor.DalInterface.EditorDB
{
    /// <summary>
    /// Lists 数据操作接口: the commands that DLists builds for its table; running them is left to the caller.
    /// </summary>
    public interface ILists : Basic.IBasic
    {
        System.Data.Common.DbCommand GetReplaceCommand(System.Data.Common.DbConnection aConn);
        System.Data.Common.DbCommand GetDeleteReAddCommand(System.Data.Common.DbConnection aConn, long aSUUID, long aPlanUUID, long aPlanID, long aGroupUUID, long aGroupID, long aUUID);
        SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue);
        SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue);
        SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue);
        SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue);
        SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag);
        SqlWhere GetWhereCustom(ESqlConnectionSign aConnectionSign, string aTag);
        SqlWhere GetWhereLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue);
        SqlWhere GetWhereNotExists(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag);
        SqlWhere GetWhereNotLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue);
        SqlSort GetSort(string aColumnName, ESqlOrder aOrder);
        SqlGroup GetGroup(string aColumnName);
        SqlColumn[] GetColumns(params string[] aColumnName);
        void SetParameter(DbCommand aComm, JW_Lists aData);
        void SetParameter(DbCommand aComm, Editor.Domain.EditorDB.JW_Lists aModel, params string[] aColumns);
        DbCommand GetRepeatValidCommand(DbConnection aConn, long aParentUUID);
        DbCommand GetConflictValidCommand(DbConnection aConn, long aParentUUID);
        DbCommand GetSelectUnionCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);
        DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, EDeviceType aDeviceType, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);
        DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns);
        DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere);
        DbCommand GetDeleteCommand(DbConnection aConn, long aUuid);
        DbCommand GetInsertCommand(DbConnection aConn);
        long GetMax(DbConnection aConn, string aColumn);
        SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue);
        SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue);
        DbCommand GetCopyCommand(DbConnection aConn, long aSUUID, long aPlanUUID, long aPlanID, long aGroupUUID, long aGroupID, long aUUID);
        DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);
        DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns);
        DbCommand GetDefaultTagCommand(DbConnection aConn, long aUuid);
        SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue);
        DbCommand GetRestoreCommand(DbConnection aConn, long aUuid);
        // 数据上传 (UploadWorkHelper)
        DbCommand GetUploadAddCommand(DbConnection aConn, long aUuid, long aID, long aPlanID, long aGroupID);
        DbCommand GetUploadUpdateCommand(DbConnection aConn, long aUuid);
    }
}
