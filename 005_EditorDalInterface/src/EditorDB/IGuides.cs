using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.Domain;
using Editor.Domain.CommEnum;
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
    /// Guides 数据操作接口: the commands that DGuides builds for its table; running them is left to the caller.
    /// </summary>
    public interface IGuides : Basic.IBasic
    {
        void SetParameter(DbCommand aComm, JW_Guides aModel, params string[] aColumns);  //SetParameter(DbCommand,JW_Guides,string[])
        DbCommand GetInsertCommand(DbConnection aConn);  //GetInsertCommand(DbConnection)
    }
}
