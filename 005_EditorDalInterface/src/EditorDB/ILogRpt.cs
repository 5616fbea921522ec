using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;

namespace Editor.DalInterface.EditorDB
{
    /// <summary>
    /// LogRpt 数据操作接口: the commands that DLogRpt builds for its table; running them is left to the caller.
    /// </summary>
    public interface ILogRpt : Basic.IBasic
    {
    }
}
