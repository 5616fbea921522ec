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
    /// SeniorGolden 数据操作接口: the commands that DSeniorGolden builds for its table; running them is left to the caller.
    /// </summary>
    public interface ISeniorGolden : Basic.IBasic
    {
        DbCommand GetReplaceCommand(DbConnection aConn);  //GetReplaceCommand(DbConnection)
        DbCommand GetDefaultTagCommand(DbConnection aConn, List<Int64> aIndexs);  //GetDefaultTagCommand(DbConnection,List<Int64>)
        DbCommand GetDefaultTagCommand(DbConnection aConn, Int64 aIndex);  //GetDefaultTagCommand(DbConnection,Int64)
        DbCommand GetUploadAddCommand(DbConnection aConn, Int64 aUuid, Int64 aID, Int64 aPlanID, Int64 aGroupID);  //GetUploadAddCommand(DbConnection,Int64,Int64,Int64,Int64)
        DbCommand GetUploadUpdateCommand(DbConnection aConn, Int64 aUuid);  //GetUploadUpdateCommand(DbConnection,Int64)
        Int64 GetMax(DbConnection aConn, string aColumn);  //GetMax(DbConnection,string)
        SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue);  //GetWhereEqual(ESqlConnectionSign,string,object)
        SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue);  //GetWhereNotEqual(ESqlConnectionSign,string,object)
        SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, Int64 aLeft, Int64 aRight);  //GetWhereBetweenAnd(ESqlConnectionSign,string,Int64,Int64)
        DbCommand GetRepeatValidCommand(DbConnection aConn, long aParentUUID);  //GetRepeatValidCommand(DbConnection,long)
        DbCommand GetConflictValidCommand(DbConnection aConn, long aParentUUID);  //GetConflictValidCommand(DbConnection,long)
        DbCommand GetSelectUnionCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);  //GetSelectUnionCommand(DbConnection,List<SqlWhere>,List<SqlSort>,List<SqlGroup>,SqlColumn[])
        DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);  //GetSelectFullCommand(DbConnection,DateTime,DateTime,List<SqlWhere>,List<SqlSort>,List<SqlGroup>,SqlColumn[])
        DbCommand GetInsertCommand(DbConnection aConn);  //GetInsertCommand(DbConnection)
    }
}
