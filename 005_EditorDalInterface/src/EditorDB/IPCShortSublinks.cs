using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using Pro.Common.Log;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace Editor.DalInterface.EditorDB
{
    /// <summary>
    /// PCShortSublinks 数据操作接口: the commands that DPCShortSublinks builds for its table; running them is left to the caller.
    /// </summary>
    public interface IPCShortSublinks : Basic.IBasic
    {
        DbCommand GetInsertCommand(DbConnection aConn);  //GetInsertCommand(DbConnection)
        void SetParameter(DbCommand aComm, JW_PCShortSublinks aModel, params string[] aColumns);  //SetParameter(DbCommand,JW_PCShortSublinks,string[])
        DbCommand GetRepeatValidCommand(DbConnection aConn, long aParentUUID);  //GetRepeatValidCommand(DbConnection,long)
        DbCommand GetConflictValidCommand(DbConnection aConn, long aParentUUID);  //GetConflictValidCommand(DbConnection,long)
    }
}
