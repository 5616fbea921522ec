using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using StringTable;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace Editor.DalInterface.EditorDB
{
    /// <summary>
    /// ShortGuides 数据操作接口: the commands that DShortGuides builds for its table; running them is left to the caller.
    /// </summary>
    public interface IShortGuides : Basic.IBasic
    {
        DbCommand GetInsertCommand(DbConnection aConn);  //GetInsertCommand(DbConnection)
        void SetParameter(DbCommand aComm, JW_ShortGuides aModel, params string[] aColumns);  //SetParameter(DbCommand,JW_ShortGuides,string[])
    }
}
