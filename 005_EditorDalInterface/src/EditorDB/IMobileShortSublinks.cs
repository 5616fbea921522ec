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
    /// MobileShortSublinks 数据操作接口: the commands that DMobileShortSublinks builds for its table; running them is left to the caller.
    /// </summary>
    public interface IMobileShortSublinks : Basic.IBasic
    {
        DbCommand GetReplaceCommand(DbConnection aConn);  //GetReplaceCommand(DbConnection)
        DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);  //GetSelectCommand(DbConnection,List<SqlWhere>,List<SqlSort>,List<SqlGroup>,SqlColumn[])
        DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns);  //GetUpdateCommand(DbConnection,List<SqlWhere>,string[])
        DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns);  //GetUpdateCommand(DbConnection,long,string[])
        DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere);  //GetRestoreCommand(DbConnection,List<SqlWhere>)
        DbCommand GetRestoreCommand(DbConnection aConn, long aUuid);  //GetRestoreCommand(DbConnection,long)
        DbCommand GetCopyCommand(DbConnection aConn, long aSUUID, long aPlanUUID, long aPlanID, long aGroupUUID, long aGroupID, long aUUID);  //GetCopyCommand(DbConnection,long,long,long,long,long,long)
        DbCommand GetDefaultTagCommand(DbConnection aConn, List<long> aIndexs);  //GetDefaultTagCommand(DbConnection,List<long>)
        DbCommand GetDefaultTagCommand(DbConnection aConn, long aIndex);  //GetDefaultTagCommand(DbConnection,long)
        DbCommand GetUploadAddCommand(DbConnection aConn, long aUuid, long aID, long aPlanID, long aGroupID);  //GetUploadAddCommand(DbConnection,long,long,long,long)
        DbCommand GetUploadUpdateCommand(DbConnection aConn, long aUuid);  //GetUploadUpdateCommand(DbConnection,long)
        long GetMax(DbConnection aConn, string aColumn);  //GetMax(DbConnection,string)
        SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, Object aValue);  //GetWhereEqual(ESqlConnectionSign,string,Object)
        SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign, string aColumnName, Object aValue);  //GetWhereNotEqual(ESqlConnectionSign,string,Object)
        SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, long aLeft, long aRight);  //GetWhereBetweenAnd(ESqlConnectionSign,string,long,long)
        SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, string aLeft, string aRight);  //GetWhereBetweenAnd(ESqlConnectionSign,string,string,string)
        SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, int aLeft, int aRight);  //GetWhereBetweenAnd(ESqlConnectionSign,string,int,int)
        SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, double aLeft, double aRight);  //GetWhereBetweenAnd(ESqlConnectionSign,string,double,double)
        SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, DateTime aLeft, DateTime aRight);  //GetWhereBetweenAnd(ESqlConnectionSign,string,DateTime,DateTime)
        SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue);  //GetWhereContain(ESqlConnectionSign,string,List<long>)
        SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue);  //GetWhereContain(ESqlConnectionSign,string,List<int>)
        SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue);  //GetWhereContain(ESqlConnectionSign,string,List<string>)
        SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue);  //GetWhereNotContain(ESqlConnectionSign,string,List<int>)
        SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue);  //GetWhereNotContain(ESqlConnectionSign,string,List<long>)
        SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue);  //GetWhereNotContain(ESqlConnectionSign,string,List<string>)
        SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, String aTag);  //GetWhereNotContain(ESqlConnectionSign,string,String)
        SqlWhere GetWhereCustom(ESqlConnectionSign aConnectionSign, string aTag);  //GetWhereCustom(ESqlConnectionSign,string)
        SqlWhere GetWhereLike(ESqlConnectionSign aConnectionSign, string aColumnName, String aValue);  //GetWhereLike(ESqlConnectionSign,string,String)
        SqlWhere GetWhereNotExists(ESqlConnectionSign aConnectionSign, string aColumnName, String aTag);  //GetWhereNotExists(ESqlConnectionSign,string,String)
        SqlWhere GetWhereNotLike(ESqlConnectionSign aConnectionSign, string aColumnName, String aValue);  //GetWhereNotLike(ESqlConnectionSign,string,String)
        SqlSort GetSort(string aColumnName, ESqlOrder aOrder);  //GetSort(string,ESqlOrder)
        SqlGroup GetGroup(string aColumnName);  //GetGroup(string)
        SqlColumn[] GetColumns(params string[] aColumnName);  //GetColumns(string[])
        void SetParameter(DbCommand aComm, JW_MobileShortSublinks aData);  //SetParameter(DbCommand,JW_MobileShortSublinks)
        System.Data.Common.DbCommand GetSelectUnionCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);  //GetSelectUnionCommand(DbConnection,List<SqlWhere>,List<SqlSort>,List<SqlGroup>,SqlColumn[])
        System.Data.Common.DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, EDeviceType aDeviceType, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);  //GetSelectFullCommand(DbConnection,DateTime,DateTime,EDeviceType,List<SqlWhere>,List<SqlSort>,List<SqlGroup>,SqlColumn[])
        DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere);  //GetDeleteCommand(DbConnection,List<SqlWhere>)
        DbCommand GetDeleteCommand(DbConnection aConn, long aUuid);  //GetDeleteCommand(DbConnection,long)
        void SetParameter(DbCommand aComm, JW_MobileShortSublinks aModel, params string[] aColumns);  //SetParameter(DbCommand,JW_MobileShortSublinks,string[])
        DbCommand GetRepeatValidCommand(DbConnection aConn, long aParentUUID);  //GetRepeatValidCommand(DbConnection,long)
        DbCommand GetConflictValidCommand(DbConnection aConn, long aParentUUID);  //GetConflictValidCommand(DbConnection,long)
    }
}
