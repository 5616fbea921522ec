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
        void SetParameter(DbCommand aComm, JW_SeniorHolography aModel, params string[] aColumns);  //SetParameter(DbCommand,JW_SeniorHolography,string[])
        DbCommand GetRepeatValidCommand(DbConnection aConn, long aParentUUID);  //GetRepeatValidCommand(DbConnection,long)
        DbCommand GetConflictValidCommand(DbConnection aConn, long aParentUUID);  //GetConflictValidCommand(DbConnection,long)
    }
}
