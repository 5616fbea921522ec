using Editor.DalInterface.EditorDB;
using Editor.Domain;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace Editor.DalInterface.EditorDB
{
    /// <summary>
    /// SeniorHolography 数据操作接口: the commands that DSeniorHolography builds for its table; running them is left to the caller.
    /// </summary>
    public interface ISeniorHolography : Basic.IBasic
    {
        DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns);  //GetUpdateCommand(DbConnection,List<SqlWhere>,string[])
        DbCommand GetUpdateCommand(DbConnection aConn, Int64 aUuid, params string[] aColumns);  //GetUpdateCommand(DbConnection,Int64,string[])
        DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere);  //GetRestoreCommand(DbConnection,List<SqlWhere>)
        DbCommand GetRestoreCommand(DbConnection aConn, Int64 aUuid);  //GetRestoreCommand(DbConnection,Int64)
        void SetParameter(DbCommand aComm, JW_SeniorHolography aModel, params string[] aColumns);  //SetParameter(DbCommand,JW_SeniorHolography,string[])
        DbCommand GetRepeatValidCommand(DbConnection aConn, long aParentUUID);  //GetRepeatValidCommand(DbConnection,long)
        DbCommand GetConflictValidCommand(DbConnection aConn, long aParentUUID);  //GetConflictValidCommand(DbConnection,long)
        DbCommand GetSelectUnionCommand(DbConnection aConn, List<Domain.SQL.Model.SqlWhere> aWhere, List<Domain.SQL.Model.SqlSort> aSorts, List<Domain.SQL.Model.SqlGroup> aGroups, params Domain.SQL.Model.SqlColumn[] aColumns);  //GetSelectUnionCommand(DbConnection,List<Domain.SQL.Model.SqlWhere>,List<Domain.SQL.Model.SqlSort>,List<Domain.SQL.Model.SqlGroup>,Domain.SQL.Model.SqlColumn[])
        DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<Domain.SQL.Model.SqlWhere> aWhere, List<Domain.SQL.Model.SqlSort> aSorts, List<Domain.SQL.Model.SqlGroup> aGroups, params Domain.SQL.Model.SqlColumn[] aColumns);  //GetSelectFullCommand(DbConnection,DateTime,DateTime,List<Domain.SQL.Model.SqlWhere>,List<Domain.SQL.Model.SqlSort>,List<Domain.SQL.Model.SqlGroup>,Domain.SQL.Model.SqlColumn[])
        DbCommand GetSelectUnionComm(DbConnection aConn, List<Domain.SQL.Model.SqlWhere> aWhere, List<Domain.SQL.Model.SqlSort> aSorts, List<Domain.SQL.Model.SqlGroup> aGroups);  //GetSelectUnionComm(DbConnection,List<Domain.SQL.Model.SqlWhere>,List<Domain.SQL.Model.SqlSort>,List<Domain.SQL.Model.SqlGroup>)
        DbCommand GetReplaceCommand(DbConnection aConn);  //GetReplaceCommand(DbConnection)
        DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);  //GetSelectCommand(DbConnection,List<SqlWhere>,List<SqlSort>,List<SqlGroup>,SqlColumn[])
    }
}
