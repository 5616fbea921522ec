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
using System.Text;

namespace Editor.DalInterface.EditorDB
{
    /// <summary>
    /// Links 数据操作接口: the commands that DLinks builds for its table; running them is left to the caller.
    /// </summary>
    public interface ILinks : Basic.IBasic
    {
        DbCommand GetInsertCommand(DbConnection aConn);  //GetInsertCommand(DbConnection)
        DbCommand GetReplaceCommand(DbConnection aConn);  //GetReplaceCommand(DbConnection)
        DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere);  //GetDeleteCommand(DbConnection,List<SqlWhere>)
        DbCommand GetDeleteCommand(DbConnection aConn, long aUuid);  //GetDeleteCommand(DbConnection,long)
    }
}
