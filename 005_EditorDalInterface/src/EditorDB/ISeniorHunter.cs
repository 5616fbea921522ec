using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace Editor.DalInterface.EditorDB
{
    /// <summary>
    /// SeniorHunter 数据操作接口: the commands that DSeniorHunter builds for its table; running them is left to the caller.
    /// </summary>
    public interface ISeniorHunter : Basic.IBasic
    {
        DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere);
        DbCommand GetRestoreCommand(DbConnection aConn, long aUuid);
        DbCommand GetReplaceCommand(DbConnection aConn);
        DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);
        DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns);
        DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns);
        DbCommand GetInsertCommand(DbConnection aConn);
        DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere);
        DbCommand GetDeleteCommand(DbConnection aConn, long aUuid);
        void SetParameter(DbCommand aComm, JW_SeniorHunter aModel);
        void SetParameter(DbCommand aComm, JW_SeniorHunter aModel, params string[] aColumns);
        SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue);
        SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue);
        SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue);
        SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue);
        DbCommand GetDefaultTagCommand(DbConnection aConn, long aUuid);
        /// <summary>The rows with their group's name (ParentName) and plan's name (Name): BSeniorHunter.BatchTasks's URL edit reads them.</summary>
        DbCommand GetSelectUnionComm(DbConnection aConn, List<SqlWhere> aWhere);
    }
}
