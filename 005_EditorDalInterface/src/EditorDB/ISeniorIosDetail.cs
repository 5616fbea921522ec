using Editor.DalInterface.EditorDB;
using Editor.Domain;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace Editor.DalInterface.EditorDB
{
    /// <summary>
    /// SeniorIosDetail 数据操作接口: the commands that DSeniorIosDetail builds for its table; running them is left to the caller.
    /// </summary>
    public interface ISeniorIosDetail : Basic.IBasic
    {
        void SetParameter(DbCommand aComm, JW_SeniorIosDetail aModel, params string[] aColumns);  //SetParameter(DbCommand,JW_SeniorIosDetail,string[])
        DbCommand GetInsertCommand(DbConnection aConn);  //GetInsertCommand(DbConnection)
    }
}
