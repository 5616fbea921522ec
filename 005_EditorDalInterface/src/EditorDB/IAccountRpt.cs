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
    /// AccountRpt 数据操作接口: the commands that DAccountRpt builds for its table; running them is left to the caller.
    /// </summary>
    public interface IAccountRpt : Basic.IBasic
    {
        DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere);  //GetDeleteCommand(DbConnection,List<SqlWhere>)
        DbCommand GetDeleteCommand(DbConnection aConn, long aUuid);  //GetDeleteCommand(DbConnection,long)
        DbCommand GetInsertCommand(DbConnection aConn);  //GetInsertCommand(DbConnection)
        DbCommand GetReplaceCommand(DbConnection aConn);  //GetReplaceCommand(DbConnection)
        DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);  //GetSelectCommand(DbConnection,List<SqlWhere>,List<SqlSort>,List<SqlGroup>,SqlColumn[])
        DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns);  //GetUpdateCommand(DbConnection,List<SqlWhere>,string[])
        DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns);  //GetUpdateCommand(DbConnection,long,string[])
        long GetMax(DbConnection aConn, string aColumn);  //GetMax(DbConnection,string)
        SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue);  //GetWhereEqual(ESqlConnectionSign,string,object)
        SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue);  //GetWhereNotEqual(ESqlConnectionSign,string,object)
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
        SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag);  //GetWhereNotContain(ESqlConnectionSign,string,string)
        SqlWhere GetWhereCustom(ESqlConnectionSign aConnectionSign, string aTag);  //GetWhereCustom(ESqlConnectionSign,string)
        SqlWhere GetWhereLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue);  //GetWhereLike(ESqlConnectionSign,string,string)
        SqlWhere GetWhereNotExists(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag);  //GetWhereNotExists(ESqlConnectionSign,string,string)
        SqlWhere GetWhereNotLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue);  //GetWhereNotLike(ESqlConnectionSign,string,string)
        SqlSort GetSort(string aColumnName, ESqlOrder aOrder);  //GetSort(string,ESqlOrder)
        SqlGroup GetGroup(string aColumnName);  //GetGroup(string)
        SqlColumn[] GetColumns(params string[] aColumnName);  //GetColumns(string[])
        void SetParameter(DbCommand aComm, JW_AccountRpt aData);  //SetParameter(DbCommand,JW_AccountRpt)
        void SetParameter(DbCommand aComm, JW_AccountRpt aModel, params string[] aColumns);  //SetParameter(DbCommand,JW_AccountRpt,string[])
    }
}
