using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.Domain;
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
    /// SeniorBooth 数据操作接口: the commands that DSeniorBooth builds for its table; running them is left to the caller.
    /// </summary>
    public interface ISeniorBooth : Basic.IBasic
    {
        DbCommand GetReplaceCommand(DbConnection aConn);  //GetReplaceCommand(DbConnection)
        DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);  //GetSelectCommand(DbConnection,List<SqlWhere>,List<SqlSort>,List<SqlGroup>,SqlColumn[])
        DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns);  //GetUpdateCommand(DbConnection,List<SqlWhere>,string[])
        DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns);  //GetUpdateCommand(DbConnection,long,string[])
        DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere);  //GetRestoreCommand(DbConnection,List<SqlWhere>)
        DbCommand GetRestoreCommand(DbConnection aConn, long aUuid);  //GetRestoreCommand(DbConnection,long)
        DbCommand GetSelectUnionCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);  //GetSelectUnionCommand(DbConnection,List<SqlWhere>,List<SqlSort>,List<SqlGroup>,SqlColumn[])
        DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);  //GetSelectFullCommand(DbConnection,DateTime,DateTime,List<SqlWhere>,List<SqlSort>,List<SqlGroup>,SqlColumn[])
        DbCommand GetInsertCommand(DbConnection aConn);  //GetInsertCommand(DbConnection)
    }
}
