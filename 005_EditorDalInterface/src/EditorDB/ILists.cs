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
using System.ComponentModel;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace Editor.DalInterface.EditorDB
{
    /// <summary>
    /// Lists 数据操作接口: the commands that DLists builds for its table; running them is left to the caller.
    /// </summary>
    public interface ILists : Basic.IBasic
    {
        System.Data.Common.DbCommand GetReplaceCommand(System.Data.Common.DbConnection aConn);  //GetReplaceCommand(System.Data.Common.DbConnection)
        System.Data.Common.DbCommand GetSelectCommand(System.Data.Common.DbConnection aConn, List<Editor.Domain.SQL.Model.SqlWhere> aWhere, List<Editor.Domain.SQL.Model.SqlSort> aSorts, List<Editor.Domain.SQL.Model.SqlGroup> aGroups, params Editor.Domain.SQL.Model.SqlColumn[] aColumns);  //GetSelectCommand(System.Data.Common.DbConnection,List<Editor.Domain.SQL.Model.SqlWhere>,List<Editor.Domain.SQL.Model.SqlSort>,List<Editor.Domain.SQL.Model.SqlGroup>,Editor.Domain.SQL.Model.SqlColumn[])
        System.Data.Common.DbCommand GetUpdateCommand(System.Data.Common.DbConnection aConn, List<Editor.Domain.SQL.Model.SqlWhere> aWhere, params string[] aColumns);  //GetUpdateCommand(System.Data.Common.DbConnection,List<Editor.Domain.SQL.Model.SqlWhere>,string[])
        System.Data.Common.DbCommand GetUpdateCommand(System.Data.Common.DbConnection aConn, Int64 aUuid, params string[] aColumns);  //GetUpdateCommand(System.Data.Common.DbConnection,Int64,string[])
        System.Data.Common.DbCommand GetRestoreCommand(System.Data.Common.DbConnection aConn, List<Editor.Domain.SQL.Model.SqlWhere> aWhere);  //GetRestoreCommand(System.Data.Common.DbConnection,List<Editor.Domain.SQL.Model.SqlWhere>)
        System.Data.Common.DbCommand GetRestoreCommand(System.Data.Common.DbConnection aConn, Int64 aUuid);  //GetRestoreCommand(System.Data.Common.DbConnection,Int64)
        DbCommand GetCopyCommand(DbConnection aConn, long aSUUID, long aPlanUUID, long aPlanID, long aGroupUUID, long aGroupID, long aUUID);  //GetCopyCommand(DbConnection,long,long,long,long,long,long)
        System.Data.Common.DbCommand GetDeleteReAddCommand(System.Data.Common.DbConnection aConn, long aSUUID, long aPlanUUID, long aPlanID, long aGroupUUID, long aGroupID, long aUUID);  //GetDeleteReAddCommand(System.Data.Common.DbConnection,long,long,long,long,long,long)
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
        void SetParameter(DbCommand aComm, JW_Lists aData);  //SetParameter(DbCommand,JW_Lists)
        void SetParameter(DbCommand aComm, Editor.Domain.EditorDB.JW_Lists aModel, params string[] aColumns);  //SetParameter(DbCommand,Editor.Domain.EditorDB.JW_Lists,string[])
        DbCommand GetRepeatValidCommand(DbConnection aConn, long aParentUUID);  //GetRepeatValidCommand(DbConnection,long)
        DbCommand GetConflictValidCommand(DbConnection aConn, long aParentUUID);  //GetConflictValidCommand(DbConnection,long)
        DbCommand GetSelectUnionCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);  //GetSelectUnionCommand(DbConnection,List<SqlWhere>,List<SqlSort>,List<SqlGroup>,SqlColumn[])
        DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, EDeviceType aDeviceType, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);  //GetSelectFullCommand(DbConnection,DateTime,DateTime,EDeviceType,List<SqlWhere>,List<SqlSort>,List<SqlGroup>,SqlColumn[])
        DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere);  //GetDeleteCommand(DbConnection,List<SqlWhere>)
        DbCommand GetDeleteCommand(DbConnection aConn, long aUuid);  //GetDeleteCommand(DbConnection,long)
    }
}
