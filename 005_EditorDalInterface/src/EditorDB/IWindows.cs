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
        DbCommand GetCopyCommand(DbConnection aConn, long aSUUID, long aPlanUUID, long aPlanID, long aGroupUUID, long aGroupID, long aUUID);  //GetCopyCommand(DbConnection,long,long,long,long,long,long)
        void SetParameter(DbCommand aComm, JW_Windows aModel, params string[] aColumns);  //SetParameter(DbCommand,JW_Windows,string[])
        DbCommand GetRepeatValidCommand(DbConnection aConn, long aParentUUID);  //GetRepeatValidCommand(DbConnection,long)
        DbCommand GetConflictValidCommand(DbConnection aConn, long aParentUUID);  //GetConflictValidCommand(DbConnection,long)
        DbCommand GetSelectUnionCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);  //GetSelectUnionCommand(DbConnection,List<SqlWhere>,List<SqlSort>,List<SqlGroup>,SqlColumn[])
        DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, EDeviceType aDeviceType, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);  //GetSelectFullCommand(DbConnection,DateTime,DateTime,EDeviceType,List<SqlWhere>,List<SqlSort>,List<SqlGroup>,SqlColumn[])
        DbCommand GetSelectUnionComm(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups);  //GetSelectUnionComm(DbConnection,List<SqlWhere>,List<SqlSort>,List<SqlGroup>)
        DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere);  //GetDeleteCommand(DbConnection,List<SqlWhere>)
        DbCommand GetDeleteCommand(DbConnection aConn, long aUuid);  //GetDeleteCommand(DbConnection,long)
        DbCommand GetInsertCommand(DbConnection aConn);  //GetInsertCommand(DbConnection)
    }
}
