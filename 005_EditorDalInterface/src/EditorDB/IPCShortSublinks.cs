using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using Pro.Common.Log;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace Editor.DalInterface.EditorDB
{
    /// <summary>
    /// PCShortSublinks 数据操作接口: the commands that DPCShortSublinks builds for its table; running them is left to the caller.
    /// </summary>
    public interface IPCShortSublinks : Basic.IBasic
    {
        DbCommand GetDeleteReAddCommand(System.Data.Common.DbConnection aConn, Int64 aSUUID, Int64 aPlanUUID, Int64 aPlanID, Int64 aGroupUUID, Int64 aGroupID, Int64 aUUID);  //GetDeleteReAddCommand(System.Data.Common.DbConnection,Int64,Int64,Int64,Int64,Int64,Int64)
        DbCommand GetInsertCommand(DbConnection aConn);  //GetInsertCommand(DbConnection)
        DbCommand GetReplaceCommand(DbConnection aConn);  //GetReplaceCommand(DbConnection)
        DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);  //GetSelectCommand(DbConnection,List<SqlWhere>,List<SqlSort>,List<SqlGroup>,SqlColumn[])
        DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns);  //GetUpdateCommand(DbConnection,List<SqlWhere>,string[])
        DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns);  //GetUpdateCommand(DbConnection,long,string[])
        DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere);  //GetRestoreCommand(DbConnection,List<SqlWhere>)
        DbCommand GetRestoreCommand(DbConnection aConn, long aUuid);  //GetRestoreCommand(DbConnection,long)
        DbCommand GetCopyCommand(DbConnection aConn, long aSUUID, long aPlanUUID, long aPlanID, long aGroupUUID, long aGroupID, long aUUID);  //GetCopyCommand(DbConnection,long,long,long,long,long,long)
        void SetParameter(DbCommand aComm, JW_PCShortSublinks aModel, params string[] aColumns);  //SetParameter(DbCommand,JW_PCShortSublinks,string[])
        DbCommand GetRepeatValidCommand(DbConnection aConn, long aParentUUID);  //GetRepeatValidCommand(DbConnection,long)
        DbCommand GetConflictValidCommand(DbConnection aConn, long aParentUUID);  //GetConflictValidCommand(DbConnection,long)
        DbCommand GetSelectUnionCommand(DbConnection aConn, List<Editor.Domain.SQL.Model.SqlWhere> aWhere, List<Editor.Domain.SQL.Model.SqlSort> aSorts, List<Editor.Domain.SQL.Model.SqlGroup> aGroups, params Editor.Domain.SQL.Model.SqlColumn[] aColumns);  //GetSelectUnionCommand(DbConnection,List<Editor.Domain.SQL.Model.SqlWhere>,List<Editor.Domain.SQL.Model.SqlSort>,List<Editor.Domain.SQL.Model.SqlGroup>,Editor.Domain.SQL.Model.SqlColumn[])
        DbCommand GetSelectFullCommand(System.Data.Common.DbConnection aConn, System.DateTime aStartDate, System.DateTime aEndDate, EDeviceType aDeviceType, List<Editor.Domain.SQL.Model.SqlWhere> aWhere, List<Editor.Domain.SQL.Model.SqlSort> aSorts, List<Editor.Domain.SQL.Model.SqlGroup> aGroups, params Editor.Domain.SQL.Model.SqlColumn[] aColumns);  //GetSelectFullCommand(System.Data.Common.DbConnection,System.DateTime,System.DateTime,EDeviceType,List<Editor.Domain.SQL.Model.SqlWhere>,List<Editor.Domain.SQL.Model.SqlSort>,List<Editor.Domain.SQL.Model.SqlGroup>,Editor.Domain.SQL.Model.SqlColumn[])
        DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere);  //GetDeleteCommand(DbConnection,List<SqlWhere>)
        DbCommand GetDeleteCommand(DbConnection aConn, long aUuid);  //GetDeleteCommand(DbConnection,long)
    }
}
