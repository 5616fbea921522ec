using Editor.DalInterface.EditorDB;
using Editor.Domain;
using Editor.Domain.EditorDB;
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
    /// SeniorTagAbstract 数据操作接口: the commands that DSeniorTagAbstract builds for its table; running them is left to the caller.
    /// </summary>
    public interface ISeniorTagAbstract : Basic.IBasic
    {
        DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params String[] aColumns);  //GetUpdateCommand(DbConnection,List<SqlWhere>,String[])
        DbCommand GetUpdateCommand(DbConnection aConn, Int64 aUuid, params String[] aColumns);  //GetUpdateCommand(DbConnection,Int64,String[])
        DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere);  //GetRestoreCommand(DbConnection,List<SqlWhere>)
        DbCommand GetRestoreCommand(DbConnection aConn, Int64 aUuid);  //GetRestoreCommand(DbConnection,Int64)
        void SetParameter(DbCommand aComm, JW_SeniorTagAbstract aModel, params string[] aColumns);  //SetParameter(DbCommand,JW_SeniorTagAbstract,string[])
        DbCommand GetRepeatValidCommand(DbConnection aConn, long aParentUUID);  //GetRepeatValidCommand(DbConnection,long)
        DbCommand GetConflictValidCommand(DbConnection aConn, long aParentUUID);  //GetConflictValidCommand(DbConnection,long)
        DbCommand GetSelectUnionCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);  //GetSelectUnionCommand(DbConnection,List<SqlWhere>,List<SqlSort>,List<SqlGroup>,SqlColumn[])
        DbCommand GetReplaceCommand(DbConnection aConn);  //GetReplaceCommand(DbConnection)
        DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);  //GetSelectCommand(DbConnection,List<SqlWhere>,List<SqlSort>,List<SqlGroup>,SqlColumn[])
    }
}
