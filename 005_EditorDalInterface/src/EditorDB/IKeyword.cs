using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Reflection;
using System.Text;

namespace Editor.DalInterface.EditorDB
{
    /// <summary>
    /// Keyword 数据操作接口: the commands that DKeyword builds for its table; running them is left to the caller.
    /// </summary>
    public interface IKeyword : Basic.IBasic
    {
        DbCommand GetCopyCommand(DbConnection aConn, long aSUUID, long aPlanUUID, long aPlanID, long aGroupUUID, long aGroupID, long aUUID);  //GetCopyCommand(DbConnection,long,long,long,long,long,long)
        DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere);  //GetDeleteCommand(DbConnection,List<SqlWhere>)
        DbCommand GetDeleteCommand(DbConnection aConn, long aUuid);  //GetDeleteCommand(DbConnection,long)
        DbCommand GetInsertCommand(DbConnection aConn);  //GetInsertCommand(DbConnection)
    }
}
