using Editor.DalInterface.Basic;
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
    /// SeniorGoodsWindow 数据操作接口: the commands that DSeniorGoodsWindow builds for its table; running them is left to the caller.
    /// </summary>
    public interface ISeniorGoodsWindow : Basic.IBasic
    {
        DbCommand GetReplaceCommand(DbConnection aConn);
        DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);
        DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns);
        DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns);
        DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere);
        DbCommand GetRestoreCommand(DbConnection aConn, long aUuid);
        DbCommand GetInsertCommand(DbConnection aConn);
        DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere);
        DbCommand GetDeleteCommand(DbConnection aConn, long aUuid);
        void SetParameter(DbCommand aComm, JW_SeniorGoodsWindow aModel);
        void SetParameter(DbCommand aComm, JW_SeniorGoodsWindow aModel, params string[] aColumns);
        SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue);
        SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue);
        SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue);
        SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue);
        DbCommand GetDefaultTagCommand(DbConnection aConn, long aUuid);
        DbCommand GetCopyCommand(DbConnection aConn, long aSUUID, long aPlanUUID, long aPlanID, long aGroupUUID, long aGroupID, long aUUID);
        DbCommand GetDeleteReAddCommand(DbConnection aConn, long aSUUID, long aPlanUUID, long aPlanID, long aGroupUUID, long aGroupID, long aUUID);
        DbCommand GetSelectUnionCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);
        DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);
        DbCommand GetDefaultTagCommand(DbConnection aConn, List<long> aIndexs);
    }
}
