using Editor.DalInterface.EditorDB;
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
    /// SeniorIndustryAdvancedStyle 数据操作接口: the commands that DSeniorIndustryAdvancedStyle builds for its table; running them is left to the caller.
    /// </summary>
    public interface ISeniorIndustryAdvancedStyle : Basic.IBasic
    {
        DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere);  //GetRestoreCommand(DbConnection,List<SqlWhere>)
        DbCommand GetRestoreCommand(DbConnection aConn, Int64 aUuid);  //GetRestoreCommand(DbConnection,Int64)
        DbCommand GetDeleteReAddCommand(DbConnection aConn, long aSUUID, long aPlanUUID, long aPlanID, long aGroupUUID, long aGroupID, long aUUID);  //GetDeleteReAddCommand(DbConnection,long,long,long,long,long,long)
        DbCommand GetDefaultTagCommand(DbConnection aConn, List<long> aIndexs);  //GetDefaultTagCommand(DbConnection,List<long>)
        DbCommand GetDefaultTagCommand(DbConnection aConn, long aIndex);  //GetDefaultTagCommand(DbConnection,long)
        DbCommand GetReplaceCommand(DbConnection aConn);  //GetReplaceCommand(DbConnection)
        DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);  //GetSelectCommand(DbConnection,List<SqlWhere>,List<SqlSort>,List<SqlGroup>,SqlColumn[])
        global::System.Data.Common.DbCommand GetUpdateCommand(global::System.Data.Common.DbConnection aConn, global::System.Collections.Generic.List<global::Editor.Domain.SQL.Model.SqlWhere> aWhere, params global::System.String[] aColumns);  //GetUpdateCommand(global::System.Data.Common.DbConnection,global::System.Collections.Generic.List<global::Editor.Domain.SQL.Model.SqlWhere>,global::System.String[])
        global::System.Data.Common.DbCommand GetUpdateCommand(global::System.Data.Common.DbConnection aConn, global::System.Int64 aUuid, params global::System.String[] aColumns);  //GetUpdateCommand(global::System.Data.Common.DbConnection,global::System.Int64,global::System.String[])
    }
}
