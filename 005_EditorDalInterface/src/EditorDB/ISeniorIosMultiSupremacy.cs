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
        DbCommand GetInsertCommand(DbConnection aConn);  //GetInsertCommand(DbConnection)
    }
}
