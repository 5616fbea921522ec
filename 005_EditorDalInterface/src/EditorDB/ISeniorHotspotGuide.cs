using Editor.DalInterface.EditorDB;
using Editor.Domain;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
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
    /// SeniorHotspotGuide 数据操作接口: the commands that DSeniorHotspotGuide builds for its table; running them is left to the caller.
    /// </summary>
    public interface ISeniorHotspotGuide : Basic.IBasic
    {
        global::System.Data.Common.DbCommand GetReplaceCommand(global::System.Data.Common.DbConnection aConn);  //GetReplaceCommand(global::System.Data.Common.DbConnection)
        System.Data.Common.DbCommand GetSelectCommand(System.Data.Common.DbConnection aConn, List<Editor.Domain.SQL.Model.SqlWhere> aWhere, List<Editor.Domain.SQL.Model.SqlSort> aSorts, List<Editor.Domain.SQL.Model.SqlGroup> aGroups, params Editor.Domain.SQL.Model.SqlColumn[] aColumns);  //GetSelectCommand(System.Data.Common.DbConnection,List<Editor.Domain.SQL.Model.SqlWhere>,List<Editor.Domain.SQL.Model.SqlSort>,List<Editor.Domain.SQL.Model.SqlGroup>,Editor.Domain.SQL.Model.SqlColumn[])
        System.Data.Common.DbCommand GetUpdateCommand(System.Data.Common.DbConnection aConn, List<Editor.Domain.SQL.Model.SqlWhere> aWhere, params string[] aColumns);  //GetUpdateCommand(System.Data.Common.DbConnection,List<Editor.Domain.SQL.Model.SqlWhere>,string[])
        System.Data.Common.DbCommand GetUpdateCommand(System.Data.Common.DbConnection aConn, long aUuid, params string[] aColumns);  //GetUpdateCommand(System.Data.Common.DbConnection,long,string[])
        System.Data.Common.DbCommand GetRestoreCommand(System.Data.Common.DbConnection aConn, List<Editor.Domain.SQL.Model.SqlWhere> aWhere);  //GetRestoreCommand(System.Data.Common.DbConnection,List<Editor.Domain.SQL.Model.SqlWhere>)
        System.Data.Common.DbCommand GetRestoreCommand(System.Data.Common.DbConnection aConn, long aUuid);  //GetRestoreCommand(System.Data.Common.DbConnection,long)
        DbCommand GetRepeatValidCommand(DbConnection aConn, long aParentUUID);  //GetRepeatValidCommand(DbConnection,long)
        DbCommand GetConflictValidCommand(DbConnection aConn, long aParentUUID);  //GetConflictValidCommand(DbConnection,long)
        DbCommand GetSelectUnionCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);  //GetSelectUnionCommand(DbConnection,List<SqlWhere>,List<SqlSort>,List<SqlGroup>,SqlColumn[])
        DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);  //GetSelectFullCommand(DbConnection,DateTime,DateTime,List<SqlWhere>,List<SqlSort>,List<SqlGroup>,SqlColumn[])
        DbCommand GetInsertCommand(DbConnection aConn);  //GetInsertCommand(DbConnection)
    }
}
