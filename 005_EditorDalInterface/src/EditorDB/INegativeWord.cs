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
    /// NegativeWord 数据操作接口: the commands that DNegativeWord builds for its table; running them is left to the caller.
    /// </summary>
    public interface INegativeWord : Basic.IBasic
    {
        DbCommand GetInsertCommand(DbConnection aConn);  //GetInsertCommand(DbConnection)
        DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere);  //GetDeleteCommand(DbConnection,List<SqlWhere>)
        DbCommand GetDeleteCommand(DbConnection aConn, long aUuid);  //GetDeleteCommand(DbConnection,long)
        DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns);  //GetUpdateCommand(DbConnection,List<SqlWhere>,string[])
        DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns);  //GetUpdateCommand(DbConnection,long,string[])
        DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);  //GetSelectCommand(DbConnection,List<SqlWhere>,List<SqlSort>,List<SqlGroup>,SqlColumn[])
        long GetMax(DbConnection aConn, string aColumn);  //GetMax(DbConnection,string)
        void SetParameter(DbCommand aComm, JW_NegativeWord aModel);  //SetParameter(DbCommand,JW_NegativeWord)
        void SetParameter(DbCommand aComm, JW_NegativeWord aModel, params string[] aColumns);  //SetParameter(DbCommand,JW_NegativeWord,string[])
        SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue);  //GetWhereEqual(ESqlConnectionSign,string,object)
        SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue);  //GetWhereNotEqual(ESqlConnectionSign,string,object)
        SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue);  //GetWhereContain(ESqlConnectionSign,string,List<string>)
        SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue);  //GetWhereContain(ESqlConnectionSign,string,List<long>)
        SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue);  //GetWhereContain(ESqlConnectionSign,string,List<int>)
        SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue);  //GetWhereNotContain(ESqlConnectionSign,string,List<string>)
        SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue);  //GetWhereNotContain(ESqlConnectionSign,string,List<long>)
        SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue);  //GetWhereNotContain(ESqlConnectionSign,string,List<int>)
        SqlWhere GetWhereCustom(ESqlConnectionSign aConnectionSign, string aTag);  //GetWhereCustom(ESqlConnectionSign,string)
        SqlSort GetSort(string aColumnName, ESqlOrder aOrder);  //GetSort(string,ESqlOrder)
    }
}
