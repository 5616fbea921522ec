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
        DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);  //GetSelectCommand(DbConnection,List<SqlWhere>,List<SqlSort>,List<SqlGroup>,SqlColumn[])
        DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns);  //GetUpdateCommand(DbConnection,List<SqlWhere>,string[])
        System.Data.Common.DbCommand GetUpdateCommand(System.Data.Common.DbConnection aConn, long aUuid, params string[] aColumns);  //GetUpdateCommand(System.Data.Common.DbConnection,long,string[])
        DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere);  //GetRestoreCommand(DbConnection,List<SqlWhere>)
        DbCommand GetRestoreCommand(DbConnection aConn, long aUuid);  //GetRestoreCommand(DbConnection,long)
        DbCommand GetCopyCommand(DbConnection aConn, long aSUUID, long aPlanUUID, long aPlanID, long aGroupUUID, long aGroupID, long aUUID);  //GetCopyCommand(DbConnection,long,long,long,long,long,long)
        DbCommand GetDeleteReAddCommand(DbConnection aConn, long aSUUID, long aPlanUUID, long aPlanID, long aGroupUUID, long aGroupID, long aUUID);  //GetDeleteReAddCommand(DbConnection,long,long,long,long,long,long)
        void SetParameter(DbCommand aComm, JW_Guides aModel, params string[] aColumns);  //SetParameter(DbCommand,JW_Guides,string[])
        DbCommand GetRepeatValidCommand(DbConnection aConn, long aParentUUID);  //GetRepeatValidCommand(DbConnection,long)
        DbCommand GetConflictValidCommand(DbConnection aConn, long aParentUUID);  //GetConflictValidCommand(DbConnection,long)
        DbCommand GetSelectUnionCommand(DbConnection aConn, List<SqlWhere> aWhere = null, List<SqlSort> aSorts = null, List<SqlGroup> aGroups = null, params SqlColumn[] aColumns);  //GetSelectUnionCommand(DbConnection,List<SqlWhere>,List<SqlSort>,List<SqlGroup>,SqlColumn[])
        DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, EDeviceType aDeviceType, List<SqlWhere> aWhere = null, List<SqlSort> aSorts = null, List<SqlGroup> aGroups = null, params SqlColumn[] aColumns);  //GetSelectFullCommand(DbConnection,DateTime,DateTime,EDeviceType,List<SqlWhere>,List<SqlSort>,List<SqlGroup>,SqlColumn[])
        DbCommand GetInsertCommand(DbConnection aConn);  //GetInsertCommand(DbConnection)
    }
}
