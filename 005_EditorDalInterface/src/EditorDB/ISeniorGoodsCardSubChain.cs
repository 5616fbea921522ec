using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace Editor.DalInterface.EditorDB
{
    /// <summary>
    /// SeniorGoodsCardSubChain 数据操作接口: the commands that DSeniorGoodsCardSubChain builds for its table; running them is left to the caller.
    /// </summary>
    public interface ISeniorGoodsCardSubChain : Basic.IBasic
    {
        DbCommand GetReplaceCommand(DbConnection aConn);  //GetReplaceCommand(DbConnection)
        void SetParameter(DbCommand aComm, JW_SeniorGoodsCardSubChain aModel, params string[] aColumns);  //SetParameter(DbCommand,JW_SeniorGoodsCardSubChain,string[])
    }
}
