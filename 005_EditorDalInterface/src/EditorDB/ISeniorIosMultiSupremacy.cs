using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;

namespace Editor.DalInterface.EditorDB
{
    /// <summary>
    /// SeniorIosMultiSupremacy 数据操作接口: the commands that DSeniorIosMultiSupremacy builds for its table; running them is left to the caller.
    /// </summary>
    public interface ISeniorIosMultiSupremacy : Basic.IBasic
    {
        DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);  //GetSelectCommand(DbConnection,List<SqlWhere>,List<SqlSort>,List<SqlGroup>,SqlColumn[])
        DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns);  //GetUpdateCommand(DbConnection,List<SqlWhere>,string[])
        DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns);  //GetUpdateCommand(DbConnection,long,string[])
        DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere);  //GetRestoreCommand(DbConnection,List<SqlWhere>)
        DbCommand GetRestoreCommand(DbConnection aConn, long aUuid);  //GetRestoreCommand(DbConnection,long)
        DbCommand GetRepeatValidCommand(DbConnection aConn, Int64 aParentUUID);  //GetRepeatValidCommand(DbConnection,Int64)
        DbCommand GetConflictValidCommand(DbConnection aConn, Int64 aParentUUID);  //GetConflictValidCommand(DbConnection,Int64)
        DbCommand GetSelectUnionCommand(DbConnection aConn, List<Editor.Domain.SQL.Model.SqlWhere> aWhere, List<Editor.Domain.SQL.Model.SqlSort> aSorts, List<Editor.Domain.SQL.Model.SqlGroup> aGroups, params Editor.Domain.SQL.Model.SqlColumn[] aColumns);  //GetSelectUnionCommand(DbConnection,List<Editor.Domain.SQL.Model.SqlWhere>,List<Editor.Domain.SQL.Model.SqlSort>,List<Editor.Domain.SQL.Model.SqlGroup>,Editor.Domain.SQL.Model.SqlColumn[])
        DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<Editor.Domain.SQL.Model.SqlWhere> aWhere, List<Editor.Domain.SQL.Model.SqlSort> aSorts, List<Editor.Domain.SQL.Model.SqlGroup> aGroups, params Editor.Domain.SQL.Model.SqlColumn[] aColumns);  //GetSelectFullCommand(DbConnection,DateTime,DateTime,List<Editor.Domain.SQL.Model.SqlWhere>,List<Editor.Domain.SQL.Model.SqlSort>,List<Editor.Domain.SQL.Model.SqlGroup>,Editor.Domain.SQL.Model.SqlColumn[])
        DbCommand GetInsertCommand(DbConnection aConn);  //GetInsertCommand(DbConnection)
    }
}
