using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Report.DataInterface.Basic
{
    /// <summary>
    /// 基础数据库操作接口 (implemented by Report.DataSqlite.Base.DBasic)
    /// </summary>
    public interface IBasic
    {
        int ExecuteNonQuery(DbCommand aComm);
        int ExecuteNonQuery(DbConnection aConn, string aSqlText, params DbParameter[] aParameters);
        DbDataReader ExecuteReader(DbCommand aComm);
        DbDataReader ExecuteReader(DbConnection aConn, string aSqlText, params DbParameter[] aParameters);
        Object ExecuteScalar(DbCommand aComm);
        Object ExecuteScalar(DbConnection aConn, string aSqlText, params DbParameter[] aParameters);
        DataSet GetDataSet(DbCommand aComm);
        DataSet GetDataSet(DbConnection aConn, string aSqlText, params DbParameter[] aParameters);
        DataTable GetDataTable(DbCommand aComm);
        DataTable GetDataTable(DbConnection aConn, string aSqlText, params DbParameter[] aParameters);
        void SetParameter(DbCommand aComm, string aName, Object aValue);
        SqlWhere GetWhere(string aTableName, string aColumnName, ESqlConnectionSign aConnectionSign, ESqlSearchSign aSearchSign, Object aValue, bool aValueIsColumn = false, string aTag = "");
        SqlSort GetSort(string aTableName, string aColumnName, ESqlOrder aOrder);
        SqlGroup GetGroup(string aTableName, string aColumnName);
        SqlColumn GetColumn(string aTableName, string aColumnName);
        DbCommand GetCustomCommand(DbConnection aConn, string aSqlText, List<DbParameter> aParameters);
    }

    /// <summary>
    /// 单表操作接口: the commands and filter helpers that every table class (D*) gives for its
    /// model T.
    /// </summary>
    public interface ITable<T> : IBasic
    {
        DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere);
        DbCommand GetDeleteCommand(DbConnection aConn, long aUuid);
        DbCommand GetInsertCommand(DbConnection aConn);
        DbCommand GetReplaceCommand(DbConnection aConn);
        DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);
        DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns);
        DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns);
        long GetMax(DbConnection aConn, string aColumn);
        SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue);
        SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue);
        SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, long aLeft, long aRight);
        SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, string aLeft, string aRight);
        SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, int aLeft, int aRight);
        SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, double aLeft, double aRight);
        SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, DateTime aLeft, DateTime aRight);
        SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue);
        SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue);
        SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue);
        SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue);
        SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue);
        SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue);
        SqlWhere GetWhereCustom(ESqlConnectionSign aConnectionSign, string aTag);
        SqlWhere GetWhereLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue);
        SqlWhere GetWhereNotExists(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag);
        SqlWhere GetWhereNotLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue);
        SqlSort GetSort(string aColumnName, ESqlOrder aOrder);
        SqlGroup GetGroup(string aColumnName);
        SqlColumn[] GetColumns(params string[] aColumnName);
        void SetParameter(DbCommand aComm, T aData);
        void SetParameter(DbCommand aComm, T aModel, params string[] aColumns);
    }
}
