using Editor.DalInterface.EditorDB;
using Editor.Domain;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace Editor.DalInterface.EditorDB
{
    /// <summary>
    /// SeniorIosDetail 数据操作接口: the commands that DSeniorIosDetail builds for its table; running them is left to the caller.
    /// </summary>
    public interface ISeniorIosDetail : Basic.IBasic
    {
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
        void SetParameter(DbCommand aComm, JW_SeniorIosDetail aData);  //SetParameter(DbCommand,JW_SeniorIosDetail)
        void SetParameter(DbCommand aComm, JW_SeniorIosDetail aModel, params string[] aColumns);  //SetParameter(DbCommand,JW_SeniorIosDetail,string[])
        System.Data.Common.DbCommand GetRepeatValidCommand(System.Data.Common.DbConnection aConn, long aParentUUID);  //GetRepeatValidCommand(System.Data.Common.DbConnection,long)
        System.Data.Common.DbCommand GetConflictValidCommand(System.Data.Common.DbConnection aConn, long aParentUUID);  //GetConflictValidCommand(System.Data.Common.DbConnection,long)
        System.Data.Common.DbCommand GetSelectUnionCommand(System.Data.Common.DbConnection aConn, System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlWhere> aWhere, System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlSort> aSorts, System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlGroup> aGroups, params Editor.Domain.SQL.Model.SqlColumn[] aColumns);  //GetSelectUnionCommand(System.Data.Common.DbConnection,System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlWhere>,System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlSort>,System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlGroup>,Editor.Domain.SQL.Model.SqlColumn[])
        System.Data.Common.DbCommand GetSelectFullCommand(System.Data.Common.DbConnection aConn, System.DateTime aStartDate, System.DateTime aEndDate, System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlWhere> aWhere, System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlSort> aSorts, System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlGroup> aGroups, params Editor.Domain.SQL.Model.SqlColumn[] aColumns);  //GetSelectFullCommand(System.Data.Common.DbConnection,System.DateTime,System.DateTime,System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlWhere>,System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlSort>,System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlGroup>,Editor.Domain.SQL.Model.SqlColumn[])
        DbCommand GetInsertCommand(DbConnection aConn);  //GetInsertCommand(DbConnection)
    }
}
