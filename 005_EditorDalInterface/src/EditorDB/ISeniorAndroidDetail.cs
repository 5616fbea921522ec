using Editor.DalInterface.EditorDB;
using Editor.Domain;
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
    /// SeniorAndroidDetail 数据操作接口: the commands that DSeniorAndroidDetail builds for its table; running them is left to the caller.
    /// </summary>
    public interface ISeniorAndroidDetail : Basic.IBasic
    {
        DbCommand GetReplaceCommand(DbConnection aConn);  //GetReplaceCommand(DbConnection)
        DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);  //GetSelectCommand(DbConnection,List<SqlWhere>,List<SqlSort>,List<SqlGroup>,SqlColumn[])
        DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns);  //GetUpdateCommand(DbConnection,List<SqlWhere>,string[])
        DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns);  //GetUpdateCommand(DbConnection,long,string[])
        DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere);  //GetRestoreCommand(DbConnection,List<SqlWhere>)
        DbCommand GetRestoreCommand(DbConnection aConn, long aUuid);  //GetRestoreCommand(DbConnection,long)
        SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue);  //GetWhereNotContain(ESqlConnectionSign,string,List<long>)
        SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue);  //GetWhereNotContain(ESqlConnectionSign,string,List<string>)
        SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag);  //GetWhereNotContain(ESqlConnectionSign,string,string)
        SqlWhere GetWhereCustom(ESqlConnectionSign aConnectionSign, string aTag);  //GetWhereCustom(ESqlConnectionSign,string)
        SqlWhere GetWhereLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue);  //GetWhereLike(ESqlConnectionSign,string,string)
        SqlWhere GetWhereNotExists(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag);  //GetWhereNotExists(ESqlConnectionSign,string,string)
        SqlWhere GetWhereNotLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue);  //GetWhereNotLike(ESqlConnectionSign,string,string)
        SqlSort GetSort(string aColumnName, ESqlOrder aOrder);  //GetSort(string,ESqlOrder)
        SqlGroup GetGroup(string aColumnName);  //GetGroup(string)
        SqlColumn[] GetColumns(params string[] aColumnName);  //GetColumns(string[])
        void SetParameter(DbCommand aComm, JW_SeniorAndroidDetail aData);  //SetParameter(DbCommand,JW_SeniorAndroidDetail)
        void SetParameter(DbCommand aComm, JW_SeniorAndroidDetail aModel, params string[] aColumns);  //SetParameter(DbCommand,JW_SeniorAndroidDetail,string[])
        DbCommand GetRepeatValidCommand(DbConnection aConn, Int64 aParentUUID);  //GetRepeatValidCommand(DbConnection,Int64)
        DbCommand GetConflictValidCommand(DbConnection aConn, Int64 aParentUUID);  //GetConflictValidCommand(DbConnection,Int64)
        DbCommand GetSelectUnionCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);  //GetSelectUnionCommand(DbConnection,List<SqlWhere>,List<SqlSort>,List<SqlGroup>,SqlColumn[])
        DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);  //GetSelectFullCommand(DbConnection,DateTime,DateTime,List<SqlWhere>,List<SqlSort>,List<SqlGroup>,SqlColumn[])
        DbCommand GetInsertCommand(DbConnection aConn);  //GetInsertCommand(DbConnection)
    }
}
